/*
 * Handles three menu commands on the main form, all reading the shared
 * SystemSettings.SystemParameters values without changing them. One builds a diagnostic message
 * from the assembly version, a build timestamp derived from that version, and the current
 * settings, masking both passwords. One opens the due-day setup dialog, but first requires a key
 * check to pass when due-date enforcement is switched on. The last passes straight to
 * check_currentparameters.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using R4SmartClass;
using Ookii.Dialogs;
using System.Media;
using MySql.Data.MySqlClient;
using System.Net.Http;

namespace ImagePro
{
    public partial class MainForm : Form
    {
        #region 其它
        /// <summary>
        /// Builds the text from the version numbers and settings at the moment of the click, then
        /// shows it in a FlexibleMessageBox.
        /// </summary>
        private void muBulidDate_Click(object sender, EventArgs e)
        {
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            // The base date matches the .NET auto-increment version scheme, where Build counts
            // days since 2000-01-01 and Revision counts two-second steps since local midnight.
            DateTime baseDate = new DateTime(2000, 1, 1);
            DateTime bulidDate = baseDate.AddDays(v.Build);
            // Revision is multiplied by 2 because each unit is two seconds. For example, Build 366
            // adds 366 days, and Revision 1800 adds 3600 seconds, giving a time of 01:00:00.
            bulidDate = bulidDate.AddSeconds(v.Revision * 2);
            // PASSWORD and SQLITEPASSWORD appear only as "******" when set, or as an empty string
            // when null or empty. Every other setting is concatenated as-is, so a null value shows
            // as empty.
            FlexibleMessageBox.Show("Verion = " + v.ToString() + "\n" + "Bulid Date = " + bulidDate.ToString("yyyy/MM/dd HH:mm:ss")
                + "\nImageProNOHINT=" + SystemSettings.SystemParameters.ImageProNOHINT + "\nImageProLINKAUTOADJUST=" + SystemSettings.SystemParameters.ImageProLINKAUTOADJUST
                + "\nImageProIMG=" + SystemSettings.SystemParameters.ImageProIMG + "\nPPT_TEXT=" + SystemSettings.SystemParameters.PPT_TEXT + "\nPPT_SCALE=" + SystemSettings.SystemParameters.PPT_SCALE
                + "\nPPT_TYPE=" + SystemSettings.SystemParameters.PPT_TYPE + "\nPPT_BOUNDARY=" + SystemSettings.SystemParameters.PPT_BOUNDARY + "\nPPT_BURST_COUNT=" + SystemSettings.SystemParameters.PPT_BURST_COUNT
                + "\nImageProDirEnable=" + SystemSettings.SystemParameters.ImageProDirEnable + "\nImageProDirsOnly=" + SystemSettings.SystemParameters.ImageProDirsOnly + "\nImageProDirDefault=" + SystemSettings.SystemParameters.ImageProDirDefault
                + "\nImageProMANUAL=" + SystemSettings.SystemParameters.ImageProMANUAL + "\nImageProCOMPANY=" + SystemSettings.SystemParameters.ImageProCOMPANY + "\nImageProSALE=" + SystemSettings.SystemParameters.ImageProSALE
                + "\nDATABASETYPE = " + SystemSettings.SystemParameters.DATABASETYPE + "\nSERVER = " + SystemSettings.SystemParameters.SERVER + "\nDATABASE = " + SystemSettings.SystemParameters.DATABASE + "\nSERVERPATH = " + SystemSettings.SystemParameters.SERVERPATH + "\nPASSWORD = " + (string.IsNullOrEmpty(SystemSettings.SystemParameters.PASSWORD) ? "" : "******") + "\nSQLITEPASSWORD = " + (string.IsNullOrEmpty(SystemSettings.SystemParameters.SQLITEPASSWORD) ? "" : "******") + "\nImageProUpdatePath = " + SystemSettings.SystemParameters.ImageProUpdatePath
                + "\n\nImageProDUEDATEON=" + SystemSettings.SystemParameters.ImageProDUEDATEON + "\nImageProDUEDATE=" + SystemSettings.SystemParameters.ImageProDUEDATE + "\nImageProDUEDATEBEFORE=" + SystemSettings.SystemParameters.ImageProDUEDATEBEFORE
                + "\nImageProPREDUEDATE=" + SystemSettings.SystemParameters.ImageProPREDUEDATE + "\nImageProSAMPLE=" + SystemSettings.SystemParameters.ImageProSAMPLE + "\nImageProVERSION=" + SystemSettings.SystemParameters.ImageProVERSION
                + "\nImageProToolStripSizeAUTO=" + SystemSettings.SystemParameters.ImageProToolStripSizeAUTO + "\nImageProToolStripSize=" + SystemSettings.SystemParameters.ImageProToolStripSize + "\nImageProLinkType = " + SystemSettings.SystemParameters.ImageProLinkType
                + "\nImageProLinkDatabase = " + SystemSettings.SystemParameters.ImageProLinkDatabase + "\nImageProLinkFile = " + SystemSettings.SystemParameters.ImageProLinkFile + "\nImageProLinkServer = " + SystemSettings.SystemParameters.ImageProLinkServer
                + "\nImageProPatientDB = " + SystemSettings.SystemParameters.ImageProPatientDB + "\nImageProRegisterDB = " + SystemSettings.SystemParameters.ImageProRegisterDB
                + "\nCheckCPATH_ON = " + SystemSettings.SystemParameters.CheckCPATH_ON + "\nCheckCPATH_DELETE = " + SystemSettings.SystemParameters.CheckCPATH_DELETE
                + "\nCheckDirectoryExistbyIP = " + SystemSettings.SystemParameters.CheckDirectoryExistbyIP + "\nCheckDirectoryExistbyIP_timeout = " + SystemSettings.SystemParameters.CheckDirectoryExistbyIP_timeout
                + "\nImageProACCOUNTDATE = " + SystemSettings.SystemParameters.ImageProACCOUNTDATE + "\nImageProACCOUNTID = " + SystemSettings.SystemParameters.ImageProACCOUNTID
                + "\nImageProACCOUNTLASTDATE = " + SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE + "\nImageProACCOUNTSUM = " + SystemSettings.SystemParameters.ImageProACCOUNTSUM
                + "\nImageProPREPAIDON = " + SystemSettings.SystemParameters.ImageProPREPAIDON + "\nImageProPREPAIDREMAIN = " + SystemSettings.SystemParameters.ImageProPREPAIDREMAIN
                + "\n");
        }

        private void muKeyDueDay_Click(object sender, EventArgs e)
        {
            // Short-circuit evaluation means the key is probed only when ImageProDUEDATEON is
            // exactly "Y", compared case-sensitively. Each of the three keypro_FindandOpen calls
            // uses a different four-value argument set. The dialog is blocked only if all three
            // return false, so any one success lets it open.
            if (SystemSettings.SystemParameters.ImageProDUEDATEON == "Y" && keypro_FindandOpen(0x9031, 0xA39C, 0xA00B, 0x635C) == false &&
                 keypro_FindandOpen(0x6F31, 0x5090, 0x6F0B, 0x609C) == false && keypro_FindandOpen(0xC44C, 0xC8F8, 0x0799, 0xC43B) == false)
            {
                // The warning text goes through GlobalVar.get_msg before it is shown, and the
                // return stops the dialog from opening.
                FlexibleMessageBox.Show(GlobalVar.get_msg("沒有授權軟件狗，無法執行"));
                return;
            }
            // The using block disposes the modal form after ShowDialog returns. The dialog's
            // result is ignored, so any effect must come from the dialog itself.
            using (frmDueDay duedaySetup = new frmDueDay())
            {
                duedaySetup.ShowDialog();
            }
        }

        private void muCurrentParameters_Click(object sender, EventArgs e)
        {
            // The handler adds nothing of its own and simply passes the menu click to
            // check_currentparameters.
            check_currentparameters();
        }
        #endregion
    }
}
