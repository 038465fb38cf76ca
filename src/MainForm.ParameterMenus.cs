/*
 * Handles three main-form menu commands. The first is a database-format conversion that runs six
 * update routines in sequence and then shows a summary. The second is a parameter import that lets
 * the user pick an .ini or .txt file and passes its path to inifile_import. The third is a
 * parameter export that lets the user pick a folder and passes a timestamped .ini path to
 * inifile_export. Each handler first calls Program.TRACKA with its own name, and the two dialog
 * handlers catch only ObjectDisposedException, handing it to Program.TRACKEX.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;
using AcroPDFLib;
using Dicom;
using Dicom.Imaging;
using ExifLib;
using log4net.Appender;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Ookii.Dialogs;
using OpenFileDirectory = Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog;



namespace ImagePro
{
    public partial class MainForm
    {
        private void muDBDateTransfer_Click(object sender, EventArgs e)
        {
            Program.TRACKA("muDBDateTransfer_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 10099);
            // The six Update_ routines run in this fixed order on the UI thread; the summary
            // appears only after all of them return, and nothing here checks whether any of them
            // succeeded.
            Update_PATIENT_EMPLOYEE_Format();
            Update_EMPLOYEE();
            Update_PATIENT();
            Update_REGIST();
            Update_PIC_INDEX();
            Update_PIC_DATA();
            FlexibleMessageBox.Show("FIX:\nEMPLOYEE table - BIRTHDAY, BEGDATE, ENDDATE  yyy/MM/dd -> yyyyMMdd\nPATIENT table - BIRTHDAY, FIRSTDATE  yyy/MM/dd -> yyyyMMdd, CHART_CODE MMddxx -> MMdd0xx\nPIC_DATA table - CDATE yyy/MM/dd -> yyyyMMdd,  CHART_CODE MMddxx -> MMdd0xx\nPIC_INDEX table - CDATE yyy/MM/dd -> yyyyMMdd, CHART_CODE MMddxx -> MMdd0xx\nREGIST table - CAS_NO yyyMMddxxxx -> yyyyMMddxxxx, REGDATE yyy/MM/dd -> yyyy/MM/dd\n               (PROCE_DATE, CANDATE) yyyy-MM-dd HH:mm:ss -> yyyy/MM/dd HH:mm:ss\nPATIENT & EMPLOYEE table - WECHAT2D, LINE and BMP item\nDone");
        }

        private void muParameterImport_Click(object sender, EventArgs e)
        {
            Program.TRACKA("muParameterImport_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 10132);
            try
            {
                // The using block disposes the dialog; any exception other than
                // ObjectDisposedException escapes this handler.
                using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
                {
                    openFileDialog.Filter = "ini/txt files (*.ini; *.txt)|*.ini;*.txt|All files (*.*)|*.*";
                    // FilterIndex is 1-based, so 1 selects the ini/txt entry rather than All
                    // files.
                    openFileDialog.FilterIndex = 1;
                    // Restoring the directory keeps the process current directory unchanged by
                    // where the user browsed, so later Directory.GetCurrentDirectory calls, such
                    // as the export default, still see the original folder.
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = openFileDialog.FileName;
                        inifile_import(fileName);
                    }
                    // Runs whether the user picked a file or cancelled, so the settings view is
                    // refreshed in both cases.
                    SystemSettings_show();
                }
            }
            catch (ObjectDisposedException ex)
            {
                Program.TRACKEX((Exception)ex, "muParameterImport_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 10156);
            }
        }

        private void muParameterExport_Click(object sender, EventArgs e)
        {
            Program.TRACKA("muParameterExport_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 10162);
            using (VistaFolderBrowserDialog vistaFolderBrowserDialog = new VistaFolderBrowserDialog())
            {
                try
                {
                    ((CommonDialog)vistaFolderBrowserDialog).Reset();
                    // These properties are set after the Reset call above, which would otherwise
                    // clear them.
                    vistaFolderBrowserDialog.SelectedPath = Directory.GetCurrentDirectory();
                    vistaFolderBrowserDialog.Description = GlobalVar.get_msg("系統參數匯出作業");
                    if (((CommonDialog)vistaFolderBrowserDialog).ShowDialog() == DialogResult.OK)
                    {
                        // Example: folder C:\Out gives C:\Out\ImagePro_ plus the current time as
                        // yyyyMMdd_HHmmss plus .ini; the name resolves only to the second, so two
                        // exports within one second target the same path.
                        string text = vistaFolderBrowserDialog.SelectedPath + "\\ImagePro_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".ini";
                        Console.WriteLine("muParameterExport_Click - Export File = " + text);
                        inifile_export(text);
                    }
                    ((Component)vistaFolderBrowserDialog).Dispose();
                    return;
                }
                catch (ObjectDisposedException ex)
                {
                    Program.TRACKEX((Exception)ex, "muParameterExport_Click", "D:\\Project\\ImagePro\\SVN1(20220808_NoLoing_FineTune)\\ImagePro\\MainForm.cs", 10187);
                    return;
                }
            }
        }
    }
}
