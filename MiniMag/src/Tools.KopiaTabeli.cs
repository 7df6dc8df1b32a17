/*
 * Copies one table between two SQL Server Compact database files by way of an in-memory DataTable.
 * Main2 opens both connections. GetDataFromTable loads every source row, CopyTableSchema turns the
 * DataTable column types into a CREATE TABLE on the destination, and FillTableCopy replays each
 * row there as a literal INSERT statement; DeleteTable then drops the destination table again.
 * CopyTableSchema has to run before FillTableCopy because the inserts target the table it creates,
 * and both read the same DataTable, so their column order and type keys agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
namespace MiniMag{
    public partial class Tools{
        public static void Main2(string[] args){

            string tableName = "ZTVC_MF_S_VALCHA";

            string destPath = @"Data Source = C:\wielkitest\test2.sdf";
            string sourcePath = @"Data Source = C:\wielkitest\test1.sdf";

            // Both connections stay open for the whole copy. The destination connection is nested
            // inside the source one, so it is disposed first.
            using(SqlCeConnection sourceConn = new SqlCeConnection()){
                SqlCeCommand cmd = sourceConn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("tableName", tableName);
                sourceConn.ConnectionString = sourcePath;
                sourceConn.Open();
                using(SqlCeConnection destConn = new SqlCeConnection()){
                    destConn.ConnectionString = destPath;
                    destConn.Open();
                    DoesTableExist(tableName, destConn);
                    DataTable dt = GetDataFromTable(tableName, sourceConn);
                    CopyTableSchema(tableName, dt, destConn);
                    FillTableCopy(tableName, dt, destConn);
                    DeleteTable(tableName, destConn);
                    Console.ReadKey();
                }
            }
        }

        /// <summary>
        /// Each row becomes one INSERT whose column list and value list both follow the DataTable's
        /// column order. Items are separated by commas, with a plain space after the last one
        /// instead.
        /// </summary>
        public static void FillTableCopy(string tabName, DataTable dt, SqlCeConnection destConn){

            // dataTypes grows by one entry per column for every row, in the same order the values
            // are read later. The counter j runs over every value of every row, so it always
            // points at the current value's type. With 3 columns, the second value of the third
            // row has j = 7, and entry 7 was appended during that row's own column pass.
            List<string> dataTypes = new List<string>();

            IEnumerable<char> AL;

            int j = 0;
            string colJoin = "";
            foreach (DataRow dr in dt.Rows){
                colJoin = "INSERT INTO " + tabName + "(";
                int count = 0;
                int countCols = dt.Columns.Count;
                foreach (DataColumn dataColumn in dt.Columns){
                    // DataType.ToString() gives for example "System.Int32". Dropping the first
                    // seven characters and lower-casing leaves "int32", the same key that
                    // CopyTableSchema maps to a SQL type.
                    string type = dataColumn.DataType.ToString().ToLower().Substring(7);
                    dataTypes.Add(type);
                    if ((++count) == countCols){
                        colJoin += dataColumn + " ";
                    }
                    else{
                        colJoin += dataColumn + ", ";
                    }
                }
                colJoin += ") VALUES(";
                count = 0;
                int v_len = dr.ItemArray.Length;
                foreach (object tabValues in dr.ItemArray){
                    string s1 = tabValues.ToString();
                    AL = s1.Distinct<char>();
                    // A value whose text has no characters is written as SQL null. This covers
                    // DBNull, whose ToString is empty, and also empty strings.
                    if (AL.Count<char>() == 0){
                        if ((++count) == v_len){
                            colJoin += "null ";
                        }
                        else{
                            colJoin += "null, ";
                        }
                    }
                    else{
                        // Text, char, date, single-precision and guid values are quoted, with
                        // embedded apostrophes doubled, so O'Brien becomes 'O''Brien'; their text
                        // still comes from the current culture's ToString. Every other type goes
                        // through ToSqlLiteral.
                        if (dataTypes[j] == "string" || dataTypes[j] == "char" || dataTypes[j] == "datetime" || dataTypes[j] == "single" || dataTypes[j] == "guid"){
                            if ((++count) == v_len){
                                colJoin += "'" + s1.Replace("'", "''") + "' ";
                            }
                            else{
                                colJoin += "'" + s1.Replace("'", "''") + "', ";
                            }
                        }
                        else{
                            if ((++count) == v_len){
                                colJoin += ToSqlLiteral(tabValues) + " ";
                            }
                            else{
                                colJoin += ToSqlLiteral(tabValues) + ", ";
                            }
                        }
                    }
                    j++;
                }
                colJoin += ")";
                SqlCeCommand cmd = new SqlCeCommand(colJoin, destConn);
                cmd.ExecuteNonQuery();
            }
            Console.WriteLine("Data copy executed.");
        }
        /// <summary>
        /// Formats a non-quoted value as a SQL literal. Booleans become 1 or 0. Byte arrays become
        /// a hex literal with BitConverter's dashes removed, so bytes 0A,FF give 0x0AFF. Anything
        /// else uses invariant-culture text, so 3.5 stays 3.5 rather than 3,5.
        /// </summary>
        private static string ToSqlLiteral(object value){
            if (value is bool){
                return (bool)value ? "1" : "0";
            }
            byte[] bytes = value as byte[];
            if (bytes != null){
                return "0x" + BitConverter.ToString(bytes).Replace("-", "");
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        public static void DeleteTable(string tableName, SqlCeConnection pathConn){
            // Drops the named table through the given connection, which must already be open.
            string strDelTable = "DROP TABLE " + tableName;
            SqlCeCommand cmd = new SqlCeCommand(strDelTable, pathConn);
            cmd.ExecuteNonQuery();
            Console.WriteLine(tableName + " deleted.");
        }
        /// <summary>
        /// Builds one CREATE TABLE from the DataTable's columns, using the same lower-cased type
        /// keys as FillTableCopy. Strings become nvarchar(4000) and decimals become money. A type
        /// that is not listed makes the program print a notice, wait for a key and end the process
        /// with exit code 0.
        /// </summary>
        public static void CopyTableSchema(string tableName, DataTable dt, SqlCeConnection destConn){
            string createTable = "Create table " + tableName + "(";
            int count = 0;
            int countCols = dt.Columns.Count;
            foreach (DataColumn dataColumn in dt.Columns){
                string dataType = dataColumn.DataType.ToString().ToLower().Substring(7);
                if (dataType == "int16"){
                    dataType = "smallint";
                }
                else if (dataType == "int32"){
                    dataType = "int";
                }
                else if (dataType == "int64"){
                    dataType = "bigint";
                }
                else if (dataType == "string"){
                    dataType = "nvarchar(4000)";
                }
                else if (dataType == "boolean"){
                    dataType = "bit";
                }
                else if (dataType == "byte"){
                    dataType = "tinyint";
                }
                else if (dataType == "byte[]"){
                    dataType = "image";
                }
                else if (dataType == "char"){
                    dataType = "nchar";
                }
                else if (dataType == "datetime"){
                    dataType = "datetime";
                }
                else if (dataType == "decimal"){
                    dataType = "money";
                }
                else if (dataType == "double"){
                    dataType = "float";
                }
                else if (dataType == "sbyte"){
                    dataType = "tinyint";
                }
                else if (dataType == "single"){
                    dataType = "real";
                }
                else if (dataType == "guid"){
                    dataType = "uniqueidentifier";
                }
                else{
                    Console.WriteLine();
                    Console.WriteLine("Add new type to type conversion");
                    Console.ReadKey();
                    Environment.Exit(0);
                }
                if ((++count) == countCols){
                    createTable = createTable + dataColumn + " " + dataType;
                }
                else{
                    createTable = createTable + dataColumn + " " + dataType + ", ";
                }
            }
            createTable += ")";
            SqlCeCommand cmd = new SqlCeCommand(createTable, destConn);
            // The destination connection is opened here only if the caller has not already opened
            // it.
            if (destConn.State != ConnectionState.Open)
                destConn.Open();
            cmd.ExecuteNonQuery();
            Console.WriteLine("Copy of " + tableName + " created.");
        }
        /// <summary>
        /// Loads every row of the table into a new DataTable through a data adapter. The column
        /// types come from the source schema and drive both CopyTableSchema and FillTableCopy.
        /// </summary>
        public static DataTable GetDataFromTable(string tableName, SqlCeConnection sourceConn){
            SqlCeCommand cmd = sourceConn.CreateCommand();
            cmd.CommandText = "Select * from " + tableName;
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            // Fill the DataSet.
            DataTable dt = new DataTable();
            da.Fill(dt);
            Console.WriteLine("The SqlCeDataAdapter succesfully filled " + dt.Rows.Count + " rows in the DataSet!");
            return dt;
        }

        /// <summary>
        /// Asks INFORMATION_SCHEMA for a table of this name. The query yields 1 for a match and no
        /// row otherwise, so a non-null scalar means the table exists.
        /// </summary>
        public static bool DoesTableExist(string tableName, SqlCeConnection destConn){            
            bool exists = false;
            SqlCeCommand cmd = destConn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "SELECT 1 FROM Information_Schema.Tables WHERE TABLE_NAME = @tableName";
            cmd.Parameters.AddWithValue("tableName", tableName);
            object result = cmd.ExecuteScalar();
            if (result != null){
                exists = true;
            }
            return exists;
        }
    }
}
