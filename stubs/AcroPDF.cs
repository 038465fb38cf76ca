// Stands in for Adobe Acrobat's ActiveX control (AcroPDFLib.IAcroAXDocShim and AxAcroPDFLib.AxAcroPDF).
// Acrobat is a host program these machines lack: the control records the file it is given and shows
// its path as text.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AcroPDFLib
{
    public interface IAcroAXDocShim
    {
        string src { get; set; }
        bool LoadFile(string fileName);
    }
}

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control, ISupportInitialize, AcroPDFLib.IAcroAXDocShim
    {
        private string file = "";

        public AxHost.State OcxState { get; set; }
        public bool ShowToolbar { get; private set; }
        public string View { get; private set; } = "";
        public string LayoutMode { get; private set; } = "";
        public string PageMode { get; private set; } = "";

        public void BeginInit() { }
        public void EndInit() { }

        public object GetOcx() { return this; }

        public string src
        {
            get { return file; }
            set { LoadFile(value); }
        }

        public bool LoadFile(string fileName)
        {
            file = fileName ?? "";
            Text = file;
            Invalidate();
            return System.IO.File.Exists(file);
        }

        public void setShowToolbar(bool on) { ShowToolbar = on; }
        public void setView(string viewMode) { View = viewMode; }
        public void setLayoutMode(string layoutMode) { LayoutMode = layoutMode; }
        public void setPageMode(string pageMode) { PageMode = pageMode; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "PDF: " + file, Font, ClientRectangle, ForeColor,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
