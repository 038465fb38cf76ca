/*
 * Builds the application's main window: a menu and tool bars, a patient panel, and a grid of nine
 * drawing areas that share one static array. Most of the public properties hold drawing-mode state
 * for the draw areas and other components. Some setters also call a *_sync_drawarea method, and
 * some copy the value into GlobalVar. The constructor applies the language, sizes the window to
 * the screen and then calls Initial. The helpers Initial_Panel_List, Initial_DrawArea and
 * Initial_Controls must run in that order: each draw area copies its panel's position and size,
 * and only then are both added to pnlImageBody. fit_drawarea fits and centres the base image of
 * the active layer inside one draw area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Management;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

using Ookii.Dialogs; // #region 使用 Ookii.Dialogs

using static ImagePro.SystemSettings;
using DrawingPens;
using DocToolkit;

using Microsoft.Win32;             //擋掉螢幕保護要用到的，用來增刪registry.
using Microsoft.VisualBasic;       //有InputBox的Fuction
using MySql.Data.MySqlClient;      //mysql connector
using Microsoft.Office.Interop.PowerPoint; // ppt
using log4net;            // Main Form 的log需要使用common.xmlconfiguration
using R4SmartClass;       // #region 使用 Rockey4S
using ClassLibrary;       // #region 使用 clsDirMag


namespace ImagePro
{		
    // #region MainForm == class
    public partial class MainForm : System.Windows.Forms.Form
	{


        /// <summary>
        /// Only declared in this part of the class; no code shown here reads or writes it.
        /// </summary>
        DateTime endTime;
        /// <summary>
        /// A single static timer, so every MainForm instance shares it.
        /// </summary>
        private static System.Timers.Timer aTimer;
        #region 變數宣告

        /// <summary>
        /// Keeps one INI helper for the life of the form.
        /// </summary>
        private clsINI iniConfig = new clsINI();
        private string path = "";

        /// <summary>
        /// Holds the PatientControl that Initial creates and docks into pnlInformation. It is
        /// public so other components can reach it, and it stays null until Initial runs.
        /// </summary>
        public System.Windows.Forms.Control ctrlPatient = null;
        /// <summary>
        /// Refers to the same object as ctrlPatient, typed as PatientControl so its Owner can be
        /// set without a cast at each use.
        /// </summary>
        private PatientControl childPatient;

        /// <summary>
        /// Starts empty and can be changed through the ArgumentFile property.
        /// </summary>
        private string argumentFile = "";

        /// <summary>
        /// Each entry groups three strings; this part of the class does not fill the list.
        /// </summary>
        private List<Tuple<string, string, string>> imgTuple = new List<Tuple<string, string, string>>();

        /// <summary>
        /// Caps the zoom factor at fifty times, expressed as a float.
        /// </summary>
        private const float Max_Zoom = 50.0F;

        /// <summary>
        /// Link, Link_startPoint and Link_endPoint wrap these fields. Only the Link setter also
        /// calls Link_sync_drawarea.
        /// </summary>
        private bool _Link = false;
        private PointF _Link_startPoint;
        private PointF _Link_endPoint;

        private DocManager docManager;
        private DragDropManager dragDropManager;

        /// <summary>
        /// A registry subkey path under which the drawing tool's settings are kept.
        /// </summary>
        private const string registryPath = "Software\\JaneDoe\\DrawTools";

        /// <summary>
        /// Static, so all instances share one timer; nothing here sets its interval or handler.
        /// </summary>
        static System.Windows.Forms.Timer Link_Timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// The form's own zoom value, exposed through Activezoom. It starts at 1.0, meaning no
        /// scaling.
        /// </summary>
        private float _activezoom = 1.0f;
        /// <summary>
        /// A static timer shared across instances, like Link_Timer.
        /// </summary>
        static System.Windows.Forms.Timer PAN_Timer = new System.Windows.Forms.Timer();  

        /// <summary>
        /// The default fill colour. Assigning through FillColor also copies the value into
        /// GlobalVar.fillcolor; assigning the field directly does not.
        /// </summary>
        private Color _fillcolor = System.Drawing.Color.White;
        private bool _controlKey;
        private bool _shiftkey;

        /// <summary>
        /// Set in Initial to the current day as yyyy/MM/dd under a Gregorian calendar.
        /// </summary>
        string _RegisterDate = ""; //啟用日期

        /// <summary>
        /// Fixed to en-US so formatted dates do not depend on the user's regional settings. Initial
        /// also forces its calendar to Gregorian.
        /// </summary>
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// Static, so any presentation held here is shared by all instances.
        /// </summary>
        static Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = null;


        /// <summary>
        /// One hardware-key helper per form, used together with the m_Handle buffer below.
        /// </summary>
        R4SmartClass.Rockey4S r4s = new R4SmartClass.Rockey4S();
        /// <summary>
        /// A buffer of 32 unsigned 16-bit handle slots.
        /// </summary>
        ushort[] m_Handle = new ushort[32];

        // Pass a mouse left click instructing
        private const int MOUSEEVENTF_LEFTDOWN = 0x02;
        /// <summary>
        /// These values are the standard Win32 mouse_event flag bits, so they can be OR-ed
        /// together. For example, 0x02 | 0x04 gives a full left click.
        /// </summary>
        private const int MOUSEEVENTF_LEFTUP = 0x04;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x08;
        private const int MOUSEEVENTF_RIGHTUP = 0x10;


        /// <summary>
        /// A Win32 call that writes calendar settings for a locale; SetLastError lets a failure
        /// code be read after a false return.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SetCalendarInfo(uint Locale, uint Calendar, uint CalType, string lpCalData);


        /// <summary>
        /// A Win32 call that synthesizes mouse input; the MOUSEEVENTF_* constants above are the
        /// flag values for its first argument.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo);

        /// <summary>
        /// A Win32 call that writes a key=value pair into a section of an INI file.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// A Win32 call that reads an INI value into retVal. It returns def when the key is
        /// missing, and size caps the number of characters copied.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);



        // ------------------------------------------------------------------------------
        // R4S 參數定義
        // ------------------------------------------------------------------------------

        // 硬體狗存取註冊
        const ushort RY_FIND = 1;
        /// <summary>
        /// Command codes for the hardware-key calls. They run consecutively from RY_FIND = 1 to
        /// RY_DECREASE = 17.
        /// </summary>
        const ushort RY_FIND_NEXT = 2;
        const ushort RY_OPEN = 3;
        const ushort RY_CLOSE = 4;
        const ushort RY_READ = 5;
        const ushort RY_WRITE = 6;
        const ushort RY_RANDOM = 7;
        const ushort RY_SEED = 8;
        const ushort RY_WRITE_USERID = 9;
        const ushort RY_READ_USERID = 10;
        const ushort RY_SET_MOUDLE = 11;
        const ushort RY_CHECK_MOUDLE = 12;
        const ushort RY_WRITE_ARITHMETIC = 13;
        const ushort RY_CALCULATE1 = 14;
        const ushort RY_CALCULATE2 = 15;
        const ushort RY_CALCULATE3 = 16;
        const ushort RY_DECREASE = 17;

        // ------------------------------------------------------------------------------

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem muSetup;
        private System.Windows.Forms.ToolStripMenuItem muTools;
        private System.Windows.Forms.ToolStripMenuItem muDatabaseMaintainance;
        private System.Windows.Forms.ToolStripMenuItem muDatabaseBackup;
        private System.Windows.Forms.ToolStripMenuItem muPhotoBackup;
        private System.Windows.Forms.ToolStripMenuItem muFixFilePath;
        private System.Windows.Forms.ToolStripMenuItem muUpdateIndexPath;
        private System.Windows.Forms.ToolStripMenuItem muShow;
        private System.Windows.Forms.ToolStripMenuItem muShow1;
        private System.Windows.Forms.ToolStripMenuItem muShow2;
        private System.Windows.Forms.ToolStripMenuItem muShow3;
        private System.Windows.Forms.ToolStripMenuItem muExit;
        private System.Windows.Forms.Panel pnlInformation;
        private System.Windows.Forms.ToolStripMenuItem muBackEnd;
        private System.Windows.Forms.ToolStripMenuItem muSelectVideoPath;
        private System.Windows.Forms.ToolStripMenuItem muBackEndParameter;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton tsbOpenfile;
        private System.Windows.Forms.ToolStripButton tsbConnector;
        private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
        private System.Windows.Forms.ToolStripButton tsbPanMode;
        private System.Windows.Forms.ToolStripButton tsbImagePro;
        private System.Windows.Forms.ToolStripDropDownButton tsbSplitScreen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        public System.Windows.Forms.ContextMenuStrip ctxtMenu;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
        private System.Windows.Forms.ToolStripButton tsbPPT;
        private System.Windows.Forms.ToolStripButton tsbZoomAll;
        private System.Windows.Forms.Button btnColorCode;
        private System.Windows.Forms.ToolStripButton tsbMosaic;
        private System.Windows.Forms.NumericUpDown nudGrid;
        private System.Windows.Forms.Button btnImg;
        private System.Windows.Forms.ToolStripButton tsbWPS;
        private System.Windows.Forms.Button btnrotate;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel tslCurrentLayer;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel tslNumberOfObjects;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel tslZoomLevel;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel tslRotation;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripLabel tslPanPosition;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripLabel tslCursor;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.ToolStripLabel tslActiveControl;
        private System.Windows.Forms.ToolStripLabel toolStripLabel8;
        private System.Windows.Forms.ToolStripLabel tslActivePage;
        private System.Windows.Forms.ToolStripLabel toolStripLabel9;
        private System.Windows.Forms.ToolStripLabel tslNextPage;
        private System.Windows.Forms.ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolStripLabel tslmap_type;
        private System.Windows.Forms.ToolStripLabel toolStripLabel11;
        private System.Windows.Forms.ToolStripLabel tslHandle;
        private System.Windows.Forms.ToolStripTextBox tstTextBox1;
        private System.Windows.Forms.ToolStrip toolStripStatus;
        private System.Windows.Forms.ToolStripButton tsbProfile;
        private System.Windows.Forms.TextBox txtHandlesize;
        private System.Windows.Forms.ToolStripButton toolStripButtonRedo;
        private System.Windows.Forms.ToolStripButton tsbCorrectOn;
        private System.Windows.Forms.ToolStripButton tsbGridLine;
        private System.Windows.Forms.ToolStripMenuItem muDatabaseRestore;
        private System.Windows.Forms.Button btnToolStripHint;
        private System.Windows.Forms.ToolStripMenuItem muClearDirectory;
        private System.Windows.Forms.ToolStripMenuItem muToolStripStatus;
        private System.Windows.Forms.ToolStripMenuItem muToolStripStatusOn;
        private System.Windows.Forms.ToolStripMenuItem muToolStripStatusOff;
        private System.Windows.Forms.ToolStripMenuItem muLanguageSetting;
        private System.Windows.Forms.ToolStripMenuItem muLanugage1;
        private System.Windows.Forms.ToolStripMenuItem muLanguage2;
        private System.Windows.Forms.ToolStripMenuItem muLanguage3;
        private System.Windows.Forms.ToolStripMenuItem muInitParameter;
        private System.Windows.Forms.Timer timer_KEYPRO;
        private System.Windows.Forms.ToolStripMenuItem muKeyProRest;
        private System.Windows.Forms.PictureBox piccompany;
        private System.Windows.Forms.Panel pnlImageBody;
        private System.Windows.Forms.ToolStripMenuItem muBulidDate;
        private System.Windows.Forms.CheckBox chkGrid;
        private System.Windows.Forms.ToolStripMenuItem muKeyDueDay;
        private System.Windows.Forms.Button btnDueDayLeft;
        private System.Windows.Forms.ToolStripMenuItem muCurrentParameters;
        private System.Windows.Forms.ToolStripMenuItem muDBDateTransfer;
        private System.Windows.Forms.ToolStripMenuItem muLanguage4;
        private System.Windows.Forms.ToolStripMenuItem muLanguage5;
        private System.Windows.Forms.ToolStripMenuItem muParameterImport;
        private System.Windows.Forms.ToolStripMenuItem muParameterExport;
        private System.Windows.Forms.ToolStripMenuItem muCustomerImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem muParameter;
        private System.Windows.Forms.ToolStripMenuItem muCustomerExport;
        private System.Windows.Forms.ToolStripMenuItem muBatchAllImport;
        private System.Windows.Forms.ToolStripMenuItem muDatabaseTableExport;
        private System.Windows.Forms.ToolStripMenuItem muDatabaseTableImport;
        private System.Windows.Forms.ToolStripMenuItem muImageTransfer;
        private System.Windows.Forms.ToolStripMenuItem muReadDBFFile;
        private System.Windows.Forms.ToolStripMenuItem muMonthTransfer;
        private System.Windows.Forms.ToolStripMenuItem muMovePhotoandDB;
        private System.Windows.Forms.ToolStripMenuItem muImageProUpdate;
        private System.Windows.Forms.ToolStripMenuItem muReadDBFile;
        private System.Windows.Forms.ToolStripMenuItem muDBDatabaseTableExport;
        private System.Windows.Forms.ToolStripMenuItem muDBDatabaseTableImport;
        private System.Windows.Forms.ToolStripMenuItem muSQLite_MSSQL;
        private System.Windows.Forms.ToolStripMenuItem muLanguage6;
        private System.Windows.Forms.ToolStripMenuItem muDrPhoto2MSSQL;
        private System.Windows.Forms.TextBox txtAD;
        private System.Windows.Forms.Timer timer_AD;
        private System.Windows.Forms.ToolStripMenuItem muShow4;
        private System.Windows.Forms.ToolStripMenuItem muShow5;
        private System.Windows.Forms.ToolStripMenuItem muShow6;
        private System.Windows.Forms.Timer timer_AD1;
        private System.Windows.Forms.PictureBox picADbtn1;
        private System.Windows.Forms.Panel pnlAD;
        private System.Windows.Forms.PictureBox picADbtn10;
        private System.Windows.Forms.PictureBox picADbtn9;
        private System.Windows.Forms.PictureBox picADbtn8;
        private System.Windows.Forms.PictureBox picADbtn7;
        private System.Windows.Forms.PictureBox picADbtn6;
        private System.Windows.Forms.PictureBox picADbtn5;
        private System.Windows.Forms.PictureBox picADbtn4;
        private System.Windows.Forms.PictureBox picADbtn3;
        private System.Windows.Forms.PictureBox picADbtn2;
        private System.Windows.Forms.ToolStripMenuItem muAutoCreatePath;
        private System.Windows.Forms.TextBox txtCount;
        private System.Windows.Forms.ToolStripMenuItem muStaticExport;
        private System.Windows.Forms.ToolStripMenuItem muAccountExport;
        private System.Windows.Forms.TextBox txtREMAIN;
        private System.Windows.Forms.Button btnPrePaidOnLine;
        private System.Windows.Forms.ToolStripMenuItem muDBPassword;
        private System.Windows.Forms.ToolStripLabel toolStripLabel12;
        private System.Windows.Forms.ToolStripLabel tslImageSize;
        private System.Windows.Forms.ToolStripMenuItem muClearDatabase;
        private System.Windows.Forms.ToolStripMenuItem muDicomImport;
        private System.Windows.Forms.ToolStripMenuItem muPrePaidOnLine;
        private System.Windows.Forms.ToolStripMenuItem muCreateMklink;
        private System.Windows.Forms.ToolStripMenuItem muShortcut;
        private System.Windows.Forms.ToolStripMenuItem muCreateFIRSTDATE;
        private System.Windows.Forms.ToolStripMenuItem muPasswordRest;
        private System.Windows.Forms.ToolStripButton tsbLink;
        private System.Windows.Forms.TextBox txtPPTSCALE;
        private System.Windows.Forms.ComboBox cmbPPTTYPE;
        private System.Windows.Forms.TextBox txtPPT_Count;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripButton SaveAsImage;
        private System.Windows.Forms.ToolStripDropDownButton tsbPicture;
        private System.Windows.Forms.ToolStripMenuItem tsmRectangle;
        private System.Windows.Forms.ToolStripMenuItem tsmEllipse;
        private System.Windows.Forms.TextBox txtColorCode;
        private System.Windows.Forms.ToolStripDropDownButton tsbScreenRatio;
        private System.Windows.Forms.ToolStripMenuItem tsm_4_3;
        private System.Windows.Forms.ToolStripMenuItem tsm_16_9;
        public System.Windows.Forms.NumericUpDown nudRotateO;
        public System.Windows.Forms.NumericUpDown nudRotate;
        #endregion

        // #region "Public" 拿到其他元件中的參數 ( _link比較融洽 )
        public bool Link
        {
            // Reading returns the stored flag without any other work.
            get { return _Link; }
            set
            {
                // The field is stored before Link_sync_drawarea runs, so that method already sees
                // the new value.
                _Link = value;
                Link_sync_drawarea();
            }
        }

        public double Link_length
        {
            // This value is computed on each read from the two link points and is never cached.
            // For example, points (0,0) and (3,4) give 5.0.
            get { return distance(Link_startPoint, Link_endPoint); }
        }

        public PointF Link_startPoint
        {
            // A plain accessor; changing the point does not notify the draw areas.
            get { return _Link_startPoint; }
            set { _Link_startPoint = value; }
        }

        public PointF Link_endPoint
        {
            // A plain accessor, like Link_startPoint.
            get { return _Link_endPoint; }
            set { _Link_endPoint = value; }
        }

        public static int ActPage                       // 其他元件 與當前框框的相對位置
        {
            get
            {
                // Turns the 1-based active_form_no into a 0-based array index. For example,
                // active_form_no 1 gives 0, the first entry of Drawarea_List.
                return MainForm.active_form_no - 1;
            }
        }

        // Return the document's current _Drawarea_List so other objects can use this form
        public static DrawArea[] Drawarea_List
        {
            // Backed by a static array, so every form and component that reads it sees the same
            // nine draw areas.
            get { return _Drawarea_List; }
            set { _Drawarea_List = value; }
        }

        /// <summary>
        /// Reads and writes the map_type field directly, with no sync call.
        /// </summary>
        public int Map_type { get => map_type; set => map_type = value; }           // 地圖 取得 / 設定 上下文  

        public DrawArea[] DrawArea_List
        {
            // An instance wrapper over the static Drawarea_List, for callers that hold a MainForm
            // reference; it has no setter.
            get { return Drawarea_List; }
        }

        // Return the document's current fill color so other objects can use this form
        public System.Drawing.Color FillColor
        {
            get { return _fillcolor; }      // 圖案填滿 顏色
            set
            {
                _fillcolor = value;
                // Mirrors the colour into GlobalVar so code without a MainForm reference reads the
                // same fill colour.
                GlobalVar.fillcolor = value;
            }
        }

        public float Activezoom
        {
            get { return _activezoom; }
            set
            {
                // Stored only; no draw area is updated when this changes.
                _activezoom = value;
            }
        }

        public bool Correction
        {
            get
            {
                return _correction;
            }
            set
            {
                _correction = value;
                // Runs after the field is updated, so the sync method reads the new value.
                correction_sync_drawarea();
            }
        }

        public bool CorrectOn
        {
            get
            {
                return _correctOn;
            }
            set
            {
                _correctOn = value;
                // Pushes the new flag to the draw areas through correctOn_sync_drawarea.
                correctOn_sync_drawarea();
            }
        }

        public double Correct_length     // 線段 長度
        {
            get
            {
                return _correct_length;
            }
            set
            {
                _correct_length = value;
                // Also calls a sync method after storing, like Correction and CorrectOn.
                correct_length_sync_drawarea();
            }
        }

        public bool MosaicOn
        {
            get
            {
                return _mosaicOn;
            }
            set
            {
                // A plain store, unlike the Correction setters, which also call a sync method.
                _mosaicOn = value;
            }
        }

        public bool PanMode
        {
            get { return _panMode; }      // 平移模式
            set
            {
                _panMode = value;
                // Mirrors pan mode into GlobalVar.panmode so both copies stay equal when set
                // through this property.
                GlobalVar.panmode = value;

            }
        }

        public bool BlurOn
        {
            get
            {
                return _blurOn;
            }
            set
            {
                // A plain store, with no sync call.
                _blurOn = value;
            }
        }

        public string ArgumentFile
        {
            get => argumentFile;
            set => argumentFile = value;
        }

        public int Active_form_no       // 作用層
        {
            // A 1-based layer/form number; ActPage derives the matching 0-based index from it.
            get { return active_form_no; }
            set { active_form_no = value; }
        }

        public float CurrentRotate
        {
            get
            {
                // Reads the rotation from nudRotate and truncates it to a whole number before
                // returning it as a float.
                return (int)nudRotate.Value;
            }
            set
            {
                // Invoke runs the update on the UI thread that owns nudRotate and waits for it to
                // finish. This lets background threads set the rotation.
                this.Invoke((Action)(() =>
                {

                    // Wraps the angle into the range -180 to 180. For example, 270 becomes -90,
                    // -200 becomes 160, and 540 reduces to 180 and stays 180, since only values
                    // above 180 are shifted.
                    value %= (float)360.0;
                    if (value > (float)180.0)
                    {
                        value += (float)-360.0;
                    }
                    else if (value < (float)-180.0)
                    {
                        value += (float)360.0;
                    }                    
                    // The normalized value is written to the control; the control's own limits
                    // still apply to the decimal it receives.
                    nudRotate.Value = (decimal)value;
                }));
            }
        }

        public int Next_form_no
        {
            // Stored as a plain field next to active_form_no.
            get { return next_form_no; }
            set { next_form_no = value; }
        }

        public float Morphvalue
        {
            // Plain storage with no side effects.
            get { return _morphvalue; }
            set { _morphvalue = value; }
        }

        public int Transparence
        {
            // Plain storage with no side effects.
            get { return _transparence; }
            set { _transparence = value; }
        }

        #region 執行順序  -  建構子

        // MainForm == 建構子
        public MainForm()
        {
            // The designer controls must exist before set_language and the sizing code below touch
            // them.
            InitializeComponent();
            
            // Subscribes to a static system event, which tracks suspend and resume.
            Microsoft.Win32.SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

            // Applies the language before anything is shown.
            set_language();
            // Logs the size of the virtual screen, which covers all monitors together.
            Console.WriteLine("[螢幕] 寬：" + SystemInformation.VirtualScreen.Width.ToString() + ", 長：");
            Console.WriteLine(SystemInformation.VirtualScreen.Height);

            // The virtual screen size caps the window size worked out below.
            var ww = SystemInformation.VirtualScreen.Width;
            var hh = SystemInformation.VirtualScreen.Height;
            // The loop starts at 326 by 87 and grows width and height together by 4 and 3,
            // stopping when the next step would pass the screen width, or the height minus 40
            // spare pixels. On a 1920 by 1080 screen the height stops it after 317 steps, giving
            // 1594 by 1038.
            int nw = 326;
            int hw = 87;
            while (true)
            {
                if (nw + 4 > ww || hw + 3 + 40 > hh)
                {
                    break;
                }
                else
                {
                    nw += 4;
                    hw += 3;
                }
            }

            // Writes the worked-out width and height to the console.
            Console.WriteLine();
            Console.WriteLine(nw.ToString() + ", " + hw.ToString());
            Console.WriteLine();

            // Manual start position is needed so the Location below is used instead of a
            // system-chosen position.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            this.Location = new System.Drawing.Point(40, 0);
            // This size becomes the restore size, because the window is maximized just below.
            this.Size = new Size(nw, hw);

            // Shows the saved PPT type in the combo box at start-up.
            this.cmbPPTTYPE.Text = SystemSettings.SystemParameters.PPT_TYPE;

            // Maximizes before Initial so the rest of the set-up runs with the final window state.
            this.WindowState = FormWindowState.Maximized ;
            Initial();

        }


        // 兩個點之間 的距離
        // 去 Pen.cs 複製來的
        double distance(PointF p1, PointF p2)
        {
            // Euclidean distance between the two points, returned as a double.
            return Math.Sqrt(Math.Pow(Math.Abs(p1.X - p2.X), 2)
                + Math.Pow(Math.Abs(p1.Y - p2.Y), 2));
        }

        /// <summary>
        /// Computer Resume from Standby
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Suspend sets the global flag. Every other mode, including resume and status changes,
            // clears it.
            if (e.Mode == PowerModes.Suspend)
            {
                GlobalVar.SystemSuspend = true;
                Console.WriteLine("ImagePro - System Standing by...");
            }
            else
            {
                GlobalVar.SystemSuspend = false;
                Console.WriteLine("ImagePro - System Resuming...");
            }
        }


        public void changesystemdate()
        {
            // Opens the current user's regional settings for writing.
            RegistryKey newkey = Registry.CurrentUser.OpenSubKey(@"Control Panel\International", true);

            // Changes the short and long date formats for the whole user session, not only this
            // program.
            newkey.SetValue("sShortDate", "yyyy/MM/dd");
            newkey.SetValue("sLongDate", "yyyy/MM/dd");
        }
        #endregion


        #region 執行順序 - 擷取子控制項

        /// <summary>
        /// Searches the whole form starting from itself.
        /// </summary>
        public object FindControl(string findControlName)
        {
             object obj = FindControl(this, findControlName);

            return obj;
        }

        /// <summary>
        /// 尋找指定控制項是否存在
        /// </summary>
        /// <param name="findControlName">要尋找的控制項名稱</param>
        /// <returns></returns>
        public object FindControl(Control control, string findControlName)
        {
            // Depth-first search by Name that returns the first match. When nothing matches, it
            // returns null.
            object obj = null;
            foreach (Control c in control.Controls)
            {
                // The control's own name is checked before anything else, so a MenuStrip with a
                // matching name is returned itself.
                if (c.Name == findControlName)
                {
                    return c;
                }
                else if (c is System.Windows.Forms.MenuStrip)
                {
                    // Menu items are not child controls, so a MenuStrip is searched through its
                    // items instead of its Controls collection. Other tool strips are searched
                    // only through Controls.
                    obj = FindToolStripMenuItem((MenuStrip)c, findControlName);
                    if (obj == null)
                    {
                        continue;
                    }
                    else
                    {
                        return obj;
                    }
                }
                else
                {
                    // Recurses into child containers and stops at the first non-null result.
                    obj = FindControl(c, findControlName);
                    if (obj != null)
                    {
                        return obj;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// 尋找TookStrip的指定項目
        /// </summary>
        /// <param name="toolStrip">TookStrip控制項</param>
        /// <param name="toolStripMenuItemName">指定項目名稱</param>
        /// <returns></returns>
        private static ToolStripMenuItem FindToolStripMenuItem(ToolStrip toolStrip, string toolStripMenuItemName)
        {
            // Checks every top-level item, but only the drop-down descendants of each are compared
            // by name; a top-level item's own name is never matched.
            foreach (object collection in toolStrip.Items)
            {
                ToolStripMenuItem findToolStripMenuItem = FindToolStripMenuItem((ToolStripItem)collection, toolStripMenuItemName);

                if (findToolStripMenuItem != null)
                {
                    return findToolStripMenuItem;
                }
            }
            return null;
        }

        private static ToolStripMenuItem FindToolStripMenuItem(ToolStripItem toolStripItem, string toolStripMenuItemName)
        {
            // Only menu items have drop-down lists, so any other item kind returns null straight
            // away.
            if (toolStripItem is ToolStripMenuItem)
            {
                foreach (ToolStripItem item in ((ToolStripMenuItem)toolStripItem).DropDownItems)
                {
                    if (item.Name == toolStripMenuItemName)
                    {
                        return (ToolStripMenuItem)item;
                    }
                    else
                    {
                        // Recurses before moving to the next sibling, so the search is depth-first
                        // in menu order.
                        ToolStripMenuItem found = FindToolStripMenuItem(item, toolStripMenuItemName);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }
        #endregion


        /// <summary>
        /// Despite its name, this collects only TextBox controls, at any depth. It fills and
        /// returns the same list instance it was given.
        /// </summary>
        private List<Control> GetAllControls(Control container, List<Control> list)
        {
            foreach (Control c in container.Controls)
            {
                if (c is TextBox)
                {
                    list.Add(c as TextBox);
                }

                if (c.Controls.Count > 0)
                    list = GetAllControls(c, list);
            }

            return list;
        }

        private List<Control> GetAllControls(Control container)
        {
            // Starts a fresh list, so each call returns only the controls found by that call.
            return GetAllControls(container, new List<Control>());
        }

        #region 遍巡 控制項  go  GetAllControls ()



        /// <summary>
        /// The what argument is only passed down the recursion and never used to filter, so every
        /// control in the tree is returned and logged.
        /// </summary>
        public List<Control> getControls(string what, Control where)
        {
            List<Control> all_matches = new List<Control>();

            foreach (Control c in where.Controls)
            {
                string cltype = c.GetType().Name;
                Console.WriteLine("c.Name = " + c.Name + ", Type = " + cltype + ", Text = " + c.Text);
                all_matches.Add(c);

                if (c.Controls.Count > 0)
                {
                    all_matches.AddRange(getControls(what, c));
                }
            }

            return all_matches;
        }

        /// <summary>
        /// Looks only one level deep and logs each child; nothing is collected or returned.
        /// </summary>
        public void getallcontrol(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                string ControlNames = control.Name;
                string ControlsType = control.GetType().ToString();
                System.Console.WriteLine("ControlNames = " + ControlNames + ", Type = " + ControlsType + ", Text = " + control.Text);
            }
        }



        /// <summary>
        /// Recursively logs each control together with its parent's name, depth first.
        /// </summary>
        public static void EnumerateChildren(Control root)
        {
            foreach (Control child in root.Controls)
            {
                Console.WriteLine("Control [{0}] - Parent [{1}]",
                                child.Name, root.Name);

                if (child.Controls != null)
                    EnumerateChildren(child);
            }
        }

        #endregion



        #region 初始化 initialize   control

        // Panel_List[i] : Panels that Drawarea_List[i] relative
        private void Initial_Panel_List()
        {
            // Needs Panel_List to already have at least nine slots. Each panel's Tag holds its
            // index, so a panel maps back to Drawarea_List[i].
            for (int i = 0; i < 9; i++)
            {
                MainForm.Panel_List[i] = new System.Windows.Forms.Panel();
                MainForm.Panel_List[i].Size = new System.Drawing.Size(100, 100);
                MainForm.Panel_List[i].Name = "Panel_List" + i.ToString();
                MainForm.Panel_List[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                MainForm.Panel_List[i].Text = string.Empty;
                MainForm.Panel_List[i].Tag = i;
            }
        }
        // Panels and Areas init
        private void Initial_Controls()
        {
            // 9 Panels to one big Panel (pnlImageBody)
            for (int i = 0; i < 9; i++)
            {
                // Panel i holds draw area i. Both arrays must be filled first, otherwise null
                // entries would be added.
                this.pnlImageBody.Controls.Add(MainForm.Panel_List[i]);
                MainForm.Panel_List[i].Controls.Add(MainForm.Drawarea_List[i]);
            }
        }
        private void Active_Drawarea_Layer(int drawarea_list_index, int layer_index)
        {
            // Clears every layer's active state before activating the one requested.
            MainForm.Drawarea_List[drawarea_list_index].TheLayers.InactivateAllLayers();
            MainForm.Drawarea_List[drawarea_list_index].TheLayers.SetActiveLayer(layer_index);
        }

        private void Inital_PatientControl()
        {
        }

        // Areas init
        private void Initial_DrawArea()
        {
            // 9 Areas
            for (int i = 0; i < 9; i++)
            {
                // Reads the position and size of Panel_List[i], so Initial_Panel_List must have
                // run before this.
                MainForm.Drawarea_List[i] = new DrawArea();
                MainForm.Drawarea_List[i].Location = new System.Drawing.Point(0, 0);
                MainForm.Drawarea_List[i].Size = new System.Drawing.Size(100, 100);
                MainForm.Drawarea_List[i].Owner = this;

                MainForm.Drawarea_List[i].Left = MainForm.Panel_List[i].Left;   //位置 + 大小
                MainForm.Drawarea_List[i].Top = MainForm.Panel_List[i].Top;     //
                MainForm.Drawarea_List[i].Size = MainForm.Panel_List[i].Size;   //大 = 外面那個

                MainForm.Drawarea_List[i].Tag = i;
                MainForm.Drawarea_List[i].Name = "DrawArea" + i.ToString();

                // Fill docking makes the draw area track its panel's size once it is added. The
                // explicit Left, Top and Size above only apply until then.
                MainForm.Drawarea_List[i].Dock = DockStyle.Fill;
                MainForm.Drawarea_List[i].CurrentPen = new System.Drawing.Pen(System.Drawing.Color.Red);    //紅心
                MainForm.Drawarea_List[i].LineColor = System.Drawing.Color.Red;
                MainForm.Drawarea_List[i].PenType = DrawingPens.PenType.Generic;
                // This runs after the pen is created, so it changes the width of the pen just
                // assigned.
                MainForm.Drawarea_List[i].CurrentPen.Width = -1;
                // Each draw area starts with layer 0 as its active layer.
                Active_Drawarea_Layer(i, 0);
            }
        }


        private void Initial()
        {
            // Wheel events on the form go to MainForm_MouseWheel.
            this.MouseWheel += new MouseEventHandler(MainForm_MouseWheel);
            // 內部時間使用西曆 (GregorianCalendar) 的換算方式，讓西元日期或民國日期轉換互不影響
            culture.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
            // Because the culture is en-US with a Gregorian calendar, the stored date is always a
            // four-digit Western year in yyyy/MM/dd, whatever calendar the user has set.
            _RegisterDate = DateTime.Now.ToString("yyyy/MM/dd", culture);

            

            // The patient panel fills pnlInformation and gets this form as its owner, so it can
            // reach the form's public members.
            ctrlPatient = new PatientControl();
            ctrlPatient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformation.Controls.Add(ctrlPatient);
            childPatient = (PatientControl)ctrlPatient;
            childPatient.Owner = this;


            // An exact, case-sensitive match on "SQLITE" picks the highlighted background; any
            // other value gives the normal control colour.
            if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                piccompany.BackColor = System.Drawing.SystemColors.ActiveCaption;
            }
            else
            {
                piccompany.BackColor = System.Drawing.SystemColors.Control;
            }

            // Compared after ToUpper, so any casing of "imagepro" gives no border.
            if (SystemParameters.ImageProLinkType.ToUpper() != "IMAGEPRO")
            {
                this.piccompany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            }
            else
            {
                this.piccompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }

        }
        #endregion

        #region 開啟新檔
        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {

            // The New button does the same thing as CommandNew.
            CommandNew();

        }
        #endregion

        #region 作用區的放大&位置調整
        // 作用區 (:= drawArea)
        public void fit_drawarea(DrawArea drawArea)
        {
            //作用層
            int index = drawArea.TheLayers.ActiveLayerIndex;  
            // A negative index means the active layer has no DrawImage object, and the method
            // returns without changing anything.
            int draw_image_index = drawArea.TheLayers[index].Graphics.SelectObjectName("ImagePro.DrawImage");

            // 無圖 -> 返回
            if (draw_image_index < 0)
            {
                System.Console.WriteLine("無基本圖, 忽略不動作");
                return;
            }

            //作用區的參數 = 作用層圖的尺寸
            drawArea.Imagewidth = ((DrawImage)
                (drawArea.TheLayers[index].Graphics[draw_image_index])).TheImage.Width;

            // The image's pixel size is stored on the draw area and used below to work out the
            // zoom and the origin.
            drawArea.Imageheigth = ((DrawImage)
                (drawArea.TheLayers[index].Graphics[draw_image_index])).TheImage.Height;


            // opoint becomes the top-left point at which the image is centred.
            System.Drawing.Point opoint = new System.Drawing.Point(0, 0); // 作用時原點
            System.Drawing.Point epoint = new System.Drawing.Point(//邊點
                drawArea.Width, drawArea.Height);

            
            // 圖像 在 作用區 之中 
            float zoom = 1;  
            // Uses the smaller of the two ratios so the whole image fits. For an 800 by 600 area
            // and a 1600 by 900 image, 600/900 is about 0.67 and 800/1600 is 0.5, so zoom is 0.5.
            if ((float)drawArea.Height / (float)drawArea.Imageheigth >
                (float)drawArea.Width / (float)drawArea.Imagewidth)
            {
                zoom = (float)drawArea.Width / (float)drawArea.Imagewidth;
            }
            else
            {
                zoom = (float)drawArea.Height / (float)drawArea.Imageheigth;
            }

            // Centring uses the unscaled image size with integer division. In the same example,
            // the origin is ((800-1600)/2, (600-900)/2), which is (-400, -150).
            opoint.X = (drawArea.Width - drawArea.Imagewidth) / 2;
            opoint.Y = (drawArea.Height - drawArea.Imageheigth) / 2;

            epoint.Y = (drawArea.Height + drawArea.Imageheigth) / 2;
            epoint.X = (drawArea.Width + drawArea.Imagewidth) / 2;

            //作用區 = 坐標
            drawArea.Originalpoint = opoint;
            // Zoom and Zoomoriginal both receive the fitted value.
            drawArea.Zoom = zoom;
            drawArea.Zoomoriginal = zoom;

            // 圖像 對齊作用區 之中 
            System.Drawing.Rectangle rc = ((DrawImage)
                (drawArea.TheLayers[index].Graphics[draw_image_index])).Rectangle;
            // Moves every object on the active layer by the same offset, so the base image's
            // top-left lands on the new origin and drawings keep their place on it. An image at
            // (10,20) with origin (-400,-150) moves by (-410,-170).
            drawArea.TheLayers[index].Graphics.MoveAll(
                drawArea.Originalpoint.X - rc.X,
                drawArea.Originalpoint.Y - rc.Y);
            // 全部解鎖
            drawArea.TheLayers[index].Graphics.UnselectAll();
            // Invalidate only queues a repaint; the redraw happens on a later paint message.
            drawArea.Invalidate(); //將自身客戶區的一部分標記為需要重新繪製
        }

        /// <summary>
        /// The open-file button runs the same handler as the F3 open command.
        /// </summary>
        private void tsbOpenfile_Click(object sender, EventArgs e) => F3_Open_Click(); 
        #endregion
    }
}
