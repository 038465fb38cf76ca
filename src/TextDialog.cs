/*
 * Dialog where the user writes a text string, picks a font and color, and chooses marker phrases
 * from two linked lists filled from the database. On load it sets the font dialog options and
 * fills the category list. Selecting a category loads its items into the second list, and
 * double-clicking an item appends it to the text box. OK copies the text box into TheText and
 * Clear empties it. Callers read TheText, TheFont and TheColor after ShowDialog returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    public partial class TextDialog : Form
    {
        /// <summary>
        /// Result string read by callers; Load resets it to empty, OK copies the text box into it
        /// and Clear empties it again.
        /// </summary>
        private string _text;
        /// <summary>
        /// Font and color handed to callers; Load sets them to 72-point bold Cambria and yellow,
        /// and the font dialog replaces both only when it returns OK.
        /// </summary>
        private Font _font;
        private Color _color;       

        public TextDialog()
        {
            InitializeComponent();
        }

        public string TheText
        {
            get { return _text; }
            set { _text = value; }
        }

        public Font TheFont
        {
            get { return _font; }
            set { _font = value; }
        }

        public Color TheColor
        {
            get { return _color; }
            set { _color = value; }
        }   

        /// <summary>
        /// Limits the font dialog to sizes 4 through 500 points, shows its color picker and effects
        /// but no Apply button, resets the results, then fills the category list.
        /// </summary>
        private void TextDialog_Load(object sender, EventArgs e)
        {
            Program.TRACKS(this.Name + "_Load START");
            dlgFont.AllowSimulations = true;
            dlgFont.AllowVectorFonts = true;
            dlgFont.AllowVerticalFonts = true;
            dlgFont.MaxSize = 500;
            dlgFont.MinSize = 4;
            dlgFont.ShowApply = false;
            dlgFont.ShowColor = true;
            dlgFont.ShowEffects = true;

            _color = Color.Yellow;
            _font = txtTheText.Font;
            _text = "";

            _font = new Font(new FontFamily("Cambria"), 72, FontStyle.Bold);
           
            GetEnrollments();
        }

        /// <summary>
        /// Rebuilds the category list from QueryID_MARK, with each row's first column as the item
        /// text and the remaining columns as subitems in order. Selecting item 0 raises
        /// SelectedIndexChanged, which loads that category's contents; an empty table only clears
        /// this list.
        /// </summary>
        private void GetEnrollments()
        {
            ArrowClass.Items.Clear();
            DataTable LGAList = GlobalVar.sqlDataAccess.QueryID_MARK();
            foreach (DataRow LGAitem in LGAList.Rows)
            {
                ListViewItem item = new ListViewItem(LGAitem[0].ToString());
                for (int i = 1; i < LGAList.Columns.Count; i++)
                {
                    item.SubItems.Add(LGAitem[i].ToString());
                }
                ArrowClass.Items.Add(item);
            }
            if (ArrowClass.Items.Count > 0)
            {
                ArrowClass.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Replaces the contents list with the rows QueryMarkItems returns for the given id, laid
        /// out the same way; double-clicking one of these items feeds the text box.
        /// </summary>
        private void GetEnrollmentDetails(string enrollmentID)
        {
            ArrowContent.Items.Clear();
            DataTable EnrollmentDetails = GlobalVar.sqlDataAccess.QueryMarkItems(enrollmentID);
            foreach (DataRow enrollmentDetail in EnrollmentDetails.Rows)
            {
                ListViewItem item = new ListViewItem(enrollmentDetail[0].ToString());
                for (int i = 1; i < EnrollmentDetails.Columns.Count; i++)
                {
                    item.SubItems.Add(enrollmentDetail[i].ToString());
                }
                ArrowContent.Items.Add(item);
            }
        }

        /// <summary>
        /// Opens the font dialog from the same 72-point bold Cambria and yellow every time, so an
        /// earlier pick is not shown again; cancelling keeps the current font and color.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            dlgFont.Font = new Font(new FontFamily("Cambria"), 72, FontStyle.Bold);
            dlgFont.Color = Color.Yellow;             
            if (dlgFont.ShowDialog() == DialogResult.OK)
            {
                _font = dlgFont.Font;
                _color = dlgFont.Color;               
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _text = txtTheText.Text;
        }

        /// <summary>
        /// Uses the second column (subitem 1) of the first selected category as the id, so each
        /// QueryID_MARK row needs at least two columns. When the selection is cleared during a
        /// change, the count check skips that event.
        /// </summary>
        private void ArrowClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ArrowClass.SelectedItems.Count > 0)
            {
                ListView.SelectedListViewItemCollection lstItems = ArrowClass.SelectedItems;
                GetEnrollmentDetails(lstItems[0].SubItems[1].Text);
            }
        }

        private void AddItemToListView()
        {
            ArrowClass.Items.Add(string.Empty).BeginEdit();
        }

        private void ArrowClass_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ArrowClass.Items.Add(string.Empty).BeginEdit();
        }

        /// <summary>
        /// This button also closes the dialog with DialogResult.OK, so the caller sees OK with an
        /// empty TheText, and ToolArrowText then adds no text object.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            _text = "";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void ArrowContent_DoubleClick(object sender, EventArgs e)
        {
            if (ArrowContent.SelectedItems.Count > 0)
            {
                ListView.SelectedListViewItemCollection lstItems = ArrowContent.SelectedItems;

                // Items are joined with a slash: starting from empty, double-clicking A and then B
                // gives "A/B". A box holding only spaces gets no slash before the first item.
                if (txtTheText.Text.Trim() == "")
                {
                    txtTheText.Text = txtTheText.Text + lstItems[0].SubItems[0].Text;
                }
                else
                {
                    txtTheText.Text = txtTheText.Text + "/" + lstItems[0].SubItems[0].Text;
                }
            }
        }
    }
}
