/*
 * Lets the user drag a box on the draw area and type into a RichTextBox placed over it; pressing
 * Enter turns the typed text into a DrawText object. OnMouseDown records the start in both image
 * and control coordinates and adds a 1×1 rectangle as a drag preview, which OnMouseMove stretches
 * and OnMouseUp deletes. OnMouseUp then creates the edit box, sizes its font from the drag height
 * and hooks txt_KeyPress. The fields startpoint, font_height and DA carry state from OnMouseUp to
 * that handler, so OnMouseUp must run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImagePro
{
    class ToolText : ToolObject
    {

        /// <summary>
        /// Start of the drag in image coordinates, where the committed text is anchored.
        /// </summary>
        private Point startpoint;
        /// <summary>
        /// Start of the drag in draw-area control coordinates, used to place and size the edit box.
        /// </summary>
        private Point start_e_location;
        /// <summary>
        /// Draw area captured in OnMouseUp, because txt_KeyPress only receives the text box as
        /// sender.
        /// </summary>
        private DrawArea DA;


        /// <summary>
        /// Flag values for the user32 mouse_event call; DoMouseClick combines the down and up flags
        /// into a single click.
        /// </summary>
        private const int MOUSEEVENTF_LEFTDOWN = 0x02;
        private const int MOUSEEVENTF_LEFTUP = 0x04;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x08;
        private const int MOUSEEVENTF_RIGHTUP = 0x10;
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo);

        /// <summary>
        /// Font size from the last accepted drag, reused by txt_KeyPress to size the committed
        /// text.
        /// </summary>
        int font_height = 10;

        public ToolText()
        {

            // Loads the tool cursor from a resource embedded alongside this type.
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Rectangle.cur");

        }




        /// <summary>
        /// Adds a DrawText with the given text, font and color at an image-space location, then
        /// applies the default cursor to the draw area.
        /// </summary>
        public void ToolText_Add_Text(DrawArea drawArea, string text, Point location, Font textFont, Color textColor)
        {
            Cursor = Cursors.Default;
            int layerIndex = drawArea.TheLayers.ActiveLayerIndex;
            AddNewObject(drawArea, new DrawText(location.X, location.Y, text, textColor, textFont));
            drawArea.Cursor = Cursor;
        }

        public override void Load_cursor()
        {
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // Get the start point, and project it back onto the image.
            startpoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            start_e_location = e.Location;



            // Drag preview: OnMouseMove stretches this rectangle, and OnMouseUp deletes it.
            AddNewObject(drawArea,
                new DrawRectangle(startpoint.X, startpoint.Y, 1, 1,
                                     Color.Yellow, Color.Black, true, drawArea.LineWidth));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {

            drawArea.Cursor = Cursor;
            int layerIndex = drawArea.TheLayers.ActiveLayerIndex;

            if (e.Button == MouseButtons.Left)
            {
                Point end1 = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                // Ask the last-added object to update one of its handles.
                drawArea.TheLayers[layerIndex].Graphics[0].MoveHandleTo(end1, 5);
                drawArea.Refresh();

                DrawObject Obj = drawArea.TheLayers[layerIndex].Graphics.GetLastAddedObject();

            }
        }


        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {

            Console.WriteLine("ToolText.cs OnMouseUp - Start to create a richtxt");

            int layerIndex = drawArea.TheLayers.ActiveLayerIndex;

            // Removes the drag preview before any other step, whichever button was released.
            drawArea.TheLayers[layerIndex].Graphics.DeleteLastAddedObject();


            if (e.Button == MouseButtons.Left)
            {
                // Get the end point, and project it back onto the image.
                Point end = drawArea.BackTrackMouse(new Point(e.X, e.Y));


                // Both sides must be at least 30 control pixels; for example, a 100×20 drag is
                // rejected.
                if (Math.Abs(e.Location.X - start_e_location.X) >= 30 && Math.Abs(e.Location.Y - start_e_location.Y) >= 30)
                {
                    RichTextBox richtxt = new RichTextBox();


                    // Control coordinates are used here because the box becomes a child of the
                    // draw area.
                    richtxt.Location = start_e_location;

                    richtxt.Width = Math.Abs(e.Location.X - start_e_location.X); //寬度
                    richtxt.Height = Math.Abs(e.Location.Y - start_e_location.Y); //高度
                    // The font is sized from the box height; an 80-pixel-high box gives (int)(80 /
                    // 1.6) = 50.
                    font_height = (int)(richtxt.Height / 1.6f);


                    if (font_height < 10) font_height = 10;


                    Font fo = new System.Drawing.Font("Times New Roman", font_height);
                    richtxt.Font = fo;










                    richtxt.Cursor = Cursors.IBeam;

                    richtxt.Show();

                    richtxt.SelectionStart = richtxt.Text.Length;
                    richtxt.Focus();
                    richtxt.Invalidate();

                   






                    drawArea.Controls.Add(richtxt);

                    // Enter commits the text and Escape discards it.
                    richtxt.KeyPress += new KeyPressEventHandler(txt_KeyPress);




                    DA = drawArea;

                    richtxt.AppendText("");
                    richtxt.Focus();


                }
                else
                {
                    // Shows a message when the box is too small; no edit box is created.
                    FlexibleMessageBox.Show(GlobalVar.get_msg("選擇字體太小，請框大一點"));


                }
            }


            base.OnMouseUp(drawArea, e);
            
            // Switches back to the Pointer tool after every use of this tool.
            drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            DoMouseClick(startpoint);




        }

        void txt_KeyPress(Object sender, KeyPressEventArgs e)
        {


            if (e.KeyChar == (char)(Keys.Enter))
            {


                // Divides by the zoom to convert to image scale; with font_height 50 and Zoom 2,
                // the size is (int)(50 * 1.3 / 2) = 32.
                Font newfont = new Font(SystemFonts.DefaultFont.Name, (int)(font_height * 1.3 / DA.Zoom) );


                // Empty text adds nothing, but the box is still closed below.
                if (((RichTextBox)sender).Text != null && ((RichTextBox)sender).Text != "")
                {
                    ToolText_Add_Text(DA,((RichTextBox)sender).Text , startpoint,newfont,Color.Yellow);
                    
                    // Records the last committed text and its anchor point.
                    GlobalVar.tooltext_txt = ((RichTextBox)sender).Text;

                    GlobalVar.tooltext_txt_location = startpoint;
                }


                ((RichTextBox)sender).KeyPress -= new KeyPressEventHandler(txt_KeyPress);

                ((RichTextBox)sender).Dispose();


                DoMouseClick(startpoint);

            }

            // Escape closes the box without adding any text.
            if (e.KeyChar == (char)(Keys.Escape))
            {


                ((RichTextBox)sender).KeyPress -= new KeyPressEventHandler(txt_KeyPress);

                ((RichTextBox)sender).Dispose();

                DoMouseClick(startpoint);

            }

            



        }





        /// <summary>
        /// Builds a TextBox with fixed colors, text, name and font, without adding it to any
        /// control.
        /// </summary>
        public void CreateTextbox()
        {
            TextBox txt1 = new TextBox();


            //Assign the BackColor property of the TextBox.
            txt1.BackColor = System.Drawing.Color.Red;
            //Assign the ForeColor property of the TextBox.
            txt1.ForeColor = System.Drawing.Color.Blue;
            // Set the Text property of the TextBox.
            txt1.Text = "I am Dynamic TextBox";
            //Assign the textbox its Name property.
            txt1.Name = "DynamicTextBox";
            //Set the Font and its size for the TextBox text.
            txt1.Font = new Font("Georgia", 16f);

         
        }


        /// <summary>
        /// Sends a left-button press and release through mouse_event in one call.
        /// </summary>
        public void DoMouseClick(System.Drawing.Point point)
        {
            //Call the imported function with the given point
            uint X = (uint)point.X;
            uint Y = (uint)point.Y;
            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, X, Y, 0, 0);
        }


    }
}
