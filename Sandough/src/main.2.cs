/*
 * Static helpers used across the program's forms. They validate and normalize Persian dates, check
 * EAN-13 barcodes, copy a Janus grid's sorted data, and run lookup, count and max queries built as
 * SQL text. They also call stored procedures for invoices, payments, printing, scale flags and
 * period switching. Several methods share the static conn field: each opens it and closes it in
 * finally, so these calls must not overlap. Other methods build their own connection from
 * mainclass.ConString. Most failures show msg.ok with a block number and addtext, log through
 * run_sp.set_exception_log, and return a fallback value such as "", 0, -1 or -10000.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Sandough;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using Janus.Windows.GridEX;
namespace Sandough
{
    /// <summary>
    /// Every member shown is static, and the instance constructor does nothing.
    /// </summary>
    class main
    {
        public static SqlConnection ConnectionString;
        /// <summary>
        /// DLookup, chk_factor_type, chk_flag_scale, printfact, printfact_fishno, printtitle and
        /// chk_cart share this connection. Each opens it and closes it in finally. printfact
        /// therefore closes it before printtitle reopens it.
        /// </summary>
        static SqlConnection conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// chk_flag_scale and chk_sum_pay declare their own local ds, which hides this field inside
        /// those methods.
        /// </summary>
        public static DataSet ds = new DataSet();
        /// <summary>
        /// Scratch text that each catch block sets just before it calls msg.ok. The field is shared
        /// by all methods, so it holds whatever the most recent failure wrote.
        /// </summary>
        static string addtext = "";
        /// <summary>
        /// A numeric block id passed to msg.ok together with addtext; each catch site uses its own
        /// fixed number.
        /// </summary>
        static int block = 0;
        public main()
        {

        }
         /// <summary>
         /// Turns a date with exactly two slashes into yyyy/mm/dd and returns "" for any input it
         /// rejects. Example: "5/3/92" has slashes at index 1 and 3, so it splits into day "5",
         /// month "3", year "92". Padding and the "13" prefix turn it into "1392/03/05".
         /// </summary>
         public static string machdate(string dat)
        {
            try
            {
                string strdate;
                string strday;
                string strmonth;
                string stryear;
                int indexslash1 = 0;
                int indexslash2 = 0;
                int i = 0;
                strdate = mainclass.Nz(dat, "");
                // Inputs longer than 10 characters are rejected before any parsing.
                if (strdate.Length > 10)
                    return "";
                i = 0;
                // Records where the first and second '/' sit; a third slash returns "" at once. A
                // slash at index 0 leaves indexslash1 at 0, so it counts as not found and the next
                // slash takes the first position.
                for (i = 0; i < strdate.Length; i++)
                {
                    if (strdate.Substring(i, 1) == "/" & indexslash2 != 0)
                        return "";
                    if (strdate.Substring(i, 1) == "/" & indexslash1 != 0)
                        indexslash2 = i;
                    if (strdate.Substring(i, 1) == "/" & indexslash1 == 0)
                        indexslash1 = i;
                }

                // Fewer than two slashes means the date cannot be split.
                if (indexslash2 == 0)
                    return "";
                // Cases 2 and 3 do nothing, and other positions fall through. Only a first slash
                // at index 5 is rejected here.
                switch (indexslash1)
                {
                    case 2:
                    case 3:
                        break;
                    case 5:
                        return "";
                }

                // The month must be one or two characters long, so the slashes must be 2 or 3
                // apart.
                if (indexslash2 - indexslash1 != 2 & indexslash2 - indexslash1 != 3)
                    return "";

                // A first slash after index 2 means the leading part is the year. For example
                // "1392/3/5" has its first slash at 4 and gives year "1392", month "3", day "5".
                if (indexslash1 > 2)
                {
                    stryear = strdate.Substring(0, indexslash1);
                    strmonth = strdate.Substring(indexslash1 + 1, indexslash2 - indexslash1 - 1);
                    strday = strdate.Substring(indexslash2 + 1, strdate.Length - indexslash2 - 1);
                }
                else
                {
                    strday = strdate.Substring(0, indexslash1);
                    strmonth = strdate.Substring(indexslash1 + 1, indexslash2 - indexslash1 - 1);
                    stryear = strdate.Substring(indexslash2 + 1, strdate.Length - indexslash2 - 1);
                }
                // Swaps day and year when the layout is year-first, or when the leading part
                // cannot be a day. For example "92/3/5" first reads day "92", which is over 31, so
                // the year becomes "92" and the day becomes "5". The month stays as read.
                if (indexslash1 == 4 || Convert.ToInt32(mainclass.Nz(strday, "0")) > 31)
                {
                    stryear = strdate.Substring(0, indexslash1);
                    strday = strdate.Substring(indexslash2 + 1, strdate.Length - indexslash2 - 1);

                }
                // Convert.ToInt32 throws on non-digit parts, which lands in the catch and returns
                // "". Values that parse are range-checked here.
                if (Convert.ToInt32(mainclass.Nz(strday, "0")) > 31)
                    return "";
                if (Convert.ToInt32(mainclass.Nz(strmonth, "0")) > 12)
                    return "";
                if (Convert.ToInt32(mainclass.Nz(strday, "0")) < 0)
                    return "";
                if (Convert.ToInt32(mainclass.Nz(strmonth, "0")) < 0)
                    return "";
                if (Convert.ToInt32(mainclass.Nz(stryear, "0")) < 0)
                    return "";
                // Years below 50 are refused, so "1/2/49" fails. Four-digit years always pass this
                // check.
                if (Convert.ToInt32(mainclass.Nz(stryear, "0")) < 50)
                    return "";
                if (strday.Length == 1)
                    strday = "0" + strday;
                if (strmonth.Length == 1)
                    strmonth = "0" + strmonth;
                // Only a two-digit year gets the "13" prefix, so "92" becomes "1392". A three- or
                // four-digit year is kept as written.
                if (stryear.Length == 2)
                    stryear = "13" + stryear;
                return stryear + "/" + strmonth + "/" + strday;
            }
            catch (Exception ex)
            {
                // Any parsing failure shows block 452, is logged, and returns the same empty
                // string as a rejected format.
                addtext = "اصلاح فرمت تاریخ";
                block = 452;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
                return "";
            }
        }
 
      
        /// <summary>
        /// Returns a copy of the grid's DataTable in the grid's current sort order. Columns bound
        /// to hidden grid columns get a blank caption, and visible ones get the grid's caption. The
        /// grid's DataSource must be a DataTable, or the cast throws.
        /// </summary>
        public static DataTable get_data_with_sort(GridEX grid)
        {
            string mysort = "";
            string shart = "";
            // Builds a DataView sort string from the grid's sort keys. Example: keys Name
            // ascending and Price descending give "Name asc ,Price desc ".
            for (int i = 0; i < grid.RootTable.SortKeys.Count; i++)
            {
                shart = "";
                // Any sort order other than "Ascending" is treated as descending.
                shart = grid.RootTable.SortKeys[i].SortOrder.ToString();
                if (shart == "Ascending")
                {
                    shart = " asc ";

                }
                else
                {
                    shart = " desc ";
                }
                shart = grid.RootTable.SortKeys[i].Column.DataMember.ToString() + shart;

                mysort += shart;
                // A comma is added only between keys. With no sort keys, mysort stays empty and
                // the view keeps the table's row order.
                if (i != grid.RootTable.SortKeys.Count - 1)
                {
                    mysort += ",";
                }
            }
            if (mysort == ",")
            {
                mysort = "";
            }
            DataTable tm = (DataTable)grid.DataSource;
            // Matches grid columns to table columns by DataMember against ColumnName. Table
            // columns with no grid column keep their existing caption.
            for (int i = 0; i < grid.RootTable.Columns.Count; i++)
            {
                for (int j = 0; j < tm.Columns.Count; j++)
                {
                    if (tm.Columns[j].ColumnName.ToString() == grid.RootTable.Columns[i].DataMember.ToString())
                    {
                        if (grid.RootTable.Columns[i].Visible == true)
                        {
                            tm.Columns[j].Caption = grid.RootTable.Columns[i].Caption;
                        }
                        else
                        {
                            tm.Columns[j].Caption = "";
                        }
                    }

                }

            }
            // This sets Sort on the source table's own DefaultView rather than on a new view, so
            // the source view stays sorted after the call.
            DataView dv = tm.DefaultView;
            dv.Sort = mysort;



            // ToTable copies the rows into a new DataTable in view order, so the caller can change
            // the result without touching the grid's table.
            DataTable tmp = dv.ToTable();

            return tmp;
        }
        /// <summary>
        /// Validates the EAN-13 check digit. Example: "4006381333931" has digits at even indexes
        /// 4+0+3+1+3+9=20 and at odd indexes 0+6+8+3+3+3=23. 20+3*23=89, its last digit is 9, and
        /// 10-9=1, which matches the 13th character "1".
        /// </summary>
        public static bool is_ean13(string barcod)
        {
            bool result = true;
            // Anything other than 13 characters after trimming fails at once, before any digit is
            // parsed.
            if (barcod.Trim().Length != 13)
            {
                result = false;
                return result;
            }

            // The check digit is read as the 13th character and compared as text.
            string ccd = barcod.Substring(12, 1);

            string s1 = barcod.Trim();
            // Because the trimmed length is already 13, padding and then cutting to 12 simply
            // keeps the first 12 characters.
            s1 += "000000000000";
            s1 = s1.Substring(0, 12);



            decimal jam1 = new decimal(0);
            // A non-digit character makes Convert.ToInt32 throw FormatException. No catch exists
            // here, so the exception reaches the caller.
            jam1 += Convert.ToInt32(s1.Substring(0, 1));
            jam1 += Convert.ToInt32(s1.Substring(2, 1));
            jam1 += Convert.ToInt32(s1.Substring(4, 1));
            jam1 += Convert.ToInt32(s1.Substring(6, 1));
            jam1 += Convert.ToInt32(s1.Substring(8, 1));
            jam1 += Convert.ToInt32(s1.Substring(10, 1));
            decimal jam2 = new decimal(0);
            jam2 += Convert.ToInt32(s1.Substring(1, 1));
            jam2 += Convert.ToInt32(s1.Substring(3, 1));
            jam2 += Convert.ToInt32(s1.Substring(5, 1));
            jam2 += Convert.ToInt32(s1.Substring(7, 1));
            jam2 += Convert.ToInt32(s1.Substring(9, 1));
            jam2 += Convert.ToInt32(s1.Substring(11, 1));



            decimal res = jam1 + 3 * jam2;
            // Taking the last character of the sum's text gives the sum modulo 10. For example 89
            // gives 9.
            res = Convert.ToInt32(Convert.ToInt32(res.ToString().Substring(res.ToString().Length - 1, 1)));
            // A remainder of 0 keeps a check digit of 0 instead of becoming 10.
            if (res != 0)
            {
                res = 10 - res;
            }


            if (res.ToString() == ccd)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns FieldName from the first row of TableName, or "0" when no row matches or the
        /// query fails. TableName and Shart are pasted into the SQL text as given, so the caller
        /// must quote any string values inside Shart.
        /// </summary>
        public static string DLookup(string FieldName, string TableName, string Shart)
        {
            string Sql;

            try
            {
                // With a condition, every column is selected and FieldName is read from the
                // result. Without one, only FieldName is selected, and the first row of the whole
                // table is used.
                if (Shart.Trim()!="")
                Sql = "select * from " + TableName + " where " + Shart;
                else
                    Sql ="select "+FieldName + " from " + TableName ;
                // Opens the shared connection; the finally block closes it on every path,
                // including the early return.
                conn.Open();

                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = Sql;
                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
                System.Data.DataSet st = new System.Data.DataSet();
                st.Clear();
                adapter.Fill(st);
                if (st.Tables[0].Rows.Count > 0)
                {
                    // A NULL field converts to "" rather than "0", so callers can tell a NULL
                    // value apart from a missing row.
                    return Convert.ToString(st.Tables[0].Rows[0][FieldName]);
                }
                return "0";

            }
            catch(SqlException ex)
                {
                // SQL errors are shown to the user and logged; other exceptions are only logged.
                // Both paths fall through to return "0".
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                run_sp.set_exception_log("mainclass(class)", "no_sp,DLookup()", ex.Message, "");
            }
            catch (Exception ex) 
            { run_sp.set_exception_log("mainclass(class)", "no_sp,DLookup()", ex.Message, ""); }
            finally
            {
                conn.Close();
            }
            return "0";
 
        }
        /// <summary>
        /// Counts rows of TableName, optionally filtered by the SQL condition Shart, and returns
        /// -10000 on any exception. This keeps a failure distinct from a real count of 0.
        /// </summary>
        public static int Dcount(string FieldName, string TableName, string Shart)
        {
            string Sql;

            try
            {
                // An empty FieldName becomes count(*), which also counts rows whose columns are
                // NULL.
                if (FieldName.Trim() == "")
                    FieldName = "*";
                if (Shart.Trim() != "")
                    
                    Sql ="select count("+FieldName+") as f from " + TableName + " where " + Shart;
                else
                    Sql ="select count("+FieldName+") as f from " + TableName;
                    // Uses a fresh connection rather than the shared conn. SqlDataAdapter.Fill
                    // opens a closed connection and closes it again when it finishes.
                    SqlConnection conn1 = new SqlConnection(mainclass.ConString);

                    SqlCommand cmd = new SqlCommand(Sql, conn1);
                cmd.CommandType = System.Data.CommandType.Text;
              SqlDataAdapter    adapter = new SqlDataAdapter(cmd);
               DataSet st = new DataSet();
                st.Clear();
                adapter.Fill(st);


                    // Returns 0 when no table or no row comes back. Otherwise the aliased count
                    // column f is converted to int.
                    if(st.Tables.Count>0)
                   if(st.Tables[0].Rows.Count>0)
                        if ((Convert.ToString(st.Tables[0].Rows[0]["f"]) != "" || st.Tables[0].Rows[0]["f"] != null))
                            return Convert.ToInt32(st.Tables[0].Rows[0]["f"]);
                        else return 0;
                   else return 0;
                else return 0;

            }
            catch (SqlException)
            {
                return -10000;
            }
            catch (Exception)
            {
                return -10000;
            }

        }
        /// <summary>
        /// بررسی مثبت و منفی بودن تعداد فاکتور و تعداد هر ردیف
        /// </summary>
        /// <param name="fishno">شماره فیش</param>
        /// <returns>  1 مثبت ؛ -1 منفی ؛ 0  موردی ندارد</returns>
        public static int chk_factor_type(int fishno)
        {
            // Keeps 0 as the result when the call fails, matching the "nothing to report" value in
            // the summary above.
            int s1 = 0;
            try
            {

                conn.Open();
                SqlCommand myCommand = conn.CreateCommand();
                // b1_sp is a multi-purpose procedure, and @st = 21 selects the operation whose
                // answer comes back in @outvar.
                myCommand.CommandText = "b1_sp";
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@st", 21);
                myCommand.Parameters.AddWithValue("@fishno", fishno);
                SqlParameter par1 = myCommand.Parameters.Add("@outvar", System.Data.SqlDbType.Int);
                par1.Direction = System.Data.ParameterDirection.Output;
                // ExecuteScalar is only used to run the procedure; its return value is ignored and
                // the answer comes from the output parameter.
                myCommand.ExecuteScalar();
                // If @outvar comes back NULL, the (int) cast throws. The catch then shows block
                // 2060 and the method returns 0.
                s1 = (int)myCommand.Parameters["@outvar"].Value;

                // Returning inside try still runs the finally block, so the shared connection is
                // closed before the value reaches the caller.
                return s1;



            }
            catch (Exception ex)
            {
                addtext = "بررسي تطابق نوع فاكتور با مثبت و منفي بودن تعداد كالا";
                block = 2060;
                msg.ok(block, addtext);
                run_sp.set_exception_log("main_class", "b1_sp", ex.Message, "21");
                s1 = 0;
            }
            finally
            {
                conn.Close();
            }
            return s1;
        }

        /// <summary>
        /// Returns true only when the lock object's TinyErrCode is 0. Code 1, and any code above
        /// 11, return false without a message. Codes 2 through 11 each show a right-aligned message
        /// before returning false.
        /// </summary>
        public static bool chk_lock()
        {
           
                bool result = false;
                // Initialize, UserPassWord and ShowTinyInfo are set before TinyErrCode is read.
                // The switch works only on the code the object reports after these assignments.
                Sandough.init_lock.ob.Initialize = true;
                Sandough.init_lock.ob.UserPassWord = "YOUR_DONGLE_USER_PASSWORD";
                Sandough.init_lock.ob.ShowTinyInfo = true;
                result = false;

                switch (Sandough.init_lock.ob.TinyErrCode)
                {

                    case 0: result = true;
                        break;
                    // Code 1 returns false with no message box.
                    case 1:
                        break;

                    case 2: System.Windows.Forms.MessageBox.Show("قفل پيدا نشد", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 3: System.Windows.Forms.MessageBox.Show("آدرس قفل صحيح نيست", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 4: System.Windows.Forms.MessageBox.Show("رمز صحيح نيست", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 5: System.Windows.Forms.MessageBox.Show("قفل متصل نيست", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 6: System.Windows.Forms.MessageBox.Show("ايراد در خواندن اطلاعات قفل", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 7: System.Windows.Forms.MessageBox.Show("درگاه ارتباطي مشغول است", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 8: System.Windows.Forms.MessageBox.Show("كامپيوتر مركزي پيدا نشد", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 9: System.Windows.Forms.MessageBox.Show("قفل خارج از محدوده شبكه است", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 10: System.Windows.Forms.MessageBox.Show("كد قفل صحيح نيست", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                    case 11: System.Windows.Forms.MessageBox.Show("اطلاعات قابل دسترس نيست", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                        break;
                }


              return result;
        }
        /// <summary>
        /// Converts a Persian yyyy/mm/dd string to a Gregorian DateTime using fixed character
        /// positions. Example: "1392/03/05" becomes year 1392, month 3, day 5, and PersianCalendar
        /// returns 26 May 2013.
        /// </summary>
        public static DateTime ptoe(string a)
        {
            try
            {
                int x1;
                int x2;
                int x3;
                System.Globalization.PersianCalendar p1 = new System.Globalization.PersianCalendar();
                // Positions 0-3, 5-6 and 8-9 are read whatever the separators are. Any shorter
                // form such as "1392/3/5" fails to parse and falls into the catch.
                x1 = Convert.ToInt32(a.Substring(0, 4));
                x2 = Convert.ToInt32(a.Substring(5, 2));
                x3 = Convert.ToInt32(a.Substring(8, 2));

                // PersianCalendar.ToDateTime throws for a day beyond the month's length, so
                // invalid dates also reach the catch.
                DateTime d1 = p1.ToDateTime(x1, x2, x3, 0, 0, 0, 0);

                return d1;
            }
            catch (Exception ex)
            {
                addtext = "تبدیل تاریخ از فارسی به انگلیسی";
                block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
                // On any failure the caller receives the fixed date 1990/01/01 after block 20 is
                // shown. Callers must check for this value if they need to detect a bad input.
                return Convert.ToDateTime("1990/01/01");
            }
        }
        /// <summary>
        /// Returns max(FieldName) from TableName, optionally filtered by Shart, as an int. It
        /// returns 0 when the maximum is NULL and -10000 on any exception.
        /// </summary>
        public static int Dmax(string FieldName, string TableName, string Shart)
        {
            string Sql;

            try
            {
                if (Shart.Trim() != "")
                    Sql = "select max(" + FieldName + ") as m from " + TableName + " where " + Shart;
                else
                    Sql = "select max(" + FieldName + ") as m from " + TableName;


                // Uses its own connection, which Fill opens and closes, so it does not touch the
                // shared conn.
                SqlConnection conn1 = new SqlConnection(mainclass.ConString);

                      SqlCommand cmd = new SqlCommand(Sql,conn1);
                cmd.CommandType = System.Data.CommandType.Text;
                SqlDataAdapter    adapter = new SqlDataAdapter(cmd);
                DataSet st = new DataSet();
                st.Clear();
                adapter.Fill(st);
                // An aggregate always returns one row. For an empty table or a filter that matches
                // nothing, m is NULL, Convert.ToString gives "", and the method returns 0.
                string h=Convert.ToString(st.Tables[0].Rows[0]["m"]);
                // The value must fit in an int; a larger or non-integral maximum throws in
                // Convert.ToInt32 and returns -10000.
                if ((st != null) && (!string.IsNullOrEmpty(h.Trim())) && (st.Tables[0].Rows[0]["m"] != null ))
                
                    return Convert.ToInt32(st.Tables[0].Rows[0]["m"]);
                else return 0;
            }
            catch (SqlException ex)
            {
                // SQL errors are also shown to the user before logging; other exceptions are only
                // logged.
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                run_sp.set_exception_log("mainclass(class)", "no_sp, Dmax()", ex.Message, "");
                return -10000;
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("mainclass(class)", "no_sp,Dmax()", ex.Message, "");
                return -10000;
            }
        }

        /// <summary>
        /// Counts the Permis rows for the current user and the given form number. It returns true
        /// only when that count is 0, and false when any row exists or no result row comes back.
        /// </summary>
        public static bool cup(int formnumber)
        {

            int userid = 0;
            bool result = false;
            // The user id comes from rpti.curuserid_main and is appended to the SQL text as a
            // number.
            userid = rpti.curuserid_main();
            DataSet d = mainclass.selsql(" select count(id) as c from dbo.Permis where userid=" + userid + " and mainpermid=" + formnumber);
            if (d.Tables[0].Rows.Count > 0)
            {
                if (Convert.ToInt32(d.Tables[0].Rows[0]["c"]) == 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Looks up how many entries match the scale flag a. Non-numeric input returns 0 without
        /// touching the database.
        /// </summary>
        public static int chk_flag_scale(string a)
        {
            if (mainclass.IsNumeric(a))
            {


                int fl = 0;

                // A local DataSet that hides the static ds field, so each call starts with an
                // empty result.
                DataSet ds = new DataSet();
                try
                {
                    conn.Open();
                    SqlCommand myCommand = conn.CreateCommand();
                    myCommand.CommandText = "chk_flag_scale";
                    myCommand.CommandType = CommandType.StoredProcedure;
                    // The flag is passed as a string parameter, not as a number.
                    myCommand.Parameters.AddWithValue("@flag", a);


                    SqlDataAdapter adapt = new SqlDataAdapter(myCommand);

                    adapt.Fill(ds);
                    conn.Close();
                    // Reads column c of the first result row. An empty result throws
                    // IndexOutOfRangeException, which the SqlException catch does not handle, so
                    // it propagates to the caller after finally closes conn.
                    fl = Convert.ToInt32(ds.Tables[0].Rows[0]["c"].ToString());
                }
                catch (SqlException ex)
                {
                    // Only SQL errors are reported here; fl stays 0 in that case.
                    addtext = "بررسی فلگ ترازو";
                    block = 453;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log("chk_flag_scale", "", ex.Message, "");
                }
                finally
                {
                    // Closing again after the explicit Close inside try has no effect; it ensures
                    // the shared connection is closed on every path.
                    conn.Close();
                }
                return fl;
            }
            else
                return 0;
        }
        /// <summary>
        /// Returns true when dat is a 10-character Persian date that PersianCalendar accepts,
        /// either in yyyy/mm/dd or dd/mm/yyyy form. Example: "1392/01/31" is valid, but
        /// "1392/07/31" is not, because month 7 has 30 days.
        /// </summary>
        public static bool isdatep(string dat)
        {

            // Each pattern is exactly 10 characters long. Since the length is checked to be 10, a
            // match must cover the whole string.
            string p1 = "\\d\\d\\d\\d/\\d\\d/\\d\\d";
            string p2 = "\\d\\d/\\d\\d/\\d\\d\\d\\d";
            int tm = 0;


            try
            {
                int yearr, monthh;
                int dayr = 0;




                if (dat.Length != 10)
                    return false;


                if (System.Text.RegularExpressions.Regex.Match(dat, p1).Success)
                    tm = 1;
                // If neither pattern matches, tm stays 0 and the day-first branch parses the text.
                // Non-digit parts then throw, and the outer catch returns false.
                if (System.Text.RegularExpressions.Regex.Match(dat, p2).Success)
                    tm = 2;


                string yearx;
                string monthx;
                string dayx;

                if (tm == 1)
                {
                    yearx = dat.Trim().Substring(0, 4);
                    yearr = Convert.ToInt32(dat.Trim().Substring(0, 4));
                    monthx = dat.Trim().Substring(5, 2);
                    monthh = Convert.ToInt32(dat.Trim().Substring(5, 2));
                    // With the length fixed at 10, the last two characters are the same as
                    // Substring(8, 2).
                    dayx = dat.Trim().Substring(dat.Length - 2, 2);
                    dayr = Convert.ToInt32(dat.Trim().Substring(dat.Length - 2, 2));

                }
                else
                {
                    // Day-first layout: day at 0-1, month at 3-4, year at 6-9.
                    dayx = dat.Trim().Substring(0, 2);
                    dayr = Convert.ToInt32(dat.Trim().Substring(0, 2));
                    monthx = dat.Trim().Substring(3, 2);
                    monthh = Convert.ToInt32(dat.Trim().Substring(3, 2));
                    yearx = dat.Trim().Substring(dat.Length - 4, 4);
                    yearr = Convert.ToInt32(dat.Trim().Substring(dat.Length - 4, 4));
                }




                bool result = true;
                System.Globalization.PersianCalendar p1_1 = new System.Globalization.PersianCalendar();


                try
                {
                    // Validity is decided only by whether PersianCalendar.ToDateTime throws for
                    // this year, month and day.
                    DateTime d1 = p1_1.ToDateTime(yearr, monthh, dayr, 0, 0, 0, 0);
                    d1 = d1.Date;
                    string p2_1 = d1.ToShortDateString();
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                }

                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Works like isdatep, but reports the layout through type. 1 means yyyy/mm/dd, 2 means
        /// dd/mm/yyyy, and -5 means a digit check failed. type is left unchanged when the length is
        /// not 10 or neither pattern matches.
        /// </summary>
        public static bool isdatep1(string dat,ref int type)
        {


            string p1 = "\\d\\d\\d\\d/\\d\\d/\\d\\d";
            string p2 = "\\d\\d/\\d\\d/\\d\\d\\d\\d";




            try
            {
                int yearr, monthh;
                int dayr = 0;
 


                if (dat.Length != 10)
                    return false;



                // The later match wins, but a 10-character string cannot match both patterns.
                if (System.Text.RegularExpressions.Regex.Match(dat, p1).Success)
                    type = 1;
                if (System.Text.RegularExpressions.Regex.Match(dat, p2).Success)
                    type = 2;

                // The three numeric checks always use the yyyy/mm/dd positions 0-3, 5-6 and 8-9,
                // whichever pattern matched.
                if (mainclass.IsNumeric(dat.Trim().Substring(0, 4))==false)
                {
                    type = -5;
                    return false;
                }

                if (mainclass.IsNumeric(dat.Trim().Substring(5, 2)) == false)
                {
                    type = -5;
                    return false;
                }

                if (mainclass.IsNumeric(dat.Trim().Substring(dat.Length - 2, 2)) == false)
                {
                    type = -5;
                    return false;
                }

                // Any type other than 1 is parsed day-first, including a value the caller passed
                // in when neither pattern matched.
                if (type == 1)
                {
                    yearr = Convert.ToInt32(dat.Trim().Substring(0, 4));
                    monthh = Convert.ToInt32(dat.Trim().Substring(5, 2));
                    dayr = Convert.ToInt32(dat.Trim().Substring(dat.Length - 2, 2));

                }
                else
                {
                    dayr = Convert.ToInt32(dat.Trim().Substring(0, 2));
                    monthh = Convert.ToInt32(dat.Trim().Substring(3, 2));
                    yearr = Convert.ToInt32(dat.Trim().Substring(dat.Length - 4, 4));
                }




                bool result = true;
                System.Globalization.PersianCalendar p1_1 = new System.Globalization.PersianCalendar();


                try
                {
                    // As in isdatep, the date is valid exactly when PersianCalendar.ToDateTime
                    // does not throw.
                    DateTime d1 = p1_1.ToDateTime(yearr, monthh, dayr, 0, 0, 0, 0);
                    d1 = d1.Date;
                    string p2_1 = d1.ToShortDateString();
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                }

                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Does nothing when st is 0. Otherwise it runs printfact_sp for the invoice and then
        /// printtitle with the totals held in f. nf is passed as both nf and idt, and ftype as
        /// typestut.
        /// </summary>
        internal static void printfact(int cod, int nf, int st, int ftype, b1 f,int fishno,int shashtrak,int r)
        {
            if (st == 0)
            {
                return;
            }
            try
            {
                // Uses the shared connection; printtitle needs it closed, which the finally block
                // below ensures before the second step.
                conn.Open();
                SqlCommand myCommand = conn.CreateCommand();
                myCommand.CommandText = "printfact_sp";
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@cod", cod);
                myCommand.Parameters.AddWithValue("@ftype", ftype);
                myCommand.Parameters.AddWithValue("@nf", nf);
                myCommand.Parameters.AddWithValue("@fishno", fishno);
                // printfact_sp receives the shashtrak argument, while printtitle below receives
                // f.shashtrak instead.
                myCommand.Parameters.AddWithValue("@sh_ashtrak", shashtrak);
                myCommand.Parameters.AddWithValue("@r", r);
                myCommand.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                addtext = "اجرای پراسیجر پرینت فاکتور اس پی";
                block = 453;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                // Closing here matters because printtitle opens the same shared connection;
                // opening it while still open would throw.
                conn.Close();
                
            }

            try
            {
                // printtitle runs even when printfact_sp failed. Exceptions it does not handle
                // itself are swallowed by the empty catch.
                printtitle(cod, nf, ftype, nf, f.idcast, f.tnff2, f.shashtrak, fishno);
            }
            catch (Exception)
            {
            
            }
        
        }
        /// <summary>
        /// Runs printfact_fishno_sp for a whole receipt number unless st is 0. Only SQL errors are
        /// caught and reported; others propagate after conn is closed.
        /// </summary>
        internal static void printfact_fishno(int st, int fishno,  int r)
        {
            if (st == 0)
            {
                return;
            }

            try
            {
                conn.Open();
                SqlCommand myCommand = conn.CreateCommand();
                myCommand.CommandText = "printfact_fishno_sp";
                myCommand.CommandType = CommandType.StoredProcedure;

             
                myCommand.Parameters.AddWithValue("@fishno", fishno);
                myCommand.Parameters.AddWithValue("@r", r);
                myCommand.ExecuteNonQuery();


            }
            catch (SqlException ex)
            {
                addtext = "اجرای پراسیجر پرینت فکت فیش اس پی";
                block = 454;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }




        }

        /// <summary>
        /// Writes the print header row through printtitle_sp. It is called from printfact after
        /// that method has closed the shared connection.
        /// </summary>
        private static void printtitle(int cod, int nf, int typestut, int idt, int idcast, float tnff2, int ashtrak, int fishno)
        {
            try
            {
                conn.Open();
                SqlCommand myCommand = conn.CreateCommand();
                myCommand.CommandText = "printtitle_sp";
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@cod", cod);
                myCommand.Parameters.AddWithValue("@typestut", typestut);
               myCommand.Parameters.AddWithValue("@nf", nf);
                myCommand.Parameters.AddWithValue("@idt", idt);
                myCommand.Parameters.AddWithValue("@idcast", idcast);
                // tnff2 is a float and goes to the procedure with the type AddWithValue infers
                // from it.
                myCommand.Parameters.AddWithValue("@tnff2", tnff2);
                
                    myCommand.Parameters.AddWithValue("@ashtrak", ashtrak);

              
                myCommand.Parameters.AddWithValue("@fishno",  fishno);
               // @dat is the client machine's local time at the moment of the call, not a database
               // time.
               myCommand.Parameters.AddWithValue("@dat", System.DateTime.Now);




                // Only SQL errors are reported with block 457. Any other exception propagates to
                // printfact's empty catch.
                myCommand.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                addtext = "اجرای پراسیجر پرینت تایتل اس پی";
                block = 457;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
            }
            finally
            {
                conn.Close();
            }





        }

        /// <summary>
        /// Returns a number from 1 to 2135. Random.Next's upper bound is exclusive.
        /// </summary>
        public static int random_poem()
        {
            try
            {
                Random rnd = new Random();
                // A new Random is created on each call. On .NET Framework it is seeded from the
                // clock, so calls made very close together can return the same number.
                int n = rnd.Next(1, 2136);

                return n;
            }
            catch (Exception ex)
            {
                addtext = "ایراد در انتخاب فال";
                block = 451;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");

                return 0;
            }
        }
        /// <summary>
        /// Redefines dbo.ViewName in the connected database to read the same-named object in
        /// main&lt;idp&gt;. Example: idp 3 and "kol" give "ALTER VIEW dbo.kol AS SELECT * FROM
        /// main3.dbo.kol".
        /// </summary>
        static void AlterView(int idp, string ViewName, SqlConnection ConnectionString)
        {
            try
            {
                // ALTER VIEW requires the view to already exist in the current database. The
                // caller must pass an open connection.
                SqlCommand Command = new SqlCommand("ALTER VIEW dbo." + ViewName 
                    + " AS SELECT * FROM main" + idp.ToString().Trim() + ".dbo." + ViewName, ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Errors are shown but not rethrown, so change_period continues with the next view
                // after a failure.
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
        }
        /// <summary>
        /// Same as AlterView, but points the view at works&lt;idp&gt; instead of main&lt;idp&gt;.
        /// </summary>
        static void AlterView_works(int idp, string ViewName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand Command = new SqlCommand("ALTER VIEW dbo." + ViewName 
                    + " AS SELECT * FROM works" + idp.ToString().Trim() + ".dbo." + ViewName, ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
        }
        /// <summary>
        /// Same pattern, but the source database is ar_main&lt;idp&gt;, and the object name is
        /// passed as TableName.
        /// </summary>
        static void AlterView_armain(int idp, string TableName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand Command = new SqlCommand("ALTER VIEW dbo." + TableName 
                    + " AS SELECT * FROM ar_main" + idp.ToString().Trim() + ".dbo." + TableName, ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
        }
        /// <summary>
        /// Redefines the inline table function dbo.fn_&lt;tableName&gt; to return every row of
        /// main&lt;idp&gt;.dbo.&lt;tableName&gt;. Example: idp 3 and "prc" make dbo.fn_prc() read
        /// [main3].dbo.prc.
        /// </summary>
        static void AlterFunction(int idp, string tableName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand Command = new SqlCommand("ALTER FUNCTION dbo.fn_" + tableName 
                    + "() RETURNS Table AS RETURN (SELECT * from [main" + idp.ToString().Trim() + "].dbo." + tableName + ")",
                    ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
        }



        public static void change_period(int idp)
        {
            // A connection separate from the shared conn, so the many ALTER statements do not
            // interfere with other helpers.
            SqlConnection ConnectionString = mainclass.ConnectionString();
            try
            {
                ConnectionString.Open();
                // Each AlterView catches its own errors. A failing view shows a message and the
                // list continues.
                AlterView(idp, "anbar", ConnectionString);
                AlterView(idp, "close_sandogh", ConnectionString);
                AlterView(idp, "endfactor", ConnectionString);
                AlterView(idp, "idcasttmp", ConnectionString);
                AlterView(idp, "idcasttmp_close", ConnectionString);
                AlterView(idp, "kalagroup", ConnectionString);
                AlterView(idp, "kalagroup2", ConnectionString);
                AlterView(idp, "prctmp", ConnectionString);
                AlterView(idp, "kol", ConnectionString);
                AlterView(idp, "mahak_tmp", ConnectionString);
                AlterView(idp, "manmatch", ConnectionString);
                AlterView(idp, "moin", ConnectionString);
                AlterView(idp, "molcast", ConnectionString);
                AlterView(idp, "pakhsh", ConnectionString);
                AlterView(idp, "poem", ConnectionString);
                AlterView(idp, "prctmp_close", ConnectionString);
                AlterView(idp, "prctmp2", ConnectionString);
                AlterView(idp, "saba_id", ConnectionString);
                AlterView(idp, "tafseal", ConnectionString);
                AlterView(idp, "userseting", ConnectionString);
                AlterView(idp, "prctmp_sandogh", ConnectionString);
                AlterView(idp, "nf2", ConnectionString);
                AlterView(idp, "ch_price_kala", ConnectionString);
                AlterView(idp, "scale_acc", ConnectionString);
                AlterView(idp, "scale_acc_tmp", ConnectionString);
                AlterView(idp, "scale_group", ConnectionString);
                AlterView(idp, "scale_regester", ConnectionString);
               AlterView(idp, "scales", ConnectionString);
                AlterView(idp, "pay", ConnectionString);
                AlterView(idp, "pay_close", ConnectionString);
                AlterView(idp, "barcod_group", ConnectionString);
                AlterView(idp, "new_barcod", ConnectionString);
                AlterView(idp, "nf2", ConnectionString);
                AlterView(idp, "scale_get_kala_tmp", ConnectionString);
                AlterView(idp, "report_title", ConnectionString);
                AlterView(idp, "userseting", ConnectionString);
                AlterView(idp, "prctmp3", ConnectionString);
                AlterView(idp, "scale_kala_cod", ConnectionString);
                AlterView(idp, "ch_price_kala", ConnectionString);
                AlterView(idp, "sanad_kol_type_detail", ConnectionString);
                AlterView(idp, "sanadkol_type", ConnectionString);
                AlterView(idp, "sanadkol", ConnectionString);
                AlterView(idp, "range_price", ConnectionString);
                AlterView(idp, "printer_kala", ConnectionString);
                AlterView(idp, "bon", ConnectionString);
                AlterView(idp, "payoutfish", ConnectionString);
                AlterView(idp, "payoutfish_close", ConnectionString);
                AlterView(idp, "close_sandogh_nf", ConnectionString);
                AlterView(idp, "close_sandogh_tmp", ConnectionString);
                AlterView(idp, "nfsandogh", ConnectionString);
                AlterView(idp, "monybag", ConnectionString);
                AlterView(idp, "prc_monybag", ConnectionString);
                AlterView(idp, "SADR_Detail", ConnectionString);
                AlterView(idp, "SADR_Total", ConnectionString);
                AlterView(idp, "crm_data", ConnectionString);
                AlterView(idp, "max_ver_client", ConnectionString);


                // The units1 view reads main<idp>.dbo.units, so its name differs from its source.
                // That is why it is written out instead of using AlterView.
                SqlCommand Command = new SqlCommand("ALTER VIEW dbo.units1 AS SELECT * FROM main" + idp.ToString().Trim() + ".dbo.units", ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();

                // exception_log is taken from works<idp>, not main<idp>.
                Command = new SqlCommand("ALTER VIEW dbo.exception_log AS SELECT * FROM works" + idp.ToString().Trim() + ".dbo.exception_log", ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();


                AlterFunction(idp, "anbar", ConnectionString);
                AlterFunction(idp, "endfactor", ConnectionString);
                AlterFunction(idp, "lasttot", ConnectionString);
                AlterFunction(idp, "mainfprc", ConnectionString);
                AlterFunction(idp, "molcast", ConnectionString);
                AlterFunction(idp, "naghd", ConnectionString);
                AlterFunction(idp, "nf", ConnectionString);
                AlterFunction(idp, "prc", ConnectionString);
                AlterFunction(idp, "report_title", ConnectionString);
                AlterFunction(idp, "units", ConnectionString);

                // sanad and lasttot are redefined as functions without the fn_ prefix.
                // AlterFunction can only produce fn_ names, so these are written out.
                Command = new SqlCommand("ALTER FUNCTION sanad() RETURNS Table AS RETURN (SELECT * from [main" + idp.ToString().Trim() + "].dbo.sanad)", ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();

                AlterFunction(idp, "lasttot", ConnectionString);

                Command = new SqlCommand("ALTER FUNCTION lasttot() RETURNS Table AS RETURN (SELECT * from [main" + idp.ToString().Trim() + "].dbo.lasttot)", ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();

                // fn_stype always reads useracount.dbo.stype, whatever idp is.
                Command = new SqlCommand("ALTER FUNCTION dbo.fn_stype() RETURNS Table AS RETURN ( SELECT * FROM useracount.dbo.stype)", ConnectionString);
                Command.CommandType = CommandType.Text;
                Command.ExecuteNonQuery();



                // Runs last, after all views and functions point at the new period.
                SqlCommand myCommand = new SqlCommand("FrmMain_SP", ConnectionString);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@st", 10);
                myCommand.Parameters.AddWithValue("@uid", idp);
                myCommand.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                // Errors are shown but not rethrown; the caller cannot tell whether the switch
                // completed.
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
            finally
            {
                // Closes the dedicated connection whether the switch succeeded or not.
                ConnectionString.Close();
            }
        }

        public static bool chk_cart()
        {
            DataTable dt1 = new DataTable();
            string myCom = null;
           myCom= InputBox.Show("لطفا رمز را وارد کنید");
           // Cancelling or leaving the box empty returns false without querying the database.
           if(string.IsNullOrEmpty (myCom))
               return false ;

           try
           {
               // @st = 12 selects the b1_sp operation whose result includes a password column.
               int cod = 12;
               dt1.Clear();
               conn.Open();
               SqlCommand myCommand = conn.CreateCommand();
               myCommand.CommandText = "b1_sp";
               myCommand.CommandType = CommandType.StoredProcedure;

               myCommand.Parameters.AddWithValue("@st", cod);

               SqlDataAdapter adapt = new SqlDataAdapter(myCommand);
               adapt.Fill(dt1);

               // With no rows there is nothing to compare, so the method refuses the operation.
               if (dt1.Rows.Count == 0)
               {
                   System.Windows.Forms.MessageBox.Show("ركورد مرتبط با اي دي -- در بررسي پسورد پيدا نشد");
                   return false;
               }

           }
           catch (Exception ex)
           {
               addtext = "بررسي وضعيت كاربر مجاز در چاپ مجدد";
               block = 73;
               msg.ok(block, addtext);
               run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
               return false;
           }
           finally
           {
               conn.Close();
           }
           // This runs after the finally block has closed conn. It needs only the rows already
           // copied into dt1.
           try
           {
               // A missing password column throws and is reported as block 74; a mismatch shows a
               // refusal message instead.
               if (myCom.Trim() != dt1.Rows[0]["password"].ToString().Trim())
               {
                   System.Windows.Forms.MessageBox.Show("شما مجوز انجام اين عمليات را نداريد");
                   return false;
               }
           }
           catch (Exception ex)
           {
               addtext = "رمز گذاري پسورد و مقايسه با پسورد كاربر 39";
               block = 74;
               msg.ok(block, addtext);
               run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()", ex.Message, "");
               return false;
           }

           return true;
        }

        /// <summary>
        /// Returns the invoice total for idcast from the sum_factor procedure's output parameter,
        /// or -1 when the call fails.
        /// </summary>
        public static decimal sum_factor(int idcast)
        {
            decimal a = -1;
            SqlConnection conn1 = new SqlConnection(mainclass.ConString);
            System.Data.SqlClient.SqlCommand c = new SqlCommand();
            try
            {

                c.Connection = conn1;
                c.CommandText = "sum_factor";
                c.CommandType = System.Data.CommandType.StoredProcedure;
                c.Parameters.AddWithValue("@idcast", idcast);
                // AddWithValue with 0 gives the output parameter an int type. The procedure's
                // value arrives typed that way.
                c.Parameters.AddWithValue("@sumf", 0);
                c.Parameters["@sumf"].Direction = System.Data.ParameterDirection.Output;

                conn1.Open();


                c.ExecuteNonQuery();

                // A NULL output becomes "" through ToString, Convert.ToDecimal("") throws, and the
                // method returns -1 after showing the messages.
                a = Convert.ToDecimal(c.Parameters["@sumf"].Value.ToString());

            }
            catch (Exception ec)
            {
                System.Windows.Forms.MessageBox.Show(ec.Message); 
                System.Windows.Forms.MessageBox.Show(  "ایراد در محاسبه جمع فاکتور" ); 
            }
            finally
            {
                conn1.Close();
            }
            // Still -1 on any failure path, because a is assigned only after a successful call.
            return a;

        }
        /// <summary>
        /// بررسی توازن دریافت ها/پرداخت های
        /// </summary>
        /// <param name="mab">مبلغ پرداختی</param>
        /// <param name="fishno">شماره فیش</param>
        /// <returns>True درست؛False غلط</returns>
        public static bool chk_sum_pay(decimal mab, int fishno)
        {
            // Checks whether adding payment mab keeps the receipt's paid total within its amount.
            // Example: sumpay 700, sumfish 1000 and mab 300 give 1000, which is not greater, so
            // the result is true; mab 400 gives 1100 and false.
            SqlConnection conn1 = new SqlConnection(mainclass.ConString);
            SqlCommand myCommand = new SqlCommand();
           
            DataSet ds = new DataSet();
            bool result = true;
            int fish = 0;
            fish = fishno;
            try
            {
                myCommand.Connection = conn1;
                conn1.Open();
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "pay_sp";
                // pay_sp with @st = 7 returns one row with the paid-so-far total (sumpay) and the
                // receipt amount (sumfish).
                myCommand.Parameters.AddWithValue("@st", 7);
                myCommand.Parameters.AddWithValue("@fishno", fish);
                SqlDataAdapter adapt = new SqlDataAdapter(myCommand);
                adapt.Fill(ds);
                decimal dfc, dpr;

                // A NULL in either column becomes "", Convert.ToDecimal throws, and the general
                // catch reports it.
                dfc = Convert.ToDecimal(ds.Tables[0].Rows[0]["sumpay"].ToString());
                dpr = Convert.ToDecimal(ds.Tables[0].Rows[0]["sumfish"].ToString());


                // Only a strict excess fails; a payment that exactly reaches sumfish is accepted.
                if ((dfc + mab) > dpr)
                {

                    result = false;

                }

            }
            catch (SqlException ex)
            {
                // The exception text is appended to addtext, so the message for block 14020
                // includes the error.
                addtext = "بررسی جمع فیش" + ex.Message.ToString();
                block = 14020;
                msg.ok(block, addtext);
                run_sp.set_exception_log("run_sp", "no_sp,pay_sp", ex.Message, "7");
            }
            catch (Exception ex)
            {
                addtext = "بررسی جمع فیش" + ex.Message.ToString();
                block = 14020;
                msg.ok(block, addtext);
                run_sp.set_exception_log("run_sp", "no_sp,pay_sp", ex.Message, "");
            }
                finally
            {
                conn1.Close();
            }
            // After a caught exception the method returns its initial value, true, because result
            // is set to false only on an excess.
            return result;
        }

    }
}
