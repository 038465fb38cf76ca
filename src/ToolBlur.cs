/*
 * Blurs a rectangular region of the layer's image that the user draws. A press adds a 1x1
 * DrawRectangle, and left-button drags move its handle 5. The release runs Blur_Operation and then
 * returns the DrawArea to the pointer tool. Blur_Operation maps the selected rectangle into the
 * coordinates of the layer's DrawImage and removes the rectangle. It then adds a DrawBlur, placed
 * where the rectangle was, holding a blurred copy of that part of the image. Blur_Image does the
 * cropping and blurring by shrinking, filtering and enlarging.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageBlurFilter;

namespace ImagePro
{
    /// <summary>
    /// 模糊化Blur工具
    /// </summary>
    /// ///
    internal class ToolBlur : ToolObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolBlur() { this.Cursor = new Cursor(this.GetType(), "Rectangle.cur"); }

        /// <summary>
        /// OnMouseDown - start drawing rectangle
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            this.Cursor = new Cursor(GetType(), "Rectangle.cur");
            Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            // The rectangle starts as 1x1 at the converted point and uses the DrawArea's current
            // line and fill settings; the drag then sizes it.
            ToolObject.AddNewObject(drawArea, new DrawRectangle(p.X, p.Y, 1, 1, drawArea.LineColor, drawArea.FillColor, drawArea.DrawFilled, drawArea.LineWidth));
        }

        /// <summary>
        /// OnMouseMove - draw rectangle
        /// </summary>
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            this.Cursor = new Cursor(GetType(), "Rectangle.cur");
            drawArea.Cursor = this.Cursor;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                    Console.WriteLine(string.Format("ToolBlur-OnMouseMove, e.X={0}, e.Y={1}", e.X, e.Y));
                    int index = drawArea.TheLayers.ActiveLayerIndex;
                    // Treats the object at index 0 of the active layer as the new rectangle and
                    // drags its handle 5 to the pointer.
                    drawArea.TheLayers[index].Graphics[0].MoveHandleTo(p, 5);
                    drawArea.Refresh();
                }
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("ToolBlur.cs - OnMouseMove Exception :" + ex.ToString());
            }
        }
        /// <summary>
        /// OnMouseUp - blur the selected area
        /// </summary>
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            try
            {
                // Blur_Operation catches and logs its own errors, so the base handler and the
                // switch to the pointer tool still run if it fails.
                Blur_Operation(drawArea);

                base.OnMouseUp(drawArea, e);
                drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "OnMouseUp");
            }
        }

        private void Blur_Operation(DrawArea drawArea)
        {
            try
            {
                int index = drawArea.TheLayers.ActiveLayerIndex;
                // The selection is cast to DrawRectangle to read its bounds; any other selected
                // type throws, and the catch below logs it.
                DrawObject o = drawArea.TheLayers[index].Graphics.GetSelected();
                int selectedIndex = drawArea.TheLayers[index].Graphics.GetSelectedIndex();
                Console.WriteLine("tsbBlur_Click - o=" + o.ToString() + ", ID=" + o.ID.ToString() + ", index=" + selectedIndex.ToString());
                Console.WriteLine("tsbBlur_Click - o=" + o.ToString() + ", index=" + selectedIndex.ToString());
                Rectangle crop_rect = ((DrawRectangle)drawArea.TheLayers[index].Graphics[selectedIndex]).Rectangle;
                // The layer's DrawImage is found by its type name and its image is copied, so the
                // blur reads from the copy rather than from the displayed image.
                int image_index = drawArea.TheLayers[index].Graphics.SelectObjectName("ImagePro.DrawImage");
                Console.WriteLine("tsbBlur_Click - image_index=" + image_index.ToString());
                Bitmap image = new Bitmap((Image)(((DrawImage)drawArea.TheLayers[index].Graphics[image_index]).TheImage));
                // Converts the rectangle from drawing coordinates to image pixels by subtracting
                // the image origin and adding the pan divided by zoom. For example, crop X 120,
                // origin X 20, pan X 50 and zoom 2 give 100 + 25 = 125.
                int x = crop_rect.X - drawArea.Originalpoint.X + (int)(drawArea.OriginalPanX / drawArea.Zoom);
                int top = crop_rect.Y - drawArea.Originalpoint.Y + (int)(drawArea.OriginalPanY / drawArea.Zoom);

                Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + drawArea.Originalpoint.ToString());

                // The rectangle is deleted before the blurred object is added, so only the
                // DrawBlur remains in its place.
                drawArea.TheLayers[index].Graphics.DeleteIndex(selectedIndex);
                if (o.ToString() == "ImagePro.DrawRectangle")
                {
                    // Strength 50 is used both for the blur and as the transparence of the new
                    // DrawBlur; 50 * 0.01 gives a Morphvalue of 0.5.
                    Bitmap result = new Bitmap((Image)Blur_Image(image, x, top, crop_rect.Width, crop_rect.Height, 50));
                    GlobalVar._transparence = 50;
                    o.Morphvalue = GlobalVar._transparence * 0.01f;
                    // The blurred bitmap is placed at the rectangle's drawing position, not at the
                    // converted image position.
                    this.ToolBlur_add_bitmap(drawArea, result, new Point(crop_rect.X, crop_rect.Y), 0, GlobalVar._transparence);

                    Console.WriteLine("result.width = " + result.Width.ToString() + ", height = " + result.Height.ToString()
                                             + ",newX=" + x.ToString() + ", newY=" + top.ToString());
                }
                image.Dispose();
                GC.Collect(); //強制要求資源回收
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Blur_Operation");
            }


        }

        /// <summary>
        /// 影像模糊化
        /// </summary>
        public static Bitmap Blur_Image(Image source, int x, int y, int width, int height, int _transparence)
        {
            // Crop a working image from the background image that the user
            // has selected as a callout background.
            var inputRect = new Rectangle(x, y, width, height);
            // The requested region of the source is copied one-to-one into a bitmap the size of
            // that region.
            Bitmap workingBmp = new Bitmap(inputRect.Width, inputRect.Height);
            try
            {
                using (var gWorking = Graphics.FromImage(workingBmp))
                {
                    gWorking.DrawImage(source, new Rectangle(0, 0, workingBmp.Width, workingBmp.Height), inputRect, GraphicsUnit.Pixel);
                }

                //先縮小, 再放大的做法, 目的為加速模糊化
                int sizehalf = ((_transparence > GlobalVar.Blur_WeightIndex) ? (_transparence / GlobalVar.Blur_WeightIndex) : 1);
                // sizehalf is _transparence divided by the weight index when _transparence is
                // larger, and 1 otherwise. If the weight index is 10, strength 50 gives 5, so a
                // 200x100 region is shrunk to 40x20, blurred with a 3x3 Gaussian kernel and
                // stretched back to 200x100. This spreads the blur wider than the kernel alone
                // would.
                Bitmap newSmallImg = new Bitmap(workingBmp, new Size(width/sizehalf, height/sizehalf));

                var blurType = ExtBitmap.BlurType.GaussianBlur3x3;
                newSmallImg = ExtBitmap.ImageBlurFilter(newSmallImg, blurType);

                Bitmap newImg = new Bitmap(newSmallImg, new Size(width, height));
                workingBmp.Dispose();
                newSmallImg.Dispose();
                return newImg;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Blur_Image");
            }
            // On any failure the exception is logged and null is returned.
            return null;

        }

        //add action_shape for affine/similirity  transform
        public void ToolBlur_add_bitmap(DrawArea drawArea, Bitmap bitmap, Point location, int action_shape, int transparence)
        {
            try
            {
                this.Cursor = Cursors.Default;
                Console.WriteLine("ToolBlur_add_bitmap: location=" + location.ToString() + ", bitmap.Width =" + bitmap.Width.ToString() + ", Height=" + bitmap.Height.ToString());
                int index = drawArea.TheLayers.ActiveLayerIndex;
                // The DrawBlur is built with the bitmap and transparence. TheImage of index 0 is
                // then replaced with a clone of the same bitmap.
                AddNewObject(drawArea, new DrawBlur(location.X, location.Y, bitmap, transparence), false, action_shape);
                ((DrawBlur)drawArea.TheLayers[index].Graphics[0]).TheImage = (Bitmap)bitmap.Clone();
                drawArea.Cursor = this.Cursor;
                GC.Collect(); //強制要求資源回收
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "ToolBlur_add_bitmap");
            }


        }
    }
}
