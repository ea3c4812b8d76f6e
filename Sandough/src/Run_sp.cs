/*
 * Static wrappers run SQL Server stored procedures, plus a few short text queries, and turn each
 * result into a scalar, a bool, a DataTable or a DataSet. Most methods follow the same path: build
 * a SqlCommand, add named parameters, execute it, then read an output parameter or fill a data
 * adapter. Several methods share one procedure name and pick the operation through an @st code.
 * Some methods use the static conn field, while others create their own connection from
 * mainclass.ConString, so calls on conn must not overlap. Errors are mostly turned into a message
 * box and a default return value, and set_exception_log writes a failure row after asking
 * readidpc1 for the terminal id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace Sandough
{
    /// <summary>
    /// Every member except the empty constructor is static, so callers use the class name directly
    /// and creating an instance adds no state or behavior.
    /// </summary>
    internal class run_sp
    {
        /// <summary>
        /// Shared connection used by many methods below. Each one opens it and closes it in
        /// finally. Opening it while it is already open throws InvalidOperationException, so these
        /// methods must not be nested or run at the same time.
        /// </summary>
        public static SqlConnection conn = new SqlConnection(mainclass.ConString);

        /// <summary>
        /// The constructor does no work. No instance state exists, because every field and method
        /// is static.
        /// </summary>
        public run_sp()
        {

        }
        /// <summary>
        /// Returns the value from calc_sod. On any error it shows the message and returns 0.
        /// </summary>
        public static decimal calcsod()
        {
            // sod starts at 0 and is assigned only on the last step of the try block, so both
            // catch blocks return 0.
            decimal sod = 0;
            SqlConnection conexion = new SqlConnection(mainclass.ConString);
            // The command gets its connection through the Connection property, not the
            // constructor. Either way, the command uses the same conexion object that is opened
            // and then closed in finally.
            SqlCommand comando = new SqlCommand();
            comando.Connection = conexion;
            // The connection is opened outside the try block, so a failed open propagates to the
            // caller instead of returning 0.
            conexion.Open();
                try
                {
                    comando.CommandType = System.Data.CommandType.StoredProcedure;
                    // The timeout is in seconds, so this is effectively unlimited.
                    comando.CommandTimeout = 1500000;
                    comando.CommandText = "calc_sod";
                    // The type of @out_par is inferred from the boxed int 0, so the parameter is
                    // declared as Int. The value read back is therefore an integer, which is then
                    // converted to decimal.
                    comando.Parameters.AddWithValue("@out_par",0);
                    comando.Parameters["@out_par"].Direction = ParameterDirection.Output;
                    comando.ExecuteNonQuery();
                    // A null output becomes "" through ToString. Convert.ToDecimal then throws
                    // FormatException, which the general catch handles, and the method returns 0.
                    sod = Convert.ToDecimal(comando.Parameters["@out_par"].Value.ToString());
                    // The return inside try still runs the finally block, so the connection is
                    // closed before the caller receives the value.
                    return sod;
                }
                catch (SqlException excepcionSql)
                {
                    MessageBox.Show(excepcionSql.Message, "صبا");
                    return sod;
                }
                catch (Exception excepcion)
                {
                    MessageBox.Show(excepcion.Message, "صبا");
                    return sod;
                }
                finally
                {
                    conexion.Close();
                }
            
        }
        public static long prcqstut()
        {
            long st=0;
            // The command owns a new connection rather than the shared conn, so this method does
            // not collide with methods that use the static field.
            SqlCommand comando = new SqlCommand("FrmMain_SP", new SqlConnection(mainclass.ConString));
            comando.CommandType = CommandType.StoredProcedure;
            comando.Parameters.AddWithValue("@st", 1);
            SqlParameter parametro;
                // @outvar is declared BigInt to match the long return type, so no narrowing
                // happens on the way out.
                parametro = comando.Parameters.Add("@outvar", SqlDbType.BigInt);
            parametro.Direction = ParameterDirection.Output;
            
            comando.Connection.Open();
            comando.ExecuteNonQuery();
            // Convert.ToInt64 throws InvalidCastException if the output comes back as DBNull.
            // Nothing in this method catches exceptions, so any failure reaches the caller.
            st = Convert.ToInt64(comando.Parameters["@outvar"].Value);
            comando.Connection.Close();
            return st;
        }
        /// <summary>
        /// Returns true only when column c of the first row is 0. A fill failure shows the error
        /// and returns false.
        /// </summary>
        public static bool chk_stut_trans_on_web()
        {
            // The DataSet is declared outside the try block so its rows can still be read after
            // finally closes the connection. Filled rows stay in memory and do not depend on the
            // open connection.
            DataSet a = new DataSet();
            // This local conn hides the static field of the same name, so this method can run
            // while another method holds the shared connection open.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "chk_trans_web";
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(a);

            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "صبا");
                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "صبا");
                return false;
            }
            finally
            {
                conn.Close();

            }
            // Runs after the try block. If the result has no table or no row, the exception
            // reaches the caller.
            int c=Convert.ToInt32(a.Tables[0].Rows[0]["c"].ToString());
            // Worked example: if the procedure returns c = 0, the method returns true. If it
            // returns c = 2 or c = -1, it returns false. A DBNull c gives an empty string, and
            // Convert.ToInt32 then throws FormatException to the caller.
            if (c != 0)
            {
                return false; 
            }
            else
                return true;
        }
        public static int idkala_radin(string b)
        {
            int idkala = 0;
            DataSet d = new DataSet();

            SqlConnection conn = new SqlConnection(mainclass.ConString);
            // The bare catch below swallows every exception, so 0 covers three cases: no matching
            // row, a database failure, and an id that cannot be parsed as an integer. Callers
            // cannot tell these cases apart.
            try
            {
                int st = 2;
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "radin_scale";
                s.Parameters.AddWithValue("@st", st);
                s.Parameters.AddWithValue("@barcod", b);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(d);
                // Tables[0] exists only if the procedure returns a result set. If it returns none,
                // the index throws, the bare catch handles it, and the method returns 0.
                if (d.Tables[0].Rows.Count > 0)
                {
                    idkala = Convert.ToInt32(d.Tables[0].Rows[0]["id"].ToString());
                }
                else
                {
                    idkala = 0;
                }
            }
            catch
            { }
            finally
            {
                conn.Close();
            }


            return idkala;
        }
        public static int chk_pcnam(string pcnam)
        {
            int r=0;

            
            // This local conn hides the static field. The logging calls in the catch blocks go
            // through readidpc1, which opens the static conn, so they do not clash with this
            // still-open connection.
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                int st = 1;
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "chk_pcnam_sp";
                s.Parameters.AddWithValue("@st", st);
                s.Parameters.AddWithValue("@pcnam", pcnam);
                SqlParameter f = s.Parameters.Add("@outvar", SqlDbType.Int);
                f.Direction = ParameterDirection.Output;
                // The value from ExecuteScalar is discarded. Only the output parameter is read,
                // and it is filled once the call has finished.
                s.ExecuteScalar();
                // A null output throws InvalidCastException. The general catch handles it and the
                // method returns -1.
                r = (int)s.Parameters["@outvar"].Value;
                return r;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                // A SqlException is both shown to the user and logged with state "1". Any other
                // exception is only logged, with an empty state, and the user sees no message.
                set_exception_log("run_sp(class)", "chk_pcnam_sp", sqlex.Message, "1");
            }
            catch (System.Exception ex)
            {
                set_exception_log("run_sp(class)", "no_sp,chk_pcnam()", ex.Message, "");
            }
            finally
            {
                conn.Close();

            }
            // This line is reached only after one of the catch blocks, because the try block
            // returns on success.
            return -1;
        }
        public static int chk_fish(int id)
        {
            // The method uses the shared static conn, so it must not run while another method
            // holds that connection open.
            int cnt = 0;
            DataSet g = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "b1_sp";
                s.Parameters.AddWithValue("@st", 20);
                s.Parameters.AddWithValue("@id", id);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                // The procedure is b1_sp with @st 20 for the given id. The first row's sumpay
                // becomes the result.
                sql.Fill(g);
                // Convert.ToInt32 on the string form throws FormatException for a decimal such as
                // "12.5".
                cnt = Convert.ToInt32(g.Tables[0].Rows[0]["sumpay"].ToString());

            }
            catch (SqlException)
            { }
            finally
            {

                conn.Close();

            }
            return cnt;
        }
        /// <summary>
        /// Uses the shared conn. SQL errors are ignored.
        /// </summary>
        public static void edit_prcq(long aa)
        {
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "edit_prcq_sp";
                s.CommandType = CommandType.StoredProcedure;
                // aa is a long, so AddWithValue sends @stut as a bigint. This is the only value
                // passed to edit_prcq_sp.
                s.Parameters.AddWithValue("@stut", aa);
                s.ExecuteNonQuery();
            }
            catch (SqlException)
            {


            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the price type for an item on a scale. It defaults to 1 only when a SqlException
        /// is caught. The open happens outside the try block, so a connection failure propagates.
        /// </summary>
        public static int get_price_type_scale_acc(int cod, int idscale)
        {
            // price starts at 1 and keeps that value only when the SqlException catch runs before
            // the output is read.
            int price = 1;
            SqlConnection conexion = new SqlConnection(mainclass.ConString);
            SqlCommand comando = new SqlCommand();
            comando.Connection = conexion;
            conexion.Open();
            try
            {
                comando.CommandType = System.Data.CommandType.StoredProcedure;

                comando.CommandText = "get_price_type_scale_acc_sp";
                comando.Parameters.AddWithValue("@cod", cod);
                comando.Parameters.AddWithValue("@idscale", idscale);
                // The type of @pricetype is inferred from the int 0, so it is an Int output. A
                // DBNull result becomes "" through ToString, and Convert.ToInt32 then throws
                // FormatException. That exception is not caught here and reaches the caller after
                // the connection closes.
                comando.Parameters.AddWithValue("@pricetype", 0);
                comando.Parameters["@pricetype"].Direction = ParameterDirection.Output;
                comando.ExecuteNonQuery();
                price = Convert.ToInt32(comando.Parameters["@pricetype"].Value.ToString());
                return price;
            }
            catch (SqlException excepcionSql)
            {
                MessageBox.Show(excepcionSql.Message, "saba");
                return price;
            }
            finally
            {
                conexion.Close();
            }

        }

        /// <summary>
        /// Writes one error row. Every failure, including a failed insert, is swallowed so that
        /// logging never throws back into the caller's catch block.
        /// </summary>
        public static void set_exception_log(string form_name, string sp_name, string exp_message, string state)
        {

            // y defaults to 0, and that value is used as the terminal id whenever readidpc1
            // throws.
            int y = 0;
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                int p;
                // readidpc1 opens the shared conn. If a caller is already using that connection,
                // the open throws. The exception is swallowed below and y stays 0, so the row is
                // still written with terminal 0.
                if (!readidpc1(out p))
                {
                    // On a SqlException, readidpc1 shows its own message and returns false. This
                    // line then shows a second message and the method returns before any log row
                    // is written.
                    System.Windows.Forms.MessageBox.Show("اشكال در اجراي تابع readidpc1", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                    // When readidpc1 reports failure, nothing is logged at all.
                    return;
                }
                y = p;

            }
            catch (SqlException)
            {
            }
            catch (System.Exception)
            {

            }
            // The insert runs in a separate try block on the local conn, so a failure to read the
            // terminal id does not stop the insert. The reverse also holds.
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "set_exception_log_sp";
                // All five values are passed as parameters, so an exception message that contains
                // quotes cannot break the command text.
                s.Parameters.AddWithValue("@form_name", form_name);
                s.Parameters.AddWithValue("@sp_name", sp_name);
                s.Parameters.AddWithValue("@exp_message", exp_message);
                s.Parameters.AddWithValue("@state", state);
                // The terminal id from readidpc1 is passed as @pc_name.
                s.Parameters.AddWithValue("@pc_name", y);
                int cn = s.ExecuteNonQuery();
            }
            catch (SqlException)
            {
            }
            catch (System.Exception)
            {

            }
            finally
            { conn.Close(); }

        }
        public static void update_prcqstut(long aa)
        {

            // cmd starts as an empty command so that the finally block refers to a definitely
            // assigned variable. The real command, with its own new connection, replaces it at the
            // top of the try block.
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd = new SqlCommand("FrmMain_SP", new SqlConnection(mainclass.ConString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", 2);
                cmd.Parameters.AddWithValue("@stut", aa);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException)
            {

            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        public static long max_tnff2(int idcast)
        {
            SqlCommand cmd = new SqlCommand();

            try
            {
                int z = 0;
                cmd = new SqlCommand("FrmMain_SP", new SqlConnection(mainclass.ConString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", 3);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                // The output is declared as Int, so the long return value never exceeds the Int32
                // range.
                SqlParameter p = cmd.Parameters.Add("outparam", SqlDbType.Int);
                p.Direction = ParameterDirection.Output;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                z = Convert.ToInt32(cmd.Parameters["outparam"].Value);
                return z;
            }
            catch (SqlException)
            {
                // 0 is returned on a SqlException, which the caller cannot tell apart from a real
                // 0 result. A DBNull output makes Convert.ToInt32 throw InvalidCastException, and
                // that exception is not caught here.
                return 0;
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
        public static long max_tnff2_2(long uid)
        {
            int cnt = 0;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "FrmMain_SP";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", 5);
                cmd.Parameters.AddWithValue("@uid", uid);
                SqlParameter p = cmd.Parameters.Add("@outvar", SqlDbType.Int);
                p.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                cnt = Convert.ToInt32((cmd.Parameters["@outvar"].Value));
                return cnt;
            }
            catch (SqlException ex)
            {
                // The full exception text, including the stack trace, is shown here, not just the
                // message. Other exceptions, such as a DBNull output, pass through to the caller.
                MessageBox.Show(ex.ToString());
                return -1;
            }
            finally
            {
                conn.Close();
            }
        }
        public static long min_id(long uid)
        {
            int cnt = 0;
            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "FrmMain_sp";
                cmd.Parameters.AddWithValue("@st", 4);
                cmd.Parameters.AddWithValue("@uid", uid);
                // The output is declared BigInt but read through Convert.ToInt32. A value above
                // Int32.MaxValue, such as 3000000000, makes it throw OverflowException, which the
                // SqlException catch does not handle.
                SqlParameter p = cmd.Parameters.Add("outvar", SqlDbType.BigInt);
                p.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                cnt = Convert.ToInt32((cmd.Parameters["outvar"].Value));
                return cnt;
            }
            catch (SqlException)
            {
                return -1;
            }
            finally
            {
                conn.Close();
            }
        }
        public static long max_id(long uid)
        {
            int cnt = 0;

            try
            {
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "FrmMain_sp";
                cmd.Parameters.AddWithValue("@st", 9);
                cmd.Parameters.AddWithValue("@uid", uid);
                SqlParameter p = cmd.Parameters.Add("outvar", SqlDbType.Int);
                p.Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                cnt = Convert.ToInt32((cmd.Parameters["outvar"].Value));
                // Closes the shared conn before returning. Closing it again in finally has no
                // effect.
                cmd.Connection.Close();
                return cnt;
            }
            catch (SqlException)
            {
                return -1;
            }
            finally
            {
                conn.Close();
            }
        }
        public static DataTable fn_prctmp(long idcast)
        {
            SqlCommand cmd = new SqlCommand("FrmMain_SP", new SqlConnection(mainclass.ConString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@st", 6);
            cmd.Parameters.AddWithValue("@idcast", idcast);
            SqlDataAdapter sa = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            sa.Fill(dt);
            return dt;
        }
        public static DataTable idcasttmp(int fishno)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("FrmMain_SP", new SqlConnection(mainclass.ConString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", 7);
                cmd.Parameters.AddWithValue("@fishno", fishno);
                // Fill opens and closes the command's own connection. The empty finally block
                // therefore has nothing to release.
                SqlDataAdapter sa = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                sa.Fill(dt);
                return dt;
            }
            catch (SqlException)
            {
                return null;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Convert.ToInt32 throws FormatException for non-numeric ns before any database call. A
        /// null ns becomes 0.
        /// </summary>
        public static DataTable prcq(int idanbar, string ns, string sstr)
        {
            // The procedure prcq is called on a new connection that the adapter opens and closes.
            // Every exception, including the FormatException from ns, reaches the caller.
            SqlCommand cmd = new SqlCommand("prcq", new SqlConnection(mainclass.ConString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@idanbar", idanbar);
            cmd.Parameters.AddWithValue("@ns", Convert.ToInt32(ns));
            cmd.Parameters.AddWithValue("@sstr", sstr);
            SqlDataAdapter sa = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            sa.Fill(dt);
            return dt;
        }
        public static DataTable fn_prc_Count(string sstr)
        {
            SqlCommand cmd = new SqlCommand("FrmMain_SP", new SqlConnection(mainclass.ConString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@st", 8);
            cmd.Parameters.AddWithValue("@sstr", sstr);
            SqlDataAdapter sa = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            sa.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Adds one line to the temporary receipt. Item code 0 is rejected with a message before
        /// the database is touched. A SQL error goes to the caller, whose error block reports it.
        /// </summary>
        public static void runsp_Addtoprctmp(int cod, decimal numb, int idcast, decimal price, int box, decimal pric, long idtot, int stut, int mainid, int idanbar, decimal ptk, int tp, int wi, DateTime dat, double per_av, double per_ma)
        {
            // The zero check runs before any connection is created, so a rejected call does no
            // database work and the caller receives no signal beyond the message.
            if (cod == 0)
            {
                System.Windows.Forms.MessageBox.Show("کد کالا صفر است");
                return;
            }

            // The empty command lets the finally block refer to cmd even when the try block fails
            // early. The real command replaces it with its own new connection.
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd = new SqlCommand("add_to_prctmp_sandogh", new SqlConnection(mainclass.ConString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@cod", cod);
                // The argument numb is sent under the name @numbt. When this call is edited, the
                // procedure's parameter name is the one that must match.
                cmd.Parameters.AddWithValue("@numbt", numb);
                cmd.Parameters.AddWithValue("@idcast", idcast);
                cmd.Parameters.AddWithValue("@price", price);
                cmd.Parameters.AddWithValue("@box", box);
                cmd.Parameters.AddWithValue("@pric", pric);
                cmd.Parameters.AddWithValue("@idtot", idtot);
                cmd.Parameters.AddWithValue("@stut", stut);
                cmd.Parameters.AddWithValue("@mainid", mainid);
                cmd.Parameters.AddWithValue("@idanbar", idanbar);
                cmd.Parameters.AddWithValue("@ptk", ptk);
                cmd.Parameters.AddWithValue("@tp", tp);
                cmd.Parameters.AddWithValue("@wi", wi);
                cmd.Parameters.AddWithValue("@dat", dat);
                // per_av and per_ma are doubles, so AddWithValue sends them as float parameters.
                // The decimal arguments such as price and ptk go as decimal.
                cmd.Parameters.AddWithValue("@per_av", per_av);
                cmd.Parameters.AddWithValue("@per_ma", per_ma);
                cmd.Connection.Open();
                // A SqlException thrown here is rethrown unchanged with its stack trace, after the
                // finally block closes the connection.
                cmd.ExecuteNonQuery();
            }
            catch (SqlException)
            { throw; }
            finally
            {
                cmd.Connection.Close();
            }

        }
        /// <summary>
        /// Each of these readers uses the shared conn and returns null on SqlException instead of
        /// an empty table.
        /// </summary>
        public static DataTable Numbq(long idprc)
        {
            DataTable g = new DataTable();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "numbq";
                s.CommandType = CommandType.StoredProcedure;
                // idprc is a long, so @idprc is sent as a bigint. The table is built only from
                // what numbq returns.
                s.Parameters.AddWithValue("@idprc", idprc);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(g);
                return g;
            }
            catch (SqlException)
            {
                g = null;
                return g;
            }
            finally
            {

                conn.Close();

            }
        }
        public static DataTable edit_Numbq(long idprc)
        {
            DataTable g = new DataTable();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "edit_numb_sp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@st", 1);
                s.Parameters.AddWithValue("@id", idprc);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(g);
                return g;
            }
            catch (SqlException)
            {
                g = null;
                return g;
            }
            finally
            {

                conn.Close();

            }
        }
        /// <summary>
        /// The method runs barcod_group_edit_sp for idprc on the shared conn. Like the two readers
        /// above, it returns null rather than an empty table when a SqlException occurs.
        /// </summary>
        public static DataTable barcod_group(long idprc)
        {
            DataTable g = new DataTable();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "barcod_group_edit_sp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@idprc", idprc);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(g);
                return g;
            }
            catch (SqlException)
            {
                g = null;
                return g;
            }
            finally
            {

                conn.Close();

            }
        }
        /// <summary>
        /// The method fills a table from prctmpq for idcast on a new connection that the adapter
        /// opens and closes. Errors propagate to the caller.
        /// </summary>
        public static DataTable prctmpq(int idcast)
        {
            SqlCommand cmd = new SqlCommand("prctmpq", new SqlConnection(mainclass.ConString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@idcast", idcast);
            SqlDataAdapter sa = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            sa.Fill(dt);
            return dt;
        }
        /// <summary>
        /// This method has the same shape as prctmpq but calls sumFactor. It uses a new connection
        /// per call and has no error handling, so a failure surfaces at the caller.
        /// </summary>
        public static DataTable sumFactor(int idcast)
        {
            SqlCommand cmd = new SqlCommand("sumFactor", new SqlConnection(mainclass.ConString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@idcast", idcast);
            SqlDataAdapter sa = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            sa.Fill(dt);
            return dt;
        }

        /// <summary>
        /// The method uses the shared conn. Failures are shown as full exception text and are
        /// otherwise invisible to the caller, because the method returns nothing.
        /// </summary>
        public static void Deletekala(decimal codkala, decimal id, int fishnum)
        {
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "del_from_prctmp";
                s.CommandType = CommandType.StoredProcedure;
                // Stored procedure parameters are bound by name, so adding @id before @cod does
                // not have to follow the order in the procedure's declaration.
                s.Parameters.AddWithValue("@id", id);
                s.Parameters.AddWithValue("@cod", codkala);
                s.Parameters.AddWithValue("@fishnum", fishnum);
                s.ExecuteNonQuery();

            }
            catch (SqlException ad)
            {
                MessageBox.Show(ad.ToString());

            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// b1_sp is one procedure with many uses, selected by st. The same procedure backs
        /// chk_fish, b1_sp2, b1_sp3 and update_idcasttmp.
        /// </summary>
        internal static DataTable b1_sp(int st, int id)
        {
            DataTable g = new DataTable();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "b1_sp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@st", st);
                s.Parameters.AddWithValue("@id", id);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(g);
                return g;
            }
            catch (SqlException sqlex)
            {
                // The message is shown first, then null is returned. Callers must check for null
                // before using the table.
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                g = null;
                return g;
            }
            finally
            {

                conn.Close();

            }
        }
        internal static int b1_sp3(int st, int id)
        {
            DataTable g = new DataTable();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "b1_sp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@st", st);
                s.Parameters.AddWithValue("@id", id);
                // The type of @outvar is inferred from the int 0, so it is an Int output. A DBNull
                // value makes Convert.ToInt32 throw InvalidCastException, which is not caught
                // here.
                SqlParameter SQO = s.Parameters.AddWithValue("@outvar", (0));
                SQO.Direction = ParameterDirection.Output;
                s.ExecuteNonQuery();
                return Convert.ToInt32(s.Parameters["@outvar"].Value);
                
            }
            catch (SqlException)
            {
                 return -1;
            }
            finally
            {

                conn.Close();

            }
        }
        /// <summary>
        /// Reads the terminal id. It returns false and sets idpc to -1 only on SqlException. Other
        /// exceptions, including the cast of a null output, go to the caller.
        /// </summary>
        public static bool readidpc1(out int idpc)
        {
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "readidpc_sp";
                s.CommandType = CommandType.StoredProcedure;
                SqlParameter sq = s.Parameters.Add("@outvar", SqlDbType.Int);
                sq.Direction = ParameterDirection.Output;
                s.ExecuteNonQuery();
                // A direct cast, so a DBNull output throws InvalidCastException here.
                idpc = (int)s.Parameters["@outvar"].Value;
                return true;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(Convert.ToString(sqlex));
                idpc = -1;
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// The method runs b1_sp with st, id and the decimal tnff2. It returns the table, or null
        /// on a SqlException without any message.
        /// </summary>
        internal static DataTable b1_sp2(int st, decimal tnff2, int id)
        {
            DataTable g = new DataTable();

            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "b1_sp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@st", st);
                s.Parameters.AddWithValue("@id", id);
                s.Parameters.AddWithValue("@tnff2", tnff2);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(g);
                return g;
            }
            catch (SqlException)
            {
                g = null;
                return g;
            }
            finally
            {

                conn.Close();

            }
        }
        /// <summary>
        /// Moves the temporary receipt lines for b to customer idcastt. The error is shown with the
        /// procedure name prefixed.
        /// </summary>
        internal static void trans_from_prctmp2_to_prctmp(long b, int idcastt)
        {

            try
            {
                // The method uses the shared conn and returns nothing. A failed transfer is
                // reported only through the message box, so callers continue as if it succeeded.
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "trans_from_prctmp2_to_prctmp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@b", b);
                s.Parameters.AddWithValue("@idcastt", idcastt);
                s.ExecuteNonQuery();
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show("trans_from_prctmp2_to_prctmp"+sqlex.ToString(), "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();

            }
        }
        /// <summary>
        /// The method inserts one item through add_new_prc on a local connection. It returns true
        /// once the call completes, and false after showing a SqlException message. Other
        /// exceptions propagate.
        /// </summary>
        internal static bool add_newkala(string nam, string unit, string unit2, decimal numb, int box, decimal price, decimal pric, string unam, decimal price1, decimal price2, float numbtmp, decimal wi, float tp, string barcod, int err_numb, long minnumb, string vi_numb, decimal ptk, decimal lowprice, decimal hightprice, int gid, int fj, decimal darsad, double per_av, double per_ma, int gid2)
        {
            SqlConnection Conn = new SqlConnection(mainclass.ConString);
            try
            {

                Conn.Open();
                SqlCommand s = Conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "add_new_prc";
                s.Parameters.AddWithValue("@nam", nam);
                s.Parameters.AddWithValue("@unit", unit);
                s.Parameters.AddWithValue("@unit2", unit2);
                s.Parameters.AddWithValue("@numb", numb);
                s.Parameters.AddWithValue("@box", box);
                s.Parameters.AddWithValue("@price", price);
                s.Parameters.AddWithValue("@pric", pric);
                s.Parameters.AddWithValue("@unam", unam);
                s.Parameters.AddWithValue("@price1", price1);
                s.Parameters.AddWithValue("@price2", price2);
                // numbtmp and tp are floats, so they are sent as real, while wi is a decimal.
                // Changing a parameter's C# type changes the SQL type that AddWithValue infers.
                s.Parameters.AddWithValue("@numbtmp", numbtmp);
                s.Parameters.AddWithValue("@wi", wi);
                s.Parameters.AddWithValue("@tp", tp);
                s.Parameters.AddWithValue("@barcod", barcod);
                s.Parameters.AddWithValue("@err_numb", err_numb);
                s.Parameters.AddWithValue("@minnumb", minnumb);
                s.Parameters.AddWithValue("@vi_numb", vi_numb);
                s.Parameters.AddWithValue("@ptk", ptk);
                s.Parameters.AddWithValue("@lowprice", lowprice);
                s.Parameters.AddWithValue("@hightprice", hightprice);
                // Several arguments are renamed on the way out: gid becomes @groupid, gid2 becomes
                // @groupid2, fj becomes @f_j and darsad becomes @vpercent.
                s.Parameters.AddWithValue("@groupid", gid);
                s.Parameters.AddWithValue("@groupid2", gid2);
                s.Parameters.AddWithValue("@f_j", fj);
                s.Parameters.AddWithValue("@vpercent", darsad);
                s.Parameters.AddWithValue("@per_av", per_av);
                s.Parameters.AddWithValue("@per_ma", per_ma);

                s.ExecuteNonQuery();
                return true;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message.ToString(), "صبا");
                return false;
            }
            finally
            { Conn.Close(); }
        }

        public static bool add_newperson(int id, int idkol, int idmoin, int tafseal, string nam, string tel, string adr, string fax, string unam, DateTime dat, string cod, int pricetype, decimal cr, decimal cr2, int idgroup, int isf, string yad, int monid, string berthdate, string mariajdate)
        {
            SqlConnection Conn = new SqlConnection(mainclass.ConString);
            try
            {
                Conn.Open();
                SqlCommand s = Conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "newcast1ins2_sp";
                s.Parameters.AddWithValue("@id", id);
                s.Parameters.AddWithValue("@idkol", idkol);
                s.Parameters.AddWithValue("@idmoin", idmoin);
                s.Parameters.AddWithValue("@tafseal", tafseal);
                s.Parameters.AddWithValue("@nam", nam);
                s.Parameters.AddWithValue("@tel", tel);
                s.Parameters.AddWithValue("@adr", adr);
                s.Parameters.AddWithValue("@fax", fax);
                s.Parameters.AddWithValue("@unam", unam);
                s.Parameters.AddWithValue("@dat", dat);
                s.Parameters.AddWithValue("@cod", cod);
                s.Parameters.AddWithValue("@pricetype", pricetype);
                s.Parameters.AddWithValue("@cr", cr);
                s.Parameters.AddWithValue("@cr2", cr2);
                s.Parameters.AddWithValue("@idgroup", idgroup);
                s.Parameters.AddWithValue("@isf", isf);
                s.Parameters.AddWithValue("@yad", yad);
                s.Parameters.AddWithValue("@monid", monid);
                s.Parameters.AddWithValue("@berthdate", berthdate);
                // The argument mariajdate is sent as @mareajdate, and both date-like values are
                // sent as strings rather than DateTime.
                s.Parameters.AddWithValue("@mareajdate", mariajdate);

                SqlParameter param = s.Parameters.Add("@result", SqlDbType.Int);

                param.Direction = ParameterDirection.Output;

                s.ExecuteNonQuery();

                // A direct cast, so a DBNull @result throws InvalidCastException. That exception
                // is not caught here.
                int c = (int)s.Parameters["@result"].Value;

                if (c == 0)
                    return true;

                else
                    
                    {
                        // A nonzero code, such as 3, is shown as the bare number "3" before false
                        // is returned. The method gives no further meaning to the code.
                        MessageBox.Show(c.ToString());
                        return false;
                    }
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message);
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Fills the caller's dt, cleared first, with the user's id, password and yallowuser. True
        /// only means a row with that id exists. The stored password is left in dt for the caller
        /// to compare, and the password argument is not used in the query.
        /// </summary>
        public static bool chkpass(string username, string password, DataTable dt)
        {
            // This connection comes from mainclass.ConnectionString2 rather than ConString, so the
            // users table is read through whatever connection that helper returns.
            SqlConnection Conn = mainclass.ConnectionString2();

            string q = "select id,password,yallowuser from users where id=@id";
            try
            {
                Conn.Open();
                SqlCommand s = Conn.CreateCommand();
                s.CommandText = q;
                s.CommandType = CommandType.Text;
                // A null username is sent as DBNull, which matches no row, so the result is false.
                s.Parameters.AddWithValue("@id", (object)username ?? DBNull.Value);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                // Clear removes rows from an earlier call so they do not pile up. The columns
                // stay, and Fill reuses them when the names match.
                dt.Clear();
                sql.Fill(dt);
                if (dt.Rows.Count != 0)
                    return true;
                return false;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.ToString());
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Writes the current user. The update has no WHERE clause, so it sets every row in
        /// currentuser. yut is stored as 1 or 0.
        /// </summary>
        internal static void setcuruser(int uidt, bool yut, string username)
        {
            // This connection comes from mainclass.ConnectionString, which is distinct from the
            // ConString field used by most other methods.
            SqlConnection Conn = mainclass.ConnectionString();
            int i = 0;
            if (yut)
                i = 1;
            // Only integers are concatenated into the SQL. The user name goes through a parameter.
            string q = "update currentuser set curuser=@curuser,yallowuser=" + i.ToString()+",curuserid="+uidt.ToString();

            try
            {
                Conn.Open();
                SqlCommand s = Conn.CreateCommand();
                s.CommandText = q;
                s.CommandType = CommandType.Text;
                // A null username is stored as an empty string instead of NULL.
                s.Parameters.AddWithValue("@curuser", (object)username ?? string.Empty);
                s.ExecuteNonQuery();
            }
            catch (SqlException sqex)
            {
                MessageBox.Show(sqex.ToString());
            }
            finally
            {
                Conn.Close();
            }

        }
        /// <summary>
        /// The poem id is chosen before the query, so each call may return a different row. It
        /// returns null on SqlException.
        /// </summary>
        public static DataTable rptfall()
        {
            int idpoem = main.random_poem();
            DataTable dt = new DataTable();
            try
            {
                // The method uses the shared conn. The random id was fetched before the open, so
                // the connection is not held while main.random_poem runs.
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "s_fallrpt_sp";
                s.CommandType = CommandType.StoredProcedure;
                s.Parameters.AddWithValue("@idpoem", idpoem);
                SqlDataAdapter sql = new SqlDataAdapter(s);
                sql.Fill(dt);
                return dt;
            }
            catch (SqlException)
            {
                dt = null;
                return dt;
            }
            finally
            {
                conn.Close();
            }

        }
        /// <summary>
        /// The procedure must run first. It prepares the data that the view
        /// S_Vreportforooshsandoogh then reads on a separate connection. Errors from either step
        /// propagate.
        /// </summary>
        public static DataTable rptsandoogh(int iduser, int stut)
        {
            SqlCommand cmd = new SqlCommand("reportforoshsandoghsubform_2", new SqlConnection(mainclass.ConString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@iduser", iduser);
            cmd.Parameters.AddWithValue("@stut", stut);
            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            // The first connection is closed before the view is read. The view query then runs on
            // a second, new connection that the adapter opens and closes.
            cmd.Connection.Close();

            SqlCommand cmd2 = new SqlCommand("select * from S_Vreportforooshsandoogh", new SqlConnection(mainclass.ConString));
            SqlDataAdapter sql = new SqlDataAdapter(cmd2);
            DataTable dt = new DataTable();
            sql.Fill(dt);
            return dt;
        }

        /// <summary>
        /// The method saves all settings in one call to edit_seting on a new connection. A
        /// SqlException is shown as full text, and the method returns nothing either way.
        /// </summary>
        public static void edit_seting(long ps, long pz, long fa, int pnum1, int pnum2, int pnum3, string pname1, string pname2, string pname3, bool del_kala,
    string themename, bool p_add_mosh, bool p_takhfif, bool p_addf, bool p_mande, double lmargin, bool p_mab_av_ma, bool changesize, int farsisaz, int tarazo, int auto_new_fish, bool chk_kol, bool no_exit, bool show_numb, bool load_setting, int active_printer_kala, int paf3, int paf5, int show_frm_numb, string pagename, string barcodprintername)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {

                cmd = new SqlCommand("edit_seting", new SqlConnection(mainclass.ConString));
                cmd.CommandType = CommandType.StoredProcedure;
                // Several arguments use different parameter names: pnum1 to pnum3 become @pn1 to
                // @pn3, themename becomes @thname and p_addf becomes @p_add_f. Bool values go as
                // bit and lmargin goes as float.
                cmd.Parameters.AddWithValue("@ps", ps);
                cmd.Parameters.AddWithValue("@pz", pz);
                cmd.Parameters.AddWithValue("@fa", fa);
                cmd.Parameters.AddWithValue("@p_mab_av_ma", p_mab_av_ma);
                cmd.Parameters.AddWithValue("@pn1", pnum1);
                cmd.Parameters.AddWithValue("@pn2", pnum2);
                cmd.Parameters.AddWithValue("@pn3", pnum3);
                cmd.Parameters.AddWithValue("@pname1", pname1);
                cmd.Parameters.AddWithValue("@pname2", pname2);
                cmd.Parameters.AddWithValue("@pname3", pname3);
                cmd.Parameters.AddWithValue("@del_kala", del_kala);
                cmd.Parameters.AddWithValue("@thname", themename);
                cmd.Parameters.AddWithValue("@p_add_mosh", p_add_mosh);
                cmd.Parameters.AddWithValue("@p_takhfif", p_takhfif);
                cmd.Parameters.AddWithValue("@p_add_f", p_addf);
                cmd.Parameters.AddWithValue("@p_mande", p_mande);
                cmd.Parameters.AddWithValue("@lmargin", lmargin);
                cmd.Parameters.AddWithValue("@changesize", changesize);
                cmd.Parameters.AddWithValue("@farsisaz", farsisaz);
                cmd.Parameters.AddWithValue("@tarazo", tarazo);
                cmd.Parameters.AddWithValue("@auto_new_fish", auto_new_fish);
                cmd.Parameters.AddWithValue("@chk_kol", chk_kol);
                cmd.Parameters.AddWithValue("@no_exit", no_exit);
                cmd.Parameters.AddWithValue("@show_numb", show_numb);
                cmd.Parameters.AddWithValue("@load_setting", load_setting);
                cmd.Parameters.AddWithValue("@active_printer_kala", active_printer_kala);
                cmd.Parameters.AddWithValue("@paf3", paf3);
                cmd.Parameters.AddWithValue("@paf5", paf5);
                cmd.Parameters.AddWithValue("@show_frm_numb", show_frm_numb);
                cmd.Parameters.AddWithValue("@pagename", pagename);
                cmd.Parameters.AddWithValue("@barcodprintername",barcodprintername);             

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ae)
            {
                MessageBox.Show(ae.ToString());
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// The method writes user settings through update_usersetting on a new connection. The
        /// three fmab, emab and takhfif triples are passed in matching order 1 to 3.
        /// </summary>
        public static void update_userseting(DateTime fd, DateTime ed, decimal fmab1, decimal emab1, decimal takhfif1, decimal fmab2, decimal emab2, decimal takhfif2,
   decimal fmab3, decimal emab3, decimal takhfif3, bool del_kala, bool av_ma, bool app_takhfif, decimal r_num, int r_type, bool bed_forosh, bool chk_kart, int mab, bool chk_pay_type)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {

                cmd = new SqlCommand("update_usersetting", new SqlConnection(mainclass.ConString));
                cmd.CommandType = CommandType.StoredProcedure;
                // fd and ed become @fdate and @edate, app_takhfif becomes @apply_takhfif and mab
                // becomes @mab_kart. The other names match their parameters.
                cmd.Parameters.AddWithValue("@fdate", fd);
                cmd.Parameters.AddWithValue("@edate", ed);
                cmd.Parameters.AddWithValue("@fmab1", fmab1);
                cmd.Parameters.AddWithValue("@emab1", emab1);
                cmd.Parameters.AddWithValue("@takhfif1", takhfif1);
                cmd.Parameters.AddWithValue("@fmab2", fmab2);
                cmd.Parameters.AddWithValue("@emab2", emab2);
                cmd.Parameters.AddWithValue("@takhfif2", takhfif2);
                cmd.Parameters.AddWithValue("@fmab3", fmab3);
                cmd.Parameters.AddWithValue("@emab3", emab3);
                cmd.Parameters.AddWithValue("@takhfif3", takhfif3);
                cmd.Parameters.AddWithValue("@del_kala", del_kala);
                cmd.Parameters.AddWithValue("@av_ma", av_ma);
                cmd.Parameters.AddWithValue("@apply_takhfif", app_takhfif);
                cmd.Parameters.AddWithValue("@r_num", r_num);
                cmd.Parameters.AddWithValue("@r_type", r_type);
                cmd.Parameters.AddWithValue("@bed_forosh", bed_forosh);
                cmd.Parameters.AddWithValue("@chk_kart", chk_kart);
                cmd.Parameters.AddWithValue("@mab_kart", mab);
                cmd.Parameters.AddWithValue("@chk_pay_type", chk_pay_type);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ae)
            {
                MessageBox.Show(ae.ToString());
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        public static bool close_sp(string dat,int ids)
        {
            // main.ptoe converts dat before any connection is opened, so an exception it throws
            // reaches the caller without touching the database.
            DateTime a=main.ptoe(dat);
            int vout = 0;
            var err_fishno = 0;
            try
            {
                // Uses the shared static conn. The finally block closes it on every path. A caller
                // must not hold that connection open across this call.
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "ctrl_f6";
                 // The timeout is in seconds and set very high, because the closing procedure may
                 // process a whole day of receipts.
                 s.CommandTimeout=150000;
                 s.Parameters.AddWithValue("dat", a);
                 s.Parameters.AddWithValue("@idsandogh", ids);
                 SqlParameter er = s.Parameters.Add("@error", SqlDbType.Int);
                 SqlParameter eerfish = s.Parameters.Add("@err_fishno", SqlDbType.Int);
                 er.Direction = ParameterDirection.Output;
                 eerfish.Direction = ParameterDirection.Output;
                 s.ExecuteNonQuery();
                    // Reads through ToString, so a null output becomes an empty string before
                    // mainclass.Nz sees it.
                    vout =Convert.ToInt32(mainclass.Nz(s.Parameters["@error"].Value.ToString(),"0"));
                    // Worked example: if @error is 3 and @err_fishno is 42, the message includes
                    // 42 and the method returns false. If @error is 0, it returns true at once.
                    // Codes 2 and 4 to 7 each show a fixed message and return false.
                    if (vout == 0)
                        return true;
                    else if (vout == 1)
                    {
                      // The receipt number is read only for codes 1 and 3. For other codes it is
                      // left at 0 and never shown.
                      err_fishno= Convert.ToInt32(mainclass.Nz(s.Parameters["@err_fishno"].Value.ToString(),"0"));
                        MessageBox.Show("ایراد در ثبت اطلاعات صندوق،لطفا فیش شماره  " + err_fishno.ToString()+"  را بررسی کنید توجه کنید که وضعیت پرداختها را نیز با زدن کلید پرداختها بررسی کنید", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    else if(vout == 2)
                    {
                        MessageBox.Show("لطفا ابتدا یک فیش جدید ایجاد کنید سپس اقدام به بستن صندوق کنید", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    else if (vout == 3)
                    {
                         err_fishno= Convert.ToInt32(mainclass.Nz(s.Parameters["@err_fishno"].Value.ToString(),"0"));
                        MessageBox.Show("ایراد در ثبت اطلاعات صندوق،لطفا فیش شماره  " + err_fishno.ToString() + "  را بررسی کنید توجه کنید که وضعیت پرداختها را نیز با زدن کلید پرداختها بررسی کنید", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    else if (vout == 4)
                    {
                        MessageBox.Show("سرفصل تفضیلی فروش تعریف نشده است", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    else if (vout == 5)
                    {
                        MessageBox.Show("سرفصل تفضیلی برگشت فروش تعریف نشده است", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    else if (vout == 6)
                    {
                        MessageBox.Show("سرفصل تفضیلی تخفیف فروش تعریف نشده است", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    else if (vout == 7)
                    {
                        MessageBox.Show("سرفصل تفضیلی عوارض ومالیات فروش تعریف نشده است", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return false;
                    }
                    

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                conn.Close();

            }

            // Reached only when @error is a code outside 0 to 7.
            return false;
        }
        public static bool mahak_insert_sp(int cod, int fnum, decimal price, float wi, int scale_id)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand cmd2 = new SqlCommand("insert_mahak_tmp", conn);
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.Parameters.AddWithValue("@cod", cod);
                cmd2.Parameters.AddWithValue("@fnum", fnum);
                cmd2.Parameters.AddWithValue("@price", price);
                // wi is a float, so it is sent as real. scale_id is renamed to @scaleid.
                cmd2.Parameters.AddWithValue("@wi", wi);
                cmd2.Parameters.AddWithValue("@scaleid", scale_id);
                SqlParameter p = cmd2.Parameters.Add("@output", SqlDbType.Int);
                p.Direction = ParameterDirection.Output;
                cmd2.ExecuteNonQuery();
                // This is a direct cast, so a DBNull output throws InvalidCastException. That
                // exception is not caught, and it reaches the caller after the connection closes.
                int f = (int)cmd2.Parameters["@output"].Value;
                if (f == 0)
                    return true;
                else
                    return false;

            }
            catch (SqlException SQLEX)
            {
                MessageBox.Show(SQLEX.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return false;
        }
        public static bool mahak_t_prctmp(int fnum, int idtot, int idcast, int scale_id)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand cmd27 = conn.CreateCommand();
                cmd27.CommandText = "mahak_tp_prctmp";
                cmd27.CommandType = CommandType.StoredProcedure;
                cmd27.Parameters.AddWithValue("@fnum", fnum);
                cmd27.Parameters.AddWithValue("@idtot", idtot);
                cmd27.Parameters.AddWithValue("@idcast", idcast);
                cmd27.Parameters.AddWithValue("@scaleid", scale_id);
                // The type of @error is inferred from the int 0, so it is an Int output.
                // Convert.ToInt32 throws InvalidCastException if it comes back as DBNull.
                SqlParameter p = cmd27.Parameters.AddWithValue("@error",0);
                p.Direction = ParameterDirection.Output;
                cmd27.ExecuteNonQuery();
                    int v = Convert.ToInt32(cmd27.Parameters["@error"].Value);
                    if (v == 0)
                        return true;
                    else
                        return false;
            }
            catch (SqlException SQLEX)
            {
                MessageBox.Show(SQLEX.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            { conn.Close(); }
            return false;
        }
        public static bool check_credit_addkala(int idcast, decimal mab_kala,int fishno)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand cmd27 = conn.CreateCommand();
                cmd27.CommandText = "check_credit_sp";
                cmd27.CommandType = CommandType.StoredProcedure;
                cmd27.Parameters.AddWithValue("@idcast", idcast);
                cmd27.Parameters.AddWithValue("@mab_kala", mab_kala);
                cmd27.Parameters.AddWithValue("@fishno", fishno);
                SqlParameter p = cmd27.Parameters.AddWithValue("@res", 0);
                p.Direction = ParameterDirection.Output;
                cmd27.ExecuteNonQuery();
                int v = Convert.ToInt32(cmd27.Parameters["@res"].Value);
                if (v == 0)
                    return true;
                else
                    return false;
            }
            catch (SqlException SQLEX)
            {
                MessageBox.Show(SQLEX.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            { conn.Close(); }
            return false;
        }
        /// <summary>
        /// This method has the same shape as check_credit_addkala, but it calls check_credit_pay_sp
        /// with a payment amount. A result of 0 gives true. Every other result, and every
        /// SqlException, gives false.
        /// </summary>
        public static bool check_credit_pay(int idcast, decimal mab_pay,int fishno)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand cmd27 = conn.CreateCommand();
                cmd27.CommandText = "check_credit_pay_sp";
                cmd27.CommandType = CommandType.StoredProcedure;
                cmd27.Parameters.AddWithValue("@idcast", idcast);
                cmd27.Parameters.AddWithValue("@mab_pay", mab_pay);
                cmd27.Parameters.AddWithValue("@fishno", fishno);
                SqlParameter p = cmd27.Parameters.AddWithValue("@res", 0);
                p.Direction = ParameterDirection.Output;
                cmd27.ExecuteNonQuery();
                int v = Convert.ToInt32(cmd27.Parameters["@res"].Value);
                if (v == 0)
                    return true;
                else
                    return false;
            }
            catch (SqlException SQLEX)
            {
                MessageBox.Show(SQLEX.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            { conn.Close(); }
            return false;
        }
        /// <summary>
        /// A b1_sp write keyed by the st code the caller passes. It runs on its own connection, not
        /// the shared one.
        /// </summary>
        public static void update_idcasttmp(int st, decimal mab_hazine, int fishno, int idpakhsh, string secnam)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandText = "b1_sp";
                s.CommandType = CommandType.StoredProcedure;
                // Unlike the other b1_sp callers, this call sends no @id. It passes mab_hazine,
                // fishno, idpakhsh and secnam together with st.
                s.Parameters.AddWithValue("@st", st);
                s.Parameters.AddWithValue("@mab_hazine", mab_hazine);
                s.Parameters.AddWithValue("@fishno", fishno);
                s.Parameters.AddWithValue("@idpakhsh", idpakhsh);
                s.Parameters.AddWithValue("@secnam", secnam);
                s.ExecuteNonQuery();
               
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();

            }
        }
        /// <summary>
        /// These DataSet readers return the same DataSet even after an error, possibly with no
        /// tables. Callers indexing Tables[0] must check the table count.
        /// </summary>
        public static DataSet sel_numb_comp(int cod)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "numb_compare_sp";
                // CommandTimeout is in seconds, so 15000 allows the procedure to run for hours
                // before it times out.
                s.CommandTimeout = 15000;
                s.Parameters.AddWithValue("@st", 1);
                s.Parameters.AddWithValue("@cod", cod);
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                return d;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return d;
        }
        /// <summary>
        /// The method fills a DataSet from chk_pay_fish for one id. Because it shares the error
        /// behavior of the reader above, a failure still returns a DataSet, which may have no
        /// tables.
        /// </summary>
        public static DataSet chk_pay_fish(long id)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "chk_pay_fish";
                s.CommandTimeout = 15000;
                s.Parameters.AddWithValue("@id", id);
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                return d;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return d;
        }
        /// <summary>
        /// The method fills a DataSet from auto_barcod_sp for numb. On a SqlException it shows the
        /// message and returns the unfilled DataSet.
        /// </summary>
        public static DataSet auto_barcod(int numb)
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "auto_barcod_sp";
                s.Parameters.AddWithValue("@numb", numb);
                s.CommandTimeout = 15000;
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                return d;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return d;
        }
        /// <summary>
        /// Returns the first column of the first row as an int, or 0 when there are no rows or on a
        /// SqlException.
        /// </summary>
        public static int search_barcod(string b)
        {
            int r = 0;
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "set_new_barcod_sp";
                s.Parameters.AddWithValue("@b", b);
                s.CommandTimeout = 15000;
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                // Only SqlException is caught. A result with no table, or a DBNull first cell that
                // ToString turns into "", throws to the caller after the connection closes.
                if (d.Tables[0].Rows.Count != 0)
                {
                    r = Convert.ToInt32(d.Tables[0].Rows[0][0].ToString());
                }
                return r;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return r;
        }
        /// <summary>
        /// The price type defaults to 1, both when the customer has no row and on any error.
        /// </summary>
        public static int pricetype(int idcast)
        {
            int r = 1;
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "pricetype_sp";
                s.Parameters.AddWithValue("@idcast", idcast);
                SqlDataAdapter ad = new SqlDataAdapter(s);
                ad.Fill(d);
                // r is reset to 1 before the row check, so a customer with no row still yields 1.
                // Worked example: a row with pricetype "3" gives 3.
                r = 1;
                if (d.Tables[0].Rows.Count != 0)
                {
                    r = Convert.ToInt32(d.Tables[0].Rows[0]["pricetype"].ToString());
                }
                return r;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            catch (Exception sqlex)
            {
                // This second catch also handles non-SQL failures, such as a pricetype that cannot
                // be parsed. In that case the message is shown and the method returns 1.
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return r;
        }
        public static int search_cod_dibal(int acc_cod, int trazo_no)
        {
            int r = 0;
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "dibal_scale";
                s.Parameters.AddWithValue("@st", 21);
                s.Parameters.AddWithValue("@acc", acc_cod);
                s.Parameters.AddWithValue("@tarazo_no", trazo_no);
                s.CommandTimeout = 15000;
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                if (d.Tables[0].Rows.Count != 0)
                {
                    r = Convert.ToInt32(d.Tables[0].Rows[0][0].ToString());
                }
                return r;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return r;
        }
        public static string search_cod_dibal2(int acc_cod, int trazo_no)
        {
            string r = "";
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "dibal_scale";
                s.Parameters.AddWithValue("@st", 22);
                s.Parameters.AddWithValue("@acc", acc_cod);
                s.Parameters.AddWithValue("@tarazo_no", trazo_no);
                s.CommandTimeout = 15000;
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                if (d.Tables[0].Rows.Count != 0)
                {
                    r = d.Tables[0].Rows[0]["barcod"].ToString();
                }
                return r;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return r;
        }
        public static int search_cod_dibal3(int acc_cod, int idtrazo)
        {
            int r = 0;
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet d = new DataSet();
            try
            {
                conn.Open();
                SqlCommand s = conn.CreateCommand();
                s.CommandType = CommandType.StoredProcedure;
                s.CommandText = "dibal_scale";
                s.Parameters.AddWithValue("@st", 29);
                s.Parameters.AddWithValue("@acc", acc_cod);
                s.Parameters.AddWithValue("@tarazo_no", idtrazo);
                s.CommandTimeout = 15000;
                SqlDataAdapter ad = new SqlDataAdapter(s);
                d.Clear();
                ad.Fill(d);
                if (d.Tables[0].Rows.Count != 0)
                {
                    r = Convert.ToInt32(d.Tables[0].Rows[0]["utype"].ToString());
                }
                else
                {
                     // When no row is found, two messages are shown, first the acc_cod value and
                     // then a fixed text. The method still returns 0, so callers cannot tell this
                     // case from a utype of 0.
                     MessageBox.Show(acc_cod.ToString(),"صبا");
                    MessageBox.Show("ایراد درتشخبص نوع کالا");
                }
                
                return r;
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
            finally
            {
                conn.Close();
            }
            return r;
        }

    }
}
