/*
 * Loads an image file into a DrawArea as a centred DrawImage object, with a date or comment
 * caption, and supplies orientation and metadata helpers. The ToolImage_add overloads first get
 * the caption from GetDateComment, which reads WPF metadata through DateComment and falls back to
 * the file's last-write date. They then load the pixels with ImageFast, upright them with
 * FixImageOrientation (a GDI+ EXIF path), write zoom, origin and size into the DrawArea, add the
 * object and move handle 5 of the active layer's first graphic. A separate WPF path
 * (GetImage_Comment, GenerateThumbnail) uprights with ApplyOrientation instead and converts with
 * BitmapFromSource or writes a JPEG.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.IO;

using System.Security.Cryptography.X509Certificates;
using System.Runtime.ConstrainedExecution;
using System.Security.Policy;
using ExifLib;
using R4SmartClass;
using System.Data;
using log4net;

namespace ImagePro
{
    /// <summary>
    /// Image-placing tool; its public entry points are the two ToolImage_add overloads and
    /// fit_drawarea.
    /// </summary>
    class ToolImage : ToolObject
    {
        public ToolImage()
        {
            // Loads the cursor from a resource named Rectangle.cur resolved against this type;
            // ToolImage_add swaps it for the default arrow.
            this.Cursor = new Cursor(GetType(), "Rectangle.cur");
        }
        private void GetImage_Comment(string file, out Bitmap bit,out  string date)
        {
            // The stream is read-only and shares read access, and everything that needs the
            // decoded frame runs inside this using, while the stream is still open.
            using (Stream stm = new FileStream(new FileInfo(file).FullName,FileMode.Open,FileAccess.Read,FileShare.Read))
            {
                BitmapSource bitmapSource = BitmapFrame.Create(stm);
                BitmapMetadata bitmapMetadata = (BitmapMetadata)bitmapSource.Metadata;

                // A null DateTaken or Comment becomes an empty string in the concatenation, so the
                // text can begin or end with a single space.
                date = bitmapMetadata.DateTaken + " " + bitmapMetadata.Comment;

                Console.WriteLine(date);

                // Orientation is applied to the WPF source before conversion, so the returned GDI+
                // bitmap is already upright.
                bit = BitmapFromSource(ApplyOrientation(bitmapSource, bitmapMetadata));
            }
        }

        private string GetDateComment(string file)
        {
            FileInfo finfo = new FileInfo(file);
            // Stays empty only until one of the branches below assigns it; every path returns a
            // non-empty string.
            string date = "";

            try
            {
                using (Stream stm = new FileStream(finfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    string dateComment = DateComment(stm);


                    // Null means the file has neither a taken date nor a comment; a file with only
                    // one of them still takes the else branch.
                    if (dateComment == null)
                    {
                        DateTime dateTime = System.IO.File.GetLastWriteTime(finfo.FullName);
                        // Truncating to the date makes the time part of the fallback always
                        // 00:00:00.
                        dateTime = dateTime.Date;
                        // en-US is fixed because the "/" in a custom format is replaced by the
                        // culture's date separator; en-US keeps it as "/" on any machine.
                        date = dateTime.ToString("yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
                    }
                    else
                    {
                        date = dateComment;
                    }

                    Console.WriteLine(date);
                }

                return date;
            }
            catch (Exception ex)
            {
                // Any failure (undecodable file, metadata that is not BitmapMetadata, a missing
                // WPF assembly) is logged and replaced by the same last-write-date text, so
                // callers never see an exception from here.
                Program.TRACKEX(ex);
                DateTime dateTime = System.IO.File.GetLastWriteTime(finfo.FullName);
                dateTime = dateTime.Date;
                date = dateTime.ToString("yyyy/MM/dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
                return date;
            }
        }

        // The WPF reader (PresentationCore, which Mono lacks) is kept apart, so that a failure to
        // load it reaches the catch above and the file date is used.
        private static string DateComment(Stream stm)
        {
            BitmapMetadata bitMetadata = (BitmapMetadata)BitmapFrame.Create(stm).Metadata;
            // Returns null only when both fields are missing, which tells GetDateComment to fall
            // back to the file date.
            return bitMetadata.DateTaken == null && bitMetadata.Comment == null ? null : bitMetadata.DateTaken + " " + bitMetadata.Comment;
        }

        public void fit_drawarea(DrawArea drawArea, Image bit)
        {
            Point imgpoint = new Point(0, 0);
            Point mpoint = new Point(drawArea.Width, drawArea.Height);

            float zoom = 1;
            // Picks the smaller of the two scale ratios so the whole image fits. Example: area
            // 800x600, image 1600x900 gives 0.667 for height and 0.5 for width; height is larger,
            // so zoom = 0.5.
            if (((float)drawArea.Height / bit.Height) > ((float)drawArea.Width / bit.Width))
            {
                zoom = ((float)drawArea.Width / (float)bit.Width);
            }
            else
            {
                zoom = ((float)drawArea.Height / (float)bit.Height);
            }

            // The corners are in unscaled image pixels, centred on the area's centre. For the
            // example, imgpoint = (-400,-150) and mpoint = (1200,750). Integer division truncates
            // toward zero, so an odd difference can make mpoint - imgpoint one pixel short.
            imgpoint.X = (drawArea.Width - bit.Width) / 2;
            imgpoint.Y = (drawArea.Height - bit.Height) / 2;

            mpoint.Y = (drawArea.Height + bit.Height) / 2;
            mpoint.X = (drawArea.Width + bit.Width) / 2;

            drawArea.Originalpoint = imgpoint;

            drawArea.Zoom = zoom;
            // Zoomoriginal gets the same value, so it keeps the fit zoom as a reference after Zoom
            // later changes.
            drawArea.Zoomoriginal = zoom;
            drawArea.DrawFilled = false;
            drawArea.Imagewidth = bit.Width;
            drawArea.Imageheigth = bit.Height;
            int layidx = drawArea.TheLayers.ActiveLayerIndex;
            // Requires the active layer to already hold at least one graphic, otherwise
            // Graphics[0] throws; handle 5 of that graphic is moved to the bottom-right corner
            // computed above.
            drawArea.TheLayers[layidx].Graphics[0].MoveHandleTo(mpoint, 5);
        }
        /// <summary>
        /// Add new Image object to the drawArea
        /// </summary>

        public void ToolImage_add(DrawArea drawArea, string FileName,float zoom)
        {
            // ct is the start time for every elapsed-seconds log line below.
            DateTime ct = DateTime.Now;
            // Computed outside the try because GetDateComment handles its own failures and always
            // returns text.
            string date = GetDateComment(FileName);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            try
            {
                Console.WriteLine("***************** ToolImage_add with zoom  Filename = " + FileName);
                Image img;
                // FixImageOrientation works on and returns the loaded image itself, so the new
                // Bitmap is the only object that leaves both using blocks.
                using (Image image = ImageFast.FromFile(FileName))
                {
                    using (Image fImg = FixImageOrientation(image))
                    {
                        img = new Bitmap(fImg);
                    }
                }
                // Checked only after loading, and only to warn; loading continues whether or not
                // the file is locked.
                if (FileIsLocked(FileName)) FlexibleMessageBox.Show("1. ToolImage_add, the file is locked :" + FileName);
                Console.WriteLine("1. ToolImage_add - FixImageOrientation need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
                Point imgpoint = new Point(0, 0);
                Point mpoint = new Point(drawArea.Width, drawArea.Height);

                imgpoint.X = (drawArea.Width - img.Width) / 2;
                imgpoint.Y = (drawArea.Height - img.Height) / 2;
                mpoint.Y = (drawArea.Height + img.Height) / 2;
                mpoint.X = (drawArea.Width + img.Width) / 2;

                drawArea.Originalpoint = imgpoint;

                // This overload uses the caller's zoom as given; only the other overload computes
                // a fit zoom.
                drawArea.Zoom = zoom;
                drawArea.Zoomoriginal = zoom;
                drawArea.DrawFilled = false;
                drawArea.Imagewidth = img.Width;
                drawArea.Imageheigth = img.Height;

                Console.WriteLine("ToolImage_add - image W=" + img.Width + ", H=" + img.Height +
                    ",left_top=" + imgpoint + ",right_buttom=" + mpoint);
                // The cast cannot fail because img was created as a Bitmap; img is disposed
                // straight after being handed over, and nothing below in this method touches it.
                AddNewObject(drawArea, new DrawImage(imgpoint.X, imgpoint.Y, (Bitmap)img, date), true);
                img.Dispose();
                Console.WriteLine("2. ToolImage_add - AddNewObject need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
                drawArea.Comment = date;
                // Cursor is this tool's cursor, set to the default arrow at the start of this
                // method.
                drawArea.Cursor = Cursor;
                int layidx = drawArea.TheLayers.ActiveLayerIndex;
                drawArea.TheLayers[layidx].Graphics[0].MoveHandleTo(mpoint, 5);
                Console.WriteLine("3. ToolImage_add - MoveHandleTo need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());

                // The forced collection is only in this overload; the other one leaves collection
                // to the runtime.
                GC.Collect();
            }
            catch (Exception ex)
            {
                // Any load or placement error is shown to the user together with the file name;
                // the total time is still logged afterwards.
                FlexibleMessageBox.Show("ToolImage_add Exception : " + ex.ToString() + ", Filename = " + FileName);
            }
            Console.WriteLine("4. ToolImage_add - Total need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
        }

        public static bool FileIsLocked(string filename)
        {
            Program.TRACKA();
            FileInfo file = new FileInfo(filename);
            try
            {
                // Opening for write is the probe; any exception at all, including lack of write
                // permission, is reported as locked.
                using (FileStream stream = File.OpenWrite(file.FullName))
                {
                    stream.Close();
                }           
            }
            catch (Exception)
            {
                return true;
            }
            return false;
        }

        public void ToolImage_add(DrawArea drawArea, string FileName)
        {
            DateTime ct = DateTime.Now;
            string date = GetDateComment(FileName);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            try
            {
                Console.WriteLine("***************** ToolImage_add  Filename = " + FileName);
                Image img;
                using (Image image = ImageFast.FromFile(FileName))
                {
                    using (Image fImg = FixImageOrientation(image))
                    {
                        img = new Bitmap(fImg);
                    }
                }
                if (FileIsLocked(FileName)) FlexibleMessageBox.Show("1. ToolImage_add, the file is locked :" + FileName);
                Console.WriteLine("1. ToolImage_add - FixImageOrientation need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
                Point imgpoint = new Point(0, 0);
                Point mpoint = new Point(drawArea.Width, drawArea.Height);

                // Same fit rule as fit_drawarea: the smaller of the width and height ratios.
                float zoom = 1;
                if (((float)drawArea.Height / img.Height) > ((float)drawArea.Width / img.Width))
                {
                    zoom = ((float)drawArea.Width / (float)img.Width);
                }
                else
                {
                    zoom = ((float)drawArea.Height / (float)img.Height);
                }

                imgpoint.X = (drawArea.Width - img.Width) / 2;
                imgpoint.Y = (drawArea.Height - img.Height) / 2;
                mpoint.Y = (drawArea.Height + img.Height) / 2;
                mpoint.X = (drawArea.Width + img.Width) / 2;

                drawArea.Originalpoint = imgpoint;

                drawArea.Zoom = zoom;
                drawArea.Zoomoriginal = zoom;
                drawArea.DrawFilled = false;
                drawArea.Imagewidth = img.Width;
                drawArea.Imageheigth = img.Height;

                Console.WriteLine("ToolImage_add - image W=" + img.Width + ", H=" + img.Height +
                    ",left_top=" +  imgpoint  + ",right_buttom=" +  mpoint );
                Console.WriteLine("1.1. ToolImage_add - AddNewObject need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
                // The DrawArea fields are all set before the object is added, and the handle is
                // moved only after it.
                AddNewObject(drawArea, new DrawImage(imgpoint.X, imgpoint.Y,(Bitmap)img,date), true);
                img.Dispose();
                drawArea.Comment = date;
                Console.WriteLine("2. ToolImage_add - AddNewObject need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
                drawArea.Cursor = Cursor;
                int layidx = drawArea.TheLayers.ActiveLayerIndex;
                drawArea.TheLayers[layidx].Graphics[0].MoveHandleTo(mpoint, 5);
                Console.WriteLine("3. ToolImage_add - MoveHandleTo need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
            }
            catch (Exception ex)
            {
                FlexibleMessageBox.Show("ToolImage_add Exception : " + ex.ToString() + ", Filename = " + FileName);
            }
            Console.WriteLine("4. ToolImage_add - Total need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
        }

        private Image FixImageOrientation(Image img)
        {
            // When the global switch is off, the image is returned untouched and metadata is not
            // read.
            if (false == GlobalVar.fiximageon) return img;
            DateTime ct = DateTime.Now;
            // 274 is the EXIF Orientation tag; its values 1 to 8 are the standard EXIF orientation
            // codes named below.
            const int OrientId = 274;
            const short Horizontal = 1;
            const short MirrorHorizontal = 2;
            const short Rotate180 = 3;
            const short MirrorVertical = 4;
            const short MirrorHorizontalAndRotate270CW = 5;
            const short Rotate90CW = 6;
            const short MirrorHorizontalAndRotate90CW = 7;
            const short Rotate270CW = 8;

            try
            {
                if (img.PropertyIdList.Contains(OrientId))
                {
                    var propItem = img.GetPropertyItem(OrientId);

                    // Only the first two bytes of the tag value are read, in the machine's byte
                    // order.
                    short val = BitConverter.ToInt16(propItem.Value, 0);

                    // The tag is reset to 1 (upright) before rotating, so anything that later
                    // honours the tag does not rotate the image a second time.
                    propItem.Value = BitConverter.GetBytes(Horizontal);
                    img.SetPropertyItem(propItem);
                    Console.WriteLine("1. FixImageOrientation need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
                    // GDI+ RotateFlip turns clockwise and works on this same image object.
                    // Example: value 6 gives Rotate90FlipNone, a 90 degree clockwise turn; a value
                    // outside 1 to 8 leaves the pixels unchanged.
                    switch (val)
                    {
                        case Horizontal:
                            img.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            break;
                        case MirrorHorizontal:
                            img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            break;
                        case Rotate180:
                            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case MirrorVertical:
                            img.RotateFlip(RotateFlipType.Rotate180FlipX);
                            break;
                        case MirrorHorizontalAndRotate270CW:
                            img.RotateFlip(RotateFlipType.Rotate90FlipX);
                            break;
                        case Rotate90CW:
                            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case MirrorHorizontalAndRotate90CW:
                            img.RotateFlip(RotateFlipType.Rotate270FlipX);
                            break;
                        case Rotate270CW:
                            img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        default:
                            img.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // On failure the image is returned as it is; if the failure came after
                // SetPropertyItem, the tag may already read 1.
                FlexibleMessageBox.Show("ToolImage.cs - FixImageOrientation Exception :" + ex.ToString());
                return img;
            }

            Console.WriteLine("2. FixImageOrientation need = " + DateTime.Now.Subtract(ct).TotalSeconds.ToString());
            return img;
        }

        private Bitmap BitmapFromSource(BitmapSource bitmapsource)
        {
            Bitmap bitmap;
            using (MemoryStream outStream = new MemoryStream())
            {
                // The BitmapSource is encoded as BMP into memory and decoded again by GDI+.
                var bitmapEncoder = new BmpBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapsource));
                bitmapEncoder.Save(outStream);
                bitmap = new Bitmap(outStream);
            }
            return bitmap;
        }

        internal static BitmapSource ApplyOrientation(BitmapSource bitmap, BitmapMetadata metadata)
        {
            // Returned unchanged when there is no metadata or no orientation entry.
            if (metadata == null || !metadata.ContainsQuery("System.Photo.Orientation"))
                return bitmap;

            // WPF RotateTransform angles are clockwise for positive values, so -270 in case 6
            // equals a 90 degree clockwise turn and the final -90 is a 90 degree counter-clockwise
            // turn.
            ushort orientationValue = (ushort)metadata.GetQuery("System.Photo.Orientation");

            switch (orientationValue)
            {
                case 2:
                    return new TransformedBitmap(bitmap, new ScaleTransform(-1, 1, 0, 0));
                case 3:
                    return new TransformedBitmap(bitmap, new RotateTransform(-180));
                case 4:
                    return new TransformedBitmap(bitmap, new ScaleTransform(1, -1, 0, 0));
                // Cases 5 and 7 flip first and then break to the shared -90 rotation at the end.
                // Example: 7 mirrors left to right, then turns 90 degrees counter-clockwise; 8
                // only turns.
                case 5:
                    bitmap = new TransformedBitmap(bitmap, new ScaleTransform(1, -1, 0, 0));
                    break;
                case 6:
                    return new TransformedBitmap(bitmap, new RotateTransform(-270));
                case 7:
                    bitmap = new TransformedBitmap(bitmap, new ScaleTransform(-1, 1, 0, 0));
                    break;
                case 8:
                    break;
                // Value 1 and any unknown value are left as they are.
                default:
                    return bitmap;
            }

            return new TransformedBitmap(bitmap, new RotateTransform(-90));
        }

        internal static void GenerateThumbnail(Stream image, string path)
        {
            var bitmapFrame = BitmapFrame.Create(image);

            // Scales so the shorter side becomes 300 px. Example: 1200x800 gives scale 0.375, so
            // 450x300.
            var scale = 300d / Math.Min(bitmapFrame.PixelHeight, bitmapFrame.PixelWidth);
            var scaled = new TransformedBitmap(bitmapFrame, new ScaleTransform(scale, scale));

            // Centres a 300x300 crop: for 450x300, left = 75 and top = 0.
            int left = (scaled.PixelWidth - 300) / 2;
            int top = (scaled.PixelHeight - 300) / 2;
            // Orientation is applied after cropping; because the crop is a centred square,
            // flipping or turning it gives the same result as cropping the turned image.
            var clipped = ApplyOrientation(new CroppedBitmap(scaled, new System.Windows.Int32Rect(left, top, 300, 300)), bitmapFrame.Metadata as BitmapMetadata);

            // File.Create replaces any existing file at path, and the thumbnail is always written
            // as JPEG.
            using (var outStream = File.Create(path))
            {
                var bitmapEncoder = new JpegBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(clipped));
                bitmapEncoder.Save(outStream);
            }
        }
    }
}
