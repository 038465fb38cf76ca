/*
 * Places an image file as a stamp inside a rectangle dragged by the user. Mouse down records the
 * start point and turns on the drawing area's outline rectangle. Mouse move updates that outline
 * from the start point to the pointer. Mouse up hides the outline, asks for an image file and adds
 * it as a DrawStamp sized to the dragged area. Whatever the outcome, the area then returns to the
 * pointer tool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    class ToolStamp : ToolObject
    {
        /// <summary>
        /// Drag corners in drawing coordinates, set on mouse down and mouse move and read again
        /// when the stamp is sized.
        /// </summary>
        private Point startpoint;
        private Point endpoint;
        private Point start_e_location;
        public ToolStamp()
        {
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }
        public override void Load_cursor()
        {
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            startpoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            start_e_location = e.Location;
            drawArea.DrawNetRectangle = true;
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            endpoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // This runs on every move, with or without a pressed button, so the outline follows
            // the pointer from the last recorded start point.
            drawArea.NetRectangle = DrawRectangle.GetNormalizedRectangle(startpoint, endpoint);
        }


        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            Console.WriteLine("ToolStamp.cs OnMouseUp - Start to create a ToolStamp object");
            // The outline is hidden before the file dialog opens, so it stays hidden even if the
            // dialog is cancelled or an exception is caught below.
            drawArea.DrawNetRectangle = false;
            try
            {
                using (System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog())
                {
                    openFileDlg.Filter = "Image Files(*.PNG;*.BMP;*.JPG;*.JPEG;*.GIF)|*.PNG;*.BMP;*.JPG;*.JPEG; *.GIF|All files (*.*)|*.*";
                    openFileDlg.InitialDirectory = SystemSettings.PhotoManagements.DefaultWaterMarkPath;
                    if (openFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        System.DateTime starttime = System.DateTime.Now;
                        ToolStamp_add_File(drawArea, openFileDlg.FileName);
                        Console.WriteLine("ToolStamp need = " + System.DateTime.Now.Subtract(starttime).TotalSeconds.ToString());
                    }
                }
            }
            catch (Exception str_e)
            {
                FlexibleMessageBox.Show("ToolStamp.cs - OnMouseUp, Exception: " + str_e.ToString());
            }
            drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            ToolPointer.reset_SelectionMode();
        }
        public void ToolStamp_add_File(DrawArea drawArea, string FileName)
        {
            System.Drawing.Image image1 = System.Drawing.Image.FromFile(FileName);
            System.Console.WriteLine("ToolStamp_add_File: name=" + FileName + ", drawArea.Originalpoint=" + drawArea.Originalpoint.ToString() + ", Width=" + image1.Width.ToString() + ", Height=" + image1.Height.ToString());
            // The position comes from the normalized outline, while the size is the absolute
            // corner difference. For example, start (50,40) and end (10,20) give width 40 and
            // height 20.
            System.Drawing.Point location = new System.Drawing.Point(drawArea.NetRectangle.X, drawArea.NetRectangle.Y);
            int num = drawArea.TheLayers.ActiveLayerIndex;
            AddNewObject(drawArea, new DrawStamp(location.X, location.Y, Math.Abs(endpoint.X - startpoint.X), Math.Abs(endpoint.Y - startpoint.Y), (Bitmap)image1.Clone()));
            ((DrawStamp)drawArea.TheLayers[num].Graphics[0]).TheImage = (Bitmap)image1.Clone();

            drawArea.TheLayers[num].Graphics[0].Zoom_self = 1;

            // Image.FromFile keeps the file locked until the image is disposed. The stamp only
            // holds clones, so the original can be released here.
            image1.Dispose();
            GC.Collect();
        }
    }
}
