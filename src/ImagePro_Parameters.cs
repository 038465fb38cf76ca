/*
 * Holds the program's configuration in three plain settings objects. SystemParameter covers
 * general, database, display, advertising and account options, PhotoManagement covers photo source
 * and save locations, and VideoManagement covers video source, save and snapshot locations. Every
 * value, whether a switch, a count, a size or a path, is kept as a string with a default from its
 * field initializer, so callers must interpret or parse the text themselves. Properties only store
 * and return that text, with one exception: ImageProToolStripSizeAUTO consults ImageProCUSTOM and
 * reports "N" while that flag is "Y". The classes share no state, need no call order and do no
 * file or database work.
 */
using System;

namespace ImagePro
{
    /// <summary>
    /// Has no constructor, so every new instance starts from the field initializers below. Setters
    /// accept any string, including null or text that will not parse, and store it unchanged. A
    /// caller sees a value only after it is assigned to this same instance.
    /// </summary>
    public class SystemParameter
    {
        /// <summary>
        /// Default contact text, ending with a trailing space. ImageProCOMPANY returns it exactly
        /// as stored, so anything that shows it also gets that space.
        /// </summary>
        private string _ImageProCOMPANY = "地址：範例市範例區範例路一段1號1樓 ";
        private string _ImageProSALE = "電話：02-0000-0000　0900-000000 王大明 ";
        /// <summary>
        /// Switch stored as "Y"/"N" text, like most flags in this class. Here only ImageProCUSTOM
        /// is ever compared, and that comparison is an exact, case-sensitive match on "Y".
        /// </summary>
        private string _ImageProDUEDATEON = "N";
        /// <summary>
        /// Due date held as eight digits of text in year-month-day order. Nothing here parses or
        /// checks it, so a malformed value is stored and returned as is.
        /// </summary>
        private string _ImageProDUEDATE = "20991231";
        /// <summary>
        /// Count kept as the text "45". A caller needing a number must parse it, and bad text only
        /// fails at that parse, not when it is set.
        /// </summary>
        private string _ImageProDUEDATEBEFORE = "45";
        /// <summary>
        /// Starts empty, unlike the due date beside it, which has a full eight-digit default.
        /// </summary>
        private string _ImageProPREDUEDATE = "";
        private string _EnableLoginForm = "Y";
        private string _ImageProSAMPLE = "N";
        private string _ImageProVERSION = "PRO";
        /// <summary>
        /// Stored automatic toolbar sizing switch. It is read only through
        /// ImageProToolStripSizeAUTO, which can override it depending on _ImageProCUSTOM.
        /// </summary>
        private string _ImageProToolStripSizeAUTO = "Y";
        /// <summary>
        /// Toolbar size as the numeric text "32". The caller parses it.
        /// </summary>
        private string _ImageProToolStripSize = "32";
        private string _ImageProDEBUG = "N";
        private string _ImageProENGINEER = "N";
        private string _ImageProCUSTOMER = "N";
        /// <summary>
        /// Besides its own property, this flag gates ImageProToolStripSizeAUTO: while it equals
        /// "Y", that getter returns "N" whatever _ImageProToolStripSizeAUTO holds.
        /// </summary>
        private string _ImageProCUSTOM = "N";
        private string _ImageProImportEnable = "N";
        private string _ImageProImportFile = "";
        private string _ImageProImportUpdateFile = "";
        /// <summary>
        /// Two language settings kept as short numeric text. Neither is interpreted or validated in
        /// this class.
        /// </summary>
        private string _LANGUAGE_SETTING = "1";
        private string _LANGUAGE = "886";
        /// <summary>
        /// Retention periods in days as text: "30" here and "45" on the next field. Both are parsed
        /// by callers, not here.
        /// </summary>
        private string _KEEPDBDAYS = "30";
        private string _KEEPLOGDAYS = "45";
        private string _ImageProKeyProDisable = "N";
        private string _ImageProKeyProMACEnable = "Y";
        private string _CheckCPATH_ON = "Y";
        private string _CheckCPATH_DELETE = "N";
        private string _CheckDirectoryExistbyIP = "Y";
        /// <summary>
        /// Timeout kept as the text "5000". No unit is fixed in this class, and it is not converted
        /// to a number here.
        /// </summary>
        private string _CheckDirectoryExistbyIP_timeout = "5000";
        /// <summary>
        /// The only numeric default written with a decimal point. The other numeric settings in
        /// this group are whole numbers.
        /// </summary>
        private string _CorrectionSize = "5.0";
        /// <summary>
        /// Minimum distance as the whole-number text "20", for callers to parse.
        /// </summary>
        private string _Polygon_minDistance = "20";
        private string _AutoDBbackupAt = "12";
        private string _AutoDatabaseBackup = "Y";
        private string _PatientAutoCHART_CODE = "Y";
        private string _PatientIDCARDcheck = "Y";
        private string _PatientIDCARDdupcheck = "Y";
        /// <summary>
        /// A single comma by default. Any string can replace it, including a longer one or an empty
        /// one.
        /// </summary>
        private string _FileDelimiter = ",";
        private string _DatabaseRestore = "N";
        private string _ImageProUpdatePath = "";
        private string _BatchImportAllPhotoTest = "N";
        private string _PhotoSourceDirectory = "";
        private string _PhotoTargetDirectory = "";
        private string _DefaultDatabaseBackupPath = "";
        private string _DefaultDatabaseCopyPath = "";

        private string _CUSTOMER = "CUSTOMER";
        /// <summary>
        /// Built once per instance from the machine name plus a named-instance suffix. The verbatim
        /// string keeps the backslash literal, so a machine named PC01 gives "PC01\SQLEXPRESS". A
        /// later change of machine name does not alter an instance that already exists.
        /// </summary>
        private string _SERVER = System.Environment.MachineName + @"\SQLEXPRESS";
        /// <summary>
        /// Default database name. It stays in effect until DATABASE is assigned.
        /// </summary>
        private string _DATABASE = "WelbeNo";
        /// <summary>
        /// Port as the text "1433", not an integer. A caller building a connection parses or
        /// concatenates it.
        /// </summary>
        private string _PORT = "1433";
        private string _CONNECT = "AUTO";
        private string _USERID = "admin";
        private string _PASSWORD = "YOUR_DB_PASSWORD";
        private string _SQLITEPASSWORD = "";
        private string _ToolStripStatus = "N";
        /// <summary>
        /// Database type defaults to "MSSQL". Switching it does not reset the server, port or
        /// credential fields, which keep whatever they hold.
        /// </summary>
        private string _DATABASETYPE = "MSSQL";
        /// <summary>
        /// Captured from the process's current directory when the instance is created. Later calls
        /// to Directory.SetCurrentDirectory do not change it, so its value depends on where the
        /// program was started and when this object was made.
        /// </summary>
        private string _SERVERPATH = System.IO.Directory.GetCurrentDirectory();
        /// <summary>
        /// Source and backup drives and paths are four separate fields, each starting empty.
        /// Nothing here joins a drive with its path.
        /// </summary>
        private string _SourcePath = "";
        private string _SourceDrive = "";
        private string _BackupPath = "";
        private string _BackupDrive = "";
        /// <summary>
        /// Defaults to the first of the link modes listed beside it.
        /// </summary>
        private string _ImageProLinkType = "IMAGEPRO"; // IMAGEPRO NOHINTKEYIN LINK NOLINK
        private string _ImageProLinkPath = "";
        /// <summary>
        /// Only a file name with no directory. Any combining with _ImageProLinkPath is left to
        /// callers.
        /// </summary>
        private string _ImageProLinkFile = "ImageProLink.ini";
        private string _ImageProLinkServer = "";
        private string _ImageProLinkDatabase = "";
        private string _ImageProRegisterDB = ""; //置入病歷號-SERVER與GUID其格式為 SERVERNAME;GUID
        private string _ImageProPatientDB = ""; //置入醫院登入病歷資料庫-SERVER與GUID其格式為 SERVERNAME;GUID
        private string _ShowDatabaseTransfer = "N";

        private string _ImageProMANUAL = "";
        private string _ImageProNOHINT = "N";
        private string _ImageProLINKAUTOADJUST = "N";
        private string _ImageProIMG = "N";
        private string _PPT_TEXT = "手術前手術後";
        /// <summary>
        /// Scale as decimal text "1.0". The next fields hold a type code, a boundary of "-1" and a
        /// burst count of "5", all as text. The negative boundary means a caller parsing it needs a
        /// signed type.
        /// </summary>
        private string _PPT_SCALE = "1.0";
        private string _PPT_TYPE = "1";
        private string _PPT_BOUNDARY = "-1";
        private string _PPT_BURST_COUNT = "5";
        /// <summary>
        /// Directory options: two "N" switches and a default directory that starts empty.
        /// </summary>
        private string _ImageProDirEnable = "N";
        private string _ImageProDirsOnly = "N";
        /// <summary>
        /// Backs the public property ImageProDirDefault, whose name differs from this field's.
        /// Searching for one name will not find the other.
        /// </summary>
        private string _ImageProDiryDefault = "";


        /// <summary>
        /// Six text slots. Each MUSHOWn pairs by number with the MUSHOWn_FILE path slot declared
        /// below, and nothing here keeps a pair in step.
        /// </summary>
        private string _MUSHOW1 = "";
        private string _MUSHOW2 = "";
        private string _MUSHOW3 = "";
        private string _MUSHOW4 = "";
        private string _MUSHOW5 = "";
        private string _MUSHOW6 = "";

        /// <summary>
        /// Path counterparts to the six MUSHOW text slots, matched only by the digit in the name.
        /// </summary>
        private string _MUSHOW1_FILE = "";
        private string _MUSHOW2_FILE = "";
        private string _MUSHOW3_FILE = "";
        private string _MUSHOW4_FILE = "";
        private string _MUSHOW5_FILE = "";
        private string _MUSHOW6_FILE = "";
        /// <summary>
        /// Single marquee text, empty by default.
        /// </summary>
        private string _MARQUEE = "";
        ////--AD 設定
       
        private string _ImageProADON = "N";
        private string _ImageProADBUTTOMON = "N";
        /// <summary>
        /// Interval as the text "600". Its unit is not fixed in this class.
        /// </summary>
        private string _ImageProADInterval = "600";
        /// <summary>
        /// Six advertising file slots, numbered 1 to 6, all empty at start.
        /// </summary>
        private string _ImageProADFile1 = "";
        private string _ImageProADFile2 = "";
        private string _ImageProADFile3 = "";
        private string _ImageProADFile4 = "";
        private string _ImageProADFile5 = "";
        private string _ImageProADFile6 = "";
        //-- AD BUTTOM
        private string _ADBUTTOM1 = "";
        private string _ADBUTTOM2 = "";
        private string _ADBUTTOM3 = "";
        private string _ADBUTTOM4 = "";
        private string _ADBUTTOM5 = "";
        private string _ADBUTTOM6 = "";
        private string _ADBUTTOM7 = "";
        private string _ADBUTTOM8 = "";
        private string _ADBUTTOM9 = "";
        private string _ADBUTTOM10 = "";
        //--AD BUTTOM LOGO
        private string _ADBUTTOMLOGO1 = "";
        private string _ADBUTTOMLOGO2 = "";
        private string _ADBUTTOMLOGO3 = "";
        private string _ADBUTTOMLOGO4 = "";
        private string _ADBUTTOMLOGO5 = "";
        private string _ADBUTTOMLOGO6 = "";
        private string _ADBUTTOMLOGO7 = "";
        private string _ADBUTTOMLOGO8 = "";
        private string _ADBUTTOMLOGO9 = "";
        private string _ADBUTTOMLOGO10 = "";
        //-- AD BUTTOM CONTENT
        private string _ADBUTTOMFILE1 = "";
        private string _ADBUTTOMFILE2 = "";
        private string _ADBUTTOMFILE3 = "";
        private string _ADBUTTOMFILE4 = "";
        private string _ADBUTTOMFILE5 = "";
        private string _ADBUTTOMFILE6 = "";
        private string _ADBUTTOMFILE7 = "";
        private string _ADBUTTOMFILE8 = "";
        private string _ADBUTTOMFILE9 = "";
        private string _ADBUTTOMFILE10 = "";

        /// <summary>
        /// Account settings kept as text: "1", "userid", a year and month joined by a slash, and a
        /// sum of "0". None of them is parsed or checked here.
        /// </summary>
        private string _ImageProACCOUNTDATE = "1";
        private string _ImageProACCOUNTID = "userid";
        private string _ImageProACCOUNTLASTDATE = "2020/02";
        private string _ImageProACCOUNTSUM = "0";

        //預付特價制
        private string _ImageProPREPAIDON = "N";
        /// <summary>
        /// Remaining prepaid amount as the text "0". Any arithmetic on it is up to the caller.
        /// </summary>
        private string _ImageProPREPAIDREMAIN = "0";

        #region property
        /// <summary>
        /// Each property in this region returns and assigns its backing field directly, without
        /// validation or trimming. The one exception is ImageProToolStripSizeAUTO, which has an
        /// override.
        /// </summary>
        public string ImageProNOHINT
        {
            get { return _ImageProNOHINT; }
            set { _ImageProNOHINT = value; }
        }
        public string ImageProLINKAUTOADJUST
        {
            get { return _ImageProLINKAUTOADJUST; }
            set { _ImageProLINKAUTOADJUST = value; }
        }
        public string ImageProIMG
        {
            get { return _ImageProIMG; }
            set { _ImageProIMG = value; }
        }
        public string PPT_TEXT
        {
            get { return _PPT_TEXT; }
            set { _PPT_TEXT = value; }
        }
        public string PPT_SCALE
        {
            get { return _PPT_SCALE; }
            set { _PPT_SCALE = value; }
        }
        public string PPT_TYPE
        {
            get { return _PPT_TYPE; }
            set { _PPT_TYPE = value; }
        }
        public string PPT_BOUNDARY
        {
            get { return _PPT_BOUNDARY; }
            set { _PPT_BOUNDARY = value; }
        }
        public string PPT_BURST_COUNT
        {
            get { return _PPT_BURST_COUNT; }
            set { _PPT_BURST_COUNT = value; }
        }
        public string ImageProDirEnable
        {
            get { return _ImageProDirEnable; }
            set { _ImageProDirEnable = value; }
        }
        public string ImageProDirsOnly
        {
            get { return _ImageProDirsOnly; }
            set { _ImageProDirsOnly = value; }
        }
        /// <summary>
        /// Reads and writes _ImageProDiryDefault.
        /// </summary>
        public string ImageProDirDefault
        {
            get { return _ImageProDiryDefault; }
            set { _ImageProDiryDefault = value; }
        }
        public string ImageProMANUAL
        {
            get { return _ImageProMANUAL; }
            set { _ImageProMANUAL = value; }
        }
        /// <summary>
        /// 公司地址
        /// </summary>
        public string ImageProCOMPANY
        {
            get { return _ImageProCOMPANY; }
            set { _ImageProCOMPANY = value; }
        }
        /// <summary>
        /// 業務電話
        /// </summary>
        public string ImageProSALE
        {
            get { return _ImageProSALE; }
            set { _ImageProSALE = value; }
        }
        public string ImageProDUEDATEON
        {
            get { return _ImageProDUEDATEON; }
            set { _ImageProDUEDATEON = value; }
        }
        /// <summary>
        /// Empty until assigned, unlike ImageProDUEDATE, which has a full default.
        /// </summary>
        public string ImageProPREDUEDATE
        {
            get { return _ImageProPREDUEDATE; }
            set { _ImageProPREDUEDATE = value; }
        }
        public string ImageProDUEDATE
        {
            get { return _ImageProDUEDATE; }
            set { _ImageProDUEDATE = value; }
        }
        public string ImageProDUEDATEBEFORE
        {
            get { return _ImageProDUEDATEBEFORE; }
            set { _ImageProDUEDATEBEFORE = value; }
        }
        public string EnableLoginForm
        {
            get { return _EnableLoginForm; }
            set { _EnableLoginForm = value; }
        }
       
        public string ImageProKeyProDisable
        {
            get { return _ImageProKeyProDisable; }
            set { _ImageProKeyProDisable = value; }
        }
        public string ImageProSAMPLE
        {
            get { return _ImageProSAMPLE; }
            set { _ImageProSAMPLE = value; }
        }
        public string ImageProVERSION
        {
            get { return _ImageProVERSION; }
            set { _ImageProVERSION = value; }
        }
        /// <summary>
        /// The getter result depends on two fields. With the stored value "Y" and ImageProCUSTOM
        /// "N" it returns "Y". With ImageProCUSTOM "Y" it returns "N" even though "Y" is still
        /// stored.
        /// </summary>
        public string ImageProToolStripSizeAUTO
        {
            get 
            {
                // An exact, case-sensitive string match. "y", " Y" or null in _ImageProCUSTOM do
                // not trigger the override, so the stored value is returned.
                if (_ImageProCUSTOM == "Y")
                {
                    return "N";
                }
                return _ImageProToolStripSizeAUTO;
            }
            // Stores the value even while the override is active. Example: setting "Y" with
            // ImageProCUSTOM "Y" still reads back "N", but once ImageProCUSTOM becomes "N" the
            // getter returns "Y" again.
            set { _ImageProToolStripSizeAUTO = value; }
        }
        public string ImageProToolStripSize
        {
            get { return _ImageProToolStripSize; }
            set { _ImageProToolStripSize = value; }
        }
        public string ImageProDEBUG
        {
            get { return _ImageProDEBUG; }
            set { _ImageProDEBUG = value; }
        }
        public string ImageProENGINEER
        {
            get { return _ImageProENGINEER; }
            set { _ImageProENGINEER = value; }
        }
        public string ImageProCUSTOMER
        {
            get { return _ImageProCUSTOMER; }
            set { _ImageProCUSTOMER = value; }
        }
        public string ImageProCUSTOM
        {
            get { return _ImageProCUSTOM; }
            // Changing this value also changes what ImageProToolStripSizeAUTO reports, without
            // touching that property's own stored value.
            set { _ImageProCUSTOM = value; }
        }
        public string ImageProImportEnable
        {
            get { return _ImageProImportEnable; }
            set { _ImageProImportEnable = value; }
        }
        public string ImageProImportFile
        {
            get { return _ImageProImportFile; }
            set { _ImageProImportFile = value; }
        }
        public string ImageProImportUpdateFile
        {
            get { return _ImageProImportUpdateFile; }
            set { _ImageProImportUpdateFile = value; }
        }
        public string LANGUAGE_SETTING
        {
            get { return _LANGUAGE_SETTING; }
            set { _LANGUAGE_SETTING = value; }
        }
        public string LANGUAGE
        {
            get { return _LANGUAGE; }
            set { _LANGUAGE = value; }
        }
        public string ToolStripStatus
        {
            get { return _ToolStripStatus; }
            set { _ToolStripStatus = value; }
        }
        public string ImageProUpdatePath
        {
            get { return _ImageProUpdatePath; }
            set { _ImageProUpdatePath = value; }
        }
        public string PhotoSourceDirectory
        {//圖片批次匯入-來料路徑
            get { return _PhotoSourceDirectory; }
            set { _PhotoSourceDirectory = value; }
        }
        public string PhotoTargetDirectory
        {//圖片批次匯入-保存路徑
            get { return _PhotoTargetDirectory; }
            set { _PhotoTargetDirectory = value; }
        }
        public string DefaultDatabaseBackupPath
        {
            get { return _DefaultDatabaseBackupPath; }
            set { _DefaultDatabaseBackupPath = value; }
        }
        public string DefaultDatabaseCopyPath
        {
            get { return _DefaultDatabaseCopyPath; }
            set { _DefaultDatabaseCopyPath = value; }
        }
        public string KEEPDBDAYS
        {
            get { return _KEEPDBDAYS; }
            set { _KEEPDBDAYS = value; }
        }
        public string AutoDBbackupAt
        {
            get { return _AutoDBbackupAt; }
            set { _AutoDBbackupAt = value; }
        }
        public string KEEPLOGDAYS
        {
            get { return _KEEPLOGDAYS; }
            set { _KEEPLOGDAYS = value; }
        }
        public string ImageProKeyProMACEnable
        {
            get { return _ImageProKeyProMACEnable; }
            set { _ImageProKeyProMACEnable = value; }
        }

        public string CheckCPATH_ON
        {
            get { return _CheckCPATH_ON; }
            set { _CheckCPATH_ON = value; }
        }
        public string CheckCPATH_DELETE
        {
            get { return _CheckCPATH_DELETE; }
            set { _CheckCPATH_DELETE = value; }
        }
        public string CheckDirectoryExistbyIP
        {
            get { return _CheckDirectoryExistbyIP; }
            set { _CheckDirectoryExistbyIP = value; }
        }
        public string CheckDirectoryExistbyIP_timeout
        {
            get { return _CheckDirectoryExistbyIP_timeout; }
            set { _CheckDirectoryExistbyIP_timeout = value; }
        }
        /// <summary>
        /// 伺服主機
        /// </summary>
        public string SERVER
        {
            get { return _SERVER; }
            set { _SERVER = value; }
        }
        /// <summary>
        /// 預約主機
        /// </summary>
        public string DATABASE
        {
            get { return _DATABASE; }
            set { _DATABASE = value; }
        }
        /// <summary>
        /// Text, so "1433" and " 1433" are different values here. Any trimming or parsing is left
        /// to callers.
        /// </summary>
        public string PORT
        {
            get { return _PORT; }
            set { _PORT = value; }
        }

        public string CONNECT  // AUTO  MSSQLSERVER SQLEXPRESS
        {
            get { return _CONNECT; }
            set { _CONNECT = value; }
        }
        public string USERID
        {
            get { return _USERID; }
            set { _USERID = value; }
        }
        /// <summary>
        /// Returned exactly as stored.
        /// </summary>
        public string PASSWORD
        {
            get { return _PASSWORD; }
            set { _PASSWORD = value; }
        }
        public string SQLITEPASSWORD
        {
            get { return _SQLITEPASSWORD; }
            set { _SQLITEPASSWORD = value; }
        }

        
        /// <summary>
        /// Drive and path properties are independent. Setting a drive never adjusts the matching
        /// path, or the other way round.
        /// </summary>
        public string SourceDrive
        {
            get { return _SourceDrive; }
            set { _SourceDrive = value; }
        }
        public string SourcePath
        {
            get { return _SourcePath; }
            set { _SourcePath = value; }
        }
        public string BackupDrive
        {
            get { return _BackupDrive; }
            set { _BackupDrive = value; }
        }
        public string BackupPath
        {
            get { return _BackupPath; }
            set { _BackupPath = value; }
        }

        public string DatabaseRestore
        {
            get { return _DatabaseRestore; }
            set { _DatabaseRestore = value; }
        }
        /// <summary>
        /// Returns whatever string was set, possibly more than one character. Nothing here splits
        /// text with it.
        /// </summary>
        public string FileDelimiter
        {
            get { return _FileDelimiter; }
            set { _FileDelimiter = value; }
        }
        public string BatchImportAllPhotoTest
        {
            get { return _BatchImportAllPhotoTest; }
            set { _BatchImportAllPhotoTest = value; }
        }


        /// <summary>
        /// Decimal text, returned unparsed.
        /// </summary>
        public string CorrectionSize
        {
            get { return _CorrectionSize; }
            set { _CorrectionSize = value; }
        }
        public string Polygon_minDistance
        {
            get { return _Polygon_minDistance; }
            set { _Polygon_minDistance = value; }
        }

        public string AutoDatabaseBackup
        {
            get { return _AutoDatabaseBackup; }
            set { _AutoDatabaseBackup = value; }
        }

        public string PatientAutoCHART_CODE
        {
            get { return _PatientAutoCHART_CODE; }
            set { _PatientAutoCHART_CODE = value; }
        }

        public string PatientIDCARDcheck
        {
            get { return _PatientIDCARDcheck; }
            set { _PatientIDCARDcheck = value; }
        }

        public string PatientIDCARDdupcheck
        {
            get { return _PatientIDCARDdupcheck; }
            set { _PatientIDCARDdupcheck = value; }
        }
        /// <summary>
        /// Uses a block-bodied getter but only returns _CUSTOMER. Its default is the text
        /// "CUSTOMER".
        /// </summary>
        public string CUSTOMER
        {
            get
            {
                return _CUSTOMER;
            }
            set { _CUSTOMER = value; }
        }
        /// <summary>
        /// 資料庫種類
        /// </summary>
        public string DATABASETYPE
        {
            get { return _DATABASETYPE; }
            set { _DATABASETYPE = value; }
        }
        /// <summary>
        /// 檔案下載路徑
        /// </summary>
        public string SERVERPATH
        {
            get { return _SERVERPATH; }
            set { _SERVERPATH = value; }
        }

        public string ImageProLinkType
        {
            get { return _ImageProLinkType; }
            set { _ImageProLinkType = value; }
        }

        public string ImageProLinkPath
        {
            get { return _ImageProLinkPath; }
            set { _ImageProLinkPath = value; }
        }
        /// <summary>
        /// Returns the bare file name. No directory from ImageProLinkPath is added here.
        /// </summary>
        public string ImageProLinkFile
        {
            get { return _ImageProLinkFile; }
            set { _ImageProLinkFile = value; }
        }

        public string ImageProLinkServer
        {
            get { return _ImageProLinkServer; }
            set { _ImageProLinkServer = value; }
        }

        public string ImageProLinkDatabase
        {
            get { return _ImageProLinkDatabase; }
            set { _ImageProLinkDatabase = value; }
        }

        public string ImageProRegisterDB
        {
            get { return _ImageProRegisterDB; }
            set { _ImageProRegisterDB = value; }
        }


        /// <summary>
        /// Holds whatever string was last set. No check is made that it follows the server;GUID
        /// layout.
        /// </summary>
        public string ImageProPatientDB
        {
            get { return _ImageProPatientDB; }
            set { _ImageProPatientDB = value; }
        }
        public string ShowDatabaseTransfer
        {
            get { return _ShowDatabaseTransfer; }
            set { _ShowDatabaseTransfer = value; }
        }


        //播放 文字
        /// <summary>
        /// 播放 文字
        /// </summary>
        /// 
        public string MUSHOW1
        {
            get { return _MUSHOW1; }
            set { _MUSHOW1 = value; }
        }
        public string MUSHOW2
        {
            get { return _MUSHOW2; }
            set { _MUSHOW2 = value; }
        }
        public string MUSHOW3
        {
            get { return _MUSHOW3; }
            set { _MUSHOW3 = value; }
        }
        public string MUSHOW4
        {
            get { return _MUSHOW4; }
            set { _MUSHOW4 = value; }
        }
        public string MUSHOW5
        {
            get { return _MUSHOW5; }
            set { _MUSHOW5 = value; }
        }
        public string MUSHOW6
        {
            get { return _MUSHOW6; }
            set { _MUSHOW6 = value; }
        }
        //播放 FILE 路徑
        /// <summary>
        /// 播放 FILE 路徑
        /// </summary>
        /// 
        public string MUSHOW1_FILE
        {
            get { return _MUSHOW1_FILE; }
            set { _MUSHOW1_FILE = value; }
        }
        public string MUSHOW2_FILE
        {
            get { return _MUSHOW2_FILE; }
            set { _MUSHOW2_FILE = value; }
        }
        public string MUSHOW3_FILE
        {
            get { return _MUSHOW3_FILE; }
            set { _MUSHOW3_FILE = value; }
        }
        public string MUSHOW4_FILE
        {
            get { return _MUSHOW4_FILE; }
            set { _MUSHOW4_FILE = value; }
        }
        public string MUSHOW5_FILE
        {
            get { return _MUSHOW5_FILE; }
            set { _MUSHOW5_FILE = value; }
        }
        public string MUSHOW6_FILE
        {
            get { return _MUSHOW6_FILE; }
            set { _MUSHOW6_FILE = value; }
        }

        /// <summary>
        /// 播放 Marquee
        /// </summary>
        public string MARQUEE
        {
            get { return _MARQUEE; }
            set { _MARQUEE = value; }
        }
        //-------------
        //-- AD
        /// <summary>
        /// AD 設定
        /// </summary>
        /// 
        public string ImageProADON
        {
            get { return _ImageProADON; }
            set { _ImageProADON = value; }
        }
        public string ImageProADBUTTOMON
        {
            get { return _ImageProADBUTTOMON; }
            set { _ImageProADBUTTOMON = value; }
        }
        /// <summary>
        /// Interval text, returned unparsed.
        /// </summary>
        public string ImageProADInterval
        {
            get { return _ImageProADInterval; }
            set { _ImageProADInterval = value; }
        }
        public string ImageProADFile1
        {
            get { return _ImageProADFile1; }
            set { _ImageProADFile1 = value; }
        }
        public string ImageProADFile2
        {
            get { return _ImageProADFile2; }
            set { _ImageProADFile2 = value; }
        }
        public string ImageProADFile3
        {
            get { return _ImageProADFile3; }
            set { _ImageProADFile3 = value; }
        }
        public string ImageProADFile4
        {
            get { return _ImageProADFile4; }
            set { _ImageProADFile4 = value; }
        }
        public string ImageProADFile5
        {
            get { return _ImageProADFile5; }
            set { _ImageProADFile5 = value; }
        }
        public string ImageProADFile6
        {
            get { return _ImageProADFile6; }
            set { _ImageProADFile6 = value; }
        }



        //-- AD BUTTOM
        /// <summary>
        /// AD BUTTOM
        /// </summary>
        /// 
        public string ADBUTTOM1
        {
            get { return _ADBUTTOM1; }
            set { _ADBUTTOM1 = value; }
        }
        public string ADBUTTOM2
        {
            get { return _ADBUTTOM2; }
            set { _ADBUTTOM2 = value; }
        }
        public string ADBUTTOM3
        {
            get { return _ADBUTTOM3; }
            set { _ADBUTTOM3 = value; }
        }
        public string ADBUTTOM4
        {
            get { return _ADBUTTOM4; }
            set { _ADBUTTOM4 = value; }
        }
        public string ADBUTTOM5
        {
            get { return _ADBUTTOM5; }
            set { _ADBUTTOM5 = value; }
        }
        public string ADBUTTOM6
        {
            get { return _ADBUTTOM6; }
            set { _ADBUTTOM6 = value; }
        }
        public string ADBUTTOM7
        {
            get { return _ADBUTTOM7; }
            set { _ADBUTTOM7 = value; }
        }
        public string ADBUTTOM8
        {
            get { return _ADBUTTOM8; }
            set { _ADBUTTOM8 = value; }
        }
        public string ADBUTTOM9
        {
            get { return _ADBUTTOM9; }
            set { _ADBUTTOM9 = value; }
        }
        public string ADBUTTOM10
        {
            get { return _ADBUTTOM10; }
            set { _ADBUTTOM10 = value; }
        }
        //-- AD BUTTOM LOGO
        /// <summary>
        /// AD BUTTOM LOGO
        /// </summary>
        /// 
        public string ADBUTTOMLOGO1
        {
            get { return _ADBUTTOMLOGO1; }
            set { _ADBUTTOMLOGO1 = value; }
        }
        public string ADBUTTOMLOGO2
        {
            get { return _ADBUTTOMLOGO2; }
            set { _ADBUTTOMLOGO2 = value; }
        }
        public string ADBUTTOMLOGO3
        {
            get { return _ADBUTTOMLOGO3; }
            set { _ADBUTTOMLOGO3 = value; }
        }
        public string ADBUTTOMLOGO4
        {
            get { return _ADBUTTOMLOGO4; }
            set { _ADBUTTOMLOGO4 = value; }
        }
        public string ADBUTTOMLOGO5
        {
            get { return _ADBUTTOMLOGO5; }
            set { _ADBUTTOMLOGO5 = value; }
        }
        public string ADBUTTOMLOGO6
        {
            get { return _ADBUTTOMLOGO6; }
            set { _ADBUTTOMLOGO6 = value; }
        }
        public string ADBUTTOMLOGO7
        {
            get { return _ADBUTTOMLOGO7; }
            set { _ADBUTTOMLOGO7 = value; }
        }
        public string ADBUTTOMLOGO8
        {
            get { return _ADBUTTOMLOGO8; }
            set { _ADBUTTOMLOGO8 = value; }
        }
        public string ADBUTTOMLOGO9
        {
            get { return _ADBUTTOMLOGO9; }
            set { _ADBUTTOMLOGO9 = value; }
        }
        public string ADBUTTOMLOGO10
        {
            get { return _ADBUTTOMLOGO10; }
            set { _ADBUTTOMLOGO10 = value; }
        }
        //-- AD BUTTOM CONTENT
        /// <summary>
        /// AD BUTTOM CONTENT
        /// </summary>
        /// 
        public string ADBUTTOMFILE1
        {
            get { return _ADBUTTOMFILE1; }
            set { _ADBUTTOMFILE1 = value; }
        }
        public string ADBUTTOMFILE2
        {
            get { return _ADBUTTOMFILE2; }
            set { _ADBUTTOMFILE2 = value; }
        }
        public string ADBUTTOMFILE3
        {
            get { return _ADBUTTOMFILE3; }
            set { _ADBUTTOMFILE3 = value; }
        }
        public string ADBUTTOMFILE4
        {
            get { return _ADBUTTOMFILE4; }
            set { _ADBUTTOMFILE4 = value; }
        }
        public string ADBUTTOMFILE5
        {
            get { return _ADBUTTOMFILE5; }
            set { _ADBUTTOMFILE5 = value; }
        }
        public string ADBUTTOMFILE6
        {
            get { return _ADBUTTOMFILE6; }
            set { _ADBUTTOMFILE6 = value; }
        }
        public string ADBUTTOMFILE7
        {
            get { return _ADBUTTOMFILE7; }
            set { _ADBUTTOMFILE7 = value; }
        }
        public string ADBUTTOMFILE8
        {
            get { return _ADBUTTOMFILE8; }
            set { _ADBUTTOMFILE8 = value; }
        }
        public string ADBUTTOMFILE9
        {
            get { return _ADBUTTOMFILE9; }
            set { _ADBUTTOMFILE9 = value; }
        }
        public string ADBUTTOMFILE10
        {
            get { return _ADBUTTOMFILE10; }
            set { _ADBUTTOMFILE10 = value; }
        }

        public string ImageProACCOUNTDATE
        {
            get { return _ImageProACCOUNTDATE; }
            set { _ImageProACCOUNTDATE = value; }
        }
        public string ImageProACCOUNTID
        {
            get { return _ImageProACCOUNTID; }
            set { _ImageProACCOUNTID = value; }
        }
        /// <summary>
        /// Year and month with a slash, kept as text. Nothing here compares it as a date.
        /// </summary>
        public string ImageProACCOUNTLASTDATE
        {
            get { return _ImageProACCOUNTLASTDATE; }
            set { _ImageProACCOUNTLASTDATE = value; }
        }
        /// <summary>
        /// Sum as text. Adding to it requires parsing and writing back a string.
        /// </summary>
        public string ImageProACCOUNTSUM
        {
            get { return _ImageProACCOUNTSUM; }
            set { _ImageProACCOUNTSUM = value; }
        }
        //預付特價制
        public string ImageProPREPAIDON
        {
            get { return _ImageProPREPAIDON; }
            set { _ImageProPREPAIDON = value; }
        }
        /// <summary>
        /// Amount as text, returned unparsed.
        /// </summary>
        public string ImageProPREPAIDREMAIN
        {
            get { return _ImageProPREPAIDREMAIN; }
            set { _ImageProPREPAIDREMAIN = value; }
        }
        #endregion
    }
    /// <summary>
    /// Photo handling options. All fields start empty except three output switches. Setters store
    /// any string as given.
    /// </summary>
    public class PhotoManagement
    {
        private string _PhotoSourcePath = "";
        /// <summary>
        /// The remove and copy switches start empty rather than "Y" or "N", so until assigned they
        /// equal neither value of the pair noted beside them.
        /// </summary>
        private string _PhotoRemoveSource = ""; // Y N
        private string _PhotoCopySource = ""; // Y N
        private string _PhotoSourceCopyPath = "";
        private string _DefaultWaterMarkPath = "";
        private string _DefaultSlidePath = "";
        private string _PhotoSavePath = "";
        private string _PhotoSaveCopy = "";
        private string _PhotoSaveCopyPath = "";
        /// <summary>
        /// Output switches with a mixed start: DTLFILEOUT defaults to "Y", while PROFILEOUT and
        /// PhotoSourceTESTONLY default to "N".
        /// </summary>
        private string _DTLFILEOUT = "Y";
        private string _PROFILEOUT = "N";
        private string _PhotoSourceTESTONLY = "N";

        #region property
        /// <summary>
        /// 照片來源路徑
        /// </summary>
        public string PhotoSourcePath
        {
            get { return _PhotoSourcePath; }
            set { _PhotoSourcePath = value; }
        }
        /// <summary>
        /// Returns the stored text, empty until assigned.
        /// </summary>
        public string PhotoRemoveSource
        {
            get { return _PhotoRemoveSource; }
            set { _PhotoRemoveSource = value; }
        }
        public string PhotoCopySource
        {
            get { return _PhotoCopySource; }
            set { _PhotoCopySource = value; }
        }
        public string PhotoSourceCopyPath
        {
            get { return _PhotoSourceCopyPath; }
            set { _PhotoSourceCopyPath = value; }
        }
        public string DefaultWaterMarkPath
        {
            get { return _DefaultWaterMarkPath; }
            set { _DefaultWaterMarkPath = value; }
        }
        public string DefaultSlidePath
        {
            get { return _DefaultSlidePath; }
            set { _DefaultSlidePath = value; }
        }
        public string PhotoSavePath
        {
            get { return _PhotoSavePath; }
            set { _PhotoSavePath = value; }
        }
        /// <summary>
        /// Kept separately from PhotoSaveCopyPath. Setting either one leaves the other unchanged.
        /// </summary>
        public string PhotoSaveCopy
        {
            get { return _PhotoSaveCopy; }
            set { _PhotoSaveCopy = value; }
        }
        public string PhotoSaveCopyPath
        {
            get { return _PhotoSaveCopyPath; }
            set { _PhotoSaveCopyPath = value; }
        }
        public string DTLFILEOUT
        {
            get { return _DTLFILEOUT; }
            set { _DTLFILEOUT = value; }
        }
        public string PROFILEOUT
        {
            get { return _PROFILEOUT; }
            set { _PROFILEOUT = value; }
        }
        /// <summary>
        /// Defaults to "N", set by the field initializer.
        /// </summary>
        public string PhotoSourceTESTONLY
        {
            get { return _PhotoSourceTESTONLY; }
            set { _PhotoSourceTESTONLY = value; }
        }
        #endregion
    }
    /// <summary>
    /// Video handling locations and switches. All eight fields start empty. It mirrors the photo
    /// source, copy and save fields, has no watermark, slide or output switches, and adds a
    /// snapshot path.
    /// </summary>
    public class VideoManagement
    {
        private string _VideoSourcePath = "";
        private string _VideoSourceCopyPath = "";
        /// <summary>
        /// Copy and remove switches start empty rather than "Y" or "N", the same as their photo
        /// counterparts.
        /// </summary>
        private string _VideoCopySource = ""; // Y N
        private string _VideoRemoveSource = ""; // Y N
        private string _VideoSavePath = "";
        private string _VideoSaveCopy = "";
        private string _VideoSaveCopyPath = "";
        /// <summary>
        /// Snapshot location, the one setting with no counterpart in PhotoManagement.
        /// </summary>
        private string _VideoSnapshotPath = "";

        #region property
        /// <summary>
        /// 影片來源路徑
        /// </summary>
        public string VideoSourcePath
        {
            get { return _VideoSourcePath; }
            set { _VideoSourcePath = value; }
        }

        public string VideoSourceCopyPath
        {
            get { return _VideoSourceCopyPath; }
            set { _VideoSourceCopyPath = value; }
        }
        public string VideoCopySource
        {
            get { return _VideoCopySource; }
            set { _VideoCopySource = value; }
        }
        public string VideoRemoveSource
        {
            get { return _VideoRemoveSource; }
            set { _VideoRemoveSource = value; }
        }

        public string VideoSavePath
        {
            get { return _VideoSavePath; }
            set { _VideoSavePath = value; }
        }
        /// <summary>
        /// Stored apart from VideoSaveCopyPath. Setting one leaves the other unchanged.
        /// </summary>
        public string VideoSaveCopy
        {
            get { return _VideoSaveCopy; }
            set { _VideoSaveCopy = value; }
        }
        public string VideoSaveCopyPath
        {
            get { return _VideoSaveCopyPath; }
            set { _VideoSaveCopyPath = value; }
        }
        /// <summary>
        /// Returns the stored snapshot path, empty until assigned.
        /// </summary>
        public string VideoSnapshotPath
        {
            get { return _VideoSnapshotPath; }
            set { _VideoSnapshotPath = value; }
        }
        #endregion
    }
}
