/*
 * Lists the image files of a folder into imgTuple, ordered by a taken-date string, and shows them
 * as thumbnail PictureBoxes with date captions inside a caller's PictureBox and Panel. An
 * ImagesInFolder overload fills imgTuple and NumOfFiles. ShowFolderImages or SaveFolderImagese
 * then builds PictureBoxes into Pictures, putting the file path in each Image.Tag and the imgTuple
 * index in each control's Tag. The click handlers read those tags to keep SelectedPictures and the
 * Shift anchor CurrentPictureIndex, and report through the two events. ShowPictures lays Pictures
 * out again after additions or removals, and other helpers move, save, delete or inspect files.
 */
using Dicom;
using Dicom.Imaging;
using ExifLib;
using ImagePro;
using Ookii.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using BitmapMetadata = System.Windows.Media.Imaging.BitmapMetadata;
using Button = System.Windows.Forms.Button;
using Clipboard = System.Windows.Forms.Clipboard;
using Control = System.Windows.Forms.Control;
using DataObject = System.Windows.Forms.DataObject;
using Image = System.Drawing.Image;
using PictureBox = System.Windows.Forms.PictureBox;

namespace ClassLibrary
{
    internal class ImageFolder
    {
        /// <summary>
        /// Parallel arrays: slot i of each holds the thumbnail and the date caption for
        /// imgTuple[i]. AddControls replaces both together, and ShowFolderImages disposes the
        /// previous controls, bitmaps and caption fonts before it does so.
        /// </summary>
        PictureBox[] imgArray;                                 //  圖片控制元件
        Button[] CreationDateArray;

        /// <summary>
        /// Handlers of both events receive a string. Click passes the picture's Image.Tag, which is
        /// a file path or an index string set by ShowPictures. DoubleClick passes the control's Tag
        /// index. Both events are raised without a null check.
        /// </summary>
        public delegate void ReturnDelegate(string Stream);
        public event ReturnDelegate ReturnCallback;
        public event ReturnDelegate DoubleClcikReturnCallback;

        /// <summary>
        /// Number of entries in imgTuple after the last listing, reset to 0 when each listing
        /// starts. ShowFolderImages and SaveFolderImagese loop over this many entries, and
        /// ShowPictures uses it for its height estimate.
        /// </summary>
        int NumOfFiles = 0;// 目前可用圖片數默認值
        public List<PictureBox> PICTURES { get { return Pictures; } }
        /// <summary>
        /// Each listing sorts this list by Item3 as text. That order follows time only when every
        /// date string has the same layout with fields from the year down, and CreateFolderbyDate
        /// relies on this order to group files by day.
        /// </summary>
        public List<Tuple<string, string, string>> imgTuple = new List<Tuple<string, string, string>>();  // filename, extension, DateTaken
        /// <summary>
        /// Display order of the PictureBoxes; PICTURES returns this same list. SelectedPictures
        /// holds references into it, so removals compare by reference.
        /// </summary>
        public List<PictureBox> Pictures = new List<PictureBox>();
        public List<PictureBox> SelectedPictures = new List<PictureBox>();

        /// <summary>
        /// Anchor for Shift-click ranges. PhotoSelected sets it to the clicked control's Tag, the
        /// Shift branch then moves it to the low end of the range, and the clear and select-all
        /// methods set it back to 0.
        /// </summary>
        private int CurrentPictureIndex;

        /// <summary>
        /// The click handler only reads these flags, testing Control before Shift, so they must be
        /// set through the properties before the click arrives.
        /// </summary>
        bool _controlKey = false;
        bool _shiftkey = false;
        bool _enterkey = false;
        public bool ControlKey { get => _controlKey; set => _controlKey = value; }
        public bool ShiftKey { get => _shiftkey; set => _shiftkey = value; }
        public bool EnterKey { get => _enterkey; set => _enterkey = value; }

        public ImageFolder()
        {
            Program.TRACKA();

            // Copies the current culture and changes only its short date pattern and its long time
            // pattern, which uses the 12-hour hh. It then installs the copy as both culture and UI
            // culture of the calling thread, so later default date formatting on that thread
            // follows these patterns. The date separator is left unchanged, so an unquoted '/' in
            // a format string still gives the culture's separator; the date strings below pass
            // en-US to get '/'.
            CultureInfo ci = new CultureInfo(CultureInfo.CurrentCulture.Name);
            ci.DateTimeFormat.ShortDatePattern = @"yyyy'/'MM'/'dd";
            ci.DateTimeFormat.LongTimePattern = @"hh':'mm':'ss";
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
        }

        public static string ImageToShow = "";

        public bool checkDifDate()
        {
            Program.TRACKA();
            // Returns true when the selected pictures span more than one day. Fewer than two
            // selections gives false. Otherwise each picture's yyyy/MM/dd prefix from
            // GetTakePicDate is compared with the first picture's prefix.
            if (SelectedPictures.Count <= 1) return false;
            // Image.Tag must still hold the file path as set by ShowFolderImages. ShowPictures
            // keeps that path and gives an index string only to pictures without one.
            string path = (string)SelectedPictures[0].Image.Tag;
            string firstDate = GetTakePicDate(path);

            for (int i = 0; i < SelectedPictures.Count; i++)
            {
                // Index 0 compares with itself and matches. The loop returns at the first picture
                // whose ten-character day prefix differs, for example two dates that agree in year
                // and month but not in day.
                if (firstDate.Substring(0, 10) != GetTakePicDate((string)SelectedPictures[i].Image.Tag).Substring(0, 10)) return true;
            }
            return false;
        }

        // 新增物件控制元件
        void AddControls(int cNumber)
        {
            Program.TRACKA();
            // The earlier arrays are simply replaced here; ShowFolderImages disposes their
            // controls before calling this. The new controls stay blank until a show method sets
            // their size, image and tags.
            imgArray = new PictureBox[cNumber];
            CreationDateArray = new Button[cNumber];
            for (int i = 0; i < cNumber; i++)
            {
                imgArray[i] = new PictureBox();
                CreationDateArray[i] = new Button();
            }
        }

        public void initial()
        {
            Program.TRACKA();

            // Empties both picture lists and resets the Shift anchor. imgTuple, NumOfFiles and the
            // control arrays are left as they are.
            Pictures.Clear();
            SelectedPictures.Clear();

            CurrentPictureIndex = 0;
        }


        public static string FindExtension(string filename)
        {
            Program.TRACKA();
            // Takes the final dot and the letters or digits after it, so "a.tar.gz" gives ".gz". A
            // name without such an ending, such as "readme" or a name ending in a dot, gives an
            // empty string, because Match.Value is empty when nothing matches.
            return Regex.Match(filename, @"\.[A-Za-z0-9]+$").Value;
        }

        // 列出資料夾裡的圖片
        public void ImagesInFolder(string folderpath)
        {
            Program.TRACKA();
            DateTime start = System.DateTime.Now;

            // Each listing starts from empty lists, so Pictures and SelectedPictures from an
            // earlier folder are dropped before any new files are read.
            initial();

            if (imgTuple != null && imgTuple.Count != 0)
                imgTuple.Clear();

            try
            {
                NumOfFiles = 0;

                if (!ImagePro.GlobalVar.DirectoryFileExists(folderpath))
                    return;

                var folder = new DirectoryInfo(folderpath);
                // Only the top folder is read. The extension test lowercases the full name, so
                // "IMG.JPG" and "img.jpg" both pass; other types, including .dcm, are left out.
                var files = folder.GetFiles().Where(s => s.FullName.ToLower().EndsWith(".jpeg") ||
                                                              s.FullName.ToLower().EndsWith(".jpg") ||
                                                              s.FullName.ToLower().EndsWith(".bmp") ||
                                                              s.FullName.ToLower().EndsWith(".gif") ||
                                                              s.FullName.ToLower().EndsWith(".png")).ToArray();

                int cn = 0;
                foreach (var file in files)
                {
                    // Each file is opened for its metadata through GetTakePicDateTime, which
                    // catches its own failures and falls back to the file's write date, so a
                    // single unreadable image does not stop the listing.
                    imgTuple.Add(new Tuple<string, string, string>(file.FullName, file.Extension, GetTakePicDateTime(file.FullName)));
                    cn++;
                }

                NumOfFiles = imgTuple.Count;
                // NumOfFiles is taken before sorting. OrderBy keeps the count and is stable, so
                // entries with equal date strings stay in directory order.
                imgTuple = imgTuple.OrderBy(item => item.Item3).ToList();

                Console.WriteLine("***1. ImageFolder.cs - ImagesInFolder Directory.GetFiles NumOfFiles = " + NumOfFiles.ToString()
                    + ", need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString());
            }
            catch (ObjectDisposedException de)
            {
                Console.WriteLine("ImagesInFolder -Caught: {0}", de.Message + "\nfolderpath = " + folderpath);
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
            }

            Console.WriteLine("***X. ImageFolder.cs - ImagesInFolder Directory.GetFiles need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString());
        }

        public void CreateFolderbyDate(string path)
        {
            // The tt variants read an AM or PM designator under the invariant culture. Each parsed
            // date becomes a yyyy.MM.dd folder name under path.
            string[] formats = { "yyyy/M/d tt hh:mm:ss", "yyyy/MM/dd tt hh:mm:ss", "yyyy/MM/dd HH:mm:ss", "yyyy/M/d HH:mm:ss", "yyyy/M/d", "yyyy/MM/dd" };  //解析日期格式做判斷

            // imgTuple must be non-empty and sorted by date, as it is after an ImagesInFolder
            // call; index 0 of an empty list throws. An Item3 that fits none of the formats makes
            // ParseExact throw FormatException and stops the moves partway. The fallback layout
            // written by GetTakePicDateTime matches "yyyy/MM/dd HH:mm:ss".
            string imageDate = System.DateTime.ParseExact(imgTuple[0].Item3, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces).ToString("yyyy.MM.dd");
            string fisrtDate = imageDate;
            int tgtIndex = 0;

            // Files are moved in runs of consecutive equal days. For days A, A, B, the day changes
            // at i = 2, so entries 0 and 1 go to path\A and the run restarts at 2. At the last
            // index the remaining entry 2 goes to path\B. A one-entry list moves its file through
            // the final branch only.
            for (int i = 0; i < imgTuple.Count; i++)
            {
                imageDate = System.DateTime.ParseExact(imgTuple[i].Item3, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces).ToString("yyyy.MM.dd");
                if (fisrtDate != imageDate && i - tgtIndex > 0)
                {
                    // CreateDirectory returns an existing folder without error, so a day folder
                    // that is already there is reused. File.Move throws if that folder already
                    // holds a file of the same name, and nothing here catches it.
                    DirectoryInfo newfolder = Directory.CreateDirectory(path + @"\" + fisrtDate);
                    Console.WriteLine("CreateFolderbyDate - Count = " + (i - tgtIndex).ToString());
                    for (int j = tgtIndex; j < i; j++)
                    {
                        File.Move(imgTuple[j].Item1.ToUpper(), path + @"\" + fisrtDate + @"\" + Path.GetFileName(imgTuple[j].Item1));
                        Console.WriteLine("CreateFolderbyDate(" + path + ") Date = " + imgTuple[j].Item3.ToUpper() + ", File = " + imgTuple[j].Item1.ToUpper());
                    }
                    tgtIndex = i;
                    fisrtDate = imageDate;
                }

                // This test runs on the last index after the change test above. When the last
                // entry starts a new day, the previous run is moved first and the last entry then
                // goes alone. imgTuple keeps the old paths after the moves, so the folder must be
                // listed again before those paths are used.
                if (i == imgTuple.Count - 1 && tgtIndex < imgTuple.Count)
                {
                    DirectoryInfo newfolder = Directory.CreateDirectory(path + @"\" + fisrtDate);
                    Console.WriteLine("CreateFolderbyDate - Count = " + (i - tgtIndex).ToString());
                    for (int j = tgtIndex; j < imgTuple.Count; j++)
                    {
                        File.Move(imgTuple[j].Item1.ToUpper(), path + @"\" + fisrtDate + @"\" + Path.GetFileName(imgTuple[j].Item1));
                        Console.WriteLine("CreateFolderbyDate(" + path + ") Date = " + imgTuple[j].Item3.ToUpper() + ", File = " + imgTuple[j].Item1.ToUpper());
                    }
                }

            }

        }

        // 列出資料夾裡的圖片
        public int ImagesInFolder(string folderpath, bool allflag)
        {
            Program.TRACKA();
            DateTime start = System.DateTime.Now;

            // Works like the one-argument overload but returns the file count, 0 for a missing
            // folder and -1 after an exception.
            initial();

            if (imgTuple != null && imgTuple.Count != 0)
                imgTuple.Clear();

            try
            {
                NumOfFiles = 0;

                if (!ImagePro.GlobalVar.DirectoryFileExists(folderpath))
                    return 0;

                var folder = new DirectoryInfo(folderpath);
                FileInfo[] files;
                // With allflag set, every subfolder is searched as well. GetFiles with
                // AllDirectories throws if any folder in the tree cannot be read, and the catches
                // below then return -1 for the whole listing.
                if (allflag)
                {
                    files = folder.GetFiles("*", SearchOption.AllDirectories).Where(s => s.FullName.ToLower().EndsWith(".jpeg") ||
                                                            s.FullName.ToLower().EndsWith(".jpg") ||
                                                            s.FullName.ToLower().EndsWith(".bmp") ||
                                                            s.FullName.ToLower().EndsWith(".gif") ||
                                                            s.FullName.ToLower().EndsWith(".png")).ToArray();
                }
                else
                {
                    files = folder.GetFiles().Where(s => s.FullName.ToLower().EndsWith(".jpeg") ||
                                                          s.FullName.ToLower().EndsWith(".jpg") ||
                                                          s.FullName.ToLower().EndsWith(".bmp") ||
                                                          s.FullName.ToLower().EndsWith(".gif") ||
                                                          s.FullName.ToLower().EndsWith(".png")).ToArray();
                }

                int cn = 0;
                foreach (var file in files)
                {
                    imgTuple.Add(new Tuple<string, string, string>(file.FullName, file.Extension, GetTakePicDateTime(file.FullName)));
                    cn++;
                }

                NumOfFiles = imgTuple.Count;
                imgTuple = imgTuple.OrderBy(item => item.Item3).ToList();

                Console.WriteLine("***1. ImageFolder.cs - ImagesInFolder Directory.GetFiles NumOfFiles = " + NumOfFiles.ToString()
                    + ", need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString());

                return NumOfFiles;

            }
            catch (UnauthorizedAccessException forbid)
            {
                Program.TRACKEX(forbid);
                // An exception from GetFiles comes before any entry is added, so after -1 imgTuple
                // is empty and NumOfFiles is 0.
                return -1;
            }
            catch (ObjectDisposedException de)
            {
                Console.WriteLine("ImagesInFolder -Caught: {0}", de.Message + "\nfolderpath = " + folderpath);
                return -1;
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
                return -1;
            }
        }

        // 列出資料夾裡的圖片
        public void ImagesInFolder(string folderpath, string name, bool allflag)
        {
            Program.TRACKA();
            DateTime start = System.DateTime.Now;

            // Unlike the other overloads, this one does not call initial, so Pictures,
            // SelectedPictures and the Shift anchor stay as they were; only imgTuple and
            // NumOfFiles are renewed. The top folder's own files are not read, only those of
            // matching subfolders.
            if (imgTuple != null && imgTuple.Count != 0)
                imgTuple.Clear();

            try
            {
                NumOfFiles = 0;

                if (!ImagePro.GlobalVar.DirectoryFileExists(folderpath))
                    return;

                var folder = new DirectoryInfo(folderpath);

                // Matches subfolders at any depth whose names contain name. A folder that matches
                // both as itself and through a matching parent with allflag set is listed once.
                foreach (var subfolder in folder.GetDirectories("*" + name + "*.*", SearchOption.AllDirectories))
                {
                    FileInfo[] files;

                    if (allflag)
                    {
                        files = subfolder.GetFiles("*", SearchOption.AllDirectories).Where(s => s.FullName.ToLower().EndsWith(".jpeg") ||
                                                                s.FullName.ToLower().EndsWith(".jpg") ||
                                                                s.FullName.ToLower().EndsWith(".bmp") ||
                                                                s.FullName.ToLower().EndsWith(".gif") ||
                                                                s.FullName.ToLower().EndsWith(".png")).ToArray();
                    }
                    else
                    {
                        files = subfolder.GetFiles().Where(s => s.FullName.ToLower().EndsWith(".jpeg") ||
                                                              s.FullName.ToLower().EndsWith(".jpg") ||
                                                              s.FullName.ToLower().EndsWith(".bmp") ||
                                                              s.FullName.ToLower().EndsWith(".gif") ||
                                                              s.FullName.ToLower().EndsWith(".png")).ToArray();
                    }

                    foreach (var file in files)
                    {
                        // Exists scans the whole list for each file, so the cost grows with the
                        // square of the file count. Paths are compared with ==, which is ordinal
                        // and case-sensitive.
                        if (!imgTuple.Exists(t => t.Item1 == file.FullName))
                            imgTuple.Add(new Tuple<string, string, string>(file.FullName, file.Extension, GetTakePicDateTime(file.FullName)));
                    }
                }

                // NumOfFiles is set only here, after every subfolder has been read. If an
                // exception is caught midway, imgTuple keeps the files added so far, unsorted,
                // while NumOfFiles stays 0, so ShowFolderImages shows nothing.
                NumOfFiles = imgTuple.Count;
                imgTuple = imgTuple.OrderBy(item => item.Item3).ToList();
            }
            catch (UnauthorizedAccessException forbid)
            {
                Program.TRACKEX(forbid);
            }
            catch (ObjectDisposedException de)
            {
                Console.WriteLine("ImagesInFolder -Caught: {0}", de.Message + "\nfolderpath = " + folderpath);
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
            }

            Console.WriteLine("******** ImageFolder.cs - ImagesInFolder Directory.GetFiles NumOfFiles = " + NumOfFiles.ToString()
                + ", need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString());
        }

        public string GetTakePicDateTime(string file)
        {
            FileInfo fInfo = new FileInfo(file);

            // Returns the metadata date string as the decoder gives it, or else the last-write day
            // formatted as yyyy/MM/dd HH:mm:ss. The fallback takes .Date first, so its time part
            // is 00:00:00, and en-US keeps the '/' separators whatever the thread culture is.
            string takePicDate = "";
            try
            {
                // .dcm files skip the image decoder and use the write date directly.
                if (Path.GetExtension(file).ToLower() == ".dcm")
                {
                    var fileTime = System.IO.File.GetLastWriteTime(fInfo.FullName).Date;
                    takePicDate = fileTime.ToString(@"yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));
                }
                else
                {
                    // FileShare.Read lets other readers open the file meanwhile; the using block
                    // closes the stream once the date string has been read.
                    using (FileStream fileStream = new FileStream(fInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        string dateTaken = DateTaken(fileStream);
                        // A missing or empty date in the metadata falls back to the write date, as
                        // on the .dcm path.
                        if (string.IsNullOrEmpty(dateTaken))
                        {
                            var fileTime = System.IO.File.GetLastWriteTime(fInfo.FullName).Date;
                            takePicDate = fileTime.ToString(@"yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));
                        }
                        else
                        {
                            takePicDate = dateTaken;
                        }
                    }
                }
                return takePicDate;
            }
            catch (Exception e)
            {
                // Any failure, such as a decoder that cannot read the format or a failed metadata
                // cast, ends here and gives the same write-date fallback as above.
                Program.TRACKEX(e);

                var fileTime = System.IO.File.GetLastWriteTime(fInfo.FullName).Date;
                takePicDate = fileTime.ToString(@"yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));
                return takePicDate;
            }
        }

        // The WPF reader (PresentationCore, which Mono lacks) is kept apart, so that a failure to
        // load it reaches the callers' catch and they take the file date.
        private static string DateTaken(FileStream fileStream)
        {
            // A null Metadata returns null, which both callers treat like an empty date.
            BitmapMetadata metadata = (BitmapMetadata)BitmapFrame.Create(fileStream).Metadata;
            return metadata == null ? null : metadata.DateTaken;
        }

        public string GetTakePicDate(string file)
        {
            FileInfo fInfo = new FileInfo(file);

            // Day-only form of GetTakePicDateTime, without the .dcm branch. It returns the first
            // ten characters of the metadata date, or else the write date as yyyy/MM/dd.
            string takePicDate = "";
            try
            {
                using (FileStream fileStream = new FileStream(fInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    string dateTaken = DateTaken(fileStream);
                    if (string.IsNullOrEmpty(dateTaken))
                    {
                        var fileTime = System.IO.File.GetLastWriteTime(fInfo.FullName).Date;
                        takePicDate = fileTime.ToString(@"yyyy/MM/dd", new CultureInfo("en-US")).Substring(0, 10);
                    }
                    else
                    {
                        // A metadata date shorter than ten characters makes Substring throw, and
                        // the catch then returns the write date instead.
                        takePicDate = dateTaken.Substring(0, 10);
                    }
                }
                return takePicDate;
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);

                var fileTime = System.IO.File.GetLastWriteTime(fInfo.FullName).Date;
                takePicDate = fileTime.ToString(@"yyyy/MM/dd", new CultureInfo("en-US")).Substring(0, 10);
                return takePicDate;
            }
        }

        public bool SaveImageComments(string filename, string comment)
        {
            try
            {
                DateTime timestart = System.DateTime.Now;
                // Returns false when this path check fails or any exception is thrown, and true
                // once the adapter has saved. The same text goes into both Comment and Title.
                if (ImagePro.GlobalVar.DirectoryFileExists(filename))
                {
                    using (var adapter = new JpegMetadataAdapter(filename))
                    {
                        adapter.Metadata.Comment = comment;
                        adapter.Metadata.Title = comment;
                        adapter.Save();
                        adapter.SaveAs(filename);
                        Program.TRACKS(filename + " need = " + System.DateTime.Now.Subtract(timestart).TotalSeconds.ToString());
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);

                return false;
            }
        }

        public string GetImageComments(string filename)
        {
            try
            {
                DateTime timestart = System.DateTime.Now;
                FileInfo fInfo = new FileInfo(filename);
                using (FileStream fileStream = new FileStream(fInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Any failure, including a frame without metadata whose null access throws, is
                    // logged and returns an empty string, so the caller cannot tell a failure from
                    // an empty comment.
                    System.Windows.Media.Imaging.BitmapMetadata metadata = (System.Windows.Media.Imaging.BitmapMetadata)BitmapFrame.Create(fileStream).Metadata;
                    Program.TRACKS(filename + " need = " + System.DateTime.Now.Subtract(timestart).TotalSeconds.ToString());
                    return metadata.Comment;
                }
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
                return "";
            }
        }

        public static bool FileIsLocked(string file)
        {
            try
            {
                // Opens the file for writing with no sharing. If that succeeds, no other handle
                // blocks it, and disposing the stream releases the file at once before false is
                // returned.
                using (FileStream stream = File.Open(file, FileMode.Open, FileAccess.Write, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException ex)
            {
                // Keeps the low 16 bits of the HRESULT, since (1 << 16) - 1 is 0xFFFF; for example
                // 0x80070020 becomes 0x20, which is 32. Only the two codes tested count as locked.
                // A missing file raises FileNotFoundException, an IOException with another code,
                // so it returns false.
                var errorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                return errorCode == 32 || errorCode == 33;
            }
            catch (Exception ex)
            {
                // Other failures, such as denied access, also give false, so false does not prove
                // that the file can be written.
                return false;
            }
        }

        /// <summary>
        /// Turns the image in place with RotateFlip and returns the same instance, so callers may
        /// ignore the result. A value of 1, or any value outside 1 to 8, leaves the image
        /// unchanged.
        /// </summary>
        private Image ImageOrientation(Image srce, ushort orient)
        {
            /*
                Value   Orientation
                1       upper/left
                2       upper/right
                3       lower/right
                4       lower/left
                5       left/upper
                6       right/upper
                7       right/lower
                8       left/lower
            */

            switch (orient)
            {
                case 1:
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
                case 2:
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;
                case 3:
                    srce.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 4:
                    srce.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
                case 5:
                    srce.RotateFlip(RotateFlipType.Rotate90FlipX);
                    break;
                case 6:
                    srce.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 7:
                    srce.RotateFlip(RotateFlipType.Rotate270FlipX);
                    break;
                case 8:
                    srce.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                default:
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
            }

            return srce;
        }
        // 顯示資料夾裡的圖片
        public void ShowFolderImages(ref PictureBox pictureBox, ref System.Windows.Forms.Panel pnlContainer)
        {
            Program.TRACKA();
            // Requires imgTuple and NumOfFiles from an ImagesInFolder call. New PictureBoxes are
            // appended to Pictures without clearing it; the one- and two-argument ImagesInFolder
            // empty it beforehand through initial. Each cell is 128 wide and holds an image over a
            // 25-high caption button.
            pictureBox.Image = null;

            try
            {
                // The earlier listing's thumbnails and captions are released with their bitmaps
                // and fonts; a caption's font is set together with its picture.
                for (int j = 0; imgArray != null && j < imgArray.Length; j++)
                {
                    if (imgArray[j].Image != null) { imgArray[j].Image.Dispose(); CreationDateArray[j].Font.Dispose(); }
                    imgArray[j].Dispose();
                    CreationDateArray[j].Dispose();
                }
                pictureBox.Controls.Clear();
                pictureBox.Refresh();

                // Returning here leaves the container empty, with the old controls already
                // disposed.
                if (NumOfFiles == 0)
                    return;

                DateTime start = System.DateTime.Now;
                // 每列起始位置
                int left = 4;

                // 每行起始位置
                int top = 4;

                // 每個圖片高度
                int pictureHeight = 128;

                // 每個圖片寬度
                int pictureWidth = 128;

                // 建立物件的大小                
                int maxRowHeight = pictureHeight;

                Image imgFromFile = null;
                string[] imgExt = new string[] { ".GIF", ".JPG", ".JPEG", ".BMP", ".PNG" };

                int cNumOfPicture = 0;

                int cHeight = 25;

                // The container is fitted to the panel width less 25, the caption height reused as
                // a margin, and to the panel height; its final height is set after the loop.
                pictureBox.Size = new Size(pnlContainer.Width - cHeight, pnlContainer.Height);

                Console.WriteLine("NumOfFiles = {0}", NumOfFiles.ToString());
                // AddControls replaces both control arrays; the earlier ones were released above.
                AddControls(NumOfFiles); // add control by file numbers

                for (int index = 0; index < NumOfFiles; index++)
                {
                    string exten = imgTuple[index].Item2.ToUpper();

                    if (exten == ".JPG" || exten == ".JPEG" || exten == ".BMP" || exten == ".GIF" || exten == ".PNG")
                    {
                        try
                        {
                            string orient = string.Empty;
                            string thumb = string.Empty;

                            ushort orientation = 0;
                            bool includeThumbnail = false;

                            try
                            {
                                // ExifReader throws ExifLibException for files it cannot parse,
                                // and the catches below then load the full image instead. Any
                                // other error takes the same fallback.
                                using (ExifLib.ExifReader xreader = new ExifLib.ExifReader(imgTuple[index].Item1))
                                {
                                    includeThumbnail = true;
                                    // The embedded EXIF thumbnail is used when present. Only this
                                    // path applies the Orientation tag, so a full image loaded
                                    // below is shown as stored.
                                    byte[] thumbnail = xreader.GetJpegThumbnailBytes();
                                    if (thumbnail == null)
                                    {
                                        Console.WriteLine("ImageFolder.cs - ShowFolderImages:  index = " + index.ToString() + ", Image File = " + imgTuple[index].Item1 + " CANNOT FIND thumbnail image");

                                        // 原始圖檔讀取並建立控制項
                                        using (System.Drawing.Image img = ImageFast.FromFile(imgTuple[index].Item1)) // ImageFast加快影像的讀出速度
                                        {
                                            // new Bitmap copies the pixels into a bitmap that
                                            // outlives the using block, in which the loaded image
                                            // is disposed.
                                            imgFromFile = new Bitmap(img);
                                        }
                                    }
                                    else
                                    {
                                        // 縮圖圖檔讀取並建立控制項
                                        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(thumbnail))
                                        {
                                            imgFromFile = new Bitmap(System.Drawing.Image.FromStream(stream));

                                            // GetTagValue returns false when the tag is missing,
                                            // and the thumbnail is then kept as stored.
                                            if (xreader.GetTagValue(ExifTags.Orientation, out orientation))
                                            {
                                                ImageOrientation(imgFromFile, orientation);
                                            }
                                        }

                                    }
                                }

                            }
                            catch (ExifLib.ExifLibException exif)
                            {
                                // If this fallback also throws, the exception reaches the empty
                                // outer catch and the file is skipped: its controls are not added
                                // and Pictures gets no entry for it.
                                using (System.Drawing.Image img = ImageFast.FromFile(imgTuple[index].Item1))
                                {
                                    imgFromFile = new Bitmap(img);
                                }
                            }
                            catch (Exception ex)
                            {
                                using (System.Drawing.Image img = ImageFast.FromFile(imgTuple[index].Item1))
                                {
                                    imgFromFile = new Bitmap(img);
                                }
                            }



                            if (imgFromFile == null)
                            {
                                // fail to get image
                                FlexibleMessageBox.Show("====== ImageFolder.cs - ShowFolderImages Error: " + "cannot get the corect image form " + imgTuple[index].Item1);
                            }
                            else
                            {
                                // Cells advance 132 pixels, 128 plus a gap of 4. In a 600-wide
                                // container a row holds x = 4, 136, 268 and 400; the next cell
                                // would end at 660, so it wraps to x = 8 on a row 132 lower.
                                if (left + pictureWidth > pictureBox.Width)
                                {
                                    left = 4 + 4;
                                    top += pictureHeight + 4;
                                    pictureHeight = maxRowHeight;
                                }

                                if (pictureHeight < maxRowHeight)
                                    pictureHeight = maxRowHeight;

                                imgArray[index].Left = left;
                                imgArray[index].Top = top;
                                imgArray[index].Width = pictureWidth;
                                // pictureHeight stays 128 here, so the image is 128 - 25 + 2 = 105
                                // high. The caption starts 103 below top and covers the image's
                                // last two pixels.
                                imgArray[index].Height = pictureHeight - cHeight + 2;
                                imgArray[index].BackColor = Color.Black;
                                imgArray[index].BorderStyle = BorderStyle.FixedSingle;
                                imgArray[index].SizeMode = PictureBoxSizeMode.Zoom;
                                imgArray[index].Visible = true;
                                imgArray[index].Image = imgFromFile;

                                CreationDateArray[index].TextAlign = ContentAlignment.TopCenter;
                                CreationDateArray[index].Left = left;
                                CreationDateArray[index].Top = top + pictureHeight - cHeight;
                                CreationDateArray[index].Size = new Size(pictureWidth, cHeight);

                                // Only the first ten characters of the date string are shown,
                                // which is the day in the yyyy/MM/dd layout. Shorter strings give
                                // an empty caption.
                                if (!"".Equals(imgTuple[index].Item3) && imgTuple[index].Item3.Length >= 10)
                                    CreationDateArray[index].Text = imgTuple[index].Item3.Substring(0, 10);
                                else
                                    CreationDateArray[index].Text = "";

                                CreationDateArray[index].UseVisualStyleBackColor = true;
                                CreationDateArray[index].Visible = true;
                                FontFamily newfamily = new FontFamily("Arial");
                                System.Drawing.Font newfont = new System.Drawing.Font(newfamily, 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
                                CreationDateArray[index].Font = newfont;

                                // add picture
                                Pictures.Add(imgArray[index]);

                                // Image.Tag carries the full path used by checkDifDate,
                                // PhotoDelete and the click event. The control's Tag is the
                                // imgTuple index, which the click handlers cast back to int.
                                imgArray[index].Image.Tag = imgTuple[index].Item1;
                                imgArray[index].Tag = index;

                                imgArray[index].Click -= new System.EventHandler(ClickImage_EventHandler); //防止多重註冊
                                imgArray[index].Click += new System.EventHandler(ClickImage_EventHandler);

                                imgArray[index].DoubleClick -= new System.EventHandler(DoubleClickImage_EventHandler); //防止多重註冊
                                imgArray[index].DoubleClick += new System.EventHandler(DoubleClickImage_EventHandler);

                                pictureBox.Controls.Add(imgArray[index]);
                                pictureBox.Controls.Add(CreationDateArray[index]);

                                left += pictureWidth + 4;
                                // DoEvents lets the window repaint and handle input between
                                // thumbnails, so clicks on pictures already added can run the
                                // handlers while the loop is still going.
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(1);

                                cNumOfPicture++;
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }

                Console.WriteLine("X. ImageFolder.cs - getAllImagesFromDirectory ShowFolderImages need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString());

                Console.WriteLine("ImageFolder.cs - NumOfImages = " + cNumOfPicture.ToString() + ", NumOfFiles = " + NumOfFiles.ToString());
                pnlContainer.AutoScroll = true;

                pictureBox.Dock = DockStyle.None;

                // The container is made tall enough for the last row so the panel's AutoScroll can
                // reach it. With three rows the last top is 4 + 2 * 132 = 268 and the needed
                // height is 268 + 128 + 4 = 400. That height is used only when the container is
                // shorter.
                if (pictureBox.Height > top + pictureHeight + 4)
                {
                    pictureBox.Size = new Size(pnlContainer.Width - cHeight, pictureBox.Height);
                }
                else
                {
                    pictureBox.Size = new Size(pnlContainer.Width - cHeight, top + pictureHeight + 4);
                }
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
            }
        }

        public void SaveFolderImagese()
        {
            Program.TRACKA();
            int cNumOfPicture = 0;
            DateTime start = System.DateTime.Now;

            try
            {
                if (NumOfFiles == 0)
                    return;

                Image imgFromFile = null;

                // Builds the same Pictures entries and tags as ShowFolderImages, but with full
                // images and without layout, captions or click handlers. The PictureBoxes are not
                // put in any container, and Pictures is appended to, not cleared.
                AddControls(NumOfFiles); // add control by file numbers

                for (int index = 0; index < NumOfFiles; index++)
                {
                    string exten = imgTuple[index].Item2.ToUpper();

                    if (exten == ".JPG" || exten == ".JPEG" || exten == ".BMP" || exten == ".GIF" || exten == ".PNG")
                    {
                        try
                        {
                            // Image.FromFile keeps the file open until the image is disposed.
                            // Copying into a new Bitmap inside the using block lets the file go
                            // while the copy is kept.
                            using (System.Drawing.Image img = System.Drawing.Image.FromFile(imgTuple[index].Item1))
                            {
                                imgFromFile = new Bitmap(img);
                            }
                            imgArray[index].Visible = true;
                            imgArray[index].Image = imgFromFile;
                            Pictures.Add(imgArray[index]);

                            imgArray[index].Image.Tag = imgTuple[index].Item1;
                            imgArray[index].Tag = index;

                            Application.DoEvents();
                            System.Threading.Thread.Sleep(1);

                            cNumOfPicture++;

                            imgFromFile = null;
                        }
                        catch (Exception ex)
                        {
                            // A file that fails is logged and skipped, and the loop goes on with
                            // the next index.
                            Program.TRACKEX(ex);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
            }

            Console.WriteLine(">>>>>>>>>> ImageFolder.cs - SaveFolderImagese() NumOfImages = " + cNumOfPicture.ToString()
                + ", NumOfFiles = " + NumOfFiles.ToString() + ", need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString());
        }

        /// <summary>
        /// Has the signature of Image.GetThumbnailImageAbort; returning false lets thumbnail
        /// creation continue.
        /// </summary>
        bool ThumbnailCallback()
        {
            Program.TRACKA();

            return false;
        }

        // 新增一張以編輯圖說
        public void AddPicture(ref PictureBox pictureBox, ref System.Windows.Forms.Panel pnlContainer, Image img)
        {
            Program.TRACKA();

            // The new PictureBox has no handlers or layout yet. ShowPictures gives it its position
            // and its Tag index, and puts an index string in Image.Tag unless img.Tag names an
            // existing file.
            PictureBox picShower = new PictureBox();
            picShower.Image = img;
            Pictures.Add(picShower);
            ShowPictures(ref pictureBox, ref pnlContainer);
        }

        // 另存新檔
        public bool SavePictures(string videoName, string path)
        {
            Program.TRACKA();
            FileInfo fi = new FileInfo(videoName);
            // Strips the extension by cutting at its first occurrence, so "clip.mp4" gives "clip"
            // and the selection is written as clip_00.jpg, clip_01.jpg and so on. A name without
            // an extension gives an empty base, since IndexOf of an empty string is 0.
            string fileName = fi.Name.Substring(0, fi.Name.IndexOf(fi.Extension));

            for (int i = 0; i < SelectedPictures.Count; i++)
            {
                string newFileName = path + @"\" + fileName + "_" + i.ToString().PadLeft(2, '0') + ".jpg";
                // Image.Save with only a path chooses the encoder from the image's format, not
                // from the .jpg name. Save errors are not caught and reach the caller; true is
                // returned once every file is written.
                SelectedPictures[i].Image.Save(newFileName);
            }
            return true;
        }

        // 另存新檔
        public void SavePicturesFile(int index, string newFileName, string path)
        {
            Program.TRACKA();
            Console.WriteLine("SavePicturesFile - index = " + index.ToString() + ", newFileName = " + newFileName + ",  path " + path);

            try
            {
                // A bad index or a failed save is logged and not rethrown, so the caller gets no
                // sign of failure.
                string file = path + @"\" + newFileName;
                Pictures[index].Image.Save(file);
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
            }
        }

        // 刪除已勾選畫面
        public void DeletePicture(ref PictureBox pictureBox, ref System.Windows.Forms.Panel pnlContainer)
        {
            Program.TRACKA();

            for (int i = 0; i < SelectedPictures.Count; i++)
            {
                // List.Remove compares references, so only the selected PictureBox objects
                // themselves leave Pictures. ShowPictures then clears the container and lays out
                // the pictures that remain.
                Pictures.Remove(SelectedPictures[i]);
            }
            SelectedPictures.Clear();
            ShowPictures(ref pictureBox, ref pnlContainer);
        }



        // 刪除全部畫面
        public void DeleteAllPicture(ref PictureBox pictureBox, ref System.Windows.Forms.Panel pnlContainer)
        {
            Program.TRACKA();

            for (int i = 0; i < Pictures.Count; i++)
            {
                Pictures.Remove(Pictures[i]);
            }
            // Clear empties Pictures whatever the loop above left. ShowPictures then shows nothing
            // and shrinks the container to the height of one row.
            Pictures.Clear();
            SelectedPictures.Clear();
            ShowPictures(ref pictureBox, ref pnlContainer);
        }

        // 清空 Pictures陣列
        public void ClearPictures(ref PictureBox pictureBox, ref System.Windows.Forms.Panel pnlContainer)
        {
            Program.TRACKA();

            // Only the lists and the anchor are reset; the controls already in the container stay
            // until the next layout.
            initial();
        }

        // 資料夾畫面列表
        private void ShowPictures(ref PictureBox pictureBox, ref System.Windows.Forms.Panel pnlContainer)
        {
            Program.TRACKA();

            // 每列起點
            int left = 4;

            // 每行起點
            int top = 4;

            // 每個圖片高度
            int pictureHeight = 128;

            // 每個圖片寬度
            int pictureWidth = 128;

            // 總圖片高度
            int sumHeight = pictureHeight;

            string[] imgExt = new string[] { ".GIF", ".JPG", ".JPEG", ".BMP", ".PNG" };

            pictureBox.Controls.Clear();
            pictureBox.Refresh();

            int cRowWidth = 2;
            // Lays Pictures out in square cells sized to fill the container, which is the panel
            // width less 20.
            pictureBox.Size = new Size(pnlContainer.Width - 20, pnlContainer.Height);

            // Two cells per row. With a 400-wide container each side is (400 - 24) / 2 - 4 = 184,
            // giving x = 4 and 192; a third cell would end at 564, so it wraps.
            pictureHeight = (pictureBox.Width - 20 - 4) / cRowWidth - 4;
            pictureWidth = pictureHeight;

            // 如果高度超過限制時調整行度
            if ((NumOfFiles * (pictureHeight + 4)) > 32767)
            {
                // When NumOfFiles cells stacked one per row would total more than 32767 pixels,
                // the column count grows. For 400 files at side 184 the total is 400 * 188 =
                // 75200, so 75200 / 32767 + 1 = 3 columns and the side becomes (400 - 20 + 4) / 3
                // - 4 = 124. The estimate uses NumOfFiles from the last listing, not
                // Pictures.Count.
                cRowWidth = (NumOfFiles * (pictureHeight + 4)) / 32767 + 1;
                pictureBox.Size = new Size(pnlContainer.Width - 20, pnlContainer.Height);

                pictureHeight = (pictureBox.Width - 20 + 4) / cRowWidth - 4;
                pictureWidth = pictureHeight;
            }

            int index = 0;
            pictureBox.Size = new Size(pnlContainer.Width - 20, pnlContainer.Height);
            Console.WriteLine("NumOfFiles = {0}", NumOfFiles.ToString());
            for (int i = 0; i < Pictures.Count; i++)
            {
                Image img = Pictures[i].Image;

                try
                {
                    // Rows wrap back to x = 4. Each cell stays square because pictureHeight is
                    // reset to pictureWidth.
                    if (left + pictureWidth > pictureBox.Width)
                    {
                        left = 4;
                        top += pictureHeight + 4;
                        pictureHeight = pictureWidth;
                    }

                    if (pictureHeight < pictureWidth)
                        pictureHeight = pictureWidth;

                    Pictures[i].Left = left;
                    Pictures[i].Top = top;
                    Pictures[i].Width = pictureWidth;
                    Pictures[i].Height = pictureHeight;
                    Pictures[i].BackColor = Color.Black;
                    Pictures[i].BorderStyle = BorderStyle.FixedSingle;
                    Pictures[i].SizeMode = PictureBoxSizeMode.Zoom;
                    Pictures[i].Visible = true;
                    // Tag becomes the position in Pictures, and the Shift-click range uses it to
                    // index Pictures directly.
                    Pictures[i].Tag = i;
                    // Pictures without an existing file path get the index as a string in Image.Tag.
                    if (!File.Exists(Pictures[i].Image.Tag as string))
                        Pictures[i].Image.Tag = i.ToString();

                    Pictures[i].Click -= new System.EventHandler(ClickImage_EventHandler); //防止多重註冊
                    Pictures[i].Click += new System.EventHandler(ClickImage_EventHandler);

                    Pictures[i].DoubleClick -= new System.EventHandler(DoubleClickImage_EventHandler); //防止多重註冊
                    Pictures[i].DoubleClick += new System.EventHandler(DoubleClickImage_EventHandler);

                    pictureBox.Controls.Add(Pictures[i]);

                    left += pictureWidth + 4;

                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1);
                    index++;
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                }
            }

            pnlContainer.AutoScroll = true;
            pictureBox.Dock = DockStyle.None;
            // Unlike ShowFolderImages, the height is set to the content alone, even when that is
            // shorter than the panel.
            pictureBox.Size = new Size(pnlContainer.Width - 20, top + pictureHeight + 4);
            Console.WriteLine("NumOfImages = {0}", index.ToString());
        }

        //點選圖片事件 相當於文件總管的左鍵點選
        private void ClickImage_EventHandler(object sender, EventArgs e)
        {
            Program.TRACKA();

            Console.WriteLine("ImageFolder.cs - ClickImage_EventHandler Start");
            // The handler runs on every click, including the first click of a double-click. Ctrl
            // toggles the clicked picture in the selection, Shift selects a range from the anchor,
            // and a plain click selects only this picture.
            PictureBox pic = (PictureBox)sender;
            pic.BackColor = pic.BackColor == Color.Black ? Color.Transparent : Color.Black;

            try
            {
                if (_controlKey)
                {
                    // Tags are compared as objects, so this is a reference comparison: each
                    // picture's own Tag instance matches only that picture.
                    if (SelectedPictures.Exists(x => x.Image.Tag == pic.Image.Tag))
                    {
                        CancelPhotoSelected(pic);
                    }
                    else
                    {
                        PhotoSelected(pic);
                    }
                }
                else if (_shiftkey)
                {
                    PhotoClear();
                    // With anchor 2 and a click on the picture tagged 5, pictures 2 to 5 are
                    // selected and the anchor stays 2. A following Shift-click on 0 then selects 0
                    // to 2 and moves the anchor to 0.
                    int minimalindex = (int)pic.Tag;
                    int min = CurrentPictureIndex < minimalindex ? CurrentPictureIndex : minimalindex;
                    int max = CurrentPictureIndex > minimalindex ? CurrentPictureIndex : minimalindex;
                    for (int index = min; index <= max; index++)
                    {
                        PhotoSelected(Pictures[index]);
                    }
                    CurrentPictureIndex = min;
                }
                else
                {
                    PhotoClear();
                    PhotoSelected(pic);
                }
                // The selection count is published through GlobalVar before the callback runs.
                GlobalVar.imagefolder_selectcount = SelectedPictures.Count;

                // With no subscriber the event is null and the call throws, and the catch below
                // logs it.
                ReturnCallback((string)pic.Image.Tag);
            }
            catch (Exception er)
            {
                Program.TRACKEX(er);
            }
        }

        //雙點選圖片事件 相當於文件總管的左、右鍵雙點選
        private void DoubleClickImage_EventHandler(object sender, EventArgs e)
        {
            Program.TRACKA();

            Console.WriteLine("ImageFolder.cs - DoubleClickImage_EventHandler Start");
            PictureBox pic = (PictureBox)sender;
            // There is no catch here, so a non-int Tag or a missing DoubleClcikReturnCallback
            // subscriber throws out of the event. The Click handler has already run for the first
            // click, and this callback gets the control's Tag index as a string, not the path.
            int tagindex = (int)pic.Tag;
            PhotoClear();
            PhotoSelected(pic);
            GlobalVar.imagefolder_selectcount = SelectedPictures.Count;
            DoubleClcikReturnCallback(tagindex.ToString());
        }

        void PhotoClear()
        {
            // Turns each selected picture back to transparent before emptying the list; the anchor
            // is kept.
            for (int i = 0; i < SelectedPictures.Count; i++)
            {
                SelectedPictures[i].BackColor = Color.Transparent;
            }

            SelectedPictures.Clear();
        }

        /// <summary>  
        /// 用戶選擇圖片  
        /// </summary>  
        /// <param name="photo">PictureBox 對像</param>  
        void PhotoSelected(PictureBox photo)
        {
            try
            {
                // The picture is added and colored before the Tag cast, so if the cast fails it
                // stays selected and the anchor keeps its old value. No duplicate check is made
                // here; the handlers clear the list or test membership first.
                SelectedPictures.Add(photo);
                photo.BackColor = Color.Yellow;
                CurrentPictureIndex = (int)photo.Tag;
            }
            catch (Exception e)
            {
                Program.TRACKEX(e);
            }
        }



        /// <summary>    
        /// 取消選擇圖片  
        /// </summary>  
        void CancelPhotoSelected(PictureBox photo)
        {
            // Removes only the first matching reference and leaves the anchor unchanged.
            SelectedPictures.Remove(photo);
            photo.BackColor = Color.Transparent;

            Console.WriteLine("Remove PIC >> " + photo.Image.Tag.ToString());
        }



        /// <summary>    
        /// 清除圖片選擇狀態  
        /// </summary>  
        public void PhotoClearAll()
        {
            PhotoClear();
            // Resetting the anchor to 0 makes the next Shift-click range start at the first
            // picture.
            CurrentPictureIndex = 0;
        }



        /// <summary>  
        /// 全選所有圖片  
        /// </summary>  
        public void PhotoSelectedAll()
        {
            // Every picture turns yellow whatever its former color, and the anchor goes to the
            // first picture.
            SelectedPictures.Clear();

            for (int i = 0; i < Pictures.Count; i++)
            {
                PictureBox pic = Pictures[i];
                pic.BackColor = Color.Yellow;
                SelectedPictures.Add(pic);
            }
            CurrentPictureIndex = 0;

            Console.WriteLine("############ ImageFolder.cs - PhotoSelectedAll() - SelectedPictures.Count = " + SelectedPictures.Count.ToString());
        }

        /// <summary>    
        /// 全不選所有圖片  
        /// </summary>  
        public void PhotoUnSelectedAll()
        {
            for (int i = 0; i < Pictures.Count; i++)
            {
                PictureBox pic = Pictures[i];
                // Any color other than black maps to black, so a selected, yellow picture turns
                // black and a black one turns transparent. Every picture leaves SelectedPictures.
                pic.BackColor = pic.BackColor == Color.Black ? Color.Transparent : Color.Black;
                SelectedPictures.Remove(pic);
            }
            CurrentPictureIndex = 0;
        }

        /// <summary>    
        /// 刪除已選擇圖片的檔案  
        /// </summary>  
        public bool PhotoDelete()
        {
            // Deletes only the files. Pictures, SelectedPictures and the shown controls are left
            // as they are, so a new listing is needed to drop the removed images. Delete errors
            // are not caught.
            for (int i = 0; i < SelectedPictures.Count; i++)
            {
                string file = (string)(SelectedPictures[i].Image.Tag);
                if (File.Exists(file))
                    File.Delete(file);
            }
            return true;
        }

        /// <summary>
        /// Walks the tree depth first, handling each file of a folder before descending into its
        /// subfolders. An exception, such as from a folder that cannot be read, is not caught and
        /// ends the whole walk.
        /// </summary>
        public static void ProcessDirectory(string targetDirectory)
        {
            // Process the list of files found in the directory.
            string[] fileEntries = Directory.GetFiles(targetDirectory);
            foreach (string fileName in fileEntries)
                ProcessFile(fileName);

            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries)
                ProcessDirectory(subdirectory);
        }

        /// <summary>
        /// Only writes the path to the console.
        /// </summary>
        public static void ProcessFile(string path)
        {
            Console.WriteLine("Processed file '{0}'.", path);
        }
    }

}
