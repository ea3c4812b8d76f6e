/*
 * Static helpers shared across the application: they read connection strings from the config file,
 * build SqlConnections, run raw SQL text or stored procedures, check rows in the Permis table,
 * format numbers, and convert between Persian (Shamsi) and Gregorian dates. Most database and
 * config helpers catch every exception and do not rethrow. They pass a message text through the
 * shared addtext and block fields to msg.ok, log the error through run_sp.set_exception_log, and
 * return "", an empty table, null or false. Callers must therefore check what comes back.
 * ConString is the connection string behind almost every query here, and cup2 alone reads
 * ConString2.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
namespace Sandough
{
    class mainclass
    {
        /// <summary>
        /// Message text handed to msg.ok by the catch blocks. Each catch assigns it immediately
        /// before the call, so its earlier value never matters.
        /// </summary>
        private static string addtext = "";
        /// <summary>
        /// Set to 20 together with addtext in every catch block, and passed to msg.ok as its first
        /// argument.
        /// </summary>
        private static int block = 0;

        #region constrnig server
        /// <summary>
        /// Unlike ConString, this has no try block. If the "constringserver" entry is missing, the
        /// ConnectionStrings lookup returns null and the call throws NullReferenceException
        /// straight to the caller.
        /// </summary>
        static public string constringserver()
        {
            String constr;
            constr = ConfigurationManager.ConnectionStrings["Sandough.Properties.Settings.constringserver"].ConnectionString;
            return constr;
        }
        #endregion
        #region string conection
        /// <summary>
        /// Returns the user1ConnectionString entry from the config file. If reading it fails, the
        /// error is reported and logged and "" is returned. A SqlConnection built from "" can still
        /// be constructed, and the failure only shows up later when Open is called.
        /// </summary>
        static public string ConString
        {
            get
            { try{
                string constr;
                constr = ConfigurationManager.ConnectionStrings["Sandough.Properties.Settings.user1ConnectionString"].ConnectionString;
                return constr;
            }
            catch (Exception ex)
            {addtext = "خواندن اطلاعات اتصال به سرور از فایل کانفیگ"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return "";

            }
            }
        }
        /// <summary>
        /// Same pattern as ConString, but reads the user1ConnectionString2 entry. In this class
        /// only cup2 connects with it, for the users table.
        /// </summary>
        static public string ConString2
        {
            get
            {
                try
                {
                    string constr;
                    constr = ConfigurationManager.ConnectionStrings["Sandough.Properties.Settings.user1ConnectionString2"].ConnectionString;
                    return constr;
                }
                catch (Exception ex)
                {
                    addtext = "خواندن اطلاعات اتصال به سرور از فایل کانفیگ"; block = 20;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                    return "";

                }
            }
        }
        // used connections
        static public SqlConnection ConnectionString()
        {
           
            // Returns a new, unopened SqlConnection for the user1ConnectionString entry, and the
            // caller owns it. On failure it returns a SqlConnection with no connection string,
            // which throws when it is opened.
            try
            {
                string varconnection;
                varconnection = ConfigurationManager.ConnectionStrings["Sandough.Properties.Settings.user1ConnectionString"].ConnectionString;
                SqlConnection SqlConnection = new SqlConnection(varconnection);

                return SqlConnection;
            }
            catch (Exception ex)
            {
               

                SqlConnection scon = new SqlConnection();
                  addtext = "خواندن اطلاعات اتصال به سرور از فایل کانفیگ وتشکیل کانکشت استرینگ"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return scon;
            }
        }
        #endregion
        #region cut_per-حذف اعشار
        /// <summary>
        /// Removes trailing zeros from the fractional part, and removes the dot too when nothing is
        /// left after it. Text without a dot is untouched. For example "12.500" becomes "12.5" and
        /// "1200" stays "1200". A null argument makes Trim throw, so the catch reports it and
        /// returns null.
        /// </summary>
        public static string cut_per(string str1)
        {
            try
            {
                string str = str1.Trim();
                int k = 0;
                // Empty text would make Substring(0, 1) below throw, so empty and a lone "." are
                // returned as they are.
                if ((str == "") || (str == "."))
                    return str;

                // A leading dot is cut off here and added back at the end. This means ".50" has no
                // dot left when the search below runs, so the loop is skipped and ".50" comes back
                // unchanged.
                if (str.Substring(0, 1) == ".")
                {
                    str = str.Substring(1, str.Length - 1);
                    k = 1;
                }
                // The loop trims one character at a time from the right. It stops at the first
                // non-zero digit, or at the dot, which is dropped. For example "7.00" goes to
                // "7.0", then "7.", then "7".
                if (str.IndexOf(".") != -1)
                    while (true)
                    {
                        if (str.Substring(str.Length - 1, 1) == ".")
                        {
                            str = str.Substring(0, str.Length - 1);
                            break;
                        }
                        if (str.Substring(str.Length - 1, 1) != "0")
                            break;
                        str = str.Substring(0, str.Length - 1);
                    }
                if (k >= 1)
                {
                    str = "." + str;
                }
                return str;
            }
            catch (Exception ex)
            {
                addtext = "حذف اعشار"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return str1;

            }
        }
        /// <summary>
        /// Trims zeros exactly as cut_per does, then rounds up to one decimal place. For example
        /// "2.341" becomes 23.41 × 10, the ceiling is 24, and dividing by 10 gives "2.4".
        /// </summary>
        public static string cut_per_2(string str1)
        {
            try
            {
                string str = str1.Trim();
                int k = 0;
                if ((str == "") || (str == "."))
                    return str;

                if (str.Substring(0, 1) == ".")
                {
                    str = str.Substring(1, str.Length - 1);
                    k = 1;
                }
                if (str.IndexOf(".") != -1)
                    while (true)
                    {
                        if (str.Substring(str.Length - 1, 1) == ".")
                        {
                            str = str.Substring(0, str.Length - 1);
                            break;
                        }
                        if (str.Substring(str.Length - 1, 1) != "0")
                            break;
                        str = str.Substring(0, str.Length - 1);
                    }

                // Parsing uses the current culture. Text that is not a number throws here, and the
                // catch returns the original, untrimmed input.
                decimal d = Convert.ToDecimal(str);
                // Math.Ceiling rounds toward positive infinity, so negatives move toward zero. For
                // example -2.34 becomes -23.4, the ceiling is -23, and the result is -2.3.
                d = Math.Ceiling(d * 10) / 10;

                str = d.ToString();

                // When the input had a leading dot, the digits after it were parsed as a whole
                // number, so rounding leaves them unchanged. For example ".257" gives 257 and
                // comes back as ".257".
                if (k >= 1)
                {
                    str = "." + str;
                }
                return str;
            }
            catch (Exception ex)
            {
                addtext = "حذف اعشار2"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return str1;

            }
        }
        #endregion
        #region num_format
        /// <summary>
        /// Puts thousands separators into a whole number. Existing commas are removed first, so
        /// "1,234567" and "1234567" both become "1,234,567". There is no try block, so a null
        /// argument throws at the first Replace.
        /// </summary>
        static public string num_format(string b)
        {
            string a = b;
            

            b = b.Replace(",", "");
            // IsNumeric is called with ShowPayam 0, so no message box appears. Text that cannot be
            // parsed, including "", is returned exactly as passed in.
            if (!IsNumeric(b, "", 0, 0))
                return a;
            // A value with a nonzero fractional part, such as "12.5", is returned exactly as
            // passed in.
            if (Math.Floor(Convert.ToDecimal(b)) != Convert.ToDecimal(b))
                return a;
            // Passing false to CultureInfo ignores user overrides. A newly constructed culture is
            // writable, so its NumberFormat can be changed on the next two lines.
            NumberFormatInfo nfi = (new CultureInfo("en-US", false)).NumberFormat;
            nfi.NumberDecimalDigits = 0;
            nfi.NumberGroupSeparator = ",";
            b = b.Replace(",", "");
            if (b == "") return b;
            // With NumberDecimalDigits set to 0, the "N" format prints only grouped integer
            // digits.
            b = Convert.ToInt64(b).ToString("N", nfi);
            
            return b;
        }
        #endregion
        #region ToSmalMiladiDate
        /// <summary>
        /// Returns null when main.isdatep rejects the text returned by main.machdate, and also on
        /// any exception, including an invalid Persian day.
        /// </summary>
        public static string ToSmalMiladiDate(string dat)
        {
            try
            {
                int pyear = 0;
                int pmotnh = 0;
                int pdate = 0;
                dat = (string)main.machdate(dat);
                if (main.isdatep(dat))
                {
                    // Assumes a "yyyy?mm?dd" layout. The year comes from characters 0–3 and the
                    // month from 5–6. The day is taken from the last two characters of the
                    // untrimmed string.
                    pyear = Convert.ToInt32(dat.Trim().Substring(0, 4));
                    pmotnh = Convert.ToInt32(dat.Trim().Substring(5, 2));
                    pdate = Convert.ToInt32(dat.Trim().Substring(dat.Length - 2, 2));

                    // PersianCalendar.ToDateTime returns the Gregorian DateTime. ToShortDateString
                    // then formats it in the current culture, so the output text depends on the
                    // machine's settings.
                    PersianCalendar DateTimeConvert = new PersianCalendar();
                    string ConvertMyDateTime = DateTimeConvert.ToDateTime(pyear, pmotnh, pdate,
                        0, 0, 0, 0).ToShortDateString();

                    return ConvertMyDateTime;

                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                return null;
            }
        }


        #endregion
        #region ConnectionString2
        /// <summary>
        /// getting Usernam from User Account Program
        /// </summary>
        /// <returns></returns>
        static public SqlConnection ConnectionString2()
        {
            // Despite its name, this reads the same user1ConnectionString entry as
            // ConnectionString, not the entry behind ConString2. It returns an unopened
            // connection, and on failure an empty one.
            try
            {
                string varconnection;
                varconnection = ConfigurationManager.ConnectionStrings["Sandough.Properties.Settings.user1ConnectionString"].ConnectionString;
                SqlConnection SqlConnection = new SqlConnection(varconnection);

                return SqlConnection;
            }
            catch (Exception ex)
            {
                addtext = "خواندن اطلاعات از فایل کانفیگ وتشکیل اتصال به یوزر اکونت"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                SqlConnection scon = new SqlConnection();
                return scon;
            }
        }
        #endregion
        #region get_hour
        public static string get_hour()
        {
            try
            {
                string H;
                // The parts are not zero-padded. For example 9:05:03 is returned as "9:5:3".
                H = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
                return H;
            }
            catch (Exception ex)
            {
                addtext = "خواندن ساعت "; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return "";
            }
        }
        #endregion
        #region Get_Title
        /// <summary>
        /// send title report
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable Get_title()
        {
            try
            {
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                // afterwards, so nothing here calls Open.
                SqlCommand sqlCommand = new SqlCommand("Select title1,title2 from report_title", new SqlConnection(ConString));
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                System.Data.DataTable dt = new System.Data.DataTable();
                sqlDataAdapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
            
                addtext = "خواندن اطلاعات سر برگ"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                // On failure the table has no columns, so a caller that reads title1 or title2
                // must check the row count first.
                System.Data.DataTable dt = new System.Data.DataTable();
                  

                return dt;

            }
        }
        #endregion
        #region page_size
        /// <summary>
        /// size array.
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable page_size()
        {
            try
            {
                // Reads every column of localmatch. On failure it reports the error and returns an
                // empty table with no columns.
                SqlCommand sqlCommand = new SqlCommand("Select * from localmatch", new SqlConnection(ConString));
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                System.Data.DataTable dt = new System.Data.DataTable();
                sqlDataAdapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
               

                addtext = "خواندن اطلاعات لوکال مچ جهت مشخص کردن اندازه کاغذ"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                System.Data.DataTable dt = new System.Data.DataTable();
              


                return dt;
            }
        }
        #endregion
        #region cup
        /// <summary>
        /// szsnjam bazresi form
        /// </summary>
        /// <param name="formnumber"></param>
        /// <returns></returns>
        public static bool cup(int formnumber)
        {
            // Returns true only when the current user from rpti.curuserid_main has zero Permis
            // rows with this mainpermid. If the user has one or more such rows, or on any error,
            // it returns false.
            bool result = false;
            try
            {
                int userid = rpti.curuserid_main();
                // If selsql fails it returns null. ds.Tables then throws, the catch below handles
                // it, and the method returns false.
                DataSet ds =
                    mainclass.selsql(" select count(id) as c from dbo.Permis where userid=" +
                    userid.ToString() + " and mainpermid=" + formnumber.ToString());
                // A successful COUNT query always returns exactly one row, so this guard only
                // matters if the table comes back empty.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["c"]) == 0)
                        result = true;
                    else
                        result = false;
                }
                return result;
            }
            catch (Exception ex)
            {
                addtext = "خواندن کاپ"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return false;
            }
        }
        #endregion
        #region cup2
        /// <summary>
        /// szsnjam bazresi form
        /// </summary>
        /// <returns></returns>
        public static bool cup2(string usernam, string userpass, int id)
        {
            // Checks a user name and password against the users table, then counts Permis rows for
            // that user's id with mainpermid equal to id. Returns true only when the credentials
            // match and that count is 0. Returns false in every other case.
            SqlConnection scon = new SqlConnection(mainclass.ConString2);
            DataTable dt = new DataTable();
            // These two calls are outside the try block, so any exception they throw goes to the
            // caller.
            rpti.userset();
            int userid = rpti.curuserid_main();
            try
            {
                // The connection is opened once and shared by all three commands. The finally
                // block closes it on every return path, including the early returns.
                scon.Open();

                string sB = "select count(id)as c from users where nam=@nam";
                SqlCommand sc = scon.CreateCommand();
                sc.CommandText = sB;
                sc.CommandType = CommandType.Text;
                sc.Parameters.AddWithValue("@nam", usernam ?? "");
                SqlDataAdapter sa = new SqlDataAdapter(sc);
                // Fill adds the "c" column, which holds the count of users with this name.
                sa.Fill(dt);
                
                // چنانچه نام کاربری وجود نداشت
                if (Convert.ToInt32(dt.Rows[0]["c"]) == 0)
                    return false;

                //چنانچه نام کاربری وجود داشت

                sB = "select id,password from users where nam=@nam";
                // The name is sent as a parameter. A null name is replaced by "" in both queries.
                SqlCommand sc1 = scon.CreateCommand();
                sc1.CommandText = sB;
                sc1.CommandType = CommandType.Text;
                sc1.Parameters.AddWithValue("@nam", usernam ?? "");
                // Clear removes only the rows, so the "c" column stays and the next Fill adds the
                // id and password columns beside it.
                dt.Clear();
                SqlDataAdapter sa1 = new SqlDataAdapter(sc1);
                // Only the first matching row is checked. Its stored password is trimmed and
                // compared with Security.Hash of the trimmed typed password, so surrounding spaces
                // in the typed password make no difference. A null password throws, which ends in
                // the catch block and a false result.
                sa1.Fill(dt);

                // چنانچه نام کاربری با رمز عبور همخوانی نداشت
                if (dt.Rows[0]["password"].ToString().Trim() != Security.Hash(userpass.Trim()))
                    return false;

                //چنانچه نام کاربری و رمز عبور صحیح بود

                int userdi = Convert.ToInt32 (dt.Rows[0]["id"]);

                // Both ids are ints written straight into the SQL text. This query does not use
                // parameters.
                sB = "select count(id) as c from dbo.Permis where userid=" +userdi.ToString() +"and mainpermid="+id.ToString();
                SqlCommand sc2 = scon.CreateCommand();
                sc2.CommandText = sB;
                sc2.CommandType = CommandType.Text;
                SqlDataAdapter sa2 = new SqlDataAdapter(sc2);
                // The table now has columns c, id and password, and this Fill writes the new count
                // into the existing "c" column.
                dt.Clear();
                sa2.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    if (Convert.ToInt32(dt.Rows[0]["c"]) == 0)
                        return true;
                    else
                        return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                addtext = "خواندن کاپ دو"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                return false;
            }
            finally
            {
                scon.Close();
            }
        }
        #endregion
        #region runsql
        /// <summary>
        /// اجرای مستقیم دستورات اس کیو ال
        /// </summary>
        /// <param name="sqltext"></param>
        public static bool runsql(string sqltext)
        {
            // Runs a non-query SQL text on a new connection from ConString, and the using block
            // disposes that connection. Returns true on success and false on any error.
            try
            {
                using (SqlConnection SqlConnection =
                    new SqlConnection(mainclass.ConString))
                {
                    SqlCommand SqlCommand = new SqlCommand();
                    SqlCommand.Connection = SqlConnection;
                    SqlCommand.CommandType = CommandType.Text;
                    SqlConnection.Open();
                    SqlCommand.CommandText = sqltext;
                    SqlCommand.ExecuteNonQuery();
                    return true;
                }
            }
            catch (SqlException ex)
            {
                // For database errors the text is shown in a right-aligned message box and then
                // logged. Any other exception is only logged.
                MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                run_sp.set_exception_log("run_sp(class)", "del_bank", ex.Message, "0");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("run_sp(class)", "no_sp,runsql()", ex.Message, "");


            }
            return false;
        }
        /// <summary>
        /// Runs the text on the caller's connection through Fill and discards the result. Fill
        /// opens the connection if it is closed and restores its state afterwards. Any exception
        /// returns false and nothing is reported or logged.
        /// </summary>
        public static bool runsql(string sqltext,SqlConnection ConnectionString)
        {
            try
            {
                SqlCommand SqlCommand = new SqlCommand(sqltext, ConnectionString);
                SqlCommand.CommandType = CommandType.Text;

                SqlDataAdapter SqlDataAdapter = new SqlDataAdapter(SqlCommand);
                DataSet DataSet = new DataSet();
                DataSet.Clear();
                SqlDataAdapter.Fill(DataSet);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        #endregion
        #region selsql
        /// <summary>
        /// اجرای مستقیم دستورات اس کیو ال
        /// </summary>
        /// <param name="sqltext"></param>
        public static DataSet selsql(string sqltext)
        {
            // Runs SQL text on its own connection from ConString and returns all of its result
            // sets. On failure it reports and logs the error and returns null, so callers must
            // check for null before reading Tables.
            SqlConnection SqlConnection = new SqlConnection(mainclass.ConString);
            try
            {
                SqlConnection.Open();
                SqlCommand SqlCommand = new SqlCommand();
                SqlCommand.Connection = SqlConnection;
                SqlCommand.CommandText = sqltext;
                // CommandTimeout is in seconds, so this is about 23 days, which in practice means
                // no timeout.
                SqlCommand.CommandTimeout = 2000000;
                SqlCommand.CommandType = CommandType.Text;

                SqlDataAdapter SqlDataAdapter = new SqlDataAdapter(SqlCommand);
                DataSet DataSet = new DataSet();
                DataSet.Clear();
                SqlDataAdapter.Fill(DataSet);

                return DataSet;
            }
            catch (Exception ex)
            {
                addtext = "اجرای مستقیم دستورات اس کیو ال"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                DataSet DataSet = new DataSet();

                return null;
              
            }
            finally
            {
                // Runs on every path, including after the DataSet has been returned.
                SqlConnection.Close();

            }
        }
        /// <summary>
        /// Uses the caller's connection with the default command timeout. Fill opens and closes
        /// that connection as needed. On failure it reports the error and returns null.
        /// </summary>
        public static DataSet selsql(string sqltext,SqlConnection ConnectionString)
        {
            try
            {
                
                SqlCommand SqlCommand = new SqlCommand(sqltext, ConnectionString);
                  
                SqlCommand.CommandType = CommandType.Text;

                SqlDataAdapter SqlDataAdapter = new SqlDataAdapter(SqlCommand);
                DataSet DataSet = new DataSet();
                DataSet.Clear();
                SqlDataAdapter.Fill(DataSet);

                return DataSet;
            }
            catch (Exception ex)
            {
                addtext = "اجرای مستقیم دستورات اس کیو ال"; block = 20;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(mainclass)", "no_sp,timer1_Tick()", ex.Message, "");

                DataSet DataSet = new DataSet();

                return null;
            }

        }
        #endregion
        #region ToMiladiDate1
        /// <summary>
        /// Parses the date the same way as ToSmalMiladiDate, but returns the Gregorian date at
        /// midnight. Invalid input or any exception returns DateTime.Now including the current
        /// time, so a caller cannot tell a failure from a real value by the date alone.
        /// </summary>
        public static DateTime ToMiladiDate1(string dat)
        {
            try
            {
                int pyear = 0;
                int pmotnh = 0;
                int pdate = 0;
                dat = (string)main.machdate(dat);
                if (main.isdatep(dat))
                {
                    pyear = Convert.ToInt32(dat.Trim().Substring(0, 4));
                    pmotnh = Convert.ToInt32(dat.Trim().Substring(5, 2));
                    pdate = Convert.ToInt32(dat.Trim().Substring(dat.Length - 2, 2));

                    PersianCalendar DateTimeConvert = new PersianCalendar();
                    DateTime ConvertMyDateTime = DateTimeConvert.ToDateTime(pyear, pmotnh, pdate,
                        0, 0, 0, 0).Date;

                    return ConvertMyDateTime;
                }
                else
                    return DateTime.Now;
            }
            catch (Exception ex)
            {
                return DateTime.Now;
            }
        }
        #endregion

        #region search
        /// <summary>
        /// Calls the stored procedure castq with the search text. Any failure returns an empty
        /// DataSet with no tables and no report, so callers must check Tables.Count.
        /// </summary>
        public static DataSet search(string search_str)
        {
            SqlConnection SqlConnection = new SqlConnection(mainclass.ConString);
            try
            {
                
                try
                {
                    // The connection is never opened explicitly. Fill opens and closes it, and the
                    // finally block closes it again.
                    SqlCommand SqlCommand = SqlConnection.CreateCommand();
                    SqlCommand.CommandType = CommandType.StoredProcedure;
                    SqlCommand.CommandText = "castq";


                    SqlCommand.Parameters.AddWithValue("@sstr", search_str);

                    SqlDataAdapter SqlDataAdapter = new SqlDataAdapter(SqlCommand);
                    DataSet DataSet = new DataSet();
                    DataSet.Clear();
                    SqlDataAdapter.Fill(DataSet);

                    return DataSet;
                }
                catch (Exception ex)
                {
                    DataSet DataSet = new DataSet();
                    return DataSet;
                }
            }
            finally
            {
                SqlConnection.Close();
            }
        }
        #endregion
        #region Nz
        /// <summary>
        /// اگر مقدار صحیحی در ورودی نبود
        /// مقدار جدید بر گردانده می شود
        /// </summary>
        /// <param name="value"></param>
        /// <param name="retvalue"></param>
        /// <returns></returns>
        public static string Nz(string value, string retvalue)
        {
            // Returns retvalue when value is blank or only spaces. A null value makes Trim throw
            // before the null test runs, and the catch still returns retvalue.
            try
            {

                if (value.Trim() == "" || value == null)
                    return retvalue;
                else
                    return value;
            }
            catch (Exception ex)
            {
                return retvalue;
            }
        }
        #endregion
        #region IsNumeric
        /// <summary>
        /// بررسی عدد بودن مقدار 
        /// اگر عدد باشد صحیح می گردد
        /// چنانچه عدد نباشد مقدار غلط بر گردانده می شود و تمام عملیات متوقف می گردد
        /// اگر یک متن مقدار پشت عدد در نظر گرفته شده باشد نشان داده می شود
        /// </summary>
        /// <param name="value"></param>
        /// <param name="Payam"></param>
        /// <returns></returns>
        public static bool IsNumeric(string value, string Payam, int ShowPayam, int downzero)
        {
            // Parses value as a decimal in the current culture. When downzero is 1, negatives are
            // rejected as well. The Payam message appears only for text that fails to parse, not
            // when a negative is rejected. A null string converts to 0, so it counts as numeric.
            try
            {
                decimal i = Convert.ToDecimal(value);
                if (downzero == 1)
                    if (i < 0)
                        return false;
                return true;
            }
            catch (Exception ex)
            {
                if (ShowPayam == 1)
                    MessageBox.Show(Payam);
                return false;
            }
        }
        #endregion
        #region uch
        /// <summary>
        /// از رشته چپی نقاط و فاصله حذف می گردد
        /// </summary>
        /// <param name="nam"></param>
        /// <returns></returns>
        public static string uch(string nam)
        {

            // Builds a comparison key from the text. Every "آ" becomes "ا", all spaces are removed
            // (including inner ones), and each character is uppercased. For example " a b "
            // becomes "AB". A null argument throws at nam.Length.
            string ch;
            string val = "";
            if (nam.Length > 0)
            {
                nam = nam.Trim();
                for (int i = 0; i <= nam.Length - 1; i++)
                {
                    ch = Convert.ToString(nam[i]);
                    if (ch == "آ")
                        ch = "ا";
                    if (ch != " " && ch != null)
                        val += ch.ToUpper();
                }
                return val;
            }
            else
                return val;
        }
        #endregion

        #region CheckIsIntValue
        /// <summary>
        /// چک می کند که آیا مقدار وارد شده عدد صحیحی میباشد یاخیر
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsIntValue(System.Windows.Forms.Control Evry, string Payam, int ShowPayam)
        {
            // Empty text, non-digit text, and values outside the Int32 range all throw inside
            // Convert.ToInt32 and return false. The optional message is shown in those cases.
            try
            {
                Convert.ToInt32(Evry.Text);
                return true;
            }
            catch (Exception ex)
            {
                if (ShowPayam == 1)
                    MessageBox.Show(Payam);
                return false;
            }
        }

        #endregion
        #region farsi
        //در این تابع اومدیم زبان را بومی کردیم و سپس آنرا فارسی انتخاب کردیم
        //نوشتار های تایپی که کاربر وارد میکند بصورت فارسی و راستچین می باشد
        //مثلا باید مثلا برای تایپ کردن یک کد همیشه باید زبان را تغییر داد ولی با این تابع آنرا اصلاح کردیم
        public static void farsiLanguage()
        {
            // Looks up the installed input language for the culture with identifier 1065 and makes
            // it the current input language for the application.
            CultureInfo cInfo = new CultureInfo(1065, false);//بومی کردن زبان
            InputLanguage IL = InputLanguage.CurrentInputLanguage;
            IL = InputLanguage.FromCulture(cInfo);
            InputLanguage.CurrentInputLanguage = IL;
        }
        #endregion

        #region ShamsiDateNow
        /// <summary>
        /// Builds the current Persian date as year/month/day. Month and day are zero-padded, so
        /// month 3 and day 7 end in "/03/07".
        /// </summary>
        public static string ShamsiDateNow()
        {
            String Shamsi;
            string Mah = "";
            int mahi = 0;
            PersianCalendar Current_Date = new PersianCalendar();
            Shamsi = Current_Date.GetYear(DateTime.Now) + "/";
            mahi = Current_Date.GetMonth(DateTime.Now);
            if (mahi < 10)
            {
                Mah = "0" + Current_Date.GetMonth(DateTime.Now).ToString() + "/";
                Shamsi = Shamsi + Mah;
            }
            else
                Shamsi = Shamsi + Current_Date.GetMonth(DateTime.Now) + "/";
            mahi = Current_Date.GetDayOfMonth(DateTime.Now);
            Mah = "";
            if (mahi < 10)
            {
                Mah = Mah + "0" + Current_Date.GetDayOfMonth(DateTime.Now).ToString();
                Shamsi = Shamsi + Mah;
            }
            else
                Shamsi = Shamsi + Current_Date.GetDayOfMonth(DateTime.Now);
            return Shamsi;


        }
        #endregion
        #region ToShamsiDate
        /// <summary>
        /// Unlike ShamsiDateNow, month and day are not padded, so month 3 and day 7 end in "/3/7".
        /// Strings from the two methods do not compare equal for the same date.
        /// </summary>
        public static string ToShamsiDate(System.Windows.Forms.DateTimePicker dat)
        {
            PersianCalendar oPC = new PersianCalendar();
            String Shamsi;
            Shamsi = oPC.GetYear(dat.Value) + "/";
            Shamsi = Shamsi + oPC.GetMonth(dat.Value) + "/";
            Shamsi = Shamsi + oPC.GetDayOfMonth(dat.Value);
            return Shamsi;
        }

        /// <summary>
        /// Same unpadded year/month/day format as the DateTimePicker overload, taken from the given
        /// DateTime.
        /// </summary>
        public static string ToShamsiDate(DateTime dat)
        {
            PersianCalendar oPC = new PersianCalendar();
            String Shamsi;
            Shamsi = oPC.GetYear(dat) + "/";
            Shamsi = Shamsi + oPC.GetMonth(dat) + "/";
            Shamsi = Shamsi + oPC.GetDayOfMonth(dat);
            return Shamsi;
        }
        /// <summary>
        /// Parses the text with Convert.ToDateTime in the current culture. There is no try block,
        /// so null becomes DateTime.MinValue and unparsable text throws to the caller.
        /// </summary>
        public static string ToShamsiDate(string dat)
        {
            PersianCalendar oPC = new PersianCalendar();
            String Shamsi;
            DateTime datt = Convert.ToDateTime(dat);
            Shamsi = oPC.GetYear(datt) + "/";
            Shamsi = Shamsi + oPC.GetMonth(datt) + "/";
            Shamsi = Shamsi + oPC.GetDayOfMonth(datt);
            return Shamsi;
        }
        #endregion
       
        #region  chpriceupdate_sp
        public static bool chpriceupdate_sp(
            int id
, string nam
, decimal price
, decimal price1
, decimal price2
, string unit
, string unit2
, decimal hightprice
, decimal lowprice
, string barcod
, int minnumb
                , string unam
            )
        {
            // Calls the chpriceupdate_sp stored procedure with the twelve values passed in.
            // Returns true once it has executed.
            SqlConnection scon = new SqlConnection(mainclass.ConString);

            try
            {
                scon.Open();
                SqlCommand cmd = scon.CreateCommand();
                cmd.CommandText = "chpriceupdate_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@nam", nam);
                cmd.Parameters.AddWithValue("@price", price);
                cmd.Parameters.AddWithValue("@price1", price1);
                cmd.Parameters.AddWithValue("@price2", price2);
                cmd.Parameters.AddWithValue("@unit", unit);
                cmd.Parameters.AddWithValue("@unit2", unit2);
                cmd.Parameters.AddWithValue("@hightprice", hightprice);
                cmd.Parameters.AddWithValue("@lowprice", lowprice);
                cmd.Parameters.AddWithValue("@barcod", barcod);
                cmd.Parameters.AddWithValue("@minnumb", minnumb);
                cmd.Parameters.AddWithValue("@unam", unam);
                
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught: it shows the full exception text and returns false.
                // Other exceptions reach the caller after the finally block closes the connection.
                MessageBox.Show(Convert.ToString(ex));
                return false;
            }
            finally
            {
                scon.Close();
            }
        }
        #endregion
        #region thzif_rb
        internal static void chpriceins_sp(
              int id
, string nam
, decimal price
, decimal price1
, decimal price2
, string unit
, string unit2
, decimal hightprice
, decimal lowprice
, string barcod
, long minnumb
                , string unam,int mainid,int box,int gid,double per_av,double per_ma,int gid2
            )
        {
            // Calls the chpriceins_sp stored procedure with eighteen parameters. The method
            // returns nothing, so a caller cannot tell success from a database error. That error
            // is only shown in a message box.
            SqlConnection scon = new SqlConnection(mainclass.ConString);

            try
            {
                scon.Open();
                SqlCommand cmd = scon.CreateCommand();
                cmd.CommandText = "chpriceins_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@mainid", mainid);
                cmd.Parameters.AddWithValue("@nam", nam);
                cmd.Parameters.AddWithValue("@price", price);
                cmd.Parameters.AddWithValue("@price1", price1);
                cmd.Parameters.AddWithValue("@price2", price2);
                cmd.Parameters.AddWithValue("@unit", unit);
                cmd.Parameters.AddWithValue("@unit2", unit2);
                cmd.Parameters.AddWithValue("@hightprice", hightprice);
                cmd.Parameters.AddWithValue("@lowprice", lowprice);
                cmd.Parameters.AddWithValue("@barcod", barcod);
                cmd.Parameters.AddWithValue("@minnumb", minnumb);
                cmd.Parameters.AddWithValue("@unam", unam);
                cmd.Parameters.AddWithValue("@box", box);
                cmd.Parameters.AddWithValue("@gid", gid);
                cmd.Parameters.AddWithValue("@gid2", gid2);
                cmd.Parameters.AddWithValue("@per_av", per_av);
                cmd.Parameters.AddWithValue("@per_ma", per_ma);
               

                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                scon.Close();
            }
        }
        #endregion
    }
}
