/*
 * Copies a photo folder tree into a backup folder from a modal Windows Forms dialog, skipping
 * files already present at the destination. The constructor fills both paths from
 * SystemSettings.SystemParameters, warns if either folder is missing, and then shows itself
 * modally, so creating the form blocks until it closes. btnOK_Click calls Copy, which resets the
 * static flags and hands off to the recursive CopyAll. CopyAll pumps the message loop between
 * files so btnCancel_Click can set cancelflag mid-copy, and it reports progress through the static
 * ProgressChanged event into the progress bar. successflag carries each directory's outcome back
 * up to its caller.
 */
using System;
using System.Windows.Forms;

namespace ImagePro.Users
{
    /// <summary>
    /// Carries a completion percentage from CopyAll to the progress handler. CopyAll computes it as
    /// completed_files / total_files * 100, so it never exceeds 100.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public decimal Percentage { get; set; }
        public ProgressEventArgs(decimal percentage)
        {
            Percentage = percentage;
        }
    }

    public partial class FileBackup : Form
    {
        /// <summary>
        /// Static, so a cancel request is seen by every recursive CopyAll call. CopyAll checks it
        /// before each file and returns false when it is set.
        /// </summary>
        public static bool cancelflag;
        /// <summary>
        /// Holds the outcome of the most recently finished CopyAll call: true when that call and
        /// all of its subdirectories copied without an exception. A cancelled call leaves it
        /// untouched, so the caller's false preset stands.
        /// </summary>
        public static bool successflag;
        /// <summary>
        /// Static event: each constructed FileBackup adds its own handler to it, and CopyAll raises
        /// it with a null sender.
        /// </summary>
        private static event EventHandler<ProgressEventArgs> ProgressChanged;

        private void CopyDir_ProgressChanged(object sender, ProgressEventArgs e)
        {
            // Truncates the decimal percentage for the bar, whose Maximum is left at the default
            // 100; for example, 66.67 becomes 66.
            progressBar1.Value = (int)e.Percentage;
        }

        public FileBackup()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer texts of controls
            // that must already exist.
            set_language();

            ProgressChanged += CopyDir_ProgressChanged;

            Console.WriteLine("FileBackup_Load() - PhotoSourceDirectory = " + SystemSettings.SystemParameters.PhotoSourceDirectory);
            Console.WriteLine("FileBackup_Load() - PhotoTargetDirectory = " + SystemSettings.SystemParameters.PhotoTargetDirectory);

            txtPhotoBackupSource.Text = SystemSettings.SystemParameters.PhotoSourceDirectory;
            txtPhotoBackupTarget.Text = SystemSettings.SystemParameters.PhotoTargetDirectory;

            // Collects one message per missing folder so both problems appear in a single error
            // box. The dialog still opens afterwards, so the user can pick other folders.
            string cause_msg = "";
            if(GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.PhotoSourceDirectory) == false)
            {
                cause_msg = cause_msg + "此照片來源目錄 " + SystemSettings.SystemParameters.PhotoSourceDirectory + "不存在\n";
            }
            if (GlobalVar.DirectoryFileExists(SystemSettings.SystemParameters.PhotoTargetDirectory) == false)
            {
                cause_msg = cause_msg + "此備份來源目錄 " + SystemSettings.SystemParameters.PhotoTargetDirectory + "不存在";
            }

            if(cause_msg != "")
            {
                FlexibleMessageBox.Show(cause_msg, "照片目錄作業", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Modal display from inside the constructor: the caller's new FileBackup() returns
            // only after the form closes.
            ShowDialog();
        }

        private void btnPhotoBackupSource_Click(object sender, EventArgs e)
        {
            using (Ookii.Dialogs.VistaFolderBrowserDialog dialog = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                // The picker starts at the folder currently typed in the box. Cancelling the
                // picker leaves the text unchanged.
                dialog.SelectedPath = txtPhotoBackupSource.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPhotoBackupSource.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnPhotoBackupTarget_Click(object sender, EventArgs e)
        {
            using (Ookii.Dialogs.VistaFolderBrowserDialog dialog = new Ookii.Dialogs.VistaFolderBrowserDialog())
            {
                // Same as the source picker: it starts from the typed path and changes the box
                // only on OK.
                dialog.SelectedPath = txtPhotoBackupTarget.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPhotoBackupTarget.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CopyAll sees this at its next file check. Because CopyAll yields to the message loop
            // between files, this click can run while a copy is in progress.
            cancelflag = true;
            FlexibleMessageBox.Show(GlobalVar.get_msg("取消作業"), "照片備份作業");
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string sourceDir = txtPhotoBackupSource.Text;
                string target = txtPhotoBackupTarget.Text;

                // Reset here and again in Copy, so a cancel left over from an earlier run doesn't
                // stop this one.
                cancelflag = false;
                successflag = false;

                Copy(sourceDir, target);
                // A cancel has already shown its own message in btnCancel_Click, so no result box
                // is shown in that case.
                if (!cancelflag)
                {
                    if (successflag)
                    {
                        GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("File Backup", "1", "btnOK_Click");

                        FlexibleMessageBox.Show("作業完成", "照片備份作業");
                    }
                    else
                    {
                        FlexibleMessageBox.Show("作業失敗", "照片備份作業");
                    }
                }
                Close();
            }
            catch(Exception ex)
            {
                // Only logs the exception; the form stays open when any step above throws.
                Console.WriteLine("FileBackup.cs - btnOK_Click Exception =" + ex.Message);
            }
        }

        public void Copy(string sourceDirectory, string targetDirectory)
        {
            // COPY Files
            var diSource = new System.IO.DirectoryInfo(sourceDirectory);
            var diTarget = new System.IO.DirectoryInfo(targetDirectory);

            cancelflag = false;
            successflag = false;

            CopyAll(diSource, diTarget);
        }

        public bool CopyAll(System.IO.DirectoryInfo source, System.IO.DirectoryInfo target)
        {
            // Creates the target when it is missing, so a backup root that doesn't exist yet is
            // made here before any file is copied.
            if ( GlobalVar.DirectoryFileExists(target.FullName) == false)
            {
                System.IO.Directory.CreateDirectory(target.FullName);
            }

            // Starts at 1 and is bumped before each report only while it is below the total. With
            // 4 files the reports are 50, 75, 100, 100; with 1 file the single report is 100. An
            // empty folder never reports, so the division never sees zero.
            decimal completed_files = 1;
            decimal total_files = source.GetFiles().Length;

            // Start time for this call only, so each recursive call restarts the elapsed-seconds
            // display.
            DateTime TimePre = DateTime.Now;
            bool copy_failed = false;

            // Copy each file into the new directory.
            foreach ( System.IO.FileInfo fi in source.GetFiles() )
            {
                // Lets pending UI events, such as a Cancel click or the text updates below, be
                // processed between files.
                Application.DoEvents();
                System.Threading.Tasks.Task.Delay(20);

                if (cancelflag)
                {
                    return false;
                }

                try
                {
                    // A file with the same name already in the target is skipped, never
                    // overwritten, and still counts toward progress.
                    if (System.IO.File.Exists(target.ToString() + "\\" + fi.Name))
                    {
                        txtProcess.Text = "The file is existed & skip, filename = " + target.ToString() + "\\" + fi.Name;
                    }
                    else
                    {
                        txtProcess.Text = "Copy File: " + fi.Name + " to " + target.FullName;
                        Console.WriteLine("Copying {0}\\{1}", target.FullName, fi.Name);
                        // Overwrite is false, so a file that appears between the check and the
                        // copy makes CopyTo throw. The catch below records that as a failure.
                        fi.CopyTo( System.IO.Path.Combine(target.ToString(), fi.Name), false );
                    }

                    if (ProgressChanged != null)
                    {
                        if (completed_files < total_files)
                        {
                            completed_files = completed_files + 1;
                        }

                        ProgressChanged(null, new ProgressEventArgs(completed_files / total_files * 100));
                    }

                    DateTime TimeNow = DateTime.Now;
                    TimeSpan ts = TimeNow.Subtract(TimePre);
                    // Shows whole seconds since this call started, truncated by the cast; for
                    // example, 12.9 s shows 12.
                    txtTimeNeed.Text = ((long)ts.TotalSeconds).ToString() + " 秒";
                }
                catch (Exception oEx)
                {
                    // A failing file marks this directory as failed, but the loop goes on to the
                    // remaining files.
                    Console.WriteLine("File Copy Exception : " + oEx.Message);
                    copy_failed = true;
                }
            }

            // Copy each subdirectory using recursion.
            foreach ( System.IO.DirectoryInfo diSourceSubDir in source.GetDirectories() )
            {
                // Preset to false so that a subdirectory call which returns early on cancel counts
                // as failed here. A call that finishes overwrites it with its own result.
                successflag = false;
                System.IO.DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
                if (!successflag)
                {
                    copy_failed = true;
                }
            }
            // Reports this level's outcome through the flag rather than the return value, which is
            // true whenever the loop wasn't cancelled.
            successflag = !copy_failed;
            return true;
        }

        public void set_language()
        {
            // Each text is looked up by control name plus ".Text" within this form's name; for
            // example, key "btnOK.Text" under "FileBackup".
            btnOK.Text = GlobalVar.get_index(btnOK.Name + ".Text", this.Name);
            btnCancel.Text = GlobalVar.get_index(btnCancel.Name + ".Text", this.Name);

            lblPhotoBackupSource.Text = GlobalVar.get_index(lblPhotoBackupSource.Name + ".Text", this.Name);
            lblPhotoBackupTarget.Text = GlobalVar.get_index(lblPhotoBackupTarget.Name + ".Text", this.Name);

            lblTimeNeed.Text = GlobalVar.get_index(lblTimeNeed.Name + ".Text", this.Name);
            this.Text = GlobalVar.get_index(this.Name + ".Text", this.Name);

        }
    }
}
