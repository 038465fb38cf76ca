using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// Asks for the password before a protected job (photo export, creating system folders).
    /// ShowDialog returns OK only when the text equals a CPASS of table CONTROL_ID or, when that
    /// table holds no password, the database password (SystemParameters.PASSWORD).
    /// </summary>
    public class PasswordForm : Form
    {
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public PasswordForm()
        {
            this.Text = GlobalVar.get_msg("密碼確認");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 100);

            lblPassword = new Label();
            lblPassword.Text = GlobalVar.get_msg("請輸入密碼");
            lblPassword.Location = new Point(12, 15);
            lblPassword.AutoSize = true;

            txtPassword = new TextBox();
            txtPassword.PasswordChar = '*';
            txtPassword.Location = new Point(12, 38);
            txtPassword.Width = 276;

            btnOK = new Button();
            btnOK.Text = GlobalVar.get_msg("確定");
            btnOK.Location = new Point(132, 68);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = new Button();
            btnCancel.Text = GlobalVar.get_msg("取消");
            btnCancel.Location = new Point(213, 68);
            btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(lblPassword);
            this.Controls.Add(txtPassword);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckPassword(txtPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            Console.WriteLine("PasswordForm - wrong password");
            FlexibleMessageBox.Show(GlobalVar.get_msg("密碼錯誤"));
            txtPassword.Text = "";
            txtPassword.Focus();
        }

        /// <summary>True when the password is one of CONTROL_ID's, or the database password when CONTROL_ID has none.</summary>
        public static bool CheckPassword(string password)
        {
            if (String.IsNullOrEmpty(password)) return false;
            bool anyStored = false;
            try
            {
                DataTable dt = GlobalVar.sqlDataAccess.Query("SELECT CCODE, CNAME, CPASS FROM CONTROL_ID");
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        string cpass = row["CPASS"].ToString();
                        if (cpass == "") continue;
                        anyStored = true;
                        if (cpass == password) return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "PasswordForm.CheckPassword");
            }
            return !anyStored && password == SystemSettings.SystemParameters.PASSWORD;
        }
    }
}
