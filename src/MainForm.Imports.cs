/*
 * Imports patient records from a comma- or semicolon-separated text file into the PATIENT table.
 * Menu handlers also open database table import and export dialogs, turn DBF files into
 * spreadsheets, and pass the selected photo to an adjustment dialog. PatientTableImport reads the
 * file line by line. Each accepted row is normalized, echoed to a side file and looked up with
 * SearchData_PATIENT_CHART_ID, then merged into UPdateData_PATIENT_Basic or added with
 * InsertData_PATIENT_Basic. The photo path shares state with the ImageTransfer dialog through
 * GlobalVar.ImageTransfer_File, ImageTransfer_export and ImageTransfer_export_OK, which the form
 * reads back after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Media;
using System.Linq;
using ImagePro.ClassLibrary;

namespace ImagePro
{
    public partial class MainForm : Form
    {

        // ## 繪圖資料

        private void PatientTableImport()
        {
            // Any exception that escapes the per-row try below ends the whole import here, such as
            // a line with too few fields or a CHART_ID too large for int. Rows already written to
            // the side file and the database stay written.
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "Customer file(*.csv)|*.CSV" + "|All files (*.*)|*.*";
                    dlg.InitialDirectory = Directory.GetCurrentDirectory();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        string file_input = dlg.FileName;

                        // The side file is the chosen path with "(out).csv" appended, opened for
                        // appending. A second run on the same input adds another header and its
                        // rows after the first run's output.
                        using (FileStream ifs = new FileStream(file_input, FileMode.Open, FileAccess.Read))
                        using (StreamReader sr = new StreamReader(ifs, System.Text.Encoding.UTF8))
                        using (StreamWriter ofs = new StreamWriter(file_input + "(out).csv", true))
                        {

                        string buffer = "";

                        // Counts rows that reached the database step without throwing, whether
                        // they were updated or inserted; skipped rows are not counted.
                        int index = 0;
                        String CHART_ID = "";
                        String CHART_CODE = "";
                        String CNAME = "";
                        String BIRTHDAY = "";
                        String IDCARD = "";
                        String TELNO = "";
                        String TEL_MOBIL = "";
                        String TEL_OFFICE = "";
                        String CMEMO = "";
                        String ADDRESS = "";

                        // The first line is read only to show the operator how its fields split
                        // and is never imported, so it acts as the header. On an empty file
                        // ReadLine returns null and the Replace call throws into the outer catch.
                        buffer = sr.ReadLine();
                        // Quotes are removed and both comma and semicolon end a field, so a value
                        // holding either character becomes extra fields and shifts every later
                        // column. A line with fewer than ten fields throws
                        // IndexOutOfRangeException.
                        String[] chararreytmp = buffer.Replace("\"", "")
                                        .Split(new[] { ',', ';' });
                        CHART_ID = chararreytmp[0];
                        CHART_CODE = chararreytmp[1];
                        CNAME = chararreytmp[2];
                        BIRTHDAY = chararreytmp[3];
                        IDCARD = chararreytmp[4];
                        TELNO = chararreytmp[5];
                        TEL_MOBIL = chararreytmp[6];
                        TEL_OFFICE = chararreytmp[7];
                        CMEMO = chararreytmp[8];
                        ADDRESS = chararreytmp[9];

                        Console.WriteLine("PatientTableImport Input = " 
                            + CHART_ID + "," + CHART_CODE + "," + CNAME + "," + BIRTHDAY + "," + IDCARD + "," + TELNO
                            + "," + TEL_MOBIL + "," + TEL_OFFICE + ", " + CMEMO + "," + ADDRESS);

                        // The import runs only when the operator answers Yes after comparing the
                        // ten expected column names with the split sample line.
                        if (FlexibleMessageBox.Show(GlobalVar.get_msg("請確認會員資料檔案行的欄位格式為") + ":\n"
                                + "CHART_ID, CHART_CODE, CNAME, BIRTHDAY, IDCARD, TELNO, TEL_MOBIL, TEL_OFFICE, CMEMO, ADDRESS" 
                                + "\n" + CHART_ID + "," + CHART_CODE + "," + CNAME + "," + BIRTHDAY + "," + IDCARD + "," + TELNO

                                + "," + TEL_MOBIL + "," + TEL_OFFICE + ", " + CMEMO + "," + ADDRESS + "\n" + GlobalVar.get_msg("確定要執行嗎") + "?\n"
                                        , GlobalVar.get_msg("會員資料匯入"), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            ofs.WriteLine("CHART_ID,CHART_CODE,CNAME,BIRTHDAY,IDCARD,TELNO,TEL_MOBIL,TEL_OFFICE,CMEMO,ADDRESS");

                            // Every line after the first is taken as one patient row until end of
                            // file.
                            while ((buffer = sr.ReadLine()) != null)
                            {
                                String[] temp = buffer.Replace("\"", "")
                                        .Split(new[] { ',', ';' });
                                CHART_ID = temp[0];
                                CHART_CODE = temp[1];
                                // Only the name is trimmed, so a name made only of spaces becomes
                                // empty and the row is skipped below.
                                CNAME = temp[2].Trim();
                                // BIRTHDAY goes through Year_to_Century first, and the digit
                                // checks further down work on its result.
                                BIRTHDAY = GlobalVar.Year_to_Century(temp[3]);
                                IDCARD = temp[4];
                                TELNO = temp[5];
                                TEL_MOBIL = temp[6];
                                TEL_OFFICE = temp[7];
                                CMEMO = temp[8];
                                ADDRESS = temp[9];

                                if (CNAME == null || CNAME == "")
                                {
                                    Console.WriteLine("[ERROR] MainForm.cs - PatientTableImport - CHART_ID = " + CHART_ID + ", but Name is null or space, skip");
                                    continue;
                                }
                                // Rows whose CHART_ID is empty or has any non-digit character are
                                // dropped with no log line and never reach the side file.
                                if (!string.IsNullOrEmpty(CHART_ID) && CHART_ID.All(char.IsDigit))
                                {
                                    if (string.IsNullOrEmpty(CHART_CODE))
                                    {
                                        // A missing chart code is built from the numeric ID padded
                                        // to seven digits, e.g. "42" becomes "0000042".
                                        CHART_CODE = int.Parse(CHART_ID).ToString("D7");
                                    }
                                    if (!string.IsNullOrEmpty(BIRTHDAY) && BIRTHDAY.All(char.IsDigit))
                                    {
                                        // A digit-only value of up to seven digits gets 19110000
                                        // added, e.g. 1050315 becomes 20160315 and 800101 becomes
                                        // 19910101. Eight-digit values are kept as they are.
                                        if (BIRTHDAY.Length <= 7)
                                        {
                                            BIRTHDAY = (int.Parse(BIRTHDAY) + 19110000).ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Empty or non-numeric birthdays are replaced by this
                                        // fixed value, so every row that reaches the database
                                        // carries a BIRTHDAY.
                                        BIRTHDAY = "20000229";
                                    }

                                    Console.WriteLine(CHART_ID + "," + CHART_CODE + "," + CNAME + "," + BIRTHDAY + "," + IDCARD + "," + TELNO
                                                        + ", " + TEL_MOBIL + "," + TEL_OFFICE + ", " + CMEMO + "," + ADDRESS);

                                    // The normalized row is written before the database call, so
                                    // the side file lists rows even when the later update or
                                    // insert fails.
                                    ofs.WriteLine(CHART_ID + "," + CHART_CODE + "," + CNAME + "," + BIRTHDAY + "," + IDCARD + "," + TELNO
                                                        + "," + TEL_MOBIL + "," + TEL_OFFICE + ", " + CMEMO + "," + ADDRESS);

                                    // Search Data, CHART_ID
                                    try
                                    {
                                        // The returned text holds the eight selected columns in
                                        // query order, each followed by a comma, or null when no
                                        // record has this ID.
                                        String PATIENT_ITEM = SearchData_PATIENT_CHART_ID(CHART_ID);

                                        if (PATIENT_ITEM != null && PATIENT_ITEM.Length > 0)
                                        {
                                            // Positions 0 to 7 follow the SELECT list in
                                            // SearchData_PATIENT_CHART_ID, which has no TEL_MOBIL
                                            // or TEL_OFFICE. The trailing comma yields an empty
                                            // ninth element that is not read.
                                            String[] temp_patient = PATIENT_ITEM.Replace("\"", "")
                                                        .Split(new[] { ',', ';' });

                                            // CHART_ID, CHART_CODE, CNAME, BIRTHDAY, IDCARD, TELNO, CMEMO, ADDRESS
                                            String CHART_ID_temp_patient = temp_patient[0];
                                            String CHART_CODE_temp_patient = temp_patient[1];
                                            String CNAME_temp_patient = temp_patient[2];
                                            String BIRTHDAY_temp_patient = temp_patient[3];
                                            String IDCARD_temp_patient = temp_patient[4];
                                            String TELNO_temp_patient = temp_patient[5];
                                            String CMEMO_temp_patient = temp_patient[6];
                                            String ADDRESS_temp_patient = temp_patient[7];

                                            // By here CHART_CODE, CNAME and BIRTHDAY are always
                                            // non-empty from the steps above. In practice only
                                            // IDCARD, TELNO, CMEMO and ADDRESS fall back to the
                                            // stored values when the file leaves them empty.
                                            CHART_CODE = (CHART_CODE == null || CHART_CODE == "") ? CHART_CODE_temp_patient : CHART_CODE;
                                            CNAME = (CNAME == null || CNAME == "") ? CNAME_temp_patient : CNAME;
                                            BIRTHDAY = (BIRTHDAY == null || BIRTHDAY == "") ? BIRTHDAY_temp_patient : BIRTHDAY;
                                            IDCARD = (IDCARD == null || IDCARD == "") ? IDCARD_temp_patient : IDCARD;
                                            TELNO = (TELNO == null || TELNO == "") ? TELNO_temp_patient : TELNO;
                                            CMEMO = (CMEMO == null || CMEMO == "") ? CMEMO_temp_patient : CMEMO;
                                            ADDRESS = (ADDRESS == null || ADDRESS == "") ? ADDRESS_temp_patient : ADDRESS;


                                            // TEL_MOBIL and TEL_OFFICE go in straight from the
                                            // file, so empty values there clear the stored ones.
                                            // The bool result is not checked, and the row is
                                            // counted either way.
                                            UPdateData_PATIENT_Basic(CHART_ID, CHART_CODE, CNAME, BIRTHDAY, IDCARD,TELNO,TEL_MOBIL,TEL_OFFICE,CMEMO,ADDRESS);
                                        }
                                        else
                                        {
                                            // No record has this CHART_ID, so a new one is added
                                            // and all of its other columns are set to empty
                                            // strings.
                                            InsertData_PATIENT_Basic(CHART_ID, CHART_CODE, CNAME, BIRTHDAY, IDCARD, TELNO, TEL_MOBIL, TEL_OFFICE, CMEMO, ADDRESS);
                                        }
                                        index += 1;
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed lookup, update or insert is logged and the loop
                                        // goes on to the next line, without counting that row.
                                        Program.TRACKEX(ex);
                                    }
                                }
                            }

                            Console.WriteLine("ReadCustomerFile - Total Count = " + index.ToString());

                            // The streams are closed here, and are also released when an
                            // exception leaves the using blocks.
                            ifs.Close();
                            ofs.Close();

                            FlexibleMessageBox.Show("Database Patient Table Import is Done");

                        }
                        else
                        {
                            // The writer must be closed before the delete, since File.Delete fails
                            // on a file that is still open.
                            ifs.Close();
                            ofs.Close();

                            // The side file is opened for appending, so this also removes output
                            // left by earlier runs on the same input.
                            File.Delete(file_input + "(out).csv");

                            FlexibleMessageBox.Show("Database Patient Table Import is cancelled");
                        }
                        }
                        

                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        // 照會員卡號查會員資料是否存在 - 20211021 add
        public string SearchData_PATIENT_CHART_ID(string CHART_ID)
        {
            // Empty or non-numeric IDs return null before any query. The check also limits the
            // text put into the SQL string to digits.
            if (string.IsNullOrEmpty(CHART_ID) || !CHART_ID.All(char.IsDigit))
            {
                return null;
            }

            System.Data.DataTable dt = new System.Data.DataTable();
            string strSql = "SELECT CHART_ID, CHART_CODE, CNAME, BIRTHDAY,IDCARD, TELNO, CMEMO, ADDRESS FROM PATIENT WHERE CHART_ID = " + CHART_ID;
            // A null table or zero rows falls through to the final null return.
            dt = GlobalVar.sqlDataAccess.Query(strSql);
            if (dt != null && dt.Rows.Count > 0)
            {
                // If several rows share the CHART_ID, only the first is used.
                DataRow Customer = dt.Rows[0];
                String PATIENT_ITEM = "";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each value is turned to text and followed by a comma, so a DBNull column
                    // gives an empty field and the result always ends with a comma, e.g.
                    // "42,0000042,name,...,".
                    PATIENT_ITEM = PATIENT_ITEM + dt.Rows[0][i].ToString() + ",";
                }

                Console.WriteLine("CHART_ID = " + CHART_ID + ", Value = " + PATIENT_ITEM);
                return PATIENT_ITEM;
            }

            return null;
        }


        // 修改會員基本資料  -  完整欄位 覆蓋
        public bool UPdateData_PATIENT_Basic(String CHART_ID, String CHART_CODE, String CNAME, 
				String BIRTHDAY = "", String IDCARD = "", String TELNO = "", String TEL_MOBIL = "",
				String TEL_OFFICE = "", String CMEMO = "", String ADDRESS = "")
        {
            Program.TRACKA();
            try
            {
                System.Data.DataTable dtTemp = new System.Data.DataTable();
                Console.WriteLine("1. UPdateData_PATIENT_Basic, CHART_ID = " + CHART_ID);
                // Every listed column is overwritten, so an empty argument stores an empty string
                // rather than keeping the old value. Callers merge with the stored record first.
                string sqlupdate = "UPDATE PATIENT SET " +
                        "CHART_CODE=@CHART_CODE, CNAME=@CNAME, BIRTHDAY=@BIRTHDAY," +
                        "IDCARD=@IDCARD,TELNO=@TELNO,TEL_MOBIL=@TEL_MOBIL,TEL_OFFICE= @TEL_OFFICE," +
                        "CMEMO=@CMEMO,ADDRESS=@ADDRESS WHERE CHART_ID=@CHART_ID";

                // On SQL Server the shared connection from sqlDataAccess is used as it is and is
                // not opened here.
                System.Data.SqlClient.SqlConnection conn = GlobalVar.sqlDataAccess._Connection;
                // SQLite: the update runs on its own connection to the database file.
                System.Data.SQLite.SQLiteConnection liteconn = SystemSettings.SystemParameters.DATABASETYPE == "SQLITE" ? new System.Data.SQLite.SQLiteConnection(GlobalVar.sqlDataAccess.GetConnectionString()).OpenAndReturn() : null;
                // Using dynamic lets the same AddWithValue and ExecuteNonQuery calls serve both
                // SQLiteCommand and SqlCommand; they are resolved at run time.
                dynamic cmdcommand = liteconn != null ? (dynamic)new System.Data.SQLite.SQLiteCommand(sqlupdate, liteconn) : new System.Data.SqlClient.SqlCommand(sqlupdate, conn);

                cmdcommand.Parameters.Clear();

                // The values travel as named parameters, so quotes in names or addresses need no
                // escaping here, unlike in the insert methods.
                cmdcommand.Parameters.AddWithValue("@CHART_ID", CHART_ID);
                cmdcommand.Parameters.AddWithValue("@CHART_CODE", CHART_CODE);
                cmdcommand.Parameters.AddWithValue("@CNAME", CNAME);
                cmdcommand.Parameters.AddWithValue("@BIRTHDAY", BIRTHDAY);
                cmdcommand.Parameters.AddWithValue("@IDCARD", IDCARD);
                cmdcommand.Parameters.AddWithValue("@TELNO", TELNO);
                cmdcommand.Parameters.AddWithValue("@TEL_MOBIL", TEL_MOBIL);
                cmdcommand.Parameters.AddWithValue("@TEL_OFFICE", TEL_OFFICE);
                cmdcommand.Parameters.AddWithValue("@CMEMO", CMEMO);
                cmdcommand.Parameters.AddWithValue("@ADDRESS", ADDRESS);

                // ExecuteNonQuery returns the number of rows changed; zero means no row had this
                // CHART_ID.
                int updated = cmdcommand.ExecuteNonQuery();
                // The SQLite connection made for this call is disposed once the command has run.
                // It is null on SQL Server, so nothing happens there.
                liteconn?.Dispose();
                // True only when at least one row matched. A miss and an exception both end in
                // false.
                if (updated > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null gives an empty string, so a
        /// null argument is stored as ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // 新增會員基本資料(必填欄位)
        public bool InsertData_PATIENT_Basic(String CHART_ID, String CHART_CODE, String CNAME, String BIRTHDAY = "", String IDCARD = "", String TELNO = "", String TEL_MOBIL = "",
String TEL_OFFICE = "", String CMEMO = "", String ADDRESS = "")
        {
            // These empty constants fill every PATIENT column that this method takes no argument
            // for, so they skip SqlText.
            string SEX = "";
            string WORKDEPT = "";
            string PATCODE = "";
            string VIPCODE = "";
            string BLOOD = "";
            string ZIPCODE = "";
            string LANGCODE = "";
            string EMAIL = "";
            string EDUCODE = "";
            string CAREER = "";
            string MARRY = "";
            string INTRODUCER = "";
            string EMER_NAME = "";
            string EMER_TEL = "";
            string SALES = "";
            string FIRSTDATE = "";

            string SICK1 = "";
            string SICK2 = "";
            string SICK3 = "";
            string SICK4 = "";
            string SICK5 = "";
            string SICK_OTHER = "";
            string ASK1 = "";
            string ASK1_OTHER = "";
            string ASK2 = "";
            string ASK2_OTHER = "";
            string ASK3 = "";
            string ASK3_OTHER = "";
            string ASK4 = "";
            string ASK4_OTHER = "";

            string WECHAT2D = "";
            string LINE2D = "";
            try
            {
                // The column list and the value lines below must stay in the same order; both hold
                // 42 entries.
                string strSql = "INSERT INTO PATIENT ( CHART_ID, CHART_CODE, CNAME, BIRTHDAY, IDCARD, SEX, WORKDEPT, PATCODE, VIPCODE, BLOOD, TELNO, TEL_MOBIL, TEL_OFFICE";
                strSql += ", ZIPCODE, [ADDRESS], LANGCODE, EMAIL, EDUCODE, CAREER, MARRY, INTRODUCER, EMER_NAME, EMER_TEL, SALES, FIRSTDATE, CMEMO";
                strSql += ", SICK1, SICK2, SICK3, SICK4, SICK5, SICK_OTHER, ASK1, ASK1_OTHER, ASK2, ASK2_OTHER, ASK3, ASK3_OTHER, ASK4, ASK4_OTHER, WECHAT2D, LINE2D )";
                // CHART_ID is a plain quoted literal. The other columns up to CMEMO and the last
                // two use the N prefix for Unicode string literals.
                strSql = strSql + " VALUES('" + SqlText(CHART_ID) +  "'";
                strSql = strSql + " , N'" + SqlText(CHART_CODE) + "'";   // char     病歷號碼
                strSql = strSql + " , N'" + SqlText(CNAME) + "'";        // char
                strSql = strSql + " , N'" + SqlText(BIRTHDAY) + "'";     // datetime
                strSql = strSql + " , N'" + SqlText(IDCARD) + "'";       // varchar
                strSql = strSql + " , N'" + SEX + "'";          // char     M or F
                strSql = strSql + " , N'" + WORKDEPT + "'";     // char 單位代碼
                strSql = strSql + " , N'" + PATCODE + "'";      // char
                strSql = strSql + " , N'" + VIPCODE + "'";      // char
                strSql = strSql + " , N'" + BLOOD + "'";        // char
                strSql = strSql + " , N'" + SqlText(TELNO) + "'";        // char
                strSql = strSql + " , N'" + SqlText(TEL_MOBIL) + "'";    // char
                strSql = strSql + " , N'" + SqlText(TEL_OFFICE) + "'";   // char
                strSql = strSql + " , N'" + ZIPCODE + "'";      // varchar
                strSql = strSql + " , N'" + SqlText(ADDRESS) + "'";      // varchar
                strSql = strSql + " , N'" + LANGCODE + "'";     // char
                strSql = strSql + " , N'" + EMAIL + "'";        // varchar
                strSql = strSql + " , N'" + EDUCODE + "'";      // char
                strSql = strSql + " , N'" + CAREER + "'";       // char
                strSql = strSql + " , N'" + MARRY + "'";        // char
                strSql = strSql + " , N'" + INTRODUCER + "'";   // char
                strSql = strSql + " , N'" + EMER_NAME + "'";     // char
                strSql = strSql + " , N'" + EMER_TEL + "'";      // char
                strSql = strSql + " , N'" + SALES + "'";         // char
                strSql = strSql + " , N'" + FIRSTDATE + "'";     // DATETIME
                strSql = strSql + " , N'" + SqlText(CMEMO) + "'";         // char
                // The SICK and ASK values are written without the N prefix.
                strSql = strSql + " ,  '" + SICK1 + "'";          // char N/Y
                strSql = strSql + " ,  '" + SICK2 + "'";          // char
                strSql = strSql + " ,  '" + SICK3 + "'";          // char
                strSql = strSql + " ,  '" + SICK4 + "'";          // char
                strSql = strSql + " ,  '" + SICK5 + "'";          // char
                strSql = strSql + " ,  '" + SICK_OTHER + "'";     // varchar
                strSql = strSql + " ,  '" + ASK1 + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK1_OTHER + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK2 + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK2_OTHER + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK3 + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK3_OTHER + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK4 + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + ASK4_OTHER + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " , N'" + WECHAT2D + "'";       // varchar
                strSql = strSql + " , N'" + LINE2D + "'";         // varchar
                strSql += ");";

                // The complete statement, including the patient's values, is printed to the
                // console before it runs.
                Console.WriteLine(strSql);
                // A false result from Execute and an exception both give false; only a completed
                // Execute gives true.
                if (!GlobalVar.sqlDataAccess.Execute(strSql))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
            return true;
        }

        // 新增會員基本資料(完整欄位)
        private bool InsertData_PATIEN(String CHART_ID, String CHART_CODE, String CNAME, String BIRTHDAY = "", String IDCARD = "", String SEX = "", String WORKDEPT = "", String PATCODE = "", String VIPCODE = "", String BLOOD = "", String TELNO = "", String TEL_MOBIL = "",
				String TEL_OFFICE = "", String ZIPCODE = "", String ADDRESS = "", String LANGCODE = "", String EMAIL = "", String EDUCODE = "", String CAREER = "",
				String MARRY = "", String INTRODUCER = "", String EMER_NAME = "",
				String EMER_TEL = "", String SALES = "", String FIRSTDATE = "", String CMEMO = "",
				String SICK1 = "", String SICK2 = "", String SICK3 = "", String SICK4 = "",
				String SICK5 = "", String SICK_OTHER = "", String ASK1 = "", String ASK1_OTHER = "", 
                String ASK2 = "", String ASK2_OTHER = "",
				String ASK3 = "", String ASK3_OTHER = "", String ASK4 = "", String ASK4_OTHER = "", String WECHAT2D = "", String LINE2D = "")
        {
            try
            {
                // Builds the same 42-column statement as InsertData_PATIENT_Basic, but every value
                // comes from an argument and passes through SqlText.
                string strSql = "INSERT INTO PATIENT ( CHART_ID, CHART_CODE, CNAME, BIRTHDAY, IDCARD, SEX, WORKDEPT, PATCODE, VIPCODE, BLOOD, TELNO, TEL_MOBIL, TEL_OFFICE";
                strSql += ", ZIPCODE, [ADDRESS], LANGCODE, EMAIL, EDUCODE, CAREER, MARRY, INTRODUCER, EMER_NAME, EMER_TEL, SALES, FIRSTDATE, CMEMO";
                strSql += ", SICK1, SICK2, SICK3, SICK4, SICK5, SICK_OTHER, ASK1, ASK1_OTHER, ASK2, ASK2_OTHER, ASK3, ASK3_OTHER, ASK4, ASK4_OTHER, WECHAT2D, LINE2D )";
                strSql = strSql + " VALUES('" + SqlText(CHART_ID) + "'";
                strSql = strSql + " , N'" + SqlText(CHART_CODE) + "'";   // char     病歷號碼
                strSql = strSql + " , N'" + SqlText(CNAME) + "'";        // char
                strSql = strSql + " , N'" + SqlText(BIRTHDAY) + "'";     // datetime
                strSql = strSql + " , N'" + SqlText(IDCARD) + "'";       // varchar
                strSql = strSql + " , N'" + SqlText(SEX) + "'";          // char     M or F
                strSql = strSql + " , N'" + SqlText(WORKDEPT) + "'";     // char 單位代碼
                strSql = strSql + " , N'" + SqlText(PATCODE) + "'";      // char
                strSql = strSql + " , N'" + SqlText(VIPCODE) + "'";      // char
                strSql = strSql + " , N'" + SqlText(BLOOD) + "'";        // char
                strSql = strSql + " , N'" + SqlText(TELNO) + "'";        // char
                strSql = strSql + " , N'" + SqlText(TEL_MOBIL) + "'";    // char
                strSql = strSql + " , N'" + SqlText(TEL_OFFICE) + "'";   // char
                strSql = strSql + " , N'" + SqlText(ZIPCODE) + "'";      // varchar
                strSql = strSql + " , N'" + SqlText(ADDRESS) + "'";      // varchar
                strSql = strSql + " , N'" + SqlText(LANGCODE) + "'";     // char
                strSql = strSql + " , N'" + SqlText(EMAIL) + "'";        // varchar
                strSql = strSql + " , N'" + SqlText(EDUCODE) + "'";      // char
                strSql = strSql + " , N'" + SqlText(CAREER) + "'";       // char
                strSql = strSql + " , N'" + SqlText(MARRY) + "'";        // char
                strSql = strSql + " , N'" + SqlText(INTRODUCER) + "'";   // char
                strSql = strSql + " , N'" + SqlText(EMER_NAME) + "'";     // char
                strSql = strSql + " , N'" + SqlText(EMER_TEL) + "'";      // char
                strSql = strSql + " , N'" + SqlText(SALES) + "'";         // char
                strSql = strSql + " , N'" + SqlText(FIRSTDATE) + "'";     // DATETIME
                strSql = strSql + " , N'" + SqlText(CMEMO) + "'";         // char
                strSql = strSql + " ,  '" + SqlText(SICK1) + "'";          // char N/Y
                strSql = strSql + " ,  '" + SqlText(SICK2) + "'";          // char
                strSql = strSql + " ,  '" + SqlText(SICK3) + "'";          // char
                strSql = strSql + " ,  '" + SqlText(SICK4) + "'";          // char
                strSql = strSql + " ,  '" + SqlText(SICK5) + "'";          // char
                strSql = strSql + " ,  '" + SqlText(SICK_OTHER) + "'";     // varchar
                strSql = strSql + " ,  '" + SqlText(ASK1) + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK1_OTHER) + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK2) + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK2_OTHER) + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK3) + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK3_OTHER) + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK4) + "'";           // CHAR  Addd at 2022/11/22
                strSql = strSql + " ,  '" + SqlText(ASK4_OTHER) + "'";     // nvarchar  Addd at 2022/11/22
                strSql = strSql + " , N'" + SqlText(WECHAT2D) + "'";       // varchar
                strSql = strSql + " , N'" + SqlText(LINE2D) + "'";         // varchar
                strSql += ");";

                Console.WriteLine(strSql);
                if (!GlobalVar.sqlDataAccess.Execute(strSql))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
            return true;
        }

        private void muBatchAllImport_Click(object sender, EventArgs e)
        {
            try
            {
                FlexibleMessageBox.Show("Select the Image ROOT Directory, Start Work takes several hours, be patient...");

                DateTime start = DateTime.Now;
                using (var dlg = new Ookii.Dialogs.VistaFolderBrowserDialog())
                {
                    dlg.SelectedPath = Directory.GetCurrentDirectory();

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        if (GlobalVar.DirectoryFileExists(dlg.SelectedPath))
                        {
                            FlexibleMessageBox.Show("Batch Photo Import is Done, Take Time = " + DateTime.Now.Subtract(start).TotalSeconds.ToString() + " sec.");

                        }
                        else
                        {
                            FlexibleMessageBox.Show("Batch Photo Import Directory is not Existed, Take Time = " + DateTime.Now.Subtract(start).TotalSeconds.ToString() + " sec.");
                        }
                    }
                    else
                    {
                        FlexibleMessageBox.Show("Batch Photo Import is Canceled, Take Time = " + DateTime.Now.Subtract(start).TotalSeconds.ToString() + " sec.");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
        }

        private bool CheckDateFormat(string birthday)
        {
            return true;
        }


        private string GetPhotoSourceCopyPath(string rootPath, string createDate)
        {
            Program.TRACKA();
            // An empty createDate falls back to the current time. Any other value goes through
            // DateTime.Parse with the current culture, so null or unparsable text throws.
            DateTime createDatetime = System.DateTime.Now;
            if (createDate != "")
            {
                createDatetime = System.DateTime.Parse(createDate);
            }

            // The result is rootPath, a backslash, the date formatted as yyyy.MM.dd, and a
            // trailing backslash; the time of day is dropped.
            string testpath = rootPath + "\\" + createDatetime.ToString("yyyy.MM.dd") + "\\";
            return testpath;
        }


        /// <summary>
        /// Returns the directory found, or an empty string when nothing matches.
        /// </summary>
        public static string FindGitPath(string firstFilter, string secondFilter, string initialPath)
        {
            string path = string.Empty;
            string[] subDir;

            // Only the subdirectories of initialPath are searched; initialPath itself is never
            // tested against firstFilter. A missing initialPath throws to the caller.
            string[] dirs = System.IO.Directory.GetDirectories(initialPath);
            foreach (string dir in dirs)
            {
                try

                {
                    // firstFilter is a wildcard pattern matched against folder names at every
                    // depth below dir.
                    subDir = System.IO.Directory.GetDirectories(dir, firstFilter, SearchOption.AllDirectories);
                    foreach (string tmpSubDir in subDir)

                    {
                        string[] innerSubDir = System.IO.Directory.GetDirectories(tmpSubDir);
                        foreach (string innerTmpSubDir in innerSubDir)
                        {
                            // A match counts only when it has a direct child folder named
                            // secondFilter. Comparing full paths built with Path.Combine keeps the
                            // check exact.
                            if (innerTmpSubDir == System.IO.Path.Combine(tmpSubDir, secondFilter))
                            {
                                path = tmpSubDir;
                                // break leaves only the innermost loop, so the search goes on and
                                // any later match overwrites path. The last match found is the one
                                // returned.
                                break;
                            }
                        }
                    }

                    }
                catch (UnauthorizedAccessException)
                {
                    // An inaccessible folder anywhere below dir stops the search for that whole
                    // top-level folder only. Other exception types reach the caller.
                    System.Console.WriteLine("Path is not accessible: {0}", dir);
                }
            }

            return path;
        }

        private string[] FindPath(string rootpath, string name)
        {
            string[] path;

            // Searches every depth below rootpath for folder names that fit a pattern built around
            // name. It returns an empty array when none match and throws if rootpath is missing.
            path = System.IO.Directory.GetDirectories(rootpath, "*" + name + "*.*", SearchOption.AllDirectories);
            for (int i = 0; i < path.Length; i++)
            {
                Console.WriteLine("foundpath[" + i.ToString() + "] = " + path[i]);
            }
            return path;
        }


        private void muDatabaseTableExport_Click(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive, so a value such as "mssql" falls through
            // to the error message.
            if (SystemSettings.SystemParameters.DATABASETYPE == "MSSQL")
            {
                using (ImagePro.ClassLibrary.DataBaseTableExport frm = new ImagePro.ClassLibrary.DataBaseTableExport())
                {
                    frm.ShowDialog();
                }
            }
            else if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                using (ImagePro.ClassLibrary.DBDataBaseTableExport frm = new ImagePro.ClassLibrary.DBDataBaseTableExport())
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                FlexibleMessageBox.Show("[ERROR]\nSystemSettings.SystemParameters.DATABASETYPE = " + SystemSettings.SystemParameters.DATABASETYPE + "\nSetting wroing, please check\n");
            }

        }

        private void muDatabaseTableImport_Click(object sender, EventArgs e)
        {
            if (SystemSettings.SystemParameters.DATABASETYPE == "MSSQL")
            {
                using (ImagePro.ClassLibrary.DataBaseTableImport frm = new ImagePro.ClassLibrary.DataBaseTableImport())
                {
                    frm.ShowDialog();
                }
            }
            else if (SystemSettings.SystemParameters.DATABASETYPE == "SQLITE")
            {
                using (ImagePro.ClassLibrary.DBDataBaseTableImport frm = new ImagePro.ClassLibrary.DBDataBaseTableImport())
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                FlexibleMessageBox.Show("[ERROR]\nSystemSettings.SystemParameters.DATABASETYPE = " + SystemSettings.SystemParameters.DATABASETYPE + "\nSetting wroing, please check\n");
            }
        }

        /// <summary>
        /// Opens the SQLite export dialog whatever DATABASETYPE is set to.
        /// </summary>
        private void muDBDatabaseTableExport_Click(object sender, EventArgs e)
        {
            using (ImagePro.ClassLibrary.DBDataBaseTableExport frm = new ImagePro.ClassLibrary.DBDataBaseTableExport())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the SQLite import dialog whatever DATABASETYPE is set to.
        /// </summary>
        private void muDBDatabaseTableImport_Click(object sender, EventArgs e)
        {
            using (ImagePro.ClassLibrary.DBDataBaseTableImport frm = new ImagePro.ClassLibrary.DBDataBaseTableImport())
            {
                frm.ShowDialog();
            }
        }


        private void ImageTransfer()
        {
            using (ImageTransfer frm = new ImageTransfer())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                Image bmp;

                // active_form_no is one-based, hence the minus one on every list access.
                int laynum = Drawarea_List[active_form_no - 1].TheLayers.ActiveLayerIndex;      // 作用層編號
                // A negative index means no DrawImage is selected on the active layer, and the
                // dialog then opens without a loaded image.
                int imageindex = Drawarea_List[active_form_no - 1].TheLayers[laynum].Graphics.SelectObjectName(typeof(DrawImage).FullName);  // 作用層, 選到的圖形為基本圖
                // The current image file is handed over through GlobalVar before the dialog opens;
                // the dialog may replace it.
                GlobalVar.ImageTransfer_File = Drawarea_List[active_form_no - 1].Imagefile;
                if (imageindex < 0)
                {
                    Console.WriteLine("無基本圖, 忽略不動作");
                }
                else
                {
                    // new Bitmap copies the selected image and the dialog gets a clone of that
                    // copy. The temporary can then be disposed at once without touching the
                    // drawing or the dialog's image.
                    bmp = new Bitmap(((DrawImage)Drawarea_List[active_form_no - 1].TheLayers[laynum].Graphics[imageindex]).TheImage);
                    frm.LoadImage((Image)bmp.Clone());       // 把修補的圖形 copy into 修圖畫面
                    bmp.Dispose();
                }

                frm.ShowDialog();

                // after Image Adjust 會追加一個修圖後的基礎圖形變成兩個
                if ((GlobalVar.ImageTransfer_export_OK == true) && (GlobalVar.ImageTransfer_export != null) && System.IO.File.Exists(GlobalVar.ImageTransfer_File))  //帥選影像成功
                {
                    // 先清除原本的基本影像，不然就會有兩個基本影像出現
                    if (imageindex < 0) { imageindex = 0; }

                    // A changed path means the dialog switched files, so the pane reloads from the
                    // new file before the image object is replaced.
                    if (GlobalVar.ImageTransfer_File != Drawarea_List[active_form_no - 1].Imagefile)
                    {
                        Drawarea_List[active_form_no - 1].Imagefile = GlobalVar.ImageTransfer_File;
                        read_image(active_form_no -1, GlobalVar.ImageTransfer_File);
                    }

                    // When nothing was selected the index falls back to 0, so graphic 0 on the
                    // active layer must be a DrawImage or this cast throws.
                    DrawImage drawImage = (DrawImage)Drawarea_List[active_form_no - 1].TheLayers[laynum].Graphics[imageindex];
                    // The clone keeps the drawing's bitmap separate from
                    // GlobalVar.ImageTransfer_export, so later changes to the shared export do not
                    // reach it.
                    drawImage.TheImage = (Bitmap)GlobalVar.ImageTransfer_export.Clone();       // 把修改過的影像 copy into 圖形裡
                    // A turned photo takes its own size, and the pane is fitted to it again.
                    drawImage.Rectangle = new Rectangle(drawImage.Rectangle.Location, drawImage.TheImage.Size);
                    fit_drawarea(Drawarea_List[active_form_no - 1]);

                    DoMouseClick();
                }
            }
        }


        private void muImageTransfer_Click(object sender, EventArgs e)
        {
            // The adjustment dialog is not offered when ImageProVERSION is "SIM".
            if (SystemSettings.SystemParameters.ImageProVERSION != "SIM")
            {
                this.ImageTransfer();
            }
            
        }


        // 取得外部 Visual Foxpro 資料庫資料
        public DataTable GetYourData()
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=C:\Users\PC1\Documents\Visual FoxPro Projects\");

            myConn.Open();
            // The table is filled only when Open leaves the connection open. A failed Open throws
            // to the caller; otherwise the returned table holds every row of CLIENTS.
            if (myConn.State == System.Data.ConnectionState.Open)
            {
                System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(new System.Data.OleDb.OleDbCommand("select * from CLIENTS", myConn));

                
                da.Fill(dt);
                myConn.Close();
            }

            return dt;
        }

        // 讀取 Foxpro dbf 檔案
        private void muReadDBFFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Select file";
            ofd.InitialDirectory = SystemSettings.SystemParameters.DefaultDatabaseBackupPath;
            ofd.Filter = "DBF Files(*.dbf)|*.dbf|All Files(*.*)|*.*";
            ofd.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Hands the chosen file to Convert_DBF_to_Excel through ImportDBF.
                this.ImportDBF(ofd.FileName);

                // 向操作系統發送處理訊息，進入訊息循環
                Application.DoEvents();
            }
        }


        // 讀取 ( *.db )
        private void muReadDBFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Select file";
            ofd.InitialDirectory = SystemSettings.SystemParameters.DefaultDatabaseBackupPath;
            ofd.Filter = "DB Files(*.db)|*.db|All Files(*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {                
                // Hands the chosen file to Convert_DB_to_Excel through ImportDB.
                ImportDB(ofd.FileName);

                // 向操作系統發送處理訊息，進入訊息循環
                Application.DoEvents();

            }
        }


        private void ImportDBF(string filename)
        {
            Convert_DBF_to_Excel(filename);
        }

        private void ImportDB(string filename)
        {
            Convert_DB_to_Excel(filename);
        }

        #region 方案1 - Excel

        private DataTable GetDataTableDBF(string filename)
        {
            System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=" + filename.Substring(0, filename.LastIndexOf("\\")) + ";Extended Properties=dBASE IV;");
            myConn.Open();

            DataTable dbSchema = myConn.GetSchema(System.Data.OleDb.OleDbMetaDataCollectionNames.Tables);

            foreach (DataRow dRow in dbSchema.Rows)
            {
                Console.Out.WriteLine(dRow["table_name"].ToString());
                DataTable dbPrim = myConn.GetSchema(System.Data.OleDb.OleDbMetaDataCollectionNames.Columns, new string[] { null, null, dRow["table_name"].ToString(), null });

                foreach (DataRow dr in dbPrim.Rows)
                {
                    Console.Out.WriteLine(dRow["table_name"].ToString() + "." + dr["column_name"].ToString() + " = " + dr["data_type"].ToString());
                }
            }
            return null;
        }

        private void Convert_DBF_to_Excel(string dbfFileName)
        {
            // The provider is pointed at the folder that holds the file, and the query below uses
            // the file name itself as the table name.
            string connString = @"Provider=VFPOLEDB.1;Data Source=" + System.IO.Directory.GetParent(dbfFileName).FullName;
            // Output goes beside the input, named with the full input file name plus a timestamp
            // to the second and ".xls". Runs in different seconds therefore write different files.
            string filename = dbfFileName + DateTime.Now.ToString("(yyyyMMdd_HHmmss)") + ".xls";
            // Mono has no OLE DB: its OleDbConnection throws, also later from its finalizer, which ends the process.
            if (Type.GetType("Mono.Runtime") != null) { FlexibleMessageBox.Show("Error connecting database: OLE DB provider VFPOLEDB.1 is not available"); return; }

            using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(connString))
            {
                System.Data.OleDb.OleDbCommand Sqlcmd1 = new System.Data.OleDb.OleDbCommand("select * from " + Path.GetFileName(dbfFileName), myConn);
                DataTable dataTable = new DataTable();

                try
                {
                    // A failed Open is only logged to the console and the method returns without
                    // any message box.
                    myConn.Open();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error connecting database: " + e.Message);
                    return;
                }

                DataTable dbSchema = myConn.GetSchema(System.Data.OleDb.OleDbMetaDataCollectionNames.Tables);
                foreach (DataRow dRow in dbSchema.Rows)
                {
                    Console.Out.WriteLine(dRow["table_name"].ToString());
                    DataTable dbPrim = myConn.GetSchema(System.Data.OleDb.OleDbMetaDataCollectionNames.Columns, new string[] { null, null, dRow["table_name"].ToString(), null });
                }

                if (myConn.State == System.Data.ConnectionState.Open)
                {
                    System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(Sqlcmd1);

                    Console.Write("Reading database...  ");
                    try
                    {
                        // If Fill throws, the error is logged and dataTable stays empty, which
                        // leads to the "Empty Data file" message below.
                        da.Fill(dataTable);
                        Console.WriteLine("Completed.");
                    }
                    catch (Exception ex)
                    {
                        Program.TRACKEX(ex);
                    }
                }

                if (myConn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        // The connection is closed before the spreadsheet is built, so generation
                        // works only on the in-memory table.
                        myConn.Close();
                    }
                    catch (Exception ex)
                    {
                        Program.TRACKEX(ex);
                    }
                }

                if (dataTable == null)
                {
                    FlexibleMessageBox.Show("CANNOT read file = " + dbfFileName + "\n");
                    return;
                }

                // A file that yields zero rows is reported and no spreadsheet is written.
                if ((dataTable != null) && (dataTable.Rows.Count <= 0))
                {
                    FlexibleMessageBox.Show("Empty Data file = " + dbfFileName + "\n");
                    return;
                }

                try
                {
                    Console.WriteLine("GenerateExcel - DataTable Rows Count = " + dataTable.Rows.Count.ToString() + ", Output Excel File = " + filename);
                    // Errors from GenerateExcel are only logged; no message is shown to the user.
                    GenerateExcel(dataTable, filename);
                }
                catch (Exception ex)
                {
                    Program.TRACKEX(ex);
                }
            }
        }

        #endregion

    }
}
