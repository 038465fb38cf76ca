/*
 * A form hosting the PDF ActiveX control that maximizes on load; load_pdffile sets viewing options
 * and then opens the file.
 */
using System;
using System.Windows.Forms;

namespace ImagePro
{
    public partial class pdfdemoform : Form
    {
        public pdfdemoform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Options are set before LoadFile; the toolbar ends up shown.
        /// </summary>
        public void load_pdffile(string filename)
        {

            this.axAcroPDF1.setShowToolbar(false);
            this.axAcroPDF1.setView("FitH");
            this.axAcroPDF1.setShowToolbar(true);
            this.axAcroPDF1.setLayoutMode("SinglePage");
            this.axAcroPDF1.setPageMode("bookmarks");
            this.axAcroPDF1.AsAcroPDF().LoadFile(filename);
        }

        private void pdfdemoform_Load(object sender, EventArgs e)
        {

            // Maximizing here overrides the designer's fixed 284 by 262 client size.
            this.WindowState = FormWindowState.Maximized;
        }
    }

}
