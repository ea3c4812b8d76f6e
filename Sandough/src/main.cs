/*
 * Collects static helpers for a Windows Forms app backed by SQL Server. They cover permission
 * counts, date-string cleanup, Persian calendar checks and conversion, EAN-13 check-digit tests,
 * and generic lookup, count and max queries built from caller text. They also run stored
 * procedures for invoice printing, payment checks and lock status, and re-point views and
 * functions at a numbered database for a new period. DLookup, chk_factor_type, chk_flag_scale,
 * printfact, printfact_fishno, printtitle and chk_cart share the one static connection conn,
 * opening it and closing it in finally. Because of that, their calls must not overlap. Errors
 * caught in try blocks are mostly reported through msg.ok with a block number held in the shared
 * static fields, logged via run_sp.set_exception_log, and turned into a sentinel return value.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Security;
using System.Security.Permissions;

namespace Sandough
{
    /// <summary>
    /// Holds only static members that callers use directly; the instance constructor does nothing.
    /// </summary>
    class main
    {
        /// <summary>
        /// Scratch values handed to msg.ok in catch blocks: block is the message number and addtext
        /// the context text. Both are static and reassigned just before each report, so they only
        /// ever hold the last error's values.
        /// </summary>
        private static int block=0;private static string addtext="";
        /// <summary>
        /// Created once, when the type is first used, from mainclass.ConString and shared by
        /// several methods. Each opens it at the start and closes it in finally. SqlConnection.Open
        /// throws InvalidOperationException on an already open connection, so a nested or
        /// overlapping use lands in the caller's catch.
        /// </summary>
        static SqlConnection conn = new SqlConnection(mainclass.ConString);
        public static System.Data.SqlClient.SqlConnection ConnectionString;
        public static DataSet ds = new DataSet();
        public main()
        {
        }

        /// <summary>
        /// Counts rows in dbo.Permis that match the current user and the given form number. It
        /// returns true only when that count is zero; one or more matching rows give false.
        /// Example: two rows for user 5 and form 12 make c equal 2, so the result is false. If the
        /// result set has no row, x keeps its initial false.
        /// </summary>
        public static bool cup (int formnumber)
        {
            bool x = false;
            // The user id and formnumber are both ints, so concatenating them puts plain numeric
            // literals into the query text.
            int user = rpti.curuserid_main();
            DataSet dssel = mainclass.selsql(" select count(id) as c from dbo.Permis where userid=" + user + " and mainpermid=" + formnumber);
            if (dssel.Tables[0].Rows.Count > 0)
            {
                if (Convert.ToInt32(dssel.Tables[0].Rows[0]["c"])==0)
                {
                    x = true;
                }
                else 
                {
                    x = false;
                }
            }
            return x;
        }
        /// <summary>
        /// Normalizes a date written with exactly two slashes into yyyy/mm/dd, or returns "" when
        /// it can't. Example "1/2/95": first slash s=1, second e=3, day-first split gives fd "1",
        /// fm "2", fy "95", and the result is "1395/02/01". Example "1402/5/3": s=4, year-first
        /// split, result "1402/05/03".
        /// </summary>
        public static string machdate(string dat)
        {
            try
            {
                string datfa, fm, fd, fy;
                int s = 0, e = 0;
                int n;
                datfa = mainclass.Nz(dat, "");

                // Anything longer than ten characters is rejected before the scan.
                if (datfa.Length > 10) { return ""; }
                for (n = 0; n < datfa.Length; n++)
                {
                    // Once the second slash has been recorded in e, any further slash means more
                    // than two separators, so the input is rejected.
                    if (datfa.Substring(n, 1) == "/" && e != 0)
                    {
                        return "";
                    }
                    // This test runs before the s==0 test, so the slash that first sets s is not
                    // also taken as the second slash in the same pass. A slash at index 0 leaves s
                    // at 0 and so is not counted.
                    if (datfa.Substring(n, 1) == "/" && s != 0)
                    {
                        e = n;
                    }
                    if (datfa.Substring(n, 1) == "/" && s == 0)
                    {
                        s = n;
                    }
                }
                // Fewer than two slashes leaves e at 0.
                if (e == 0) { return ""; }
                if (s != 2 && s != 3 && s == 5) { return ""; }
                // The middle (month) segment must be one or two characters long: the slash gap e-s
                // is 2 or 3.
                if (e - s != 2 && e - s != 3) { return ""; }
                // A first segment of three or more characters is read as the year; a shorter one
                // is read as the day, with the year last.
                if (s > 2)
                {
                    fy = datfa.Substring(0, s);
                    fm = datfa.Substring(s + 1, e - s - 1);
                    fd = datfa.Substring(e + 1, datfa.Length - e - 1);
                }
                else
                {
                    fd = datfa.Substring(0, s);
                    fm = datfa.Substring(s + 1, e - s - 1);
                    fy = datfa.Substring(e + 1, datfa.Length - e - 1);
                }
                // Re-reads the year from the front and the day from the end when the first segment
                // has four characters or when the day-first reading produced a day above 31.
                // Example "95/5/3": the day-first split gives fd "95"; since 95 > 31, fy becomes
                // "95" and fd becomes "3", and the output is "1395/05/03".
                if (s == 4 || (Convert.ToInt32(mainclass.Nz(fd, "0")) > 31))
                {
                    fy = datfa.Substring(0, s);
                    fd = datfa.Substring(e + 1, datfa.Length - e - 1);
                }
                // Range checks run after any swap. A non-numeric part makes Convert.ToInt32 throw,
                // which reaches the catch block.
                if (Convert.ToInt32(mainclass.Nz(fd, "0")) > 31) { return ""; }
                if (Convert.ToInt32(mainclass.Nz(fm, "0")) > 12) { return ""; }
                if (Convert.ToInt32(mainclass.Nz(fd, "0")) < 0) { return ""; }
                if (Convert.ToInt32(mainclass.Nz(fm, "0")) < 0) { return ""; }
                if (Convert.ToInt32(mainclass.Nz(fy, "0")) < 0) { return ""; }
                // Years below 50 are rejected, so a two-digit year such as "49" fails while "50"
                // through "99" pass.
                if (Convert.ToInt32(mainclass.Nz(fy, "0")) < 50) { return ""; }
                if (fd.Length == 1) { fd = "0" + fd; }
                if (fm.Length == 1) { fm = "0" + fm; }
                // Only a two-digit year gets the "13" prefix ("95" becomes "1395"); longer years
                // are kept as typed.
                if (fy.Length == 2) { fy = "13" + fy; }
                return (fy + "/" + fm + "/" + fd);
            }
            catch (Exception exp)
            {
                // Reached mainly through FormatException from the integer conversions. The error
                // is reported with block 452 and logged, and "" is returned just like any other
                // rejection.
                addtext = "اصلاح فرمت تاریخ";
                block = 452;
                Sandough.msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                              exp.Message, "");
                return "";
            }
        }
        /// <summary>
        /// Builds a DataView sort string from the grid's sort keys and copies grid captions onto
        /// the DataTable bound to the grid. It returns a new table in that sorted order. Example:
        /// keys Name ascending and Price descending give "Name asc ,Price desc ". DataSource must
        /// be a DataTable, or the cast below throws to the caller.
        /// </summary>
        public static System.Data.DataTable get_data_with_sort(Janus.Windows.GridEX.GridEX grid)
        {
            string mystr = "";
            int n;
            string s = "";

            for (n = 0; n < grid.RootTable.SortKeys.Count; n++)
            {
                s = "";
                // The SortOrder enum name is compared as text; any value other than "Ascending" is
                // treated as descending.
                s = grid.RootTable.SortKeys[n].SortOrder.ToString();
                if (s == "Ascending")
                {
                    s = " asc ";
                }
                else
                {
                    s = " desc ";
                }
                s = grid.RootTable.SortKeys[n].Column.DataMember.ToString()
                    + s;
                mystr = mystr + s;
                // A comma goes between keys but not after the last one, so a single key produces
                // no comma.
                if (n != grid.RootTable.SortKeys.Count - 1)
                {
                    mystr = mystr + ",";
                }
            }
            if (mystr == ",")
            {
                mystr = "";
            }
            System.Data.DataTable dt;
            dt = (System.Data.DataTable)grid.DataSource;
            // Matches every grid column to a table column by DataMember and name. Visible grid
            // columns pass their caption to the table column; hidden ones set the caption to an
            // empty string. Table columns with no matching grid column keep their existing
            // caption. The captions are written on the bound table itself, before the copy is
            // made.
            for (int a = 0; a < grid.RootTable.Columns.Count; a++)
            {
                for (int b = 0; b < dt.Columns.Count; b++)
                {
                    if (dt.Columns[b].ColumnName.ToString() ==
                        grid.RootTable.Columns[a].DataMember.ToString())
                        if (grid.RootTable.Columns[a].Visible == true)
                        {
                            dt.Columns[b].Caption = grid.RootTable.Columns[a].Caption;
                        }
                        else
                        {
                            dt.Columns[b].Caption = "";
                        }
                }
            }

            System.Data.DataView dv = dt.DefaultView;
            // With no sort keys mystr is "", which leaves the view in the table's own row order.
            dv.Sort = mystr;

            // ToTable makes a new DataTable holding the view's rows in sorted order.
            System.Data.DataTable dts = dv.ToTable();
            return dts;
        }
        /// <summary>
        /// Checks the EAN-13 check digit. Characters at indexes 0,2,…,10 are summed with weight 1
        /// and those at 1,3,…,11 with weight 3. The check digit is ten minus the last digit of the
        /// total, or 0 when that last digit is 0. Example 4006381333931: c1 = 4+0+3+1+3+9 = 20, c2
        /// = 0+6+8+3+3+3 = 23, total 20+69 = 89, last digit 9, 10-9 = 1, which matches the final
        /// "1", so the result is true.
        /// </summary>
        public static bool is_ean13(string barcod)
        {
            bool x = true;
            // Only the trimmed length is tested here; anything not 13 characters returns false
            // without evaluating digits.
            if (barcod.Trim().Length != 13)
            {
                x = false;
                return x;
            }
            string c = barcod.Substring(12, 1);
            string a = barcod.Trim();
            // Padding with zeros and cutting to twelve characters yields the first twelve
            // characters as the data digits.
            a = a + "000000000000";
            a = a.Substring(0, 12);
            decimal c1 = 0;
            // A non-digit character makes Convert.ToInt32 throw; the method has no catch, so the
            // exception reaches the caller.
            c1 = c1 + Convert.ToInt32(a.Substring(0, 1));
            c1 = c1 + Convert.ToInt32(a.Substring(2, 1));
            c1 = c1 + Convert.ToInt32(a.Substring(4, 1));
            c1 = c1 + Convert.ToInt32(a.Substring(6, 1));
            c1 = c1 + Convert.ToInt32(a.Substring(8, 1));
            c1 = c1 + Convert.ToInt32(a.Substring(10, 1));


            decimal c2 = 0;
            c2 = c2 + Convert.ToInt32(a.Substring(1, 1));
            c2 = c2 + Convert.ToInt32(a.Substring(3, 1));
            c2 = c2 + Convert.ToInt32(a.Substring(5, 1));
            c2 = c2 + Convert.ToInt32(a.Substring(7, 1));
            c2 = c2 + Convert.ToInt32(a.Substring(9, 1));
            c2 = c2 + Convert.ToInt32(a.Substring(11, 1));

            decimal c0 = c1 + (3 * c2);
            // Takes the last character of the total's decimal text. For a non-negative whole
            // number this is the total modulo 10.
            c0 = Convert.ToInt32(Convert.ToInt32(c0.ToString().Substring(c0.ToString().Length - 1, 1)));
            // A remainder of 0 stays 0 instead of becoming 10, keeping the check digit a single
            // digit.
            if (c0 != 0)
            {
                c0 = 10 - c0;
            }
            // The computed digit is compared as text with the thirteenth character taken earlier.
            if (c0.ToString() == c)
            {
                x = true;
            }
            else
            {
                x = false;
            }
            return x;
        }
        /// <summary>
        /// Returns FieldName from the first row of TableName as a string, or "0" when there is no
        /// row or an exception occurs. With a condition, the query selects all columns and filters
        /// by Shart, so FieldName must be one of the table's columns. Without a condition, only
        /// FieldName is selected, from all rows. Shart is inserted as the WHERE clause text exactly
        /// as given.
        /// </summary>
        public static string DLookup(string FieldName, string TableName, string Shart)
        {
            try
            {
                string strSql;
                if (Shart.Trim() != "")
                {
                    strSql = "select * from " + TableName + " where " + Shart;
                }
                else
                {
                    strSql = "select " + FieldName + " from " + TableName;
                }
                // Opens the shared connection. The finally block closes it on every path,
                // including the returns inside this try.
                conn.Open();

                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandType = System.Data.CommandType.Text;
                sqlcmd.CommandText = strSql;
                SqlDataAdapter sqladp = new SqlDataAdapter(sqlcmd);
                DataSet myds = new DataSet();
                myds.Clear();
                sqladp.Fill(myds);
                if (myds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull value into an empty string, so a NULL field
                    // returns "" rather than "0".
                    return Convert.ToString(myds.Tables[0].Rows[0][FieldName]);
                }
                else
                {
                    return "0";
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SQL errors are shown in a message box and logged; other exceptions are only
                // logged. Both then fall through to the final return of "0".
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
                Sandough.run_sp.set_exception_log("mainclass(class)", "no_sp,DLookup()",
                                                             ex.Message, "");
            }
            catch (Exception ex)
            {
                Sandough.run_sp.set_exception_log("mainclass(class)", "no_sp,DLookup()",
                                                             ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            return "0";
        }
        /// <summary>
        /// Returns COUNT of FieldName from TableName, with Shart as the optional WHERE text; a
        /// blank FieldName becomes * so COUNT(*) is used. Any exception is swallowed without a
        /// message or log, and the method returns -10000. That keeps failure apart from a real
        /// count of zero.
        /// </summary>
        public static int Dcount(string FieldName, string TableName, string Shart)
        {
            try
            {
                string strSql;
                if (FieldName.Trim() == "")
                {
                    FieldName = "*";
                }
                if (Shart.Trim() != "")
                {
                    strSql = "select count(" + FieldName + ") as f from " + TableName + " where " + Shart;
                }
                else
                {
                    strSql = "select count(" + FieldName + ") as f from " + TableName;
                }
                // Uses a fresh connection per call instead of the shared one. SqlDataAdapter.Fill
                // opens a closed connection and closes it again when done.
                SqlConnection sqlcon = new SqlConnection(mainclass.ConString);
                SqlCommand sqlcmd = new SqlCommand(strSql, sqlcon);
                sqlcmd.CommandType = System.Data.CommandType.Text;
                SqlDataAdapter sqladp = new SqlDataAdapter(sqlcmd);
                DataSet myds = new DataSet();
                myds.Clear();
                sqladp.Fill(myds);
                if (myds.Tables.Count > 0)
                {
                    if (myds.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToString(myds.Tables[0].Rows[0]["f"]) != "" || myds.Tables[0].Rows[0]["f"] != null)
                        {
                            return Convert.ToInt32(myds.Tables[0].Rows[0]["f"]);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (System.Data.SqlClient.SqlException)
            {
            }
            catch (Exception)
            {
            }
            return -10000;
        }

        public static int chk_factor_type(int fishno)
        {
            int r=0;
            try
            {
                conn.Open();
                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandText = "b1_sp";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                // The same procedure is called with @st 12 in chk_cart; here the value passed is
                // 21.
                sqlcmd.Parameters.AddWithValue("@st", Convert.ToInt32(21));
                sqlcmd.Parameters.AddWithValue("@fishno", Convert.ToInt32(fishno));

                // The output parameter must be declared before execution; its value can be read
                // only after the command has run.
                System.Data.SqlClient.SqlParameter parameter = sqlcmd.Parameters.Add("@outvar", System.Data.SqlDbType.Int);
                parameter.Direction = System.Data.ParameterDirection.Output;
                sqlcmd.ExecuteScalar();
                r = (int)sqlcmd.Parameters["@outvar"].Value;
                
            }
            catch (Exception ex)
            {
                addtext = "بررسي تطابق نوع فاكتور با مثبت و منفي بودن تعداد كالا"; block = 2060;
                Sandough.msg.ok(block, addtext);

                Sandough.run_sp.set_exception_log("main_class", "b1_sp",
                                                                    ex.Message, "21");
                r = 0;
            }
            finally
            {
                conn.Close();
            }
            return r;
        }
        /// <summary>
        /// Configures init_lock.ob and then reads TinyErrCode. Only code 0 returns true. Codes 2
        /// through 11 each show their own message box and return false, and any other code returns
        /// false with no message.
        /// </summary>
        public static bool chk_lock()
        {
            bool s = false;

        
            init_lock.ob.Initialize = true;
            init_lock.ob.UserPassWord = "LOCK_PASSWORD_PLACEHOLDER";
            init_lock.ob.ShowTinyInfo = true;
            s = false;
            // TinyErrCode is read only after the three property assignments above.
            switch (init_lock.ob.TinyErrCode)
            { // Show error messages
                case 0:
                    s = true;
                    break;
                case 2:
                    MessageBox.Show("قفل پيدا نشد", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 3:
                    MessageBox.Show("آدرس قفل صحيح نيست", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 4:
                    MessageBox.Show("رمز صحيح نيست", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 5:
                    MessageBox.Show("قفل متصل نيست", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 6:
                    MessageBox.Show("ايراد در خواندن اطلاعات قفل", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 7:
                    MessageBox.Show("درگاه ارتباطي مشغول است", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 8:
                    MessageBox.Show("كامپيوتر مركزي پيدا نشد", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 9:
                    MessageBox.Show("قفل خارج از محدوده شبكه است", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 10:
                    MessageBox.Show("كد قفل صحيح نيست", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
                case 11:
                    MessageBox.Show("اطلاعات قابل دسترس نيست", "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign);
                    break;
            } // End of 'switch'

            return s;
            
        }
        /// <summary>
        /// Parses fixed positions: year from characters 0–3, month from 5–6 and day from 8–9. The
        /// characters at 4 and 7 are never checked. It converts that Persian calendar date to a
        /// DateTime at midnight. Input shorter than ten characters, or day-first text such as
        /// "12/05/1402" (its first four characters "12/0" are not a number), throws and goes to the
        /// catch.
        /// </summary>
        public static DateTime ptoe(string a)
        {
            try
            {
                int yy, dd, mm;
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();



                yy = Convert.ToInt32(a.Substring(0, 4));
                mm = Convert.ToInt32(a.Substring(5, 2));
                dd = Convert.ToInt32(a.Substring(8, 2));

                DateTime dt = pc.ToDateTime(yy, mm, dd, 0, 0, 0, 0);
                return dt;

            }
            catch (Exception exp)
            {
                addtext = "تبدیل تاریخ از فارسی به انگلیسی";
                block = 20;
                msg.ok(block,addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                              exp.Message, "");
                // On any failure the error is reported with block 20 and logged, and a fixed
                // fallback DateTime is returned instead of throwing.
                return Convert.ToDateTime("1990/01/01");
            }
        }

        /// <summary>
        /// Returns MAX of FieldName from TableName, with the optional WHERE text Shart, as an int.
        /// MAX over no rows still returns one row holding NULL, which Convert.ToString makes "", so
        /// an empty match returns 0. Any exception, including a maximum that Convert.ToInt32 can't
        /// handle, returns -10000; SQL errors are also shown in a message box.
        /// </summary>
        public static int Dmax(string FieldName, string TableName, string Shart)
        {
            try
            {
                string strSql;
                if (Shart.Trim() != "")
                {
                    strSql = "select max(" + FieldName + ") as m from " + TableName + " where " + Shart;
                }
                else
                {
                    strSql = "select max(" + FieldName + ") as m from " + TableName;
                }
                SqlConnection sqlcon = new SqlConnection(mainclass.ConString);
                SqlCommand sqlcmd = new SqlCommand(strSql, sqlcon);
                sqlcmd.CommandType = System.Data.CommandType.Text;
                SqlDataAdapter sqladp = new SqlDataAdapter(sqlcmd);
                DataSet myds = new DataSet();
                myds.Clear();
                sqladp.Fill(myds);
                // The aggregate query always returns exactly one row, so Rows[0] is present
                // whenever Fill succeeds.
                string s = Convert.ToString(myds.Tables[0].Rows[0]["m"]);
                if (myds != null && !String.IsNullOrEmpty(s.Trim()) && myds.Tables[0].Rows[0]["m"] != null)
                {

                    return Convert.ToInt32(myds.Tables[0].Rows[0]["m"]);
                }
                else
                {
                    return 0;
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
                Sandough.run_sp.set_exception_log("mainclass(class)", "no_sp, Dmax()",
                                                             ex.Message, "");
            }
            catch (Exception ex)
            {
                Sandough.run_sp.set_exception_log("mainclass(class)", "no_sp,Dmax()",
                                                             ex.Message, "");
            }
            return -10000;
        }

        /// <summary>
        /// When mainclass.IsNumeric rejects flag, the method returns 0 without touching the
        /// database. Otherwise it runs procedure chk_flag_scale and returns the integer in column c
        /// of the first row. Only SqlException is caught. Other exceptions, such as an empty result
        /// or the shared connection already being open, propagate after finally has closed the
        /// connection.
        /// </summary>
        public static int chk_flag_scale(string flag)
        {
            if (!mainclass.IsNumeric(flag, "", 0, 0))
            {
                return 0;
            }
            int c = 0;
            DataSet myds = new DataSet();
            try
            {
                conn.Open();
                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandText = "chk_flag_scale";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlcmd.Parameters.AddWithValue("@flag", flag);
                // Fill leaves an already open connection open, which is why it is closed
                // explicitly right after; the finally Close then does nothing.
                SqlDataAdapter sqladp = new SqlDataAdapter(sqlcmd);
                sqladp.Fill(myds);
                conn.Close();
                c = Convert.ToInt32(myds.Tables[0].Rows[0]["c"].ToString());
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                addtext = "بررسی فلگ ترازو";
                block = 453;
                Sandough.msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log("chk_flag_scale", "",
                                                              ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
            return c;
        }

        /// <summary>
        /// Returns true only for a ten-character string that forms a valid Persian calendar date,
        /// as yyyy/mm/dd or dd/mm/yyyy. Example "31/07/1402" gives dd 31 and mm 7. Month 7 has 30
        /// days, so ToDateTime throws and the result is false. Example "1402/13/01" fails on month
        /// 13.
        /// </summary>
        public static bool isdatep(string dat)
        {
            string patymd = @"\d\d\d\d/\d\d/\d\d";
            string patdmy = @"\d\d/\d\d/\d\d\d\d";
            int type = 0;
            try
            {
                int yy, mm;
                int dd = 0;
                // With the length fixed at ten, each ten-character pattern below can only match
                // the whole string.
                if (dat.Length != 10)
                {
                    return false;
                }
                if (Regex.Match(dat, patymd).Success)
                {
                    type = 1;
                }
                if (Regex.Match(dat, patdmy).Success)
                {
                    type = 2;
                }
                // When neither pattern matched, type is still 0 and the day-first branch is tried.
                // Any non-numeric text then throws and the outer catch returns false.
                if (type == 1)
                {
                    yy = Convert.ToInt32(dat.Trim().Substring(0, 4));
                    mm = Convert.ToInt32(dat.Trim().Substring(5, 2));
                    // Since the length is ten, Length-2 is index 8, the two-digit day.
                    dd = Convert.ToInt32(dat.Trim().Substring(dat.Length - 2, 2));
                }
                else
                {
                    dd = Convert.ToInt32(dat.Trim().Substring(0, 2));
                    mm = Convert.ToInt32(dat.Trim().Substring(3, 2));
                    yy = Convert.ToInt32(dat.Trim().Substring(dat.Length - 4, 4));
                }
                bool valid = true;
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
                try
                {
                    pc.ToDateTime(yy, mm, dd, 0, 0, 0, 0);
                    valid = true;
                }
                catch (Exception)
                {
                    valid = false;
                }
                return valid;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as isdatep, but the detected layout is reported through type: 1 means
        /// year-first, 2 means day-first, and -5 means a numeric check failed. When neither pattern
        /// matches, type keeps the value the caller passed in. The numeric checks look at
        /// characters 0–3, 5–6 and the last two, whichever pattern matched.
        /// </summary>
        public static bool isdatep1(string dat, ref int type)
        {
            string patymd = @"\d\d\d\d/\d\d/\d\d";
            string patdmy = @"\d\d/\d\d/\d\d\d\d";
            try
            {
                int yy, mm;
                int dd = 0;
                if (dat.Length != 10)
                {
                    return false;
                }
                if (Regex.Match(dat, patymd).Success)
                {
                    type = 1;
                }
                if (Regex.Match(dat, patdmy).Success)
                {
                    type = 2;
                }
                if (!mainclass.IsNumeric(dat.Trim().Substring(0, 4), "", 0, 0))
                {
                    type = -5;
                    return false;
                }
                if (!mainclass.IsNumeric(dat.Trim().Substring(5, 2), "", 0, 0))
                {
                    type = -5;
                    return false;
                }
                if (!mainclass.IsNumeric(dat.Trim().Substring(dat.Length - 2, 2), "", 0, 0))
                {
                    type = -5;
                    return false;
                }
                if (type == 1)
                {
                    yy = Convert.ToInt32(dat.Trim().Substring(0, 4));
                    mm = Convert.ToInt32(dat.Trim().Substring(5, 2));
                    dd = Convert.ToInt32(dat.Trim().Substring(dat.Length - 2, 2));
                }
                else
                {
                    dd = Convert.ToInt32(dat.Trim().Substring(0, 2));
                    mm = Convert.ToInt32(dat.Trim().Substring(3, 2));
                    yy = Convert.ToInt32(dat.Trim().Substring(dat.Length - 4, 4));
                }
                bool valid = true;
                System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
                try
                {
                    pc.ToDateTime(yy, mm, dd, 0, 0, 0, 0);
                    valid = true;
                }
                catch (Exception)
                {
                    valid = false;
                }
                return valid;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing when st is 0. Otherwise it runs printfact_sp on the shared connection and
        /// then printtitle. The order matters: the finally block closes conn before printtitle
        /// opens it again, otherwise that Open would throw. printtitle gets nf as both nf and idt,
        /// ftype as typestut, and idcast, tnff2 and shashtrak read from f rather than the shashtrak
        /// argument.
        /// </summary>
        internal static void printfact(int cod, int nf, int st, int ftype, Sandough.b1 f, int fishno, int shashtrak,int r)
        {
            if (st == 0)
            {
                return;
            }
            try
            {
                conn.Open();
                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandText = "printfact_sp";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlcmd.Parameters.AddWithValue("@cod", cod);
                sqlcmd.Parameters.AddWithValue("@ftype", ftype);
                sqlcmd.Parameters.AddWithValue("@nf", nf);
                sqlcmd.Parameters.AddWithValue("@fishno", fishno);
                sqlcmd.Parameters.AddWithValue("@sh_ashtrak", shashtrak);
                sqlcmd.Parameters.AddWithValue("@r", r);
                sqlcmd.ExecuteNonQuery();              
            }
            catch (Exception ex)
            {
                addtext = "اجرای پراسیجر پرینت فاکتور اس پی";block = 453;
                Sandough.msg.ok(block,addtext);
                Sandough.run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                              ex.Message, "");
        
            }
            finally
            {                
                conn.Close();       
            }
            // Any exception from printtitle is swallowed here. That includes ones printtitle
            // doesn't catch itself, such as a null f making the member reads throw.
            try
            {
                printtitle(cod, nf, ftype, nf, f.idcast, f.tnff2, f.shashtrak, fishno);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when st is 0; otherwise it runs printfact_fishno_sp with fishno and r. Only
        /// SqlException is reported (block 454). Other exceptions propagate after finally closes
        /// the shared connection.
        /// </summary>
        internal static void printfact_fishno(int st, int fishno,int r)
        {
            if (st == 0)
            {
                return;
            }
            try
            {
                conn.Open();
                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandText = "printfact_fishno_sp";
                sqlcmd.CommandType = CommandType.StoredProcedure;               
                sqlcmd.Parameters.AddWithValue("@fishno", fishno);
                sqlcmd.Parameters.AddWithValue("@r", r);
                sqlcmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                addtext = "اجرای پراسیجر پرینت فکت فیش اس پی";
                block = 454;
                Sandough.msg.ok(block,addtext);
                Sandough.run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                              ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }

        private static void printtitle(int cod, int nf, int typestut, int idt, int idcast, float tnff2, int ashtrak,int fishno)
        {
            try
            {
                conn.Open();
                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandText = "printtitle_sp";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlcmd.Parameters.AddWithValue("@cod", cod);
                sqlcmd.Parameters.AddWithValue("@typestut", typestut);
                sqlcmd.Parameters.AddWithValue("@nf", nf);
                sqlcmd.Parameters.AddWithValue("@idt", idt);
                sqlcmd.Parameters.AddWithValue("@idcast",idcast);
                sqlcmd.Parameters.AddWithValue("@tnff2", tnff2);
                sqlcmd.Parameters.AddWithValue("@ashtrak", ashtrak);
                sqlcmd.Parameters.AddWithValue("@fishno", fishno);
                sqlcmd.Parameters.AddWithValue("@dat", DateTime.Now);
                sqlcmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                addtext = "اجرای پراسیجر پرینت تایتل اس پی";
                block = 457;
                Sandough.msg.ok(block,addtext);
                Sandough.run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                              ex.Message, "");
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Random.Next excludes its upper bound, so the result lies between 1 and 2135 inclusive.
        /// </summary>
        public static int random_poem()
        {
            try
            {
                Random rnd = new Random();
                int x = rnd.Next(1, 2136);
                return x;
                
            }
            catch (Exception ex)
            {
                addtext = "ایراد در انتخاب فال";
                block = 451;
                Sandough.msg.ok(block,addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                             ex.Message, "");
                return 0;
            }
        }
        /// <summary>
        /// Redefines view dbo.ViewName in the connected database as SELECT * from the same-named
        /// object in database main&lt;idp&gt;. Example: idp 3 and "kol" give ALTER VIEW dbo.kol AS
        /// SELECT * FROM main3.dbo.kol. The caller must pass an open connection. Errors are shown
        /// in a message box and not rethrown, so a batch of calls continues with the next name.
        /// </summary>
        private static void AlterView(int idp, string ViewName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand sqlcmd = new SqlCommand("ALTER VIEW dbo." + ViewName + " AS SELECT * FROM main" + idp.ToString().Trim() + ".dbo." + ViewName, ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
        }
        /// <summary>
        /// Same redefinition as AlterView, but the source database is works&lt;idp&gt;, e.g.
        /// works3.dbo.&lt;name&gt; for idp 3.
        /// </summary>
        private static void AlterView_works(int idp, string ViewName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand sqlcmd = new SqlCommand("ALTER VIEW dbo." + ViewName + " AS SELECT * FROM works" + idp.ToString().Trim() + ".dbo." + ViewName, ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
        }
        /// <summary>
        /// Same redefinition as AlterView, with source database ar_main&lt;idp&gt;.
        /// </summary>
        private static void AlterView_armain(int idp, string TableName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand sqlcmd = new SqlCommand("ALTER VIEW dbo." + TableName + " AS SELECT * FROM ar_main" + idp.ToString().Trim() + ".dbo." + TableName, ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
        }
       

        /// <summary>
        /// Redefines dbo.fn_&lt;tableName&gt;() as an inline table-valued function returning every
        /// row of [main&lt;idp&gt;].dbo.&lt;tableName&gt;. Example: "prc" with idp 3 makes fn_prc
        /// select from [main3].dbo.prc. Errors are shown and not rethrown.
        /// </summary>
        private static void AlterFunction(int idp, string tableName, SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand sqlcmd = new SqlCommand("ALTER FUNCTION dbo.fn_" + tableName + "() RETURNS Table AS RETURN (SELECT * from [main" + idp.ToString().Trim() + "].dbo." + tableName + ")", ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
        }

        public static void change_period(int idp)
        {
            SqlConnection ConnectionString = mainclass.ConnectionString();
            try
            {
                ConnectionString.Open();

                AlterView(idp, "anbar", ConnectionString);
                AlterView(idp, "close_sandogh", ConnectionString);
                AlterView(idp, "endfactor", ConnectionString);
                AlterView(idp, "idcasttmp", ConnectionString);
                AlterView(idp, "idcasttmp_close", ConnectionString);
                AlterView(idp, "kalagroup", ConnectionString);
                AlterView(idp, "kalagroup2", ConnectionString);
                AlterView(idp, "prctmp", ConnectionString);
                AlterView(idp, "price_masraf_list", ConnectionString);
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
                AlterView(idp, "level5", ConnectionString);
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



                // units1 is the one view here whose name differs from its source: it reads the
                // units table of main<idp>.
                SqlCommand sqlcmd = new SqlCommand("ALTER VIEW dbo.units1 AS SELECT * FROM main" + idp.ToString().Trim() + ".dbo.units", ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();

                // exception_log reads from works<idp>, unlike the main<idp> sources used above.
                sqlcmd = new SqlCommand("ALTER VIEW dbo.exception_log AS SELECT * FROM works" + idp.ToString().Trim() + ".dbo.exception_log", ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();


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

                // This function is named sanad with no fn_ prefix and no schema written in the
                // statement.
                sqlcmd = new SqlCommand("ALTER FUNCTION sanad() RETURNS Table AS RETURN (SELECT * from [main" + idp.ToString().Trim() + "].dbo.sanad)", ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();


                // AlterFunction with "lasttot" alters dbo.fn_lasttot. The statement below alters a
                // separately named function, lasttot.
                AlterFunction(idp, "lasttot", ConnectionString);

                sqlcmd = new SqlCommand("ALTER FUNCTION lasttot() RETURNS Table AS RETURN (SELECT * from [main" + idp.ToString().Trim() + "].dbo.lasttot)", ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();

                // fn_stype always reads the fixed useracount database, whatever idp is.
                sqlcmd = new SqlCommand("ALTER FUNCTION dbo.fn_stype() RETURNS Table AS RETURN ( SELECT * FROM useracount.dbo.stype)", ConnectionString);
                sqlcmd.CommandType = CommandType.Text;
                sqlcmd.ExecuteNonQuery();



                // Runs only after every redefinition above has completed without reaching the
                // outer catch; idp is passed as @uid.
                SqlCommand cmd = new SqlCommand("FrmMain_SP", ConnectionString);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", 10);
                cmd.Parameters.AddWithValue("@uid", idp);
                cmd.ExecuteNonQuery();


            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK,
               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
               MessageBoxOptions.RightAlign);
            }
            finally
            {
                // Closes the connection even when the outer catch ran.
                ConnectionString.Close();
            }
        }
        public static bool chk_cart()
        {
            DataTable dtcart = new DataTable();
            string s = null;
            s = InputBox.Show("لطفا رمز را وارد کنید");
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            try
            {
                int st;

                st = 12;
                dtcart.Clear();
                conn.Open();
                SqlCommand sqlcmd = conn.CreateCommand();
                sqlcmd.CommandText = "b1_sp";
                sqlcmd.CommandType = CommandType.StoredProcedure;
                sqlcmd.Parameters.AddWithValue("@st", Convert.ToInt32(st));
                SqlDataAdapter sqladp = new SqlDataAdapter(sqlcmd);
                sqladp.Fill(dtcart);
                // This return still runs the finally block, which closes the shared connection.
                if (dtcart.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(System.Convert.ToString("ركورد مرتبط با اي دي -- در بررسي پسورد پيدا نشد"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسي وضعيت كاربر مجاز در چاپ مجدد";
                block = 73;
                Sandough.msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                             ex.Message, "");
                return false;
            }
            finally
            {
                conn.Close();

            }
            // The comparison runs in its own try after conn is closed. A missing password column
            // throws and is reported with block 74.
            try
            {
                if (s.Trim() != dtcart.Rows[0]["password"].ToString().Trim())
                {
                    System.Windows.Forms.MessageBox.Show("شما مجوز انجام اين عمليات را نداريد");
                    return false;
                }

            }
            catch (Exception ex)
            {
                addtext = "رمز گذاري پسورد و مقايسه با پسورد كاربر 39";
                block = 74;
                Sandough.msg.ok(block, addtext);
                run_sp.set_exception_log("class(main)", "no_sp,timer1_Tick()",
                                                              ex.Message, "");
                return false;
            }
      
            return true;
        }

        public static decimal sum_factor(int idcast)
        {
            decimal s = -1;
            SqlConnection ConnectionString = new SqlConnection(mainclass.ConString);
            SqlCommand sqlcmd = new SqlCommand();

            try
            {
                sqlcmd.Connection = ConnectionString;
                sqlcmd.CommandText = "sum_factor";
                sqlcmd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcmd.Parameters.AddWithValue("@idcast", Convert.ToInt32(idcast));
                sqlcmd.Parameters.AddWithValue("@sumf", 0);
                // The output direction must be set before execution for the procedure to write
                // @sumf back.
                sqlcmd.Parameters["@sumf"].Direction = System.Data.ParameterDirection.Output;

                ConnectionString.Open();
                sqlcmd.ExecuteNonQuery();
                s = Convert.ToDecimal(sqlcmd.Parameters["@sumf"].Value.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show(("ایراد در محاسبه جمع فاکتور"));
            }
            finally
            {
                ConnectionString.Close();
            }
            return s;
        }

        public static bool chk_sum_pay(decimal mab, int fishno)
        {
            SqlConnection ConnectionString = new SqlConnection(mainclass.ConString);
            SqlCommand sqlcmd = new SqlCommand();
            DataSet myds = new DataSet();
            int st;
            int fish;
            bool ch;
            decimal sumpay;
            decimal sumfish;

            st = 7;
            fish = 0;
            ch = true;
            fish = fishno;
            try
            {
                sqlcmd.Connection = ConnectionString;
                ConnectionString.Open();
                sqlcmd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcmd.CommandText = "pay_sp";
                sqlcmd.Parameters.AddWithValue("@st", Convert.ToInt32(st));
                sqlcmd.Parameters.AddWithValue("@fishno", Convert.ToInt32(fish));

                SqlDataAdapter sqlada = new SqlDataAdapter(sqlcmd);
                sqlada.Fill(myds);
                // The values are converted through their text. A NULL column gives "", which
                // throws and is reported with block 14020.
                sumpay = Convert.ToDecimal(myds.Tables[0].Rows[0]["sumpay"].ToString());
                sumfish = Convert.ToDecimal(myds.Tables[0].Rows[0]["sumfish"].ToString());
                if ((sumpay + mab) > sumfish)
                {
                    ch = false;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                addtext = "بررسی جمع فیش" + ex.Message.ToString();
                block = 14020;
                Sandough.msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log("run_sp", "no_sp,pay_sp",
                                                              ex.Message, "7");
            }
            catch (Exception ex)
            {
                addtext = "بررسی جمع فیش" + ex.Message.ToString();
                block = 14020;
                Sandough.msg.ok(block, addtext);
                Sandough.run_sp.set_exception_log("run_sp", "no_sp,pay_sp",
                                                              ex.Message, "");
            }
            finally
            {
                ConnectionString.Close();
            }
            return ch;
        }



    }

}
