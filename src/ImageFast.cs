using System;
using System.Drawing;
using System.IO;

namespace ImagePro
{
    /// <summary>
    /// Loads a picture from a file without keeping the file locked (the bytes are read into
    /// memory first). Windows paths with '\' are also found on Unix.
    /// </summary>
    public static class ImageFast
    {
        public static Image FromFile(string path)
        {
            string file = GlobalVar.UnixPath(path);
            if (!File.Exists(file)) file = path;
            byte[] bytes = File.ReadAllBytes(file);
            // GDI+ needs the stream for the image's lifetime, so it is not disposed here.
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
