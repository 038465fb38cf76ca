/*
 * Static helpers that load a delimited text file into a DataTable and bulk-insert a DataTable into
 * SQL Server. Both readers parse with TextFieldParser and treat quoted fields as quoted. The first
 * record gives the column names, as string columns that allow null, and each later record becomes
 * a row with empty fields turned into null. One overload takes the delimiter and also strips
 * leftover double quotes, and the other always splits on commas. The bulk insert connects with
 * GetConnectionString and maps every column to the destination column of the same name.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.VisualBasic.FileIO;  
using System.Security.Cryptography;

namespace ImagePro.ClassLibrary
{
    public static class ReadDataFromCSVFile
    {
        private static void TEST()
        {
            string CSV_FILE_PATH = @"C:\Users\Administrator\Desktop\test.csv";
            DataTable csvFileData = GetDataTabletFromCSVFile(CSV_FILE_PATH);
            Console.WriteLine("Rows count:" + csvFileData.Rows.Count.ToString());
            Console.ReadLine();
        }
        /// <summary>
        /// Errors are logged through Program.TRACKEX, and the table built so far is still returned.
        /// A repeated header name makes Columns.Add throw, which gives a table with the earlier
        /// columns and no rows.
        /// </summary>
        public static DataTable GetDataTabletFromCSVFile(string csv_file_path, string FileDelimiter)
        {
            DataTable csvData = new DataTable();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(csv_file_path))
                {
                    csvReader.SetDelimiters(new string[] { FileDelimiter });
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    //Read columns from CSV file
                    string[] colFields = csvReader.ReadFields();
                    Console.WriteLine("GetDataTabletFromCSVFile - column = \n");
                    foreach (string column in colFields)
                    {
                        Console.WriteLine(column);
                    }
                    foreach (string column in colFields)
                    {
                        DataColumn datacolumn = new DataColumn(column);
                        datacolumn.AllowDBNull = true;
                        csvData.Columns.Add(datacolumn);
                    }
                    while (!csvReader.EndOfData)
                    {
                        string[] fieldData = csvReader.ReadFields();
                        //Making empty value as null
                        for (int i = 0; i < fieldData.Length; i++)
                        {
                            // Removes every quote left after parsing. For example, "say ""hi"""
                            // parses to say "hi" and becomes say hi. A field holding only an
                            // escaped quote becomes empty here and is then stored as null.
                            fieldData[i] = fieldData[i].Replace("\"", "");      //去除雙引號
                            if (fieldData[i] == "")
                            {
                                fieldData[i] = null;
                            }
                        }
                        // A record with more fields than there are columns makes Rows.Add throw,
                        // so reading stops and the earlier rows are kept. A record with fewer
                        // fields leaves the remaining columns null.
                        csvData.Rows.Add(fieldData);
                    }

                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
            return csvData;
        }
        /// <summary>
        /// Always splits on commas and does not strip quotes, so an escaped "" inside a quoted
        /// field stays as one quote character.
        /// </summary>
        public static DataTable GetDataTabletFromCSVFile(string csv_file_path)
        {
            DataTable csvData = new DataTable();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(csv_file_path))
                {
                    csvReader.SetDelimiters(new string[] { "," });
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    //Read columns from CSV file
                    string[] colFields = csvReader.ReadFields();
                    Console.WriteLine("GetDataTabletFromCSVFile - column = \n");
                    foreach (string column in colFields)
                    {
                        Console.WriteLine(column);
                    }
                    foreach (string column in colFields)
                    {
                        DataColumn datacolumn = new DataColumn(column);
                        datacolumn.AllowDBNull = true;
                        csvData.Columns.Add(datacolumn);
                    }
                    while (!csvReader.EndOfData)
                    {
                        string[] fieldData = csvReader.ReadFields();
                        //Making empty value as null
                        for (int i = 0; i < fieldData.Length; i++)
                        {
                            if (fieldData[i] == "")
                            {
                                fieldData[i] = null;
                            }
                        }
                        csvData.Rows.Add(fieldData);
                    }

                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
            }
            return csvData;
        }
        /// <summary>
        /// Mapping is by name, so every column name in csvFileData must exist in the destination
        /// table. The method returns true once WriteToServer finishes, and any exception from
        /// connecting or copying is logged and returns false.
        /// </summary>
        public static bool InsertDataIntoSQLServerUsingSQLBulkCopy(DataTable csvFileData, string tablename)
        {
            String sqlConnectionString = GetConnectionString();
            try
            {
                using (SqlConnection dbConnection = new SqlConnection(sqlConnectionString))
                {
                    dbConnection.Open();
                    if (dbConnection.State == ConnectionState.Open)
                    {
                        using (SqlBulkCopy s = new SqlBulkCopy(dbConnection))
                        {
                            s.DestinationTableName = tablename;
                            foreach (var column in csvFileData.Columns)
                            {
                                s.ColumnMappings.Add(column.ToString(), column.ToString());
                            }
                            s.WriteToServer(csvFileData);
                        }
                        return true;
                    }
                    else
                    {
                        FlexibleMessageBox.Show("[ERROR]InsertDataIntoSQLServerUsingSQLBulkCopy\nCANNOT connect to db, skip");
                        return false;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Program.TRACKEX(ex);
                return false;
            }
        }
        /// <summary>
        /// Builds the SqlConnection string from the SERVER, DATABASE, USERID and PASSWORD settings.
        /// The connect timeout is 20 seconds.
        /// </summary>
        public static string GetConnectionString()
        {
            return "server=" + SystemSettings.SystemParameters.SERVER + ";database=" + SystemSettings.SystemParameters.DATABASE
                    + ";User ID=" + SystemSettings.SystemParameters.USERID
                    + ";Password=" + SystemSettings.SystemParameters.PASSWORD + ";Connect Timeout=20";
        }
    }
}
