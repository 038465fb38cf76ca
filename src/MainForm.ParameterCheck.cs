/*
 * Adds two private helpers to the main form: one gathers the program's startup arguments and many
 * settings and runtime values into a single diagnostic message box, and one rewrites rows of the
 * PIC_DATA table in place. The rewrite reads every row first, then works out a new CDATE (adding
 * 1911 to a short year) and a new CHART_CODE (widening six characters to seven), and writes both
 * back keyed by CFILE. Both helpers read only static state held by GlobalVar and SystemSettings.
 * The rewrite also depends on GlobalVar.sqlDataAccess for both the query and the connection used
 * by its updates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Management;

using System.Drawing.Imaging;

using ExifLib;

using Microsoft.WindowsAPICodePack.Dialogs;

using R4SmartClass;
using System.Management.Instrumentation;
using Ookii.Dialogs;
using MySql.Data.MySqlClient;
using System.Net.Http;
using File = System.IO.File;
using Color = System.Drawing.Color;
using System.Runtime.ExceptionServices;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic.Devices;
using AxAcroPDFLib;
using Rectangle = System.Drawing.Rectangle;

namespace ImagePro
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Reads the command-line arguments and a long list of static settings, joins them into one
        /// text, and shows it. It writes each argument to the console as it goes. It changes no
        /// state and returns nothing, so it can be called at any point once GlobalVar and
        /// SystemSettings have been set up.
        /// </summary>
        private void check_currentparameters()
        {
            // Starts empty and grows by one argument plus ", " per pass, so the arguments "a" and
            // "b" give "a, b, ", with a trailing separator. With no arguments it stays empty and
            // the dialog shows "''" for them.
            string ARGS = "";
            // GlobalVar.args is enumerated directly. A null array makes foreach throw
            // NullReferenceException before any dialog appears, so the arguments must be stored
            // before this method runs.
            foreach (string arg in GlobalVar.args)
            {
                // Each argument is echoed on its own console line as well, so the raw values can
                // be seen even if the dialog text is long or cut off.
                Console.WriteLine(arg);
                // Plain string concatenation in a loop. That is fine for a handful of arguments
                // but builds a new string on every pass.
                ARGS += arg + ", ";
            }

            // The text is one concatenation in a fixed order: SystemSettings.SystemParameters
            // first, then PhotoManagements, then VideoManagements, then the GlobalVar runtime
            // fields such as zoom, pan, mode flags, user, log and CPU values. Each entry is a
            // label, the value in single quotes, and a newline. String concatenation turns a null
            // value into an empty string and calls ToString on others, so a missing setting shows
            // as '' and does not throw. Adding a setting means adding its own label and value pair
            // at the place where it should appear.
            FlexibleMessageBox.Show("Main() paramters = '" + ARGS +
                                    "'\n" +
                                    "SystemSettings.SystemParameters.SourceDrive = '" +
                                    SystemSettings.SystemParameters.SourceDrive + "'\n" +
                                    "SystemSettings.SystemParameters.SourcePath = '" +
                                    SystemSettings.SystemParameters.SourcePath + "'\n" +
                                    "SystemSettings.SystemParameters.BackupDrive = '" +
                                    SystemSettings.SystemParameters.BackupDrive + "'\n" +
                                    "SystemSettings.SystemParameters.BackupPath = '" +
                                    SystemSettings.SystemParameters.BackupPath + "'\n" +
                                    "SystemSettings.SystemParameters.DATABASETYPE = '" +
                                    SystemSettings.SystemParameters.DATABASETYPE + "'\n" +
                                    "SystemSettings.SystemParameters.SERVERPATH = '" +
                                    SystemSettings.SystemParameters.SERVERPATH + "'\n" +
                                    "SystemSettings.SystemParameters.EnableLoginForm = '" +
                                    SystemSettings.SystemParameters.EnableLoginForm + "'\n" +
                                    "SystemSettings.SystemParameters.KEEPLOGDAYS = '" +
                                    SystemSettings.SystemParameters.KEEPLOGDAYS + "'\n" +
                                    "SystemSettings.SystemParameters.KEEPDBDAYS = '" +
                                    SystemSettings.SystemParameters.KEEPDBDAYS + "'\n" +
                                    "SystemSettings.SystemParameters.DefaultDatabaseBackupPath = '" +
                                    SystemSettings.SystemParameters.DefaultDatabaseBackupPath + "'\n" +
                                    "SystemSettings.SystemParameters.DefaultDatabaseCopyPath = '" +
                                    SystemSettings.SystemParameters.DefaultDatabaseCopyPath + "'\n" +
                                    "SystemSettings.SystemParameters.AutoDatabaseBackup = '" +
                                    SystemSettings.SystemParameters.AutoDatabaseBackup + "'\n" +
                                    "SystemSettings.SystemParameters.AutoDBbackupAt = '" +
                                    SystemSettings.SystemParameters.AutoDBbackupAt + "'\n" +
                                    "SystemSettings.SystemParameters.SERVER = '" +
                                    SystemSettings.SystemParameters.SERVER + "'\n" +
                                    "SystemSettings.SystemParameters.DATABASE = '" +
                                    SystemSettings.SystemParameters.DATABASE + "'\n" +
                                    "SystemSettings.SystemParameters.PORT = '" +
                                    SystemSettings.SystemParameters.PORT + "'\n" +
                                    "SystemSettings.SystemParameters.CONNECT = '" +
                                    SystemSettings.SystemParameters.CONNECT + "'\n" +
                                    "SystemSettings.SystemParameters.USERID = '" +
                                    SystemSettings.SystemParameters.USERID + "'\n" +
                                    "SystemSettings.SystemParameters.PASSWORD = '" +
                                    SystemSettings.SystemParameters.PASSWORD + "'\n" +
                                    "SystemSettings.SystemParameters.SQLITEPASSWORD = '" +
                                    SystemSettings.SystemParameters.SQLITEPASSWORD + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProUpdatePath = '" +
                                    SystemSettings.SystemParameters.ImageProUpdatePath + "'\n" +
                                    "SystemSettings.SystemParameters.CheckCPATH_ON = '" +
                                    SystemSettings.SystemParameters.CheckCPATH_ON + "'\n" +
                                    "SystemSettings.SystemParameters.CheckCPATH_DELETE = '" +
                                    SystemSettings.SystemParameters.CheckCPATH_DELETE + "'\n" +
                                    "SystemSettings.SystemParameters.CheckDirectoryExistbyIP = '" +
                                    SystemSettings.SystemParameters.CheckDirectoryExistbyIP + "'\n" +
                                    "SystemSettings.SystemParameters.CheckDirectoryExistbyIP_timeout = '" +
                                    SystemSettings.SystemParameters.CheckDirectoryExistbyIP_timeout + "'\n" +
                                    "SystemSettings.SystemParameters.LANGUAGE = '" +
                                    SystemSettings.SystemParameters.LANGUAGE + "'\n" +
                                    "SystemSettings.SystemParameters.LANGUAGE_SETTING = '" +
                                    SystemSettings.SystemParameters.LANGUAGE_SETTING + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProKeyProDisable = '" +
                                    SystemSettings.SystemParameters.ImageProKeyProDisable + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProKeyProMACEnable = '" +
                                    SystemSettings.SystemParameters.ImageProKeyProMACEnable + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDEBUG = '" +
                                    SystemSettings.SystemParameters.ImageProDEBUG + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProENGINEER = '" +
                                    SystemSettings.SystemParameters.ImageProENGINEER + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProSAMPLE = '" +
                                    SystemSettings.SystemParameters.ImageProSAMPLE + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProVERSION = '" +
                                    SystemSettings.SystemParameters.ImageProVERSION + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProToolStripSizeAUTO = '" +
                                    SystemSettings.SystemParameters.ImageProToolStripSizeAUTO + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProToolStripSize = '" +
                                    SystemSettings.SystemParameters.ImageProToolStripSize + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDUEDATEON=" +
                                    SystemSettings.SystemParameters.ImageProDUEDATEON + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDUEDATE=" +
                                    SystemSettings.SystemParameters.ImageProDUEDATE + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDUEDATEBEFORE=" +
                                    SystemSettings.SystemParameters.ImageProDUEDATEBEFORE + "'\n" +
                                    "SystemSettings.SystemParameters.nImageProPREDUEDATE=" +
                                    SystemSettings.SystemParameters.ImageProPREDUEDATE + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProNOHINT = '" +
                                    SystemSettings.SystemParameters.ImageProNOHINT + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProLINKAUTOADJUST = '" +
                                    SystemSettings.SystemParameters.ImageProLINKAUTOADJUST + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProIMG = '" +
                                    SystemSettings.SystemParameters.ImageProIMG + "'\n" +
                                    "SystemSettings.SystemParameters.PPT_TEXT = '" +
                                    SystemSettings.SystemParameters.PPT_TEXT + "'\n" +
                                    "SystemSettings.SystemParameters.PPT_SCALE = '" +
                                    SystemSettings.SystemParameters.PPT_SCALE + "'\n" +
                                    "SystemSettings.SystemParameters.PPT_TYPE = '" +
                                    SystemSettings.SystemParameters.PPT_TYPE + "'\n" +
                                    "SystemSettings.SystemParameters.PPT_BOUNDARY = '" +
                                    SystemSettings.SystemParameters.PPT_BOUNDARY + "'\n" +
                                    "SystemSettings.SystemParameters.PPT_BURST_COUNT = '" +
                                    SystemSettings.SystemParameters.PPT_BURST_COUNT + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDirEnable = '" +
                                    SystemSettings.SystemParameters.ImageProDirEnable + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDirsOnly = '" +
                                    SystemSettings.SystemParameters.ImageProDirsOnly + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProDirDefault = '" +
                                    SystemSettings.SystemParameters.ImageProDirDefault + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProMANUAL = '" +
                                    SystemSettings.SystemParameters.ImageProMANUAL + "'\n" +
                                    "SystemSettings.SystemParameters.BatchImportAllPhotoTest = '" +
                                    SystemSettings.SystemParameters.BatchImportAllPhotoTest + "'\n" +
                                    "SystemSettings.SystemParameters.CorrectionSize = '" +
                                    SystemSettings.SystemParameters.CorrectionSize + "'\n" +
                                    "SystemSettings.SystemParameters.Polygon_minDistance = '" +
                                    SystemSettings.SystemParameters.Polygon_minDistance + "'\n" +
                                    "SystemSettings.SystemParameters.PatientAutoCHART_CODE = '" +
                                    SystemSettings.SystemParameters.PatientAutoCHART_CODE + "'\n" +
                                    "SystemSettings.SystemParameters.PatientIDCARDcheck = '" +
                                    SystemSettings.SystemParameters.PatientIDCARDcheck + "'\n" +
                                    "SystemSettings.SystemParameters.PatientIDCARDdupcheck = '" +
                                    SystemSettings.SystemParameters.PatientIDCARDdupcheck + "'\n" +
                                    "SystemSettings.SystemParameters.FileDelimiter = '" +
                                    SystemSettings.SystemParameters.FileDelimiter + "'\n" +
                                    "SystemSettings.SystemParameters.DatabaseRestore = '" +
                                    SystemSettings.SystemParameters.DatabaseRestore + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProLinkType = '" +
                                    SystemSettings.SystemParameters.ImageProLinkType + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProLinkPath = '" +
                                    SystemSettings.SystemParameters.ImageProLinkPath + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProLinkFile = '" +
                                    SystemSettings.SystemParameters.ImageProLinkFile + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProLinkServer = '" +
                                    SystemSettings.SystemParameters.ImageProLinkServer + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProLinkDatabase = '" +
                                    SystemSettings.SystemParameters.ImageProLinkDatabase + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProRegisterDB = '" +
                                    SystemSettings.SystemParameters.ImageProRegisterDB + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProPatientDB = '" +
                                    SystemSettings.SystemParameters.ImageProPatientDB + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProACCOUNTDATE = '" +
                                    SystemSettings.SystemParameters.ImageProACCOUNTDATE + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProACCOUNTID = '" +
                                    SystemSettings.SystemParameters.ImageProACCOUNTID + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE = '" +
                                    SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProACCOUNTSUM = '" +
                                    SystemSettings.SystemParameters.ImageProACCOUNTSUM + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProPREPAIDON = '" +
                                    SystemSettings.SystemParameters.ImageProPREPAIDON + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = '" +
                                    SystemSettings.SystemParameters.ImageProPREPAIDREMAIN + "'\n" +
                                    "SystemSettings.SystemParameters.ShowDatabaseTransfer = '" +
                                    SystemSettings.SystemParameters.ShowDatabaseTransfer + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW1 = '" +
                                    SystemSettings.SystemParameters.MUSHOW1 + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW2 = '" +
                                    SystemSettings.SystemParameters.MUSHOW2 + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW3 = '" +
                                    SystemSettings.SystemParameters.MUSHOW3 + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW4 = '" +
                                    SystemSettings.SystemParameters.MUSHOW4 + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW5 = '" +
                                    SystemSettings.SystemParameters.MUSHOW5 + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW6 = '" +
                                    SystemSettings.SystemParameters.MUSHOW6 + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW1_FILE = '" +
                                    SystemSettings.SystemParameters.MUSHOW1_FILE + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW2_FILE = '" +
                                    SystemSettings.SystemParameters.MUSHOW2_FILE + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW3_FILE = '" +
                                    SystemSettings.SystemParameters.MUSHOW3_FILE + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW4_FILE = '" +
                                    SystemSettings.SystemParameters.MUSHOW4_FILE + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW5_FILE = '" +
                                    SystemSettings.SystemParameters.MUSHOW5_FILE + "'\n" +
                                    "SystemSettings.SystemParameters.MUSHOW6_FILE = '" +
                                    SystemSettings.SystemParameters.MUSHOW6_FILE + "'\n" +
                                    "SystemSettings.SystemParameters.MARQUEE = '" +
                                    SystemSettings.SystemParameters.MARQUEE + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADON = '" +
                                    SystemSettings.SystemParameters.ImageProADON + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADBUTTOMON = '" +
                                    SystemSettings.SystemParameters.ImageProADBUTTOMON + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADInterval = '" +
                                    SystemSettings.SystemParameters.ImageProADInterval + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADFile1 = '" +
                                    SystemSettings.SystemParameters.ImageProADFile1 + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADFile2 = '" +
                                    SystemSettings.SystemParameters.ImageProADFile2 + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADFile3 = '" +
                                    SystemSettings.SystemParameters.ImageProADFile3 + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADFile4 = '" +
                                    SystemSettings.SystemParameters.ImageProADFile4 + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADFile5 = '" +
                                    SystemSettings.SystemParameters.ImageProADFile5 + "'\n" +
                                    "SystemSettings.SystemParameters.ImageProADFile6 = '" +
                                    SystemSettings.SystemParameters.ImageProADFile6 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM1 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM1 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM2 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM2 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM3 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM3 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM4 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM4 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM5 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM5 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM6 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM6 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM7 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM7 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM8 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM8 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM9 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM9 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOM10 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOM10 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO1 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO1 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO2 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO2 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO3 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO3 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO4 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO4 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO5 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO5 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO6 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO6 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO7 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO7 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO8 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO8 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO9 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO9 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMLOGO10 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMLOGO10 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE1 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE1 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE2 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE2 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE3 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE3 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE4 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE4 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE5 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE5 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE6 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE6 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE7 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE7 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE8 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE8 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE9 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE9 + "'\n" +
                                    "SystemSettings.SystemParameters.ADBUTTOMFILE10 = '" +
                                    SystemSettings.SystemParameters.ADBUTTOMFILE10 + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoSourcePath = '" +
                                    SystemSettings.PhotoManagements.PhotoSourcePath + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoSourceCopyPath = '" +
                                    SystemSettings.PhotoManagements.PhotoSourceCopyPath + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoSavePath = '" +
                                    SystemSettings.PhotoManagements.PhotoSavePath + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoSaveCopyPath = '" +
                                    SystemSettings.PhotoManagements.PhotoSaveCopyPath + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoCopySource = '" +
                                    SystemSettings.PhotoManagements.PhotoCopySource + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoSaveCopy = '" +
                                    SystemSettings.PhotoManagements.PhotoSaveCopy + "'\n" +
                                    "SystemSettings.PhotoManagements.PhotoRemoveSource = '" +
                                    SystemSettings.PhotoManagements.PhotoRemoveSource + "'\n" +
                                    "SystemSettings.PhotoManagements.DefaultWaterMarkPath = '" +
                                    SystemSettings.PhotoManagements.DefaultWaterMarkPath + "'\n" +
                                    "SystemSettings.PhotoManagements.DefaultSlidePath = '" +
                                    SystemSettings.PhotoManagements.DefaultSlidePath + "'\n" +
                                    "SystemSettings.PhotoManagements.DTLFILEOUT = '" +
                                    SystemSettings.PhotoManagements.DTLFILEOUT + "'\n" +
                                    "SystemSettings.PhotoManagements.PROFILEOUT = '" +
                                    SystemSettings.PhotoManagements.PROFILEOUT + "'\n" +
                                    "SystemSettings.VideoManagements.VideoSourcePath = '" +
                                    SystemSettings.VideoManagements.VideoSourcePath + "'\n" +
                                    "SystemSettings.VideoManagements.VideoSourceCopyPath = '" +
                                    SystemSettings.VideoManagements.VideoSourceCopyPath + "'\n" +
                                    "SystemSettings.VideoManagements.VideoSavePath = '" +
                                    SystemSettings.VideoManagements.VideoSavePath + "'\n" +
                                    "SystemSettings.VideoManagements.VideoSaveCopyPath = '" +
                                    SystemSettings.VideoManagements.VideoSaveCopyPath + "'\n" +
                                    "SystemSettings.VideoManagements.VideoSnapshotPath = '" +
                                    SystemSettings.VideoManagements.VideoSnapshotPath +
                                    "'\n" +
                                    "SystemSettings.VideoManagements.VideoCopySource = '" +
                                    SystemSettings.VideoManagements.VideoCopySource + "'\n" +
                                    "SystemSettings.VideoManagements.VideoSaveCopy = '" +
                                    SystemSettings.VideoManagements.VideoSaveCopy + "'\n" +
                                    "SystemSettings.VideoManagements.VideoRemoveSource = '" +
                                    SystemSettings.VideoManagements.VideoRemoveSource + "'\n" +
                                    "drawarea_panx = '" + GlobalVar.drawarea_panx + "'\n" +
                                    "drawarea_pany = '" + GlobalVar.drawarea_pany + "'\n" +
                                    "SendTCP_ON = '" + GlobalVar.SendTCP_ON + "'\n" +
                                    "DUEDATE = '" + GlobalVar.DUEDATE + "'\n" +
                                    "morphon = '" + GlobalVar.morphon + "'\n" +
                                    "current_morphvalue = '" + GlobalVar.current_morphvalue + "'\n" +
                                    "panmode = '" + GlobalVar.panmode + "'\n" +
                                    "magnifieron = '" + GlobalVar.magnifieron + "'\n" +
                                    "tooltext_txt = '" + GlobalVar.tooltext_txt + "'\n" +
                                    "tooltext_txt_location = '" + GlobalVar.tooltext_txt_location + "'\n" +
                                    "comment_on = '" + GlobalVar.comment_on + "'\n" +
                                    "ppt_on = '" + GlobalVar.ppt_on + "'\n" +
                                    "_transparence = '" + GlobalVar._transparence + "'\n" +
                                    "fiximageon = '" + GlobalVar.fiximageon + "'\n" +
                                    "last_magnifier_zoom = '" + GlobalVar.last_magnifier_zoom + "'\n" +
                                    "imagefolder_selectcount = '" + GlobalVar.imagefolder_selectcount + "'\n" +
                                    "current_zoom = '" + GlobalVar.current_zoom +
                                    "'\n" +
                                    "current_zoomoriginal = '" + GlobalVar.current_zoomoriginal + "'\n" +
                                    "language_count = '" + GlobalVar.language_count + "'\n" +
                                    "CurrentEmployee = '" + GlobalVar.CurrentEmployee + "'\n" +
                                    "USERID = '" + GlobalVar.USERID + "'\n" +
                                    "CPU_ID = '" + GlobalVar.CPU_ID + "'\n" +
                                    "CDATE = '" + GlobalVar.CDATE + "'\n" +
                                    "CTIME = '" + GlobalVar.CTIME + "'\n" +
                                    "LOG_KIND = '" + GlobalVar.LOG_KIND + "'\n" +
                                    "LOG_IP = '" + GlobalVar.LOG_IP + "'\n" +
                                    "LOG_USER = '" + GlobalVar.LOG_USER + "'\n" +
                                    "LOG_PC = '" + GlobalVar.LOG_PC + "'\n" +
                                    "LOG_MAC = '" + GlobalVar.LOG_MAC + "'\n" +
                                    "center = '" + GlobalVar.center + "'\n");
        }

        /// <summary>
        /// Runs a one-pass data migration over PIC_DATA and returns true if it finishes reading and
        /// processing every row. It returns false if the table could not be read, if the table is
        /// empty, or if any exception occurs. Rows are handled one by one, and each row is written
        /// back straight away, so a failure part way leaves earlier rows already changed. Running
        /// it again is harmless for rows already converted, because both checks then skip them.
        /// </summary>
        private bool Update_PIC_DATA()
        {
            // Called before the try block, so an exception raised here is not caught by the
            // handler below and will leave this method.
            Program.TRACKA();
            try
            {
                // A per-row flag that becomes true when either the date or the chart code needs
                // rewriting. It is reset at the top of each pass so one row's change never
                // triggers an update of the next row.
                bool updatedata = false;
                // This starting instance is replaced by the query result below. Only the reference
                // returned by Query is used.
                DataTable table = new DataTable();
                // The connection and command variables are declared once and reassigned for each
                // row that needs an update. A new SqlCommand is created every time.
                SqlConnection DB_CONNECTION;
                SqlCommand DB_COMMAND;
                string SQL;

                // "WHERE 1 = 1" is always true, so every row is selected. Only the three columns
                // used later are fetched, and CFILE serves as the key for the update.
                SQL = "SELECT CDATE, CHART_CODE, CFILE FROM PIC_DATA WHERE 1 = 1";
                // The whole result is loaded into a DataTable before any row is changed. The loop
                // therefore walks a fixed snapshot, and its own UPDATEs do not affect which rows
                // are visited.
                table = GlobalVar.sqlDataAccess.Query(SQL);
                // A null table (query failure) and a table with zero rows both take the else
                // branch and return false. An empty PIC_DATA therefore reports failure even though
                // there was nothing to change.
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataRow row_pic in table.Rows)
                    {
                        // Cleared again here, even though it was also initialised above, because
                        // the flag must describe only the current row.
                        updatedata = false;
                        // Logs the row's original values before any conversion, so the console
                        // shows the before and after pair for each row.
                        Console.WriteLine("1. Update_PIC_DATA, CDATE = " + row_pic["CDATE"].ToString() + ", CFILE = " + row_pic["CFILE"].ToString());
                        // A database NULL comes through as an empty string, because
                        // DBNull.ToString returns "". An empty CDATE fails the Contains("/") test
                        // below and is left alone.
                        string CDATE = row_pic["CDATE"].ToString();
                        // A NULL chart code also becomes "". Its length is 0, so it goes to the
                        // error log branch and is not rewritten.
                        string CHART_CODE = row_pic["CHART_CODE"].ToString();

                        // A ROC date such as "112/03/05" has a year of at most 3 digits, while
                        // its Gregorian form "2023/03/05" has a 4-digit year. The year-width check
                        // therefore skips rows that were already converted, and running the pass
                        // again does not add 1911 a second time.
                        if(CDATE.Length <= 9 && CDATE.Contains("/") && CDATE.IndexOf('/') <= 3)
                        {
                            // The flag is set before the year is parsed. If the year part is not
                            // numeric, for example "abc/03/05", the row is still written back,
                            // with CDATE unchanged.
                            updatedata = true;
                            // For "112/03/05" this gives {"112", "03", "05"}. Three parts are
                            // needed below. A value with a single slash, such as "112/0305", has
                            // only two parts, so dates[2] throws IndexOutOfRangeException. The
                            // catch then ends the whole pass and returns false.
                            string[] dates = CDATE.Split(new char[] { '/' });
                            // TryParse only guards the conversion and its result is thrown away.
                            // The year is parsed a second time on the next line.
                            if(int.TryParse(dates[0], out _))
                            {
                                // Worked example: "112/03/05" → 112 + 1911 = 2023 → "2023/03/05".
                                // Month and day are copied as text, so leading zeros stay as they
                                // were. Any fourth part, as in "1/2/3/4", is dropped.
                                CDATE = (int.Parse(dates[0]) + 1911).ToString() + "/" + dates[1] + "/" + dates[2];
                            }
                            // Logs the converted date. When the year was not numeric, it logs the
                            // unchanged value.
                            Console.WriteLine("2. Update_PIC_DATA, CDATE = " + CDATE);
                        }
                        // Only codes of exactly six characters are widened. Codes already seven
                        // long, empty codes and any other length are left as they are, which makes
                        // a second run skip them.
                        if (CHART_CODE.Length == 6)
                        {
                            // Set here on its own as well, so a row whose date is already
                            // four-digit still gets updated when only its chart code changes.
                            updatedata = true;
                            // Inserts "0" after the first four characters: "ABCD12" becomes
                            // "ABCD012". Substring(4, 2) takes the last two characters, which is
                            // safe because the length is known to be 6.
                            CHART_CODE = CHART_CODE.Substring(0, 4) + "0" + CHART_CODE.Substring(4, 2);
                        }
                        else
                        {
                            // Logged for every length other than 6, including already widened
                            // seven-character codes and empty ones. The row can still be updated
                            // in this case if its date was converted, and CHART_CODE is then
                            // written back unchanged.
                            Console.WriteLine("[ERROR]Update_PIC_DATA_CPATH, CHART_CODE = " + row_pic["CHART_CODE"].ToString());
                        }

                        // Rows where neither field changed cause no database write.
                        if (updatedata)
                        {
                            // Shows the new CDATE together with both the original and the new
                            // CHART_CODE, so the widening can be checked from the log.
                            Console.WriteLine("3. Update_PIC_DATA, CDATE = " + CDATE + ", CHART_CODE = " + row_pic["CHART_CODE"].ToString()
                                                    + ", new CHART_CODE = " + CHART_CODE);
                            // Parameterised so the values are passed as data and not spliced into
                            // the SQL text. The WHERE matches on CFILE, so every row that shares
                            // this CFILE receives the same CDATE and CHART_CODE.
                            SQL = "UPDATE PIC_DATA SET CDATE=@CDATE, CHART_CODE=@CHART_CODE WHERE CFILE=@CFILE";
                            // Uses the connection held by the shared data-access object and does
                            // not open it. SqlCommand.ExecuteNonQuery throws
                            // InvalidOperationException on a closed connection, so that connection
                            // must already be open.
                            DB_CONNECTION = GlobalVar.sqlDataAccess._Connection;
                            DB_COMMAND = new SqlCommand(SQL, DB_CONNECTION);
                            // The command was just created, so its collection is already empty.
                            // The Clear has no effect here.
                            DB_COMMAND.Parameters.Clear();
                            // AddWithValue infers the parameter type from the .NET string, so the
                            // values are sent as Unicode text.
                            DB_COMMAND.Parameters.AddWithValue("@CDATE", CDATE);
                            DB_COMMAND.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);
                            // The key is the CFILE read in the original query. It is never
                            // changed, so the WHERE clause finds the same row that was read.
                            DB_COMMAND.Parameters.AddWithValue("@CFILE", row_pic["CFILE"].ToString());
                            // Runs immediately, with no transaction in this code. Each row's
                            // update is committed on its own, and an exception on a later row does
                            // not roll back rows already written.
                            DB_COMMAND.ExecuteNonQuery();
                        }
                        else
                        {
                            // Reached when the date already has a four-digit year, or has no slash
                            // near the start, and the chart code is not six characters long.
                            Console.WriteLine("[SKIP]Update_PIC_DATA, CDATE = " + row_pic["CDATE"].ToString() + ", CHART_CODE = " + row_pic["CHART_CODE"].ToString()); 
                        }
                    }
                }
                else
                {
                    // Covers both a failed read and an empty table, because the two cases are not
                    // told apart here.
                    Console.WriteLine("[ERROR]Update_PIC_DATA, CANNOT read the data");
                    // Returns before any update is tried, so the table is untouched in this case.
                    return false;
                }
            }
            catch (Exception e)
            {
                // Every exception inside the try, whether from the query, the date split or an
                // update, ends here. The remaining rows are not processed, while rows already
                // updated keep their new values.
                Program.TRACKEX(e);
                // False here only means that the pass stopped early. It does not mean that no row
                // was changed.
                return false;
            }

            // Returned once every row has been visited, even if every row was skipped. For
            // example, a second run over data already converted also returns true.
            return true;
        }
    }
}
