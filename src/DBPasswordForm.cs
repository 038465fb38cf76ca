using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// DB密碼維護: SQLite 資料庫的密碼 (SQLDataAccess.SetPassword_SQLITE / ChangePassword_SQLITE),
    /// 成功後寫入設定檔 CONFIG.ini 的 SQLITEPASSWORD, 下次啟動用它開資料庫。
    /// MainForm.muDBPassword_Click 以主視窗的對話框顯示。
    /// </summary>
    public class DBPasswordForm : Form
    {
        private Label lblNewPassword;
        private Label lblConfirmPassword;
        private TextBox txtNewPassword;
        private TextBox txtConfirmPassword;
        private Button btnOK;
        private Button btnCancel;

        public DBPasswordForm()
        {
            this.Name = "DBPasswordForm";
            this.Text = "DB密碼維護";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(320, 120);

            lblNewPassword = new Label { Text = GlobalVar.get_msg("新密碼"), Location = new Point(12, 15), AutoSize = true };
            txtNewPassword = new TextBox { PasswordChar = '*', Location = new Point(110, 12), Width = 198 };
            lblConfirmPassword = new Label { Text = GlobalVar.get_msg("確認密碼"), Location = new Point(12, 48), AutoSize = true };
            txtConfirmPassword = new TextBox { PasswordChar = '*', Location = new Point(110, 45), Width = 198 };
            btnOK = new Button { Text = GlobalVar.get_msg("確定"), Location = new Point(152, 84) };
            btnCancel = new Button { Text = GlobalVar.get_msg("取消"), Location = new Point(233, 84) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += (s, e) => Close();

            this.Controls.AddRange(new Control[] { lblNewPassword, txtNewPassword, lblConfirmPassword, txtConfirmPassword, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Two empty boxes also match, so an empty password goes on to SetDBPassword.
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("密碼不一致"), this.Text);
                return;
            }
            // On failure the dialog stays open so the user can try again.
            if (SetDBPassword(txtNewPassword.Text))
            {
                FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成"), this.Text);
                Close();
            }
            else
            {
                FlexibleMessageBox.Show("[ERROR]\n" + GlobalVar.get_msg("作業失敗"), this.Text);
            }
        }

        /// <summary>
        /// 沒有密碼時設定, 已有密碼時變更; 成功後存入設定檔
        /// </summary>
        internal static bool SetDBPassword(string password)
        {
            // Only SQLite databases have a password handled here. Other types just return false.
            if (SystemSettings.SystemParameters.DATABASETYPE != "SQLITE")
            {
                Console.WriteLine("DBPasswordForm - DATABASETYPE = " + SystemSettings.SystemParameters.DATABASETYPE + ", SQLITE only");
                return false;
            }
            // The in-memory SQLITEPASSWORD decides between setting a first password and changing
            // an existing one.
            string oldPassword = SystemSettings.SystemParameters.SQLITEPASSWORD;
            bool ok = oldPassword == ""
                ? GlobalVar.sqlDataAccess.SetPassword_SQLITE(password)
                : GlobalVar.sqlDataAccess.ChangePassword_SQLITE(password);
            Console.WriteLine("DBPasswordForm - SQLite password set = " + ok);
            if (!ok)
            {
                // SetPassword_SQLITE 失敗時可能已改了記憶體中的密碼, 還原才能再連接資料庫
                SystemSettings.SystemParameters.SQLITEPASSWORD = oldPassword;
                return false;
            }
            // Both memory and CONFIG.ini get the new password, so this session and the next start
            // open the database with it.
            SystemSettings.SystemParameters.SQLITEPASSWORD = password;
            // This is the same path ConfigForm.Start reads when it is given
            // Application.StartupPath.
            new global::ClassLibrary.clsINI().IniWriteValue("imgpro_System", "SQLITEPASSWORD", password, Application.StartupPath + @"\" + ConfigForm.SettingFileName);
            return true;
        }
    }
}
