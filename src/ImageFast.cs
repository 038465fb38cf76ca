using System;
using System.Drawing;
using System.IO;

namespace ImagePro
{
    /// <summary>
    /// Loads a picture from a file, with its EXIF data. Windows paths with '\' are also found on Unix.
    /// </summary>
    public static class ImageFast
    {
        public static Image FromFile(string path)
        {
            string file = GlobalVar.UnixPath(path);
            // If the Unix form is not a file, the path as given goes to Image.FromFile.
            if (!File.Exists(file)) file = path;
            return Image.FromFile(file);
        }
    }
}
