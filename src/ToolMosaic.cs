/*
 * Lets the user drag out a box on the active layer and fills it with a pixelated copy of the
 * layer's image. Mouse down adds a DrawMosaic holding a placeholder bitmap and records the press
 * point. Each left-button move resizes that object around the drag centre. Mouse up crops the box
 * out of the layer's DrawImage, pixelates it with AdjustToMosaic, passes it through
 * MainForm.Crop_Eliipse and stores the result on the object; the base class then normalizes it.
 * The startPoint field and GlobalVar._transparence carry state between these steps, so down, move
 * and up must come in that order.
 */
namespace ImagePro;

using System;
using System.Drawing;
using System.Windows.Forms;

internal class ToolMosaic : ToolObject {
  /// <summary>
  /// Press position in raw control coordinates, not back-tracked, because OnMouseMove compares it
  /// with raw mouse positions.
  /// </summary>
  Point startPoint;

  public ToolMosaic() {
    Cursor = new Cursor(GetType(), "Ellipse.cur");
  }

  public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) {
    Cursor = new Cursor(GetType(), "Ellipse.cur");

    startPoint = new Point(e.X, e.Y);
    Point point = drawArea.BackTrackMouse(new Point(e.X, e.Y));
    // Placeholder image only; Mosaic_Operation replaces it on mouse up.
    var memoryImage = new Bitmap(1, 1);

    // Added unlocked, so AddNewObject makes it the selected object, which is how Mosaic_Operation
    // finds it again with GetSelected. Transparence 50 and action shape 1 are fixed here.
    AddNewObject(drawArea, new DrawMosaic(point.X, point.Y, memoryImage, 50), false, 1);
  }

  public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e) {
    Console.WriteLine($"\r\n1 ToolMosaic-OnMouseMove, e.X={e.X}, e.Y={e.Y}");
    Cursor = new Cursor(GetType(), "Ellipse.cur");
    drawArea.Cursor = Cursor;
    try {
      if (e.Button == MouseButtons.Left) {
        // Mosaic_Operation turns the box by current_rotation, square to the screen: its centre is
        // the drag's centre mapped through the pane, its size the drag's size at the pane's zoom.
        Point point = drawArea.BackTrackMouse(new Point((startPoint.X + e.X) / 2, (startPoint.Y + e.Y) / 2));
        Console.WriteLine($"ToolMosaic-OnMouseMove, e.X={e.X}, e.Y={e.Y}");
        // Example: press at (100,100) and move to (160,140) at Zoom 2. The centre (130,120) is
        // back-tracked, and the box is 30 by 20, starting 15 left and 10 above the back-tracked
        // point.
        int width = (int)(Math.Abs(e.X - startPoint.X) / drawArea.Zoom);
        int height = (int)(Math.Abs(e.Y - startPoint.Y) / drawArea.Zoom);

        int index = drawArea.TheLayers.ActiveLayerIndex;
        // Graphics[0] is taken as the object added on mouse down.
        ((DrawMosaic)drawArea.TheLayers[index].Graphics[0]).Rectangle = new Rectangle(point.X - width / 2, point.Y - height / 2, width, height);
        drawArea.Refresh();
      }
    } catch (Exception ex) {
      FlexibleMessageBox.Show("ToolMosaic.cs - OnMouseMove Exception :" + ex.ToString());
    }
  }

  public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e) {
    try {
      // Runs before base.OnMouseUp, so the image is built from the box left by the last move; only
      // after that is the object normalized and the capture released.
      Mosaic_Operation(drawArea, 50);

      base.OnMouseUp(drawArea, e);
    } catch (Exception ex) {
      Program.TRACKEX(ex);
    }
  }

  private void Mosaic_Operation(DrawArea drawArea, int _transparence) {
    // Any exception in these steps goes to Program.TRACKEX and leaves the mosaic with the image it
    // already had, which on a fresh drag is the 1x1 placeholder.
    try {
      GlobalVar._transparence = _transparence;

      int index = drawArea.TheLayers.ActiveLayerIndex;
      // The selected object is the one added on mouse down. It receives Morphvalue and Rotation,
      // while the bitmaps go to Graphics[0].
      DrawObject o = drawArea.TheLayers[index].Graphics.GetSelected();
      int mosaic_index = drawArea.TheLayers[index].Graphics.GetSelectedIndex();
      Console.WriteLine($"tsbMosaic_Click - o={o}, ID={o.ID}, index={mosaic_index}");

      Console.WriteLine($"Mosaic_Operation - o={o}, index={mosaic_index}");
      var crop_rect = ((DrawMosaic)drawArea.TheLayers[index].Graphics[mosaic_index]).Rectangle;

      int image_index = drawArea.TheLayers[index].Graphics.SelectObjectName("ImagePro.DrawImage");
      Console.WriteLine($"Mosaic_Operation - image_index={image_index}");
      // Cropping works on this copy, so the layer's own image is not touched; the copy is disposed
      // at the end.
      var memoryImage = new Bitmap(((DrawImage)drawArea.TheLayers[index].Graphics[image_index]).TheImage);

      // Moves the box from draw-area coordinates into the copied image by removing Originalpoint
      // and adding the pan divided by zoom. For example, X 200, Originalpoint.X 50, OriginalPanX
      // 40 and Zoom 2 give 170.
      int newX = crop_rect.X - drawArea.Originalpoint.X + (int)(drawArea.OriginalPanX / drawArea.Zoom); //	minX
      int newY = crop_rect.Y - drawArea.Originalpoint.Y + (int)(drawArea.OriginalPanY / drawArea.Zoom); //	minY

      Console.WriteLine("crop_rect = " + crop_rect.ToString() + ",Originalpoint = " + drawArea.Originalpoint.ToString() + ",PanX=" + drawArea.OriginalPanX.ToString() + ", PanY =" + drawArea.OriginalPanY.ToString());

      Bitmap crop_image = MainForm.Crop_Rectangle(memoryImage, newX, newY, crop_rect.Width, crop_rect.Height);

      Console.WriteLine("Mosaic_Operation - AdjustToMosaic, _transparence = " + GlobalVar._transparence.ToString());
      var example = new Bitmap(AdjustToMosaic(crop_image, GlobalVar._transparence));

      example = new Bitmap(MainForm.Crop_Eliipse(example, 0, 0, crop_rect.Width, crop_rect.Height));

      // With the fixed 50 this is 0.5. The two clones below give Image and TheImage separate
      // bitmaps, so changing or disposing one leaves the other intact.
      o.Morphvalue = GlobalVar._transparence * 0.01f;

      ((DrawMosaic)drawArea.TheLayers[index].Graphics[0]).Image = (Bitmap)example.Clone();
      ((DrawMosaic)drawArea.TheLayers[index].Graphics[0]).TheImage = (Bitmap)example.Clone();

      o.Rotation = GlobalVar.current_rotation;

      Console.WriteLine("result.width = " + example.Width.ToString() + ", height = " + example.Height.ToString() + ",newX=" + newX.ToString() + ", newY=" + newY.ToString());

      crop_image.Dispose();
      memoryImage.Dispose();
      GC.Collect();
    } catch (Exception ex) {
      Program.TRACKEX(ex);
    }
  }

  /// <summary>
  /// Pixelates by shrinking the image to a third of its size, averaging each effectWidth-square
  /// block of the small copy into one flat colour, and stretching the result back to the input
  /// size. Each visible tile is therefore about three times effectWidth pixels wide. effectWidth is
  /// first divided by GlobalVar.Mosaic_WeightIndex and kept at 1 or more.
  /// </summary>
  public static Bitmap AdjustToMosaic(Bitmap bitmap, int effectWidth) {
    try {
      effectWidth /= GlobalVar.Mosaic_WeightIndex;
      if (effectWidth < 1)
        effectWidth = 1;

      DateTime dt1 = DateTime.Now;

      // An input under 3 pixels in either dimension gives a zero size here, the Bitmap constructor
      // throws, and the catch returns the input bitmap unchanged.
      var temp_bitmap = new Bitmap(bitmap, new Size(bitmap.Width / 3, bitmap.Height / 3));

      for (int y = 0; y < temp_bitmap.Height; y += effectWidth) {
        for (int x = 0; x < temp_bitmap.Width; x += effectWidth) {
          int count = 0;
          int red = 0;
          int green = 0;
          int blue = 0;

          // Edge blocks are clipped to the image, so count is always at least 1. On a 100x50 copy
          // with blocks of 8, the last column of blocks covers pixels 96 to 99, only 4 wide.
          for (int x1 = x; (x1 < x + effectWidth) && (x1 < temp_bitmap.Width); x1++) {
            for (int y1 = y; (y1 < y + effectWidth) && (y1 < temp_bitmap.Height); y1++) {
              Color color_1 = temp_bitmap.GetPixel(x1, y1);
              red += color_1.R;
              green += color_1.G;
              blue += color_1.B;
              count++;
            }
          }

          red /= count;
          green /= count;
          blue /= count;

          for (int x1 = x; (x1 < x + effectWidth) && (x1 < temp_bitmap.Width); x1++) {
            for (int y1 = y; (y1 < y + effectWidth) && (y1 < temp_bitmap.Height); y1++) {
              var mosaic_color = Color.FromArgb(red, green, blue);
              temp_bitmap.SetPixel(x1, y1, mosaic_color);
            }
          }
        }
      }
      Console.WriteLine("AdjustToMosaic need = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString());

      // Returns a new bitmap at the input size; the caller's bitmap is not disposed here.
      bitmap = new Bitmap(temp_bitmap, bitmap.Size);

      temp_bitmap.Dispose();

      return bitmap;
    } catch (Exception ex) {
      Program.TRACKEX(ex);
    }
    return bitmap;
  }

  /// <summary>
  /// Adds a ready-made bitmap as a new unlocked DrawMosaic at location, skipping the drag steps,
  /// and gives Graphics[0] its own clone of the bitmap as TheImage.
  /// </summary>
  public void ToolMosaic_add_bitmap(DrawArea drawArea, Bitmap bitmap, Point location, int action_shape, int transparence) {
    try {
      Cursor = Cursors.Default;

      Console.WriteLine("ToolMosaic_add_bitmap: location=" + location.ToString() + ", bitmap.Width =" + bitmap.Width.ToString() + ", Height=" + bitmap.Height.ToString());
      int index = drawArea.TheLayers.ActiveLayerIndex;
      AddNewObject(drawArea, new DrawMosaic(location.X, location.Y, bitmap, transparence), false, action_shape);
      ((DrawMosaic)drawArea.TheLayers[index].Graphics[0]).TheImage = (Bitmap)bitmap.Clone();

      drawArea.Cursor = Cursor;

      GC.Collect();
    } catch (Exception ex) {
      Program.TRACKEX(ex);
    }
  }
}
