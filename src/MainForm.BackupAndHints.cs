/*
 * Adds database maintenance, folder checks, toolbar hover hints and internet time lookup to the
 * main form. Backup runs a SQL Server BACKUP and then RESTORE VERIFYONLY through
 * GlobalVar.sqlDataAccess, prunes old backups, and can copy the file to a second folder. Restore
 * runs RESTORE DATABASE and then DBCC CHECKDB. Every name or path placed inside these statements
 * passes through SqlQuote or SqlBracket first. The hover handlers share one hint button,
 * btnToolStripHint, and the GlobalVar.ppt_on flag, which the leave handler resets; the two time
 * methods return DateTime.MinValue when no time could be read.
 */
#region Using directives
using System;
using ImagePro.Users;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using static ImagePro.SystemSettings;
using Ookii.Dialogs;
using Dicom;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Net.Http;
#endregion

namespace ImagePro
{
	#region Main class
    
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Returns true only after the backup, its verification, the pruning and the optional copy
        /// all finish without an exception; answering No at the prompt returns false with nothing
        /// run.
        /// </summary>
        public bool BackupDatabaes()
        {
            string sDatabaseName = "";
            string sBackupFileName = "";
            string sCopyFileName = "";

            sDatabaseName = SystemSettings.SystemParameters.DATABASE;
            // The file name is the database name, an underscore and the current date as yyyyMMdd,
            // then .bak; for example, database Img gives Img_ followed by eight date digits. A
            // second run on the same day reuses the same file name.
            sBackupFileName = SystemSettings.SystemParameters.DefaultDatabaseBackupPath + "\\" +
                SystemSettings.SystemParameters.DATABASE + string.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";

            // The copy gets the same file name in the copy folder, so the two files differ only by
            // directory.
            sCopyFileName = SystemSettings.SystemParameters.DefaultDatabaseCopyPath + "\\" +
                SystemSettings.SystemParameters.DATABASE + string.Format("{0:_yyyyMMdd}", DateTime.Now) + ".bak";

            // The prompt shows the target path; any answer other than Yes goes to the else branch
            // and returns false.
            if (FlexibleMessageBox.Show(GlobalVar.get_msg("確定要執行嗎") + "?" +
                "\n" + GlobalVar.get_msg("將備份到") + ":\n" +
                sBackupFileName + "\n", GlobalVar.get_msg("資料庫備份作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    // INIT overwrites any backup sets already in the file, and SKIP bypasses the
                    // expiration checks INIT would make, so a same-day rerun replaces the earlier
                    // backup. The file then holds a single set, which the FILE = 1 verify below
                    // relies on. STATS = 10 asks the server to report progress every ten percent.
                    string sSQL = "BACKUP DATABASE [" + SqlBracket(sDatabaseName) + "] TO " +
                        " DISK = '" + SqlQuote(sBackupFileName) + "' WITH NOFORMAT, INIT, " +
                        " NAME = '" + SqlQuote(sDatabaseName) + "-Full Database Backup', SKIP, NOREWIND, NOUNLOAD, " +
                        " STATS = 10\n";

                    // Execute reports failure as false; the message includes the full statement so
                    // the name and path that were sent can be seen.
                    if (GlobalVar.sqlDataAccess.Execute(sSQL) == false)
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("sSQL = " + sSQL + "\n資料庫備份作業失敗") + " - BACKUP DATABASE");
                        return false;
                    }

                    // Pauses one second on the UI thread before the verify step reads the same
                    // file back.
                    System.Threading.Thread.Sleep(1000);    // 睡 1 秒

                    // VERIFYONLY checks that the backup set is complete and readable without
                    // restoring anything.
                    sSQL = "RESTORE VERIFYONLY FROM " + " DISK = '" + SqlQuote(sBackupFileName) + "' WITH " +
                        " FILE = 1, " +
                        " NOUNLOAD, " +
                        " NOREWIND\n";

                    if (GlobalVar.sqlDataAccess.Execute(sSQL) == false)
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("資料庫備份作業失敗") + " - RESTORE VERIFYONL");
                        return false;
                    }

                    // Reached only when both statements succeeded.
                    Program.TRACKA(GlobalVar.get_msg("資料庫備份作業完成"));

                    // 清除 超過 日期的備份檔
                    if (SystemSettings.SystemParameters.KEEPDBDAYS != "")
                    {
                        // KEEPDBDAYS is parsed as a day count only when it is non-empty. A
                        // non-numeric value makes Int32.Parse throw here, and the catch below
                        // reports failure even though the backup has already been written and
                        // verified.
                        delete_database_daybefore(Int32.Parse(SystemSettings.SystemParameters.KEEPDBDAYS));
                    }

                    // 備份一份 COPY 到另外的硬碟
                    if (SystemSettings.SystemParameters.DefaultDatabaseCopyPath != SystemSettings.SystemParameters.DefaultDatabaseBackupPath)
                    {
                        if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseCopyPath))
                        {
                            // Overwrite is true, so an existing copy with the same date-stamped
                            // name is replaced.
                            System.IO.File.Copy(sBackupFileName, sCopyFileName, true);
                            FlexibleMessageBox.Show("Databaes Backup Copy File = " + sCopyFileName + " COPY Success", "Database Backup and Copy");
                        }
                    }

                    FlexibleMessageBox.Show(GlobalVar.get_msg("資料庫備份作業完成"));
                    return (true);
                }
                catch (System.Exception ex)
                {
                    // Any exception from building the statements, pruning or copying ends here, so
                    // the backup file may already exist when this failure is shown.
                    FlexibleMessageBox.Show(GlobalVar.get_msg("資料庫備份作業失敗") + "+ Exception :\n" + ex.Message);
                    return (false);
                }
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Lets the user pick a backup file, starting in the backup folder, restores it over the
        /// configured database, then runs an integrity check. Cancelling the picker returns false
        /// without touching the database.
        /// </summary>
        private bool RestoreDatabase()
        {
            try
            {

                CommonOpenFileDialog dialog = new CommonOpenFileDialog();
                dialog.InitialDirectory = SystemParameters.DefaultDatabaseBackupPath;

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // The statement first switches the session to master so that the session is
                    // not using the database being replaced. REPLACE lets the restore overwrite
                    // the existing database of that name.
                    string sSQL = "use master; RESTORE DATABASE [" + SqlBracket(SystemSettings.SystemParameters.DATABASE) + "] FROM DISK = N'" + SqlQuote(dialog.FileName) +
                                    "' WITH REPLACE, NOUNLOAD, STATS = 5";
                    dialog.Dispose();
                    if (GlobalVar.sqlDataAccess.Execute(sSQL) == false)
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("資料庫還原作業失敗"));
                        return false;
                    }

                    // The check runs only after a successful restore; if it fails, the method
                    // returns false even though the restored data is already in place.
                    sSQL = "DBCC CHECKDB ([" + SqlBracket(SystemSettings.SystemParameters.DATABASE) + "])";

                    if (GlobalVar.sqlDataAccess.Execute(sSQL) == false)
                    {
                        FlexibleMessageBox.Show("sSQL = " + sSQL + "\n" + GlobalVar.get_msg("資料庫還原作業失敗"));
                        return false;
                    }

                    FlexibleMessageBox.Show("sSQL = " + sSQL + "\n" + GlobalVar.get_msg("資料庫還原作業完成"));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from the dialog and from Execute both land here.
                FlexibleMessageBox.Show(GlobalVar.get_msg("還原資料庫") + " " + SystemSettings.SystemParameters.DATABASE + "作業失敗\nException = " + ex.Message);
                return false;
            }
        }

        // SQL 字串常值跳脫
        private static string SqlQuote(string value)
        {
            // Doubles single quotes for use inside a '...' literal, so a'b becomes a''b; null
            // becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }

        // SQL 識別碼 [ ] 跳脫
        private static string SqlBracket(string value)
        {
            // Doubles closing brackets for use inside [...], so x]y becomes x]]y; null becomes an
            // empty string.
            return (value ?? "").Replace("]", "]]");
        }

        private void muPhotoBackup_Click(object sender, EventArgs e)
        {
            // The handler only constructs FileBackup; it neither shows the form nor keeps the
            // reference.
            FileBackup fileExportForm = new FileBackup();
        }

        private void muClearDirectory_Click(object sender, EventArgs e)
        {            
            // Asks for a folder and a confirmation, then leaves the removal to
            // GlobalVar.DeleteEmptyDirecotory and reports its boolean result.
            VistaFolderBrowserDialog FolderBrowserDialog = new VistaFolderBrowserDialog();
            try
            {              
                // Reset clears any earlier dialog state before the start folder, root and caption
                // are set.
                FolderBrowserDialog.Reset();
                
                FolderBrowserDialog.SelectedPath = "C:\\";
                FolderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
                FolderBrowserDialog.Description = GlobalVar.get_msg("清除空目錄作業");

                {
                    if (FolderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        string sTargetDirectory = FolderBrowserDialog.SelectedPath;
                        if (FlexibleMessageBox.Show(GlobalVar.get_msg("確定要清空") + sTargetDirectory + " ?", GlobalVar.get_msg("清除空目錄作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // A false return is reported to the user as a permission problem on
                            // the folder.
                            if (GlobalVar.DeleteEmptyDirecotory(sTargetDirectory))
                            {
                                FlexibleMessageBox.Show(GlobalVar.get_msg("清除空目錄作業完成") + "，" + GlobalVar.get_msg("目錄") + " : " + sTargetDirectory, GlobalVar.get_msg("清除空目錄作業"));
                            }
                            else
                            {
                                FlexibleMessageBox.Show(GlobalVar.get_msg("清除失敗，目錄檔案可能有權限的問題") + "，" + GlobalVar.get_msg("目錄") + " : " + sTargetDirectory, GlobalVar.get_msg("清除空目錄作業"));
                            }
                        }
                        else
                        {
                            FlexibleMessageBox.Show(GlobalVar.get_msg("取消清空目錄作業"));
                        }
                    }

                    ((IDisposable)FolderBrowserDialog).Dispose();
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Only ObjectDisposedException is caught; it is written to the console and the
                // handler returns quietly, while other exceptions propagate.
                Console.WriteLine("Caught: {0}", ex.Message);
            }
        }

        private void muFixFilePath_Click(object sender, EventArgs e)
        {
            // The menu item runs the same path check that can also be called directly.
            Check_Parameters();
        }

        /// <summary>
        /// Probes fifteen configured folders with GlobalVar.DirectoryFileExists, adds one report
        /// line per folder marked OK or missing, and shows the whole report; if any folder is
        /// missing the user may open the parameter dialog.
        /// </summary>
        public void Check_Parameters()
        {
            // Collects a line for every path, passing or not, so the report lists all fifteen in a
            // fixed order.
            string msg = "";
            // Any failed check sets this and nothing clears it, so one missing folder is enough to
            // take the error branch.
            bool bcheck_PARAMETERS_ERROR = false;

            if (!GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.ImageProUpdatePath))
            {
                msg += "ImageProUpdatePath=\"" + SystemSettings.SystemParameters.ImageProUpdatePath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "ImageProUpdatePath=\"" + SystemSettings.SystemParameters.ImageProUpdatePath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.DefaultDatabaseCopyPath))
            {
                msg += "DefaultDatabaseCopyPath=\"" + SystemSettings.SystemParameters.DefaultDatabaseCopyPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "DefaultDatabaseCopyPath=\"" + SystemSettings.SystemParameters.DefaultDatabaseCopyPath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.PhotoSourceDirectory))
            {
                msg += "PhotoSourceDirectory=\"" + SystemSettings.SystemParameters.PhotoSourceDirectory + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "PhotoSourceDirectory=\"" + SystemSettings.SystemParameters.PhotoSourceDirectory + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.PhotoTargetDirectory))
            {
                msg += "PhotoTargetDirectory=\"" + SystemSettings.SystemParameters.PhotoTargetDirectory + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "PhotoTargetDirectory=\"" + SystemSettings.SystemParameters.PhotoTargetDirectory + "\" OK\n";
            }
              
            if (!GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.PhotoSourcePath))
            {
                msg += "PhotoSourcePath=\"" + SystemSettings.PhotoManagements.PhotoSourcePath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "PhotoSourcePath=\"" + SystemSettings.PhotoManagements.PhotoSourcePath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.PhotoSourceCopyPath))
            {
                msg += "PhotoSourceCopyPath=\"" + SystemSettings.PhotoManagements.PhotoSourceCopyPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "PhotoSourceCopyPath=\"" + SystemSettings.PhotoManagements.PhotoSourceCopyPath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.PhotoSavePath))
            {
                msg += "PhotoSavePath=\"" + SystemSettings.PhotoManagements.PhotoSavePath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "PhotoSavePath=\"" + SystemSettings.PhotoManagements.PhotoSavePath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.PhotoSaveCopyPath))
            {
                msg += "PhotoSaveCopyPath=\"" + SystemSettings.PhotoManagements.PhotoSaveCopyPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "PhotoSaveCopyPath=\"" + SystemSettings.PhotoManagements.PhotoSaveCopyPath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.DefaultWaterMarkPath))
            {
                msg += "DefaultWaterMarkPath=\"" + SystemSettings.PhotoManagements.DefaultWaterMarkPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "DefaultWaterMarkPath=\"" + SystemSettings.PhotoManagements.DefaultWaterMarkPath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.PhotoManagements.DefaultSlidePath))
            {
                msg += "DefaultSlidePath=\"" + SystemSettings.PhotoManagements.DefaultSlidePath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "DefaultSlidePath=\"" + SystemSettings.PhotoManagements.DefaultSlidePath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.VideoManagements.VideoSourcePath))
            {
                msg += "VideoSourcePath=\"" + SystemSettings.VideoManagements.VideoSourcePath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "VideoSourcePath=\"" + SystemSettings.VideoManagements.VideoSourcePath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.VideoManagements.VideoSourceCopyPath))
            {
                msg += "VideoSourceCopyPath=\"" + SystemSettings.VideoManagements.VideoSourceCopyPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "VideoSourceCopyPath=\"" + SystemSettings.VideoManagements.VideoSourceCopyPath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.VideoManagements.VideoSavePath))
            {
                msg += "VideoSavePath=\"" + SystemSettings.VideoManagements.VideoSavePath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "VideoSavePath=\"" + SystemSettings.VideoManagements.VideoSavePath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.VideoManagements.VideoSaveCopyPath))
            {
                msg += "VideoSaveCopyPath=\"" + SystemSettings.VideoManagements.VideoSaveCopyPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "VideoSaveCopyPath=\"" + SystemSettings.VideoManagements.VideoSaveCopyPath + "\" OK\n";
            }

            if (!GlobalVar.DirectoryFileExists(SystemSettings.VideoManagements.VideoSnapshotPath))
            {
                msg += "VideoSnapshotPath=\"" + SystemSettings.VideoManagements.VideoSnapshotPath + "\" " + GlobalVar.get_msg("目錄不存在") + " \n";
                bcheck_PARAMETERS_ERROR = true;
            }
            else
            {
                msg += "VideoSnapshotPath=\"" + SystemSettings.VideoManagements.VideoSnapshotPath + "\" OK\n";
            }

            // With no failures only an information box is shown, with no option to reconfigure.
            if (bcheck_PARAMETERS_ERROR==false)
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("所有路徑參數都正確") + "\n" + msg + "\n", GlobalVar.get_msg("參數檢查作業"));
            }
            else
            {
                if (FlexibleMessageBox.Show(GlobalVar.get_msg("路徑參數有錯") + ",:\n" + msg + GlobalVar.get_msg("要重新設定嗎") + "?\n", GlobalVar.get_msg("參數檢查作業"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Opens the parameter dialog through its click handler with null sender and
                    // arguments; the paths are not checked again afterwards.
                    muParameter_Click(null, null);
                }
            }                      
        }

        // ToolStrip 按鈕上的字
        private void _ToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving a button hides the shared hint, empties its text and clears the ppt_on flag
            // that the tsbPPT and tsbP5 hover handlers set.
            GlobalVar.ppt_on = false;
            btnToolStripHint.Text = "";
            btnToolStripHint.Visible = false;
        }

        private void SaveAsImage_MouseHover(object sender, EventArgs e)
        {
            // Copies the hovered button's own Text into the shared hint.
            btnToolStripHint.Text = SaveAsImage.Text;
            btnToolStripHint.Visible = true;
        }

        private void tsbZoomAll_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbZoomAll.Text;
        }

        private void tsbPanMode_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbPanMode.Text;
        }

        private void NextSync_MouseHover(object sender, EventArgs e)
        {
            // Only makes the hint visible; its text stays whatever was last set, which is empty
            // after a MouseLeave.
            btnToolStripHint.Visible = true;
        }

        private void PriorSync_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            System.Console.Write("");
        }

        private void tsbPPT_MouseHover(object sender, EventArgs e)
        {
            // Besides showing the hint, sets ppt_on, which stays true until the leave handler
            // clears it.
            GlobalVar.ppt_on = true;
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbPPT.Text;
        }

        private void tsbP5_MouseHover(object sender, EventArgs e)
        {
            // Sets ppt_on as tsbPPT does, but leaves the hint text unchanged.
            GlobalVar.ppt_on = true;
            btnToolStripHint.Visible = true;
        }

        private void toolStripButtonSave_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbDTLfile_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbImagePro_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbImagePro.Text;
        }

        private void tsbA35grid_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbMorph_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbSlideDemo_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbSlide_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbMosaic_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbMosaic.Text;
        }

        private void tsbBlur_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbGridLine_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbGridLine.Text;
        }

        private void tsbCrop_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbCropFile_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbClearAll_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbCorrection_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbAngleLine_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbShowPatient_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbRotateLeft_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbRotateRight_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbRotateReset_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbColorCode_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbPanReset_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbZoomIn_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbZoomOut_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
        }

        private void tsbProfile_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbProfile.Text;
        }
        // ToolStrip 按鈕上的字        
        
        private void toolStripButtonNew_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = toolStripButtonNew.Text;
        }

        private void tsbOpenfile_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbOpenfile.Text;
        }

        private void tsbLink_MouseHover(object sender, EventArgs e)
        {
            btnToolStripHint.Visible = true;
            btnToolStripHint.Text = tsbLink.Text;
        }        

        private void muToolStripStatusOn_Click(object sender, EventArgs e)
        {
            // The choice is stored as Y in the settings. Because the strip's visibility changes
            // the space left for drawing, the draw area is then resized and the current split
            // re-applied.
            toolStripStatus.Visible = true;
            SystemSettings.SystemParameters.ToolStripStatus = "Y";
            ResizeDrawArea();
            split_window(map_type);
        }

        private void muToolStripStatusOff_Click(object sender, EventArgs e)
        {
            // Mirrors the On handler, storing N instead.
            toolStripStatus.Visible = false;
            SystemSettings.SystemParameters.ToolStripStatus = "N";
            ResizeDrawArea();
            split_window(map_type);
        }
        
        /// <summary>
        /// 獲得最快的 NIST 時間
        /// </summary>
        /// <returns></returns>
        public static DateTime GetFastestNISTDate()
        {
            // Stays DateTime.MinValue when no server gives a usable answer, so callers can test
            // for that value.
            DateTime dtNist = DateTime.MinValue;
            
            // Because time-a.nist.gov is listed many times, it carries more weight in the random
            // draw below.
            string[] servers = {
                "nist1-ny.ustiming.org",
                "nist1-nj.ustiming.org",
                "nist1-pa.ustiming.org",
                "time.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-a.nist.gov",
                "time-b.nist.gov",
                "nist1.columbiacountyga.gov",
                "nist1-chi.ustiming.org",
                "nist.expertsmi.com" };

            Random rnd = new Random();

            // Sorting by a random key shuffles the list, and Take(5) keeps the first five. At most
            // five servers are tried, and a repeated name can be tried more than once.
            var random10servers = servers.OrderBy(s => rnd.NextDouble()).Take(5);

            // Servers are tried one after another and the first valid reply wins, so the result
            // comes from the first healthy answer in shuffled order.
            foreach (var server in random10servers)
            {
                // Connection, read and parse errors for one server are swallowed, and the loop
                // moves on to the next server.
                try
                {
                    Console.WriteLine("GetFastestNISTDate() server = " + server + " START");

                    string sRet = string.Empty;

                    // Port 13 is the daytime service, which sends one line of text and closes the
                    // connection, so ReadToEnd returns once that line has arrived.
                    using (var sr = new StreamReader(new System.Net.Sockets.TcpClient(server, 13).GetStream()))
                    {
                        sRet = sr.ReadToEnd();
                    }

                    if (!string.IsNullOrEmpty(sRet))
                    {
                        // Splitting on spaces puts the date as YY-MM-DD in field 1, the time as
                        // HH:MM:SS in field 2 and a health flag in field 5.
                        string[] tokens = sRet.Split(' ');

                        // Only a reply with at least six fields and a health flag of 0 is used;
                        // any other reply falls through to the next server.
                        if (tokens.Length >= 6 && tokens[5] == "0")
                        {
                            string[] date = tokens[1].Split('-');

                            string[] time = tokens[2].Split(':');

                            // The reply carries a two-digit year, so 2000 is added, and year nn
                            // becomes 20nn.
                            DateTime dtTemp = new DateTime((Convert.ToInt32(date[0]) + 2000), Convert.ToInt32(date[1]),
                                Convert.ToInt32(date[2]), Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), Convert.ToInt32(time[2]));

                            // The constructed value has Unspecified kind, which ToLocalTime treats
                            // as UTC, so the server's UTC reading is converted to local time.
                            dtNist = dtTemp.ToLocalTime();

                            Console.WriteLine("GetFastestNISTDate() server = " + server + ", internet time = " + dtNist.ToString());

                            return dtNist;
                        }
                    }
                }
                catch
                {
                }
            }

            // Reached when every chosen server failed or gave an unusable reply.
            return dtNist;
        }

        /// <summary>
        /// Reads the time over HTTP from a NIST page and returns it as local time. A non-OK status
        /// or any error returns DateTime.MinValue.
        /// </summary>
        public static DateTime GetNistTime()
        {

            DateTime dtNist = DateTime.MinValue;

            try
            {
                //Send an HTTP request to NIST
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)
                    System.Net.WebRequest.Create("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
                request.Method = "GET";
                request.Accept = "text/html, application/xhtml+xml, */*";
                request.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; Trident/6.0)";
                request.ContentType = "application/x-www-form-urlencoded";
                // NoCacheNoStore forces a fresh request so that a cached page cannot supply a
                // stale time.
                request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);

                //The response parsed from NIST houses the UTC time
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)
                    request.GetResponse();
                // A non-OK status skips parsing and returns MinValue.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var stream = new StreamReader(response.GetResponseStream());
                    string html = stream.ReadToEnd();//<timestamp time=\"1395772696469995\" delay=\"1395772696469995\"/>

                    // The lookbehind takes the text between time=" and the next quote. If the
                    // attribute is missing, Value is empty and Convert.ToInt64 throws, which ends
                    // in the catch.
                    string time = System.Text.RegularExpressions.Regex.Match(html,
                        @"(?<=\btime="")[^""]*").Value;
                    // The attribute counts microseconds since 1970, so dividing by 1000.0 gives
                    // milliseconds; for example, 1395772696469995 becomes 1395772696469.995.
                    double milliseconds = Convert.ToInt64(time) / 1000.0;
                    // The epoch value has Unspecified kind, which ToLocalTime treats as UTC before
                    // converting to local time.
                    dtNist = new DateTime(1970, 1, 1).AddMilliseconds(milliseconds).ToLocalTime();
                }
                return dtNist;
            }
            catch (System.Exception ex)
            {
                // Errors are logged through Program.TRACKEX rather than shown to the user, and
                // MinValue is returned.
                Program.TRACKEX(ex);
                return dtNist;
            }
        }
    }	

	#endregion
}
