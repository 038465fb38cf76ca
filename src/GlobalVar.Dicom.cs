using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dicom;
using Dicom.Imaging;

namespace ImagePro
{
    public static partial class GlobalVar
    {
        /// <summary>
        /// Writes the picture of a DICOM file as a JPEG named after it in outFolder
        /// ("C:\Scans\A.dcm" gives outFolder\A.jpg). Returns false, with the error logged, when the file
        /// is not a DICOM image this reader can render or the JPEG cannot be written.
        /// </summary>
        public static bool DICOMtoJPG_with_path(string dcmFile, string outFolder)
        {
            // Any failure, including a missing outFolder or a DICOM without a renderable image, is
            // logged and gives false.
            try
            {
                DicomImage image = new DicomImage(DicomFile.Open(dcmFile).Dataset);
                // Files that differ only in extension share one JPEG name, and FileMode.Create
                // overwrites an existing JPEG.
                string jpgFile = Path.Combine(outFolder, Path.GetFileNameWithoutExtension(dcmFile) + ".jpg");
                // Saved through a FileStream so that the path goes through System.IO.
                using (Bitmap bmp = image.RenderImage())
                using (FileStream fs = new FileStream(jpgFile, FileMode.Create, FileAccess.Write))
                {
                    bmp.Save(fs, ImageFormat.Jpeg);
                }
                // The size is logged only after the JPEG has been written.
                Console.WriteLine("DICOMtoJPG_with_path - " + dcmFile + " => " + jpgFile + " (" + image.Width.ToString() + "x" + image.Height.ToString() + ")");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("[ERROR]DICOMtoJPG_with_path - " + dcmFile + " : " + ex.Message);
                return false;
            }
        }
    }
}
