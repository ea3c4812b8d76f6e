/*
 * Runs stored procedures over one shared static SqlConnection and reports failures in message
 * boxes. movef either asks the user for an ashtrak value through the cast dialog and checks it
 * with movef_sp, or derives the value from readidpc1. It then inserts the value with
 * add_to_idcasttmp. When nid and flag exclude that path, movef moves rows with
 * trans_from_prctmp2_to_prctmp and refreshes the given form's grid instead. find_fish,
 * refresh_label79 and change_idcast each run a single procedure. Every method opens conn and
 * closes it in finally, so these calls must not overlap.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using System.Drawing.Imaging;


namespace Sandough
{
    class superi_fn
    {
        
        /// <summary>
        /// This is static, so every instance shares it and the most recently constructed superi_fn
        /// sets its value. movef uses its own F parameter, not this field.
        /// </summary>
        public static b1 b1;
        /// <summary>
        /// movef reads this value right after the cast dialog returns a result other than Cancel,
        /// and uses it as ashtrak.
        /// </summary>
        public static int idcast;
        public superi_fn(b1 b)
        {
            b1 = b;
           
        }


        /// <summary>
        /// All methods share this one connection. Opening it while another call still holds it open
        /// throws InvalidOperationException, so nested or concurrent calls are not supported.
        /// </summary>
        public static SqlConnection conn = new SqlConnection(mainclass.ConString);


        //=====================================================الف>
        //--------------------------------------------------
        // فراخواني فرم  cast.cs
        //--------------------------------------------------
        public static bool movef(long nid, long flag, int txt17, decimal tnff2, b1 F)
        {
            //المقادير
            #region
            int H40;
            // Holds the number that is checked and inserted. Being decimal, it takes both the int
            // idcast and H40 + 1 without a cast.
            decimal ashtrak =0;
            string npfd_name;
            int f_flag = 0;
            System.Data.DataTable temp = new System.Data.DataTable();
            // The first movef_sp call sets this to false when it reports a count of zero, but it
            // is only checked after the second movef_sp call has also run.
            bool exit_flag = true;
            bool one_cash = true;
            int mflag = 0;
            bool curflg = true;
            #endregion
            //ابتدا
            #region
            if (nid != 0 && flag == 0)
            {

                // cup201 decides between asking the user for the number and computing it
                // automatically from readidpc1.
                if (globalvariables.cup201)
                {
                    mflag = 1;
                    #region
                    Sandough.Forms.cast c = new Sandough.Forms.cast();
                    DialogResult netigh = c.ShowDialog();
                    // Cancel returns false before any procedure runs, so nothing is written.
                    if (netigh == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else
                    {

                        ashtrak = idcast;
                        f_flag = 1;
                        try
                        {
                            conn.Open();
                            SqlCommand cmd = conn.CreateCommand();
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandText = "movef_sp";
                            // With @st 1, the procedure is expected to return a row with column c,
                            // and a value of 0 means the number was not found. Rows[0] assumes at
                            // least one row; an empty result would throw IndexOutOfRangeException,
                            // which this catch does not handle, though finally still closes the
                            // connection.
                            cmd.Parameters.AddWithValue("@st", f_flag);
                            cmd.Parameters.AddWithValue("@id", ashtrak);
                            SqlDataAdapter DA = new SqlDataAdapter(cmd);
                            DA.Fill(temp);
                            if (Convert.ToInt32(temp.Rows[0]["c"]) == 0)
                            {
                                MessageBox.Show("چنين شماره اشتراكي نداريم");
                                exit_flag = false;
                            }
                        }
                        catch (SqlException S)
                        {
                            MessageBox.Show(S.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        }
                        finally
                        {
                            conn.Close();
                        }
                        // The second call, with @st 2, runs whether or not the check passed. temp
                        // is cleared first so that rows from the first call do not remain in the
                        // table.
                        f_flag = 2;
                        try
                        {
                            conn.Open();
                            SqlCommand cmd = conn.CreateCommand();
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandText = "movef_sp";
                            cmd.Parameters.AddWithValue("@st", f_flag);
                            cmd.Parameters.AddWithValue("@id", ashtrak);
                            SqlDataAdapter DA = new SqlDataAdapter(cmd);
                            temp.Clear();
                            DA.Fill(temp);
                        }
                        catch (SqlException S)
                        {
                            MessageBox.Show(S.ToString());
                        }
                        finally
                        {
                            conn.Close();
                        }
                        if (exit_flag == false)
                        {
                            return false;

                        }
                        // H40 is passed below as @idpc, next to the ashtrak value the user chose.
                        run_sp.readidpc1(out H40);
                        int uid = globalvariables.curuserid;
                        string usernam = globalvariables.curusernam;
                        try
                        {

                            conn.Open();
                            SqlCommand cmd = conn.CreateCommand();
                            cmd.CommandText = "add_to_idcasttmp";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ashtrak", ashtrak);
                            cmd.Parameters.AddWithValue("@idcast", txt17);
                            cmd.Parameters.AddWithValue("@tnff2", tnff2);
                            cmd.Parameters.AddWithValue("@idpc", H40);
                            cmd.Parameters.AddWithValue("@uid", uid);
                            cmd.Parameters.AddWithValue("@usernam", usernam);
                            cmd.Parameters.AddWithValue("@dat", DateTime.Today);
                            cmd.Parameters.AddWithValue("@tim", DateTime.Now);
                            // The output parameter starts as an int 0. The (int) unboxing below
                            // needs the procedure to leave an int there; DBNull or any other type
                            // would throw.
                            SqlParameter err = cmd.Parameters.AddWithValue("@err", 0);
                            err.Direction = ParameterDirection.Output;
                            cmd.ExecuteNonQuery();
                            // A nonzero @err shows its code and returns false; finally still
                            // closes the connection.
                            if ((int)cmd.Parameters["@err"].Value != 0)
                            {
                                MessageBox.Show("ايراد در اجراي run_sp_add_to_idcasttmp" + "\r\n-شماره خطا" + cmd.Parameters["@err"].Value.ToString());
                                return false;
                            }
                        }
                        catch (SqlException s)
                        {
                            MessageBox.Show(s.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                            // Logs the method and procedure names alongside the SQL message before
                            // returning false.
                            run_sp.set_exception_log("movef", "run_sp_add_to_idcasttmp", s.Message, "");
                            return false;
                        }
                        finally
                        {
                            conn.Close();
                        }
                        return true;

                    }
                    #endregion
                }
                else
                {

                    // flag_auto is reset on the automatic path only.
                    globalvariables.flag_auto = 0;
                    run_sp.readidpc1(out H40);
                    // The new number is one past what readidpc1 returned. For example, if
                    // readidpc1 gives 120, then @ashtrak is 121 and @idpc is 120.
                    ashtrak = H40 + 1;
                    int uid = globalvariables.curuserid;
                    string usernam = globalvariables.curusernam;
                    try
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandText = "add_to_idcasttmp";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ashtrak", ashtrak);
                        cmd.Parameters.AddWithValue("@idcast", txt17);
                        cmd.Parameters.AddWithValue("@tnff2", tnff2);
                        cmd.Parameters.AddWithValue("@idpc", H40);
                        cmd.Parameters.AddWithValue("@uid", uid);
                        cmd.Parameters.AddWithValue("@usernam", usernam);
                        cmd.Parameters.AddWithValue("@dat", DateTime.Today);
                        cmd.Parameters.AddWithValue("@tim", DateTime.Now);
                        SqlParameter err = cmd.Parameters.AddWithValue("@err", 0);
                        err.Direction = ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        if ((int)cmd.Parameters["@err"].Value != 0)
                        {
                            MessageBox.Show("ايراد در اجراي run_sp_add_to_idcasttmp" + "\r\n-شماره خطا" + cmd.Parameters["@err"].Value.ToString());
                            return false;
                        }
                    }
                    catch (SqlException s)
                    {
                        MessageBox.Show(s.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        run_sp.set_exception_log("movef", "run_sp_add_to_idcasttmp", s.Message, "");
                        return false;
                    }
                    finally
                    {
                        conn.Close();
                    }
                    return true;
                }

            #endregion
            }
            else
            {
                // This branch is reached when nid is 0 or flag is nonzero, so flag == 0 here
                // implies nid == 0.
                if (flag == 0)
                {
                    F.Refresh_DG_Selected();
                }
                else if (flag != 0)
                {
                    int _IdCast = txt17;
                    run_sp.trans_from_prctmp2_to_prctmp(flag, _IdCast);
                    F.Refresh_DG_Selected();


                }
                // Returns true here without any status from the transfer.
                return true;
            }

        }

        //***************************************************            
        //find fish
        //-----------------------
        public static int find_fish(int st, int fishno)
        {

            // Returns 0 if the procedure call or the conversion fails, because every exception is
            // caught below.
            int outvar = 0;


            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "find_fish";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@cur_fish", fishno);
                SqlParameter err = cmd.Parameters.AddWithValue("@outvar", 0);
                err.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                // The output is converted through its text form, so any value whose text is an
                // integer is accepted.
                outvar = Convert.ToInt32(cmd.Parameters["@outvar"].Value.ToString());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                conn.Close();
            }
            return outvar;

        }




        /// <summary>
        /// Returns the id column of the first row as text, or an empty string on SqlException. Both
        /// returns happen inside try, so finally closes the connection either way.
        /// </summary>
        public static string refresh_label79(int idcast, decimal tnff2)
        {
            System.Data.DataTable temp = new System.Data.DataTable();
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "refresh_label79_sp";
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@tnff2", tnff2);
                SqlDataAdapter DA = new SqlDataAdapter(cmd);
                temp.Clear();
                DA.Fill(temp);
                return temp.Rows[0]["id"].ToString();
            }
            catch (SqlException S)
            {
                MessageBox.Show(S.ToString());
                return "";
            }
            finally
            {
                conn.Close();
            }
        }


        public static void change_idcast(int idcast, int fishno)
        {
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "cast_sp";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@st",6);
                cmd.Parameters.AddWithValue("@id", fishno);
                cmd.Parameters.AddWithValue("@idcast", idcast);
             
                SqlParameter err = cmd.Parameters.AddWithValue("@outvar", 0);
                err.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                conn.Close();
            }


        }


    }
}
