/*
 * Exports SQLite tables to Excel through Excel COM automation, plays PDF and PowerPoint files on
 * demand, and holds several menu handlers of the main form. Convert_DB_to_Excel reads the table
 * list from sqlite_master and writes it to one workbook. It then queries each table and passes the
 * rows to GenerateExcel, which fills the first sheet of a new workbook in one block write and
 * saves it as .xls. Many menu and advert buttons pass a configured file path to Play_PPT, which
 * blocks the UI thread while it polls a running slideshow. When the slideshow ends, Play_PPT ends
 * every process whose name contains "powerpnt". The remaining handlers launch transfer forms,
 * rename photo storage, create system directories or count the current billing month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

using ImagePro.ClassLibrary;
using ImagePro.ClassLibrary.Aws;
using ImagePro.Users;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using DataTable = System.Data.DataTable;

namespace ImagePro
{
    /// <summary>
    /// 主対話框
    /// </summary>
    public partial class MainForm : Form
    {
        #region SQLITE 轉成  EXCEL
        /// <summary>
        /// 使用 SQLITE 轉成  EXCEL
        /// List all TABLE in SQLITE and export table-by-table to excel
        /// </summary>
        /// <param name="dbFileName">DB檔案名稱</param>
        /// <returns></returns>
        private bool Convert_DB_to_Excel(string dbFileName)
        {
            // Returns false if the table list cannot be read, or if any table fails to load or
            // throws. GenerateExcel catches and logs its own exceptions, so a failure while
            // writing a workbook does not mark that table as failed here.
            string saveFilename;
            string connectstring;
            string sql;
            DateTime ts;
            string excel_error;
            string sql_tablename;

            // The timestamp goes after the full database file name, extension included, so the
            // result looks like "name.db(yyyyMMdd_HHmmss).xls". Its resolution is one second, so
            // two exports within the same second reuse a name.
            saveFilename = dbFileName + DateTime.Now.ToString("(yyyyMMdd_HHmmss)") + ".xls";
            connectstring = "Data Source=" + dbFileName + ";Version=3;New=False;Compress=True;";
            // Each row of sqlite_master with type 'table' carries the table's "name" and its
            // CREATE statement in "sql". Both are read in the loop below, and ordering by name
            // makes the tables export alphabetically.
            sql = "SELECT * FROM sqlite_master WHERE type='table' ORDER BY NAME";
            Console.WriteLine("SQLiteToMSSQL() sqlite_connectstring = " + connectstring);
            DataTable dtTableList = GlobalVar.sqlDataAccess.Query_SQLITE(connectstring, sql);
            // A missing database or one with no tables stops here, before any workbook is created.
            if (dtTableList == null || dtTableList.Rows.Count <= 0)
            {
                Console.WriteLine("[ERROR]Convert_DB_to_Excel - Read the " + dbFileName + " FAIL");
                return false;
            }

            #region export一開始SQLITE所有TABLE的清單
            try
            {
                // The table list itself is exported first, as its own workbook holding all columns
                // of sqlite_master.
                GenerateExcel(dtTableList, saveFilename);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
            #endregion

            #region export每個TABLE
            // excel_error collects one line per failed table; if it is non-empty after the loop,
            // the method shows it and returns false.
            excel_error = "";
            sql_tablename = "";
            foreach (DataRow dr in dtTableList.Rows)
            {
                // Start time for this table, used only for the elapsed seconds in the warning and
                // error messages.
                ts = DateTime.Now;

                #region 列出TABLE資訊
                Console.WriteLine("SQLITE Table name = " + dr["name"].ToString() + "\nsql = \n" + dr["sql"].ToString());
                #endregion

                #region Export Excel
                try
                {
                    sql_tablename = dr["name"].ToString();
                    // The name is wrapped in double quotes, and any embedded quote is doubled, so
                    // names with spaces or quotes stay one identifier. For example, my"tab becomes
                    // "my""tab".
                    sql = "SELECT * FROM \"" + sql_tablename.Replace("\"", "\"\"") + "\"";

                    DataTable dtSQL = GlobalVar.sqlDataAccess.Query_SQLITE(connectstring, sql);

                    if (dtSQL != null)
                    {
                        if (dtSQL.Rows.Count > 0)
                        {
                            // Every table gets its own file of the form
                            // dbFileName_table(timestamp).xls, and saveFilename is overwritten on
                            // each pass.
                            saveFilename = dbFileName + "_" + sql_tablename + DateTime.Now.ToString("(yyyyMMdd_HHmmss)") + ".xls";
                            try
                            {
                                GenerateExcel(dtSQL, saveFilename);
                            }
                            catch (Exception ex)
                            {
                                Program.TRACKEX(ex);
                            }
                        }
                        else
                        {
                            // An empty table is only logged as a warning and skipped; it is not
                            // added to excel_error and does not change the result.
                            Console.WriteLine("[WARN]Convert_DB_to_Excel\nTable = " + sql_tablename + " IMPORT FAIL\nTake Time = " + DateTime.Now.Subtract(ts).TotalSeconds.ToString() + " sec., No Data SKIP");
                        }
                    }
                    else
                    {
                        // A null result shows a modal message for this table and records it, and
                        // the loop then moves on to the next table.
                        FlexibleMessageBox.Show("[ERROR]Convert_DB_to_Excel\nTable = " + sql_tablename + " READ FAIL\nTake Time = " + DateTime.Now.Subtract(ts).TotalSeconds.ToString() + " sec.");
                        excel_error += "Table = " + sql_tablename + " READ FAIL\n";
                    }
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                    // sql_tablename is set at the top of the try, so the message names the table
                    // whose query threw.
                    excel_error += "Exception at tablename = " + sql_tablename + "\n";
                }
                #endregion
            }
            #endregion

            #region 回傳string
            if (excel_error != "")
            {
                FlexibleMessageBox.Show("[ERROR]Convert_DB_to_Excel\nSQLite DATABASE = " + dbFileName + "\n" + excel_error);
                return false;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 將 DataTable 匯出成 EXCEL
        /// </summary>
        /// <param name="dataTable">DB datatable</param>
        /// <param name="pathToSave">存檔完整檔名</param>
        private static void ExportToExcel(DataTable dataTable, string pathToSave)
        {
            // Builds one two-dimensional array with the header in row 0 and the data below it. It
            // writes the array to a new sheet in a single Range assignment and saves the workbook
            // in the Excel 97–2003 normal format. The table must have at least one column, or the
            // column-letter step throws.
            Microsoft.Office.Interop.Excel.Application excelApp;
            Workbook wb;
            int currentWorksheetNumber;
            object[,] values;
            string endCellAlpha;
            int multiplier;
            string source;


            excelApp = new Microsoft.Office.Interop.Excel.Application();

            // Creating a Excel object. 
            wb = (Microsoft.Office.Interop.Excel.Workbook)excelApp.Workbooks.Add(Type.Missing);
            currentWorksheetNumber = 0;

            // Creating a two dimensional array.
            values = new object[dataTable.Rows.Count + 1, dataTable.Columns.Count]; //這裡多了一列,所以 + 1

            #region Write Column's name 寫入欄位名稱
            for (var i = 0; i < dataTable.Columns.Count; i++)
            {
                values[0, i] = dataTable.Columns[i].ColumnName;
            }
            #endregion

            #region Writing down values 寫入資料欄位

            for (var i = 0; i < dataTable.Columns.Count; i++)
            {
                for (var j = 0; j < dataTable.Rows.Count; j++)
                {
                    // Indexing by j + 1 moves each data row one step down, below the header row.
                    values[j + 1, i] = dataTable.Rows[j].ItemArray[i];
                }
            }
            #endregion

            #region 確定超出 Z
            // Finds the last column letter for the target range, which works for columns A through
            // ZZ. With 30 columns, 30 > 26, so the first letter is at index 29 / 26 - 1 = 0, which
            // is "A". The second letter is at index 29 % 26 = 3, which is "D", giving "AD". With
            // 26 columns only "Z" is produced. Above 702 columns the first Substring index passes
            // 25 and throws.
            endCellAlpha = string.Empty;
            multiplier = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
            if (dataTable.Columns.Count > multiplier)
            {
                endCellAlpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring((dataTable.Columns.Count - 1) / multiplier - 1, 1);
            }
            endCellAlpha += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring((dataTable.Columns.Count - 1) % multiplier, 1);
            #endregion

            // Adding a worksheet. 建立新 sheet, 並寫入表格名稱
            Worksheet wsFrom = (Worksheet)wb.Sheets.Add(wb.Sheets[++currentWorksheetNumber],
                                                                       Type.Missing, 1, XlSheetType.xlWorksheet);
            // The sheet takes the DataTable's TableName, so Excel's sheet-name rules apply to that
            // value.
            wsFrom.Name = dataTable.TableName;

            // Define the range to save the array values to. 確定寫入資料之範圍大小
            source = string.Format("A1:{0}{1}", endCellAlpha, dataTable.Rows.Count + 1);

            // Save the values to the worksheet 將資料寫入
            wsFrom.Range[source].Value2 = values;

            // Bold the header 粗體標題
            Microsoft.Office.Interop.Excel.Range range = wsFrom.Rows[1];
            range.Font.Bold = true;
            // Excel's Color value encodes the bytes as blue, green, red, so 0xFF0000 shows the
            // header as blue, not red.
            range.Font.Color = 0xFF0000;
            
            // 自動填滿欄寬
            range.EntireColumn.AutoFit();

            //Save the Workbook
            wb.SaveAs(pathToSave, XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            wb.Close(true, Type.Missing, Type.Missing);
            wb = null;

            // Quit ends the Excel instance. The references are then cleared and a forced
            // collection with pending finalizers runs, so the COM wrappers are released and the
            // Excel process can exit.
            excelApp.Quit();
            excelApp = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        ///	DataGridView_Show
        /// </summary>
        /// <param name="dt"></param>
        private static void DataGridView_Show(DataTable dt)
        {
            // Shows the table in a maximized modal window and blocks until the user closes it. The
            // grid and the form are both disposed when the using blocks end. When called from
            // GenerateExcel, the export waits for that window to close.
            using (Form form_show = new Form())
            {
                form_show.MaximizeBox = true;
                form_show.FormBorderStyle = FormBorderStyle.Sizable;
                form_show.WindowState = FormWindowState.Maximized;
                using (DataGridView dataGridView = new DataGridView())
                {
                    dataGridView.AllowUserToResizeColumns = true;
                    dataGridView.AllowUserToResizeRows = true;
                    form_show.Controls.Add(dataGridView);
                    dataGridView.DataSource = dt;
                    dataGridView.Visible = true;
                    dataGridView.Dock = DockStyle.Fill;
                    dataGridView.Show();
                    form_show.ShowDialog();
                    var _ = form_show.DialogResult;
                }
            }
        }

        /// <summary>
        /// 轉換成EXCEL檔
        /// </summary>
        /// <param name="sourceDataTable">來源資料切</param>
        /// <param name="ExcelFileName">儲存EXCEL檔名</param>
        private static void GenerateExcel(DataTable sourceDataTable, string ExcelFileName)
        {
            // The whole export sits in one try block, so any COM or file error is only logged and
            // callers never see it. The header goes into row 1 one cell at a time. The data goes
            // in from row 2 as strings, in one block write, to the first sheet of a new workbook.
            try
            {
                //Create Excel Workbook
                Console.WriteLine("Generating Excel File to " + ExcelFileName);

                // Missing.Value fills each optional COM argument that is left at Excel's default.
                System.Reflection.Missing missing = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
                Workbook xlWorkBook = xlApp.Workbooks.Add(missing);
                Worksheet wks = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Sheets[1];

                //Write Excel Header, 列出欄位名稱
                for (int i = 0; i < sourceDataTable.Columns.Count; i++)
                {
                    ((Microsoft.Office.Interop.Excel.Range)wks.Cells[1, i + 1]).Value = sourceDataTable.Columns[i].ColumnName;
                    // Logs every header cell, so the console gets one line per column.
                    Console.WriteLine("GenerateExcel() - wks.Cells[1," + (i + 1) + "]).Value =" + sourceDataTable.Columns[i].ColumnName);
                }

                //Define the focus range cells
                Microsoft.Office.Interop.Excel.Range wcell3 = wks.Range[wks.Cells[1, 1], wks.Cells[1, sourceDataTable.Columns.Count]];

                #region Write Excel Data - 寫入資料

                // The text format is applied to the whole columns under the header, so all the
                // data rows written later inherit it.
                wcell3.EntireColumn.NumberFormat = "@"; // 需要先設定成文字格式, 否則16位之後的數字會出現0000
                Console.WriteLine("GenerateExcel - ExcelFileName = " + ExcelFileName + ", Rows = " + sourceDataTable.Rows.Count.ToString() + ", Columns = " + sourceDataTable.Columns.Count.ToString());

                // Every value is stored through ToString, so database nulls become empty strings
                // and numbers keep all their digits as text.
                object[,] values = new object[sourceDataTable.Rows.Count, sourceDataTable.Columns.Count];
                for (int i = 0; i < sourceDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < sourceDataTable.Columns.Count; j++)
                    {
                        values[i, j] = sourceDataTable.Rows[i][j].ToString();
                    }
                }

                // 是否在EXCEL檔案轉成過程顯示DataGridView
                if (SystemSettings.SystemParameters.ShowDatabaseTransfer == "Y")
                    DataGridView_Show(sourceDataTable);
                // 寫入EXCEL檔
                wks.Range[wks.Cells[2, 1], wks.Cells[sourceDataTable.Rows.Count + 1, sourceDataTable.Columns.Count]].Value2 = values;
                #endregion

                // 自動調整欄位寬度
                wcell3.EntireColumn.AutoFit();
                // 標題列文字套用粗體
                wcell3.Font.Bold = true;
                // Freeze the title row凍結顯示標題
                wks.Application.ActiveWindow.SplitRow = 1;
                // Setting SplitRow to 1 before FreezePanes keeps row 1 fixed while scrolling. It
                // acts on the application's active window, which is the workbook just created.
                wks.Application.ActiveWindow.FreezePanes = true;
                //Save and Close Excel Workbook
                wks.SaveAs(ExcelFileName, XlFileFormat.xlExcel8, missing, missing, missing, missing, missing, missing, missing, missing);
                wks = null;
                xlWorkBook = null;
                // Quit is followed by clearing references and a forced collection, so the interop
                // wrappers are freed and Excel can close.
                xlApp.Quit();
                xlApp = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();

                Console.WriteLine("GenerateExcel Completed.");
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }
        #endregion

        #region 資料轉入到新的MySQL資料庫(以供雲端上傳)
        /// <summary>
        /// MOVE取圖月份分割點
        /// </summary>
        private void muMonthTransfer_Click(object sender, EventArgs e)
        {
            // Runs three steps in order: update the CPATH of PIC_DATA, update the CPATH of
            // PIC_INDEX, then rename the photo directories. Each step runs even if an earlier one
            // failed. The failures are gathered into one string and shown in a single error box;
            // only a fully empty string reports success.
            string ret;

            ret = "";
            if (!Update_PIC_DATA_CPATH())
            {
                ret += "Update PIC_DATA Table CPATH FAIL\n";
            }
            if (!Update_PIC_INDEX_CPATH())
            {
                ret += "Update PIC_INDEX table CPATH FAIL\n";
            }
            if (!Rename_PhotoDirectory())
            {
                // The message names both configured photo paths, the main one and the copy, which
                // are the directories involved in the rename.
                ret += "Rename PhotoDirectory FAIL\n" +
                    "Direcotries: " + SystemSettings.PhotoManagements.PhotoSavePath + " and\n" +
                    SystemSettings.PhotoManagements.PhotoSaveCopyPath+"\n";

            }
            if (ret != "")
            {
                FlexibleMessageBox.Show("[ERROR]\n"+ret+"\n");
                return;
            }
            else
            {
                FlexibleMessageBox.Show("[OK]\nChange Direcotry is success");
                return;
            }
        }
        /// <summary>
        /// 系統移轉(選單項目)
        /// </summary>
        private void muMovePhotoandDB_Click(object sender, EventArgs e)
        {
            // Only constructs the object and discards the reference, so all of the action happens
            // inside its constructor.
            new MovePhotoandDB();
        }

        /// <summary>
        /// ImagePro舊系統更新
        /// </summary>
        private void muImageProUpdate_Click(object sender, EventArgs e)
        {
            new ImageProUpdate();
        }

        /// <summary>
        /// SQLite系統移轉
        /// </summary>
        private void muSQLite2MSSQL_Click(object sender, EventArgs e)
        {
            new DatabaseTransfer();
        }


        /// <summary>
        /// 病歷室資料轉檔
        /// </summary>
        private void muDrPhoto2MSSQL_Click(object sender, EventArgs e)
        {
            new DrPhotoTransfer();
        }
        #endregion

        #region PowerPoint 事件

        #region 開始放映/停止PPT後需要處理的事情
        //以下(事件 or 不管)

        // http://msdn.microsoft.com/en-us/library/cc406138.aspx

        //Power Point Events are as below
        //1.WindowSelectionChange – Is fired whenever there is a change in selection.
        private void WindowSelectionChange(Microsoft.Office.Interop.PowerPoint.Selection sel)
        {
            // Each handler in this region only writes a trace line with the event name; none of
            // them changes state.
            Program.TRACKS("[Play_PPT Event]WindowSelectionChange occurred");
        }

        //2.AfterPresentationOpen – Triggered whenever a presentation is opened.
        private void AfterPresentationOpen(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            Program.TRACKS("[Play_PPT Event]AfterPresentationOpen occurred");
        }


        //3.SlideSlectionChanged – Triggered whenever there is a slection of slides.
        private void SlideSelectionChanged(SlideRange SldRange)
        {
            Program.TRACKS("[Play_PPT Event]SlideSelectionChanged occurred");
        }


        //4.SlideShowNextSlide – Triggered whenever a SlideShow window slide is changed, 
        //no matter the changed slide was caused by code or by an onscreen action.

        private void SlideShowNextSlide(SlideShowWindow Wn)
        {
            Program.TRACKS("[Play_PPT Event]SlideShowNextSlide occurred");
        }


        //5.PresentationNewSlide – Occurs when a new slide is added.
        private void PresentationNewSlide(Slide Sld)
        {
            Program.TRACKS("[Play_PPT Event]PresentationNewSlide occurred");
        }

        private void WindowActivate(Presentation Pres, DocumentWindow Wn)
        {
            Program.TRACKS("[Play_PPT Event]WindowActivate occurred");
        }
        private void AfterNewPresentation(Presentation Pres)
        {
            Program.TRACKS("[Play_PPT Event]AfterNewPresentation occurred");
        }

        private void PresentationClose(Presentation Pres)
        {
            Program.TRACKS("[Play_PPT Event]PresentationClose Occurred");
        }

        private void NewPresentation(Presentation Pres)
        {
            Program.TRACKS("[Play_PPT Event]NewPresentation Occurred");
        }


        #endregion
        #endregion

        /// <summary>
        /// 播放文件
        /// </summary>
        /// <param name="filename"></param>
        public void Play_PPT(string filename)
        {

            // Picks a viewer by file extension. A PDF opens in a modal viewer form. Any extension
            // containing ".PP", such as .ppt, .pptx, .pps or .ppsx, runs as a PowerPoint
            // slideshow. Any other extension returns without doing anything, and a missing file
            // only shows a message.
            if (!System.IO.File.Exists(filename))
            {
                FlexibleMessageBox.Show("DEMO PLAY file is not existed, file = " + filename);
                return;
            }

            var ext = Path.GetExtension(filename);

            // The extension is upper-cased before the check, so .pdf and .PDF are treated the
            // same.
            if (ext.ToUpper().Contains("PDF"))
            {

                try
                {
                    // The viewer is modal, so this call returns only after the user closes it, and
                    // the using block then disposes the form.
                    using (pdfdemoform pdfform = new pdfdemoform())
                    {
                        pdfform.load_pdffile(filename);
                        pdfform.BringToFront();
                        pdfform.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                    return;
                }
                return;
            }

            if (ext.ToUpper().Contains(".PP"))
            {
                //Create Power Point Application Object
                Microsoft.Office.Interop.PowerPoint.Application ppt;
                // Everything after this point is covered by the outer finally, which kills
                // PowerPoint processes on every exit path, including the early returns.
                ppt = new Microsoft.Office.Interop.PowerPoint.Application();
                try
                {
                    ppt.WindowState = PpWindowState.ppWindowMinimized;
                    ppt.WindowState = PpWindowState.ppWindowMaximized;

                    //Open a presentation

                    Microsoft.Office.Interop.PowerPoint.Presentation presentation = null;
                    ppt.Visible = MsoTriState.msoTrue;
                    FileInfo fi = new FileInfo(filename);
                    // FileInfo.Extension keeps the original case, so only a lower-case ".pptx"
                    // uses Open2007. ".PPTX" and every other extension go to Open. Both calls open
                    // the file read-only, not untitled and with a window, and Open2007 also asks
                    // for repair.
                    switch (fi.Extension)
                    {
                        case ".pptx":
                            presentation = ppt.Presentations.Open2007(filename, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoTrue, MsoTriState.msoTrue);
                            break;

                        default:
                            presentation = ppt.Presentations.Open(filename, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoTrue);
                            break;
                    }

                    // Run starts the slideshow. The loop then polls every 500 ms, and DoEvents
                    // keeps this form painting and taking input while it waits.
                    presentation.SlideShowSettings.Run();
                    try
                    {
                        do
                        {
                            System.Windows.Forms.Application.DoEvents();
                            System.Threading.Thread.Sleep(500);
                        } while (presentation.SlideShowWindow.View.Slide.SlideIndex >= 1);
                        Program.TRACKA("LAST current index = " + presentation.SlideShowWindow.View.Slide.SlideIndex.ToString() + ", slide Count = " + presentation.Slides.Count.ToString());

                        Program.TRACKS("[Play_PPT] finally -ppt.Close()");
                        presentation.Close();
                        // FinalReleaseComObject drops the runtime wrapper's references to the COM
                        // object, so PowerPoint is not kept alive by this process.
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(presentation);
                        ppt.Quit();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(ppt);
                    }
                    catch (Exception ex)
                    {
                        Program.TRACKEX(ex);
                        presentation.Close();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(presentation);
                        ppt.Quit();
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(ppt);
                    }

                    return;
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                    return;
                }
                finally
                {
                    Program.TRACKS("[Play_PPT] finally -app.Quit()");
                    // The process kill matches by name, so it also ends any PowerPoint window the
                    // user opened outside this program.
                    kill_powerpoint_process();
                    System.GC.Collect();
                }
            }
        }

        /// <summary>
        /// kill_powerpoint_process - kill POWERPNT process
        /// </summary>
        private void kill_powerpoint_process()
        {
            // Ends every process whose name contains "powerpnt", in any letter case. A process
            // that has already exited throws InvalidOperationException, which is ignored. Other
            // exception types are not caught here and pass up to the caller.
            System.Diagnostics.Process[] pro = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < pro.Count(); i++)
            {
                try
                {
                    if (pro[i].ProcessName.ToLower().Contains("powerpnt"))
                        pro[i].Kill();
                }
                catch (InvalidOperationException)
                {
                    // process 已結束, 略過
                }
            }
        }

        /// <summary>
        /// Returns true at the first process whose name contains "powerpnt", and logs a line only
        /// when none is found.
        /// </summary>
        private bool check_powerpoint_process()
        {
            System.Diagnostics.Process[] pro = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < pro.Count(); i++)
            {
                if (pro[i].ProcessName.ToLower().Contains("powerpnt"))
                    return true;
            }
            Console.WriteLine("check_powerpoint_process return false ===========");
            return false;
        }
        #region 十大系統功能訂閱播放
        private void muShow1_Click(object sender, EventArgs e)
        {
            // Each menu item plays the file path stored in its own system parameter.
            Play_PPT(SystemSettings.SystemParameters.MUSHOW1_FILE );
        }

        private void muShow2_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.MUSHOW2_FILE);
        }

        private void muShow3_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.MUSHOW3_FILE);
        }

        private void muShow4_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.MUSHOW4_FILE);
        }

        private void muShow5_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.MUSHOW5_FILE);
        }

        private void muShow6_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.MUSHOW6_FILE);
        }

        private void timer_AD_Tick(object sender, EventArgs e)
        {
            // Moves the first character to the end on every tick, so "ABCD" becomes "BCDA", which
            // scrolls the advert text like a marquee. The text must not be empty, or Substring(0,
            // 1) throws.
            var str = txtAD.Text.Substring(0, 1);
            txtAD.Text = txtAD.Text.Substring(1, txtAD.Text.Length - 1) + str;
        }

        private void picADbtn1_Click(object sender, EventArgs e)
        {
            // Each advert button plays the file stored in its own setting, through the same
            // Play_PPT path as the menu items.
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE1);
        }

        private void picADbtn2_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE2);
        }

        private void picADbtn3_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE3);
        }

        private void picADbtn4_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE4);
        }

        private void picADbtn5_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE5);
        }

        private void picADbtn6_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE6);
        }

        private void picADbtn7_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE7);
        }

        private void picADbtn8_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE8);
        }

        private void picADbtn9_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE9);
        }

        private void picADbtn10_Click(object sender, EventArgs e)
        {
            Play_PPT(SystemSettings.SystemParameters.ADBUTTOMFILE10);
        }

        public void Play_Hint_help()
        {
            // Acts only when the hint button's text equals the split-screen button's text; for any
            // other text the call does nothing.
            if (btnToolStripHint.Text==tsbSplitScreen.Text)
            {
                Play_Hint_help_tsbSplitScreen();
            }
        }

        /// <summary>
        /// 分割畫面
        /// </summary>
        private void Play_Hint_help_tsbSplitScreen()
        {
            // The split-screen hint plays the same file as the first show menu item.
            Play_PPT(SystemSettings.SystemParameters.MUSHOW1_FILE);
        }
        #endregion

        /// <summary>
        /// 自動建立系統目錄
        /// </summary>
        private void muAutoCreatePath_Click(object sender, EventArgs e)
        {
            using (PasswordForm passform = new PasswordForm())
            {
                // Anything other than OK from the password dialog cancels before any directory is
                // checked or created.
                if (passform.ShowDialog() != DialogResult.OK)
                    return;
            }
            var ret = GlobalVar.Check_PATH();
            // The empty string from Check_PATH is the case the prompt describes as all directories
            // already present. Only then is the user asked whether to continue, and answering No
            // cancels. A non-empty result goes straight to creation.
            if (ret == "" &&
                FlexibleMessageBox.Show(GlobalVar.get_msg("目錄都已經有了，仍要執行嗎") + "?",
                                        GlobalVar.get_msg("自動建立系統目錄"),
                                        MessageBoxButtons.YesNo
                                       ) == DialogResult.No)
                return;
            // Parameters are checked again only when directory creation reports success.
            if (GlobalVar.AutoCreateImageProDirectory())
            {
                Check_Parameters();
            }
        }


        /// <summary>
        /// 計算當月總數
        /// </summary>
        private void muStaticExport_Click(object sender, EventArgs e)
        {
            string yymm;
            string sDateStr;
            string eDateStr;
            int cnt;


            // Builds the billing window from the month of the last settlement date and the
            // configured monthly account day. With an account day of 25, the start is the 26th of
            // that month and the end is the 25th of the next month. The account day must exist in
            // that month, or DateTime.Parse throws.
            DateTime ts = DateTime.Parse(SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE);
            yymm = ts.ToString("yyyy/MM");
            ts = DateTime.Parse(yymm + "/" + SystemSettings.SystemParameters.ImageProACCOUNTDATE);
            ts = ts.AddDays(1);
            sDateStr = ts.ToString("yyyy/MM/dd");
            ts = DateTime.Parse(yymm + "/" + SystemSettings.SystemParameters.ImageProACCOUNTDATE);
            ts = ts.AddMonths(1);
            eDateStr = ts.ToString("yyyy/MM/dd");
            // The dates go to the query as "yyyy/MM/dd" strings, and the single count returned is
            // what the message box shows as this month's total.
            cnt = GlobalVar.sqlDataAccess.QueryZIPLOG_COUNT_SUM(sDateStr ,eDateStr);

            FlexibleMessageBox.Show("統計表單匯出:\n" +
                "使用者ID:   " + SystemSettings.SystemParameters.ImageProACCOUNTID +
                "每月結算日: " + SystemSettings.SystemParameters.ImageProACCOUNTDATE + "\n" +
                "最後結算日: " + SystemSettings.SystemParameters.ImageProACCOUNTLASTDATE + "\n" +
                "最後結算月: " + yymm + "\n" +
                "開始日期:   " + sDateStr + "\n" +
                "結束日期: " + eDateStr + "\n" +
                "這個月總數 = " + cnt.ToString() + "\n" 
                , "統計表單匯出");
        }

        /// <summary>
        /// 考核
        /// </summary>
        private void muAccountExport_Click(object sender, EventArgs e)
        {
            // The export dialog is modal and is disposed when the using block ends, after the user
            // closes it.
            using (ImagePro.ClassLibrary.AccountExport f = new ClassLibrary.AccountExport())
            {
                f.ShowDialog();
            }
        }
    }

}
