/*
 * Adds photo directories, lists their subfolders and shows the images of a chosen subfolder as a
 * grid of clickable thumbnails. Images_Click and QueryPatient_Argument pass a root to
 * AddDirInquiry_Path, which picks the directories one level above the deepest one and hands each
 * to AddDirInquiry. AddDirInquiry appends them to the static tempDirs and tempDirsOnly lists,
 * rebinds lstDir and calls ShowPathPhotoFolders, which binds the subfolders to lstDirPhotos and
 * selects the last one. ShowFolderPhotos then runs ImagesInFolder to fill and sort imgTuple, and
 * ShowFolderImages to build one PictureBox and caption Button per entry. Clicking a thumbnail
 * publishes the list and index through GlobalVar and the static MainForm owner, while right-clicks
 * export a file or folder after a password check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ookii.Dialogs;

namespace ImagePro
{
    public partial class PatientControl : UserControl
    {
        public static string stxtBIRTHDAY_Text = "";
        public static string stxtTELNO_Text = "";
        public static string stxtCNAME_Text = "";
        public static string stxtCHART_CODE_Text = "";

        /// <summary>
        /// Parallel to CreationDateArray and imgTuple: slot i holds the thumbnail for imgTuple[i],
        /// and its Tag stores i so the click handler can find the entry again.
        /// </summary>
        private PictureBox[] imgArray;
        /// <summary>
        /// Date captions drawn under each thumbnail; created together with imgArray by AddControls
        /// and released together by DisposeThumbnails.
        /// </summary>
        private Button[] CreationDateArray;
        /// <summary>
        /// Static, so the full path of the last clicked thumbnail is shared by every instance of
        /// the control.
        /// </summary>
        public static string ImageToShow;
        /// <summary>
        /// Each entry is (full path, extension, taken date-time text) for one image in the current
        /// folder, sorted by the date text in ImagesInFolder.
        /// </summary>
        private List<Tuple<string, string, string>> imgTuple = new List<Tuple<string, string, string>>();
        /// <summary>
        /// Set by ShowFolderPhotos and the folder right-click; Images_Click opens its dialog here
        /// when this is non-empty, ahead of the configured defaults.
        /// </summary>
        public string folderPath = "";
        /// <summary>
        /// Number of image entries found by ImagesInFolder; ShowFolderImages and
        /// ClickImage_EventHandler size their loops by it, and it is reset to 0 first so a missing
        /// folder produces an empty grid.
        /// </summary>
        private int NumOfFiles;
        /// <summary>
        /// Reads the taken date of an image, both as a full date-time text for sorting and as the
        /// visit date passed on when a thumbnail is clicked.
        /// </summary>
        private global::ClassLibrary.ImageFolder imgFolder = new global::ClassLibrary.ImageFolder();
        private List<PhotoFolder> tempFolders = new List<PhotoFolder>();

        /// <summary>
        /// Full paths of every directory added through AddDirInquiry; static, so all instances see
        /// the same list.
        /// </summary>
        private static List<string> _tempDirs = new List<string>();
        public static List<string> tempDirs
        {
            get { return _tempDirs; }
            set { _tempDirs = value; }
        }

        /// <summary>
        /// Last path segment of each entry in tempDirs, added in the same call, so index i in both
        /// lists refers to the same directory; lstDir_Click relies on that when lstDir shows these
        /// names.
        /// </summary>
        private static List<string> _tempDirsOnly = new List<string>();
        public static List<string> tempDirsOnly
        {
            get { return _tempDirsOnly; }
            set { _tempDirsOnly = value; }
        }

        private List<PhotoFolder> tempTodayFolders = new List<PhotoFolder>();
        /// <summary>
        /// Receives the PhotoFolder list that ShowPathPhotoFolders binds to lstDirPhotos; passed by
        /// ref because that method replaces the list object.
        /// </summary>
        private List<PhotoFolder> tempDirFolders = new List<PhotoFolder>();

        /// <summary>
        /// Date text edited through the calendar dialog in RegistryDate; the dialog is seeded with
        /// the current value.
        /// </summary>
        private string _RegisterDate = "";
        public string RegisterDate
        {
            get { return _RegisterDate; }
            set { _RegisterDate = value; }
        }

        /// <summary>
        /// Static last mouse position; the pictureBox1 handlers log a down or move only when the
        /// position differs from it.
        /// </summary>
        public static Point mouse_point;
        /// <summary>
        /// Set true by panel3_MouseEnter and false by panel3_MouseLeave.
        /// </summary>
        public bool on_patient_image_list = false;
        /// <summary>
        /// Its calendar is forced to Gregorian in the default constructor.
        /// </summary>
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// Static, so one MainForm is shared by every PatientControl; Initialize must run before a
        /// thumbnail click or Images_Click, both of which call into it.
        /// </summary>
        private static MainForm owner;
        public MainForm Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        public void Initialize(MainForm owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Builds the designer controls, loads localized texts, then applies the settings flags
        /// before any directory is added, so SystemSettings must already be loaded when the control
        /// is created.
        /// </summary>
        public PatientControl()
        {
            Program.TRACKA(".ctor", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 123);
            // Required for Windows Form Designer support
            InitializeComponent();

            set_language();
            PatientControl_Refresh();
            culture.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();


        }

        /// <summary>
        /// Builds the designer controls only; this overload runs neither set_language nor
        /// PatientControl_Refresh, so texts and button or tab visibility stay as the designer set
        /// them.
        /// </summary>
        public PatientControl(string CHART_CODE, string CNAME, string TELNO, string BIRTHDAY)
        {
            Program.TRACKA(".ctor", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 139);
            InitializeComponent();
        }
        /// <summary>
        /// Full paths are laid out right-to-left and bare folder names left-to-right, following the
        /// ImageProDirsOnly flag that Refresh_lstDir also uses to pick the list.
        /// </summary>
        private void lstDir_RightToLeft()
        {
            if (SystemSettings.SystemParameters.ImageProDirsOnly == "Y")
            {
                this.lstDir.RightToLeft = RightToLeft.No;
            }
            else
            {
                this.lstDir.RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Replaces the UI thread culture with a copy of the current one whose short date is
        /// year/month/day and long time uses hh, the 12-hour field, so 13:05:00 prints as 01:05:00;
        /// all later date formatting on this thread uses these patterns.
        /// </summary>
        private void PatientControl_Load(object sender, EventArgs e)
        {
            Program.TRACKS(this.Name + "_Load START", "PatientControl_Load", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 158);
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
            customCulture.DateTimeFormat.ShortDatePattern = "yyyy'/'MM'/'dd";
            customCulture.DateTimeFormat.LongTimePattern = "hh':'mm':'ss";
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;
            if (SystemSettings.SystemParameters.ImageProDirsOnly == "Y")
            {
                this.lstDir.RightToLeft = RightToLeft.No;
            }
            else
            {
                this.lstDir.RightToLeft = RightToLeft.Yes;
            }
        }
        /// <summary>
        /// Rebinds lstDir, then shows btnRefresh when ImageProLinkType is anything but IMAGEPRO in
        /// any letter case, and shows btnImages plus tabDir only when ImageProDirEnable is "Y".
        /// </summary>
        public void PatientControl_Refresh()
        {
            Refresh_lstDir();

            if (SystemSettings.SystemParameters.ImageProImportEnable == "Y")
            {
            }
            else
            {
            }

            if (SystemSettings.SystemParameters.ImageProLinkType.ToUpper() != "IMAGEPRO")
            {
                btnRefresh.Visible = true;
            }
            else
            {
                btnRefresh.Visible = false;
            }

            if (SystemSettings.SystemParameters.ImageProDirEnable == "Y")
            {
                btnImages.Visible = true;
                // The check uses the page name, so calling this refresh again does not add tabDir
                // a second time.
                if (!tabControl1.TabPages.ContainsKey("tabDir"))
                    tabControl1.TabPages.Add(tabDir);
            }
            else
            {
                btnImages.Visible = false;
                tabControl1.TabPages.Remove(tabDir);
            }
        }
        /// <summary>
        /// Returns the largest number of separators in the path of any subdirectory below path,
        /// searched recursively; for C:\P containing C:\P\A\x the deepest path has 3 separators, so
        /// the result is 3. Directories named pro or dtl in any case are not counted themselves,
        /// though their children still are; no subdirectories or any exception gives 0.
        /// </summary>
        private int getLongestPathCount(string path)
        {
            try
            {
                string[] directories = Directory.GetDirectories(path, "*", SearchOption.AllDirectories);
                int max = 0;
                for (int i = 0; i < directories.Length; i++)
                {
                    // The separator count is the length lost when all separators are removed:
                    // C:\P\A\x is 8 characters and 5 without them, so 3.
                    int currCount = directories[i].Length - directories[i].Replace(Path.DirectorySeparatorChar.ToString(), "").Length;
                    if (Path.GetFileName(directories[i]).ToString().ToLower() == "pro" || Path.GetFileName(directories[i]).ToLower() == "dtl")
                    {
                        Console.WriteLine("Path=" + directories[i] + " contains pro or dtl directory name, skip it");
                        continue;
                    }
                    if (max < currCount)
                    {
                        max = currCount;
                    }
                }
                return max;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "getLongestPathCount", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 248);
                return 0;
            }

        }
        /// <summary>
        /// Counts separators the same way for one path; a trailing separator counts too, so C:\P\
        /// gives 2 while C:\P gives 1.
        /// </summary>
        private int getLayerPathCount(string path)
        {
            try
            {
                int count = path.Length - path.Replace(Path.DirectorySeparatorChar.ToString(), "").Length;
                return count;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "getLayerPathCount", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 261);
                return 0;
            }


        }
        /// <summary>
        /// Lets the user pick a root directory, imports its photo folders and saves the root as the
        /// new ImageProDirDefault. The start path is folderPath when set, else ImageProDirDefault
        /// when non-empty, else PhotoSourcePath. Whether the dialog is accepted or cancelled, the
        /// owner is then switched to form 1 and refreshed.
        /// </summary>
        private void Images_Click(object sender, EventArgs e)
        {
            Program.TRACKA("Images_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 268);
            VistaFolderBrowserDialog folderDlg = new VistaFolderBrowserDialog();
            folderDlg.Description = GlobalVar.get_msg("請選擇圖檔的目錄。");
            if (SystemSettings.SystemParameters.ImageProDirDefault != null && SystemSettings.SystemParameters.ImageProDirDefault != "")
            {
                folderDlg.SelectedPath = SystemSettings.SystemParameters.ImageProDirDefault;

            }
            else
            {
                folderDlg.SelectedPath = SystemSettings.PhotoManagements.PhotoSourcePath;
            }
            try
            {
                if (folderPath != "")
                {
                    folderDlg.SelectedPath = folderPath;
                }
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    string newPath = folderDlg.SelectedPath;
                    // Adds the matching directories, selects tabDir and shows the last added entry
                    // before the setting is written.
                    AddDirInquiry_Path(ref newPath);
                    // Single quotes in the path are doubled so the whole path stays inside the SQL
                    // string literal.
                    string sql = "UPDATE SETUP SET DATA='" + newPath.Replace("'", "''") + "' WHERE GROUP_ID='imgpro_system' AND CNAME='ImageProDirDefault'";
                    GlobalVar.sqlDataAccess.Query(sql);
                }

                folderDlg.Dispose();
                Owner.Next_form_no = 1;
                Owner.active_page_show();
                Owner.Refresh();
            }
            catch (ObjectDisposedException ex)
            {
                Program.TRACKEX("ObjectDisposedException", ex, "Images_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 355);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "Images_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 360);
            }
        }
        /// <summary>
        /// Handles a click on one thumbnail: the sender's Tag is its index into imgTuple. It stores
        /// a copy of the whole list and the index in the GlobalVar slot for Owner.Next_form_no - 1,
        /// highlights the chosen thumbnail, sets the file path, name and visit date in GlobalVar
        /// and asks the owner to open the image. A right button click then also offers to export
        /// that file after a password check. Any exception is only written to the console.
        /// </summary>
        private void ClickImage_EventHandler(Object sender, EventArgs e)
        {

            Program.TRACKA("ClickImage_EventHandler", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 367);
            DateTime start = DateTime.Now;
            int index = -1;
            try
            {
                index = int.Parse((sender as PictureBox).Tag.ToString());
                ImageToShow = imgTuple[index].Item1;

                // A copy is stored, so the Clear in the next ImagesInFolder call leaves this
                // slot's list intact; Next_form_no must be at least 1 for the slot index to be
                // valid.
                GlobalVar.drawareaList[Owner.Next_form_no - 1] = new List<Tuple<string, string, string>>(imgTuple);
                GlobalVar.drawareaIndex[Owner.Next_form_no - 1] = index;
                // Every thumbnail goes back to black before the chosen one turns yellow, so
                // exactly one is highlighted.
                for (int i = 0; i < NumOfFiles; i++)
                {
                    imgArray[i].BackColor = Color.Black;
                }
                imgArray[index].BackColor = Color.Yellow;
                GlobalVar.FilePath = Path.GetDirectoryName(ImageToShow);
                GlobalVar.Filename = Path.GetFileName(ImageToShow);
                GlobalVar.VisitDate = imgFolder.GetTakePicDate(ImageToShow);
                Owner.Image_Click_from_PB(ImageToShow);

                // Rightclick to copy image
                if ((e as MouseEventArgs).Button == MouseButtons.Right)
                {
                    // Export requires the password dialog to return OK; any other result ends the
                    // handler after the image has already been opened.
                    using (PasswordForm passwordForm = new PasswordForm())
                    {
                        if (passwordForm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    // No is the default button, so pressing Enter on the prompt cancels the
                    // export.
                    if (FlexibleMessageBox.Show(GlobalVar.get_msg("是否要執行") + "? \r\n" + ImageToShow + "\n", GlobalVar.get_msg("照片匯出作業"), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        if (GlobalVar.DirectoryFileExists(ImageToShow))
                        {
                            ImageFileExport_one(ImageToShow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ClickImage_EventHandler:" + ex.Message);
            }
            Console.WriteLine("ClickImage_EventHandler need = " + DateTime.Now.Subtract(start).TotalSeconds.ToString() + ", Filename=" + ImageToShow);
        }
        /// <summary>
        /// Allocates fresh PictureBox and Button arrays of cNumber slots each; the previous arrays
        /// must already be released by DisposeThumbnails, as ShowFolderImages does before calling
        /// this.
        /// </summary>
        private void AddControls(int cNumber)
        {
            Program.TRACKA("AddControls", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 444);
            imgArray = new PictureBox[cNumber];
            CreationDateArray = new Button[cNumber];
            for (int j = 0; j < cNumber; j++)
            {
                imgArray[j] = new PictureBox();
                CreationDateArray[j] = new Button();
            }
        }
        /// <summary>
        /// Reads the top-level files of folderpath (no subfolders) whose names end in jpeg, jpg,
        /// bmp, gif or png in any letter case, and records path, extension and taken date-time text
        /// for each. It also sets the same thread culture as PatientControl_Load. Only
        /// ObjectDisposedException is caught here; other exceptions reach the caller.
        /// </summary>
        private void ImagesInFolder(string folderpath)
        {
            Program.TRACKA("ImagesInFolder", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 457);
            try
            {
                System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
                customCulture.DateTimeFormat.ShortDatePattern = "yyyy'/'MM'/'dd";
                customCulture.DateTimeFormat.LongTimePattern = "hh':'mm':'ss";
                System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;
                NumOfFiles = 0;
                if ((imgTuple != null) && imgTuple.Count != 0)
                    imgTuple.Clear();
                // A missing folder returns with NumOfFiles at 0 and imgTuple empty, so
                // ShowFolderImages draws nothing.
                if (!GlobalVar.DirectoryFileExists(folderpath))
                {
                    return;
                }
                var info = (from f in new DirectoryInfo(folderpath).GetFiles()
                            where (f.FullName.ToLower().EndsWith(".jpeg") || f.FullName.ToLower().EndsWith(".jpg") || f.FullName.ToLower().EndsWith(".bmp") || f.FullName.ToLower().EndsWith(".gif") || f.FullName.ToLower().EndsWith(".png"))
                            select f).ToArray();
                int nFile = 0;
                foreach (var s in info)
                {
                    imgTuple.Add(new Tuple<string, string, string>(s.FullName, s.Extension, imgFolder.GetTakePicDateTime(s.FullName)));
                    nFile++;
                }

                // NumOfFiles is taken before sorting; sorting does not change the count, so the
                // two stay equal.
                NumOfFiles = imgTuple.Count;
                // Sorted by string comparison of the date text, so the order is chronological only
                // when that text is written year first with fixed-width fields; OrderBy is stable,
                // so equal dates keep the directory listing order.
                imgTuple = imgTuple.OrderBy(item => item.Item3).ToList();

            }
            catch (ObjectDisposedException e)
            {
                Console.WriteLine("Caught: {0}", e.Message);
            }
        }
        /// <summary>
        /// 圖片反轉
        /// </summary>
        /// <param name="srce">圖片</param>
        /// <param name="orient">第幾個屬性</param>
        private Image ImageOrientation(Image srce, ushort orient)
        {
            // Maps the EXIF orientation value 1 to 8 to the RotateFlip that brings the picture
            // upright, rotating srce in place and returning the same object; for example 6 becomes
            // a 90 degree clockwise turn. Any other value leaves the image unchanged.
            switch (orient)
            {
                case 1:    // 水平，左上角
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
                case 2:    //水平，右上角
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;
                case 3:    //水平，右下角
                    srce.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 4:    //水平，左下角
                    srce.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
                case 5:    //垂直，左上角
                    srce.RotateFlip(RotateFlipType.Rotate90FlipX);
                    break;
                case 6:    //垂直，右上角
                    srce.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 7:    //垂直，右下角
                    srce.RotateFlip(RotateFlipType.Rotate270FlipX);
                    break;
                case 8:    //垂直，左下角
                    srce.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                default:
                    srce.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                    break;
            }
            return srce;
        }

        /// <summary>
        /// Disposes every thumbnail control together with its picture and caption font, then clears
        /// both arrays so a second call returns at once. Disposing a control also takes it off
        /// pictureBox1.
        /// </summary>
        private void DisposeThumbnails()
        {
            if (imgArray == null || CreationDateArray == null) return;
            for (int j = 0; j < imgArray.Length; j++)
            {
                // The picture and font are read before the controls are disposed, so they can
                // still be released afterwards.
                Image img = imgArray[j].Image;
                Font fnt = CreationDateArray[j].Font;
                imgArray[j].Dispose();
                CreationDateArray[j].Dispose();
                if (img != null)
                {
                    // The caption font is set in the same step as the picture.
                    img.Dispose();
                    fnt.Dispose();
                }
            }
            imgArray = null;
            CreationDateArray = null;
        }

        /// <summary>
        /// Rebuilds the thumbnail grid from imgTuple: old thumbnails are disposed first, and
        /// nothing more happens when NumOfFiles is 0. Cells are square, laid out left to right in
        /// columns across a width of panel3.Width - 20, with a 4 pixel gap; a cell is a picture on
        /// top and a 25 pixel date caption below. pictureBox1 is finally grown to the height of the
        /// last row so that panel3 can scroll over it.
        /// </summary>
        private void ShowFolderImages()
        {
            Program.TRACKA("ShowFolderImages", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 531);
            DisposeThumbnails();
            pictureBox1.Controls.Clear();
            pictureBox1.Refresh();

            if (NumOfFiles == 0)
            {
                return;
            }
            int Wimage = 300; //圖片寬度
            int Wleft = 4;  // 左間隔
            int Wtop = 4;    // 上間隔
            int thumbnailW = Wimage;
            int thumbnailH = Wimage;
            int ThumbnailSize = thumbnailH;
            string[] imgExtArray = { ".GIF", ".JPG", ".JPEG", ".BMP", ".PNG" };
            // 取得 Exif 資訊

            Image T_image;
            int numOfLine = 2;
            pictureBox1.Size = new Size(panel3.Width - 20, panel3.Height);
            // With two columns and panel3 300 wide, pictureBox1 is 280 wide and each cell is (280
            // - 4) / 2 - 4 = 134 pixels.
            thumbnailW = (pictureBox1.Width - 4) / numOfLine - 4;
            ThumbnailSize = thumbnailH = thumbnailW;
            ThumbnailSize = thumbnailH;
            System.Console.WriteLine("ShowFolderImages - pictureBox1.Size = " + pictureBox1.Size.ToString() + ", NumofLine = " + numOfLine.ToString() + ", ImgWidth = " + thumbnailW.ToString());

            // With 134 pixel cells each image adds 158 to the estimate, so 208 or more files reach
            // this branch; 500 files give 79000 / 32767 + 1 = 3 columns, and cells shrink to 276 /
            // 3 - 4 = 88 pixels.
            if (NumOfFiles * (thumbnailW + 20 + 4) > 32767) //The maximum value of a short
            {
                numOfLine = NumOfFiles * (thumbnailH + 20 + 4) / 32767 + 1;
                pictureBox1.Size = new Size(panel3.Width - 20, panel3.Height);
                thumbnailW = (pictureBox1.Width - 4) / numOfLine - 4;
                ThumbnailSize = thumbnailH = thumbnailW;
                System.Console.WriteLine("ShowFolderImages - pictureBox1.Size = " + pictureBox1.Size.ToString() + ", NumofLine = " + numOfLine.ToString() + ", ImgWidth = " + thumbnailW.ToString());
            }
            int intCount = 0;

            pictureBox1.Size = new Size(panel3.Width - 20, panel3.Height);
            Console.WriteLine("NumOfFiles = {0}", NumOfFiles.ToString());
            AddControls(NumOfFiles);
            for (int i = 0; i < NumOfFiles; i++)
            {
                // Only the five image extensions are drawn; an entry with any other extension
                // keeps its slot in the arrays but gets no control on the grid.
                var imgext = imgTuple[i].Item2.ToUpper();
                if (imgext == ".JPG" || imgext == ".JPEG" || imgext == ".BMP" || imgext == ".GIF" || imgext == ".PNG")
                {
                    try
                    {
                        String DateTimeOriginal = String.Empty;
                        ushort Orientation = 0;
                        try
                        {
                            // The thumbnail embedded in the EXIF data is used when there is one,
                            // and only that thumbnail is turned by its orientation tag. Without
                            // one, or when reading the EXIF data throws, the full file is decoded
                            // and copied into a new Bitmap so the loaded image can be disposed at
                            // once; such images are not rotated.
                            using (ExifLib.ExifReader reader = new ExifLib.ExifReader(imgTuple[i].Item1))
                            {
                                byte[] retBytes = reader.GetJpegThumbnailBytes();
                                if (retBytes == null)
                                {
                                    using (var temp = ImageFast.FromFile(imgTuple[i].Item1))
                                    {
                                        T_image = new Bitmap(temp);
                                    }
                                    Console.WriteLine("PatientControl.cs - ShowFolderImages:  index = " + i.ToString() + ", Image File = " + imgTuple[i].Item1 + " CANNOT FIND thumbnail image");
                                }
                                else
                                {
                                    using (MemoryStream ms = new MemoryStream(retBytes))
                                    {
                                        T_image = Image.FromStream(ms);
                                        if (reader.GetTagValue(ExifLib.ExifTags.Orientation, out Orientation))
                                        {
                                            ImageOrientation(T_image, Orientation);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.TRACKEX("index = " + i.ToString() + ", Image File = " + imgTuple[i].Item1, ex, "ShowFolderImages", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 632);
                            using (var temp = ImageFast.FromFile(imgTuple[i].Item1))
                            {
                                T_image = new Bitmap(temp);
                            }
                        }
                        if (T_image == null)
                        {
                            FlexibleMessageBox.Show("ShowFolderImages Error: cannot get the corect image form " + imgTuple[i].Item1);
                        }
                        else
                        {
                            // Wraps to a new row when the next cell would pass the right edge:
                            // with 134 pixel cells on a 280 wide box the left edges are 4 and 142,
                            // and a third cell at 280 wraps.
                            if (Wleft + thumbnailW > pictureBox1.Width)
                            {
                                Wleft = 4;
                                Wtop = Wtop + thumbnailH + 4;
                                thumbnailH = ThumbnailSize;
                            }
                            if (thumbnailH < ThumbnailSize)
                            {
                                thumbnailH = ThumbnailSize;
                            }
                            //變更成Picturebox，主要使用Click事情event
                            imgArray[i].Left = Wleft;
                            imgArray[i].Top = Wtop;
                            imgArray[i].Width = thumbnailW;
                            // The picture is the cell height minus 23, so it overlaps the top 2
                            // pixels of the caption that starts 25 pixels above the cell bottom.
                            imgArray[i].Height = thumbnailH - 25 + 2;
                            imgArray[i].BackColor = Color.Black;
                            imgArray[i].BorderStyle = BorderStyle.FixedSingle;
                            imgArray[i].SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                            imgArray[i].Visible = true;
                            imgArray[i].Image = T_image;

                            CreationDateArray[i].TextAlign = ContentAlignment.TopCenter;
                            CreationDateArray[i].Left = Wleft;
                            CreationDateArray[i].Top = Wtop + thumbnailH - 25;
                            CreationDateArray[i].Size = new Size(thumbnailW, 25);
                            // The caption shows the first 10 characters of the date text, or stays
                            // blank when that text is shorter than 10 characters.
                            if (!"".Equals(imgTuple[i].Item3) && imgTuple[i].Item3.Length >= 10)
                            {
                                CreationDateArray[i].Text = imgTuple[i].Item3.Substring(0, 10);
                            }
                            else
                            {
                                CreationDateArray[i].Text = "";
                            }
                            CreationDateArray[i].UseVisualStyleBackColor = true;
                            CreationDateArray[i].Visible = true;
                            FontFamily fontFam = new FontFamily("Arial");
                            // The caption font grows with cell width: a 134 pixel cell gives 5 +
                            // 134 / 30 = about 9.47 points.
                            float mywidth = 5 + thumbnailW / 30f;
                            CreationDateArray[i].Font = new Font(fontFam, mywidth, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
                            fontFam.Dispose();
                            imgArray[i].Tag = i;
                            // Removing the handler before adding it keeps a control from ever
                            // holding the click handler twice.
                            imgArray[i].Click -= new EventHandler(ClickImage_EventHandler);
                            imgArray[i].Click += new EventHandler(ClickImage_EventHandler);
                            pictureBox1.Controls.Add(imgArray[i]);
                            pictureBox1.Controls.Add(CreationDateArray[i]);
                            Wleft = Wleft + thumbnailW + 4;
                            // DoEvents lets the window repaint and handle input after each
                            // thumbnail, so other handlers can run while the grid is still being
                            // built.
                            Application.DoEvents(); System.Threading.Thread.Sleep(1);
                            intCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.TRACKEX(" index = " + i.ToString() + ", Image File = " + imgTuple[i].Item1, ex, "ShowFolderImages", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 706);

                    }
                }
            }
            // Height covers the last row plus a margin: five images in 134 pixel cells put the
            // last row at top 280, giving 280 + 134 + 4 = 418.
            pictureBox1.Size = new Size(panel3.Width - 20, Wtop + thumbnailH + 4);
            Console.WriteLine("NumOfImages = {0}", intCount.ToString());

        }
        /// <summary>
        /// Has the Image.GetThumbnailImageAbort signature; returning false never asks for a
        /// thumbnail build to stop.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }
        #region "panel3 mouse event"
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            Console.Write("pictureBox1_MouseEnter\n");
        }
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            Console.Write("pictureBox1_MouseLeave\n");
        }
        /// <summary>
        /// Logs only when the mouse has moved since the last logged point, which keeps repeated
        /// events at one spot out of the console.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Location != mouse_point)
            {
                mouse_point = e.Location;
                Console.Write("pictureBox1_MouseDown e.Location={0}, ctrl_name:{1}\n", e.Location.ToString(), (sender as Control).Name);
            }
        }
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Location != mouse_point)
            {
                mouse_point = e.Location;
                Console.Write("pictureBox1_MouseMove e.Location={0}, ctrl_name:{1}\n", e.Location.ToString(), (sender as Control).Name);
            }
        }
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            Console.Write("pictureBox1_MouseUp e.Location={0}, ctrl_name:{1}\n", e.Location.ToString(), (sender as Control).Name);
        }
        private void panel3_MouseEnter(object sender, EventArgs e)
        {
            on_patient_image_list = true;
        }
        private void panel3_MouseLeave(object sender, EventArgs e)
        {
            on_patient_image_list = false;
        }
        private void panel3_Leave(object sender, EventArgs e)
        {
            Console.Write("panel3_Leave , ctrl_name:{0}, focus= {1} \n", (sender as Control).Name, panel3.Focused.ToString());
        }
        private void panel3_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Console.Write("panel3_Scroll , ctrl_name:{0}\n", (sender as Control).Name);
            panel3.Focus();
        }
        private void panel3_Click(object sender, EventArgs e)
        {
            panel3.Focus();
        }
        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        private void txtCHART_CODE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ActiveSperateSheet(1);
            }

        }

        private void txtBIRTHDAY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ActiveSperateSheet(1);

        }
        /// <summary>
        /// When command-line arguments exist and ImageProDirEnable is "Y", imports the first
        /// argument as a directory tree on the first call, then selects tabDir on every call; with
        /// no arguments or the flag off it does nothing. Exceptions are logged and swallowed.
        /// </summary>
        public void QueryPatient_Argument()
        {
            Program.TRACKA("QueryPatient_Argument", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 840);
            try
            {
                if (GlobalVar.args == null)
                {

                }
                else if (GlobalVar.args.Length < 1)
                {

                }
                else if (SystemSettings.SystemParameters.ImageProDirEnable == "Y")
                {
                    // The flag is set before the import, so the command-line path is imported at
                    // most once, even when the import throws.
                    if (GlobalVar.QueryPatient_Argument_done_flag == false)
                    {
                        GlobalVar.QueryPatient_Argument_done_flag = true;
                        Console.WriteLine("GlobalVar.args[0] = " + GlobalVar.args[0]);
                        AddDirInquiry_Path(ref GlobalVar.args[0]);
                    }
                    // Action 3 is the value ActiveSperateSheet maps to tabDir.
                    GlobalVar.lastaction = 3;
                    ActiveSperateSheet(GlobalVar.lastaction);
                }
                else
                {

                }
            }
            catch (Exception ex)
            {

                Program.TRACKEX(ex, "QueryPatient_Argument", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 868);
            }

        }



        #region "資料庫動作"

        /// <summary>
        /// Ends the whole application, not just this control.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Returns registrations joined with their patient rows whose CASE_NO contains the given
        /// text with slashes removed, so a/b/c is searched as abc anywhere in the case number; rows
        /// are ordered by CASE_NO. On an exception it returns null rather than an empty table.
        /// </summary>
        public DataTable QueryRegistry(string date)
        {
            DateTime begin = DateTime.Now;
            Program.TRACKA("QueryRegistry", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 942);
            DataTable dt = new DataTable();
            try
            {
                string sql = ""; ;
                sql += "SELECT  CASE_NO, R.CHART_ID, P.CHART_CODE, P.CNAME, P.BIRTHDAY, P.TELNO, P.TEL_MOBIL, P.TEL_OFFICE, P.IDCARD FROM REGIST R ";
                sql += " INNER JOIN PATIENT P ON P.CHART_ID = R.CHART_ID ";
                sql += " WHERE CASE_NO LIKE N'%" + date.Replace(@"/", "").Replace("'", "''") + "%' ";
                sql += " ORDER BY CASE_NO ";

                dt = GlobalVar.sqlDataAccess.Query(sql);
                Console.WriteLine("QueryRegistry need = " + DateTime.Now.Subtract(begin).TotalSeconds.ToString() + ", Filename=" + ImageToShow);
            }
            catch (Exception ex)
            {

                Program.TRACKEX(ex, "QueryRegistry", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 957);
                return null;
            }
            return dt;
        }
        /// <summary>
        /// Lists the immediate subdirectories of path in lstFolders, each as a PhotoFolder with its
        /// full path and last path segment, then selects the last one and shows its images. The
        /// caller's list variable is replaced through ref. A missing path leaves the list unbound
        /// and the grid cleared.
        /// </summary>
        public void ShowPathPhotoFolders(string path, ref List<PhotoFolder> folders, ref ListBox lstFolders)
        {
            Program.TRACKA("ShowPathPhotoFolders", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 975);
            pictureBox1.Controls.Clear();
            pictureBox1.Refresh();

            // The list is detached and bound to a new collection once it is filled: Mono keeps the
            // old position for a cleared list bound again.
            lstFolders.DataSource = null;
            folders = new List<PhotoFolder>();

            if (!GlobalVar.DirectoryFileExists(path))
            {
                return;
            }
            string[] arrList = Directory.GetDirectories(path);
            foreach (string s in arrList)
            {
                // Splitting on both backslash and the platform separator gives the last segment
                // for either path form.
                string[] paths = s.Split(new char[] { '\\', Path.DirectorySeparatorChar });

                PhotoFolder pt = new PhotoFolder();
                pt.Path = s;
                pt.FolderName = paths[paths.Length - 1];
                folders.Add(pt);
            }
            lstFolders.DataSource = folders;
            lstFolders.DisplayMember = "FolderName";
            lstFolders.ValueMember = "Path";
            Program.TRACKS("lstFolders.Count = " + lstFolders.Items.Count.ToString(), "ShowPathPhotoFolders", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1002);
            if (lstFolders.Items.Count > 0)
            {
                lstFolders.SelectedIndex = lstFolders.Items.Count - 1;
                ShowFolderPhotos(lstFolders);
            }
            this.Invalidate();
        }


        /// <summary>
        /// Same flow as ShowPathPhotoFolders, but the folder comes from the patient's birthday and
        /// name, the caller's list is cleared in place rather than replaced, and paths are split on
        /// backslash only.
        /// </summary>
        public void ShowPatientPhotoFolders(string name, string birthday, ref List<PhotoFolder> folders, ref ListBox lstFolders)
        {
            Program.TRACKA("ShowPatientPhotoFolders", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1019);
            pictureBox1.Controls.Clear();
            pictureBox1.Refresh();

            lstFolders.DataSource = null;
            folders.Clear();

            string targetPath = GetTargetPath(birthday, name);
            if (!GlobalVar.DirectoryFileExists(targetPath))
            {
                return;
            }
            string[] arrList = Directory.GetDirectories(targetPath);
            foreach (string s in arrList)
            {
                string[] paths = s.Split(new char[] { '\\' });

                PhotoFolder pt = new PhotoFolder();
                pt.Path = s;
                pt.FolderName = paths[paths.Length - 1];
                folders.Add(pt);
            }
            lstFolders.DataSource = folders;
            lstFolders.DisplayMember = "FolderName";
            lstFolders.ValueMember = "Path";
            Program.TRACKS("lstFolders.Count = " + lstFolders.Items.Count.ToString(), "ShowPatientPhotoFolders", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1052);
            if (lstFolders.Items.Count > 0)
            {

                lstFolders.SelectedIndex = lstFolders.Items.Count - 1;
                ShowFolderPhotos(lstFolders);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Builds PhotoSavePath\MM\DD\name from the birthday and the trimmed name. With slashes,
        /// the second and third fields are parsed as numbers and padded, so x/3/7 gives month 03
        /// and day 07. Otherwise the text is passed through Year_to_Century and characters 4-5 and
        /// 6-7 are read as month and day, so an 8-character result is expected. Any exception
        /// returns an empty string.
        /// </summary>
        private string GetTargetPath(string birthday, string userName)
        {
            Program.TRACKA("GetTargetPath", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1070);
            userName = userName.Trim();
            try
            {
                string month;
                string day;
                if (birthday.Contains("/"))
                {
                    string[] birthdays = birthday.Split('/');
                    month = Convert.ToInt16(birthdays[1]).ToString();
                    day = Convert.ToInt16(birthdays[2]).ToString();
                }
                else
                {
                    birthday = GlobalVar.Year_to_Century(birthday);
                    month = birthday.Substring(4, 2);
                    day = birthday.Substring(6, 2);
                }
                Console.WriteLine("GetTargetPath - birthday = " + birthday + ", userName = " + userName);

                string PhotoSavePath = SystemSettings.PhotoManagements.PhotoSavePath + @"\" + month.PadLeft(2, '0') + @"\" + day.PadLeft(2, '0') + @"\" + userName;
                return PhotoSavePath;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex, "GetTargetPath", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1101);
                return "";
            }
        }
        /// <summary>
        /// Returns the patient row for one CHART_ID, treating null as an empty id and doubling
        /// single quotes; returns null if the query throws.
        /// </summary>
        private DataTable QueryData_PATIENT_CHART_ID(string CHART_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "SELECT CHART_ID, CHART_CODE, CNAME, BIRTHDAY, TELNO, IDCARD, TEL_OFFICE, TEL_MOBIL FROM PATIENT ";
                sql += " WHERE CHART_ID = N'" + (CHART_ID ?? "").Replace("'", "''") + "'";
                dt = GlobalVar.sqlDataAccess.Query(sql);
            }
            catch (Exception ex)
            {

                Program.TRACKEX(ex, "QueryData_PATIENT_CHART_ID", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1120);
                return null;
            }
            return dt;
        }
        #endregion
        /// <summary>
        /// Returns a text tree of directory: its name indented deep times, then its subdirectories
        /// recursively, then its files indented one level deeper. With maxLevel -1 every
        /// subdirectory is walked.
        /// </summary>
        private static string ScanFolder(DirectoryInfo directory, string indentation = "\t", int maxLevel = -1, int deep = 0)
        {
            var printResult = new StringBuilder();
            printResult.AppendLine(string.Concat(Enumerable.Repeat(indentation, deep)) + directory.Name);

            if ((maxLevel == -1) || (maxLevel < deep))
            {
                foreach (DirectoryInfo dir in directory.GetDirectories())
                {
                    printResult.Append(ScanFolder(dir, indentation, maxLevel, deep + 1));
                }
            }

            foreach (FileInfo file in directory.GetFiles())
            {
                printResult.AppendLine(string.Concat(Enumerable.Repeat(indentation, (deep + 1))) + file.Name);
            }

            return printResult.ToString();
        }
        /// <summary>
        /// Unbinding before binding again makes the list read the static collection anew, which
        /// picks up entries added since it was last bound; the display choice follows
        /// ImageProDirsOnly.
        /// </summary>
        public void Refresh_lstDir()
        {
            lstDir_RightToLeft();
            lstDir.DataSource = null;
            if (SystemSettings.SystemParameters.ImageProDirsOnly == "Y")
            {
                lstDir.DataSource = tempDirsOnly;
            }
            else
            {
                lstDir.DataSource = tempDirs;
            }
            lstDir.DisplayMember = "CNAME";
        }

        /// <summary>
        /// Adds the directories that sit one level above the deepest directory under newPath. For
        /// C:\P holding C:\P\A\x and C:\P\B\y the deepest has 3 separators, so C:\P\A and C:\P\B,
        /// with 2 each, are added; if newPath itself has that depth, only newPath is added.
        /// Directories at other depths are skipped. It then selects tabDir and shows the last
        /// entry. Exceptions from listing directories reach the caller.
        /// </summary>
        public void AddDirInquiry_Path(ref string newPath)
        {
            var maxLayer = getLongestPathCount(newPath);
            Console.WriteLine("Path= " + newPath + ",MaxLayer = " + maxLayer.ToString());
            string[] dirs = Directory.GetDirectories(newPath, "*", SearchOption.AllDirectories);
            if (getLayerPathCount(newPath) == maxLayer - 1)
            {
                AddDirInquiry(ref newPath);
            }
            else
            {
                for (int i = 0; i < dirs.Length; i++)
                {
                    if (getLayerPathCount(dirs[i]) == maxLayer - 1)
                    {
                        AddDirInquiry(ref dirs[i]);
                    }
                }
            }
            ActiveSperateSheet(3);
            lstDir_default();
            Application.DoEvents();


        }
        /// <summary>
        /// Appends one directory to both static lists, rebinds lstDir, records the directory in
        /// _thisDir and, when an item equals the full path, selects it and lists its subfolders.
        /// Adding the same path twice lists it twice. When ImageProDirsOnly is "Y" the items are
        /// bare names, so a full path matches no item and nothing is shown here.
        /// </summary>
        public void AddDirInquiry(ref string newPath)
        {
            try
            {
                string folderOnlyName = Path.GetFileName(newPath);

                tempDirs.Add(newPath);
                tempDirsOnly.Add(folderOnlyName);
                Console.WriteLine("tempDirs.Count = " + tempDirs.Count.ToString());
                lstDir.DataSource = null;

                if (SystemSettings.SystemParameters.ImageProDirsOnly == "Y")
                {
                    lstDir.DataSource = tempDirsOnly;
                }
                else
                {
                    lstDir.DataSource = tempDirs;
                }
                lstDir.DisplayMember = "CNAME";
                lstDir.SelectedIndex = -1;
                _thisDir = newPath;
                Console.WriteLine("lstDir.Items.Count = " + lstDir.Items.Count.ToString());
                for (int i = 0; i < lstDir.Items.Count; i++)
                {
                    // The loop stops at the first match, so with duplicate entries the earliest
                    // one is selected.
                    if (newPath == (string)lstDir.Items[i])
                    {
                        lstDir.SelectedItem = (string)lstDir.Items[i];
                        lstDir.SelectedIndex = i;
                        lstDir.Invalidate();
                        ShowPathPhotoFolders(_thisDir, ref tempDirFolders, ref lstDirPhotos);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

                Program.TRACKEX(ex, "AddDirInquiry", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1274);
                return;
            }
        }
        /// <summary>
        /// Selects the last lstDir entry and lists the subfolders of its full path from tempDirs.
        /// lstDir is disabled meanwhile so clicks delivered by DoEvents during thumbnail building
        /// cannot start another load. With an empty list the index is -1, the lookup throws, and
        /// the catch logs it and re-enables the list.
        /// </summary>
        private void lstDir_default()
        {
            try
            {
                lstDir.Enabled = false;
                lstDir.SelectedIndex = lstDir.Items.Count - 1;
                string cpath = tempDirs[lstDir.SelectedIndex];

                ShowPathPhotoFolders(cpath, ref tempDirFolders, ref lstDirPhotos);
                lstDir.Enabled = true;
            }
            catch (Exception ex)
            {
                lstDir.Enabled = true;
                Program.TRACKEX(ex, "lstDir_default", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1339);


            }
            lstDir.Enabled = true;
            lstDir.Focus();

        }
        /// <summary>
        /// Lists the subfolders of the clicked entry, looking its full path up in tempDirs by
        /// index, which works for both display modes because the two lists grow together. lstDir
        /// stays disabled during the load and is enabled again on every path out, including an
        /// empty selection and an exception.
        /// </summary>
        private void lstDir_Click(object sender, EventArgs e)
        {

            try
            {
                lstDir.Enabled = false;
                if (lstDir.SelectedItem != null)
                {
                    string cpath = tempDirs[lstDir.SelectedIndex];

                    ShowPathPhotoFolders(cpath, ref tempDirFolders, ref lstDirPhotos);
                    lstDir.Enabled = true;
                }
                else
                {
                    lstDir.Enabled = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                lstDir.Enabled = true;
                Program.TRACKEX(ex, "lstDir_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1376);
            }

            lstDir.Focus();

        }

        #region ActiveSperateSheet(int index)
        //active the index-sheet
        public void ActiveSperateSheet(int index)
        {
            switch (index)
            {

                case 3: tabControl1.SelectedTab = tabDir; break;
            }
        }
        #endregion

        /// <summary>
        /// Shows the images of the PhotoFolder selected in lstObj and remembers its path in
        /// folderPath; with no selection nothing changes. panel3 stays hidden while the files are
        /// read and the thumbnails are built.
        /// </summary>
        public void ShowFolderPhotos(ListBox lstObj)
        {
            Program.TRACKA("ShowFolderPhotos", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1428);
            if (lstObj.SelectedItem == null)
            {
                return;
            }

            folderPath = ((PhotoFolder)lstObj.SelectedItem).Path;

            panel3.Hide();
            ImagesInFolder(folderPath);

            ShowFolderImages();
            panel3.Show();
        }
        /// <summary>
        /// Last directory passed to AddDirInquiry; set only there, and reloaded when tabDir becomes
        /// the selected tab.
        /// </summary>
        private string _thisDir;

        private void tabControl1_DoubleClick(object sender, EventArgs e)
        {
            Program.TRACKA("tabControl1_DoubleClick", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1441);

            // A double-click on the tab strip opens the calendar used to edit RegisterDate.
            RegistryDate();

        }
        /// <summary>
        /// Opens the calendar at the mouse position, seeded with the current date text; only an OK
        /// result stores the date it returns, and exceptions are just written to the console.
        /// </summary>
        public void RegistryDate()
        {
            try
            {
                CalendarForm cf = new CalendarForm();
                cf.Location = Cursor.Position;
                cf.SetDate(_RegisterDate);
                if (cf.ShowDialog() == DialogResult.OK)
                {
                    _RegisterDate = cf.GetRegisterDate();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("RegisterDate() - Exceptiion = " + ex.Message);
            }
        }
        /// <summary>
        /// Each text is looked up by control name plus .Text in the section named after this
        /// control, for example key btnExit.Text in section PatientControl.
        /// </summary>
        public void set_language()
        {
            btnExit.Text = GlobalVar.get_index(btnExit.Name + ".Text", this.Name);
            btnImages.Text = GlobalVar.get_index(btnImages.Name + ".Text", this.Name);

            tabDir.Text = GlobalVar.get_index(tabDir.Name + ".Text", this.Name);
        }      

        /// <summary>
        /// A right-button press asks for the password and confirmation, then exports every file of
        /// the selected subfolder; any other button shows that subfolder's images with the list
        /// disabled meanwhile. Exceptions re-enable the list and are logged.
        /// </summary>
        private void lstDirPhotos_MouseDown(object sender, MouseEventArgs e)
        {

            Program.TRACKA("lstDirPhotos_MouseDown", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1474);
            try
            {
                if (e.Button == MouseButtons.Right)
                {

                    using (PasswordForm passwordForm = new PasswordForm())
                    {
                        if (passwordForm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    // With nothing selected this cast fails, and the catch below only logs the
                    // error.
                    folderPath = ((PhotoFolder)lstDirPhotos.SelectedItem).Path;

                    if (FlexibleMessageBox.Show(GlobalVar.get_msg("是否要執行") + "? \r\n" + folderPath + "           \n", GlobalVar.get_msg("照片匯出作業"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        if (GlobalVar.DirectoryFileExists(folderPath))
                        {
                            ImageFileExport(folderPath);
                        }
                    }
                }
                else
                {
                    lstDirPhotos.Enabled = false;
                    ShowFolderPhotos(lstDirPhotos);
                    lstDirPhotos.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                lstDirPhotos.Enabled = true;
                Program.TRACKEX(ex, "lstDirPhotos_MouseDown", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1509);
            }
            lstDirPhotos.Focus();

        }
        /// <summary>
        /// Copies one image into &lt;chosen folder&gt;\&lt;grandparent name&gt;_&lt;parent
        /// name&gt;\, overwriting a file of the same name. For a file under D:\x\P\S the target is
        /// &lt;chosen&gt;\P_S\. The dialog starts on the desktop, and one exported file is logged.
        /// Only ObjectDisposedException is caught here; I/O errors reach ClickImage_EventHandler.
        /// </summary>
        private void ImageFileExport_one(string filename)
        {
            Program.TRACKA("ImageFileExport_one", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1515);
            string path = Path.GetDirectoryName(filename);
            using (VistaFolderBrowserDialog fbd = new VistaFolderBrowserDialog())
            {

                try
                {
                    fbd.Reset();
                    fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    fbd.Description = GlobalVar.get_msg("照片匯出作業") + " " + filename;
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        string sourcePath, targetPath, currName;
                        currName = Path.GetFileName(path);
                        DirectoryInfo di = new DirectoryInfo(path);
                        string parentdir = di.Parent.Name;
                        sourcePath = fbd.SelectedPath;
                        targetPath = sourcePath + @"\" + parentdir + "_" + currName;
                        System.IO.Directory.CreateDirectory(targetPath);
                        string exportFile = Path.Combine(targetPath, Path.GetFileName(filename));
                        File.Copy(filename, exportFile, true);

                        FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成"), GlobalVar.get_msg("照片匯出作業"));
                        GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("IMAGE FILE EXPORT OUTPUT", "1", "ImageFileExport_one");
                    }
                    else
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("取消作業"), GlobalVar.get_msg("照片匯出作業"));
                    }
                    fbd.Dispose();
                }
                catch (ObjectDisposedException ex)
                {

                    Program.TRACKEX(ex, "ImageFileExport_one", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1560);
                }
            }
        }
        /// <summary>
        /// Copies every top-level file of the folder, images or not and without subfolders, into
        /// &lt;chosen folder&gt;\&lt;parent name&gt;_&lt;folder name&gt;\. Copies do not overwrite,
        /// so an existing name throws part way: files copied before it stay, no count is logged,
        /// and the error reaches lstDirPhotos_MouseDown.
        /// </summary>
        private void ImageFileExport(string filepath)
        {
            Program.TRACKA("ImageFileExport", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1568);
            using (VistaFolderBrowserDialog fbd = new VistaFolderBrowserDialog())
            {

                try
                {
                    DirectoryInfo di = new DirectoryInfo(filepath);
                    fbd.Reset();
                    fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    fbd.Description = GlobalVar.get_msg("照片匯出作業") + " " + filepath;
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        string sourcePath, targetPath, currName;
                        currName = Path.GetFileName(filepath);
                        string parentdir = di.Parent.Name;
                        sourcePath = fbd.SelectedPath;
                        targetPath = sourcePath + @"\" + parentdir + "_" + currName;
                        System.IO.Directory.CreateDirectory(targetPath);
                        FileInfo[] files = di.GetFiles();
                        foreach (FileInfo file in files)
                        {
                            string temppath = Path.Combine(targetPath, file.Name);
                            file.CopyTo(temppath, false);
                        }
                        int count = files.Length;
                        // The logged count is every file in the folder, since each one was copied.
                        GlobalVar.sqlDataAccess.ZIPLOG_ADD_CCOUNT("IMAGE FILE EXPORT OUTPUT", count.ToString(), "ImageFileExport");
                            FlexibleMessageBox.Show(GlobalVar.get_msg("作業完成"), GlobalVar.get_msg("照片匯出作業"));
                    }
                    else
                    {
                        FlexibleMessageBox.Show(GlobalVar.get_msg("取消作業"), GlobalVar.get_msg("照片匯出作業"));
                    }
                    fbd.Dispose();
                }
                catch (ObjectDisposedException ex)
                {
                    Program.TRACKEX(ex, "ImageFileExport", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1609);
                }
            }
        }


        /// <summary>
        /// Reads the configured link file line by line; for each non-empty line whose second
        /// space-separated field is non-empty it sets action 1, which ActiveSperateSheet maps to no
        /// tab. A line with one field throws out of range, is logged, and reading goes on. The file
        /// is then copied beside itself under a yyyyMMdd_ HHmmss_ prefix and deleted; a missing
        /// file only shows a message.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string linkfile = SystemSettings.SystemParameters.ImageProLinkPath + "\\" + SystemSettings.SystemParameters.ImageProLinkFile;
            Console.WriteLine("linkfile = " + linkfile);
            if (GlobalVar.DirectoryFileExists(linkfile))
            {
                using (StreamReader file = new StreamReader(linkfile))
                {
                    string line;
                    while ((line = file.ReadLine()) != null)
                    {
                        try
                        {
                            if (line != "")
                            {
                                Console.WriteLine("read line = " + line);
                                string[] linevalue = line.Split(new char[] { ' ' });

                                if (linevalue[1] != null && linevalue[1] != "")
                                {
                                    GlobalVar.lastaction = 1;
                                    ActiveSperateSheet(GlobalVar.lastaction);
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            Program.TRACKEX(ex, "btnRefresh_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1646);
                        }
                    }

                    file.Close();
                }
                // The prefix follows the pattern yyyyMMdd_ HHmmss_, with a space after the first
                // underscore, and the copy does not overwrite, so a second copy within the same
                // second throws.
                string destFile = Path.GetDirectoryName(linkfile) + @"\" + DateTime.Now.ToString(@"yyyyMMdd_ HHmmss_") + Path.GetFileName(linkfile);
                System.IO.File.Copy(linkfile, destFile);
                System.IO.File.Delete(linkfile);

            }
            else
            {
                Program.TRACKS("[ERROR]File = " + linkfile + " is not exist", "btnRefresh_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\PatientControl.cs", 1658);
                FlexibleMessageBox.Show("No new Data need to process");
            }
        }

        /// <summary>
        /// Only the tabDir branch acts: returning to that tab lists the subfolders of _thisDir
        /// again.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tabControl1.SelectedTab == tabControl1.TabPages["tabRegister"]
                || tabControl1.SelectedTab == tabControl1.TabPages["tabToday"])
            {
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["tabIndexItem"])
            {
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["tabDir"])
            {
                ShowPathPhotoFolders(_thisDir, ref tempDirFolders, ref lstDirPhotos);
            }


        }

        private void txtCHART_CODE_TextChanged(object sender, EventArgs e)
        {


        }

        private void pnlPatient_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
