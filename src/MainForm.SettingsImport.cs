/*
 * Loads settings from an INI file into the shared SystemSettings objects, then applies two
 * switches to the main form. inifile_import reads keys from three sections, imgpro_System,
 * imgpro_Photo and imgpro_Video, through iniConfig.IniReadValue. It stores them as strings in
 * SystemSettings.SystemParameters, PhotoManagements and VideoManagements. For every key except the
 * first six, an empty read keeps the value already held, so the file acts as a partial overlay on
 * settings loaded earlier. Midway it calls GlobalVar.set_ppt_boundary, which runs after the PPT
 * and directory keys are updated but before the later ones. After the import, or after reporting a
 * missing file, ImageProCUSTOMER forces three parameters and ImageProCUSTOM hides fifteen toolbar
 * buttons, while any exception goes to Program.TRACKEX.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Management;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Net.Http;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Data.SQLite;
using Newtonsoft.Json;

namespace ImagePro
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Takes an INI path and updates settings in place without returning anything. Callers
        /// learn of a missing file only through the message box, and of other failures only through
        /// Program.TRACKEX. It sets Visible on this form's toolbar items, so it has to run on the
        /// form's UI thread. Calling it twice with different files layers them: for all keys except
        /// the first six, non-empty values from the second file win and empty ones leave the first
        /// file's values in place.
        /// </summary>
        private void inifile_import(string importfile)
        {
            // The try covers the whole body, including the two flag checks at the end, so an
            // exception anywhere ends the import at that point and earlier assignments are not
            // rolled back. Example: if the call for PPT_SCALE threw, SourceDrive through PPT_TEXT
            // would already hold new values, PPT_SCALE onward would keep the old ones, and neither
            // flag check would run.
            try
            {
                // File.Exists returns false for a null, empty or directory path instead of
                // throwing, so each of those reaches the else branch and shows the message;
                // nothing is read from the file in that case.
                if (File.Exists(importfile))
                {
                    
                    // These six keys skip the empty check used from ImageProKeyProDisable onward,
                    // so whatever the read returns replaces the current value. Example: if the
                    // read for SourceDrive returns an empty string, SourceDrive becomes empty even
                    // if it held a drive before, whereas ToolStripStatus would keep its old value
                    // in the same situation.
                    SystemSettings.SystemParameters.SourceDrive = iniConfig.IniReadValue("imgpro_System", "SourceDrive", importfile);
                    SystemSettings.SystemParameters.SourcePath = iniConfig.IniReadValue("imgpro_System", "SourcePath", importfile);
                    // BackupDrive and BackupPath are replaced the same way, so an import whose
                    // reads for them come back empty clears the backup location held in memory;
                    // SERVER and DATABASE below behave identically.
                    SystemSettings.SystemParameters.BackupDrive = iniConfig.IniReadValue("imgpro_System", "BackupDrive", importfile);
                    SystemSettings.SystemParameters.BackupPath = iniConfig.IniReadValue("imgpro_System", "BackupPath", importfile);
                    SystemSettings.SystemParameters.SERVER = iniConfig.IniReadValue("imgpro_System", "SERVER", importfile);
                    SystemSettings.SystemParameters.DATABASE = iniConfig.IniReadValue("imgpro_System", "DATABASE", importfile);

                    // From here on every key follows one pattern: read it, and if the result is
                    // not the empty string, read it a second time and store that; otherwise write
                    // the current value back unchanged. Example: with ImageProKeyProDisable at
                    // "N", a read returning "Y" passes the "" test, so "Y" is stored; a read
                    // returning "" stores "N" again. A single space is not empty and does replace
                    // the old value. Each non-empty key therefore costs two reads.
                    SystemSettings.SystemParameters.ImageProKeyProDisable = iniConfig.IniReadValue("imgpro_System", "ImageProKeyProDisable", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProKeyProDisable", importfile) : SystemSettings.SystemParameters.ImageProKeyProDisable;
                    SystemSettings.SystemParameters.ImageProKeyProMACEnable = iniConfig.IniReadValue("imgpro_System", "ImageProKeyProMACEnable", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProKeyProMACEnable", importfile) : SystemSettings.SystemParameters.ImageProKeyProMACEnable;

                    // A value stored here may not last: when ImageProCUSTOMER ends up "Y", the
                    // block after the if/else forces EnableLoginForm to "N" regardless of what
                    // this line read.
                    SystemSettings.SystemParameters.EnableLoginForm = iniConfig.IniReadValue("imgpro_System", "EnableLoginForm", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "EnableLoginForm", importfile) : SystemSettings.SystemParameters.EnableLoginForm;

                    // ToolStripStatus and the two database path keys are stored exactly as read;
                    // nothing here checks that the paths exist or are well formed.
                    SystemSettings.SystemParameters.ToolStripStatus = iniConfig.IniReadValue("imgpro_System", "ToolStripStatus", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ToolStripStatus", importfile) : SystemSettings.SystemParameters.ToolStripStatus;
                    SystemSettings.SystemParameters.DefaultDatabaseBackupPath = iniConfig.IniReadValue("imgpro_System", "DefaultDatabaseBackupPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "DefaultDatabaseBackupPath", importfile) : SystemSettings.SystemParameters.DefaultDatabaseBackupPath;
                    SystemSettings.SystemParameters.DefaultDatabaseCopyPath = iniConfig.IniReadValue("imgpro_System", "DefaultDatabaseCopyPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "DefaultDatabaseCopyPath", importfile) : SystemSettings.SystemParameters.DefaultDatabaseCopyPath;

                    // FileDelimiter is taken verbatim, so a multi-character or whitespace
                    // delimiter is accepted. Only the exact empty string falls back to the
                    // previous delimiter.
                    SystemSettings.SystemParameters.PhotoSourceDirectory = iniConfig.IniReadValue("imgpro_System", "PhotoSourceDirectory", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PhotoSourceDirectory", importfile) : SystemSettings.SystemParameters.PhotoSourceDirectory;
                    SystemSettings.SystemParameters.PhotoTargetDirectory = iniConfig.IniReadValue("imgpro_System", "PhotoTargetDirectory", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PhotoTargetDirectory", importfile) : SystemSettings.SystemParameters.PhotoTargetDirectory;
                    SystemSettings.SystemParameters.FileDelimiter = iniConfig.IniReadValue("imgpro_System", "FileDelimiter", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "FileDelimiter", importfile) : SystemSettings.SystemParameters.FileDelimiter;

                    // DatabaseRestore, like every setting in this method, is held as text. Any
                    // conversion to a flag or number happens where the value is used, not during
                    // the import.
                    SystemSettings.SystemParameters.DatabaseRestore = iniConfig.IniReadValue("imgpro_System", "DatabaseRestore", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "DatabaseRestore", importfile) : SystemSettings.SystemParameters.DatabaseRestore;

                    // ImageProUpdatePath through PPT_TEXT use the same keep-if-empty rule. Each
                    // key is independent, so a file can update some of them and leave the rest as
                    // they were.
                    SystemSettings.SystemParameters.ImageProUpdatePath = iniConfig.IniReadValue("imgpro_System", "ImageProUpdatePath", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProUpdatePath", importfile) : SystemSettings.SystemParameters.ImageProUpdatePath;
                    SystemSettings.SystemParameters.ImageProMANUAL = iniConfig.IniReadValue("imgpro_System", "ImageProMANUAL", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProMANUAL", importfile) : SystemSettings.SystemParameters.ImageProMANUAL;
                    SystemSettings.SystemParameters.ImageProNOHINT = iniConfig.IniReadValue("imgpro_System", "ImageProNOHINT", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProNOHINT", importfile) : SystemSettings.SystemParameters.ImageProNOHINT;
                    SystemSettings.SystemParameters.ImageProLINKAUTOADJUST = iniConfig.IniReadValue("imgpro_System", "ImageProLINKAUTOADJUST", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProLINKAUTOADJUST", importfile) : SystemSettings.SystemParameters.ImageProLINKAUTOADJUST;
                    SystemSettings.SystemParameters.ImageProIMG = iniConfig.IniReadValue("imgpro_System", "ImageProIMG", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProIMG", importfile) : SystemSettings.SystemParameters.ImageProIMG;
                    SystemSettings.SystemParameters.PPT_TEXT = iniConfig.IniReadValue("imgpro_System", "PPT_TEXT", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PPT_TEXT", importfile) : SystemSettings.SystemParameters.PPT_TEXT;

                    // All PPT_ keys and the three ImageProDir keys are assigned before
                    // GlobalVar.set_ppt_boundary runs, so any of them that call uses comes from
                    // this file. Moving one of them below the call would let it see the pre-import
                    // value. PPT_SCALE and PPT_BURST_COUNT are stored unparsed, so non-numeric
                    // text is accepted here.
                    SystemSettings.SystemParameters.PPT_SCALE = iniConfig.IniReadValue("imgpro_System", "PPT_SCALE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PPT_SCALE", importfile) : SystemSettings.SystemParameters.PPT_SCALE;
                    SystemSettings.SystemParameters.PPT_TYPE = iniConfig.IniReadValue("imgpro_System", "PPT_TYPE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PPT_TYPE", importfile) : SystemSettings.SystemParameters.PPT_TYPE;
                    SystemSettings.SystemParameters.PPT_BOUNDARY = iniConfig.IniReadValue("imgpro_System", "PPT_BOUNDARY", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PPT_BOUNDARY", importfile) : SystemSettings.SystemParameters.PPT_BOUNDARY;
                    SystemSettings.SystemParameters.PPT_BURST_COUNT = iniConfig.IniReadValue("imgpro_System", "PPT_BURST_COUNT", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "PPT_BURST_COUNT", importfile) : SystemSettings.SystemParameters.PPT_BURST_COUNT;
                    // ImageProDirEnable, ImageProDirsOnly and ImageProDirDefault are read as
                    // separate keys, and nothing here checks that their values agree with each
                    // other.
                    SystemSettings.SystemParameters.ImageProDirEnable = iniConfig.IniReadValue("imgpro_System", "ImageProDirEnable", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProDirEnable", importfile) : SystemSettings.SystemParameters.ImageProDirEnable;
                    SystemSettings.SystemParameters.ImageProDirsOnly = iniConfig.IniReadValue("imgpro_System", "ImageProDirsOnly", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProDirsOnly", importfile) : SystemSettings.SystemParameters.ImageProDirsOnly;
                    // ImageProDirDefault is the last key assigned before the set_ppt_boundary
                    // call. Keys from LANGUAGE onward still hold their old values while that call
                    // runs.
                    SystemSettings.SystemParameters.ImageProDirDefault = iniConfig.IniReadValue("imgpro_System", "ImageProDirDefault", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProDirDefault", importfile) : SystemSettings.SystemParameters.ImageProDirDefault;

                    //根據設定檔，讀入預設座標
                    GlobalVar.set_ppt_boundary();

                    // LANGUAGE and LANGUAGE_SETTING are only stored. This method does not refresh
                    // any displayed text after they change.
                    SystemSettings.SystemParameters.LANGUAGE = iniConfig.IniReadValue("imgpro_System", "LANGUAGE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "LANGUAGE", importfile) : SystemSettings.SystemParameters.LANGUAGE;
                    SystemSettings.SystemParameters.LANGUAGE_SETTING = iniConfig.IniReadValue("imgpro_System", "LANGUAGE_SETTING", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "LANGUAGE_SETTING", importfile) : SystemSettings.SystemParameters.LANGUAGE_SETTING;
                    SystemSettings.SystemParameters.ImageProSAMPLE = iniConfig.IniReadValue("imgpro_System", "ImageProSAMPLE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProSAMPLE", importfile) : SystemSettings.SystemParameters.ImageProSAMPLE;
                    // ImageProVERSION is imported like any other key, so the version string in
                    // memory after an import is the file's value, or the previous value if the
                    // read was empty.
                    SystemSettings.SystemParameters.ImageProVERSION = iniConfig.IniReadValue("imgpro_System", "ImageProVERSION", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProVERSION", importfile) : SystemSettings.SystemParameters.ImageProVERSION;

                    // ImageProToolStripSizeAUTO and ImageProToolStripSize are only stored. This
                    // method changes button visibility further down but never resizes the toolbar.
                    SystemSettings.SystemParameters.ImageProToolStripSizeAUTO = iniConfig.IniReadValue("imgpro_System", "ImageProToolStripSizeAUTO", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProToolStripSizeAUTO", importfile) : SystemSettings.SystemParameters.ImageProToolStripSizeAUTO;

                    SystemSettings.SystemParameters.ImageProToolStripSize = iniConfig.IniReadValue("imgpro_System", "ImageProToolStripSize", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProToolStripSize", importfile) : SystemSettings.SystemParameters.ImageProToolStripSize;

                    // KEEPLOGDAYS, KEEPDBDAYS and AutoDBbackupAt stay in text form. A value such
                    // as "0" or "-5" is not empty, so it is stored as given, with no range or
                    // format check applied here.
                    SystemSettings.SystemParameters.KEEPLOGDAYS = iniConfig.IniReadValue("imgpro_System", "KEEPLOGDAYS", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "KEEPLOGDAYS", importfile) : SystemSettings.SystemParameters.KEEPLOGDAYS;
                    SystemSettings.SystemParameters.KEEPDBDAYS = iniConfig.IniReadValue("imgpro_System", "KEEPDBDAYS", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "KEEPDBDAYS", importfile) : SystemSettings.SystemParameters.KEEPDBDAYS;
                    SystemSettings.SystemParameters.AutoDBbackupAt = iniConfig.IniReadValue("imgpro_System", "AutoDBbackupAt", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "AutoDBbackupAt", importfile) : SystemSettings.SystemParameters.AutoDBbackupAt;

                    // CheckCPATH_ON and CheckCPATH_DELETE are separate keys, so a file can set one
                    // without the other. A key whose read is empty keeps its earlier value rather
                    // than switching off.
                    SystemSettings.SystemParameters.CheckCPATH_ON = iniConfig.IniReadValue("imgpro_System", "CheckCPATH_ON", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "CheckCPATH_ON", importfile) : SystemSettings.SystemParameters.CheckCPATH_ON;
                    SystemSettings.SystemParameters.CheckCPATH_DELETE = iniConfig.IniReadValue("imgpro_System", "CheckCPATH_DELETE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "CheckCPATH_DELETE", importfile) : SystemSettings.SystemParameters.CheckCPATH_DELETE;

                    // CheckDirectoryExistbyIP_timeout is stored as read, even when
                    // CheckDirectoryExistbyIP itself comes back empty and keeps its old value.
                    SystemSettings.SystemParameters.CheckDirectoryExistbyIP = iniConfig.IniReadValue("imgpro_System", "CheckDirectoryExistbyIP", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "CheckDirectoryExistbyIP", importfile) : SystemSettings.SystemParameters.CheckDirectoryExistbyIP;
                    SystemSettings.SystemParameters.CheckDirectoryExistbyIP_timeout = iniConfig.IniReadValue("imgpro_System", "CheckDirectoryExistbyIP_timeout", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "CheckDirectoryExistbyIP_timeout", importfile) : SystemSettings.SystemParameters.CheckDirectoryExistbyIP_timeout;

                    // ImageProCUSTOMER and ImageProCUSTOM, read here, drive the two checks after
                    // the if/else. Because an empty read keeps the old value, a "Y" already in
                    // memory survives an import whose reads for them are empty. Only a non-empty
                    // value other than "Y", such as "N", turns the behaviour off.
                    SystemSettings.SystemParameters.ImageProCUSTOMER = iniConfig.IniReadValue("imgpro_System", "ImageProCUSTOMER", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProCUSTOMER", importfile) : SystemSettings.SystemParameters.ImageProCUSTOMER;
                    SystemSettings.SystemParameters.ImageProCUSTOM = iniConfig.IniReadValue("imgpro_System", "ImageProCUSTOM", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProCUSTOM", importfile) : SystemSettings.SystemParameters.ImageProCUSTOM;
                    // ImageProImportEnable, ImageProImportFile and ImageProImportUpdateFile are
                    // only stored; assigning them here starts no import of data.
                    SystemSettings.SystemParameters.ImageProImportEnable = iniConfig.IniReadValue("imgpro_System", "ImageProImportEnable", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProImportEnable", importfile) : SystemSettings.SystemParameters.ImageProImportEnable;
                    SystemSettings.SystemParameters.ImageProImportFile = iniConfig.IniReadValue("imgpro_System", "ImageProImportFile", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProImportFile", importfile) : SystemSettings.SystemParameters.ImageProImportFile;
                    SystemSettings.SystemParameters.ImageProImportUpdateFile = iniConfig.IniReadValue("imgpro_System", "ImageProImportUpdateFile", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProImportUpdateFile", importfile) : SystemSettings.SystemParameters.ImageProImportUpdateFile;

                    // The five ImageProLink keys are read independently. Example: if the read for
                    // ImageProLinkServer returns a new server but the one for ImageProLinkDatabase
                    // returns "", the new server is paired with the previously held database name.
                    SystemSettings.SystemParameters.ImageProLinkType = iniConfig.IniReadValue("imgpro_System", "ImageProLinkType", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProLinkType", importfile) : SystemSettings.SystemParameters.ImageProLinkType;
                    SystemSettings.SystemParameters.ImageProLinkPath = iniConfig.IniReadValue("imgpro_System", "ImageProLinkPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProLinkPath", importfile) : SystemSettings.SystemParameters.ImageProLinkPath;
                    SystemSettings.SystemParameters.ImageProLinkFile = iniConfig.IniReadValue("imgpro_System", "ImageProLinkFile", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProLinkFile", importfile) : SystemSettings.SystemParameters.ImageProLinkFile;
                    SystemSettings.SystemParameters.ImageProLinkServer = iniConfig.IniReadValue("imgpro_System", "ImageProLinkServer", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProLinkServer", importfile) : SystemSettings.SystemParameters.ImageProLinkServer;
                    SystemSettings.SystemParameters.ImageProLinkDatabase = iniConfig.IniReadValue("imgpro_System", "ImageProLinkDatabase", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProLinkDatabase", importfile) : SystemSettings.SystemParameters.ImageProLinkDatabase;

                    // ImageProRegisterDB and ImageProPatientDB are stored as text; no connection
                    // is opened or tested here.
                    SystemSettings.SystemParameters.ImageProRegisterDB = iniConfig.IniReadValue("imgpro_System", "ImageProRegisterDB", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProRegisterDB", importfile) : SystemSettings.SystemParameters.ImageProRegisterDB;
                    SystemSettings.SystemParameters.ImageProPatientDB = iniConfig.IniReadValue("imgpro_System", "ImageProPatientDB", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProPatientDB", importfile) : SystemSettings.SystemParameters.ImageProPatientDB;

                    // The ImageProACCOUNT keys and ImageProPREPAIDON are copied as strings with no
                    // date or number parsing, so a malformed date or sum is accepted at import
                    // time.
                    SystemSettings.SystemParameters.ImageProACCOUNTDATE = iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTDATE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTDATE", importfile) : SystemSettings.SystemParameters.ImageProACCOUNTDATE;
                    SystemSettings.SystemParameters.ImageProACCOUNTID = iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTID", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTID", importfile) : SystemSettings.SystemParameters.ImageProACCOUNTID;
                    SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE = iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTLASTDATE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTLASTDATE", importfile) : SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE;
                    SystemSettings.SystemParameters.ImageProACCOUNTSUM = iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTSUM", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProACCOUNTSUM", importfile) : SystemSettings.SystemParameters.ImageProACCOUNTSUM;
                    SystemSettings.SystemParameters.ImageProPREPAIDON = iniConfig.IniReadValue("imgpro_System", "ImageProPREPAIDON", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProPREPAIDON", importfile) : SystemSettings.SystemParameters.ImageProPREPAIDON;

                    // ShowDatabaseTransfer and BatchImportAllPhotoTest follow the keep-if-empty
                    // rule. Unlike ImageProCUSTOM, neither changes the toolbar here.
                    SystemSettings.SystemParameters.ShowDatabaseTransfer = iniConfig.IniReadValue("imgpro_System", "ShowDatabaseTransfer", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ShowDatabaseTransfer", importfile) : SystemSettings.SystemParameters.ShowDatabaseTransfer;

                    SystemSettings.SystemParameters.BatchImportAllPhotoTest = iniConfig.IniReadValue("imgpro_System", "BatchImportAllPhotoTest", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "BatchImportAllPhotoTest", importfile) : SystemSettings.SystemParameters.BatchImportAllPhotoTest;

                    // MUSHOW1 to MUSHOW6 share their numbers with MUSHOW1_FILE to MUSHOW6_FILE
                    // below. Each key is read on its own, so a file may update a MUSHOW value
                    // while the matching _FILE entry keeps an older one.
                    SystemSettings.SystemParameters.MUSHOW1 = iniConfig.IniReadValue("imgpro_System", "MUSHOW1", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW1", importfile) : SystemSettings.SystemParameters.MUSHOW1;
                    SystemSettings.SystemParameters.MUSHOW2 = iniConfig.IniReadValue("imgpro_System", "MUSHOW2", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW2", importfile) : SystemSettings.SystemParameters.MUSHOW2;
                    SystemSettings.SystemParameters.MUSHOW3 = iniConfig.IniReadValue("imgpro_System", "MUSHOW3", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW3", importfile) : SystemSettings.SystemParameters.MUSHOW3;
                    SystemSettings.SystemParameters.MUSHOW4 = iniConfig.IniReadValue("imgpro_System", "MUSHOW4", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW4", importfile) : SystemSettings.SystemParameters.MUSHOW4;
                    SystemSettings.SystemParameters.MUSHOW5 = iniConfig.IniReadValue("imgpro_System", "MUSHOW5", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW5", importfile) : SystemSettings.SystemParameters.MUSHOW5;
                    SystemSettings.SystemParameters.MUSHOW6 = iniConfig.IniReadValue("imgpro_System", "MUSHOW6", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW6", importfile) : SystemSettings.SystemParameters.MUSHOW6;
                    SystemSettings.SystemParameters.MUSHOW1_FILE = iniConfig.IniReadValue("imgpro_System", "MUSHOW1_FILE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW1_FILE", importfile) : SystemSettings.SystemParameters.MUSHOW1_FILE;
                    SystemSettings.SystemParameters.MUSHOW2_FILE = iniConfig.IniReadValue("imgpro_System", "MUSHOW2_FILE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW2_FILE", importfile) : SystemSettings.SystemParameters.MUSHOW2_FILE;
                    SystemSettings.SystemParameters.MUSHOW3_FILE = iniConfig.IniReadValue("imgpro_System", "MUSHOW3_FILE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW3_FILE", importfile) : SystemSettings.SystemParameters.MUSHOW3_FILE;
                    SystemSettings.SystemParameters.MUSHOW4_FILE = iniConfig.IniReadValue("imgpro_System", "MUSHOW4_FILE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW4_FILE", importfile) : SystemSettings.SystemParameters.MUSHOW4_FILE;
                    SystemSettings.SystemParameters.MUSHOW5_FILE = iniConfig.IniReadValue("imgpro_System", "MUSHOW5_FILE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW5_FILE", importfile) : SystemSettings.SystemParameters.MUSHOW5_FILE;
                    SystemSettings.SystemParameters.MUSHOW6_FILE = iniConfig.IniReadValue("imgpro_System", "MUSHOW6_FILE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MUSHOW6_FILE", importfile) : SystemSettings.SystemParameters.MUSHOW6_FILE;
                    // MARQUEE and the ImageProAD keys are read in sequence with the rest.
                    // ImageProADInterval is stored as text, so a non-numeric interval is not
                    // rejected here.
                    SystemSettings.SystemParameters.MARQUEE = iniConfig.IniReadValue("imgpro_System", "MARQUEE", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "MARQUEE", importfile) : SystemSettings.SystemParameters.MARQUEE;
                    SystemSettings.SystemParameters.ImageProADON = iniConfig.IniReadValue("imgpro_System", "ImageProADON", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADON", importfile) : SystemSettings.SystemParameters.ImageProADON;
                    SystemSettings.SystemParameters.ImageProADBUTTOMON = iniConfig.IniReadValue("imgpro_System", "ImageProADBUTTOMON", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADBUTTOMON", importfile) : SystemSettings.SystemParameters.ImageProADBUTTOMON;
                    SystemSettings.SystemParameters.ImageProADInterval = iniConfig.IniReadValue("imgpro_System", "ImageProADInterval", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADInterval", importfile) : SystemSettings.SystemParameters.ImageProADInterval;
                    // ImageProADFile1 to ImageProADFile6 are six fixed keys with no count or list
                    // behind them. A seventh needs another line here and a matching property in
                    // SystemParameters.
                    SystemSettings.SystemParameters.ImageProADFile1 = iniConfig.IniReadValue("imgpro_System", "ImageProADFile1", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADFile1", importfile) : SystemSettings.SystemParameters.ImageProADFile1;
                    SystemSettings.SystemParameters.ImageProADFile2 = iniConfig.IniReadValue("imgpro_System", "ImageProADFile2", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADFile2", importfile) : SystemSettings.SystemParameters.ImageProADFile2;
                    SystemSettings.SystemParameters.ImageProADFile3 = iniConfig.IniReadValue("imgpro_System", "ImageProADFile3", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADFile3", importfile) : SystemSettings.SystemParameters.ImageProADFile3;
                    SystemSettings.SystemParameters.ImageProADFile4 = iniConfig.IniReadValue("imgpro_System", "ImageProADFile4", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADFile4", importfile) : SystemSettings.SystemParameters.ImageProADFile4;
                    SystemSettings.SystemParameters.ImageProADFile5 = iniConfig.IniReadValue("imgpro_System", "ImageProADFile5", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADFile5", importfile) : SystemSettings.SystemParameters.ImageProADFile5;
                    SystemSettings.SystemParameters.ImageProADFile6 = iniConfig.IniReadValue("imgpro_System", "ImageProADFile6", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ImageProADFile6", importfile) : SystemSettings.SystemParameters.ImageProADFile6;

                    // ADBUTTOM, ADBUTTOMLOGO and ADBUTTOMFILE are three groups of ten numbered
                    // keys. Each entry is read separately, so an empty read for one entry keeps
                    // only that entry's previous value and the others still update.
                    SystemSettings.SystemParameters.ADBUTTOM1 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM1", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM1", importfile) : SystemSettings.SystemParameters.ADBUTTOM1;
                    SystemSettings.SystemParameters.ADBUTTOM2 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM2", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM2", importfile) : SystemSettings.SystemParameters.ADBUTTOM2;
                    SystemSettings.SystemParameters.ADBUTTOM3 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM3", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM3", importfile) : SystemSettings.SystemParameters.ADBUTTOM3;
                    SystemSettings.SystemParameters.ADBUTTOM4 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM4", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM4", importfile) : SystemSettings.SystemParameters.ADBUTTOM4;
                    SystemSettings.SystemParameters.ADBUTTOM5 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM5", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM5", importfile) : SystemSettings.SystemParameters.ADBUTTOM5;
                    SystemSettings.SystemParameters.ADBUTTOM6 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM6", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM6", importfile) : SystemSettings.SystemParameters.ADBUTTOM6;
                    SystemSettings.SystemParameters.ADBUTTOM7 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM7", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM7", importfile) : SystemSettings.SystemParameters.ADBUTTOM7;
                    SystemSettings.SystemParameters.ADBUTTOM8 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM8", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM8", importfile) : SystemSettings.SystemParameters.ADBUTTOM8;
                    SystemSettings.SystemParameters.ADBUTTOM9 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM9", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM9", importfile) : SystemSettings.SystemParameters.ADBUTTOM9;
                    SystemSettings.SystemParameters.ADBUTTOM10 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOM10", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOM10", importfile) : SystemSettings.SystemParameters.ADBUTTOM10;

                    // The ten ADBUTTOMLOGO keys use the same pattern. The key strings are the
                    // names looked up in the file, spelled ADBUTTOM as shown.
                    SystemSettings.SystemParameters.ADBUTTOMLOGO1 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO1", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO1", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO1;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO2 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO2", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO2", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO2;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO3 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO3", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO3", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO3;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO4 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO4", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO4", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO4;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO5 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO5", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO5", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO5;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO6 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO6", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO6", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO6;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO7 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO7", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO7", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO7;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO8 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO8", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO8", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO8;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO9 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO9", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO9", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO9;
                    SystemSettings.SystemParameters.ADBUTTOMLOGO10 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO10", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMLOGO10", importfile) : SystemSettings.SystemParameters.ADBUTTOMLOGO10;

                    // The ten ADBUTTOMFILE keys are the last ones read from imgpro_System; the
                    // reads after them use other sections.
                    SystemSettings.SystemParameters.ADBUTTOMFILE1 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE1", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE1", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE1;
                    SystemSettings.SystemParameters.ADBUTTOMFILE2 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE2", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE2", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE2;
                    SystemSettings.SystemParameters.ADBUTTOMFILE3 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE3", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE3", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE3;
                    SystemSettings.SystemParameters.ADBUTTOMFILE4 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE4", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE4", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE4;
                    SystemSettings.SystemParameters.ADBUTTOMFILE5 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE5", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE5", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE5;
                    SystemSettings.SystemParameters.ADBUTTOMFILE6 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE6", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE6", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE6;
                    SystemSettings.SystemParameters.ADBUTTOMFILE7 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE7", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE7", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE7;
                    SystemSettings.SystemParameters.ADBUTTOMFILE8 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE8", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE8", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE8;
                    SystemSettings.SystemParameters.ADBUTTOMFILE9 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE9", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE9", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE9;
                    SystemSettings.SystemParameters.ADBUTTOMFILE10 = iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE10", importfile) != "" ? iniConfig.IniReadValue("imgpro_System", "ADBUTTOMFILE10", importfile) : SystemSettings.SystemParameters.ADBUTTOMFILE10;

                    // From here keys come from the imgpro_Photo section and go into
                    // SystemSettings.PhotoManagements. The section name is part of every lookup,
                    // so a key with the same name under imgpro_System would not be picked up by
                    // these reads.
                    SystemSettings.PhotoManagements.PhotoSourcePath = iniConfig.IniReadValue("imgpro_Photo", "PhotoSourcePath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoSourcePath", importfile) : SystemSettings.PhotoManagements.PhotoSourcePath;
                    SystemSettings.PhotoManagements.PhotoRemoveSource = iniConfig.IniReadValue("imgpro_Photo", "PhotoRemoveSource", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoRemoveSource", importfile) : SystemSettings.PhotoManagements.PhotoRemoveSource;
                    SystemSettings.PhotoManagements.PhotoCopySource = iniConfig.IniReadValue("imgpro_Photo", "PhotoCopySource", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoCopySource", importfile) : SystemSettings.PhotoManagements.PhotoCopySource;
                    SystemSettings.PhotoManagements.PhotoSourceCopyPath = iniConfig.IniReadValue("imgpro_Photo", "PhotoSourceCopyPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoSourceCopyPath", importfile) : SystemSettings.PhotoManagements.PhotoSourceCopyPath;
                    SystemSettings.PhotoManagements.DefaultWaterMarkPath = iniConfig.IniReadValue("imgpro_Photo", "DefaultWaterMarkPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "DefaultWaterMarkPath", importfile) : SystemSettings.PhotoManagements.DefaultWaterMarkPath;
                    SystemSettings.PhotoManagements.DefaultSlidePath = iniConfig.IniReadValue("imgpro_Photo", "DefaultSlidePath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "DefaultSlidePath", importfile) : SystemSettings.PhotoManagements.DefaultSlidePath;
                    SystemSettings.PhotoManagements.PhotoSavePath = iniConfig.IniReadValue("imgpro_Photo", "PhotoSavePath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoSavePath", importfile) : SystemSettings.PhotoManagements.PhotoSavePath;
                    SystemSettings.PhotoManagements.PhotoSaveCopyPath = iniConfig.IniReadValue("imgpro_Photo", "PhotoSaveCopyPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoSaveCopyPath", importfile) : SystemSettings.PhotoManagements.PhotoSaveCopyPath;
                    SystemSettings.PhotoManagements.PhotoSaveCopy = iniConfig.IniReadValue("imgpro_Photo", "PhotoSaveCopy", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoSaveCopy", importfile) : SystemSettings.PhotoManagements.PhotoSaveCopy;
                    // DTLFILEOUT and PROFILEOUT are stored as read, with the same fallback to the
                    // current value on an empty read.
                    SystemSettings.PhotoManagements.DTLFILEOUT = iniConfig.IniReadValue("imgpro_Photo", "DTLFILEOUT", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "DTLFILEOUT", importfile) : SystemSettings.PhotoManagements.DTLFILEOUT;
                    SystemSettings.PhotoManagements.PROFILEOUT = iniConfig.IniReadValue("imgpro_Photo", "PROFILEOUT", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PROFILEOUT", importfile) : SystemSettings.PhotoManagements.PROFILEOUT;
                    // PhotoSourceTESTONLY is the last imgpro_Photo key and, like the others,
                    // replaces the current value only when its read is non-empty.
                    SystemSettings.PhotoManagements.PhotoSourceTESTONLY = iniConfig.IniReadValue("imgpro_Photo", "PhotoSourceTESTONLY", importfile) != "" ? iniConfig.IniReadValue("imgpro_Photo", "PhotoSourceTESTONLY", importfile) : SystemSettings.PhotoManagements.PhotoSourceTESTONLY;

                    // The imgpro_Video section feeds SystemSettings.VideoManagements in the same
                    // way. The order of these eight assignments has no effect, since none of them
                    // reads another setting.
                    SystemSettings.VideoManagements.VideoRemoveSource = iniConfig.IniReadValue("imgpro_Video", "VideoRemoveSource", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoRemoveSource", importfile) : SystemSettings.VideoManagements.VideoRemoveSource;
                    SystemSettings.VideoManagements.VideoCopySource = iniConfig.IniReadValue("imgpro_Video", "VideoCopySource", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoCopySource", importfile) : SystemSettings.VideoManagements.VideoCopySource;
                    SystemSettings.VideoManagements.VideoSaveCopy = iniConfig.IniReadValue("imgpro_Video", "VideoSaveCopy", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoSaveCopy", importfile) : SystemSettings.VideoManagements.VideoSaveCopy;
                    SystemSettings.VideoManagements.VideoSavePath = iniConfig.IniReadValue("imgpro_Video", "VideoSavePath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoSavePath", importfile) : SystemSettings.VideoManagements.VideoSavePath;
                    SystemSettings.VideoManagements.VideoSaveCopyPath = iniConfig.IniReadValue("imgpro_Video", "VideoSaveCopyPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoSaveCopyPath", importfile) : SystemSettings.VideoManagements.VideoSaveCopyPath;
                    SystemSettings.VideoManagements.VideoSourcePath = iniConfig.IniReadValue("imgpro_Video", "VideoSourcePath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoSourcePath", importfile) : SystemSettings.VideoManagements.VideoSourcePath;
                    SystemSettings.VideoManagements.VideoSourceCopyPath = iniConfig.IniReadValue("imgpro_Video", "VideoSourceCopyPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoSourceCopyPath", importfile) : SystemSettings.VideoManagements.VideoSourceCopyPath;
                    // VideoSnapshotPath is the last key imported; after it, control leaves the if
                    // branch and goes on to the flag checks.
                    SystemSettings.VideoManagements.VideoSnapshotPath = iniConfig.IniReadValue("imgpro_Video", "VideoSnapshotPath", importfile) != "" ? iniConfig.IniReadValue("imgpro_Video", "VideoSnapshotPath", importfile) : SystemSettings.VideoManagements.VideoSnapshotPath;
                }
                else
                {
                    // Reached only when File.Exists is false. Nothing is imported, but execution
                    // continues past the if/else, so the customer and custom checks below still
                    // run on the settings already in memory. The text from GlobalVar.get_msg is
                    // followed by a colon and the path exactly as passed in.
                    FlexibleMessageBox.Show(GlobalVar.get_msg("設定檔不存在，請檢查是否有") + ":" + importfile);
                }

                //客戶版本，不可修改
                if (SystemSettings.SystemParameters.ImageProCUSTOMER == "Y")
                {
                    // Runs whether or not the file existed, so it also acts on values loaded
                    // earlier. It overrides ImageProKeyProDisable and EnableLoginForm even if the
                    // file just set them otherwise. It also sets ImageProDEBUG, which this method
                    // never reads from the file. The test is an exact, case-sensitive string
                    // comparison, so "y" or "Yes" does not trigger it.
                    SystemSettings.SystemParameters.ImageProKeyProDisable = "Y"; //停用專屬資訊
                    SystemSettings.SystemParameters.ImageProDEBUG = "Y"; //啟用除錯資訊
                    SystemSettings.SystemParameters.EnableLoginForm = "N"; //停用修改參數

                }

                //客製化版本，隱藏功能按鈕功能
                if (SystemSettings.SystemParameters.ImageProCUSTOM == "Y")
                {
                    // Buttons are only ever hidden here, never shown. When ImageProCUSTOM is not
                    // "Y", their visibility is left as it was, so a later import that clears the
                    // flag does not bring them back. Fifteen items are hidden; a new toolbar
                    // button is hidden in this mode only if it is added to this list.
                    tsbSplitScreen.Visible = false;
                    tsbZoomAll.Visible = false;
                    tsbPanMode.Visible = false;
                    tsbPPT.Visible = false;
                    tsbImagePro.Visible = false;
                    tsbMosaic.Visible = false;
                    tsbGridLine.Visible = false;
                    tsbLink.Visible = false;
                    tsbProfile.Visible = false;
                    // Visible is the only property changed on these items. Enabled and any other
                    // state are left as they are.
                    toolStripButtonNew.Visible = false;
                    tsbOpenfile.Visible = false;
                    toolStripButtonAbout.Visible = false;
                    toolStripButtonRedo.Visible = false;
                    toolStripButtonUndo.Visible = false;
                    // tsbCorrectOn is the last item hidden. The order of these assignments does
                    // not matter, since each one is independent.
                    tsbCorrectOn.Visible = false;
                }

            }
            catch (Exception re)
            {
                // Every exception in the method ends up here and is passed to Program.TRACKEX. The
                // method then returns normally, so callers cannot tell from the call alone whether
                // the import finished or stopped partway.
                Program.TRACKEX(re);
            }
        }

    }
}
