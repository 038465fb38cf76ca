using System;
using System.Windows.Forms;
using ImagePro.ClassLibrary;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 清除資料庫除基本資料 (選單項目): opens the table clear dialog.
        /// </summary>
        private void muClearDatabase_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes, so each click gets a new one.
            using (DataBaseTableClear frm = new DataBaseTableClear())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                // ShowDialog blocks this handler until the dialog is closed. Its result is not
                // read.
                frm.ShowDialog();
            }
        }
    }
}
