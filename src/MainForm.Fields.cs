/*
 * Turns on conditional compilation symbols and declares static state for the partial MainForm
 * class. A #define applies only to the file it appears in, so these symbols switch code in this
 * file alone and not in the other MainForm parts. Every field here is static, so its value is
 * shared by all MainForm instances and lasts for the whole run of the program rather than
 * belonging to one window.
 */
#define FTPServer
#define CloudServer
#define FTPSearch
#define StudyAll
#define SetMouseCursor
#define IsVNHospital
#define HasCrimp
#define HasMultiRightPanActivated
#define SetPixelsPerInch
#define AddMemoPanelBackground
#define StructuredMemo
#define TestUpdateRevision
#define ImprovePixelsPerInch
#define HasCircleSelector
#define MvcPacs_HycoonMemory
#define ShareLinearity
#define RemoveStudyNameOption
#define HasExportCriteria
#define AddDefectViewButton
#define TestNoCriterion
#define ExportImage96Dpi


#define NoImageShowState
#define RemovePlayPauseButton
#define RemovePlaySpeedRadioButton
#define RemoveRegionProcessingSetting
#define HasOfficeExcelReport
#define HasTryCatchOnSaveMemoSplitImage
#define MaskPatient
#define HasFillWinForm
#define ForM_Main
#define HasLogin

using ExifLib;
using ImagePro.Properties;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using Ookii.Dialogs;
using R4SmartClass;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows.Forms;
using Ookii.Dialogs.WinForms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using R4SmartClass;
using ImagePro;


namespace ImagePro
{
    public partial class MainForm : Form
    {

        public static bool refresh_MainForm = false;

        public static string folderPath = "";

        #region AD

        /// <summary>
        /// Counters in the AD region: the playfile index starts at 1 while both maximums start at
        /// 0.
        /// </summary>
        private static int AD_MAX = 0;
        private static int AD_playfile_index = 1;
        private static int AD_playfile_MAX = 0;
        #endregion
        private static int ToolStripCount = 0;

        #region tsbP5_Click_flag
        //當 按下 保持當前影像設定值, 會把 Filter Setting 和 Mode Setting toolstrip 隱藏起來, 不顯示功能選項
        //變數 tsbP5_Click_flag 用來記統每一個 drawarea 的影像 是否按過此按鈕, 有按過為 true, 沒有按過為 false
        //如果 有按過, 會有影像選擇框 和 ROI框 會顯示, 反之無
        private static bool tsbP5_Click_flag = false;
        #endregion


        //內部參數
        //當MainForm大小傳回去的時候，有再被呼叫到，強制不作接下來的Resize
        private static bool MainForm_Resize_Disable = false;

        private static int map_type = 2;

        private static bool _panMode = false; // 拖拉方式 使用的 旗標

        /// <summary>
        /// Nine slots each; as arrays of a reference type they hold null until each entry is
        /// assigned, so readers must expect empty slots.
        /// </summary>
        public static Panel[] Panel_List = new Panel[9];

        public static DrawArea[] _Drawarea_List = new DrawArea[9];

        public static int active_form_no = 1;
        private static int next_form_no = 1;

        private static bool ZoomAll = false;

        private static float _morphvalue = 0.5f;

        private static int _transparence = 50;

        /// <summary>
        /// The current size is an int while its default is a float, so restoring the default needs
        /// a cast back to int.
        /// </summary>
        private static int handle_size = 10;
        private static float default_handle_size = 10;


        private static bool _correction = false;
        #region mosaic,correction

        /// <summary>
        /// Correction starts switched off, with a length of 0.
        /// </summary>
        private static bool _correctOn = false;
        private static double _correct_length = 0;

        /// <summary>
        /// Mosaic and blur flags both start off.
        /// </summary>
        private static bool _mosaicOn = false;
        private static bool _blurOn = false;
        #endregion
    }
}
