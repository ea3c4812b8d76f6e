/*
 * Static helpers that run stored procedures over one shared SqlConnection, the static conn. Each
 * method opens it and closes it in its own finally block, so calls must not overlap. movef picks
 * one of three paths from its edit and remove ids: register a row through add_to_idcasttmp (after
 * an optional lookup dialog and checks), pass the remove id to
 * run_sp.trans_from_prctmp2_to_prctmp, or just refresh the caller's grid. find_fish,
 * refresh_label79 and change_idcast each wrap a single procedure call and report database errors
 * in message boxes.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Sandough
{
    class superi_fn
    { 
      /// <summary>
      /// Static reference set by the constructor; each new instance overwrites it for all callers.
      /// movef uses its own b1 parameter instead.
      /// </summary>
      public static  b1 b1;
        public superi_fn(b1 b)
        {
          
            b1 = b;
        }
        /// <summary>
        /// Shared by every static method here and created from mainclass.ConString when the class
        /// is first used.
        /// </summary>
        public static  SqlConnection conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// Read by movef as the account number once the cast dialog closes; movef itself never
        /// assigns it.
        /// </summary>
        public static int idcast;

        /// <summary>
        /// Path selection: a nonzero idedit with idremove 0 registers a row; idedit and idremove
        /// both 0 only refreshes; any nonzero idremove removes, whatever idedit is. So idedit 5
        /// with idremove 0 registers, and idedit 5 with idremove 3 removes. Returns false on a
        /// cancelled dialog, a failed check or a failed insert, and true otherwise.
        /// </summary>
        public static bool movef(
            long idedit, //شماره ای که در در بخش قبلی براي ويرايش به اين قسمت فرستاده شده.
            long idremove, //شماره حذفی ای که به اين قسمت فرستاده شده
            int txt17, //شماره صورتحساب از txt17
            decimal tnff2, //مقداری که اين فاکتور بايد بفروشد
            b1 F)
        {
            decimal ashtrak = 0;    //شماره انتخاب شده
            int st = 0;     //وضعيت
            System.Data.DataTable tbl = new DataTable();    //جدول
            bool ret = true;
            if ((idedit != 0) && (idremove == 0))
            {
                //begin find or find_and edit
                if (globalvariables.cup201)
                {
                    // With cup201 set, the user picks an account in the cast dialog and the checks
                    // below run against that number; Cancel returns false before anything is
                    // written.
                    Forms.cast f = new Sandough.Forms.cast();
                    DialogResult retu = f.ShowDialog();
                    if (retu == DialogResult.Cancel)
                        return false;
                    ashtrak = idcast;
                    st = 1;
                    // The st 1 call returns a count in column c, and a count of 0 clears ret. A
                    // SqlException is only shown, so ret stays true. An empty result throws from
                    // Rows[0], which this catch does not handle; finally still closes conn.
                    try
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "movef_sp";
                        cmd.Parameters.AddWithValue("@st", st);
                        cmd.Parameters.AddWithValue("@id", ashtrak);
                        SqlDataAdapter dp = new SqlDataAdapter(cmd);
                        dp.Fill(tbl);
                        if (System .Convert .ToInt32 (tbl .Rows[0]["c"])==0)
                        {
                            MessageBox.Show("چنين شماره اشتراكي نداريم");
                            ret = false;
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(
                                 ex.Message,
                                 "نرم افزار حسابداري صبا",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1,
                                 MessageBoxOptions.RightAlign);
                    }
                    finally
                    {
                        conn.Close();
                    }
                    // Runs movef_sp again with st 2, reusing tbl after clearing it.
                    st = 2;
                    try
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "movef_sp";
                        cmd.Parameters.AddWithValue("@st", st);
                        cmd.Parameters.AddWithValue("@id", ashtrak);
                        SqlDataAdapter dp = new SqlDataAdapter(cmd);
                        tbl.Clear();
                        dp.Fill(tbl);
                        int shart;
                        shart = 1;
                        if (shart != 1)
                        {
                            MessageBox.Show("اين حساب جزء حسابهاي فروش نيست");
                            ret = false;
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                    finally
                    {
                        conn.Close();
                    }
                    // Both queries have finished and closed conn before this test; the insert runs
                    // only if ret is still true.
                    if (!ret) return false;
                    //agar idcast tekrari nabod
                    int idpc;
                    // idpc comes from run_sp.readidpc1 and is passed through unchanged here, while
                    // the path without the dialog derives ashtrak from it.
                    run_sp.readidpc1(out idpc);
                    int uid;
                    string usernam;
                    uid = globalvariables.curuserid;
                    usernam = globalvariables.curusernam;
                    try
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandText = "add_to_idcasttmp";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ashtrak", ashtrak);
                        cmd.Parameters.AddWithValue("@idcast", txt17);
                        cmd.Parameters.AddWithValue("@tnff2", tnff2);
                        cmd.Parameters.AddWithValue("@idpc", idpc);
                        cmd.Parameters.AddWithValue("@uid", uid);
                        cmd.Parameters.AddWithValue("@usernam", usernam);
                        cmd.Parameters.AddWithValue("@dat", DateTime.Today);
                        cmd.Parameters.AddWithValue("@tim", DateTime.Now);
                        // @err is an output parameter. Any nonzero value returned in it is treated
                        // as failure: it is shown with its number and movef returns false.
                        SqlParameter er = cmd.Parameters.AddWithValue("@err", 0);
                        er.Direction = ParameterDirection.Output;

                        cmd.ExecuteNonQuery();
                        if ((int)cmd.Parameters["@err"].Value != 0)
                        {
                            MessageBox.Show("ايراد در اجراي run_sp_add_to_idcasttmp\r\n" +
                                "-شماره خطا" + cmd.Parameters["@err"].Value.ToString());
                            return false;
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(
                            ex.Message,
                            "نرم افزار حسابداري صبا",
                             MessageBoxButtons.OK,
                                 MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1,
                                 MessageBoxOptions.RightAlign);
                        // SqlExceptions from the insert are both shown and logged through
                        // run_sp.set_exception_log; the two checks above only show theirs.
                        run_sp.set_exception_log("movef", "run_sp_add_to_idcasttmp", ex.Message, "");
                        return false;
                    }
                    finally
                    {
                        conn.Close();

                    }
                    return true;
                }
                // Without cup201 there is no dialog and no check. The current flag_auto is saved
                // and the global is reset to 0 before the insert.
                int active_user = globalvariables.flag_auto;
                globalvariables.flag_auto = 0;

                int idpc1;
                run_sp.readidpc1(out idpc1);
                // ashtrak is the number after the one readidpc1 returns; a returned 41 gives 42.
                ashtrak  = idpc1 + 1;

                int uid1;
                string usernam1;
                uid1 = globalvariables.curuserid;
                usernam1 = globalvariables.curusernam;
                // The same insert as the dialog path, with the same error handling; only where
                // ashtrak and idpc1 come from differs.
                try
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "add_to_idcasttmp";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ashtrak", ashtrak);
                    cmd.Parameters.AddWithValue("@idcast", txt17);
                    cmd.Parameters.AddWithValue("@tnff2", tnff2);
                    cmd.Parameters.AddWithValue("@idpc", idpc1);
                    cmd.Parameters.AddWithValue("@uid", uid1);
                    cmd.Parameters.AddWithValue("@usernam", usernam1);
                    cmd.Parameters.AddWithValue("@dat", DateTime.Today);
                    cmd.Parameters.AddWithValue("@tim", DateTime.Now);
                    SqlParameter er = cmd.Parameters.AddWithValue("@err", 0);
                    er.Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    if ((int)cmd.Parameters["@err"].Value != 0)
                    {
                        MessageBox.Show("ايراد در اجراي run_sp_add_to_idcasttmp\r\n" +
                            "-شماره خطا" + cmd.Parameters["@err"].Value.ToString());
                        return false;
                    }
                }
                catch (SqlException ex)
                {
                    MessageBox.Show(
                        ex.Message,
                        "نرم افزار حسابداري صبا",
                         MessageBoxButtons.OK,
                             MessageBoxIcon.Error,
                             MessageBoxDefaultButton.Button1,
                             MessageBoxOptions.RightAlign);
                    run_sp.set_exception_log("movef", "run_sp_add_to_idcasttmp", ex.Message, "");
                    return false;
                }
                finally
                {
                    conn.Close();

                }
                return true;
               
             
                    //end find or find_and edit
            }
            else if (idremove == 0)
            {
                // Neither id is set: nothing is written and only the caller's grid is reloaded.
                F.Refresh_DG_Selected();
               
            }
            else if (idremove != 0)
            {
                //remove
                int  idpread = txt17;
                
                // txt17 is passed as the second argument, and the grid is refreshed after the call
                // returns.
                run_sp.trans_from_prctmp2_to_prctmp(idremove,idpread);
                F.Refresh_DG_Selected();
            }
            return true;
        }
        public static int find_fish(int st, int fishno)
        {
            int outvar = 0;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "find_fish";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@cur_fish", fishno);
                SqlParameter outv = cmd.Parameters.AddWithValue("@outvar", 0);
                outv.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                outvar = Convert.ToInt32(cmd.Parameters["@outvar"].Value.ToString());
            }
            catch (Exception csp)
            {
                MessageBox.Show(csp.ToString());
            }
            finally
            {
                conn.Close();
            }
            return outvar;
        }
        /// <summary>
        /// Returns the id column of the first row from refresh_label79_sp as text. A SqlException
        /// gives an empty string after a message. An empty result throws from Rows[0] instead, and
        /// finally closes conn either way.
        /// </summary>
        public static string refresh_label79(int idcast, decimal tnff2)
        {
            DataTable tbl = new DataTable();
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "refresh_label79_sp";
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@tnff2", tnff2);
                SqlDataAdapter dp = new SqlDataAdapter(cmd);
                tbl.Clear();
                dp.Fill(tbl);
                return tbl.Rows[0]["id"].ToString();
                       
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.ToString());
                return "";
            }
            finally
            {
                conn.Close();
            }
          
        }
        /// <summary>
        /// Runs cast_sp in mode 6 for the given number. The caller gets no result back; any
        /// exception is shown in a message box and not rethrown.
        /// </summary>
        public static void change_idcast(int idcast,int fishno)
        {
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "cast_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st",6); //tabdil idcast mojodi be idcast jadid
                cmd.Parameters.AddWithValue("@id", fishno);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                SqlParameter outerr = cmd.Parameters.AddWithValue("@outvar", 0);
                outerr.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.ToString());
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
