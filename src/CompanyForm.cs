using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// The vendor's contact notice (ImageProCOMPANY, ImageProSALE) with the due date and prepaid
    /// balance, shown when the due date is near and from the company logo. Closing returns Cancel.
    /// </summary>
    public class CompanyForm : Form
    {
        private Label lblNotice;
        private TextBox txtCompany;
        private Button btnClose;

        public CompanyForm()
        {
            // Settings are read once, when the form is built. Later changes do not update an open
            // form.
            var p = SystemSettings.SystemParameters;
            this.Text = GlobalVar.get_msg("廠商資訊");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(420, 220);

            lblNotice = new Label();
            lblNotice.Location = new Point(12, 12);
            lblNotice.Size = new Size(396, 20);
            lblNotice.Text = GlobalVar.get_msg("續約或加值，歡迎洽詢廠商，謝謝!");

            txtCompany = new TextBox();
            txtCompany.Multiline = true;
            txtCompany.ReadOnly = true;
            txtCompany.Location = new Point(12, 38);
            txtCompany.Size = new Size(396, 130);
            // The company and sales lines always appear. The trailing CRLF leaves a blank line
            // before the optional lines.
            string text = p.ImageProCOMPANY + "\r\n" + p.ImageProSALE + "\r\n";
            // The due date and balance lines appear only when their switch is exactly "Y".
            if (p.ImageProDUEDATEON == "Y")
                text += "\r\n" + GlobalVar.get_msg("使用期限") + " : " + p.ImageProDUEDATE;
            if (p.ImageProPREPAIDON == "Y")
                text += "\r\n" + GlobalVar.get_msg("剩餘點數") + " : " + p.ImageProPREPAIDREMAIN;
            txtCompany.Text = text;

            btnClose = new Button();
            btnClose.Text = GlobalVar.get_msg("關閉");
            btnClose.Location = new Point(333, 180);
            btnClose.DialogResult = DialogResult.Cancel;

            this.Controls.Add(lblNotice);
            this.Controls.Add(txtCompany);
            this.Controls.Add(btnClose);
            // Close is both Accept and Cancel, so Enter, Esc and the button all close the form
            // with Cancel.
            this.AcceptButton = btnClose;
            this.CancelButton = btnClose;
        }
    }
}
