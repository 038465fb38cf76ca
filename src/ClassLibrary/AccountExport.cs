/*
 * Runs a settlement and prepaid-balance form over ZIPLOG usage counts. On open, it reads the
 * account settings and derives a settlement window from the last settlement date and the monthly
 * settlement day. It then shows today's count and the window's count. The estimate buttons re-run
 * the count query for the dates in the text boxes. The monthly settlement moves the stored last
 * settlement date to the window end and writes a log record. The export buttons write query
 * results to timestamped delimited files, and the prepaid buttons store the balance AES-encrypted
 * in the setup table.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ImagePro.ClassLibrary;
using System.Net.Http;
using System.Drawing;
using System.Globalization;
using Ookii.Dialogs;

namespace ImagePro.ClassLibrary
{
    public partial class AccountExport : Form
    {
        public AccountExport()
        {
            // InitializeComponent must run first, because initial() writes into the text boxes it
            // creates.
            InitializeComponent();
            initial();
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
             Close();
        }
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            // Reset clears earlier dialog state, and the desktop is then set as the starting
            // folder. The path box changes only when the user confirms with OK.
            using (var dialog = new VistaFolderBrowserDialog())
            {
                dialog.Reset();
                dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.Description = "資料庫表單目錄";
                DialogResult ret = dialog.ShowDialog(this);
                if (ret == DialogResult.OK)
                {
                    this.txtSavePath.Text = dialog.SelectedPath;
                }
            }
        }
        /// <summary>
        /// Fills the form from SystemSettings and the database. The settlement month is taken from
        /// the last settlement date. The window starts the day after the settlement day in that
        /// month and ends on the settlement day one month later.
        /// </summary>
        private void initial()
        {
            txtSavePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            txtACCOUNTID.Text = SystemSettings.SystemParameters.ImageProACCOUNTID;
            txtACCOUNTDATE.Text = SystemSettings.SystemParameters.ImageProACCOUNTDATE;
            txtACCOUNTLASTDATE.Text = SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE;
            txtAccountMonth.Text = DateTime.Parse(txtACCOUNTLASTDATE.Text).ToString("yyyy/MM");
            // Example: with settlement day 25 in month M, strTMP is M/25, so the start date
            // becomes M/26 and the end date (M+1)/25. If that day does not exist in the month,
            // DateTime.Parse throws, and nothing in initial() catches it.
            string strTMP = DateTime.Parse(txtAccountMonth.Text + "/" + SystemSettings.SystemParameters.ImageProACCOUNTDATE).ToString("yyyy/MM/dd");
            txtStartDate.Text = DateTime.Parse(strTMP).AddDays(1).ToString("yyyy/MM/dd");
            txtEndDate.Text = DateTime.Parse(strTMP).AddMonths(1).ToString("yyyy/MM/dd");
            // Passing the same date as start and end asks for today's count alone. The second call
            // then counts over the derived window.
            int sum = GlobalVar.sqlDataAccess.QueryZIPLOG_COUNT_SUM(DateTime.Now.ToString("yyyy/MM/dd"), DateTime.Now.ToString("yyyy/MM/dd"));
            txtACCOUNTSUMTODAY.Text = sum.ToString();
            sum = GlobalVar.sqlDataAccess.QueryZIPLOG_COUNT_SUM(txtStartDate.Text, txtEndDate.Text);
            txtACCOUNTSUM.Text = sum.ToString();
            try
            {
                // The prepaid balance is stored encrypted. An empty decrypted value is normalised
                // to "0" so the add handler can parse it as an integer.
                DataTable dt2 = GlobalVar.sqlDataAccess.QuerySETUP("imgpro_System", "ImageProPREPAIDREMAIN");
                if ((dt2 != null) && (dt2.Rows.Count > 0))
                {
                    if (GlobalVar.AesDecrypt(dt2.Rows[0]["DATA"].ToString()) == "")
                    {
                        SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = "0";
                     }
                 else
                    {
                        SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = GlobalVar.AesDecrypt(dt2.Rows[0]["DATA"].ToString());
                     }
                    txtPrePaidREMAIN.Text = SystemSettings.SystemParameters.ImageProPREPAIDREMAIN;

                }
                else
                {
                    // If the setting row is missing, the balance shows 0 and the user is warned.
                    // No value is written back to the database.
                    txtPrePaidREMAIN.Text = "0";
                    FlexibleMessageBox.Show("無此參數: ImageProPREPAIDREMAIN, 將無法執行預付加值作業");
                }
            }
            catch (Exception logex)
            {
                Program.TRACKEX(logex);
                txtPrePaidREMAIN.Text = "0";
            }
        }
        /// <summary>
        /// Writes a header row of quoted column names, then one line per row, separated by the
        /// configured FileDelimiter. Embedded quotes are doubled. A DBNull cell writes nothing,
        /// leaving two adjacent delimiters. An empty table only shows an error message. Any
        /// exception, including a null table, is only logged.
        /// </summary>
        private void TableToCSV(DataTable dt, string exportname)
        {
            try
            {
                DateTime startTime = DateTime.Now;
                if (dt.Rows.Count > 0)
                {
                    // The second argument opens the file in append mode. Two exports that get the
                    // same second-resolution name add to the same file.
                    StreamWriter sw = new StreamWriter(exportname, true);
                    int Count = dt.Columns.Count;
                    string DELI = SystemSettings.SystemParameters.FileDelimiter;
                    for (int k = 0; k < Count; k++)
                    {
                        sw.Write("\"" + dt.Columns[k] + "\"");
                        if (k < Count - 1)
                            sw.Write(DELI);
                    }
                    sw.Write(sw.NewLine);
                    foreach (DataRow rows in dt.Rows)
                    {
                        for (int k = 0; k < Count; k++)
                        {
                            if (!Convert.IsDBNull(rows[k]))
                                sw.Write("\"" + rows[k].ToString().Replace("\"", "\"\"") + "\"");
                            if (k < Count - 1)
                                sw.Write(DELI);
                        }
                        sw.Write(sw.NewLine);
                    }
                    sw.Close();
                    FlexibleMessageBox.Show("Server : " + SystemSettings.SystemParameters.SERVER + "\nExport to " + exportname + " is Done, " + "\n" +
                       "Take Time = " + DateTime.Now.Subtract(startTime).TotalSeconds.ToString() + " sec.");
                }
                else
                    FlexibleMessageBox.Show("[ERROR]CANNOT read the Table, " + "\n" + "Take Time = " + DateTime.Now.Subtract(startTime).TotalSeconds.ToString() + " sec.");
            }
            catch (Exception logex)
            {
                Program.TRACKEX(logex);
            }
        }

        private void btnEstimateToday_Click(object sender, EventArgs e)
        {
            // This button passes the end-date box as both bounds, so it counts only the window's
            // last day and does not use the current date.
            int sum = GlobalVar.sqlDataAccess.QueryZIPLOG_COUNT_SUM(txtEndDate.Text, txtEndDate.Text);
            txtACCOUNTSUMTODAY.Text = sum.ToString();
        }

        private void btnEstimate_Click(object sender, EventArgs e)
        {
            int sum = GlobalVar.sqlDataAccess.QueryZIPLOG_COUNT_SUM(txtStartDate.Text, txtEndDate.Text);
            txtACCOUNTSUM.Text = sum.ToString();
        }

        private void btnSUM_Click(object sender, EventArgs e)
        {
            try
            {
                int sum = 0;
                // Answering No leaves every value and the stored settlement date untouched.
                if (FlexibleMessageBox.Show("確定要進行嗎?\n" + "執行完，會改變最後的結算日" + "\n", GlobalVar.get_msg("月結決算作業"), MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                sum = GlobalVar.sqlDataAccess.QueryZIPLOG_COUNT_SUM(txtStartDate.Text, txtEndDate.Text);
                txtACCOUNTSUM.Text = sum.ToString();
                // The count is recomputed before the update, so the logged sum matches the dates
                // being settled. Only a successful update of ImageProACCOUNTLASTDATE moves the
                // displayed last date and adds the log record.
                if (GlobalVar.sqlDataAccess.UpdateSETUP("imgpro_System", "ImageProACCOUNTLASTDATE", txtEndDate.Text, "最後結算日"))
                {
                    txtACCOUNTLASTDATE.Text = txtEndDate.Text;
                    // txtACCOUNTLASTDATE has just been set to the end date, so the log records the
                    // new last settlement date, not the old one.
                    GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("IMAGEPRO", DateTime.Now.ToString("yyyyMMddHHmmss"), "結算月份是 " + txtAccountMonth.Text, txtACCOUNTSUM.Text, txtACCOUNTLASTDATE.Text);
                }
                else
                {
                    FlexibleMessageBox.Show("[ERROR]\n系統缺少參數 : ImageProACCOUNTLASTDATE, 無法做結算, 請檢查系統參數");
                }
            }
            catch (Exception logex)
            {
                Program.TRACKEX(logex);
            }

        }

        /// <summary>
        /// The calendar opens at the last settlement date. The picked day only chooses the month.
        /// The window is then rebuilt from that month with the same arithmetic as initial().
        /// </summary>
        private void btnAccountMonth_Click(object sender, EventArgs e)
        {
            CultureInfo enUs = new CultureInfo("en-US");
            using (CalendarForm

_calendarForm = new CalendarForm())
            {
                // Places the calendar 100 pixels left of the cursor so it opens near the clicked
                // button.
                _calendarForm.Location = new System.Drawing.Point(Cursor.Position.X - 100, Cursor.Position.Y);
                _calendarForm.SetDate(txtACCOUNTLASTDATE.Text);
                if (_calendarForm.ShowDialog() == DialogResult.OK)
                {
                    enUs.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                    txtAccountMonth.Text = DateTime.Parse(_calendarForm.GetRegisterDate()).ToString("yyyy/MM");
                    string strTMP = DateTime.Parse(txtAccountMonth.Text + "/" + SystemSettings.SystemParameters.ImageProACCOUNTDATE).ToString("yyyy/MM/dd");
                    txtStartDate.Text = DateTime.Parse(strTMP).AddDays(1).ToString("yyyy/MM/dd");
                    txtEndDate.Text = DateTime.Parse(strTMP).AddMonths(1).ToString("yyyy/MM/dd");
                }
            }
        }
        /// <summary>
        /// Opens the calendar at today and copies the picked date text directly into the end box,
        /// without reparsing it. Both the label button and the icon button use this handler.
        /// </summary>
        private void btnEndDate_Click(object sender, EventArgs e)
        {
            CultureInfo enUs = new CultureInfo("en-US");
            using (CalendarForm _calendarForm = new CalendarForm())
            {
                _calendarForm.Location = new System.Drawing.Point(Cursor.Position.X - 100, Cursor.Position.Y);
                _calendarForm.SetDate(DateTime.Now.ToString("yyyy/MM/dd", enUs));
                if (_calendarForm.ShowDialog() == DialogResult.OK)
                {
                    enUs.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                    txtEndDate.Text = _calendarForm.GetRegisterDate();
                }
            }
        }
        /// <summary>
        /// Same as the end-date picker, but fills the start box. This changes the window without
        /// touching the settlement month box.
        /// </summary>
        private void btnStartDate_Click(object sender, EventArgs e)
        {
            CultureInfo enUs = new CultureInfo("en-US");
            using (CalendarForm _calendarForm = new CalendarForm())
            {
                _calendarForm.Location = new System.Drawing.Point(Cursor.Position.X - 100, Cursor.Position.Y);
                _calendarForm.SetDate(DateTime.Now.ToString("yyyy/MM/dd", enUs));
                if (_calendarForm.ShowDialog() == DialogResult.OK)
                {
                    enUs.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
                    txtStartDate.Text = _calendarForm.GetRegisterDate();
                }
            }
        }
        /// <summary>
        /// Exports the unfiltered ZIPLOG rows for the window. The file name gets a
        /// second-resolution timestamp under the chosen folder.
        /// </summary>
        private void TableExport_Click(object sender, EventArgs e)
        {
            Program.TRACKA("TableExport_Click");
            //  Step 1. save Query Data to CSV file
            DataTable dt2 = GlobalVar.sqlDataAccess.QueryZIPLOG_Table(txtStartDate.Text, txtEndDate.Text);
            string PathName = txtSavePath.Text + "\\詳細月結清單_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            TableToCSV(dt2, PathName);
        }

        /// <summary>
        /// Same export, but the query gets the extra "IMAGEPRO" argument. The output goes to a
        /// differently prefixed file.
        /// </summary>
        private void btnSUMTable_Click(object sender, EventArgs e)
        {
            Program.TRACKA("btnSUMTable_Click");
            //  Step 1. save Query Data to CSV file
            DataTable dt2 = GlobalVar.sqlDataAccess.QueryZIPLOG_Table(txtStartDate.Text, txtEndDate.Text, "IMAGEPRO");
            string PathName = txtSavePath.Text + "\\總量月結清單_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            TableToCSV(dt2, PathName);
        }

        /// <summary>
        /// Adds the typed amount to the current balance. Example: a balance of 100 plus 50 gives
        /// 150, which is encrypted and stored. Non-integer input in the add box is ignored without
        /// a message.
        /// </summary>
        private void btnPrePaidADD_Click(object sender, EventArgs e)
        {
            try
            {
                int iTryTemp = 0;
                if (int.TryParse(txtPrePaidADD.Text, out iTryTemp))
                {
                    // The add box is checked with TryParse, but the balance box is read with
                    // int.Parse. A non-numeric or overflowing balance throws, and the catch block
                    // resets the shown balance to 0.
                    txtPrePaidREMAIN.Text = (int.Parse(txtPrePaidADD.Text) + int.Parse(txtPrePaidREMAIN.Text)).ToString();
                    // The in-memory setting changes before the database write. It keeps the new
                    // value even when UpdateSETUP returns false.
                    SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = txtPrePaidREMAIN.Text;
                    if (GlobalVar.sqlDataAccess.UpdateSETUP("imgpro_System", "ImageProPREPAIDREMAIN",
                        GlobalVar.AesEncrypt(txtPrePaidREMAIN.Text), "PrePaid Remain"))
                    {
                        GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("IMAGEPRO", DateTime.Now.ToString("yyyyMMddHHmmss"),
                            "預付加值 " + txtPrePaidADD.Text + "現值= " + txtPrePaidREMAIN.Text, "0", "btnPrePaidADD_Click");
                        FlexibleMessageBox.Show("加值成功, 現有剩餘值為 " + SystemSettings.SystemParameters.ImageProPREPAIDREMAIN, "預付作業");
                        // The add box is cleared only after a successful save, so a failed save
                        // keeps the typed amount for another try.
                        txtPrePaidADD.Text = "";
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[ERROR]\n系統缺少參數 : ImageProACCOUNTLASTDATE, 無法做結算, 請檢查系統參數");
                    }
                }
            }
            catch (Exception logex)
            {
                txtPrePaidREMAIN.Text = "0";
                Program.TRACKEX(logex);
            }
        }

        /// <summary>
        /// Saves whatever text is in the balance box as the new balance, without checking it is
        /// numeric. Unlike the add handler, the in-memory setting is updated only after the
        /// database write succeeds.
        /// </summary>
        private void btnPrePaidREMAIN_Click(object sender, EventArgs e)
        {
            try
            {
                if (GlobalVar.sqlDataAccess.UpdateSETUP("imgpro_System", "ImageProPREPAIDREMAIN",
                    GlobalVar.AesEncrypt(txtPrePaidREMAIN.Text), "PrePaid Remain"))
                {
                    SystemSettings.SystemParameters.ImageProPREPAIDREMAIN = txtPrePaidREMAIN.Text;
                    // The log entry records a count of "0", so balance changes stay apart from
                    // usage sums in the same log.
                    GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("IMAGEPRO", DateTime.Now.ToString("yyyyMMddHHmmss"),
                        "預付直接修改加值= " + txtPrePaidREMAIN.Text, "0", "btnPrePaidADD_Click");
                    FlexibleMessageBox.Show("加值成功, 現有儲值為 " + SystemSettings.SystemParameters.ImageProPREPAIDREMAIN, "預付作業");
                    txtPrePaidADD.Text = "";
                }
                else
                {
                    FlexibleMessageBox.Show("[ERROR]\n系統缺少參數 : ImageProACCOUNTLASTDATE, 無法做結算, 請檢查系統參數");
                }
            }
            catch (Exception logex)
            {
                // On any exception the displayed balance falls back to 0. The stored value is left
                // as it was before the failed call.
                txtPrePaidREMAIN.Text = "0";
                Program.TRACKEX(logex);
            }
        }
    }
}
