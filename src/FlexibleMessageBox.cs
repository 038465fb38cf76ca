using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// A message box that shows long text in full: short text goes to MessageBox.Show, long text
    /// (many lines or characters) to a resizable form with a read-only, scrolling text box.
    /// </summary>
    public static class FlexibleMessageBox
    {
        /// <summary>
        /// Text of at most 600 characters and 15 lines goes to the standard MessageBox; longer text
        /// goes to the scrolling form.
        /// </summary>
        private const int MaxShortLength = 600;
        private const int MaxShortLines = 15;

        public static DialogResult Show(string text)
        {
            return Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Null text or caption becomes empty so the length check and split cannot fail.
            text = text ?? "";
            caption = caption ?? "";
            Console.WriteLine("FlexibleMessageBox.Show - " + caption + " : " + text);
            // Counts '\n' plus one: "a\nb" is 2 lines, and a trailing newline adds one more.
            int lines = text.Split('\n').Length;
            if (text.Length <= MaxShortLength && lines <= MaxShortLines)
            {
                return owner == null ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                                     : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
            }
            // The form is disposed once ShowDialog returns, after its result has been taken.
            using (Form form = BuildForm(text, caption, buttons, defaultButton))
            {
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }

        private static Form BuildForm(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            Form form = new Form();
            form.Text = caption;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Size = new Size(700, 500);
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;

            TextBox txt = new TextBox();
            txt.Multiline = true;
            txt.ReadOnly = true;
            txt.ScrollBars = ScrollBars.Both;
            txt.WordWrap = false;
            txt.Dock = DockStyle.Fill;
            txt.Font = new Font(FontFamily.GenericMonospace, 10f);
            // CRLF is first collapsed so both lone and paired newlines end up as one CRLF, which
            // the multiline TextBox needs to break lines.
            txt.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Leaves the caret at the start with nothing selected.
            txt.Select(0, 0);

            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Bottom;
            pnl.FlowDirection = FlowDirection.RightToLeft;
            pnl.Height = 40;

            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: results = new[] { DialogResult.OK }; break;
            }
            int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            // With right-to-left flow, adding in reverse leaves the buttons in results order from
            // left to right.
            for (int i = results.Length - 1; i >= 0; i--)   // right to left
            {
                Button btn = new Button();
                btn.Text = results[i].ToString();
                btn.DialogResult = results[i];
                pnl.Controls.Add(btn);
                // The default index is clamped, so Button3 with OK only picks OK.
                if (i == Math.Min(defaultIndex, results.Length - 1)) form.AcceptButton = btn;
                // A single button also serves as cancel, so Escape closes an OK-only form.
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1) form.CancelButton = btn;
            }

            // The filling text box is added before the bottom panel so the panel keeps its strip
            // and the text box takes the rest.
            form.Controls.Add(txt);
            form.Controls.Add(pnl);
            // Focus starts on the default button rather than on the text box.
            form.Shown += (s, e) => ((Button)form.AcceptButton).Focus();
            return form;
        }
    }
}
