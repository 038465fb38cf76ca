/*
 * Places bitmap objects on the active layer of a DrawArea, either through the mouse or from code.
 * A press creates an empty DrawBitmap at the pointer. A left-button drag moves one of its handles.
 * On release the user picks an image file, which is assigned to that object. The add methods load
 * a file or take a given bitmap, build a DrawBitmap and add it through the ToolObject base; file
 * images are first reoriented by FixImageOrientation. Every step after an add works on index 0 of
 * the active layer's graphics list and treats it as the object just added.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// ToolBitmap is a DrawTool which allows to draw by a bitmap within the DrawArea.
    /// </summary>
    /// 
    internal class ToolBitmap : ToolObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolBitmap() { this.Cursor = new Cursor(this.GetType(), "Rectangle.cur"); }
        /// <summary>
        /// OnMouseDown - start drawing bitmap
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // BackTrackMouse converts the control-space mouse position into drawing coordinates
            // before the object is created there.
            Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            AddNewObject(drawArea, new DrawBitmap(p.X, p.Y));
        }
        /// <summary>
        /// OnMouseMove - move bitmap object
        /// </summary>
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            // The tool cursor is reapplied on every move, including moves with no button held.
            drawArea.Cursor = this.Cursor;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                    Console.WriteLine(string.Format("ToolBitmap-OnMouseMove, e.X={0}, e.Y={1}", e.X, e.Y));
                    int index = drawArea.TheLayers.ActiveLayerIndex;
                    // Drags handle 5 of the object at index 0 of the active layer to the converted
                    // point; that object is treated as the bitmap created in OnMouseDown.
                    drawArea.TheLayers[index].Graphics[0].MoveHandleTo(p, 5);
                    drawArea.Refresh();
                }
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("ToolBitmap.cs - OnMouseMove Exception :" + ex.ToString());
            }
        }
        /// <summary>
        /// OnMouseUp - finish drawing bitmap
        /// </summary>
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // The file prompt runs on every mouse release of this tool, so each press-drag-release
            // ends with a dialog. The dialog is disposed after either branch.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select an Image to insert into map";

            dlg.Filter = "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|Bitmap (*.bmp)|*.bmp|Fireworks (*.png)|*.png|GIF (*.gif)|*.gif|Icon (*.ico)|*.ico|All files|*.*";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            int index = drawArea.TheLayers.ActiveLayerIndex;
            // On OK the chosen file becomes TheImage of the object at index 0. On cancel the
            // object gets no image and only a log line is written.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ((DrawBitmap)drawArea.TheLayers[index].Graphics[0]).TheImage = (Bitmap)ImageFast.FromFile(dlg.FileName);
                Console.WriteLine("OnMouseUp: drawArea : Left= {0}, Top= {1}, Width= {2}, Height= {3}", drawArea.Left, drawArea.Top, drawArea.Width, drawArea.Height);
                Console.WriteLine("OnMouseUp: TheImage : Width= {0}, Height= {1}", ((DrawBitmap)drawArea.TheLayers[index].Graphics[0]).TheImage.Width, ((DrawBitmap)drawArea.TheLayers[index].Graphics[0]).TheImage.Height);
                
                // Dump has its own try block, so a failure there shows a message but still lets
                // the dialog be disposed and base.OnMouseUp run.
                try
                {
                    ((DrawBitmap)drawArea.TheLayers[index].Graphics[0]).Dump();
                }
                catch (Exception ex)
                {
                    FlexibleMessageBox.Show("OnMouseUp -- Dump() Exception : " + ex.Message);
                }



            }
            else
            {
                Console.WriteLine("ToolBitmap.cs - OnMouseUp =========================================\n");
            }
            dlg.Dispose();
            base.OnMouseUp(drawArea, e);
        }
        public void ToolBitmap_add_File(DrawArea drawArea, string FileName)
        {
            Image image;
            // The decoded image is reoriented and then copied into a new Bitmap, so the using
            // block can release the loaded image while the copy stays usable.
            using (Image img = FixImageOrientation(ImageFast.FromFile(FileName)))
            {
                image = new Bitmap(img);
            }
            Console.WriteLine("ToolBitmap_add_File: name=" + FileName + ", drawArea.Originalpoint=" + drawArea.Originalpoint.ToString() + ", Width=" + image.Width.ToString() + ", Height=" + image.Height.ToString());

            Point p1 = new Point(0, 0);
            Point p2 = new Point(drawArea.Width, drawArea.Height);

            // Centres the image in the DrawArea using integer division. For an 800x600 area and a
            // 200x100 image, p1 is (300,250) and p2 is (500,350); an image larger than the area
            // gives a negative p1.
            p1.X = (drawArea.Width - image.Width) / 2;
            p1.Y = (drawArea.Height - image.Height) / 2;
            p2.Y = (drawArea.Height + image.Height) / 2;
            p2.X = (drawArea.Width + image.Width) / 2;

            int index = drawArea.TheLayers.ActiveLayerIndex;
            // A clone goes to the DrawBitmap, so disposing image afterwards does not affect the
            // bitmap the object holds.
            base.AddNewObject(drawArea, new DrawBitmap(p1.X, p1.Y, (Bitmap)image.Clone()), false, 0);
            drawArea.TheLayers[index].Graphics[0].Zoom_self = 1.0f; //預設放大倍率為1倍
            image.Dispose();
            GC.Collect(); //強制要求資源回收
        }

        //"link" parameter opens the image directly
        public void ToolBitmap_add_File(DrawArea drawArea, string FileName, bool link)
        {
            // Same steps as the overload above, except that link is passed to the DrawBitmap
            // constructor.
            Image image;
            using (Image img = FixImageOrientation(ImageFast.FromFile(FileName)))
            {
                image = new Bitmap(img);
            }
            Console.WriteLine("ToolBitmap_add_File: name=" + FileName + ", drawArea.Originalpoint=" + drawArea.Originalpoint.ToString() + ", Width=" + image.Width.ToString() + ", Height=" + image.Height.ToString());
            Point p1 = new Point(0, 0);
            Point p2 = new Point(drawArea.Width, drawArea.Height);

            p1.X = (drawArea.Width - image.Width) / 2;
            p1.Y = (drawArea.Height - image.Height) / 2;
            p2.Y = (drawArea.Height + image.Height) / 2;
            p2.X = (drawArea.Width + image.Width) / 2;

            int index = drawArea.TheLayers.ActiveLayerIndex;
            base.AddNewObject(drawArea, new DrawBitmap(p1.X, p1.Y, (Bitmap)image.Clone(), link), false, 0);
            drawArea.TheLayers[index].Graphics[0].Zoom_self = 1.0f; //預設放大倍率為1倍
            image.Dispose();
            GC.Collect(); //強制要求資源回收
        }

        public void ToolBitmap_add_bitmap(DrawArea drawArea, Bitmap bitmap, Point location)
        {
            // The tool cursor is set to the default here and applied to the DrawArea at the end.
            this.Cursor = Cursors.Default;
            Console.WriteLine("ToolBitmap_add_bitmap: location=" + location.ToString() + ", bitmap.Width =" + bitmap.Width.ToString() + ", Height=" + bitmap.Height.ToString());
            int index = drawArea.TheLayers.ActiveLayerIndex;
            // The caller's bitmap goes to the constructor. A clone of it is then assigned as
            // TheImage of index 0, and after that the caller's bitmap is disposed.
            AddNewObject(drawArea, new DrawBitmap(location.X, location.Y, bitmap));
            ((DrawBitmap)drawArea.TheLayers[index].Graphics[0]).TheImage = (Bitmap)bitmap.Clone();
            drawArea.Cursor = this.Cursor;
            bitmap.Dispose();
            GC.Collect(); //強制要求資源回收
        }

        //add action_shape for affine/similirity  transform
        public void ToolBitmap_add_bitmap(DrawArea drawArea, Bitmap bitmap, Point location, int action_shape)
        {
            this.Cursor = Cursors.Default;

            Console.WriteLine("ToolBitmap_add_bitmap: location=" + location.ToString() + ", bitmap.Width =" + bitmap.Width.ToString() + ", Height=" + bitmap.Height.ToString());
            int index = drawArea.TheLayers.ActiveLayerIndex;
            // Same as the overload above, but passes action_shape to AddNewObject and does not
            // dispose the caller's bitmap.
            AddNewObject(drawArea, new DrawBitmap(location.X, location.Y, bitmap), false, action_shape);
            ((DrawBitmap)drawArea.TheLayers[index].Graphics[0]).TheImage = (Bitmap)bitmap.Clone();
            drawArea.Cursor = this.Cursor;
        }

        /// <summary>
        /// Rotates or flips the image in place to match its EXIF orientation tag and returns the
        /// same instance. An image without the tag is returned unchanged.
        /// </summary>
        private Image FixImageOrientation(Image srce)
        {
            //依EXIF方向資訊旋轉影像
            if (!srce.PropertyIdList.Contains(0x0112))
            {
                Console.WriteLine("FixImageOrientation - the " + srce + " image contains no ExifOrientationId, use  the original image");
                return srce;
            }
            System.Drawing.Imaging.PropertyItem pi = srce.GetPropertyItem(0x0112);
            // Reads the first two bytes of the tag value as a 16-bit integer.
            int value = BitConverter.ToInt16(pi.Value, 0);//get our property value

            // The stored tag is rewritten to 1 before the pixels are turned, so the returned image
            // no longer asks for any further rotation.
            pi.Value = BitConverter.GetBytes((UInt16)1);//simplify
            srce.SetPropertyItem(pi);//apply our simplified script

            // Values 1 to 8 map to the matching RotateFlip; for example, a value of 6 applies
            // Rotate90FlipNone, which turns the image 90 degrees clockwise. Any other value leaves
            // the pixels as they are.
            switch (value)
            {
                case 1:
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);//do nothing    
                    break;
                case 2:
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;
                case 3:
                    srce.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 4:
                    srce.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
                case 5:
                    srce.RotateFlip(RotateFlipType.Rotate90FlipX);
                    break;
                case 6:
                    srce.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 7:
                    srce.RotateFlip(RotateFlipType.Rotate270FlipX);
                    break;
                case 8:
                    srce.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                default: //由於系統內部有進行影像處理上色(ex: ConvertMakeTransparent)，需拿掉EXIF資料，否正會導致影像不正常

                    srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
            }
            return srce;


        }


    }
}
