/*
 * Undoes a camera's EXIF orientation on an image in place. When the global switch is on and the
 * image carries the orientation tag, the tag's value picks one RotateFlip call, the tag is
 * rewritten to 1, and the same Image object is returned. The disposal members only track a flag
 * and hold nothing to release.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImagePro
{
    public class RotateImage : IDisposable
    {
        bool disposed = false;

        public Image FixImageOrientation(Image img)
        {
            if (GlobalVar.fiximageon == false)
                return img;

            DateTime dt = DateTime.Now;
            try
            {
                // 0x0112 is the EXIF Orientation tag; an image without it is returned unchanged.
                if (img.PropertyIdList.Contains(0x0112))
                {
                    PropertyItem pi = img.GetPropertyItem(0x0112);
                    int val = BitConverter.ToInt16(pi.Value, 0);
                    // The tag is set to 1 (normal) before rotating so the stored metadata matches
                    // the corrected pixels and a later pass would not rotate the image again.
                    pi.Value = BitConverter.GetBytes((short)1);
                    img.SetPropertyItem(pi);
                    Console.WriteLine("1. FixImageOrientation need = " + DateTime.Now.Subtract(dt).TotalSeconds.ToString());
                    // Values 2 to 8 each select a rotation or mirror; 1 and any value outside 1 to
                    // 8 leave the pixels as they are.
                    switch (val)
                    {
                        case 1:
                            break;
                        case 2:
                            img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            break;
                        case 3:
                            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 4:
                            img.RotateFlip(RotateFlipType.Rotate180FlipX);
                            break;
                        case 5:
                            img.RotateFlip(RotateFlipType.Rotate90FlipX);
                            break;
                        case 6:
                            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case 7:
                            img.RotateFlip(RotateFlipType.Rotate270FlipX);
                            break;
                        case 8:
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
				FlexibleMessageBox.Show("ToolImage.cs - FixImageOrientation Exception :" + ex.ToString());
				return img;
			}
            Console.WriteLine("2. FixImageOrientation need = " + DateTime.Now.Subtract(dt).TotalSeconds.ToString());
            return img;
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Repeat Dispose calls, or the finalizer running after Dispose, return here.
            if (disposed)
                return;

            disposed = true;
        }

        ~RotateImage()
        {
            Dispose(false);
        }
    }
}
