using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ookii.Dialogs;

namespace ImagePro.ClassLibrary
{
    /// <summary>
    /// 建立系統目錄連結: 在「連結目錄」建立指向「實際目錄」的目錄連結。
    /// Windows 用 mklink /D, Mono (Linux) 用符號連結。
    /// </summary>
    public class CreateMkLink : Form
    {
        private Label lblLinkPath;
        private Label lblTargetPath;
        private TextBox txtLinkPath;
        private TextBox txtTargetPath;
        private Button btnLinkPath;
        private Button btnTargetPath;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// This is used only when the path separator is '/'. symlink returns 0 on success.
        /// SetLastError lets Marshal.GetLastWin32Error report the error number.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkpath);

        public CreateMkLink()
        {
            this.Name = "CreateMkLink";
            this.Text = "建立系統目錄連結";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(520, 125);

            lblLinkPath = new Label { Text = "連結目錄", Location = new Point(12, 15), AutoSize = true };
            txtLinkPath = new TextBox { Location = new Point(100, 12), Width = 360 };
            btnLinkPath = new Button { Text = "...", Location = new Point(468, 11), Width = 40 };
            lblTargetPath = new Label { Text = "實際目錄", Location = new Point(12, 50), AutoSize = true };
            txtTargetPath = new TextBox { Location = new Point(100, 47), Width = 360 };
            btnTargetPath = new Button { Text = "...", Location = new Point(468, 46), Width = 40 };
            btnOK = new Button { Text = "確定", Location = new Point(352, 88) };
            btnCancel = new Button { Text = "取消", Location = new Point(433, 88), DialogResult = DialogResult.Cancel };
            btnLinkPath.Click += (s, e) => SelectPath(txtLinkPath);
            btnTargetPath.Click += (s, e) => SelectPath(txtTargetPath);
            btnOK.Click += new EventHandler(btnOK_Click);

            this.Controls.AddRange(new Control[] { lblLinkPath, txtLinkPath, btnLinkPath, lblTargetPath, txtTargetPath, btnTargetPath, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void SelectPath(TextBox textBox)
        {
            using (VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog())
            {
                // The dialog opens at the path already typed in the box.
                folderBrowserDialog.SelectedPath = textBox.Text;
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg;
            // msg is filled on both success and failure and is shown in either message box.
            if (MkLink(txtLinkPath.Text, txtTargetPath.Text, out msg))
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成") + "\n" + msg, this.Text);
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                FlexibleMessageBox.Show("[ERROR]\n" + GlobalVar.get_msg("作業失敗") + "\n" + msg, this.Text);
            }
        }

        /// <summary>
        /// linkPath 不可已存在, targetPath 必須是已有的目錄
        /// </summary>
        internal static bool MkLink(string linkPath, string targetPath, out string msg)
        {
            // msg starts as "link -> target". The two precondition checks replace it, and later
            // steps append output or error text.
            msg = linkPath + " -> " + targetPath;
            Console.WriteLine("CreateMkLink - " + msg);
            // The target has to exist already, or there is nothing to link to.
            if (!GlobalVar.DirectoryFileExists(targetPath))
            {
                msg = GlobalVar.get_msg("目錄不存在") + " : " + targetPath;
                return false;
            }
            // An empty link path is rejected. So is any existing file or directory at the link
            // path, because the link itself must be created new.
            if (linkPath == "" || GlobalVar.DirectoryFileExists(linkPath))
            {
                msg = GlobalVar.get_msg("目錄") + " : " + linkPath;
                return false;
            }
            try
            {
                // A '/' separator means a Unix-like runtime, where mklink is not available.
                if (Path.DirectorySeparatorChar == '/')
                {
                    // The argument order is target first, then link path, matching symlink(target,
                    // linkpath).
                    if (symlink(GlobalVar.UnixPath(targetPath), GlobalVar.UnixPath(linkPath)) != 0)
                    {
                        msg += "\nsymlink error " + Marshal.GetLastWin32Error();
                        return false;
                    }
                    return true;
                }
                // mklink is a cmd built-in, so it runs through cmd.exe /C. Both paths are quoted
                // so spaces survive, and /D makes a directory link.
                ProcessStartInfo psi = new ProcessStartInfo("cmd.exe", "/C mklink /D \"" + linkPath + "\" \"" + targetPath + "\"");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                using (Process process = Process.Start(psi))
                {
                    // Standard output is read to the end before WaitForExit, so a full output pipe
                    // cannot stall the child while we wait.
                    msg += "\n" + process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    // Only exit code 0 counts as success. mklink's own message is already appended
                    // to msg.
                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception, for example from Process.Start or from loading libc, becomes
                // false with its message appended.
                Program.TRACKEX(ex, "CreateMkLink");
                msg += "\n" + ex.Message;
                return false;
            }
        }
    }
}
