/*
 * Magnifier tool: the user drags out an ellipse, and on release the selected rectangle or ellipse
 * is replaced by a DrawMagnifier. The magnifier is built from a copy of the layer's image, the
 * shape's region, an origin corrected for panning and the last used zoom. Mouse down creates a 1×1
 * ellipse, mouse move drags handle 5, and mouse up builds the magnifier and returns the area to
 * the Pointer tool. Crop_Eliipse and Magnifier_Image cut an elliptical region and produce a
 * centred zoomed view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImagePro
{
    class ToolMagnifier : ToolObject
    {
        public ToolMagnifier()
        {
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Ellipse.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Ellipse.cur");
            Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            if (drawArea.CurrentPen == null) {
                // With no current pen, the ellipse uses explicit line color and width; otherwise
                // the area's pen type supplies the stroke.
                DrawEllipse drawEllipse = new DrawEllipse(p.X, p.Y, 1, 1, drawArea.LineColor, drawArea.FillColor, drawArea.DrawFilled, drawArea.LineWidth);
                AddNewObject(drawArea, drawEllipse);
            }
            else {
                DrawEllipse drawEllipse = new DrawEllipse(p.X, p.Y, 1, 1, drawArea.PenType, drawArea.FillColor, drawArea.DrawFilled);
                AddNewObject(drawArea, drawEllipse);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            Console.WriteLine(string.Format("1 ToolMagnifier-OnMouseMove, e.X={0}, e.Y={1}",e.X, e.Y));
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Ellipse.cur");
            drawArea.Cursor = Cursor;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                    Console.WriteLine(string.Format("2 ToolMagnifier-OnMouseMove, p={0}", p.ToString()));

                    int layer = drawArea.TheLayers.ActiveLayerIndex;
                    // Each left-button move drags handle 5 of the layer's first graphic to the
                    // pointer and redraws.
                    drawArea.TheLayers[layer].Graphics[0].MoveHandleTo(p, 5);
                    drawArea.Refresh();
                }
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("ToolMagnifier.cs - OnMouseMove Exception :" + ex.ToString());
                return;
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            try
            {
                
                Rectangle crop_rect;
                int layer = drawArea.TheLayers.ActiveLayerIndex;
                DrawObject o = drawArea.TheLayers[layer].Graphics.GetSelected();
                // The index comes from a lookup by type name, not from o itself; the rectangle
                // read and the object deleted below are the ones at that index.
                int index = drawArea.TheLayers[layer].Graphics.SelectObjectName(o.ToString());
                Console.WriteLine("Magnifier OnMouseUp - o=" + o.ToString() + ", ID=" + o.ID + ", index=" + index);
                if (o.ToString() == "ImagePro.DrawRectangle" || o.ToString() == "ImagePro.DrawEllipse")
                {
                    crop_rect = ((DrawRectangle)drawArea.TheLayers[layer].Graphics[index]).Rectangle;
                    int image_index = drawArea.TheLayers[layer].Graphics.SelectObjectName("ImagePro.DrawImage");
                    Console.WriteLine("Magnifier OnMouseUp - image_index=" + image_index);
                    // new Bitmap(Image) makes a separate copy of the layer image, which this
                    // method disposes once the magnifier has been added.
                    Bitmap source = new Bitmap(((DrawImage)drawArea.TheLayers[layer].Graphics[image_index]).TheImage);  // 原始圖
                    Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + drawArea.Originalpoint.ToString());
                    drawArea.TheLayers[layer].Graphics.DeleteIndex(index);
                    float last_magnifier_zoom = GlobalVar.last_magnifier_zoom;
                    Point ori_point = drawArea.Originalpoint;
                    // Pan is divided by Zoom before subtracting: Originalpoint (100, 50), pan (40,
                    // 10) and Zoom 2 give (80, 45).
                    ori_point.X -= (int)(drawArea.OriginalPanX / drawArea.Zoom);
                    ori_point.Y -= (int)(drawArea.OriginalPanY / drawArea.Zoom);
                    ToolMagnifier_add_bitmap(drawArea, source, ori_point, crop_rect, 1, last_magnifier_zoom);
                    source.Dispose();
                    GC.Collect();
                }
                base.OnMouseUp(drawArea, e);
                drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
            }
            catch (Exception ex)
            {
                // On failure the tool stays active instead of returning to Pointer.
                Program.TRACKEX(ex);
                return;
            }
        }

        public Bitmap Crop_Eliipse(Bitmap source, int circleUpperLeftX, int circleUpperLeftY, int circleDiameterX, int circleDiameterY)
        {
            try {
                // The rectangle is first copied at its own size into target, so target pixel (0,
                // 0) is the rectangle's upper-left corner.
                var cropRect = new Rectangle(circleUpperLeftX, circleUpperLeftY, circleDiameterX, circleDiameterY);
                var target = new Bitmap(cropRect.Width, cropRect.Height);
                using (var g = Graphics.FromImage(target)) {
                    g.DrawImage(source, new Rectangle(0, 0, target.Width, target.Height),
                        cropRect,
                        GraphicsUnit.Pixel);
                }

                var circle = new Bitmap(circleDiameterX, circleDiameterY);
                var brush = new TextureBrush(target);
                using (var g = Graphics.FromImage(circle)) {
                    // The texture brush tiles target from (0, 0), so filling the ellipse copies
                    // the matching pixels and leaves the corners of the new bitmap unpainted.
                    g.FillEllipse(brush, 0, 0, circleDiameterX, circleDiameterY);
                }
                brush.Dispose();
                GC.Collect();
                return circle;
            }
            catch (Exception ex) {
                Program.TRACKEX(ex);
            }
            // Any exception is logged and yields null.
            return null;
        }

        public static Bitmap Magnifier_Image(Image source, int x, int y, int width, int height, float zoom)
        {
            try {
                // The source rectangle keeps its size but shifts by width/(2·zoom), and it is
                // drawn at zoom times its size into a target of the original size, so only the
                // middle shows. For example, x 10, width 100 and zoom 2 give a source starting at
                // 35, scaled to 200 wide. Of that, source 35 to 85 fits, centred on 60 like the
                // region 10 to 110.
                RectangleF cropRect_new = new RectangleF(x + (width / (zoom * 2)), y + (height / (zoom * 2)), width, height);
                Bitmap target = new Bitmap((int)cropRect_new.Width, (int)cropRect_new.Height);
                using (var g = Graphics.FromImage(target)) {
                    g.DrawImage(source, new RectangleF(0, 0, cropRect_new.Width * zoom, cropRect_new.Height * zoom),
                        cropRect_new,
                        GraphicsUnit.Pixel);
                }
                return target;
            }
            catch (Exception ex) {
                Program.TRACKEX(ex);
            }
            return null;
        }

        public void ToolMagnifier_add_bitmap(DrawArea drawArea, Bitmap source, Point ori_point, Rectangle crop_rect, int action_shape, float zoom)
        {
            try {
                // The default cursor is set here and copied to the area after the magnifier is
                // added.
                this.Cursor = Cursors.Default;
                Console.WriteLine("ToolMagnifier_add_bitmap: crop_rect=" + crop_rect.ToString() + ", action_shape=" + ((DrawObject.Action_Shape)action_shape).ToString() + ", zoom=" + zoom.ToString());
                DrawMagnifier drawMagnifier = new DrawMagnifier(crop_rect, source, ori_point, action_shape, zoom);
                AddNewObject(drawArea, drawMagnifier);
                drawArea.Cursor = Cursor;
            }
            catch (Exception ex) {
                Program.TRACKEX(ex);
            }
        }
    }
}
