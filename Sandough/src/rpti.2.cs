/*
 * Loads the program's settings from the userset_sp stored procedure into static fields of
 * globalvariables, and writes two of those settings back through the same procedure. It also reads
 * the current user's id and name, inserts a new product through add_new_prc, fetches report
 * settings from setreport_sp and reads an install path from the registry. rpti_sp, curuserid_main,
 * curusernam_main, pertakh and chk_price share one static connection and one static DataSet. Each
 * of them opens and closes that connection within a single call, so their calls must not overlap.
 * userset is meant to run once: it returns at once when globalvariables.chkerror is already 10,
 * and it sets that value at its end.
 */
using Sandough;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough
{
    class rpti
    {
        /// <summary>
        /// Shared by the static methods and built once from mainclass.ConString when the type is
        /// first used. Opening it while it is already open throws, and the methods that open it
        /// catch only SqlException.
        /// </summary>
        static SqlConnection conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// Shared result buffer: rpti_sp hands this same object back to userset, and curuserid_main
        /// and curusernam_main clear and refill it.
        /// </summary>
        static DataSet q = new DataSet();
        static int st = 0;
        /// <summary>
        /// addtext and block hold the arguments passed to msg.ok when a write fails; each failing
        /// call overwrites them.
        /// </summary>
        static string addtext = "";
        static int block = 0;

        
        public rpti()
        { }
        /// <summary>
        /// Returns whatever run_sp.fn_prctmp gives for idcast; the DataTable built first is
        /// discarded.
        /// </summary>
        public DataTable Addtoprctmp(long idcast)
        {
            DataTable dt = new DataTable();
            dt= run_sp.fn_prctmp(idcast);
            
            return dt;
        }
        //__________________________________________________________
        private static DataSet rpti_sp() 
        {
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "userset_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Clearing before Fill keeps rows from an earlier call out of the result, because
                // q is reused.
                q.Clear();
                da.Fill(q);
                return q;
            }
            catch (SqlException)
            {
                // After a SQL error q is replaced with an empty DataSet, so later q.Clear() calls
                // in the other methods still work; the caller gets null.
                q = new DataSet();
                return null;
            }
            finally 
            {
                // Runs on success and on error, so the shared connection is closed before the next
                // method opens it. Exceptions other than SqlException pass on to the caller after
                // this.
                conn.Close();
            }
            
        }
        //________________________________________________________________________________________
        public static void userset()
        {
            // A value of 10 means settings were already loaded, so a second call does no database
            // work.
            if (globalvariables.chkerror == 10)
                return;

            DataSet ds = new DataSet();
            // ds is the shared q itself, not a copy, so tables 0 and 2 must be read before
            // curusernam_main and curuserid_main clear and refill q further down.
            ds = rpti_sp();


            try
            {
                // Only the first row of the first result table is used. Each Convert throws on a
                // DBNull or missing column, and the catch below then shows the message and skips
                // the rest of this block.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    globalvariables.per_takh_foroush = Convert.ToBoolean(ds.Tables[0].Rows[0]["per_takh_foroush"]);
                    globalvariables.nag_foroosh = Convert.ToBoolean(ds.Tables[0].Rows[0]["nagative_forosh"]);
                    globalvariables.dou_print = Convert.ToBoolean(ds.Tables[0].Rows[0]["double_print"]);
                    globalvariables.chk_tot = Convert.ToBoolean(ds.Tables[0].Rows[0]["chk_tot"]);
                    globalvariables.chk_numbprc_evreday = Convert.ToBoolean(ds.Tables[0].Rows[0]["chk_numbprc_evreday"]);
                    globalvariables.use_chksereal = Convert.ToBoolean(ds.Tables[0].Rows[0]["use_chksereal"]);
                    globalvariables.bed_forosh = Convert.ToBoolean(ds.Tables[0].Rows[0]["bed_forosh"]);

                    globalvariables.apply_takhfif = Convert.ToDecimal(ds.Tables[0].Rows[0]["apply_takhfif"]);
                    globalvariables.av_ma = Convert.ToDecimal(ds.Tables[0].Rows[0]["av_ma"]);
                    globalvariables.del_kala = Convert.ToInt32(ds.Tables[0].Rows[0]["del_kala"]);
                    globalvariables.numb_sandogh = 21;
                    globalvariables.pay_sabt_type = Convert.ToBoolean(ds.Tables[0].Rows[0]["gfs47"]);
                }
                else
                {
                    // The message names the missing settings row. Application.Exit does not stop
                    // this method, so the code below still runs before the program closes.
                    MessageBox.Show("ركرود تنظيمات وجود ندارد");
                    Application.Exit();
                }

            }
            catch (Exception ex)
            {
                // The error is shown and execution goes on, so the user lookups, the cup values
                // and the chkerror flag are still set.
                MessageBox.Show(ex.Message);
            }

            // A failure of userset_sp (ds is null) or a result set with fewer than three tables
            // leaves these globals as they are.
            if (ds != null && ds.Tables.Count > 2 && ds.Tables[2].Rows.Count > 0)
            {
                // chk_kol, chk_price and the other integer settings here come from the third
                // result table. chk_price is the same value that the chk_price method later sets
                // to 1 or 0.
                globalvariables.changesize = Convert.ToBoolean(ds.Tables[2].Rows[0]["changesize"]);
                globalvariables.chk_kol = Convert.ToInt32(ds.Tables[2].Rows[0]["chk_kol"]);
                globalvariables.chk_price = Convert.ToInt32(ds.Tables[2].Rows[0]["chk_price"]);
                globalvariables.show_numb = Convert.ToBoolean(ds.Tables[2].Rows[0]["show_numb"]);
                globalvariables.no_exit = Convert.ToBoolean(ds.Tables[2].Rows[0]["no_exit"]);
                globalvariables.idmainmatch = Convert.ToInt32(ds.Tables[2].Rows[0]["idmainmatch"]);
                globalvariables.is_client = Convert.ToInt32(ds.Tables[2].Rows[0]["is_client"]);
                globalvariables.load_setting = Convert.ToInt32(ds.Tables[2].Rows[0]["load_setting"]);
                globalvariables.active_printer_kala = Convert.ToInt32(ds.Tables[2].Rows[0]["active_printer_kala"]);
                globalvariables.paf3 = Convert.ToInt32(ds.Tables[2].Rows[0]["msg_print_naghd"]);
                globalvariables.paf5 = Convert.ToInt32(ds.Tables[2].Rows[0]["msg_print"]);
                globalvariables.show_frm_numb = Convert.ToInt32(ds.Tables[2].Rows[0]["show_frm_numb"]);

            }
            // Each of these calls opens the shared connection again, which works only because
            // rpti_sp has already closed it.
            globalvariables.curusernam = curusernam_main();
            globalvariables.curuserid = curuserid_main();
            // Each cup code's result from mainclass.cup goes into the field with the same number.
            globalvariables.cup200 = mainclass.cup(200);// چاپ0
            globalvariables.cup201 = mainclass.cup(201);// چاپ1
            globalvariables.cup202 = mainclass.cup(202);// چاپ2
            globalvariables.cup203 = mainclass.cup(203); //DIGITEK چاپ3 
            globalvariables.cup204 = mainclass.cup(204);// چاپ4
            globalvariables.cup205 = mainclass.cup(205);// چاپ5
            globalvariables.cup206 = mainclass.cup(206);// چاپ6
            globalvariables.cup207 = mainclass.cup(207);// چاپ7
            globalvariables.cup208 = mainclass.cup(208);// چاپ8
            globalvariables.cup209 = mainclass.cup(209);// چاپ9
            globalvariables.cup210 = mainclass.cup(210);// چاپ10
            globalvariables.cup211 = mainclass.cup(211);// چاپ11
            globalvariables.cup212 = mainclass.cup(212);// چاپ12
            globalvariables.cup213 = mainclass.cup(213);// چاپ13 
            globalvariables.cup214 = mainclass.cup(214);// چاپ14
            globalvariables.cup215 = mainclass.cup(215);// چاپ15
            globalvariables.cup216 = mainclass.cup(216);// چاپ16
            globalvariables.cup217 = mainclass.cup(217);// چاپ17
            globalvariables.cup218 = mainclass.cup(218);// چاپ18
            globalvariables.cup253 = mainclass.cup(253);// DIGITEK چاپ19 
            globalvariables.cup407 = mainclass.cup(407);
            globalvariables.cup408 = mainclass.cup(408);
            globalvariables.cup427 = mainclass.cup(427);
            globalvariables.cup453 = mainclass.cup(453);
            globalvariables.cup460 = mainclass.cup(460);
            globalvariables.cup1037 = mainclass.cup(1037);
            globalvariables.cup556 = mainclass.cup(556);
            globalvariables.cup557 = mainclass.cup(557); //بارکد فروشی
            globalvariables.cup10262 = mainclass.cup(10262); //قطعات ترمز
            // Set even when the settings row was missing or an exception was shown, so userset
            // does not run again in this session.
            globalvariables.chkerror = 10;
        }
        //______________________________________________________________________________
        public static void pertakh(bool ptk)
        {
            // st goes in the shared field before the call, so the procedure gets @st = 1 along
            // with the new value in @ptk.
            st = 1;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "userset_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@ptk", ptk);
                cmd.ExecuteNonQuery();
                // The global changes only after ExecuteNonQuery succeeds, so memory and database
                // stay in step when the write fails.
                globalvariables.per_takh_foroush = ptk;
            }
            catch (Exception e111)
            {
                addtext = "خواندن تنظيمات";
                block = 420;
                // Any exception here, not only SqlException, shows message block 420, writes to
                // the exception log and closes the application.
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(rpti)", "no_sp,timer1_Tick()", e111.Message, "");
                Application.Exit();
            }
            finally
            {
                conn.Close();
            }
        }
        //_________________________________________________
        public static void chk_price(bool ptk)
        {
            // Same write path as pertakh, but with @st = 2 for this setting.
            st = 2;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "userset_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@ptk", ptk);
                cmd.ExecuteNonQuery();
                // The bool is mapped to the integer form that userset reads from table 2: true
                // gives 1 and false gives 0.
                if (ptk == true)
                {
                    globalvariables.chk_price = 1;//نمایش قیمت 2 را نمایش میدهد
                }
                else
                {
                    globalvariables.chk_price = 0;
                }
            }
            catch (Exception e111)
            {

                addtext = "خواندن تنظيمات";
                block = 420;
                msg.ok(block, addtext);
               run_sp.set_exception_log("class(rpti)", "no_sp,timer1_Tick()", e111.Message, "");
                Application.Exit();
            }
            finally
            {
                conn.Close();
            }
        }

        //_________________________________________________________________________________        
        public static int curuserid_main()
        {
            int  curuserid = 0;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "curuserid_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                q.Clear();
                da.Fill(q);
                // An empty result makes Rows[0] throw an exception that is not a SqlException, so
                // it is not caught here and passes to the caller once the finally block has closed
                // the connection.
                curuserid = Convert.ToInt32(q.Tables[0].Rows[0]["curuserid"]);
                return curuserid;
            }
            catch (SqlException)
            {
                // On a SqlException the default 0 is returned.
                return curuserid;
            }
            finally 
            {
                conn.Close();
            }
            
        }

        //_______________________________________________________________________________
        public static string curusernam_main()
        {
           
            string curuser = "";
            try
            {
            conn.Open();
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "curusernam_sp";
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            q.Clear();
            da.Fill(q);
            // Convert.ToString turns a DBNull value into an empty string. A SqlException returns
            // the initial empty string.
            curuser = Convert.ToString(q.Tables[0].Rows[0]["curuser"]);
            return curuser;
            }
            catch (SqlException) { return curuser; }
            finally { conn.Close(); }
        }
        //_______________________________   تعريف كالا جديد  ____________________________________________
        public static bool add_newkala(string nam,
                        string unit, string unit2,
                        decimal numb1, int box,
                        decimal price, decimal pric,
                        string unam, decimal price1,
                        decimal price2, float numbtmp,
                        decimal wi, float tp,
                        string barcod, int err_numb,
                        int minnumb, string vi_numb
            , decimal ptk,decimal lowprice,
                        decimal hightprice, int gid
            ,int fj, decimal darsad)
        {
            // This uses its own connection and not the shared static one, so it does not touch the
            // shared connection's state; it is closed in the finally block.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                // Every argument goes to add_new_prc as a named parameter. Some names differ from
                // the C# ones: numb1 goes as @numb, gid as @groupid, fj as @f_j and darsad as
                // @vpercent.
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "add_new_prc";
                cmd.Parameters.AddWithValue("@nam", nam);
                cmd.Parameters.AddWithValue("@unit", unit);
                cmd.Parameters.AddWithValue("@unit2", unit2);
                cmd.Parameters.AddWithValue("@numb", numb1);
                cmd.Parameters.AddWithValue("@box", box);
                cmd.Parameters.AddWithValue("@price", price);
                cmd.Parameters.AddWithValue("@pric", pric);
                cmd.Parameters.AddWithValue("@unam", unam);
                cmd.Parameters.AddWithValue("@price1", price1);
                cmd.Parameters.AddWithValue("@price2", price2);
                cmd.Parameters.AddWithValue("@numbtmp", numbtmp);
                cmd.Parameters.AddWithValue("@wi", wi);
                cmd.Parameters.AddWithValue("@tp", tp);
                cmd.Parameters.AddWithValue("@barcod", barcod);
                cmd.Parameters.AddWithValue("@err_numb", err_numb);
                cmd.Parameters.AddWithValue("@minnumb", minnumb);
                cmd.Parameters.AddWithValue("@vi_numb", vi_numb);
                cmd.Parameters.AddWithValue("@ptk", ptk);
                cmd.Parameters.AddWithValue("@lowprice", lowprice);
                cmd.Parameters.AddWithValue("@hightprice", hightprice);
                cmd.Parameters.AddWithValue("@groupid", gid);
                cmd.Parameters.AddWithValue("@f_j", fj);
                cmd.Parameters.AddWithValue("@vpercent", darsad);
                cmd.ExecuteNonQuery();
                // true means the procedure ran without throwing. It does not say what the
                // procedure did with the row.
                return true;
            }
            catch (Exception)
            {
                // Any exception is swallowed and turned into false, with no message or log, so the
                // caller has to handle the failure.
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Uses its own connection like add_newkala. Returns every result table of setreport_sp, or
        /// null on a SqlException; other exceptions reach the caller.
        /// </summary>
        internal static DataSet setreport()
        {
            DataSet GetInformationSystem = new DataSet();
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {

                conn.Open();
                SqlCommand getinfo = conn.CreateCommand();
                getinfo.CommandType = CommandType.StoredProcedure;
                getinfo.CommandText = "setreport_sp";
                SqlDataAdapter CommandinfoSystem = new SqlDataAdapter(getinfo);
                // GetInformationSystem is new at this point, so this Clear has nothing to remove.
                GetInformationSystem.Clear();
                CommandinfoSystem.Fill(GetInformationSystem);
                return GetInformationSystem;

            }
            catch (SqlException)
            {
                GetInformationSystem = null;
                return GetInformationSystem;
            }
            finally
            {

                conn.Close();
            }
        }
        //_______________________________________________________________________________________
       public static string Getpath()
        {
            string varpath;
            string Pathsandogh = "";
            try
            {
                // Reads the pathsandogh value under a subkey of HKLM\software. GetValue returns
                // the text "null" when the value is missing, and a missing subkey makes the
                // chained OpenSubKey throw, which the catch handles.
                varpath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();
                // The comparison is against the literal text "null", the default given to
                // GetValue, not a null reference.
                if (varpath == "null")
                {
                    master clmain = (master)Application.OpenForms["master"];
                    // Clears the master form's flag before exiting. Exit does not return early, so
                    // varpath, which is "null", is still copied and returned.
                    clmain.flag_clmaster = false;
                    Application.Exit();
                }
                Pathsandogh = varpath;

            }
            catch (Exception)
            {
                master clmain = (master)Application.OpenForms["master"];
                clmain.flag_clmaster = false;
                Application.Exit();
                // Both failure paths return the text "null", so callers can test for that one
                // value.
                Pathsandogh = "null";
            }
            return Pathsandogh;


        }
    }
}
