/*
 * Loads and updates application settings and the current user from SQL Server stored procedures
 * into the static globalvariables. It also has helpers for adding an item, fetching report data
 * and reading an install path from the registry. userset_sp serves both the read (no parameters)
 * and the writes, where @st picks the setting and @ptk carries the value. The static conn and
 * DataSet q are shared by rpti_sp, the two current-user readers, pertakh and chk_price. Each of
 * these opens conn and closes it in finally, and q is cleared before each fill, so a DataSet
 * returned by one of them is emptied by the next. add_newkala and setreport open their own
 * connections.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Data;
using Microsoft.Win32;

namespace Sandough
{
    class rpti
    {
        public rpti()
        {

        }
        /// <summary>
        /// Each caller opens this and closes it in finally, so one call must finish before another
        /// opens it.
        /// </summary>
        private static      SqlConnection  conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// Shared result buffer; the DataSet returned by rpti_sp is this same instance.
        /// </summary>
        private static DataSet q = new DataSet();

        #region "fn_Addtoprctmp"
        public DataTable        Addtoprctmp(long idcast)
        {
            DataTable dtb = new DataTable();

            // Passes the id straight to run_sp.fn_prctmp and returns its table; the empty table
            // created above is replaced.
            dtb = run_sp.fn_prctmp(idcast);

            return(dtb);

        }
        #endregion "end_fn_Addtoprctmp"

        #region "rpti_sp"
        /// <summary>
        /// Runs userset_sp with no parameters and returns the shared q, or null on an SqlException.
        /// userset reads its table 0 for the first group of globals and its table 2 for the second.
        /// </summary>
        private static DataSet rpti_sp()
        {

            try
            {
                //The MS SQL Server DB Server that will execute your stored procedure
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();

                //The storedprocedure name
                cmd.CommandText = "userset_sp";
                cmd.CommandType = CommandType.StoredProcedure;


                //this is the interface between your program
                //and the storedprocedure
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                q.Clear();
                //Execute the storeprocedure and populate the dataset
                da.Fill(q);

                return q;// Return dataset


            }

            catch (SqlException exp)
            {

                q.Clear();
                return null;
            }
            finally
            {
                conn.Close();
            }


         

        }
        #endregion "end of rpti sp"
        #region "userset"
        public static void userset()
        {
            DataSet ds = new DataSet();

            // chkerror is set to 10 at the end of a full run, so a later call returns here without
            // touching the database.
            if (globalvariables.chkerror == 10L)
            {
                return;
            }
            // A null result makes ds.Tables throw below. The catch shows the message, and the
            // table-2 block is skipped by its null check, but the user lookups and cup calls still
            // run.
            ds=rpti_sp();

            try
            {
                // Only the first row of table 0 is read; a DBNull in any of these columns makes
                // Convert throw, and the catch shows the message.
                if (ds.Tables[0].Rows.Count>0)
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
                    globalvariables.pay_sabt_type=Convert.ToBoolean(ds.Tables[0].Rows[0]["gfs47"]);

                }
                else
                {
                    MessageBox.Show("ركرود تنظيمات وجود ندارد");
                   
                  
                    // Application.Exit returns to this method, so execution continues into the
                    // code below.
                    Application.Exit();
                }


            }

            catch (Exception ex)
            {
                MessageBox.Show( ex.Message);     

            }

            
          


             // If the third table is missing or empty, these globals keep their previous values.
             if (ds != null && ds.Tables.Count > 2 && ds.Tables[2].Rows.Count>0)
                {

                    globalvariables.changesize = Convert.ToBoolean(ds.Tables[2].Rows[0]["changesize"]);
                    globalvariables.chk_kol = Convert.ToInt32(ds.Tables[2].Rows[0]["chk_kol"]);
                    globalvariables.chk_price = Convert.ToInt32(ds.Tables[2].Rows[0]["chk_price"]);
                    globalvariables.show_numb = Convert.ToBoolean(ds.Tables[2].Rows[0]["show_numb"]);
                    globalvariables.no_exit = Convert.ToBoolean(ds.Tables[2].Rows[0]["no_exit"]);
                    // This idmainmatch is the value the web status form adds one to when it polls
                    // request_web.
                    globalvariables.idmainmatch = Convert.ToInt32(ds.Tables[2].Rows[0]["idmainmatch"]);
                    globalvariables.is_client = Convert.ToInt32(ds.Tables[2].Rows[0]["is_client"]);
                    globalvariables.load_setting = Convert.ToInt32(ds.Tables[2].Rows[0]["load_setting"]);
                    globalvariables.active_printer_kala = Convert.ToInt32(ds.Tables[2].Rows[0]["active_printer_kala"]);
                    globalvariables.paf3 = Convert.ToInt32(ds.Tables[2].Rows[0]["msg_print_naghd"]);
                    globalvariables.paf5 = Convert.ToInt32(ds.Tables[2].Rows[0]["msg_print"]);
                    globalvariables.show_frm_numb = Convert.ToInt32(ds.Tables[2].Rows[0]["show_frm_numb"]);
                }

            // These two calls clear and refill q, which ds points to when rpti_sp succeeded, so
            // every read of ds has to come before them.
            globalvariables.curusernam = curusernam_main();
            globalvariables.curuserid = curuserid_main();

            // mainclass.cup is called once per listed code, and each result is kept in the global
            // of the matching name.
            globalvariables.cup200 = mainclass.cup(200);
            globalvariables.cup201 = mainclass.cup(201);
            globalvariables.cup202 = mainclass.cup(202);
            globalvariables.cup203 = mainclass.cup(203);
            globalvariables.cup204 = mainclass.cup(204);
            globalvariables.cup205 = mainclass.cup(205);
            globalvariables.cup206 = mainclass.cup(206);
            globalvariables.cup207 = mainclass.cup(207);
            globalvariables.cup208 = mainclass.cup(208);
            globalvariables.cup209 = mainclass.cup(209);
            globalvariables.cup210 = mainclass.cup(210);
            globalvariables.cup211 = mainclass.cup(211);
            globalvariables.cup212 = mainclass.cup(212);
            globalvariables.cup213 = mainclass.cup(213);
            globalvariables.cup214 = mainclass.cup(214);
            globalvariables.cup215 = mainclass.cup(215);
            globalvariables.cup216 = mainclass.cup(216);
            globalvariables.cup217 = mainclass.cup(217);
            globalvariables.cup218 = mainclass.cup(218);
            globalvariables.cup253 = mainclass.cup(253);
            globalvariables.cup407 = mainclass.cup(407);
            globalvariables.cup408 = mainclass.cup(408);
            globalvariables.cup427 = mainclass.cup(427);
            globalvariables.cup453 = mainclass.cup(453);
            globalvariables.cup460 = mainclass.cup(460);
            globalvariables.cup1037 = mainclass.cup(1037);
            globalvariables.cup556 = mainclass.cup(556);
            globalvariables.cup557 = mainclass.cup(557);
            globalvariables.cup10262 = mainclass.cup(10262);

            // Marks the load as done for the check at the top of this method.
            globalvariables.chkerror = 10L;

       
        }
        #endregion "userset"

 

        #region "pertakh"
        static int st = 0;
        static string addtext = "";
        static int block = 0;
        public static void pertakh(bool ptk)
        {
            st = 1;
            try
            {
                conn.Open();
                //The MS SQL Server DB Server that will execute your stored procedure

                SqlCommand cmd = conn.CreateCommand();

                //The storedprocedure name
                cmd.CommandText = "userset_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@ptk", ptk);
                cmd.ExecuteNonQuery();
                {
                    globalvariables.per_takh_foroush = ptk;
                }

            } 
            catch (Exception Ex)
            {
           
                addtext = "خواندن تنظيمات";
                block = 420;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(rpti)", "no_sp,timer1_Tick()", Ex.Message, "");
                Application.Exit();
            }

            finally
            {
                conn.Close();
            }


        }
        #endregion
        #region"chk_price"

        public static void chk_price(   bool ptk)
        {
            st = 2;
            try
            {
                conn.Open();
                //The MS SQL Server DB Server that will execute your stored procedure

                SqlCommand cmd = conn.CreateCommand();

                //The storedprocedure name
                cmd.CommandText = "userset_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@ptk", ptk);
                cmd.ExecuteNonQuery();

                if (ptk == true)
                {
                    globalvariables.chk_price = 1;
                }
                else
                {
                    globalvariables.chk_price = 0;
                }


            }

            catch (Exception Ex)
            {
            
                addtext = "خواندن تنظيمات";
                block = 420;
                msg.ok(block, addtext);
                run_sp.set_exception_log("class(rpti)", "no_sp,timer1_Tick()", Ex.Message, "");
                Application.Exit();
            }
        

            finally
            {
                conn.Close();
            }


        }
        #endregion"end of chk_price"

        #region"curuserid"
        /// <summary>
        /// Reads curuserid from the first row of curuserid_sp's result into q. It returns 0 on an
        /// SqlException; other exceptions, such as one from an empty result set, pass to the caller
        /// after conn is closed.
        /// </summary>
        public static int curuserid_main()
        {

         
            int curuserid  = 0;
          

            try
            {
                conn.Open();
                //The MS SQL Server DB Server that will execute your stored procedure

                SqlCommand cmd = conn.CreateCommand();

                //The storedprocedure name
                cmd.CommandText = "curuserid_sp";
                cmd.CommandType = CommandType.StoredProcedure;


                //this is the interface between your program
                //and the storedprocedure
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                q.Clear();
                //Execute the storeprocedure and populate the dataset
                da.Fill(q);

                curuserid = Convert.ToInt32(q.Tables[0].Rows[0]["curuserid"]);
                return (curuserid);


            }

            catch (SqlException exp)
            {

                return( curuserid);
            }
            finally
            {
                conn.Close();
            }

         

        }
        /// <summary>
        /// Same pattern for the curuser column of curusernam_sp, returning an empty string on an
        /// SqlException.
        /// </summary>
        public static  string curusernam_main()
        {
            string curusernam  = "";
            
            try
            {
                conn.Open();
                //The MS SQL Server DB Server that will execute your stored procedure

                SqlCommand cmd = conn.CreateCommand();

                //The storedprocedure name
                cmd.CommandText = "curusernam_sp";
                cmd.CommandType = CommandType.StoredProcedure;


                //this is the interface between your program
                //and the storedprocedure
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                q.Clear();
                //Execute the storeprocedure and populate the dataset
                da.Fill(q);

                curusernam = Convert.ToString(q.Tables[0].Rows[0]["curuser"]);
                return (curusernam);


            }

            catch (SqlException exp)
            {

                return( curusernam);
            }
            finally
            {
                conn.Close();
            }



        }
        #endregion
        #region " fn_newkala "

        public static bool  add_newkala(string nam, string unit, string unit2, decimal numb1, int box, decimal price, decimal pric, string unam, decimal price1, decimal price2, float numbtmp, decimal wi, float tp, string barcod, int err_numb, int minnumb, string vi_numb, decimal ptk, decimal lowprice, decimal hightprice, int gid, int fj, decimal darsad)
        {

            // This local connection hides the static conn, so the call leaves the shared
            // connection untouched.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                //The MS SQL Server DB Server that will execute your stored procedure
                   conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
            
            //The storedprocedure name
            cmd.CommandText = "add_new_prc";
                cmd.Parameters.AddWithValue("@nam",nam);
                cmd.Parameters.AddWithValue("@unit",unit);
                cmd.Parameters.AddWithValue("@unit2",unit2);
                cmd.Parameters.AddWithValue("@numb",numb1);
                cmd.Parameters.AddWithValue("@box",box);
                cmd.Parameters.AddWithValue("@price",price);
                cmd.Parameters.AddWithValue("@pric",pric);
                cmd.Parameters.AddWithValue("@unam",unam);
                cmd.Parameters.AddWithValue("@price1",price1);
                cmd.Parameters.AddWithValue("@price2",price2);
                cmd.Parameters.AddWithValue("@numbtmp",numbtmp);
                cmd.Parameters.AddWithValue("@wi",wi);
                cmd.Parameters.AddWithValue("@tp",tp);
                cmd.Parameters.AddWithValue("@barcod",barcod);
                cmd.Parameters.AddWithValue("@err_numb",err_numb);
                cmd.Parameters.AddWithValue("@minnumb",minnumb);
                cmd.Parameters.AddWithValue("@vi_numb",vi_numb);
                cmd.Parameters.AddWithValue("@ptk",ptk);
                cmd.Parameters.AddWithValue("@lowprice",lowprice);
                cmd.Parameters.AddWithValue("@hightprice",hightprice);
                cmd.Parameters.AddWithValue("@groupid",gid);
                cmd.Parameters.AddWithValue("@f_j",fj);
                cmd.Parameters.AddWithValue("@vpercent", darsad);
                cmd.ExecuteNonQuery();

                return true;
            }

            catch (Exception Ex)
            {
                return false;
            }
            finally
            {
                conn.Close();
            }


        }


        #endregion " end of fn_newkala "

        #region "setreport"
        /// <summary>
        /// Fills a new DataSet from setreport_sp on its own connection and returns null on an
        /// SqlException.
        /// </summary>
        internal static DataSet setreport()
        {



            DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                //The MS SQL Server DB Server that will execute your stored procedure
                conn.Open();
   
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                //The storedprocedure name
                cmd.CommandText = "setreport_sp";


                //this is the interface between your program
                //and the storedprocedure
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                ds.Clear();
                //Execute the storeprocedure and populate the dataset
                da.Fill(ds);

                return ds;// Return dataset


            }

            catch (SqlException exp)
            {

                ds = null;
                return ds;
            }
            finally
            {
                conn.Close();
            }





        }
        #endregion "end of setreport"

        #region " Getpath"

        /// <summary>
        /// Reads pathsandogh from a named subkey of HKLM\software, with the text "null" as the
        /// default when the value is absent.
        /// </summary>
        public static string Getpath()
        {
            string retval;
            master mainform;
            master frmmaster;
            try
            {

                retval = (string) Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();

                // When the value is absent, the master form's flag_clmaster is cleared and
                // Application.Exit is called, and "null" is still returned to the caller.
                if (retval == "null")
                {
                    mainform = (master)Application.OpenForms["master"];
                    mainform.flag_clmaster = false;
                    Application.Exit();
                }
                return(retval);
            }
            catch (Exception  exp)
            {
                // A missing subkey makes OpenSubKey return null, so the chained call throws and
                // lands here. The same shutdown steps then run and "null" is returned.
                frmmaster = (master)Application.OpenForms["master"];
                frmmaster.flag_clmaster = false;
                Application.Exit();
            }
            return("null");

        }
        #endregion
    }
}
