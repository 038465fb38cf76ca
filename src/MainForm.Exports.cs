/*
 * Builds a plain-text dump of the application's settings and can save it to a file, writes a small
 * two-sheet Excel workbook, and exports the PATIENT table to CSV; menu handlers start these. The
 * settings text is read from the static values in SystemParameters, PhotoManagements and
 * VideoManagements, and is laid out as INI-style sections of key=value lines. inifile_export has
 * no text of its own: it calls SystemSettings_show, which shows the text in a message box and then
 * returns it, so the box appears before the file is written. Every method logs its exceptions
 * through Program.TRACKEX and does not rethrow them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

using System.Windows.Forms;
using System.Reflection;


using System.Runtime.CompilerServices;

using static ImagePro.SystemSettings;
using Ookii.Dialogs; //使用 Ookii.Dialogs ( to replace by Microsoft VistaFolderBrowserDialog)

using MySql.Data;
using MySql.Data.MySqlClient;
using System.IO;
using Newtonsoft.Json;

using Excel = Microsoft.Office.Interop.Excel;

using System.Runtime;


using System.Management;

namespace ImagePro
{
    /// <summary>
    /// Description of MainForm.
    /// </summary>
    public partial class MainForm : Form
    {

        //---------------
        // SystemSetting
        //---------------

        private string SystemSettings_show()
        {
            // Any exception while building or showing the text is logged, and the method then
            // returns an empty string. A caller such as inifile_export then writes an empty file.
            try
            {

                // Each entry is appended as key, "=", value and CRLF, so every setting takes one
                // line under the current section header. Concatenating a null value with a string
                // yields empty text, so an unset setting shows as "Key=" and is still listed.
                string myexpmsg = "[imgpro_System]\r\n";
                myexpmsg += "SourceDrive=" + SystemParameters.SourceDrive + "\r\n";
                myexpmsg += "SourcePath=" + SystemParameters.SourcePath + "\r\n";

                myexpmsg += "BackupDrive=" + SystemParameters.BackupDrive + "\r\n";
                myexpmsg += "BackupPath=" + SystemParameters.BackupPath + "\r\n";

                myexpmsg += "DATABASETYPE=" + SystemParameters.DATABASETYPE + "\r\n";
                myexpmsg += "SERVERPATH=" + SystemParameters.SERVERPATH + "\r\n";
                myexpmsg += "SERVER=" + SystemParameters.SERVER + "\r\n";
                myexpmsg += "DATABASE=" + SystemParameters.DATABASE + "\r\n";
                myexpmsg += "PORT=" + SystemParameters.PORT + "\r\n";
                myexpmsg += "CONNECT=" + SystemParameters.CONNECT + "\r\n";

                myexpmsg += "ImageProUpdatePath=" + SystemParameters.ImageProUpdatePath + "\r\n";

                myexpmsg += "DefaultDatabaseBackupPath=" + SystemParameters.DefaultDatabaseBackupPath + "\r\n";
                myexpmsg += "DefaultDatabaseCopyPath=" + SystemParameters.DefaultDatabaseCopyPath + "\r\n";

                myexpmsg += "PhotoSourceDirectory=" + SystemParameters.PhotoSourceDirectory + "\r\n";

                myexpmsg += "PhotoTargetDirectory=" + SystemParameters.PhotoTargetDirectory + "\r\n";

                myexpmsg += "EnableLoginForm=" + SystemParameters.EnableLoginForm + "\r\n";

                myexpmsg += "LANGUAGE=" + SystemParameters.LANGUAGE + "\r\n";
                myexpmsg += "LANGUAGE_SETTING=" + SystemParameters.LANGUAGE_SETTING + "\r\n";

                myexpmsg += "CorrectionSize=" + SystemParameters.CorrectionSize + "\r\n";
                myexpmsg += "Polygon_minDistance=" + SystemParameters.Polygon_minDistance + "\r\n";

                myexpmsg += "KEEPLOGDAYS=" + SystemParameters.KEEPLOGDAYS + "\r\n";
                myexpmsg += "KEEPDBDAYS=" + SystemParameters.KEEPDBDAYS + "\r\n";

                myexpmsg += "CheckCPATH_ON=" + SystemParameters.CheckCPATH_ON + "\r\n";
                myexpmsg += "CheckCPATH_DELETE=" + SystemParameters.CheckCPATH_DELETE + "\r\n";

                myexpmsg += "CheckDirectoryExistbyIP=" + SystemParameters.CheckDirectoryExistbyIP + "\r\n";
                myexpmsg += "CheckDirectoryExistbyIP_timeout=" + SystemParameters.CheckDirectoryExistbyIP_timeout + "\r\n";

                myexpmsg += "AutoDBbackupAt=" + SystemParameters.AutoDBbackupAt + "\r\n";
                myexpmsg += "AutoDatabaseBackup=" + SystemParameters.AutoDatabaseBackup + "\r\n";

                myexpmsg += "PatientAutoCHART_CODE=" + SystemParameters.PatientAutoCHART_CODE + "\r\n";

                myexpmsg += "PatientIDCARDcheck=" + SystemParameters.PatientIDCARDcheck + "\r\n";
                myexpmsg += "PatientIDCARDdupcheck=" + SystemParameters.PatientIDCARDdupcheck + "\r\n";


                myexpmsg += "FileDelimiter=" + SystemParameters.FileDelimiter + "\r\n";

                myexpmsg += "DatabaseRestore=" + SystemParameters.DatabaseRestore + "\r\n";

                myexpmsg += "ImageProLinkType=" + SystemParameters.ImageProLinkType + "\r\n";

                myexpmsg += "ImageProLinkPath=" + SystemParameters.ImageProLinkPath + "\r\n";
                myexpmsg += "ImageProLinkFile=" + SystemParameters.ImageProLinkFile + "\r\n";
                myexpmsg += "ImageProLinkServer=" + SystemParameters.ImageProLinkServer + "\r\n";
                myexpmsg += "ImageProLinkDatabase=" + SystemParameters.ImageProLinkDatabase + "\r\n";

                myexpmsg += "ImageProRegisterDB=" + SystemParameters.ImageProRegisterDB + "\r\n";
                myexpmsg += "ImageProPatientDB=" + SystemParameters.ImageProPatientDB + "\r\n";
                myexpmsg += "ImageProACCOUNTDATE=" + SystemParameters.ImageProACCOUNTDATE + "\r\n";
                myexpmsg += "ImageProACCOUNTID=" + SystemParameters.ImageProACCOUNTID + "\r\n";
                myexpmsg += "ImageProACCOUNTLASTDATE=" + SystemParameters.ImageProACCOUNTLASTDATE + "\r\n";
                myexpmsg += "ImageProACCOUNTSUM=" + SystemParameters.ImageProACCOUNTSUM + "\r\n";
                myexpmsg += "ImageProPREPAIDON=" + SystemParameters.ImageProPREPAIDON + "\r\n";
                myexpmsg += "ImageProPREPAIDREMAIN=" + SystemParameters.ImageProPREPAIDREMAIN + "\r\n";

                myexpmsg += "ShowDatabaseTransfer=" + SystemParameters.ShowDatabaseTransfer + "\r\n";

                myexpmsg += "MUSHOW1=" + SystemParameters.MUSHOW1 + "\r\n";
                myexpmsg += "MUSHOW2=" + SystemParameters.MUSHOW2 + "\r\n";
                myexpmsg += "MUSHOW3=" + SystemParameters.MUSHOW3 + "\r\n";
                myexpmsg += "MUSHOW4=" + SystemParameters.MUSHOW4 + "\r\n";
                myexpmsg += "MUSHOW5=" + SystemParameters.MUSHOW5 + "\r\n";
                myexpmsg += "MUSHOW6=" + SystemParameters.MUSHOW6 + "\r\n";

                myexpmsg += "MUSHOW1_FILE=" + SystemParameters.MUSHOW1_FILE + "\r\n";
                myexpmsg += "MUSHOW2_FILE=" + SystemParameters.MUSHOW2_FILE + "\r\n";
                myexpmsg += "MUSHOW3_FILE=" + SystemParameters.MUSHOW3_FILE + "\r\n";
                myexpmsg += "MUSHOW4_FILE=" + SystemParameters.MUSHOW4_FILE + "\r\n";
                myexpmsg += "MUSHOW5_FILE=" + SystemParameters.MUSHOW5_FILE + "\r\n";
                myexpmsg += "MUSHOW6_FILE=" + SystemParameters.MUSHOW6_FILE + "\r\n";

                myexpmsg += "MARQUEE=" + SystemParameters.MARQUEE + "\r\n";
                myexpmsg += "ImageProADON=" + SystemParameters.ImageProADON + "\r\n";
                myexpmsg += "ImageProADBUTTOMON=" + SystemParameters.ImageProADBUTTOMON + "\r\n";
                myexpmsg += "ImageProADInterval=" + SystemParameters.ImageProADInterval + "\r\n";

                myexpmsg += "ImageProADFile1=" + SystemParameters.ImageProADFile1 + "\r\n";
                myexpmsg += "ImageProADFile2=" + SystemParameters.ImageProADFile2 + "\r\n";
                myexpmsg += "ImageProADFile3=" + SystemParameters.ImageProADFile3 + "\r\n";
                myexpmsg += "ImageProADFile4=" + SystemParameters.ImageProADFile4 + "\r\n";
                myexpmsg += "ImageProADFile5=" + SystemParameters.ImageProADFile5 + "\r\n";
                myexpmsg += "ImageProADFile6=" + SystemParameters.ImageProADFile6 + "\r\n";

                myexpmsg += "ADBUTTOMFILE1=" + SystemParameters.ADBUTTOMFILE1 + "\r\n";
                myexpmsg += "ADBUTTOMFILE2=" + SystemParameters.ADBUTTOMFILE2 + "\r\n";
                myexpmsg += "ADBUTTOMFILE3=" + SystemParameters.ADBUTTOMFILE3 + "\r\n";
                myexpmsg += "ADBUTTOMFILE4=" + SystemParameters.ADBUTTOMFILE4 + "\r\n";
                myexpmsg += "ADBUTTOMFILE5=" + SystemParameters.ADBUTTOMFILE5 + "\r\n";
                myexpmsg += "ADBUTTOMFILE6=" + SystemParameters.ADBUTTOMFILE6 + "\r\n";
                myexpmsg += "ADBUTTOMFILE7=" + SystemParameters.ADBUTTOMFILE7 + "\r\n";
                myexpmsg += "ADBUTTOMFILE8=" + SystemParameters.ADBUTTOMFILE8 + "\r\n";
                myexpmsg += "ADBUTTOMFILE9=" + SystemParameters.ADBUTTOMFILE9 + "\r\n";
                myexpmsg += "ADBUTTOMFILE10=" + SystemParameters.ADBUTTOMFILE10 + "\r\n";


                myexpmsg += "ADBUTTOM1=" + SystemParameters.ADBUTTOM1 + "\r\n";
                myexpmsg += "ADBUTTOM2=" + SystemParameters.ADBUTTOM2 + "\r\n";
                myexpmsg += "ADBUTTOM3=" + SystemParameters.ADBUTTOM3 + "\r\n";
                myexpmsg += "ADBUTTOM4=" + SystemParameters.ADBUTTOM4 + "\r\n";
                myexpmsg += "ADBUTTOM5=" + SystemParameters.ADBUTTOM5 + "\r\n";
                myexpmsg += "ADBUTTOM6=" + SystemParameters.ADBUTTOM6 + "\r\n";
                myexpmsg += "ADBUTTOM7=" + SystemParameters.ADBUTTOM7 + "\r\n";
                myexpmsg += "ADBUTTOM8=" + SystemParameters.ADBUTTOM8 + "\r\n";
                myexpmsg += "ADBUTTOM9=" + SystemParameters.ADBUTTOM9 + "\r\n";
                myexpmsg += "ADBUTTOM10=" + SystemParameters.ADBUTTOM10 + "\r\n";

                myexpmsg += "ADBUTTOMLOGO1=" + SystemParameters.ADBUTTOMLOGO1 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO2=" + SystemParameters.ADBUTTOMLOGO2 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO3=" + SystemParameters.ADBUTTOMLOGO3 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO4=" + SystemParameters.ADBUTTOMLOGO4 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO5=" + SystemParameters.ADBUTTOMLOGO5 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO6=" + SystemParameters.ADBUTTOMLOGO6 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO7=" + SystemParameters.ADBUTTOMLOGO7 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO8=" + SystemParameters.ADBUTTOMLOGO8 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO9=" + SystemParameters.ADBUTTOMLOGO9 + "\r\n";
                myexpmsg += "ADBUTTOMLOGO10=" + SystemParameters.ADBUTTOMLOGO10 + "\r\n";

                // These keys are added only when ImageProDEBUG is exactly "Y". The comparison is
                // ordinal and case-sensitive, so "y" or "Yes" leaves them out.
                if (SystemParameters.ImageProDEBUG == "Y")
                {
                    myexpmsg += "ImageProSAMPLE=" + SystemParameters.ImageProSAMPLE + "\r\n";

                    myexpmsg += "ImageProVERSION=" + SystemParameters.ImageProVERSION + "\r\n";

                    myexpmsg += "ImageProToolStripSizeAUTO=" + SystemParameters.ImageProToolStripSizeAUTO + "\r\n";
                    myexpmsg += "ImageProToolStripSize=" + SystemParameters.ImageProToolStripSize + "\r\n";
                    myexpmsg += "ToolStripStatus=" + SystemParameters.ToolStripStatus + "\r\n";
                    myexpmsg += "ImageProDEBUG=" + SystemParameters.ImageProDEBUG + "\r\n";
                    myexpmsg += "ImageProENGINEER=" + SystemParameters.ImageProENGINEER + "\r\n";
                    myexpmsg += "ImageProKeyProDisable=" + SystemParameters.ImageProKeyProDisable + "\r\n";
                    myexpmsg += "BatchImportAllPhotoTest=" + SystemParameters.BatchImportAllPhotoTest + "\r\n";
                    myexpmsg += "ImageProKeyProMACEnable=" + SystemParameters.ImageProKeyProMACEnable + "\r\n";

                    myexpmsg += "ImageProCUSTOMER=" + SystemParameters.ImageProCUSTOMER + "\r\n";
                    myexpmsg += "ImageProCUSTOM=" + SystemParameters.ImageProCUSTOM + "\r\n";

                    myexpmsg += "ImageProImportEnable=" + SystemParameters.ImageProImportEnable + "\r\n";
                    myexpmsg += "ImageProImportFile=" + SystemParameters.ImageProImportFile + "\r\n";
                    myexpmsg += "ImageProImportUpdateFile=" + SystemParameters.ImageProImportUpdateFile + "\r\n";
                }

                myexpmsg += "ImageProMANUAL=" + SystemParameters.ImageProMANUAL + "\r\n";

                myexpmsg += "ImageProNOHINT=" + SystemParameters.ImageProNOHINT + "\r\n";

                myexpmsg += "ImageProLINKAUTOADJUST=" + SystemParameters.ImageProLINKAUTOADJUST + "\r\n";

                myexpmsg += "ImageProIMG=" + SystemParameters.ImageProIMG + "\r\n";

                myexpmsg += "PPT_TEXT=" + SystemParameters.PPT_TEXT + "\r\n";
                myexpmsg += "PPT_SCALE=" + SystemParameters.PPT_SCALE + "\r\n";
                myexpmsg += "PPT_TYPE=" + SystemParameters.PPT_TYPE + "\r\n";
                myexpmsg += "PPT_BOUNDARY=" + SystemParameters.PPT_BOUNDARY + "\r\n";
                myexpmsg += "PPT_BURST_COUNT=" + SystemParameters.PPT_BURST_COUNT + "\r\n";

                //Directory Settings
                myexpmsg += "ImageProDirEnable=" + SystemParameters.ImageProDirEnable + "\r\n";
                myexpmsg += "ImageProDirsOnly=" + SystemParameters.ImageProDirsOnly + "\r\n";
                myexpmsg += "ImageProDirDefault=" + SystemParameters.ImageProDirDefault + "\r\n";

                // The leading CRLF leaves a blank line between the last key of the previous
                // section and the next header. For example, "...ImageProDirDefault=x" is followed
                // by an empty line and then "[imgpro_Photo]".
                myexpmsg += "\r\n[imgpro_Photo]\r\n";
                myexpmsg += "PhotoSourcePath=" + PhotoManagements.PhotoSourcePath + "\r\n";
                myexpmsg += "PhotoRemoveSource=" + PhotoManagements.PhotoRemoveSource + "\r\n";
                myexpmsg += "PhotoCopySource=" + PhotoManagements.PhotoCopySource + "\r\n";
                myexpmsg += "PhotoSourceCopyPath=" + PhotoManagements.PhotoSourceCopyPath + "\r\n";

                //2014/9/29 Default WaterMarkPath
                myexpmsg += "DefaultWaterMarkPath=" + PhotoManagements.DefaultWaterMarkPath + "\r\n";

                myexpmsg += "DefaultSlidePath=" + PhotoManagements.DefaultSlidePath + "\r\n";

                myexpmsg += "PhotoSavePath=" + PhotoManagements.PhotoSavePath + "\r\n";
                myexpmsg += "PhotoSaveCopyPath=" + PhotoManagements.PhotoSaveCopyPath + "\r\n";
                myexpmsg += "PhotoSaveCopy=" + PhotoManagements.PhotoSaveCopy + "\r\n";

                // The same debug check as above decides whether the photo section also lists these
                // three extra keys.
                if (SystemParameters.ImageProDEBUG == "Y")
                {
                    myexpmsg += "DTLFILEOUT=" + PhotoManagements.DTLFILEOUT + "\r\n";
                    myexpmsg += "PROFILEOUT=" + PhotoManagements.PROFILEOUT + "\r\n";

                    myexpmsg += "PhotoSourceTESTONLY=" + PhotoManagements.PhotoSourceTESTONLY + "\r\n";

                }

                // The video section is written after the photo section and always appears. It has
                // no debug-only keys.
                myexpmsg += "\r\n[imgpro_Video]\r\n";
                myexpmsg += "VideoRemoveSource=" + VideoManagements.VideoRemoveSource + "\r\n";
                myexpmsg += "VideoCopySource=" + VideoManagements.VideoCopySource + "\r\n";
                myexpmsg += "VideoSaveCopy=" + VideoManagements.VideoSaveCopy + "\r\n";
                myexpmsg += "VideoSavePath=" + VideoManagements.VideoSavePath + "\r\n";
                myexpmsg += "VideoSaveCopyPath=" + VideoManagements.VideoSaveCopyPath + "\r\n";
                myexpmsg += "VideoSourcePath=" + VideoManagements.VideoSourcePath + "\r\n";
                myexpmsg += "VideoSourceCopyPath=" + VideoManagements.VideoSourceCopyPath + "\r\n";
                myexpmsg += "VideoSnapshotPath=" + VideoManagements.VideoSnapshotPath + "\r\n";

                // The text is shown before it is returned, so a caller that saves it receives it
                // only after this call to Show has finished.
                FlexibleMessageBox.Show(myexpmsg);
                return (myexpmsg);

            }
            catch (Exception myEx)
            {
                // Logging the failure here means the caller cannot tell an error from empty
                // settings, because both give "".
                Program.TRACKEX(myEx);
                return ("");
            }

        }

        /// <summary>
        /// Creates the file, or overwrites it if it exists, with the settings text.
        /// Encoding.Unicode is UTF-16 little-endian, and File.WriteAllText puts its byte-order mark
        /// at the start, so a reader that expects UTF-8 or ANSI will not parse it as plain INI
        /// text.
        /// </summary>
        private void inifile_export(string exportfile)
        {
            /*寫入檔案內容*/
            try
            {
                // The text comes from SystemSettings_show, so exporting also displays the settings
                // to the user. If building the text fails, this is "" and the file is written
                // empty.
                string myexpmsg = SystemSettings_show();

                // A bad path or a denied write throws here, and the exception is logged by the
                // catch below. No message tells the user that nothing was saved.
                System.IO.File.WriteAllText(exportfile, myexpmsg, Encoding.Unicode);


            }
            catch (Exception myEx)
            {
                Program.TRACKEX(myEx);
            }

        }

        /// <summary>
        /// Writes a two-sheet trial workbook named SETUP.xlsx into the given folder, and shows
        /// Excel while it runs. Sheet 1 is renamed SETUP and sheet 2 IDSETUP; a second sheet is
        /// added when the new workbook holds only one.
        /// </summary>
        private void parameter_export(string path)
        {

            //=============
            //Excel Sample
            //=============

            Excel.Application xlApp = new Excel.Application();
            // Visible = true shows the Excel window to the user while the cells are filled and the
            // file is saved.
            xlApp.Visible = true;
            // A new workbook starts with the number of sheets set in the user's Excel options,
            // which may be 1. The count check below relies on this.
            Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(Type.Missing);
            Excel.Worksheet xlWorkSheet = null;
            Excel.Worksheet xlWorkSheet_Database = null;



            try
            {
                //// 取得工作表）
                if (xlWorkBook.Worksheets.Count < 2)
                {
                    // The new sheet is added after the current last sheet, so a workbook with one
                    // sheet gets its second sheet at index 2.
                    xlWorkBook.Worksheets.Add(Type.Missing, xlWorkBook.Worksheets[xlWorkBook.Worksheets.Count], Type.Missing, Type.Missing);
                }
                // Excel's Worksheets collection is 1-based, so [1] and [2] are the first and
                // second sheets. The check above ensures both exist.
                xlWorkSheet = xlWorkBook.Worksheets[1];
                xlWorkSheet_Database = xlWorkBook.Worksheets[2];

                xlWorkSheet.Name = "SETUP";
                xlWorkSheet_Database.Name = "IDSETUP";

                xlWorkBook.Activate();

                // xlApp.Cells refers to the active sheet, so the order of Activate calls decides
                // which sheet receives the values written next. The SETUP sheet must be active
                // before its cells are set.
                xlWorkSheet.Activate();

                // Cells[row, column] also starts at 1, so [1, 1] is A1 and [1, 2] is B1 of the
                // active sheet.
                xlApp.Cells[1/*ROW*/, 1/*Column*/] = "SETUP";
                xlApp.Cells[1, 2] = "TEST2";

                // Switching the active sheet sends the next two writes to A1 and B1 of IDSETUP
                // instead of SETUP.
                xlWorkSheet_Database.Activate();

                xlApp.Cells[1/*ROW*/, 1/*Column*/] = "SETUPTEST";
                xlApp.Cells[1, 2] = "TEST2AAAAA";


                // The file name is fixed, so each export replaces the previous SETUP.xlsx in the
                // same folder.
                string expfile = path + "\\" + "SETUP.xlsx";
                //用來檢查檔案是否已存在。
                if (File.Exists(expfile))
                {
                    // The old file is removed first, so SaveAs writes to a path where no file
                    // exists.
                    File.Delete(expfile);
                }

                // Only the file name and the two enum arguments are given. The other arguments are
                // left as Type.Missing, so Excel uses its defaults for format and passwords.
                xlWorkBook.SaveAs(expfile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Excel.XlSaveConflictResolution.xlLocalSessionChanges, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Dropping the worksheet references first, then closing the workbook and quitting
                // Excel, tears things down from the inner objects outward.
                xlWorkSheet = null;
                xlWorkSheet_Database = null;

                xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                xlWorkBook = null;

                xlApp.Quit();
                xlApp = null;


            }
            catch (Exception myEx)
            {
                // On failure the handler logs the exception, then closes the workbook and quits
                // Excel in the same order as the success path, so the Excel window is not left
                // open.
                Program.TRACKEX(myEx);

                xlWorkSheet = null;
                xlWorkSheet_Database = null;

                xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                xlWorkBook = null;

                xlApp.Quit();
                xlApp = null;

            }
        }

        /// <summary>
        /// This menu handler only forwards to PatientTableExport, which shows its own dialogs and
        /// messages.
        /// </summary>
        void muCustomerExport_Click(object sender, EventArgs e)
        {

            PatientTableExport();
        }

        /// <summary>
        /// This menu handler only forwards to PatientTableImport.
        /// </summary>
        void muCustomerImport_Click(object sender, EventArgs e)
        {
            PatientTableImport();
        }

        void muCreateFIRSTDATE_Click(object sender, EventArgs e)
        {
            try
            {

                // The prompt text goes through GlobalVar.get_msg before it is shown, so the user
                // reads it before the folder dialog opens.
                FlexibleMessageBox.Show(GlobalVar.get_msg(@"請選擇匯入照片的根目錄, 會員初診資料如果空白，將填入最早的照片拍攝日來取代"));
                // The timer starts after the first message box, so the elapsed seconds reported
                // below include the time the user spends in the folder dialog.
                DateTime t1 = DateTime.Now;

                using (VistaFolderBrowserDialog oOpenFolder = new VistaFolderBrowserDialog())
                {
                    // The dialog opens at the photo save path.
                    oOpenFolder.SelectedPath = PhotoManagements.PhotoSavePath;

                    if (oOpenFolder.ShowDialog(this) == DialogResult.OK)
                    {
                        // The result of GlobalVar.DirectoryFileExists for the chosen folder
                        // decides which of the two completion messages is shown. Both messages
                        // report the seconds since t1.
                        if (GlobalVar.DirectoryFileExists(oOpenFolder.SelectedPath))
                        {
                            FlexibleMessageBox.Show(@"Batch Create FIRSTDATE is Done, Take Time = " + DateTime.Now.Subtract(t1).TotalSeconds.ToString() + @" sec.");
                        }
                        else
                        {
                            FlexibleMessageBox.Show(@"Batch Create FIRSTDATE, Photo Directory is not Existed, Take Time = " + DateTime.Now.Subtract(t1).TotalSeconds.ToString() + @" sec.");
                        }
                    }
                    else
                    {
                        // Closing the dialog without OK still reports an elapsed time, measured
                        // from t1 in the same way.
                        FlexibleMessageBox.Show(@"Batch Create FIRSTDATE is Canceled, Take Time = " + DateTime.Now.Subtract(t1).TotalSeconds.ToString() + @" sec.");
                    }
                }
            }
            catch (Exception myEx)
            {
                Program.TRACKEX(myEx);
            }

        }

        /// <summary>
        /// Asks for a folder, reads the whole PATIENT table and writes it as one CSV file. The
        /// first line is the header of column names, followed by one line per row. Fields are
        /// separated by commas and no trailing comma is written.
        /// </summary>
        void PatientTableExport()
        {
            try
            {

                DateTime t1 = DateTime.Now;

                using (VistaFolderBrowserDialog myopFolder = new VistaFolderBrowserDialog())
                {
                    string exp_path = "";
                    // The folder dialog starts in the process's current working directory, not in
                    // any settings path.
                    myopFolder.SelectedPath = Directory.GetCurrentDirectory();
                    if (myopFolder.ShowDialog(this) == DialogResult.OK)
                    {
                        exp_path = myopFolder.SelectedPath;

                        // The DataTable is disposed when the using block ends, after the file has
                        // been written.
                        using (DataTable myAccess11 = GlobalVar.sqlDataAccess.QueryDataTable("PATIENT"))
                        {
                            // A table with zero rows is reported as unreadable and no file is
                            // created, so an empty table and a failed read give the same message.
                            if (myAccess11.Rows.Count > 0)
                            {
                                // The "hh" in the format is the 12-hour clock without AM or PM, so
                                // exports at 01:05:09 and 13:05:09 on the same day both get
                                // "010509" in the name. Because append is true, a second export in
                                // that same second adds its lines to the existing file instead of
                                // replacing it. StreamWriter here writes UTF-8 without a
                                // byte-order mark.
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(exp_path + "\\" + "PatientTable_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "(out).csv", true);

                                int iColCount = myAccess11.Columns.Count;
                                string seprt = ",";

                                // For Header
                                for (int j = 0; j < iColCount; j++)
                                {
                                    // Writing a DataColumn writes its ToString result, which for a
                                    // plain column is its name. Header names are not quoted or
                                    // escaped, unlike the data values.
                                    sw.Write(myAccess11.Columns[j]);

                                    if (j < iColCount - 1)
                                    {
                                        sw.Write(seprt);
                                    }
                                }
                                // sw.NewLine is Environment.NewLine by default, which on Windows
                                // is CRLF. It ends the header line and, below, each data row.
                                sw.Write(sw.NewLine);

                                // For Data
                                foreach (DataRow dr in myAccess11.Rows)
                                {
                                    for (int i = 0; i < iColCount; i++)
                                    {
                                        // A DBNull value writes nothing, so the field stays empty
                                        // between its separators. For example, a row of "a", null
                                        // and "c" becomes "a,,c".
                                        if (!Convert.IsDBNull(dr[i]))
                                        {
                                            // Line breaks inside a value become " - ", so that
                                            // each row stays on one line. For example, "a\r\nb"
                                            // becomes "a - b". CRLF is replaced first so that it
                                            // yields a single " - " and not two. A value that
                                            // contains a comma or a quote is enclosed in quotes,
                                            // with its quotes doubled.
                                            string val = dr[i].ToString().Replace("\r\n", " - ").Replace("\r", " - ").Replace("\n", " - ");
                                            if (val.Contains(seprt) || val.Contains("\""))
                                            {
                                                val = "\"" + val.Replace("\"", "\"\"") + "\"";
                                            }
                                            sw.Write(val);
                                        }
                                        // The separator is written for every column except the
                                        // last, even when the value is null. This keeps each line
                                        // at iColCount - 1 commas outside quoted values.
                                        if (i < iColCount - 1)
                                        {
                                            sw.Write(seprt);
                                        }
                                    }
                                    sw.Write(sw.NewLine);
                                }
                                // Closing the writer flushes the buffered text to disk. Until this
                                // call, part of the file may not yet be written.
                                sw.Close();

                                // The reported time runs from before the folder dialog opened, so
                                // it includes the user's time spent choosing a folder.
                                FlexibleMessageBox.Show("Patient Table Export is Done, Take Time = " + DateTime.Now.Subtract(t1).TotalSeconds.ToString() + " sec.");

                            }
                            else
                            {
                                FlexibleMessageBox.Show("[ERROR]CANNOT read the Patient Table, Take Time = " + DateTime.Now.Subtract(t1).TotalSeconds.ToString() + " sec.");
                            }
                        }
                    }
                }
            }
            catch (Exception myEx)
            {
                // Failures such as a denied write or a failed query are only logged. In that case
                // neither the success message nor the error message is shown.
                Program.TRACKEX(myEx);
            }


        }


    }
}
