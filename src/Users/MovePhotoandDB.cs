/*
 * Moves a photo folder and its backup folder to new locations and rewrites the CPATH column of the
 * PIC_DATA and PIC_INDEX tables so it names the new location. The dialog shows itself from its
 * constructor and lets the user pick old and new folders. OK first rewrites the database rows,
 * then, after a second confirmation, moves the folders on disk. When Directory.Move throws,
 * CopyAll copies the tree file by file instead. While copying it pumps UI messages so Cancel can
 * set the shared static cancelflag, and it reports progress through a static event to the progress
 * bar.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImagePro.Users
{
    /// <summary>
    /// Creating this form also shows it modally. The old-folder boxes start empty and the
    /// new-folder boxes are filled from SystemSettings.PhotoManagements.
    /// </summary>
    public class MovePhotoandDB : Form
    {
        /// <summary>
        /// Cancel sets this, Copy and the move fallbacks reset it to false, and CopyAll checks it
        /// before each file. Because it is static, every instance and any other code sees the same
        /// value.
        /// </summary>
        public static bool cancelflag;
        /// <summary>
        /// Outcome of the latest move or copy: set true by a successful Directory.Move, and
        /// overwritten by CopyAll at the end of each recursive call.
        /// </summary>
        public static bool successflag;
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPhotoSavePath;
        private System.Windows.Forms.Label lblPhotoSaveCopyPath;
        private System.Windows.Forms.TextBox txtPhotoSavePath;
        private System.Windows.Forms.TextBox txtPhotoSaveCopyPath;
        private System.Windows.Forms.Button btnPhotoSavePath;
        private System.Windows.Forms.Button btnPhotoSaveCopyPath;
        private System.Windows.Forms.TextBox txtProcess;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTimeNeed;
        private System.Windows.Forms.TextBox txtTimeNeed;
        private System.Windows.Forms.TextBox txtNewPhotoSavePath;
        private System.Windows.Forms.TextBox txtNewPhotoSaveCopyPath;
        private System.Windows.Forms.Button btnNewPhotoSaveCopyPath;
        private System.Windows.Forms.Button btnNewPhotoSavePath;
        private System.Windows.Forms.Label lblNewPhotoSavePath;
        private System.Windows.Forms.Label lblNewPhotoSaveCopyPath;

        #region Event wire-up

        // Single static event per class
        private static event EventHandler<ProgressEventArgs> ProgressChanged;

        #endregion

        /// <summary>
        /// Handles the static ProgressChanged event. The designer leaves the bar's range at 0–100,
        /// so the percentage is truncated to an int and assigned as is.
        /// </summary>
        private void CopyDir_ProgressChanged(object sender, ProgressEventArgs e)
        {
            progressBar1.Value = (int)e.Percentage;
        }

        /// <summary>
        /// Order matters: InitializeComponent must create the controls before set_language relabels
        /// them and before the new-path boxes are filled. ShowDialog runs last, so the constructor
        /// does not return until the dialog closes.
        /// </summary>
        public MovePhotoandDB()
        {
            InitializeComponent();
            set_language();
            // The handler goes on a static event shared by every instance of this form. CopyAll
            // raises it on the UI thread, inside the OK click, so the bar is updated without
            // Invoke.
            ProgressChanged += new EventHandler<ProgressEventArgs>(CopyDir_ProgressChanged);
            System.Console.WriteLine("MovePhotoandDB_Load() - PhotoSourceDirectory = " + SystemSettings.SystemParameters.PhotoSourceDirectory);
            System.Console.WriteLine("MovePhotoandDB_Load() - PhotoTargetDirectory = " + SystemSettings.SystemParameters.PhotoTargetDirectory);
            txtNewPhotoSavePath.Text = SystemSettings.PhotoManagements.PhotoSavePath;
            txtNewPhotoSaveCopyPath.Text = SystemSettings.PhotoManagements.PhotoSaveCopyPath;
            this.ShowDialog();

        }

        /// <summary>
        /// 設定照片目錄
        /// </summary>
        private void btnPhotoSavePath_Click(object sender, EventArgs e)
        {
            // All four folder pickers follow this pattern. The dialog opens at the folder already
            // in its box and writes back only on OK, so cancelling keeps the old text.
            using (var fbd = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                fbd.SelectedPath = txtPhotoSavePath.Text;
                DialogResult result = fbd.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    txtPhotoSavePath.Text = fbd.SelectedPath;
                }
            }
        }
        /// <summary>
        /// 設定照片目錄
        /// </summary>
        private void btnPhotoSaveCopyPathClick(object sender, EventArgs e)
        {
            using (var fbd = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                fbd.SelectedPath = txtPhotoSaveCopyPath.Text;
                DialogResult result = fbd.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    txtPhotoSaveCopyPath.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 設定照片目錄
        /// </summary>
        private void btnNewPhotoSavePath_Click(object sender, EventArgs e)
        {
            using (var fbd = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                fbd.SelectedPath = txtNewPhotoSavePath.Text;
                DialogResult result = fbd.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    txtNewPhotoSavePath.Text = fbd.SelectedPath;
                }
            }
        }
        /// <summary>
        /// 設定照片目錄
        /// </summary>
        private void btnNewPhotoSaveCopyPathClick(object sender, EventArgs e)
        {
            using (var fbd = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                fbd.SelectedPath = txtNewPhotoSaveCopyPath.Text;
                DialogResult result = fbd.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    txtNewPhotoSaveCopyPath.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag is set before Close. A copy loop running under Application.DoEvents in
            // CopyAll then sees it at its next file and returns false.
            cancelflag = true;
            FlexibleMessageBox.Show(GlobalVar.get_msg("取消作業"), "批次搬移相片與資料庫");
            Close();
        }

        /// <summary>
        /// 確定 - Rename_PhotoDirectory and Update Database
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The Update methods and Rename_PhotoDirectory read these same boxes directly, so
                // the paths checked here are the paths they use.
                string oldPhotoSavePath = txtPhotoSavePath.Text;
                string oldPhotoSaveCopyPath = txtPhotoSaveCopyPath.Text;

                string chkDir = "";
                if (!GlobalVar.DirectoryFileExists(oldPhotoSavePath)) {
                    chkDir = chkDir + "原目錄的照片目錄 " + oldPhotoSavePath + "不存在\n";
                }
                if (!GlobalVar.DirectoryFileExists(oldPhotoSaveCopyPath)) {
                    chkDir = chkDir + "原目錄的照片備份目錄 " + oldPhotoSaveCopyPath + "不存在\n";
                }
                // Missing source folders are only a warning. Answering Yes carries on with the
                // database rewrite even if nothing on disk can be moved.
                if (chkDir != "") {
                    if (FlexibleMessageBox.Show(chkDir + "\n" + GlobalVar.get_msg("是否要執行") + "?", GlobalVar.get_msg("批次搬移相片與資料庫"), MessageBoxButtons.YesNo) == DialogResult.No) {
                        return;
                    }
                }

                string errMsg = "";

                // Database rows are rewritten before the file-move question. Answering No at the
                // next prompt leaves CPATH naming the new folder while the files stay in the old
                // one. A failure only adds to errMsg; later steps still run.
                if (!Update_PIC_DATA_CPATH())
                {
                    errMsg = errMsg + "Update PIC_DATA Table CPATH FAIL\n";
                }
                if (!Update_PIC_INDEX_CPATH())
                {
                    errMsg = errMsg + "Update PIC_INDEX table CPATH FAIL\n";
                }

                if (FlexibleMessageBox.Show("執行真正的檔案移動?\n" + GlobalVar.get_msg("是否要執行") + "?", GlobalVar.get_msg("批次搬移相片與資料庫"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    if (!Rename_PhotoDirectory()) {
                        // The message lists the paths from SystemSettings, not from the text
                        // boxes.
                        errMsg = errMsg + "Rename PhotoDirectory FAIL\nDirecotries: " + SystemSettings.PhotoManagements.PhotoSavePath + " and\n" + SystemSettings.PhotoManagements.PhotoSaveCopyPath + "\n";
                    }
                }

                if (errMsg != "") {
                    FlexibleMessageBox.Show("[ERROR]\n批次搬移相片與資料庫\n" + errMsg + "n");
                }
                else {
                    FlexibleMessageBox.Show("[OK]\n批次搬移相片與資料庫 is success");
                }
                // The form closes only on this normal path. An exception is written to the console
                // and the dialog stays open.
                Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("MovePhotoandDB.cs - btnOK_Click Exception =" + ex.Message);
            }
        }

        /// <summary>
        /// update_newCPath,目前的格式是      d:\photo\A\2019-1-25-01-14-31-6417-A.jpg
        /// 轉成新的                                      e:\photo\A\2019-1-25-01-14-31-6417-A.jpg
        /// </summary>

        private bool Update_PIC_INDEX_CPATH()
        {
            Program.TRACKA("Update_PIC_INDEX_CPATH");

            try
            {
                DataTable dt_PIC_INDEX = new DataTable();
                // WHERE 1 = 1 lets every row through, so the whole table is scanned.
                string W_SQL = "SELECT CPATH, CFILENAME FROM PIC_INDEX WHERE 1 = 1";
                dt_PIC_INDEX = GlobalVar.sqlDataAccess.Query(W_SQL);
                // A null or empty result counts as failure, so btnOK_Click reports an error even
                // when there was nothing to rewrite.
                if (dt_PIC_INDEX != null && dt_PIC_INDEX.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt_PIC_INDEX.Rows)
                    {

                        string newCPath = "";
                        string CPath = dr["CPATH"].ToString();
                        // Only rows whose CPATH contains the old photo path are rewritten; the
                        // backup-path boxes play no part. Replace swaps every occurrence: with old
                        // d:\photo and new e:\photo, d:\photo\A becomes e:\photo\A. An empty old
                        // path matches every row, and String.Replace then throws
                        // ArgumentException, which the catch turns into false.
                        if (CPath.Contains(txtPhotoSavePath.Text))
                        {
                            newCPath = CPath.Replace(txtPhotoSavePath.Text, txtNewPhotoSavePath.Text);
                            Console.WriteLine("2. Update_PIC_INDEX, CPATH = " + CPath + ", newCPath = " + newCPath + ", CFILENAME = " + dr["CFILENAME"].ToString());
                            // The update is keyed by CFILENAME, so every row sharing that file
                            // name receives this row's new path.
                            W_SQL = "UPDATE PIC_INDEX SET CPATH=@CPATH WHERE CFILENAME=@CFILENAME";
                            // Each statement runs on its own, outside any transaction. If one
                            // throws, rows updated earlier keep their new path and the method
                            // returns false.
                            SqlConnection cnn = GlobalVar.sqlDataAccess._Connection;
                            SqlCommand sqlCmd = new SqlCommand(W_SQL, cnn);
                            sqlCmd.Parameters.Clear();
                            sqlCmd.Parameters.AddWithValue("@CPATH", newCPath);
                            sqlCmd.Parameters.AddWithValue("@CFILENAME", dr["CFILENAME"].ToString());
                            sqlCmd.ExecuteNonQuery();
                        }
                        else
                        {
                            Console.WriteLine("[ERROR]SKIP, Update_PIC_INDEX, CPATH = " + dr["CPATH"].ToString() + ", CFILENAME = " + dr["CFILENAME"].ToString());
                        }
                    }
                }
                else
                {
                    Console.WriteLine("[ERROR]Update_PIC_INDEX, NO DATA, SKIP it");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// update_newCPath,目前的格式是      d:\photo\A\2019-1-25-01-14-31-6417-A.jpg
        /// 轉成新的                                      e:\photo\A\2019-1-25-01-14-31-6417-A.jpg
        /// 
        /// 因為新舊PIC_DATA和PIC_INDEX的照片路徑明顯不同，所以檢查一個目錄部分即可
        /// </summary>

        private bool Update_PIC_DATA_CPATH()
        {
            Program.TRACKA("Update_PIC_DATA_CPATH");
            try
            {

                DataTable dt_PIC_DATA = new DataTable();
                // Same scan as the PIC_INDEX update, but rows are matched by CFILE.
                string W_SQL = "SELECT CPATH, CFILE FROM PIC_DATA WHERE 1 = 1";
                dt_PIC_DATA = GlobalVar.sqlDataAccess.Query(W_SQL);
                if (dt_PIC_DATA != null && dt_PIC_DATA.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt_PIC_DATA.Rows)
                    {
                        Console.WriteLine("1. Update_PIC_DATA, CPATH = " + dr["CPATH"].ToString() + ", CFILE = " + dr["CFILE"].ToString());
                        string newCPath = "";
                        string CPath = dr["CPATH"].ToString();
                        // Same substring rule as in Update_PIC_INDEX_CPATH: only rows containing
                        // the old photo path are rewritten. An empty old path makes Replace throw,
                        // and the method returns false.
                        if (CPath.Contains(txtPhotoSavePath.Text))
                        {
                            newCPath = CPath.Replace(txtPhotoSavePath.Text, txtNewPhotoSavePath.Text);
                            Console.WriteLine("2. Update_PIC_DATA, CPATH = " + CPath + ", newCPath = " + newCPath);

                            // Keyed by CFILE, so duplicate CFILE values all take the path computed
                            // for this row.
                            W_SQL = "UPDATE PIC_DATA SET CPATH=@CPATH WHERE CFILE=@CFILE";
                            SqlConnection cnn = GlobalVar.sqlDataAccess._Connection;
                            SqlCommand sqlCmd = new SqlCommand(W_SQL, cnn);
                            sqlCmd.Parameters.Clear();
                            sqlCmd.Parameters.AddWithValue("@CPATH", newCPath);
                            sqlCmd.Parameters.AddWithValue("@CFILE", dr["CFILE"].ToString());
                            sqlCmd.ExecuteNonQuery();
                        }
                        else
                        {
                            Console.WriteLine("[ERROR]Update_newCPATH, CPATH = " + dr["CPATH"].ToString() + ", SKIP it");
                        }
                    }
                }
                else
                {
                    Console.WriteLine("[ERROR]Update_PIC_DATA, NO DATA, SKIP it");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 執行真正的移動照片目錄
        /// </summary>
        private bool Rename_PhotoDirectory()
        {
            try
            {
                // The main folder is handled only when both boxes are filled and the source
                // exists; otherwise this step is skipped without a message.
                if (txtPhotoSavePath.Text != "" && txtNewPhotoSavePath.Text != "") {
                    if (GlobalVar.DirectoryFileExists(txtPhotoSavePath.Text)) {
                        // Directory.Move needs the destination's parent to exist, so the parent is
                        // created first. For a root destination such as e:\, GetParent returns
                        // null and the resulting exception reaches the outer catch, returning
                        // false.
                        Directory.CreateDirectory(Directory.GetParent(txtNewPhotoSavePath.Text).FullName);
                        try
                        {
                            // Directory.Move throws across volumes or when the destination already
                            // exists. The catch then falls back to a file-by-file copy.
                            Directory.Move(txtPhotoSavePath.Text, txtNewPhotoSavePath.Text);
                            successflag = true;
                        }
                        catch (Exception ex)
                        {
                            Program.TRACKEX(ex);
                            cancelflag = false;
                            successflag = false;
                            // The copy leaves the source in place and skips files already in the
                            // target. Running it again therefore continues a partial copy instead
                            // of duplicating files.
                            Copy(txtPhotoSavePath.Text,txtNewPhotoSavePath.Text);
                            if (!cancelflag)
                            {
                                if (successflag)
                                {
                                    FlexibleMessageBox.Show("作業完成", "批次搬移相片與資料庫");
                                }
                                else
                                {
                                    FlexibleMessageBox.Show("作業失敗", "批次搬移相片與資料庫");
                                }

                            }
                        }
                    }
                }

                // The backup folder is handled the same way, except that the result message below
                // appears whether the move or the copy ran.
                if(txtPhotoSaveCopyPath.Text != "" && txtNewPhotoSaveCopyPath.Text != "") {
                    if (GlobalVar.DirectoryFileExists(txtPhotoSaveCopyPath.Text)) {
                        Directory.CreateDirectory(Directory.GetParent(txtNewPhotoSaveCopyPath.Text).FullName);
                        try
                        {
                            Directory.Move(txtPhotoSaveCopyPath.Text, txtNewPhotoSaveCopyPath.Text);
                            successflag = true;
                        }
                        catch (Exception ex)
                        {
                            Program.TRACKEX(ex);
                            cancelflag = false;
                            successflag = false;
                            Copy(txtPhotoSaveCopyPath.Text, txtNewPhotoSaveCopyPath.Text);
                        }
                        // After a successful move here, cancelflag keeps whatever value the
                        // main-folder step left. If that is true, the message is suppressed.
                        if (!cancelflag)
                        {
                            if (successflag)
                            {
                                FlexibleMessageBox.Show("作業完成", "批次搬移相片與資料庫");
                            }
                            else
                            {
                                FlexibleMessageBox.Show("作業失敗", "批次搬移相片與資料庫");
                            }

                        }
                    }
                }
                else {
                    FlexibleMessageBox.Show("作業完成", "批次搬移相片與資料庫");
                }
                // True is returned even when a copy fallback failed. Only an exception outside the
                // inner catches yields false.
                return true;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }

            return false;
        }
        /// <summary>
        /// Resets both flags so an earlier run or Cancel press does not affect this copy.
        /// </summary>
        public void Copy(string sourceDirectory, string targetDirectory)
        {
            DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);
            cancelflag = false;
            successflag = false;
            CopyAll(diSource, diTarget);
        }

        /// <summary>
        /// successflag ends true only when the top-level call reaches its end with every file copied. A cancel returns
        /// false with it still false.
        /// </summary>
        public bool CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            if (!GlobalVar.DirectoryFileExists(target.FullName))
            {
                Directory.CreateDirectory(target.FullName);
            }

            decimal i = 1;
            bool ok = true;
            // total counts only this directory's files, so the bar restarts from zero in each
            // subdirectory.
            decimal total = source.GetFiles().Length;
            DateTime startTime = DateTime.Now;
            foreach (FileInfo fi in source.GetFiles())
            {
                // DoEvents lets the UI repaint and handle a Cancel click during this synchronous
                // loop. The flag is checked right after.
                Application.DoEvents();
                Task.Delay(20); //單位是ms,故此0.02秒
                if (cancelflag)
                {
                    return false;
                }
                try
                {
                    string fileName = Path.Combine(target.ToString()) + "\\" + fi.Name;
                    // Existing files are skipped, not overwritten, and still count toward
                    // progress.
                    if (File.Exists(fileName))
                    {
                        txtProcess.Text = "The file is existed & skip, filename = " + fileName;
                    }
                    else {
                        txtProcess.Text = "Copy File: " + fi.Name + " to " + target.FullName;
                        Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                        fi.CopyTo(Path.Combine(target.ToString(), fi.Name), false);
                    }
                    // i starts at 1 and is incremented before reporting. With 4 files the reports
                    // are 50, 75, 100, 100; with 1 file the first report is already 100. Because i
                    // never exceeds total, the value stays within 0–100.
                    if (ProgressChanged != null)
                    {
                        if (i < total) i = i + 1;
                        ProgressChanged(null, new ProgressEventArgs(i / total * 100));
                    }
                    // TimeSpan.Seconds is the seconds component (0–59), so after 75 s of copying
                    // this shows 15.
                    txtTimeNeed.Text = DateTime.Now.Subtract(startTime).Seconds.ToString() + " 秒";
                }
                catch (Exception e)
                {
                    // A failed file marks the directory as failed, but the loop goes on with the
                    // next file.
                    Console.WriteLine("File Copy Exception : " + e.Message);
                    ok = false;
                }
            }

            // Copy each subdirectory using recursion
            foreach (DirectoryInfo subSourceDir in source.GetDirectories())
            {
                // Each recursive call ends by writing its own result to successflag.
                successflag = false;
                DirectoryInfo newTargetDir = target.CreateSubdirectory(subSourceDir.Name);
                if (!CopyAll(subSourceDir, newTargetDir)) ok = false;
            }

            // Every call overwrites successflag on return, so the value that remains comes from
            // the call that finishes last, which is the top-level one.
            successflag = ok;
            return ok;
        }


        /// <summary>
        /// Each caption is looked up with the key "&lt;control name&gt;.Text" under this form's
        /// Name, replacing the designer text. It must run after InitializeComponent, when the
        /// controls and their names exist.
        /// </summary>
        public void set_language()
        {
            this.btnOK.Text = GlobalVar.get_index(this.btnOK.Name + ".Text", this.Name);          
            this.btnCancel.Text = GlobalVar.get_index(this.btnCancel.Name + ".Text", this.Name);
            this.lblPhotoSavePath.Text = GlobalVar.get_index(this.lblPhotoSavePath.Name + ".Text", this.Name);
            this.lblPhotoSaveCopyPath.Text = GlobalVar.get_index(this.lblPhotoSaveCopyPath.Name + ".Text", this.Name);
            this.lblTimeNeed.Text = GlobalVar.get_index(this.lblTimeNeed.Name + ".Text", this.Name);
            this.lblNewPhotoSavePath.Text = GlobalVar.get_index(this.lblNewPhotoSavePath.Name + ".Text", this.Name);
            this.lblNewPhotoSaveCopyPath.Text = GlobalVar.get_index(this.lblNewPhotoSaveCopyPath.Name + ".Text", this.Name);

            this.label3.Text = GlobalVar.get_index(this.label3.Name + ".Text", this.Name);
            this.label4.Text = GlobalVar.get_index(this.label4.Name + ".Text", this.Name);

            // The window title uses the same lookup with the form's own Name as the key prefix.
            this.Text = GlobalVar.get_index(this.Name + ".Text", this.Name);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panel1, docked to the bottom, holds txtProcess at its top and
        /// progressBar1 filling the rest. label3 and label4 head the original-folder and new-folder
        /// groups.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPhotoSavePath = new System.Windows.Forms.Label();
            this.lblPhotoSaveCopyPath = new System.Windows.Forms.Label();
            this.txtPhotoSavePath = new System.Windows.Forms.TextBox();
            this.txtPhotoSaveCopyPath = new System.Windows.Forms.TextBox();
            this.btnPhotoSavePath = new System.Windows.Forms.Button();
            this.btnPhotoSaveCopyPath = new System.Windows.Forms.Button();
            this.txtProcess = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTimeNeed = new System.Windows.Forms.Label();
            this.txtTimeNeed = new System.Windows.Forms.TextBox();
            this.txtNewPhotoSavePath = new System.Windows.Forms.TextBox();
            this.txtNewPhotoSaveCopyPath = new System.Windows.Forms.TextBox();
            this.btnNewPhotoSaveCopyPath = new System.Windows.Forms.Button();
            this.btnNewPhotoSavePath = new System.Windows.Forms.Button();
            this.lblNewPhotoSavePath = new System.Windows.Forms.Label();
            this.lblNewPhotoSaveCopyPath = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(323, 187);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 35);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "確定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(413, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 35);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPhotoSavePath
            // 
            this.lblPhotoSavePath.AutoSize = true;
            this.lblPhotoSavePath.Location = new System.Drawing.Point(12, 43);
            this.lblPhotoSavePath.Name = "lblPhotoSavePath";
            this.lblPhotoSavePath.Size = new System.Drawing.Size(53, 12);
            this.lblPhotoSavePath.TabIndex = 1;
            this.lblPhotoSavePath.Text = "照片目錄";
            // 
            // lblPhotoSaveCopyPath
            // 
            this.lblPhotoSaveCopyPath.AutoSize = true;
            this.lblPhotoSaveCopyPath.Location = new System.Drawing.Point(12, 69);
            this.lblPhotoSaveCopyPath.Name = "lblPhotoSaveCopyPath";
            this.lblPhotoSaveCopyPath.Size = new System.Drawing.Size(77, 12);
            this.lblPhotoSaveCopyPath.TabIndex = 1;
            this.lblPhotoSaveCopyPath.Text = "照片備份目錄";
            // 
            // txtPhotoSavePath
            // 
            this.txtPhotoSavePath.Location = new System.Drawing.Point(104, 38);
            this.txtPhotoSavePath.Name = "txtPhotoSavePath";
            this.txtPhotoSavePath.Size = new System.Drawing.Size(358, 22);
            this.txtPhotoSavePath.TabIndex = 2;
            // 
            // txtPhotoSaveCopyPath
            // 
            this.txtPhotoSaveCopyPath.Location = new System.Drawing.Point(104, 66);
            this.txtPhotoSaveCopyPath.Name = "txtPhotoSaveCopyPath";
            this.txtPhotoSaveCopyPath.Size = new System.Drawing.Size(358, 22);
            this.txtPhotoSaveCopyPath.TabIndex = 2;
            // 
            // btnPhotoSavePath
            // 
            this.btnPhotoSavePath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnPhotoSavePath.Location = new System.Drawing.Point(468, 38);
            this.btnPhotoSavePath.Name = "btnPhotoSavePath";
            this.btnPhotoSavePath.Size = new System.Drawing.Size(30, 22);
            this.btnPhotoSavePath.TabIndex = 0;
            this.btnPhotoSavePath.UseVisualStyleBackColor = true;
            this.btnPhotoSavePath.Click += new System.EventHandler(this.btnPhotoSavePath_Click);
            // 
            // btnPhotoSaveCopyPath
            // 
            this.btnPhotoSaveCopyPath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnPhotoSaveCopyPath.Location = new System.Drawing.Point(468, 66);
            this.btnPhotoSaveCopyPath.Name = "btnPhotoSaveCopyPath";
            this.btnPhotoSaveCopyPath.Size = new System.Drawing.Size(30, 22);
            this.btnPhotoSaveCopyPath.TabIndex = 0;
            this.btnPhotoSaveCopyPath.UseVisualStyleBackColor = true;
            this.btnPhotoSaveCopyPath.Click += new System.EventHandler(this.btnPhotoSaveCopyPathClick);
            // 
            // txtProcess
            // 
            this.txtProcess.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtProcess.Location = new System.Drawing.Point(0, 0);
            this.txtProcess.Name = "txtProcess";
            this.txtProcess.Size = new System.Drawing.Size(510, 22);
            this.txtProcess.TabIndex = 3;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 22);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(510, 31);
            this.progressBar1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.txtProcess);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 235);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(510, 53);
            this.panel1.TabIndex = 5;
            // 
            // lblTimeNeed
            // 
            this.lblTimeNeed.AutoSize = true;
            this.lblTimeNeed.Location = new System.Drawing.Point(12, 198);
            this.lblTimeNeed.Name = "lblTimeNeed";
            this.lblTimeNeed.Size = new System.Drawing.Size(76, 12);
            this.lblTimeNeed.TabIndex = 1;
            this.lblTimeNeed.Text = "處理時間(秒):";
            // 
            // txtTimeNeed
            // 
            this.txtTimeNeed.Location = new System.Drawing.Point(103, 195);
            this.txtTimeNeed.Name = "txtTimeNeed";
            this.txtTimeNeed.Size = new System.Drawing.Size(106, 22);
            this.txtTimeNeed.TabIndex = 2;
            // 
            // txtNewPhotoSavePath
            // 
            this.txtNewPhotoSavePath.Location = new System.Drawing.Point(104, 127);
            this.txtNewPhotoSavePath.Name = "txtNewPhotoSavePath";
            this.txtNewPhotoSavePath.Size = new System.Drawing.Size(358, 22);
            this.txtNewPhotoSavePath.TabIndex = 2;
            // 
            // txtNewPhotoSaveCopyPath
            // 
            this.txtNewPhotoSaveCopyPath.Location = new System.Drawing.Point(104, 155);
            this.txtNewPhotoSaveCopyPath.Name = "txtNewPhotoSaveCopyPath";
            this.txtNewPhotoSaveCopyPath.Size = new System.Drawing.Size(358, 22);
            this.txtNewPhotoSaveCopyPath.TabIndex = 2;
            // 
            // btnNewPhotoSaveCopyPath
            // 
            this.btnNewPhotoSaveCopyPath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnNewPhotoSaveCopyPath.Location = new System.Drawing.Point(467, 153);
            this.btnNewPhotoSaveCopyPath.Name = "btnNewPhotoSaveCopyPath";
            this.btnNewPhotoSaveCopyPath.Size = new System.Drawing.Size(30, 22);
            this.btnNewPhotoSaveCopyPath.TabIndex = 0;
            this.btnNewPhotoSaveCopyPath.UseVisualStyleBackColor = true;
            this.btnNewPhotoSaveCopyPath.Click += new System.EventHandler(this.btnNewPhotoSaveCopyPathClick);
            // 
            // btnNewPhotoSavePath
            // 
            this.btnNewPhotoSavePath.Image = global::ImagePro.Properties.Resources._33_Open_32;
            this.btnNewPhotoSavePath.Location = new System.Drawing.Point(467, 125);
            this.btnNewPhotoSavePath.Name = "btnNewPhotoSavePath";
            this.btnNewPhotoSavePath.Size = new System.Drawing.Size(30, 22);
            this.btnNewPhotoSavePath.TabIndex = 0;
            this.btnNewPhotoSavePath.UseVisualStyleBackColor = true;
            this.btnNewPhotoSavePath.Click += new System.EventHandler(this.btnNewPhotoSavePath_Click);
            // 
            // lblNewPhotoSavePath
            // 
            this.lblNewPhotoSavePath.AutoSize = true;
            this.lblNewPhotoSavePath.Location = new System.Drawing.Point(12, 132);
            this.lblNewPhotoSavePath.Name = "lblNewPhotoSavePath";
            this.lblNewPhotoSavePath.Size = new System.Drawing.Size(53, 12);
            this.lblNewPhotoSavePath.TabIndex = 1;
            this.lblNewPhotoSavePath.Text = "照片目錄";
            // 
            // lblNewPhotoSaveCopyPath
            // 
            this.lblNewPhotoSaveCopyPath.AutoSize = true;
            this.lblNewPhotoSaveCopyPath.Location = new System.Drawing.Point(12, 158);
            this.lblNewPhotoSaveCopyPath.Name = "lblNewPhotoSaveCopyPath";
            this.lblNewPhotoSaveCopyPath.Size = new System.Drawing.Size(77, 12);
            this.lblNewPhotoSaveCopyPath.TabIndex = 1;
            this.lblNewPhotoSaveCopyPath.Text = "照片備份目錄";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(246, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "原目錄";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(246, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "新目錄";
            // 
            // MovePhotoandDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 288);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtTimeNeed);
            this.Controls.Add(this.txtNewPhotoSaveCopyPath);
            this.Controls.Add(this.txtPhotoSaveCopyPath);
            this.Controls.Add(this.txtNewPhotoSavePath);
            this.Controls.Add(this.txtPhotoSavePath);
            this.Controls.Add(this.lblTimeNeed);
            this.Controls.Add(this.lblNewPhotoSaveCopyPath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblNewPhotoSavePath);
            this.Controls.Add(this.lblPhotoSaveCopyPath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblPhotoSavePath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNewPhotoSavePath);
            this.Controls.Add(this.btnPhotoSavePath);
            this.Controls.Add(this.btnNewPhotoSaveCopyPath);
            this.Controls.Add(this.btnPhotoSaveCopyPath);
            this.Controls.Add(this.btnOK);
            this.Name = "MovePhotoandDB";
            this.Text = "批次搬移相片與資料庫";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Like the other controls, these two captions are replaced by set_language after the
        /// designer sets them.
        /// </summary>
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
