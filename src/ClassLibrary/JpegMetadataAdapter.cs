using System;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace ClassLibrary
{
    /// <summary>
    /// Holds a decoded JPEG frame and an editable copy of its metadata, so the metadata can be
    /// changed and written back with the original image data.
    /// </summary>
    class JpegMetadataAdapter : IDisposable
    {
        private readonly string path;
        private BitmapFrame frame;
        public readonly BitmapMetadata Metadata;
        private bool disposed;

        public void Dispose()
        {
            // 扔掉 managed 和 unmanaged 资源
            Dispose(true);

            // 依赖析构函数来清理资源
            GC.Collect();
            // Blocks until pending finalizers have run after a full collection.
            GC.WaitForPendingFinalizers();
        }

        ///  资源释放的实际工作
        /// <param name="disposing">true: return to release managed and unmanaged resource</ param>
        protected virtual void Dispose(bool disposing)
        {
            // exit if Disposed was called
            if (disposed)
            {
                return;
            }

            // Only sets the flag; later calls return early.
            disposed = true;
        }

        ~JpegMetadataAdapter()
        {
            //不要改变这段代码。请把清理工作写到
            //protected virtual void Dispose(bool disposing)方法中

            //true 表示为释放 managed 和 unmanged 资源
            Dispose(false);
        }

        public string GetImage_Comment(string file)
        {
            try
            {
                // 檔案鎖定處理
                using (var imgFileStream = new System.IO.FileStream(new System.IO.FileInfo(file).FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    BitmapSource theBitmapSource = BitmapFrame.Create(imgFileStream);
                    BitmapMetadata metadata = (BitmapMetadata)theBitmapSource.Metadata;
                    // The comment is read before the stream is closed; any failure returns an
                    // empty string.
                    return metadata.Comment;
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("GetImage_Comment(), Exception : " + Ex.Message);
                return "";
            }
        }

        public JpegMetadataAdapter(string path)
        {
            try
            {
                this.path = path;
                frame = getBitmapFrame(path);
                // Metadata from a decoded frame is frozen, so a clone is needed before it can be
                // edited.
                Metadata = (BitmapMetadata)frame.Metadata.Clone();
            }
            catch (Exception Ex)
            {
                Console.WriteLine("JpegMetadataAdapter() filename = " + path + ", Exceooption = " + Ex.Message);
                throw;
            }
        }

        // Saves metadata to same file where it was read from
        public void Save()
        {
            SaveAs(path);
        }

        // Saves metadata to new file
        public void SaveAs(string path)
        {
            // for saving we need to create encoder
            var encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(
                // preserve all data, except metadata, in new file
                BitmapFrame.Create(frame, frame.Thumbnail, Metadata, frame.ColorContexts)
            );
            // and save result to new file
            using (var stream = File.Open(path, FileMode.Create, FileAccess.ReadWrite))
                encoder.Save(stream);
        }

        private BitmapFrame getBitmapFrame(string path)
        {
            BitmapDecoder bitmapDec = null;
            try
            {
                // No sharing is allowed; if another process holds the file, the IOException below
                // is caught and null is returned.
                using (var fileStream = File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {

                    // OnLoad decodes the whole image now, so the frame stays usable after the
                    // stream is closed.
                    bitmapDec = new JpegBitmapDecoder(fileStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                }
                return bitmapDec.Frames[0];
            }
            catch (IOException Ex) // 文檔被Open中，所以無法Open此文檔
            {
                ImagePro.Program.TRACKEX(Ex);
                return null;
            }
        }
    }
}
