using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// A small date picker: SetDate presets it ("yyyy/MM/dd"), OK or a double-click on a day
    /// closes it with DialogResult.OK, and GetRegisterDate gives the picked day as "yyyy/MM/dd".
    /// </summary>
    public class CalendarForm : Form
    {
        private MonthCalendar monthCalendar1;
        private Button btnOK;
        private Button btnCancel;

        public CalendarForm()
        {
            this.Text = GlobalVar.get_msg("選擇日期");
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            monthCalendar1 = new MonthCalendar();
            // With one day per selection, SelectionStart is exactly the day GetRegisterDate
            // returns.
            monthCalendar1.MaxSelectionCount = 1;
            monthCalendar1.Location = new Point(8, 8);
            // MonthCalendar raises DateSelected when the user picks a day with the mouse. Setting
            // DialogResult on a modal form closes it, so one pick ends the dialog with OK.
            monthCalendar1.DateSelected += (s, e) => { this.DialogResult = DialogResult.OK; };

            btnOK = new Button();
            btnOK.Text = GlobalVar.get_msg("確定");
            btnOK.DialogResult = DialogResult.OK;
            btnCancel = new Button();
            btnCancel.Text = GlobalVar.get_msg("取消");
            btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(monthCalendar1);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            // Layout runs in the constructor and again on Load, so the buttons and client size
            // follow the calendar's size when the form appears.
            this.Load += (s, e) => LayoutControls();
            LayoutControls();
        }

        private void LayoutControls()
        {
            Size cal = monthCalendar1.Size;
            btnOK.Location = new Point(8, cal.Height + 16);
            // OK is flush with the calendar's left edge and Cancel with its right edge.
            btnCancel.Location = new Point(8 + cal.Width - btnCancel.Width, cal.Height + 16);
            // Margins are 8 px. Width is cal + 8 + 8. Height is cal + 8 top + 8 gap + button + 8
            // bottom, hence +24. Example: a 227x162 calendar with 23 px buttons gives 243x209.
            this.ClientSize = new Size(cal.Width + 16, cal.Height + btnOK.Height + 24);
        }

        /// <summary>Presets the calendar; a text that is not a date leaves today.</summary>
        public void SetDate(string date)
        {
            DateTime d;
            // The fixed formats are tried with the invariant culture, then TryParse with the
            // current culture. Null, empty or unparsable text falls back to today.
            if (!String.IsNullOrEmpty(date) &&
                (DateTime.TryParseExact(date, new[] { "yyyy/MM/dd", "yyyy/M/d", "yyyyMMdd", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ||
                 DateTime.TryParse(date, out d)))
            {
                monthCalendar1.SetDate(d);
            }
            else
            {
                monthCalendar1.SetDate(DateTime.Today);
            }
        }

        /// <summary>The picked day as "yyyy/MM/dd".</summary>
        public string GetRegisterDate()
        {
            // The invariant culture keeps "/" as the separator whatever the machine's date
            // settings are.
            return monthCalendar1.SelectionStart.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }
    }
}
