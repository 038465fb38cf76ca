/*
 * Lets the user pick a database table and an Excel or delimited text file, then replaces the
 * table's contents with the file's rows. The constructor fills the table list from
 * GlobalVar.sqlDataAccess and shows the database name and delimiter from SystemSettings. OK checks
 * that the file exists and a table is chosen, then TableImport reads the file into a DataTable and
 * deletes every existing row of the table. It then strips double quotes from each cell and
 * bulk-copies the rows in. Results go to FlexibleMessageBox, and exceptions go to Program.TRACKEX.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ImagePro.ClassLibrary;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.IO;
using Ookii.Dialogs;
using System.Data.SQLite;
using log4net;
using log4net.Config;

namespace ImagePro.ClassLibrary
{
    public partial class DataBaseTableImport : Form
    {
        public DataBaseTableImport()
        {
            InitializeComponent();
            initial();
        }

        void initial()
        {
            // The first column of each returned row is taken as a table name. A null result leaves
            // the combo box empty, so btnOK_Click will always stop at its table check.
            DataTable dt = GlobalVar.sqlDataAccess.listTables_MSSQL();

            if (dt != null)
            {
                foreach (DataRow r in dt.Rows)
                {
                    cbxTableSelect.Items.Add(r[0].ToString());
                }
            }

            txtDatabase.Text = SystemSettings.SystemParameters.DATABASE;
            txtFileDelimiter.Text = SystemSettings.SystemParameters.FileDelimiter;
        }

        public DataTable Read_Excel_to_DataTable(string filename)
        {
            try
            {
                // GetExtension keeps the leading dot, and Contains matches both ".xls" and
                // ".xlsx". Any other extension returns null.
                if (Path.GetExtension(filename).Contains("xls"))
                {
                    DataTable dt;
                    DataRow dr;
                    Excel.Application excel = new Excel.Application();

                    if (excel == null)
                    {
                        Console.WriteLine("Excel is not installed!!");
                        return null;
                    }

                    Excel.Workbook book = excel.Workbooks.Open(filename);
                    // Only the first worksheet is read, and only its UsedRange. Interop
                    // collections are 1-based.
                    Excel.Range range = ((Excel._Worksheet)book.Sheets[1]).UsedRange;
                    int rows = range.Rows.Count;
                    int cols = range.Columns.Count;
                    Console.WriteLine("Excel rows = " + rows.ToString() + ", cols = " + cols.ToString());

                    dt = new DataTable();

                    // Row 1 holds the headers, and each becomes an upper-cased string column, so
                    // "Name" becomes "NAME". An empty header cell makes Value2 null, and ToString
                    // then throws. The catch below turns that into a null result.
                    for (int j = 1; j <= cols; j++)
                    {
                        Excel.Range range1 = (Excel.Range)range.Cells[1, j];
                        string tempstring = ((Excel.Range)range.Cells[1, j]).Value2.ToString();
                        tempstring = tempstring.ToUpper();
                        dt.Columns.Add(tempstring, typeof(string));
                    }

                    // Data starts at row 2, so a sheet with only a header row gives an empty
                    // table. TableImport reports an empty table as unreadable.
                    for (int i = 2; i <= rows; i++)
                    {
                        dr = dt.NewRow();
                        for (int j = 1; j <= cols; j++)
                        {
                            Excel.Range range1 = (Excel.Range)range.Cells[i, j];
                            // Excel cells are 1-based while DataRow columns are 0-based. An empty
                            // cell is stored as an empty string.
                            dr[j - 1] = Convert.ToString((object)((Excel.Range)range.Cells[i, j]).Value2);
                        }
                        dt.Rows.Add(dr);
                    }
                    // The workbook is closed before Excel quits, and the COM object is released
                    // after that.
                    book.Close();
                    excel.Quit();
                    Marshal.ReleaseComObject(excel);

                    return dt;
                }

                return null;
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return null;
            }
        }

        public void TableImport(string tablename, string filename)
        {
            try
            {
                // return a DataTable that has been read
                // Based on CSV Column names
                // notice that your first row contains an 
                // understandable header name.

                DateTime startTime = DateTime.Now;


                DataTable dt;
                // This uses the same extension test as Read_Excel_to_DataTable. Every other file
                // goes to the CSV reader, split by whatever is typed in txtFileDelimiter.
                if (Path.GetExtension(filename).Contains("xls"))  // 對應 .xls 與 .xlsx
                {
                    dt = Read_Excel_to_DataTable(filename);
                }
                else
                    dt = ReadDataFromCSVFile.GetDataTabletFromCSVFile(filename, txtFileDelimiter.Text);

                //clear the data in Table
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Doubling "]" keeps a name such as a]b inside one bracketed identifier:
                    // [a]]b]. This delete runs only when the file gave at least one row, so the
                    // import replaces the table's contents instead of appending to them.
                    string blankdatadelete = "DELETE FROM [" + tablename.Replace("]", "]]") + "];";

                    GlobalVar.sqlDataAccess.Execute(blankdatadelete);

                    // 去除字串中的"   問題 
                    foreach (DataRow row in dt.Rows)
                    {
                        // Every double quote is removed from each cell, including embedded ones,
                        // so "ab"c" becomes abc. Each cell is stored back as a string.
                        foreach (DataColumn col in dt.Columns)
                        {
                            string str = row[col].ToString();
                            row[col] = row[col].ToString().Replace("\"", "");
                        }
                    }

                    // The failure messages report the seconds elapsed since startTime, but the
                    // success message does not.
                    if (ReadDataFromCSVFile.InsertDataIntoSQLServerUsingSQLBulkCopy(dt, tablename))
                    {
                        FlexibleMessageBox.Show("TableImport\nTable = " + tablename + "\nfilename = " + filename + "\nis success");
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[ERROR]TableImport\nCANNOT Write into Server by the " + filename + " Import File, \nTake Time = " + DateTime.Now.Subtract(startTime).TotalSeconds.ToString() + " sec.");
                    }
                }
                else
                {
                    FlexibleMessageBox.Show("[ERROR]TableImport\nCANNOT read the " + filename + " Import File, \nTake Time = " + DateTime.Now.Subtract(startTime).TotalSeconds.ToString() + " sec.");
                }

            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        /// <summary>
        /// The picker opens in the current working directory, and RestoreDirectory puts that
        /// directory back after the dialog closes. Cancelling leaves the earlier path in
        /// txtImportFile.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
                {
                    openFileDialog.Filter = "excel/csv/txt files (*.xls, *.xlsx, *.csv; *.txt)|*.xls;*.xlsx;*.csv;*.txt|All files (*.*)|*.*";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.RestoreDirectory = true;

                    openFileDialog.InitialDirectory = Directory.GetCurrentDirectory();

                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtImportFile.Text = openFileDialog.FileName;
                    }
                }

            }
            catch (ObjectDisposedException ex)
            {
                Program.TRACKEX("ObjectDisposedException", ex);
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            // The text button and the icon button both open the same file picker.
            btnSelectFile_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Program.TRACKA();
            // The file is checked before the table, so when both are missing only the file error
            // is shown.
            if (File.Exists(txtImportFile.Text) == false)
            {
                FlexibleMessageBox.Show("[ERROR] CANNOT find the Filename");
                return;
            }

            // With DropDownList style, Text stays empty until an item is picked from the list.
            if (cbxTableSelect.Text == "")
            {
                FlexibleMessageBox.Show("Please select a table");
                return;
            }
            TableImport(cbxTableSelect.Text, txtImportFile.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the chosen folder path into txtImportFile, starting the browser at the current
        /// working directory.
        /// </summary>
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            using (var dialog = new VistaFolderBrowserDialog())
            {
                dialog.Reset();
                dialog.SelectedPath = Directory.GetCurrentDirectory();
                dialog.Description = "資料庫表單目錄";

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtImportFile.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
