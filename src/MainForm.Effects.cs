/*
 * Pushes effect settings into selected drawing objects and rebuilds blur and mosaic objects from
 * the image on the same layer. Morph_redrawX writes a morph value into the selected objects and
 * repaints. Blur_redraw and Mosaic_redraw follow one path: take the selected object on the active
 * area's active layer, find the image object on that layer, copy its bitmap, and map the selection
 * rectangle into image coordinates by undoing the origin, pan and zoom. They then apply the
 * effect, optionally mask it to an ellipse, and store the result. The static helpers do the bitmap
 * cropping these steps need.
 */
using ImagePro;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using Ookii.Dialogs;

namespace ImagePro
{
    public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Sets Morphvalue and marks Dirty on every selected object, then refreshes. With ZoomAll
        /// this covers the first Math.Abs(map_type) areas, otherwise only the active one. Any
        /// exception is shown in a message box instead of propagating.
        /// </summary>
        private void Morph_redrawX(float _morphvalue)
        {
            Program.TRACKA("Morph_redrawX");
            try
            {
                // Repaints and lets pending window messages run before the timer starts, so the
                // logged time covers only the update loop and the refreshes.
                this.Refresh();
                Application.DoEvents();
                System.DateTime t1 = System.DateTime.Now;
                // The active area's layer index is reused for every area in the ZoomAll loop, so
                // each of those areas must have at least that many layers.
                int layerIndex = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
                if (ZoomAll)
                {
                    // The sign of map_type is ignored: -4 and 4 both update areas 0 to 3.
                    for (int map_index = 0; map_index < Math.Abs(map_type); map_index++)
                    {
                        int selection_count = Drawarea_List[map_index].TheLayers[layerIndex].Graphics.SelectionCount;
                        for (int i = 0; i < selection_count; i++)
                        {
                            Drawarea_List[map_index].TheLayers[layerIndex].Graphics.GetSelectedObject(i).Morphvalue = _morphvalue;
                            Drawarea_List[map_index].TheLayers[layerIndex].Graphics.GetSelectedObject(i).Dirty = true;
                        }
                        Drawarea_List[map_index].Refresh();
                    }
                }
                else
                {
                    int selection_count = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.SelectionCount;
                    for (int i = 0; i < selection_count; i++)
                    {
                        Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.GetSelectedObject(i).Morphvalue = _morphvalue;
                        Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.GetSelectedObject(i).Dirty = true;
                    }
                    Drawarea_List[active_form_no - 1].Refresh();
                }
                Console.WriteLine("******** MainForm.cs - Morph_redrawX(" + _morphvalue.ToString() + ") need = " + System.DateTime.Now.Subtract(t1).TotalSeconds.ToString());
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("[ERROR]Morph_redrawX(), _morphvalue=" + _morphvalue.ToString() + ", Exception: " + ex.ToString());
            }
        }

		/// <summary>
		/// Rebuilds a selected DrawBlur object from the current image pixels. The old object is
		/// deleted and the new bitmap is handed to ToolBlur_add_bitmap together with the shape flag
		/// and the strength.
		/// </summary>
		private void Blur_redraw()
		{
			ToolBlur TBlur = new ToolBlur();
			int layerIndex = Drawarea_List[active_form_no-1].TheLayers.ActiveLayerIndex;
			// With nothing selected there is nothing to rebuild, so the method returns early.
			DrawObject o = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.GetSelected();
			if(o == null) 
			{
				Console.WriteLine("Blur/Mosaic/Morph function cannot get the object, ignore and return");
				return ;
			}
            Console.WriteLine("Blur_redraw - o=" + o.ToString() + ", ID=" + o.ID.ToString());
            int index = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.GetSelectedIndex();
			Console.WriteLine("Blur_redraw - o=" + o.ToString() + ", ID=" + o.ID.ToString() +", index=" + index.ToString());

            // The type is matched through ToString, so this relies on it returning the full type
            // name. Any other selected object type leaves the drawing unchanged.
            if (o.ToString()=="ImagePro.DrawBlur")
			{
				Console.WriteLine("Blur_redraw - o=" + o.ToString() + ", index=" +index.ToString());
				// The layer's image object is looked up by type name, and the cast below assumes
				// the returned index really holds a DrawImage.
				int image_index = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.SelectObjectName("ImagePro.DrawImage");
				Console.WriteLine("Blur_redraw() - image_index=" + image_index.ToString());
				// Works on a copy, so the layer's own image is never changed or disposed here.
				Bitmap bmpImage = new Bitmap(((DrawImage)Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics[image_index]).TheImage);
				Rectangle crop_rect = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics[index].GetRectangle();
                // The crop region of (X, Y) also need to take account of the panning and the zoom ratio
                int newX = crop_rect.X - Drawarea_List[active_form_no - 1].Originalpoint.X + (int)(Drawarea_List[active_form_no - 1].OriginalPanX / Drawarea_List[active_form_no - 1].Zoom);
				// Example: crop Y 150, Originalpoint.Y 50, OriginalPanY 40, Zoom 2 gives 150 - 50
				// + 20 = 120. The int cast truncates the pan term.
				int newY = crop_rect.Y - Drawarea_List[active_form_no - 1].Originalpoint.Y + (int)(Drawarea_List[active_form_no - 1].OriginalPanY / Drawarea_List[active_form_no - 1].Zoom);
                
				Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + Drawarea_List[active_form_no - 1].Originalpoint.ToString());
				Bitmap image = Crop_Rectangle(bmpImage,newX,newY,crop_rect.Width,crop_rect.Height);
				// The old blur object is removed before the replacement is added, so index must
				// not be used on this layer afterwards.
				Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.DeleteIndex(index);
				Console.WriteLine("Blur_redraw() - Blur_Image, _transparence = " + _transparence.ToString());

                var stopWatch = System.Diagnostics.Stopwatch.StartNew();
                // Strength is a percentage scaled to a fraction, for example _transparence 50
                // gives a Morphvalue of 0.5.
                o.Morphvalue = (float)GlobalVar._transparence * 0.01f;
                Bitmap result;
                // Action_shape 0 keeps a rectangular result. Any other value masks it to an
                // ellipse, and the 0 or 1 passed on tells ToolBlur_add_bitmap which shape it
                // received.
                if (o.Action_shape == 0)
                {
                    result = new Bitmap(ToolBlur.Blur_Image(bmpImage, newX, newY, crop_rect.Width, crop_rect.Height, (int)_transparence));
                    TBlur.ToolBlur_add_bitmap(Drawarea_List[active_form_no - 1], result, new Point(crop_rect.X, crop_rect.Y), 0, GlobalVar._transparence);
                }
                else
                {
                    Bitmap org_rectangle = new Bitmap(ToolBlur.Blur_Image(bmpImage, newX, newY, crop_rect.Width, crop_rect.Height, (int)_transparence));
                    // Cropping at (0,0) with the full size keeps the blurred pixels inside the
                    // inscribed ellipse and leaves the corners transparent.
                    result = new Bitmap(Crop_Eliipse(org_rectangle, 0, 0, crop_rect.Width, crop_rect.Height));
                    org_rectangle.Dispose();
                    TBlur.ToolBlur_add_bitmap(Drawarea_List[active_form_no - 1], result, new Point(crop_rect.X, crop_rect.Y), 1, GlobalVar._transparence);
                }
                Console.WriteLine("Finished in: {" + stopWatch.ElapsedMilliseconds.ToString() + "}ms");

                Console.WriteLine("result.width = " + result.Width.ToString() + ", height = " + result.Height.ToString() + ",newX=" + newX.ToString() + ", newY=" + newY.ToString());
                image.Dispose();
				bmpImage.Dispose();
				result.Dispose();
                // Forces a collection so the large temporary bitmaps are released right away.
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Same coordinate mapping as Blur_redraw, but it runs only while the mosaic tool button is
        /// checked. The effect works on the cropped region, and the existing DrawMosaic keeps its
        /// index and receives the new bitmap.
        /// </summary>
        private void Mosaic_redraw()
        {
            ToolMosaic TMosaic = new ToolMosaic();
            int layerIndex = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;
            DrawObject o = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.GetSelected();
            if (o == null)
            {
                Console.WriteLine("Blur/Mosaic/Morph function cannot get the object, ignore and return");
                return;
            }

            int index = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.GetSelectedIndex();
            if (o.ToString() == "ImagePro.DrawMosaic" && tsbMosaic.Checked)
            {
                int image_index = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics.SelectObjectName("ImagePro.DrawImage");
                Console.WriteLine("Mosaic() - image_index=" + image_index.ToString());
                Bitmap bmpImage = new Bitmap(((DrawImage)Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics[image_index]).TheImage);
                Rectangle crop_rect = Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics[index].GetRectangle();
                // The crop region of (X, Y) also need to take account of the panning and the zoom ratio
                int newX = crop_rect.X - Drawarea_List[active_form_no - 1].Originalpoint.X + (int)(Drawarea_List[active_form_no - 1].OriginalPanX / Drawarea_List[active_form_no - 1].Zoom);
                int newY = crop_rect.Y - Drawarea_List[active_form_no - 1].Originalpoint.Y + (int)(Drawarea_List[active_form_no - 1].OriginalPanY / Drawarea_List[active_form_no - 1].Zoom);
                
                Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + Drawarea_List[active_form_no - 1].Originalpoint.ToString());
                Bitmap image = Crop_Rectangle(bmpImage, newX, newY, crop_rect.Width, crop_rect.Height);

                Console.WriteLine("Mosaic_redraw() - AdjustToMosaic, _transparence = " + _transparence.ToString());
                Bitmap result;
                if (o.Action_shape == 0)
                {
                    // AdjustToMosaic gets the already cropped region at crop_rect's size, so the
                    // result lines up with the object's rectangle.
                    result = new Bitmap(ToolMosaic.AdjustToMosaic(image, _transparence));
                }
                else
                {
                    Bitmap mosaic_rectangle = new Bitmap(ToolMosaic.AdjustToMosaic(image, _transparence));
                    result = new Bitmap(Crop_Eliipse(mosaic_rectangle, 0, 0, crop_rect.Width, crop_rect.Height));
                    mosaic_rectangle.Dispose();
                }
                Console.WriteLine("result.width = " + result.Width.ToString() + ", height = " + result.Height.ToString() + ",newX=" + newX.ToString() + ", newY=" + newY.ToString());
                o.Morphvalue = (float)_transparence * 0.01f;
                // Keeps the object selected so it can be adjusted again.
                o.Selected = true;
                ((DrawMosaic)Drawarea_List[active_form_no - 1].TheLayers[layerIndex].Graphics[index]).Image = (Bitmap)result.Clone();
                // The object holds a clone, so disposing result below does not touch the stored
                // image.
                image.Dispose();
                bmpImage.Dispose();
                result.Dispose();
            }
        }

        /// <summary>
        /// Copies the given source region into a new bitmap of width by height. Parts of the region
        /// that fall outside the source stay transparent, and a zero width or height makes the
        /// Bitmap constructor throw. Example: (120,120,80,60) yields an 80x60 copy of those pixels.
        /// </summary>
        public static Bitmap Crop_Rectangle(Image source, int x, int y, int width, int height)
		{
			Rectangle cropRect = new Rectangle(x, y, width, height);
			Bitmap target = new Bitmap(cropRect.Width, cropRect.Height);

			using (Graphics g = Graphics.FromImage(target))
			{
				g.DrawImage(source, new Rectangle(0, 0, target.Width, target.Height),
					cropRect,
					GraphicsUnit.Pixel);
			}

			return target;
		}

		/// <summary>
		/// Copies the rectangle into target1, then paints it through a texture brush into an
		/// ellipse filling target2. The brush tiles from (0,0), so pixels stay aligned and
		/// everything outside the ellipse stays transparent.
		/// </summary>
		public static Bitmap Crop_Eliipse(Bitmap source, int circleUpperLeftX, int circleUpperLeftY, int circleDiameterX, int circleDiameterY)
		{
			Rectangle cropRect = new Rectangle(circleUpperLeftX, circleUpperLeftY, circleDiameterX, circleDiameterY);
			Bitmap target1 = new Bitmap(cropRect.Width, cropRect.Height);
			using (Graphics g = Graphics.FromImage(target1))
			{
				g.DrawImage(source, new Rectangle(0, 0, target1.Width, target1.Height),
					cropRect,
					GraphicsUnit.Pixel);
			}
			Bitmap target2 = new Bitmap(circleDiameterX, circleDiameterY);
			TextureBrush brush = new TextureBrush(target1); //有材質的顏色在背景
			using (Graphics g2 = Graphics.FromImage(target2))
			{
				g2.FillEllipse(brush, 0, 0, circleDiameterX, circleDiameterY);
			}
			brush.Dispose();
			GC.Collect();
			return target2;
		}

		/// <summary>
		/// The source window is shifted right and down by size/(2*zoom) and then drawn zoom times
		/// larger into a target that keeps the unscaled size, so only its top-left part shows.
		/// Example: x 100, width 200, zoom 2 gives source X 150 to 350 drawn over 0 to 400, and the
		/// target keeps source X 150 to 250 at twice the size.
		/// </summary>
		public static Bitmap Magnifier_Image(Image source, int x, int y, int width, int height, float zoom)
		{
			RectangleF cropRect = new RectangleF((float)(x + width / (zoom*2)), (float)(y + height / (zoom*2)), width, height);
			Bitmap target = new Bitmap((int)cropRect.Width, (int)cropRect.Height);
			using (Graphics g = Graphics.FromImage(target))
			{
				g.DrawImage(source, new RectangleF(0, 0, (float)(cropRect.Width * zoom), (float)(cropRect.Height * zoom)),
					cropRect,
					GraphicsUnit.Pixel);
			}
			return target;
		}
	}
}
