/*
 * Moves tabular data between DataTable, DataGridView, string lists and Excel files. StreamExport
 * builds an HTML page whose head carries Office XML for a single worksheet named Sheet1. It writes
 * one header row plus one row per DataRow and hands the text to CreateExecl, which saves it as
 * gb2312 bytes under the given folder for Excel to open as a workbook. The two GetDgvToTable
 * overloads and DataTableToList convert between grid, list and table shapes, with string cells
 * throughout. ExcelToDataSet and GetExcelFirstTableName read real workbooks through the ACE OLE DB
 * provider, so a caller can fetch the first sheet name and then query that sheet.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.IO;


namespace EvtaLia._5
{
    public class ExcelHelp
    {

        /// <summary>
        /// 导出DataTable数据,写入Excel表格
        /// </summary>
        /// <param name="dt">需要导出的DataTable</param>
        /// <param name="fileName">需要导出的Excel表格名称</param>
        /// <returns></returns>
        /// <param name="savePath"></param>
        public static bool StreamExport(DataTable dt, string fileName, string savePath)
        {
            try
            {
                // Tables with more than 65535 rows are refused with false before any work is done;
                // with the header row added, this caps the sheet at 65536 rows, the .xls worksheet
                // limit.
                if (dt.Rows.Count > 65535)
                    return false;

                // A null or empty file name also returns false; savePath is not checked here, and
                // a bad path shows up as an exception that the catch below turns into false.
                if (string.IsNullOrEmpty(fileName))
                    return false;
                StringBuilder strHTML = new StringBuilder();
                StringBuilder strHTML1 = new StringBuilder();

                strHTML.Append("<html xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' xmlns='http://www.w3.org/TR/REC-html40'>");
                strHTML.Append("<head><title></title>");
                // The declared charset has to match the gb2312 encoding CreateExecl uses for the
                // bytes, otherwise non-ASCII text such as Chinese column names is misread.
                strHTML.Append("<meta http-equiv='Content-Type' content=\"text/html; charset=gb2312\">");
                // Only Office 9 or later reads this conditional comment, where the XML names the
                // one worksheet and its print options; browsers skip it.
                strHTML.Append("<!--[if gte mso 9]>");
                strHTML.Append("<xml>");
                strHTML.Append(" <x:ExcelWorkbook>");
                strHTML.Append("  <x:ExcelWorksheets>");
                strHTML.Append("   <x:ExcelWorksheet>");
                strHTML.Append("    <x:Name>Sheet1</x:Name>");
                strHTML.Append("    <x:WorksheetOptions>");
                strHTML.Append("      <x:Print>");
                strHTML.Append("       <x:ValidPrinterInfo />");
                strHTML.Append("      </x:Print>");
                strHTML.Append("    </x:WorksheetOptions>");
                strHTML.Append("   </x:ExcelWorksheet>");
                strHTML.Append("  </x:ExcelWorksheets>");
                strHTML.Append("</x:ExcelWorkbook>");
                strHTML.Append("</xml>");
                strHTML.Append("<![endif]-->");
                strHTML.Append("</head>");

                strHTML.Append("<body><table style='border-collapse:collapse;table-layout:fixed;'>");

                //表格每一栏的标题
                strHTML.Append("<tr>");

                //表格列数
                for (int i = 0; i < dt.Columns.Count; i++)
                    strHTML.Append("<td><b>" + dt.Columns[i].ColumnName + "</b></td>");

                strHTML.Append("</tr>\n");
                //表格每一列的值
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    //表格行数 <tr></tr>元素定义了 HTML 表格中的一行
                    strHTML.Append("<tr>");

                    for (int k = 0; k < dt.Columns.Count; k++)
                    {
                        // Types are matched by name, so Int32, Single, Double and Decimal get a
                        // numeric format, while any other type, including Int64, Int16 and
                        // DateTime, falls to the text branch.
                        object value = dt.Rows[j][k];
                        Type type = value.GetType();
                        if (type.Name == "Int32" || type.Name == "Single" || type.Name == "Double" || type.Name == "Decimal")                        // 判断值得类型是数字还是小数
                        {
                            double Value = (value == System.DBNull.Value) ? 0 : System.Convert.ToDouble(value);
                            // Whole values get thousands separators and no decimals, others get
                            // two decimals: a double 1234.0 gives Value - Truncate = 0 and is
                            // shown as 1,234, while 1234.5 is shown as 1,234.50.
                            if (type.Name == "Int32" || Value - Math.Truncate(Value) == 0)
                                strHTML.AppendFormat("<td style='vnd.ms-excel.numberformat:#,##0'>{0}</td>", value);//数值格式
                            else
                                strHTML.AppendFormat("<td style='vnd.ms-excel.numberformat:#,##0.00'>{0}</td>", value);//数值格式

                        }
                        else
                        {
                            // The @ format makes Excel keep the cell as text, so codes with
                            // leading zeros are not turned into numbers.
                            strHTML.AppendFormat("<td style='vnd.ms-excel.numberformat:@'>{0}</td>", value);
                        }
                    }
                    strHTML.Append("</tr>\n");

                }
                // 表格结束.
                strHTML.Append("</table></body></html>");
                // StringBuilder.Replace edits strHTML in place, so the text passed to CreateExecl
                // already has every &nbsp; entity removed.
                strHTML1 = strHTML.Replace("&nbsp;", "");
                CreateExecl(fileName, strHTML.ToString(), savePath);
            }
            catch
            {
                // Any exception, including file errors rethrown by CreateExecl, reaches the caller
                // only as false.
                return false;
            }
            // True is also returned when CreateExecl found an existing file and wrote nothing.
            return true;
        }

        /// <summary>
        /// 创建Excel表格
        /// </summary>
        /// <param name="saveName">Excel保存文件名</param>
        /// <param name="content">Excel内容</param>
        /// <param name="SavePath">Excel保存路径</param>
        private static void CreateExecl(string saveName, string content, string SavePath)
        {
            try
            {
                // The folder and any missing parent folders are created on demand, so callers may
                // pass a path that does not exist yet.
                if (!Directory.Exists(SavePath))
                    Directory.CreateDirectory(SavePath);
                // The extension comes only from saveName, for example report.xls.
                string Path = SavePath + "\\" + saveName;
                // An existing file with this name is left untouched: nothing is overwritten and no
                // error is raised.
                if (!File.Exists(Path))
                {
                    using (FileStream fs = File.Create(Path))
                    {
                        byte[] b = Encoding.GetEncoding("gb2312").GetBytes(content);
                        fs.Write(b, 0, b.Length);
                    }
                }
            }
            catch
            {
                // Rethrowing lets StreamExport's catch turn the failure into a false result.
                throw;
            }
        }

        /// <summary>
        /// 将List<object[]> 数据转换为DataGridView显示的DataTable数据
        /// </summary>
        /// <param name="obj">List中的所有数据</param>
        /// <param name="objColumns">List数据中第一行的数据(列表行属性)</param>
        /// <returns></returns>
        public static DataTable GetDgvToTable(List<object[]> obj, object[] objColumns)
        {
            DataTable dt = new DataTable();
            try
            {
                //datatable加列
                for (int k = 0; k < objColumns.Length; k++)
                {
                    // Columns are created without a type, so they default to string and every cell
                    // ends up as text. A duplicate name throws and, through the empty catch, the
                    // table comes back with only the columns added so far.
                    DataColumn dc = new DataColumn(objColumns[k].ToString());
                    dt.Columns.Add(dc);
                }
                //datatable加行数据
                for (int i = 0; i < obj.Count; i++)
                {
                    DataRow r = dt.NewRow();
                    for (int k = 0; k < objColumns.Length; k++)
                    {
                        // Each row needs at least objColumns.Length items; a shorter row or a null
                        // item throws, and the rows already added stay in the returned table.
                        r[k] = Convert.ToString(obj[i][k].ToString());
                    }
                    dt.Rows.Add(r);
                }
            }
            catch
            {

            }
            // The table is returned in whatever state it reached, so an error looks the same as
            // shorter input.
            return dt;
        }

        /// <summary>
        /// 将dataGridView显示的数据转换为DataTable
        /// </summary>
        /// <param name="datagridview">dataGridView</param>
        /// <returns>DataTable</returns>
        public static DataTable GetDgvToTable(DataGridView dgv)
        {
            DataTable dt = new DataTable();
            try
            {
                //表头的名称作为列
                for (int count = 0; count < dgv.Columns.Count; count++)
                {
                    // Header text, not the column Name, becomes the DataColumn name, so two
                    // columns with the same header throw.
                    DataColumn dc = new DataColumn(dgv.Columns[count].HeaderText.ToString());
                    dt.Columns.Add(dc);
                }
                //以下是数据单元  
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        // Convert.ToString turns a null cell value into an empty string, so empty
                        // cells do not throw here.
                        dr[j] = Convert.ToString(dgv.Rows[i].Cells[j].Value);
                    }
                    dt.Rows.Add(dr);
                }
            }
            catch
            {

            }
            return dt;
        }

        /// <summary>
        /// DataTable转成string的list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<string[]> DataTableToList(DataTable dt)
        {
            List<string[]> oList = new List<string[]>();
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string[] strAry = new string[dt.Columns.Count];
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // DBNull cells become empty strings through ToString; each array has one
                        // slot per column, in column order.
                        strAry[j] = dr[j].ToString();
                    }
                    oList.Add(strAry);
                }
            }
            catch
            {

            }
            // On error the list holds the rows converted before the failure.
            return oList;
        }

        /// <summary>
        /// 读取excel数据到DataSet
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="TSql"></param>
        /// <returns></returns>
        public static DataSet ExcelToDataSet(string filename, string TSql)
        {
            DataSet ds;
            try
            {
                // HDR=Yes treats the first sheet row as column names, and IMEX=1 reads mixed-type
                // columns as text.
                string connString = "Provider=Microsoft.Ace.OleDb.12.0;data source=" + filename + ";Extended Properties='Excel 12.0; HDR=Yes; IMEX=1'";
                OleDbConnection conn = new OleDbConnection(connString);
                // TSql is run unchanged, for example select * from [Sheet1$], using a name taken
                // from GetExcelFirstTableName.
                string strCom = TSql;
                conn.Open();
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strCom, conn);
                ds = new DataSet();
                myCommand.Fill(ds);
                conn.Close();
            }
            catch
            {
                // Any failure, from opening the file to running the query, gives null instead of a
                // DataSet.
                return null;
            }
            return ds;
        }

        /// <summary>
        /// 获取excel表格中的第一个表名
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetExcelFirstTableName(string fullPath)
        {
            string firstTableName = "";
            try
            {
                if (System.IO.File.Exists(fullPath))
                {
                    using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Ace.OleDb.12.0;data source=" + fullPath + ";Extended Properties='Excel 12.0; HDR=Yes; IMEX=1'"))
                    {
                        conn.Open();
                        // Column 2 of the Tables schema is TABLE_NAME; for a workbook this is a
                        // sheet or named range name such as Sheet1$, ready to use in a query.
                        firstTableName = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null).Rows[0][2].ToString().Trim();
                    }
                }
            }
            catch
            {
            }
            // An empty string means the file is missing, has no tables, or could not be opened.
            return firstTableName;
        }
    }

}
