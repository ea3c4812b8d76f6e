/*
 * Keeps a till's local SQL Server database and a central server in step through two stored
 * procedures, send_data_on_web on the local connection and get_data_from_web on the server
 * connection, each switching on an @st number. Pushes read this till's rows locally and write them
 * to the server one call per row, many of them after a server-side delete. Pulls fetch rows above
 * a locally stored version, write them locally, then save the last row's version. Three
 * orchestrating methods sequence these steps behind settings flags or a server check, and fold the
 * results into res_all, server_is_ok and is_comp.
 */
using Intek.PcPosLibrary;
using POS_PC_v3.cemes;
using POS_PC_v3.F4;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// Holds no connection between calls; the four public bool fields are its only state. The
    /// orchestrating methods reset res_all and server_is_ok at their start, and the two async ones
    /// also reset is_comp. The fields therefore describe whichever run wrote them last on this
    /// instance. Every helper below creates its own SqlConnection objects and closes them before
    /// returning, so helpers can be called in any order without sharing a connection.
    /// </summary>
    class sync_with_server
    {

        /// <summary>
        /// Overall result of the last run. It starts true and is cleared by any step that fails, so
        /// one failed step marks the whole run failed.
        /// </summary>
        public bool res_all;
        /// <summary>
        /// Not set anywhere in this class.
        /// </summary>
        public bool res_task;
        /// <summary>
        /// False only when the opening connection probe to the server failed. Callers can use it to
        /// tell "server unreachable" apart from "a step failed".
        /// </summary>
        public bool server_is_ok;
        /// <summary>
        /// Completion signal for the async void methods. Those methods cannot be awaited, so
        /// callers poll this flag. It is set false at the start and true on every exit path.
        /// </summary>
        public bool is_comp;
        /// <summary>
        /// Full push of the till's receipts, receipt lines, payments and cash-outs. Returns false
        /// if the server is unreachable or any of the four sends reports failure. Nothing is pushed
        /// unless chk_sabt_last_close() allows it.
        /// </summary>
        public bool run_sync_send_idcasttmp_pay_payoutfish()
        {

            // The trace is written before the reachability probe and uses only the local database.
            // When tracing is switched on, this line therefore appears even when the server turns
            // out to be unreachable.
            add_to_t2("run_sync_send_idcasttmp_pay_payoutfish");
            res_all = true;
            server_is_ok = true;

            // Opens and immediately closes a server connection as a reachability probe. If the
            // server cannot be reached, the method stops before anything is deleted on the server.
            using (SqlConnection ServerConn = new SqlConnection(mainclass.constringserver()))
            {
                try
                {
                    ServerConn.Open();
                }
                catch (Exception ex)
                {
                    res_all = false;
                    server_is_ok = false;
                    // Returning here skips run_ctrlf6_on_server, the pending-close check and every
                    // delete, so nothing on the server is touched when the probe fails.
                    return res_all;
                }
                finally
                {
                    ServerConn.Close();
                }
            }

            // Null when the progress form is not open. In that case, throwaway labels receive the
            // progress text instead.
            send_to_server frm = (send_to_server)Application.OpenForms["send_to_server"];


            // These labels are created on the calling thread with no parent and no window handle.
            // A control without a handle and without a parent that has one reports InvokeRequired
            // as false. When no progress form is open, the send methods therefore set these
            // labels' Text directly from their pool threads, and nothing is shown anywhere.
            Label lf_c = new Label();
            Label lf_r = new Label();




            // Runs the server-side procedure before the push as well as after a pull, so the
            // server's state is refreshed for this client either way.
            run_ctrlf6_on_server();


            #region run project


            // Pushing only happens when the server reports no pending close for this till. The
            // four deletes below clear this till's earlier copies on the server so the resend does
            // not duplicate rows.
            if (chk_sabt_last_close() == true)
            {
                del_prctmp2();
                del_pay();
                del_payoutfish();
                del_idcasttmp();

                // With the form open, the first task reports into lf_c and lf_r. send_idcasttmp
                // writes the receipt count into the first label and the running row number into
                // the second.
                if (frm != null)
                {
                    lf_c = frm.lf_c;
                    lf_r = frm.lf_r;
                }
                // Each task gets its own copies of the label references. lf_c and lf_r are
                // reassigned before the tasks run, and a lambda that captured them directly would
                // see the later labels.
                Label c1 = lf_c, r1 = lf_r;

                // The four sends run in parallel on pool threads. Each opens its own connections,
                // so they share no SqlConnection.
                var resl1 = Task<bool>.Factory.StartNew(() =>
                {
                    // Runs on a thread-pool thread. The form's labels belong to the UI thread,
                    // which is why send_idcasttmp checks InvokeRequired before every label update
                    // instead of setting Text directly.
                    bool tas_1 = this.send_idcasttmp(c1, r1);
                    return tas_1;
                });
                if (frm != null)
                {
                    // The second pair, lk_c and lk_r, goes to send_prctmp2 for receipt lines.
                    // Without the form, lf_c and lf_r keep pointing at the throwaway labels, so
                    // every task shares those two.
                    lf_c = frm.lk_c;
                    lf_r = frm.lk_r;
                }
                Label c2 = lf_c, r2 = lf_r;

                // This task starts while the receipt task may still be running. Nothing in this
                // method makes a receipt reach the server before its lines, so the two pushes
                // interleave freely.
                var resl2 = Task<bool>.Factory.StartNew(() =>
                {
                    bool tas_2 = this.send_prctmp2(c2, r2);
                    return tas_2;
                });
                if (frm != null)
                {
                    // The third pair, ld_c and ld_r, carries payment progress from send_pay.
                    lf_c = frm.ld_c;
                    lf_r = frm.ld_r;
                }
                // c3 and r3 are fixed before del_pay runs, so the third task gets the ld labels
                // however long the delete takes.
                Label c3 = lf_c, r3 = lf_r;
                // A second delete of this till's payments on the server just before send_pay
                // starts, after the two other sends have already begun.
                del_pay();
                var resl3 = Task<bool>.Factory.StartNew(() =>
                {
                    // Starts only after the second del_pay has returned, because del_pay runs
                    // synchronously on this thread before StartNew is called.
                    bool tas_3 = this.send_pay(c3, r3);
                    return tas_3;
                });
                if (frm != null)
                {
                    // The fourth pair, ldk_c and ldk_r, carries cash-out progress from
                    // send_payout_fish.
                    lf_c = frm.ldk_c;
                    lf_r = frm.ldk_r;
                }
                Label c4 = lf_c, r4 = lf_r;
                var resl4 = Task<bool>.Factory.StartNew(() =>
                {
                    // send_payout_fish is also called from send_partial_idcasttmp with throwaway
                    // labels. Here it gets the form's labels when the form is open.
                    bool tas_4 = this.send_payout_fish(c4, r4);
                    return tas_4;
                });

                // The returned task is not awaited. The actual waiting happens at the .Result
                // reads below, which block until each task has finished.
                Task.WhenAll(resl1, resl2, resl3 , resl4);



              

                // Any single false result fails the whole run, but the other sends still complete.
                if (resl1.Result == false)
                {
                    res_all = false;
                }

                if (resl2.Result == false)
                {
                    res_all = false;
                }
                if (resl3.Result == false)
                {
                    res_all = false;
                }
                if (resl4.Result == false)
                {
                    res_all = false;
                }
               

                wb_numtmp();



            }
            #endregion

            // When chk_sabt_last_close() returns false, the gated block is skipped and this
            // returns the true set at the start. A blocked push therefore reads as success to the
            // caller, and server_is_ok stays true as well.
            return res_all;
        }
        #region add_to_t2
        /// <summary>
        /// Appends a trace line to local table t2, but only when user setting gfs82 is non-zero.
        /// With the setting at 0, this costs one lookup and writes nothing.
        /// </summary>
        public void add_to_t2(string sharh)
        {
            // The setting is read on every call, so switching it on or off takes effect at the
            // next trace line without a restart.
            int login_create_t2 = 0;
            // Convert.ToInt32 turns a null lookup result into 0, which disables logging. This read
            // sits outside the try below. An exception from the lookup or the conversion therefore
            // reaches the caller of add_to_t2, and through it the sync step that wanted to trace.
            login_create_t2 = Convert.ToInt32(main.DLookup("gfs82", "userseting", ""));
            if (login_create_t2 == 0)
            {
                // no save log 
            }
            else
            {
                // A separate connection is used for each trace line. The using block disposes it
                // whether the insert succeeds or a message box is shown.
                using (SqlConnection cnn = new SqlConnection(mainclass.ConString))
                {
                    SqlCommand cmd = new SqlCommand();
                    string _time = DateTime.Now.TimeOfDay.ToString();
                    // The time of day is appended so trace lines can be ordered, for example
                    // "get_user  14:03:22.1234567".
                    sharh = sharh + "  " + _time;
                    try
                    {
                        cmd.Connection = cnn;
                        cmd.CommandType = CommandType.Text;
                        // CommandTimeout is in seconds, so one trace insert may wait up to 25
                        // minutes.
                        cmd.CommandTimeout = 1500;
                        cmd.CommandText = "insert into t2(item) values(@item)";
                        // The text goes in as a parameter, so method names or other text
                        // containing quotes need no escaping.
                        cmd.Parameters.AddWithValue("@item", sharh);
                        cnn.Open();
                        cmd.ExecuteNonQuery();


                    }
                    catch (System.Data.SqlClient.SqlException sqlex)
                    {
                        // Logging errors are shown to the user in a message box. They are not
                        // written to the exception log.
                        MessageBox.Show(sqlex.Message);
                    }
                    catch (Exception ex)
                    {

                        // A message box is modal, so a failing trace write halts the calling sync
                        // step until the user closes it. The step then continues as if the trace
                        // had been written.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Pulls products, units, product groups, accounts, users and balances, each gated by its
        /// own local flag. Because it is async void, callers wait on is_comp rather than on a task.
        /// res_all collects failures from every step.
        /// </summary>
        public async void run_sync_prc_tafsseal_user_lasttot()
        {
            // Traced before any flag is reset. If this trace write stops on a message box, a
            // poller still sees the is_comp value left by the previous run.
            add_to_t2("run_sync_prc_tafsseal_user_lasttot");
            // Cleared before the first await, so it is already false when control first returns to
            // the caller of this async void method.
            is_comp = false;
            res_all = true;
            server_is_ok = true;

            using (SqlConnection ServerConn = new SqlConnection(mainclass.constringserver()))
            {
                try
                {
                    // Reachability probe only. The connection is closed at once, and each step
                    // opens its own.
                    await ServerConn.OpenAsync();
                }
                catch (Exception ex)
                {
                    res_all = false;
                    server_is_ok = false;
                    // Set before returning, so a caller polling is_comp is released even though no
                    // step ran.
                    is_comp = true;
                    return;
                }
                finally
                {
                    ServerConn.Close();
                }
            }

            // Only a till configured as a client sends its pending till closings first. res_all is
            // assigned here rather than ANDed, so this result is the starting value the later
            // steps can only clear.
            if (get_is_client() == 1)
            {
                res_all = send_close_sandogh_tmp();
            }

            #region sync_prc
            // The order is products, then units, then the two product-group tables. A failing step
            // marks res_all but does not stop the ones after it.
            if (get_sync_prc_flag() == 1)
            {
                // The gate is column sync_prc of the local settings row. Any value other than 1,
                // including the 0 returned when that read fails, skips all four steps. Each trace
                // line is written just before its step, so the last line in t2 names the step that
                // was running when something stopped.
                add_to_t2("prc");
                if (this.get_prc() == false)
                {
                    res_all = false;
                }
                // Runs whatever get_prc returned. A failed product pull does not stop the unit,
                // group and second group pulls.
                add_to_t2("unit");
                if (this.get_unit() == false)
                {
                    res_all = false;
                }
                add_to_t2("get_kala_group");
                if (this.get_kala_group() == false)
                {
                    res_all = false;
                }
                add_to_t2("get_kala_group2");
                if (this.get_kala_group2() == false)
                {
                    res_all = false;
                }

            }
            #endregion


            #region tafseal
            // Local account changes are pushed before server changes are pulled in.
            if (get_sync_tafseal_flag() == 1)
            {
                add_to_t2("send_tafseal");
                // send_tafseal pushes the local account rows to the server and marks each one
                // locally after its server write.
                if (send_tafseal() == false)
                {
                    res_all = false;
                }
                add_to_t2("get_tafseal");
                // get_tafseal pages through the server's accounts for this client and marks each
                // one on the server after writing it locally.
                if (get_tafseal() == false)
                {
                    res_all = false;
                }

            }
            #endregion
            #region user
            // Gated by column sync_user of the same settings row. get_user also refreshes each
            // pulled user's permissions through get_permis.
            if (get_sync_user_flag() == 1)
            {
                add_to_t2("get_user");
                if (this.get_user() == false)
                {
                    res_all = false;
                }
            }


            #endregion

            #region get_lasttot

            // Gated by column sync_lasttot. get_lasttot pages through the server's balance rows by
            // id rather than by a ver column.
            if (get_sync_lasttot_flag() == 1)
            {
                add_to_t2("get_lasttot");
                if (this.get_lasttot() == false)
                {
                    res_all = false;
                }
            }

            #endregion

            // Run after the pulls so the server-side procedure sees this client's latest state.
            run_ctrlf6_on_server();


            // The method has no await after the probe. Every step above therefore runs
            // synchronously on the thread that continued after OpenAsync, and is_comp turns true
            // only after all of them have returned.
            is_comp = true;
        }

        /// <summary>
        /// Pushes receipts one at a time. For each receipt it re-sends its lines and payments, then
        /// marks it sent locally. Because each receipt is finished before the next, an interruption
        /// leaves at most one receipt half-sent. It is async void, so completion is signalled
        /// through is_comp.
        /// </summary>
        public async void send_partial_idcasttmp()
        {
            res_all = true;
            server_is_ok = true;
            is_comp = false;
            using (SqlConnection TestConn = new SqlConnection(mainclass.constringserver()))
            {
                try
                {
                    // This is the only await in the method. After it resumes, the rest runs
                    // synchronously, with Application.DoEvents called between receipts.
                    await TestConn.OpenAsync();
                }
                catch (Exception ex)
                {
                    res_all = false;
                    server_is_ok = false;
                    // Set before returning, so a caller polling is_comp stops waiting when the
                    // server is unreachable.
                    is_comp = true;
                    return;
                }
                finally
                {
                    TestConn.Close();
                }
            }


            // Skips the whole send while the server reports a pending close for this till.
            if (chk_sabt_last_close() == false)
            {
                // These early returns set is_comp but leave res_all true, so a skipped send
                // reports success to the caller.
                is_comp = true;
                return;
            }

            // The partial send is turned off by the local sync_idcasttmp flag.
            if (get_sync_idcasttmp_flag() == 0)
            {
                // get_sync_idcasttmp_flag returns 0 when its own read fails, so a failed settings
                // read also skips the send.
                is_comp = true;
                return;
            }


            #region local idcasttmp
            DataSet ds = new DataSet();


            // Neither connection is in a using block. Both are closed in the finally of the server
            // block below, and every path from here reaches that finally.
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            // _cmdg reads from the local database and _cmds writes to the server. Both call stored
            // procedures and keep this setup for every row; only their parameters change.
            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            // CommandTimeout is in seconds, so each call may run for about four hours and ten
            // minutes before it times out.
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                ClientConn.Open();
                // @st 22 on the local side returns the receipts to send, filtered by this till's
                // idcast_client.
                _cmdg.Parameters.AddWithValue("@st", 22);
                // get_idcast_client opens its own local connection and returns 0 if it fails. In
                // that case this read runs with idcast_client 0.
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                // Fill uses the already open ClientConn and leaves it open. The connection stays
                // open until the finally below, although nothing else in this method uses it.
                da.Fill(ds);

            }
            catch (SqlException dsex)
            {
                // A failed local read leaves ds without tables. The ds.Tables[0] access below then
                // throws inside the next try, which logs the error under the server step as well.
                res_all = false;
                // The last argument records the @st value as text, so a log entry shows which case
                // of the procedure failed.
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", dsex.Message, "22");
            }
            catch (Exception dex)
            {
                res_all = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", dex.Message, "22");

            }


            #endregion





            #region insert idcasttmp in server
            try
            {
                // This server connection stays open for the whole loop. The per-receipt helpers
                // below open separate server connections of their own, so several may be open at
                // once.
                ServerConn.Open();

                // Rows.Count is read again on every pass. The table is not changed inside the
                // loop, so the bound stays fixed.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    // Nz turns a blank column into "0" (or "" for text) before conversion, so a
                    // NULL number is sent as 0. Date columns get no default, and a blank date
                    // throws and ends the loop.
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    int ashtrak = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ashtrak"].ToString(), "0"));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int tnff2 = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["tnff2"].ToString(), "0"));
                    int uid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["uid"].ToString(), "0"));
                    string usernam = mainclass.Nz(ds.Tables[0].Rows[i]["usernam"].ToString(), "");
                    decimal paybon = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybon"].ToString(), "0"));
                    int idsaz = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idsaz"].ToString(), "0"));
                    int salbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["salbon"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    decimal paybank = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybank"].ToString(), "0"));
                    decimal paynaghd = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paynaghd"].ToString(), "0"));
                    decimal takh = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh"].ToString(), "0"));
                    int _mandcheck = 0;
                    // The flag is read as text and only the exact string "True" counts as set.
                    // Anything else, including NULL, is sent as 0.
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mandcheck"].ToString(), "False") == "True")
                    {
                        _mandcheck = 1;
                    }
                    else
                    {
                        _mandcheck = 0;
                    }
                    int _printcount = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["printcount"].ToString(), "0"));
                    int _mar = 0;
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mar"].ToString(), "False") == "True")
                    {
                        _mar = 1;
                    }
                    else
                    {
                        _mar = 0;
                    }

                    // When the column holds a DateTime, its ToString and this parse both use the
                    // current culture, so the round trip keeps the value.
                    DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                    DateTime time = Convert.ToDateTime(ds.Tables[0].Rows[i]["f_time"].ToString());
                    decimal mab_av_ma = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab_av_ma"].ToString(), "0"));
                    decimal sumf = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["sumf"].ToString(), "0"));
                    decimal takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_factor"].ToString(), "0"));
                    decimal per_takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_takh_factor"].ToString(), "0"));
                    decimal hazine_haml = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["hazine_haml"].ToString(), "0"));
                    int id_pakhsh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_pakhsh"].ToString(), "0"));
                    string secnam = mainclass.Nz(ds.Tables[0].Rows[i]["secnam"].ToString(), "");
                    decimal takh_kala = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_kala"].ToString(), "0"));
                    int globalid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["globalid"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    int id_client = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_client"].ToString(), "0"));
                    int flag_in_sending = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["flag_in_sending"].ToString(), "0"));
                    int web_fish = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["web_fish"].ToString(), "0"));
                    int pish_pardakht = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["pish_pardakht"].ToString(), "0"));


                    #endregion

                    #region insert data 
                    // One command object is reused for every row, so its parameters must be
                    // cleared each time. Without the clear, the second row would add duplicate
                    // parameter names.
                    _cmds.Parameters.Clear();
                    // @st 1 is the same server case that send_idcasttmp uses, so both push paths
                    // write receipts through one server routine.
                    _cmds.Parameters.AddWithValue("@st", 1);
                    _cmds.Parameters.AddWithValue("@id", id);
                    // Looked up again for every row, which costs one extra local round trip per
                    // receipt.
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@idcast", idcast);
                    _cmds.Parameters.AddWithValue("@ashtrak", ashtrak);
                    _cmds.Parameters.AddWithValue("@idpc", idpc);
                    _cmds.Parameters.AddWithValue("@tnff2", tnff2);
                    _cmds.Parameters.AddWithValue("@uid", uid);
                    _cmds.Parameters.AddWithValue("@usernam", usernam);
                    _cmds.Parameters.AddWithValue("@paybon", paybon);
                    _cmds.Parameters.AddWithValue("@idsaz", idsaz);
                    _cmds.Parameters.AddWithValue("@salbon", salbon);
                    _cmds.Parameters.AddWithValue("@idbank", idbank);
                    _cmds.Parameters.AddWithValue("@paybank", paybank);
                    _cmds.Parameters.AddWithValue("@paynaghd", paynaghd);
                    _cmds.Parameters.AddWithValue("@takh", takh);
                    _cmds.Parameters.AddWithValue("@mandcheck", _mandcheck);
                    _cmds.Parameters.AddWithValue("@printcount", _printcount);
                    _cmds.Parameters.AddWithValue("@mar", _mar);
                    _cmds.Parameters.AddWithValue("@dat", dat);
                    _cmds.Parameters.AddWithValue("@f_time", time);
                    _cmds.Parameters.AddWithValue("@mab_av_ma", mab_av_ma);
                    _cmds.Parameters.AddWithValue("@sumf", sumf);
                    _cmds.Parameters.AddWithValue("@takh_factor", takh_factor);
                    _cmds.Parameters.AddWithValue("@per_takh_factor", per_takh_factor);
                    _cmds.Parameters.AddWithValue("@hazine_haml", hazine_haml);
                    _cmds.Parameters.AddWithValue("@id_pakhsh", id_pakhsh);
                    _cmds.Parameters.AddWithValue("@secnam", secnam);
                    _cmds.Parameters.AddWithValue("@takh_kala", takh_kala);
                    _cmds.Parameters.AddWithValue("@globalid", globalid);
                    _cmds.Parameters.AddWithValue("@ver", ver);
                    _cmds.Parameters.AddWithValue("@id_client", id_client);
                    _cmds.Parameters.AddWithValue("@flag_in_sending", flag_in_sending);
                    _cmds.Parameters.AddWithValue("@web_fish", web_fish);
                    _cmds.Parameters.AddWithValue("@pish_pardakht", pish_pardakht);

                    // If this insert throws, the outer catch ends the loop. Receipts already
                    // handled keep their local mark, and the rest stay pending for the next run.
                    _cmds.ExecuteNonQuery();
                    #endregion

                    // Per-receipt resend. The server copies of this receipt's lines and payments
                    // are deleted before being sent again, so a retried receipt does not double
                    // its lines. The receipt is marked locally only after both sends succeed.
                    del_prctmp2_one_fish(tnff2, idcast);
                    // The receipt's id is what every one-receipt helper receives as fishno. The
                    // line delete is keyed by tnff2 and idcast instead.
                    del_pay_one_fish(id);
                    bool lines_ok = send_prctmp2_one_fish(id);
                    bool pays_ok = send_pay_one_fish(id);
                    // Both delete calls return true in every case and are not checked. Only the
                    // line and payment sends decide whether the receipt is marked.
                    if (lines_ok && pays_ok)
                    {
                        // update_ver_idcasttmp_one_fish only logs its own failure. If it fails,
                        // the receipt is read again next run, and its server lines and payments
                        // are deleted before being resent.
                        update_ver_idcasttmp_one_fish(id);
                    }
                    else
                    {
                        // The receipt stays unmarked, so the next run sends it again after
                        // deleting its server lines and payments. The loop still moves on to the
                        // next receipt.
                        res_all = false;
                    }



                    // Kept false while receipts remain, so a poller does not see completion before
                    // the loop ends. It is set true in finally.
                    is_comp = false;

                    // Lets the UI repaint during a long loop. This code runs on the caller's
                    // thread.
                    Application.DoEvents();
                }
                // Cash-outs are not sent per receipt. After the loop, the till's cash-outs on the
                // server are replaced as a whole.
                del_payoutfish();
                // Throwaway labels, because no progress form is involved in this path.
                Label lf_c = new Label();
                Label lf_r = new Label();
                // The bool from send_payout_fish is not used here. A cash-out failure is logged
                // inside it but leaves res_all unchanged.
                send_payout_fish(lf_c, lf_r);
                Application.DoEvents();


            }
            catch (SqlException sex)
            {
                res_all = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "1");
            }
            catch (Exception ex)
            {
                res_all = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "1");

            }
            finally
            {
                // Close is allowed on a connection that never opened, so both lines run on every
                // path, including a failed local read.
                ClientConn.Close();
                ServerConn.Close();


                // Guarantees the completion flag on every path, including exceptions.
                is_comp = true;
            }

            #endregion





        }

        /// <summary>
        /// Formats as year/month/day. The "##" format drops leading zeros, so month 3 gives "3",
        /// not "03", and a component of 0 gives an empty string.
        /// </summary>
        private string get_date_only(DateTime dat)
        {
            string res = "";
            var y = dat.Year.ToString("####");
            var m = dat.Month.ToString("##");
            var d = dat.Day.ToString("##");

            // For a date with month 3 and day 5, m is "3" and d is "5", so a four-digit year Y
            // gives "Y/3/5". A date with month 11 and day 12 gives "Y/11/12".
            res = y + "/" + m + "/" + d;
            return res;

        }
        /// <summary>
        /// Uses "/" between hour, minute and second. With "##", hour 0 gives an empty string, so
        /// midnight values look like "/5/9".
        /// </summary>
        private string get_time_only(DateTime dat)
        {
            string res = "";
            var h = dat.Hour.ToString("##");
            var m = dat.Minute.ToString("##");
            var s = dat.Second.ToString("##");

            // For 14:05:09, h is "14", m is "5" and s is "9", giving "14/5/9". At exactly 00:00:00
            // all three parts are empty and the result is "//".
            res = h + "/" + m + "/" + s;
            return res;
        }

        #region func
        #region get____tmp_prc_tafseal_user

        /// <summary>
        /// Pulls changed products and their barcodes in pages. Each pass asks the server for rows
        /// newer than the locally stored product version for this warehouse. The stored version is
        /// advanced only after a pass with no failure. The loop repeats while a pass returns
        /// exactly 100 rows. For example, 250 changed rows come in passes of 100, 100 and 50, and
        /// the third pass stops. If the changed rows are an exact multiple of 100, one extra pass
        /// returns 0 rows and ends the loop.
        /// </summary>
        public bool get_prc()
        {
            // add_prc is set above the loop label, so it persists across passes. Once set by a
            // failure, it stops further passes and blocks any later version save.
            int add_prc = 0;
            // Jump target for the next page. Every variable below is recomputed, including the
            // starting version.
            back: 
            bool res1 = true;

            // count_res stays 0 when the server fetch fails. That failure also sets add_prc, so
            // paging stops either way.
            int count_res = 0;
            // This is only a starting value. It is saved only after at least one fetched row has
            // overwritten it, so an empty pass never moves the stored version.
            int max_ver_prc = get_max_ver_prc();
            int ver_client = 0;
            int _id = 0;
            int idanbar = 0;
            string idprc = "";

            // These connections are created anew on every pass, because goto back re-runs this
            // line. The previous pass's connections were closed by the finally before the jump.
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            DataSet ds_h = new DataSet();
            try
            {
                // Opened here and kept open for the product and barcode writes further down, which
                // reuse ClientConn. It is closed only in the last finally.
                ClientConn.Open();
                SqlCommand cmdh = new SqlCommand();
                cmdh.Connection = ClientConn;
                cmdh.CommandType = CommandType.StoredProcedure;
                cmdh.CommandText = "send_data_on_web";
                // @st 7 on the local side returns the row whose id and idanbar identify this
                // till's warehouse. Only the first row is used.
                cmdh.Parameters.AddWithValue("@st", 7);
                // CommandTimeout is in seconds, as for every command in this method.
                cmdh.CommandTimeout = 15000;
                SqlDataAdapter dah = new SqlDataAdapter(cmdh);
                dah.Fill(ds_h);
                // Re-read here so the request uses the version as it is after the previous pass
                // saved it.
                ver_client = get_max_ver_prc();
                // Rows[0] throws when the local procedure returns no rows. The catch then sets
                // add_prc, and the server is still queried with idanbar left at 0. Any rows it
                // returns are written, but add_prc blocks both the version save and further
                // passes.
                _id = Convert.ToInt32(ds_h.Tables[0].Rows[0]["id"].ToString());
                idanbar = Convert.ToInt32(ds_h.Tables[0].Rows[0]["idanbar"].ToString());
            }
            catch (SqlException sqlex)
            {
                add_prc = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "7");
            }
            catch (Exception ex)
            {
                add_prc = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "7");

            }






            DataSet ds_s = new DataSet();
            try
            {
                // Opened here and reused for every product's barcode fetch below. It is closed
                // only in the last finally.
                ServerConn.Open();
                SqlCommand cmds = new SqlCommand();
                cmds.Connection = ServerConn;
                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.CommandTimeout = 15000;
                cmds.Parameters.AddWithValue("@st", 12);
                // The server returns product rows with a version above this one for the warehouse.
                cmds.Parameters.AddWithValue("@ver", ver_client);
                cmds.Parameters.AddWithValue("@idanbar", idanbar);
                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);
                count_res = ds_s.Tables[0].Rows.Count;

            }
            catch (SqlException sqlex)
            {
                add_prc = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "12");
            }
            catch (Exception ex)
            {
                add_prc = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "12");

            }
            #region save prc
            try
            {
                SqlCommand cmd;

                
                // Each product is saved in its own try. A bad row is logged and the loop moves on,
                // but add_prc is set, so the version is not advanced and the same rows are fetched
                // again next run.
                for (int i = 0; i <= ds_s.Tables[0].Rows.Count - 1; i++)
                {
                   

                    try
                    {
                        // Kept as text. The same string is sent as @id in the barcode fetch below,
                        // so each barcode request is tied to the product read in this iteration.
                        idprc = ds_s.Tables[0].Rows[i]["id"].ToString();
                        var nam = ds_s.Tables[0].Rows[i]["nam"].ToString();
                        var unit = ds_s.Tables[0].Rows[i]["unit"].ToString();
                        var unit2 = ds_s.Tables[0].Rows[i]["unit2"].ToString();
                        var numb = ds_s.Tables[0].Rows[i]["numb"].ToString();
                        var box = ds_s.Tables[0].Rows[i]["box"].ToString();
                        var pric = ds_s.Tables[0].Rows[i]["pric"].ToString();
                        var price = ds_s.Tables[0].Rows[i]["price"].ToString();
                        var stut = ds_s.Tables[0].Rows[i]["stut"].ToString();
                        var unam = ds_s.Tables[0].Rows[i]["unam"].ToString();
                        var price1 = ds_s.Tables[0].Rows[i]["price1"].ToString();
                        var price2 = ds_s.Tables[0].Rows[i]["price2"].ToString();
                        var mainid = ds_s.Tables[0].Rows[i]["mainid"].ToString();
                        var idanbar2 = ds_s.Tables[0].Rows[i]["idanbar"].ToString();
                        var prictmp = ds_s.Tables[0].Rows[i]["prictmp"].ToString();
                        var numbtmp = ds_s.Tables[0].Rows[i]["numbtmp"].ToString();
                        var wi = ds_s.Tables[0].Rows[i]["wi"].ToString();
                        var tp = ds_s.Tables[0].Rows[i]["tp"].ToString();
                        var barcod = ds_s.Tables[0].Rows[i]["barcod"].ToString();
                        var err_numb = ds_s.Tables[0].Rows[i]["err_numb"].ToString();
                        var minnumb = ds_s.Tables[0].Rows[i]["minnumb"].ToString();
                        var vi_numb = ds_s.Tables[0].Rows[i]["vi_numb"].ToString();
                        var ptk = ds_s.Tables[0].Rows[i]["ptk"].ToString();
                        var lowprice = ds_s.Tables[0].Rows[i]["lowprice"].ToString();
                        var hightprice = ds_s.Tables[0].Rows[i]["hightprice"].ToString();
                        var groupid = ds_s.Tables[0].Rows[i]["groupid"].ToString();
                        var groupid2 = ds_s.Tables[0].Rows[i]["groupid2"].ToString();
                        var vpercent = ds_s.Tables[0].Rows[i]["vpercent"].ToString();
                        var f_j = ds_s.Tables[0].Rows[i]["f_j"].ToString();
                        var per_ma = ds_s.Tables[0].Rows[i]["per_ma"].ToString();
                        var per_av = ds_s.Tables[0].Rows[i]["per_av"].ToString();
                        var price3 = ds_s.Tables[0].Rows[i]["price3"].ToString();
                        var price4 = ds_s.Tables[0].Rows[i]["price4"].ToString();
                        var black_list = ds_s.Tables[0].Rows[i]["black_list"].ToString();
                        var adr_kala = ds_s.Tables[0].Rows[i]["adr_kala"].ToString();
                        var use_tozih1 = ds_s.Tables[0].Rows[i]["use_tozih1"].ToString();
                        var use_tozih2 = ds_s.Tables[0].Rows[i]["use_tozih2"].ToString();
                        var ptk_tozih1 = ds_s.Tables[0].Rows[i]["ptk_tozih1"].ToString();
                        var ptk_tozih2 = ds_s.Tables[0].Rows[i]["ptk_tozih2"].ToString();
                        var spec = ds_s.Tables[0].Rows[i]["spec"].ToString();
                        var eupric = ds_s.Tables[0].Rows[i]["euprice"].ToString();
                        var maxnumb = ds_s.Tables[0].Rows[i]["maxnumb"].ToString();
                        var ver = ds_s.Tables[0].Rows[i]["ver"].ToString();
                        // Keeps the ver of the last row processed. The saved version equals the
                        // newest only if the server returns rows in ascending ver order.
                        // Otherwise, rows above the saved value are fetched again.
                        max_ver_prc = Convert.ToInt32(ver);
                        var trans = ds_s.Tables[0].Rows[i]["trans"].ToString();
                        var rb_stut = ds_s.Tables[0].Rows[i]["rb_stut"].ToString();
                        var idtaf_seal = ds_s.Tables[0].Rows[i]["idtaf_seal"].ToString();
                        var idtaf_bay = ds_s.Tables[0].Rows[i]["idtaf_bay"].ToString();
                        var idtaf_rseal = ds_s.Tables[0].Rows[i]["idtaf_rseal"].ToString();
                        var idtaf_rbay = ds_s.Tables[0].Rows[i]["idtaf_rbay"].ToString();
                        var idtaf_takhseal = ds_s.Tables[0].Rows[i]["idtaf_takhseal"].ToString();
                        var idtaf_takhbay = ds_s.Tables[0].Rows[i]["idtaf_takhbay"].ToString();
                        var idtaf_haz_bay = ds_s.Tables[0].Rows[i]["idtaf_haz_bay"].ToString();
                        var idtaf_avma = ds_s.Tables[0].Rows[i]["idtaf_avma"].ToString();
                        var idtaf_dar_j = ds_s.Tables[0].Rows[i]["idtaf_dar_j"].ToString();
                        var idtaf_sakhta = ds_s.Tables[0].Rows[i]["idtaf_sakhta"].ToString();
                        var idtaf_anbarg = ds_s.Tables[0].Rows[i]["idtaf_anbarg"].ToString();
                        var idtaf_oft = ds_s.Tables[0].Rows[i]["idtaf_oft"].ToString();
                        var ktype = ds_s.Tables[0].Rows[i]["ktype"].ToString();
                        var idtaf_f_raf = ds_s.Tables[0].Rows[i]["idtaf_f_raf"].ToString();
                        var idtaf_sar = ds_s.Tables[0].Rows[i]["idtaf_sar"].ToString();
                        var idtaf_dast = ds_s.Tables[0].Rows[i]["idtaf_dast"].ToString();


                        // A fresh command is made per product, so no Parameters.Clear is needed.
                        // Most values below are passed as the column's text, and SQL Server
                        // converts them to the procedure's declared parameter types.
                        cmd = new SqlCommand();
                        cmd.Connection = ClientConn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "send_data_on_web";
                        cmd.CommandTimeout = 15000;
                        cmd.Parameters.AddWithValue("@st", 8);
                        cmd.Parameters.AddWithValue("id", idprc);
                        cmd.Parameters.AddWithValue("nam", nam);
                        cmd.Parameters.AddWithValue("unit", unit);
                        cmd.Parameters.AddWithValue("unit2", unit2);
                        cmd.Parameters.AddWithValue("numb", numb);
                        cmd.Parameters.AddWithValue("box", box);
                        cmd.Parameters.AddWithValue("pric", pric);
                        cmd.Parameters.AddWithValue("price", price);
                        cmd.Parameters.AddWithValue("stut", stut);
                        cmd.Parameters.AddWithValue("unam", unam);
                        cmd.Parameters.AddWithValue("price1", price1);
                        cmd.Parameters.AddWithValue("price2", price2);
                        cmd.Parameters.AddWithValue("mainid", mainid);
                        cmd.Parameters.AddWithValue("idanbar", idanbar2);
                        cmd.Parameters.AddWithValue("prictmp", prictmp);
                        cmd.Parameters.AddWithValue("numbtmp", numbtmp);
                        cmd.Parameters.AddWithValue("wi", wi);
                        cmd.Parameters.AddWithValue("tp", tp);
                        cmd.Parameters.AddWithValue("barcod", barcod);
                        cmd.Parameters.AddWithValue("err_numb", err_numb);
                        cmd.Parameters.AddWithValue("minnumb", minnumb);
                        cmd.Parameters.AddWithValue("vi_numb", vi_numb);
                        cmd.Parameters.AddWithValue("ptk", ptk);
                        cmd.Parameters.AddWithValue("lowprice", lowprice);
                        cmd.Parameters.AddWithValue("hightprice", hightprice);
                        cmd.Parameters.AddWithValue("groupid", groupid);
                        cmd.Parameters.AddWithValue("groupid2", groupid2);
                        cmd.Parameters.AddWithValue("vpercent", vpercent);
                        // Boolean columns arrive as text and are turned into 0 or 1 here for the
                        // local procedure.
                        if (f_j == "False")
                        {
                            cmd.Parameters.AddWithValue("f_j", 0);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("f_j", 1);
                        }
                       
                        cmd.Parameters.AddWithValue("per_ma", per_ma);
                        cmd.Parameters.AddWithValue("per_av", per_av);
                        cmd.Parameters.AddWithValue("price3", price3);
                        cmd.Parameters.AddWithValue("price4", price4);
                        if (black_list == "True")
                        {
                            cmd.Parameters.AddWithValue("black_list", 1);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("black_list", 0);
                        }
                        
                        cmd.Parameters.AddWithValue("adr_kala", adr_kala);
                        cmd.Parameters.AddWithValue("use_tozih1", use_tozih1);
                        cmd.Parameters.AddWithValue("use_tozih2", use_tozih2);
                        cmd.Parameters.AddWithValue("ptk_tozih1", ptk_tozih1);
                        cmd.Parameters.AddWithValue("ptk_tozih2", ptk_tozih2);
                        if (spec == "True")
                        {
                            cmd.Parameters.AddWithValue("spec", 1);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("spec", 0);
                        }
                        cmd.Parameters.AddWithValue("eupric", eupric);
                        cmd.Parameters.AddWithValue("maxnumb", maxnumb);
                        cmd.Parameters.AddWithValue("ver", ver);
                        cmd.Parameters.AddWithValue("trans", trans);
                        cmd.Parameters.AddWithValue("rb_stut", rb_stut);
                        cmd.Parameters.AddWithValue("idtaf_seal", idtaf_seal);
                        cmd.Parameters.AddWithValue("idtaf_bay", idtaf_bay);
                        cmd.Parameters.AddWithValue("idtaf_rseal", idtaf_rseal);
                        cmd.Parameters.AddWithValue("idtaf_rbay", idtaf_rbay);
                        cmd.Parameters.AddWithValue("idtaf_takhseal", idtaf_takhseal);
                        cmd.Parameters.AddWithValue("idtaf_takhbay", idtaf_takhbay);
                        cmd.Parameters.AddWithValue("idtaf_haz_bay", idtaf_haz_bay);
                        cmd.Parameters.AddWithValue("idtaf_avma", idtaf_avma);
                        cmd.Parameters.AddWithValue("idtaf_dar_j", idtaf_dar_j);
                        cmd.Parameters.AddWithValue("idtaf_sakhta", idtaf_sakhta);
                        cmd.Parameters.AddWithValue("idtaf_anbarg", idtaf_anbarg);
                        cmd.Parameters.AddWithValue("idtaf_oft", idtaf_oft);
                        cmd.Parameters.AddWithValue("ktype", ktype);
                        cmd.Parameters.AddWithValue("idtaf_f_raf", idtaf_f_raf);
                        cmd.Parameters.AddWithValue("idtaf_sar", idtaf_sar);
                        cmd.Parameters.AddWithValue("idtaf_dast", idtaf_dast);


                        // A throw here is caught just below, so one bad product does not stop the
                        // others. The failed product's barcodes are still fetched and written
                        // afterwards.
                        cmd.ExecuteNonQuery();
                    }
                    catch (SqlException sqlex)
                    {
                        // Setting add_prc blocks both the version save and any further page in
                        // this call.
                        add_prc = 1;
                        res1 = false;

                        run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "8");
                    }
                    catch (Exception ex)
                    {
                        add_prc = 1;
                        res1 = false;
                        run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "8");

                    }
                    // Barcodes are fetched per product with @st 13 and saved with local @st 9. A
                    // barcode failure marks res1 but, unlike a product failure, does not set
                    // add_prc. The version can therefore still advance past a product whose
                    // barcodes were not saved.
                    DataSet ds1 = new DataSet();

                    #region port_cash

                    try
                    {
                        /// barcod_box
                        cmd = new SqlCommand();
                        // Uses the ServerConn opened before the loop. If that open failed, this
                        // fetch throws and is logged once per product.
                        cmd.Connection = ServerConn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "get_data_from_web";
                        cmd.CommandTimeout = 15000;
                        cmd.Parameters.AddWithValue("@st", 13);
                        cmd.Parameters.AddWithValue("@id", idprc);
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(ds1);



                    }
                    catch (SqlException sqlex)
                    {
                        res1 = false;
                        run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "13");
                    }
                    catch (Exception ex)
                    {
                        res1 = false;
                        run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "13");

                    }

                    // If the barcode fetch failed, ds1 has no table and this line throws. The
                    // outer catch then ends the whole pass.
                    for (int j = 0; j <= ds1.Tables[0].Rows.Count - 1; j++)
                    {
                        try
                        {
                            // These columns get no blank default, so a NULL value converts from an
                            // empty string and throws. Only that barcode is skipped, and the loop
                            // goes on to the next one.
                            int id = Convert.ToInt32(ds1.Tables[0].Rows[j]["id"].ToString());
                            int idprc_bar = Convert.ToInt32(ds1.Tables[0].Rows[j]["idprc"].ToString());
                            string barcod = ds1.Tables[0].Rows[j]["barcod"].ToString();
                            int def = Convert.ToInt32(ds1.Tables[0].Rows[j]["def"].ToString());
                            int stut2 = Convert.ToInt32(ds1.Tables[0].Rows[j]["stut"].ToString());
                            int box_barcod = Convert.ToInt32(ds1.Tables[0].Rows[j]["box_barcod"].ToString());
                            decimal price_box = Convert.ToDecimal(ds1.Tables[0].Rows[j]["price_box"].ToString());


                            cmd = new SqlCommand();
                            cmd.Connection = ClientConn;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandText = "send_data_on_web";
                            cmd.CommandTimeout = 15000;
                            // The local case that writes one barcode row. It runs once per barcode
                            // on the ClientConn opened at the start of the pass.
                            cmd.Parameters.AddWithValue("@st", 9);
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.Parameters.AddWithValue("@idprc", idprc_bar);
                            cmd.Parameters.AddWithValue("@barcod", barcod);
                            cmd.Parameters.AddWithValue("def", def);
                            cmd.Parameters.AddWithValue("@stut", stut2);
                            cmd.Parameters.AddWithValue("@box_barcod", box_barcod);
                            cmd.Parameters.AddWithValue("@price_box", price_box);
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException sqlex)
                        {
                            res1 = false;
                            run_sp.set_exception_log("sync_with_server", "save_data_on_web", sqlex.Message, "9");
                        }
                        catch (Exception ex)
                        {
                            res1 = false;
                            run_sp.set_exception_log("sync_with_server", "save_data_on_web", ex.Message, "9");

                        }
                    }
                    #endregion


                }
                // The version is saved only when the pass had rows and no failure at all. An empty
                // pass leaves the stored version unchanged.
                if (add_prc == 0 && ds_s.Tables[0].Rows.Count > 0)
                {
                    // With add_prc still 0, the next pass re-reads the stored version through
                    // get_max_ver_prc. This save is therefore what moves paging forward to the
                    // next page.
                    update_max_ver_prc(max_ver_prc);
                }

                // Exactly 100 rows means the server's page was full and more rows may be waiting.
                // Fewer than 100 means this was the last page.
                if (add_prc == 0 && count_res == 100)
                {
                    // Leaving the try through goto still runs the finally, so both connections are
                    // closed before the jump. The jump lands above res1 and the connection
                    // declarations, and only add_prc carries over into the next pass.
                    goto back;
                }
            }
            catch (SqlException sqlex)
            {
                // Reached when a statement outside the per-row tries throws. Examples are
                // ds_s.Tables[0] after a failed fetch, or ds1.Tables[0] after a failed barcode
                // fetch. The pass ends without saving the version.
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "");

            }
            finally
            {
                ServerConn.Close();
                ClientConn.Close();
            }
            #endregion


            return res1;
        }


        public bool get_kala_group()
        {

            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);


            // The command is created before the try, so its connection is already set even if Open
            // fails. The server connection is closed in the finally right after the fetch.
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;

            // Also serves as the running ver. The loop overwrites it with each row's ver, and the
            // last one is saved.
            int ver = get_max_ver_kalagroup();


            DataSet ds_s = new DataSet();
            try
            {
                ServerConn.Open();

                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.Parameters.AddWithValue("@st", 14);
                cmds.Parameters.AddWithValue("@ver", ver);
                cmds.CommandTimeout = 15000;
                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "14");
            }
            catch (Exception ex)
            {
                // A non-SQL failure while fetching is logged but leaves res1 true. The empty ds
                // then fails at ds_s.Tables[0] in the next block.
                res1 = true;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "14");

            }
            finally
            {
                // The server connection is closed before any local write starts, so this method
                // holds at most one open connection at a time.
                ServerConn.Close();
            }




            // One command object serves every row. Parameters.Clear at the top of each iteration
            // stops parameters from piling up across rows.
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            try
            {
                ClientConn.Open();
                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    // No blank defaults are used here. A NULL in any numeric column throws, the
                    // catch ends the batch, and the version save after the loop is skipped.
                    int id = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds_s.Tables[0].Rows[i]["nam"].ToString();
                    int stut = Convert.ToInt32(ds_s.Tables[0].Rows[i]["stut"].ToString());
                    int idmoin_seall = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_seall"].ToString());
                    int idmoin_bay = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_bay"].ToString());
                    int idmoin_rseall = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_rseall"].ToString());
                    int idmoin_rbay = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_rbay"].ToString());
                    int idmoin_takhseall = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_takhseall"].ToString());
                    int idmoin_takhbay = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_takhbay"].ToString());
                    int idmoin_avma = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_avma"].ToString());
                    int idmoin_f_rafta = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_f_rafta"].ToString());
                    int idmoin_sakhta = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_sakhta"].ToString());
                    int idmoin_dar_j = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_dar_j"].ToString());
                    int idmoin_sar = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_sar"].ToString());
                    int idmoin_dast = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_dast"].ToString());
                    int idmoin_mojodi = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin_mojodi"].ToString());
                    // The row's ver goes to the local write, and the last one becomes the value
                    // saved after the loop.
                    ver = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ver"].ToString());

                    cmdc.Parameters.Clear();
                    cmdc.Parameters.AddWithValue("@st", 10);
                    cmdc.Parameters.AddWithValue("id", id);
                    cmdc.Parameters.AddWithValue("nam", nam);
                    cmdc.Parameters.AddWithValue("stut", stut);
                    cmdc.Parameters.AddWithValue("idmoin_seall", idmoin_seall);
                    cmdc.Parameters.AddWithValue("idmoin_bay", idmoin_bay);
                    cmdc.Parameters.AddWithValue("idmoin_rseall", idmoin_rseall);
                    cmdc.Parameters.AddWithValue("idmoin_rbay", idmoin_rbay);
                    cmdc.Parameters.AddWithValue("idmoin_takhseall", idmoin_takhseall);
                    cmdc.Parameters.AddWithValue("idmoin_takhbay", idmoin_takhbay);
                    cmdc.Parameters.AddWithValue("idmoin_avma", idmoin_avma);
                    cmdc.Parameters.AddWithValue("idmoin_f_rafta", idmoin_f_rafta);
                    cmdc.Parameters.AddWithValue("idmoin_sakhta", idmoin_sakhta);
                    cmdc.Parameters.AddWithValue("idmoin_dar_j", idmoin_dar_j);
                    cmdc.Parameters.AddWithValue("idmoin_sar", idmoin_sar);
                    cmdc.Parameters.AddWithValue("idmoin_dast", idmoin_dast);
                    cmdc.Parameters.AddWithValue("idmoin_mojodi", idmoin_mojodi);
                    cmdc.Parameters.AddWithValue("ver", ver);
                    cmdc.ExecuteNonQuery();



                }
                // The version is saved only when rows arrived. It is also skipped when an
                // exception ends the loop, so a partial batch is fetched again next run.
                if (ds_s.Tables[0].Rows.Count > 0)
                {
                    update_max_ver_kalagroup(ver);
                }
            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sex.Message, "10");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "10");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        public bool get_kala_group2()
        {

            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            DataSet ds_s = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;

            // Read once before the fetch. The variable is then overwritten per row and becomes the
            // value saved.
            int ver = get_max_ver_kalagroup2();
            try
            {
                ServerConn.Open();

                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.Parameters.AddWithValue("@st", 15);
                cmds.Parameters.AddWithValue("@ver", ver);
                cmds.CommandTimeout = 15000;
                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "15");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "15");

            }
            finally
            {
                // Closed before the local writes start, the same as in get_kala_group.
                ServerConn.Close();
            }


            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            try
            {
                ClientConn.Open();
                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds_s.Tables[0].Rows[i]["nam"].ToString();
                    int stut = Convert.ToInt32(ds_s.Tables[0].Rows[i]["stut"].ToString());


                    ver = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ver"].ToString());

                    cmdc.Parameters.Clear();
                    cmdc.Parameters.AddWithValue("@st", 11);
                    cmdc.Parameters.AddWithValue("id", id);
                    cmdc.Parameters.AddWithValue("nam", nam);
                    cmdc.Parameters.AddWithValue("stut", stut);

                    cmdc.Parameters.AddWithValue("ver", ver);
                    cmdc.ExecuteNonQuery();


                }
                // An exception in the loop jumps past this check. A partly written batch therefore
                // keeps the old version and is fetched again in full on the next run.
                if (ds_s.Tables[0].Rows.Count > 0)
                {
                    update_max_ver_kalagroup2(ver);
                }
            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sex.Message, "11");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "11");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        public bool get_unit()
        {
            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            DataSet ds_s = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;

            // Both values start from the stored version. ver is the request filter, and
            // max_ver_unit2 is overwritten with each row's ver.
            int ver = get_max_ver_unit();
            int max_ver_unit2 = get_max_ver_unit();
            try
            {
                ServerConn.Open();

                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.Parameters.AddWithValue("@st", 17);
                cmds.Parameters.AddWithValue("@ver", ver);
                cmds.CommandTimeout = 15000;
                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "17");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "17");

            }
            finally
            {
                ServerConn.Close();
            }


            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            try
            {
                ClientConn.Open();

                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds_s.Tables[0].Rows[i]["nam"].ToString();
                    int stut = Convert.ToInt32(ds_s.Tables[0].Rows[i]["stut"].ToString());
                    max_ver_unit2 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ver"].ToString());

                    cmdc.Parameters.Clear();
                    // This @st 13 is a case of the local procedure. The @st 13 in get_prc goes to
                    // the server procedure, which is a different routine.
                    cmdc.Parameters.AddWithValue("@st", 13);
                    cmdc.Parameters.AddWithValue("@id", id);
                    cmdc.Parameters.AddWithValue("@nam", nam);
                    cmdc.Parameters.AddWithValue("@stut", stut);
                    cmdc.Parameters.AddWithValue("@ver", max_ver_unit2);
                    cmdc.ExecuteNonQuery();


                }
                if (ds_s.Tables[0].Rows.Count > 0)
                {
                    // Saves the ver of the last row written. Any exception in the loop skips this
                    // line and keeps the old version.
                    update_max_ver_unit(max_ver_unit2);
                }
            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", sex.Message, "13");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "13");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Pulls users for this client newer than the stored user version, then replaces each
        /// user's permissions.
        /// </summary>
        public bool get_user()
        {

            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            // A failed lookup returns 0 and the server is then asked for client 0.
            int id_client = get_id_client();


            DataSet ds_s = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;

            // Both values come from separate calls to the same local read. ver filters the
            // request, and max_ver_user is overwritten per row.
            int ver = get_max_ver_user();
            int max_ver_user = get_max_ver_user();
            try
            {
                ServerConn.Open();

                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.Parameters.AddWithValue("@st", 16);
                cmds.Parameters.AddWithValue("@ver", ver);
                cmds.Parameters.AddWithValue("@id_client", id_client);
                cmds.CommandTimeout = 15000;
                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "16");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "16");

            }
            finally
            {
                ServerConn.Close();
            }


            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            try
            {
                ClientConn.Open();

                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds_s.Tables[0].Rows[i]["nam"].ToString();
                    string password = ds_s.Tables[0].Rows[i]["password"].ToString();
                    string yallowuser = "";
                    // Only the exact text "True" becomes "1". The flag is then passed to the local
                    // procedure as a string, not as a number.
                    if (ds_s.Tables[0].Rows[i]["yallowuser"].ToString() == "True")
                    {
                        yallowuser = "1";
                    }
                    else
                    {
                        yallowuser = "0";
                    }
                    int idprofile = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idprofile"].ToString());
                    int id_last_sandogh = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id_last_sandogh"].ToString());
                    int id_client2 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id_client"].ToString());


                    max_ver_user = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ver"].ToString());
                    int stut = Convert.ToInt32(ds_s.Tables[0].Rows[i]["stut"].ToString());
                    cmdc.Parameters.Clear();
                    cmdc.Parameters.AddWithValue("@st", 12);
                    cmdc.Parameters.AddWithValue("@id", id);
                    cmdc.Parameters.AddWithValue("@nam", nam);
                    // The password column's text is passed unchanged to the local procedure as
                    // @pass.
                    cmdc.Parameters.AddWithValue("@pass", password);
                    cmdc.Parameters.AddWithValue("@yallowuser", yallowuser);
                    cmdc.Parameters.AddWithValue("@idprofile", idprofile);
                    cmdc.Parameters.AddWithValue("@id_last_sandogh", id_last_sandogh);
                    cmdc.Parameters.AddWithValue("@id_client", id_client2);
                    cmdc.Parameters.AddWithValue("@ver", max_ver_user);
                    cmdc.Parameters.AddWithValue("@stut", stut);
                    // get_permis runs next and its result is not checked. A permission failure is
                    // logged inside get_permis, while res1 here stays true.
                    cmdc.ExecuteNonQuery();

                    // Permissions are refreshed per user right after the user row is written.
                    get_permis(id);

                    // The version is saved after every user rather than once at the end. An
                    // exception partway through still keeps the progress up to the last user
                    // written.
                    if (ds_s.Tables[0].Rows.Count > 0)
                    {
                        update_max_ver_user(max_ver_user);
                    }
                }
            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", sex.Message, "12");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "12");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }

        /// <summary>
        /// Pulls accounts for this client in pages of up to 100, the same way as get_prc. Each row
        /// is written locally and then marked as taken on the server. The stored version advances
        /// after each error-free pass.
        /// </summary>
        public bool get_tafseal()
        {
            // Kept above the label so one failure stops further passes.
            int add_taf = 0;
            // Every pass returns here and re-reads the stored version, so each page starts after
            // the version the previous pass saved.
            back: 

            bool res1 = true;
            int count_res = 0;
            int max_ver_tafseal = 0;

            max_ver_tafseal = get_max_ver_tafseal();
            // New connections are created per pass. The previous pass closed its own in the
            // finally blocks before the jump.
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);



            DataSet ds_s = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandText = "get_data_from_web";
            // The server case for account pages. @id_client is added inside the try below.
            cmds.Parameters.AddWithValue("@st", 18);
            cmds.Parameters.AddWithValue("@ver", max_ver_tafseal);
            cmds.CommandTimeout = 15000;
            try
            {
                // Added inside the try because get_id_client() opens its own connection.
                cmds.Parameters.AddWithValue("@id_client", get_id_client());
                ServerConn.Open();

                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);
                // count_res drives the paging check at the end of the method. It stays 0 if the
                // fetch failed.
                count_res = ds_s.Tables[0].Rows.Count;

            }
            catch (SqlException sqlex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "18");

            }
            finally
            {
                ServerConn.Close();
            }





            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            try
            {
                ClientConn.Open();

                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    int idkol = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idkol"].ToString());
                    int tafseal = Convert.ToInt32(ds_s.Tables[0].Rows[i]["tafseal"].ToString());
                    int idmoin = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idmoin"].ToString());
                    string nam = ds_s.Tables[0].Rows[i]["nam"].ToString();
                    string adr = ds_s.Tables[0].Rows[i]["adr"].ToString();
                    string tel = ds_s.Tables[0].Rows[i]["tel"].ToString();
                    string fax = ds_s.Tables[0].Rows[i]["fax"].ToString();
                    string dat = ds_s.Tables[0].Rows[i]["dat"].ToString();
                    int stut = Convert.ToInt32(ds_s.Tables[0].Rows[i]["stut"].ToString());
                    string unam = ds_s.Tables[0].Rows[i]["unam"].ToString();
                    int pricetype = Convert.ToInt32(ds_s.Tables[0].Rows[i]["pricetype"].ToString());
                    int subchk = 0;
                    // Only the exact text "False" gives 0, so a NULL column, which reads as an
                    // empty string, gives 1. isf, daystut, locks and lockstut follow the same
                    // rule. black_list, kart_bank and asn_sanad give 1 only for the exact text
                    // "True".
                    if (ds_s.Tables[0].Rows[i]["subchk"].ToString() == "False")
                    {
                        subchk = 0;
                    }
                    else
                    {
                        subchk = 1;
                    }

                    int subcast = Convert.ToInt32(ds_s.Tables[0].Rows[i]["subcast"].ToString());
                    int cr = Convert.ToInt32(ds_s.Tables[0].Rows[i]["cr"].ToString());
                    int idgroup = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idgroup"].ToString());
                    int isf = 0;
                    if (ds_s.Tables[0].Rows[i]["isf"].ToString() == "False")
                    {
                        isf = 0;
                    }
                    else
                    {
                        isf = 1;
                    }
                    string cod = ds_s.Tables[0].Rows[i]["cod"].ToString();
                    string sh = ds_s.Tables[0].Rows[i]["sh"].ToString();
                    string yad = ds_s.Tables[0].Rows[i]["yad"].ToString();
                    int daystut = 0;
                    if (ds_s.Tables[0].Rows[i]["daystut"].ToString() == "False")
                    {
                        daystut = 0;
                    }
                    else
                    {
                        daystut = 1;
                    }
                    int locks = 0;
                    if (ds_s.Tables[0].Rows[i]["locks"].ToString() == "False")
                    {
                        locks = 0;
                    }
                    else
                    {
                        locks = 1;
                    }
                    int idbank = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idbank"].ToString());
                    decimal cr2 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["cr2"].ToString());
                    int monid = Convert.ToInt32(ds_s.Tables[0].Rows[i]["monid"].ToString());
                    int idnaghd_edit = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idnaghd_edit"].ToString());
                    int ctrl1 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl1"].ToString());
                    int ctrl2 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl2"].ToString());
                    int ctrl_av_ma = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_av_ma"].ToString());
                    int nonaghd_bas = Convert.ToInt32(ds_s.Tables[0].Rows[i]["nonaghd_bas"].ToString());
                    int nonaghd_bed = Convert.ToInt32(ds_s.Tables[0].Rows[i]["nonaghd_bed"].ToString());
                    int ctrl_mprc = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_mprc"].ToString());
                    int ctrl_avma_bay = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_avma_bay"].ToString());
                    int ctrl_avma_sell = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_avma_sell"].ToString());
                    int lockstut = 0;
                    if (ds_s.Tables[0].Rows[i]["lockstut"].ToString() == "False")
                    {
                        lockstut = 0;
                    }
                    else
                    {
                        lockstut = 1;
                    }
                    string pcnam = ds_s.Tables[0].Rows[i]["pcnam"].ToString();
                    int black_list = 0;
                    if (ds_s.Tables[0].Rows[i]["black_list"].ToString() == "True")
                    {
                        black_list = 1;
                    }
                    else
                    {
                        black_list = 0;
                    }
                    int ctrl_anbargardani = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_anbargardani"].ToString());
                    int kart_bank = 0;
                    if (ds_s.Tables[0].Rows[i]["kart_bank"].ToString() == "True")
                    {
                        kart_bank = 1;
                    }
                    else
                    {
                        kart_bank = 0;
                    }
                    int ctrl_pdar = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_pdar"].ToString());
                    int ctrl_dirkard = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ctrl_dirkard"].ToString());
                    int max_sanad_factor = Convert.ToInt32(ds_s.Tables[0].Rows[i]["max_sanad_factor"].ToString());
                    string mob = ds_s.Tables[0].Rows[i]["mob"].ToString();
                    int id_sanad2 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id_sanad2"].ToString());
                    int id_relat = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id_relat"].ToString());
                    int asn_sanad = 0;
                    if (ds_s.Tables[0].Rows[i]["asn_sanad"].ToString() == "True")
                    {
                        asn_sanad = 1;
                    }
                    else
                    {
                        asn_sanad = 0;
                    }
                    int st_taf = Convert.ToInt32(ds_s.Tables[0].Rows[i]["st_taf"].ToString());
                    int trans = Convert.ToInt32(ds_s.Tables[0].Rows[i]["trans"].ToString());
                    string nam2 = ds_s.Tables[0].Rows[i]["nam2"].ToString();
                    // Overwritten by each row, so after the loop it holds the ver of the last row
                    // written, which is the value that gets saved.
                    max_ver_tafseal = Convert.ToInt32(ds_s.Tables[0].Rows[i]["ver"].ToString());
                    string yad_blacklist = ds_s.Tables[0].Rows[i]["yad_blacklist"].ToString();
                    int idprc = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idprc"].ToString());
                    int bima_taf = Convert.ToInt32(ds_s.Tables[0].Rows[i]["bima_taf"].ToString());
                    decimal per_bima = Convert.ToDecimal(ds_s.Tables[0].Rows[i]["per_bima"].ToString());
                    decimal cr3 = Convert.ToDecimal(ds_s.Tables[0].Rows[i]["cr3"].ToString());
                    int is_cast= Convert.ToInt32(ds_s.Tables[0].Rows[i]["is_cast"].ToString());
                    int idtaf2 = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idtaf2"].ToString());
                    // Re-queried for every row, which costs one local round trip per account.
                    int id_client = get_id_client();

                    cmdc.Parameters.Clear();
                    // The local case that writes one account row. It runs once per row, with the
                    // client id fetched just above.
                    cmdc.Parameters.AddWithValue("@st", 14);
                    cmdc.Parameters.AddWithValue("@id_client", id_client);
                    cmdc.Parameters.AddWithValue("@id", id);
                    cmdc.Parameters.AddWithValue("idkol", idkol);
                    cmdc.Parameters.AddWithValue("tafseal", tafseal);
                    cmdc.Parameters.AddWithValue("idmoin", idmoin);
                    cmdc.Parameters.AddWithValue("nam", nam);
                    cmdc.Parameters.AddWithValue("adr", adr);
                    cmdc.Parameters.AddWithValue("tel", tel);
                    cmdc.Parameters.AddWithValue("fax", fax);
                    cmdc.Parameters.AddWithValue("dat", dat);
                    cmdc.Parameters.AddWithValue("stut", stut);
                    cmdc.Parameters.AddWithValue("unam", unam);
                    cmdc.Parameters.AddWithValue("pricetype", pricetype);
                    cmdc.Parameters.AddWithValue("subcast", subcast);
                    cmdc.Parameters.AddWithValue("subchk", subchk);
                    cmdc.Parameters.AddWithValue("cr", cr);
                    cmdc.Parameters.AddWithValue("idgroup", idgroup);
                    cmdc.Parameters.AddWithValue("isf", isf);
                    cmdc.Parameters.AddWithValue("cod", cod);
                    cmdc.Parameters.AddWithValue("sh", sh);
                    cmdc.Parameters.AddWithValue("yad", yad);
                    cmdc.Parameters.AddWithValue("daystut", daystut);
                    cmdc.Parameters.AddWithValue("locks", locks);
                    cmdc.Parameters.AddWithValue("idbank", idbank);
                    cmdc.Parameters.AddWithValue("cr2", cr2);
                    cmdc.Parameters.AddWithValue("monid", monid);
                    cmdc.Parameters.AddWithValue("idnaghd_edit", idnaghd_edit);
                    cmdc.Parameters.AddWithValue("ctrl1", ctrl1);
                    cmdc.Parameters.AddWithValue("ctrl2", ctrl2);
                    cmdc.Parameters.AddWithValue("ctrl_av_ma", ctrl_av_ma);
                    cmdc.Parameters.AddWithValue("nonaghd_bas", nonaghd_bas);
                    cmdc.Parameters.AddWithValue("nonaghd_bed", nonaghd_bed);
                    cmdc.Parameters.AddWithValue("ctrl_mprc", ctrl_mprc);
                    cmdc.Parameters.AddWithValue("ctrl_avma_bay", ctrl_avma_bay);
                    cmdc.Parameters.AddWithValue("ctrl_avma_sell", ctrl_avma_sell);
                    cmdc.Parameters.AddWithValue("lockstut", lockstut);
                    cmdc.Parameters.AddWithValue("pcnam", pcnam);
                    cmdc.Parameters.AddWithValue("black_list", black_list);
                    cmdc.Parameters.AddWithValue("ctrl_anbargardani", ctrl_anbargardani);
                    cmdc.Parameters.AddWithValue("kart_bank", kart_bank);
                    cmdc.Parameters.AddWithValue("ctrl_pdar", ctrl_pdar);
                    cmdc.Parameters.AddWithValue("ctrl_dirkard", ctrl_dirkard);
                    cmdc.Parameters.AddWithValue("max_sanad_factor", max_sanad_factor);
                    cmdc.Parameters.AddWithValue("mob", mob);
                    cmdc.Parameters.AddWithValue("id_sanad2", id_sanad2);
                    cmdc.Parameters.AddWithValue("id_relat", id_relat);
                    cmdc.Parameters.AddWithValue("asn_sanad", asn_sanad);
                    cmdc.Parameters.AddWithValue("st_taf", st_taf);
                    cmdc.Parameters.AddWithValue("trans", trans);
                    cmdc.Parameters.AddWithValue("nam2", nam2);
                    cmdc.Parameters.AddWithValue("ver", max_ver_tafseal);
                    cmdc.Parameters.AddWithValue("yad_blacklist", yad_blacklist);
                    cmdc.Parameters.AddWithValue("idprc", idprc);
                    cmdc.Parameters.AddWithValue("bima_taf", bima_taf);
                    cmdc.Parameters.AddWithValue("per_bima", per_bima);
                    cmdc.Parameters.AddWithValue("cr3", cr3);
                    cmdc.Parameters.AddWithValue("is_cast", is_cast);
                    cmdc.Parameters.AddWithValue("idtaf2", idtaf2);
                    cmdc.ExecuteNonQuery();
                  
                    // Pumps window messages on this method's thread between rows. With a WinForms
                    // caller, that lets the UI repaint during a long page.
                    Application.DoEvents();
                    // Marks the account on the server (@st 22) once it has been written locally. A
                    // failure there is only logged, and the local write stands.
                    set_trans_tafseal_server(id);
                    Application.DoEvents();


                }
                // This runs only if the loop finished, because an exception jumps past it. A
                // failed pass therefore keeps the old version.
                if (ds_s.Tables[0].Rows.Count > 0)
                {
                    update_max_ver_tafseal(max_ver_tafseal);
                }
            }
            catch (SqlException sex)
            {
                add_taf = 1;
                res1 = false;
                // Any exception in the loop ends the page here and sets add_taf, which stops
                // paging. Rows already written stay written and are fetched again next run,
                // because the version was not saved.
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sex.Message, "14");
            }
            catch (Exception ex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "14");

            }
            finally
            {
               
                ClientConn.Close();
            }

            // A full page of 100 means more accounts may be waiting. A failure ends the paging.
            if (add_taf == 0 && count_res == 100)
            {
                // This jump is outside both try blocks, whose finally clauses have already closed
                // the connections. It lands above res1, so only add_taf carries into the next
                // pass.
                goto back;
            }
         
            return res1;




        }

        /// <summary>
        /// Pushes the local account rows returned by local case 15. Each row is written with server
        /// case 20 and then marked locally through set_trans_tafseal_client. The method returns
        /// false at once if the local read fails. It stops at the first server write that throws,
        /// and rows before that point stay written and marked.
        /// </summary>
        public bool send_tafseal()
        {
            int add_taf = 0;
            

            bool res1 = true;
         

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);



            DataSet ds_c = new DataSet();
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            
            try
            {
                
                ClientConn.Open();
                // Local case 15 returns the account rows to push. No id or version filter is
                // passed.
                cmdc.Parameters.AddWithValue("@st", 15);
                cmdc.CommandTimeout = 15000;
                SqlDataAdapter das = new SqlDataAdapter(cmdc);
                das.Fill(ds_c);
                

            }
            catch (SqlException sqlex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "15");
                return res1;
            }
            catch (Exception ex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "15");
                return res1;
            }
            finally
            {
                // finally still runs on the early returns above, so the local connection is always
                // closed.
                ClientConn.Close();
            }





            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            
            try
            {
                // One server connection serves every row. The local connection was already closed
                // after the read, and set_trans_tafseal_client opens its own for each mark.
                ServerConn.Open();

                for (int i = 0; i < ds_c.Tables[0].Rows.Count; i++)
                {
                    // No blank defaults are used here. A NULL in a numeric column throws and ends
                    // the push, while the rows before it have already been written and marked.
                    int id = Convert.ToInt32(ds_c.Tables[0].Rows[i]["id"].ToString());
                    int idkol = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idkol"].ToString());
                    int tafseal = Convert.ToInt32(ds_c.Tables[0].Rows[i]["tafseal"].ToString());
                    int idmoin = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idmoin"].ToString());
                    string nam = ds_c.Tables[0].Rows[i]["nam"].ToString();
                    string adr = ds_c.Tables[0].Rows[i]["adr"].ToString();
                    string tel = ds_c.Tables[0].Rows[i]["tel"].ToString();
                    string fax = ds_c.Tables[0].Rows[i]["fax"].ToString();
                    string dat = ds_c.Tables[0].Rows[i]["dat"].ToString();
                    int stut = Convert.ToInt32(ds_c.Tables[0].Rows[i]["stut"].ToString());
                    string unam = ds_c.Tables[0].Rows[i]["unam"].ToString();
                    int pricetype = Convert.ToInt32(ds_c.Tables[0].Rows[i]["pricetype"].ToString());
                    int subchk = 0;
                    if (ds_c.Tables[0].Rows[i]["subchk"].ToString() == "False")
                    {
                        subchk = 0;
                    }
                    else
                    {
                        subchk = 1;
                    }

                    int subcast = Convert.ToInt32(ds_c.Tables[0].Rows[i]["subcast"].ToString());
                    int cr = Convert.ToInt32(ds_c.Tables[0].Rows[i]["cr"].ToString());
                    int idgroup = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idgroup"].ToString());
                    int isf = 0;
                    if (ds_c.Tables[0].Rows[i]["isf"].ToString() == "False")
                    {
                        isf = 0;
                    }
                    else
                    {
                        isf = 1;
                    }
                    string cod = ds_c.Tables[0].Rows[i]["cod"].ToString();
                    string sh = ds_c.Tables[0].Rows[i]["sh"].ToString();
                    string yad = ds_c.Tables[0].Rows[i]["yad"].ToString();
                    int daystut = 0;
                    if (ds_c.Tables[0].Rows[i]["daystut"].ToString() == "False")
                    {
                        daystut = 0;
                    }
                    else
                    {
                        daystut = 1;
                    }
                    int locks = 0;
                    if (ds_c.Tables[0].Rows[i]["locks"].ToString() == "False")
                    {
                        locks = 0;
                    }
                    else
                    {
                        locks = 1;
                    }
                    int idbank = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idbank"].ToString());
                    decimal cr2 = Convert.ToInt32(ds_c.Tables[0].Rows[i]["cr2"].ToString());
                    int monid = Convert.ToInt32(ds_c.Tables[0].Rows[i]["monid"].ToString());
                    int idnaghd_edit = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idnaghd_edit"].ToString());
                    int ctrl1 = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl1"].ToString());
                    int ctrl2 = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl2"].ToString());
                    int ctrl_av_ma = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_av_ma"].ToString());
                    int nonaghd_bas = Convert.ToInt32(ds_c.Tables[0].Rows[i]["nonaghd_bas"].ToString());
                    int nonaghd_bed = Convert.ToInt32(ds_c.Tables[0].Rows[i]["nonaghd_bed"].ToString());
                    int ctrl_mprc = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_mprc"].ToString());
                    int ctrl_avma_bay = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_avma_bay"].ToString());
                    int ctrl_avma_sell = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_avma_sell"].ToString());
                    int lockstut = 0;
                    if (ds_c.Tables[0].Rows[i]["lockstut"].ToString() == "False")
                    {
                        lockstut = 0;
                    }
                    else
                    {
                        lockstut = 1;
                    }
                    string pcnam = ds_c.Tables[0].Rows[i]["pcnam"].ToString();
                    int black_list = 0;
                    if (ds_c.Tables[0].Rows[i]["black_list"].ToString() == "True")
                    {
                        black_list = 1;
                    }
                    else
                    {
                        black_list = 0;
                    }
                    int ctrl_anbargardani = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_anbargardani"].ToString());
                    int kart_bank = 0;
                    if (ds_c.Tables[0].Rows[i]["kart_bank"].ToString() == "True")
                    {
                        kart_bank = 1;
                    }
                    else
                    {
                        kart_bank = 0;
                    }
                    int ctrl_pdar = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_pdar"].ToString());
                    int ctrl_dirkard = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ctrl_dirkard"].ToString());
                    int max_sanad_factor = Convert.ToInt32(ds_c.Tables[0].Rows[i]["max_sanad_factor"].ToString());
                    string mob = ds_c.Tables[0].Rows[i]["mob"].ToString();
                    int id_sanad2 = Convert.ToInt32(ds_c.Tables[0].Rows[i]["id_sanad2"].ToString());
                    int id_relat = Convert.ToInt32(ds_c.Tables[0].Rows[i]["id_relat"].ToString());
                    int asn_sanad = 0;
                    if (ds_c.Tables[0].Rows[i]["asn_sanad"].ToString() == "True")
                    {
                        asn_sanad = 1;
                    }
                    else
                    {
                        asn_sanad = 0;
                    }
                    int st_taf = Convert.ToInt32(ds_c.Tables[0].Rows[i]["st_taf"].ToString());
                    int trans = Convert.ToInt32(ds_c.Tables[0].Rows[i]["trans"].ToString());
                    string nam2 = ds_c.Tables[0].Rows[i]["nam2"].ToString();
                    // Each row carries its own ver to the server. No local version counter is
                    // advanced by this push.
                    int max_ver_tafseal = Convert.ToInt32(ds_c.Tables[0].Rows[i]["ver"].ToString());
                    string yad_blacklist = ds_c.Tables[0].Rows[i]["yad_blacklist"].ToString();
                    int idprc = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idprc"].ToString());
                    int bima_taf = Convert.ToInt32(ds_c.Tables[0].Rows[i]["bima_taf"].ToString());
                    decimal per_bima = Convert.ToDecimal(ds_c.Tables[0].Rows[i]["per_bima"].ToString());
                    decimal cr3 = Convert.ToDecimal(ds_c.Tables[0].Rows[i]["cr3"].ToString());
                    int is_cast = Convert.ToInt32(ds_c.Tables[0].Rows[i]["is_cast"].ToString());
                    int idtaf2 = Convert.ToInt32(ds_c.Tables[0].Rows[i]["idtaf2"].ToString());
                    // Looked up per row at the cost of one local round trip each. The server write
                    // is tagged with this till's client id.
                    int id_client = get_id_client();

                    cmds.Parameters.Clear();
                    // Server case 20 writes one account row, with the row's own ver passed through
                    // unchanged.
                    cmds.Parameters.AddWithValue("@st", 20);
                    cmds.Parameters.AddWithValue("@id_client", id_client);
                    cmds.Parameters.AddWithValue("@id", id);
                    cmds.Parameters.AddWithValue("idkol", idkol);
                    cmds.Parameters.AddWithValue("tafseal", tafseal);
                    cmds.Parameters.AddWithValue("idmoin", idmoin);
                    cmds.Parameters.AddWithValue("nam", nam);
                    cmds.Parameters.AddWithValue("adr", adr);
                    cmds.Parameters.AddWithValue("tel", tel);
                    cmds.Parameters.AddWithValue("fax", fax);
                    cmds.Parameters.AddWithValue("dat", dat);
                    cmds.Parameters.AddWithValue("stut", stut);
                    cmds.Parameters.AddWithValue("unam", unam);
                    cmds.Parameters.AddWithValue("pricetype", pricetype);
                    cmds.Parameters.AddWithValue("subcast", subcast);
                    cmds.Parameters.AddWithValue("subchk", subchk);
                    cmds.Parameters.AddWithValue("cr", cr);
                    cmds.Parameters.AddWithValue("idgroup", idgroup);
                    cmds.Parameters.AddWithValue("isf", isf);
                    cmds.Parameters.AddWithValue("cod", cod);
                    cmds.Parameters.AddWithValue("sh", sh);
                    cmds.Parameters.AddWithValue("yad", yad);
                    cmds.Parameters.AddWithValue("daystut", daystut);
                    cmds.Parameters.AddWithValue("locks", locks);
                    cmds.Parameters.AddWithValue("idbank", idbank);
                    cmds.Parameters.AddWithValue("cr2", cr2);
                    cmds.Parameters.AddWithValue("monid", monid);
                    cmds.Parameters.AddWithValue("idnaghd_edit", idnaghd_edit);
                    cmds.Parameters.AddWithValue("ctrl1", ctrl1);
                    cmds.Parameters.AddWithValue("ctrl2", ctrl2);
                    cmds.Parameters.AddWithValue("ctrl_av_ma", ctrl_av_ma);
                    cmds.Parameters.AddWithValue("nonaghd_bas", nonaghd_bas);
                    cmds.Parameters.AddWithValue("nonaghd_bed", nonaghd_bed);
                    cmds.Parameters.AddWithValue("ctrl_mprc", ctrl_mprc);
                    cmds.Parameters.AddWithValue("ctrl_avma_bay", ctrl_avma_bay);
                    cmds.Parameters.AddWithValue("ctrl_avma_sell", ctrl_avma_sell);
                    cmds.Parameters.AddWithValue("lockstut", lockstut);
                    cmds.Parameters.AddWithValue("pcnam", pcnam);
                    cmds.Parameters.AddWithValue("black_list", black_list);
                    cmds.Parameters.AddWithValue("ctrl_anbargardani", ctrl_anbargardani);
                    cmds.Parameters.AddWithValue("kart_bank", kart_bank);
                    cmds.Parameters.AddWithValue("ctrl_pdar", ctrl_pdar);
                    cmds.Parameters.AddWithValue("ctrl_dirkard", ctrl_dirkard);
                    cmds.Parameters.AddWithValue("max_sanad_factor", max_sanad_factor);
                    cmds.Parameters.AddWithValue("mob", mob);
                    cmds.Parameters.AddWithValue("id_sanad2", id_sanad2);
                    cmds.Parameters.AddWithValue("id_relat", id_relat);
                    cmds.Parameters.AddWithValue("asn_sanad", asn_sanad);
                    cmds.Parameters.AddWithValue("st_taf", st_taf);
                    cmds.Parameters.AddWithValue("trans", trans);
                    cmds.Parameters.AddWithValue("nam2", nam2);
                    cmds.Parameters.AddWithValue("ver", max_ver_tafseal);
                    cmds.Parameters.AddWithValue("yad_blacklist", yad_blacklist);
                    cmds.Parameters.AddWithValue("idprc", idprc);
                    cmds.Parameters.AddWithValue("bima_taf", bima_taf);
                    cmds.Parameters.AddWithValue("per_bima", per_bima);
                    cmds.Parameters.AddWithValue("cr3", cr3);
                    cmds.Parameters.AddWithValue("is_cast", is_cast);
                    cmds.Parameters.AddWithValue("idtaf2", idtaf2);
                    // If this write throws, the catch ends the loop before the row is marked. That
                    // row and every later one are pushed again on the next run.
                    cmds.ExecuteNonQuery();

                    Application.DoEvents();
                    // Marks the account as sent on the local side. If this fails, the account is
                    // sent again on the next run.
                    set_trans_tafseal_client(id);
                    Application.DoEvents();


                }
             

            }
            catch (SqlException sex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "20");
            }
            catch (Exception ex)
            {
                add_taf = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "20");

            }
            finally
            {

                ServerConn.Close();
               
            }


            // False if the read failed or a server write threw. A failure to mark a row locally is
            // logged but does not change the result.
            return res1;




            
        }
        /// <summary>
        /// Runs server case 22 for one account id and this client's id. res1 is never cleared, so
        /// the method returns true whether or not the call succeeded. get_tafseal does not read the
        /// result.
        /// </summary>
        public bool set_trans_tafseal_server(int id)
        {
            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            DataSet ds1 = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;

            try
            {
                ServerConn.Open();

                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.Parameters.AddWithValue("@st", 22);
                // get_id_client opens its own local connection while the server connection is
                // already open. If that lookup fails it returns 0, and the call goes ahead with 0.
                cmds.Parameters.AddWithValue("@id_client", get_id_client());
                cmds.Parameters.AddWithValue("@id", id);

                cmds.CommandTimeout = 15000;
                cmds.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "22");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "22");

            }
            finally
            {
                ServerConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// The local counterpart of set_trans_tafseal_server. It runs local case 20 for one account
        /// id and this client's id. It returns true in every case, and failures appear only in the
        /// exception log.
        /// </summary>
        public bool set_trans_tafseal_client(int id)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            DataSet ds1 = new DataSet();
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;




            try
            {
                cmdc.CommandType = CommandType.StoredProcedure;
                cmdc.CommandText = "send_data_on_web";
                cmdc.Parameters.AddWithValue("@st", 20);
                cmdc.Parameters.AddWithValue("@id_client", get_id_client());
                cmdc.Parameters.AddWithValue("@id", id);
                // The parameters, including the get_id_client lookup, are prepared before this
                // connection opens, so at most one local connection is open at a time here.
                ClientConn.Open();
                cmdc.CommandTimeout = 15000;

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "20");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "20");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }

        /// <summary>
        /// Replaces one user's local permissions with the server's. It fetches them with server
        /// case 19, then, only if that worked, clears the local set with case 17 and inserts each
        /// fetched row with case 16.
        /// </summary>
        public bool get_permis(int iduser)
        {

            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            DataSet ds_s = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;


            try
            {
                ServerConn.Open();

                cmds.CommandType = CommandType.StoredProcedure;
                cmds.CommandText = "get_data_from_web";
                cmds.Parameters.AddWithValue("@st", 19);
                cmds.Parameters.AddWithValue("@userid", iduser);
                cmds.CommandTimeout = 15000;
                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "19");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "19");

            }
            finally
            {
                ServerConn.Close();
            }
            // Stopping on a failed fetch keeps the existing local permissions, instead of clearing
            // them with nothing to put back.
            if (res1 == false)
            {
                return res1;
            }

            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;
            try
            {
                ClientConn.Open();
                // The clear and the inserts share ClientConn, which is opened here.
                cmdc.Parameters.AddWithValue("@st", 17);
                cmdc.Parameters.AddWithValue("@userid", iduser);
                // The clear runs before the insert loop, so the local set always ends up matching
                // what was fetched rather than a merge of old and new.
                cmdc.ExecuteNonQuery();
            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", sex.Message, "17");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "17");

            }


            // A second command on the same open connection. _cmdc has its parameters cleared per
            // row, while cmdc above keeps its single @st 17 setup.
            SqlCommand _cmdc = new SqlCommand();
            _cmdc.Connection = ClientConn;
            _cmdc.CommandType = CommandType.StoredProcedure;
            _cmdc.CommandTimeout = 15000;
            _cmdc.CommandText = "send_data_on_web";
            try
            {
                // The inserts run even if the clear failed. If the connection did not open, the
                // first insert throws and the catch records the failure.
                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    int mainpermid = Convert.ToInt32(ds_s.Tables[0].Rows[i]["mainpermid"].ToString());
                    int userid = Convert.ToInt32(ds_s.Tables[0].Rows[i]["userid"].ToString());
                    int stut = Convert.ToInt32(ds_s.Tables[0].Rows[i]["stut"].ToString());
                    _cmdc.Parameters.Clear();
                    _cmdc.Parameters.AddWithValue("@st", 16);
                    _cmdc.Parameters.AddWithValue("@id", id);
                    _cmdc.Parameters.AddWithValue("@mainpermid", mainpermid);
                    _cmdc.Parameters.AddWithValue("@userid", userid);
                    _cmdc.Parameters.AddWithValue("@stut", stut);

                    // The connection opened for the clear stays open and is reused here. It is
                    // closed only in finally.
                    _cmdc.ExecuteNonQuery();
                }


            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sex.Message, "16");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "16");

            }

            finally
            {
                ClientConn.Close();
            }
            // False if the fetch, the clear or any insert failed. get_user, its caller, does not
            // check this result.
            return res1;
        }

        #endregion
        #endregion

        #region del_____
        /////////////////////idcasttmp
        public bool del_idcasttmp()
        {
            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            try
            {
                ServerConn.Open();

                cmds.Parameters.AddWithValue("@st", 7);
                // A failed get_idcast_client returns 0, and the delete still runs with that value.
                cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmds.ExecuteNonQuery();


            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "7");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "7");

            }
            finally
            {
                ServerConn.Close();
            }

            return res1;
        }
        //////////////// prctmp2
        public bool del_prctmp2()
        {
            bool res1 = true;
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            try
            {
                ServerConn.Open();

                cmds.Parameters.AddWithValue("@st", 8);
                cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmds.ExecuteNonQuery();


            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "8");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "8");

            }
            finally
            {
                ServerConn.Close();
            }

            return res1;

        }

        /////////////////  pay
        public bool del_pay()
        {
            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            try
            {
                ServerConn.Open();

                cmds.Parameters.AddWithValue("@st", 9);
                cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmds.ExecuteNonQuery();


            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "9");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "9");

            }
            finally
            {
                ServerConn.Close();
            }

            return res1;

        }

        ////////////////// payoutfish
        public bool del_payoutfish()
        {
            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            try
            {
                ServerConn.Open();

                cmds.Parameters.AddWithValue("@st", 10);
                cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                // Only this delete also passes @idpc, taken from globalvariables.idmainmatch,
                // alongside idcast_client.
                cmds.Parameters.AddWithValue("@idpc", globalvariables.idmainmatch);
                cmds.ExecuteNonQuery();


            }
            catch (SqlException sex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "10");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "10");

            }
            finally
            {
                ServerConn.Close();
            }

            return res1;

        }
        #endregion
        #region send_____________
        ////////////// idcasttmp
        public bool send_idcasttmp(Label lf_c, Label lf_r)
        {

            bool res1 = true;

            // h always equals i + 1 when the check below runs, because it starts at 1 and rises
            // once per row. The progress label is therefore updated on every row.
            int h = 1;


            #region local idcasttmp
            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                // Opened here and kept open until the finally at the end, because Fill leaves an
                // already open connection open.
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 1);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "1");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "1");

            }


            #endregion



            #region insert idcasttmp in server
            try
            {
                // If the local read failed, ds has no table, and the count line below throws right
                // after this open. The catch then clears res1.
                ServerConn.Open();
                // This method is called from a task, so the label must be set on the thread that
                // owns it.
                if (lf_c.InvokeRequired)
                {
                    // The lambda runs on the label's thread and reads ds there. Invoke waits for
                    // it, so the count is shown before the first row is sent.
                    lf_c.Invoke((MethodInvoker)(() => lf_c.Text = ds.Tables[0].Rows.Count + ""));
                }
                else
                {
                    lf_c.Text = ds.Tables[0].Rows.Count + "";
                }
                MethodInvoker m = null;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    int ashtrak = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ashtrak"].ToString(), "0"));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int tnff2 = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["tnff2"].ToString(), "0"));
                    int uid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["uid"].ToString(), "0"));
                    string usernam = mainclass.Nz(ds.Tables[0].Rows[i]["usernam"].ToString(), "");
                    decimal paybon = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybon"].ToString(), "0"));
                    int idsaz = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idsaz"].ToString(), "0"));
                    int salbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["salbon"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    decimal paybank = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybank"].ToString(), "0"));
                    decimal paynaghd = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paynaghd"].ToString(), "0"));
                    decimal takh = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh"].ToString(), "0"));
                    int _mandcheck = 0;
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mandcheck"].ToString(), "False") == "True")
                    {
                        _mandcheck = 1;
                    }
                    else
                    {
                        _mandcheck = 0;
                    }
                    int _printcount = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["printcount"].ToString(), "0"));
                    int _mar = 0;
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mar"].ToString(), "False") == "True")
                    {
                        _mar = 1;
                    }
                    else
                    {
                        _mar = 0;
                    }

                    DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                    DateTime time = Convert.ToDateTime(ds.Tables[0].Rows[i]["f_time"].ToString());
                    decimal mab_av_ma = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab_av_ma"].ToString(), "0"));
                    decimal sumf = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["sumf"].ToString(), "0"));
                    decimal takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_factor"].ToString(), "0"));
                    decimal per_takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_takh_factor"].ToString(), "0"));
                    decimal hazine_haml = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["hazine_haml"].ToString(), "0"));
                    int id_pakhsh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_pakhsh"].ToString(), "0"));
                    string secnam = mainclass.Nz(ds.Tables[0].Rows[i]["secnam"].ToString(), "");
                    decimal takh_kala = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_kala"].ToString(), "0"));
                    int globalid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["globalid"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    int id_client = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_client"].ToString(), "0"));
                    int flag_in_sending = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["flag_in_sending"].ToString(), "0"));
                    int web_fish = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["web_fish"].ToString(), "0"));
                    int pish_pardakht = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["pish_pardakht"].ToString(), "0"));


                    #endregion

                    #region insert data 
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 1);
                    _cmds.Parameters.AddWithValue("@id", id);
                    // Looked up again for every row, at the cost of one extra local round trip per
                    // receipt.
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@idcast", idcast);
                    _cmds.Parameters.AddWithValue("@ashtrak", ashtrak);
                    _cmds.Parameters.AddWithValue("@idpc", idpc);
                    _cmds.Parameters.AddWithValue("@tnff2", tnff2);
                    _cmds.Parameters.AddWithValue("@uid", uid);
                    _cmds.Parameters.AddWithValue("@usernam", usernam);
                    _cmds.Parameters.AddWithValue("@paybon", paybon);
                    _cmds.Parameters.AddWithValue("@idsaz", idsaz);
                    _cmds.Parameters.AddWithValue("@salbon", salbon);
                    _cmds.Parameters.AddWithValue("@idbank", idbank);
                    _cmds.Parameters.AddWithValue("@paybank", paybank);
                    _cmds.Parameters.AddWithValue("@paynaghd", paynaghd);
                    _cmds.Parameters.AddWithValue("@takh", takh);
                    _cmds.Parameters.AddWithValue("@mandcheck", _mandcheck);
                    _cmds.Parameters.AddWithValue("@printcount", _printcount);
                    _cmds.Parameters.AddWithValue("@mar", _mar);
                    _cmds.Parameters.AddWithValue("@dat", dat);
                    _cmds.Parameters.AddWithValue("@f_time", time);
                    _cmds.Parameters.AddWithValue("@mab_av_ma", mab_av_ma);
                    _cmds.Parameters.AddWithValue("@sumf", sumf);
                    _cmds.Parameters.AddWithValue("@takh_factor", takh_factor);
                    _cmds.Parameters.AddWithValue("@per_takh_factor", per_takh_factor);
                    _cmds.Parameters.AddWithValue("@hazine_haml", hazine_haml);
                    _cmds.Parameters.AddWithValue("@id_pakhsh", id_pakhsh);
                    _cmds.Parameters.AddWithValue("@secnam", secnam);
                    _cmds.Parameters.AddWithValue("@takh_kala", takh_kala);
                    _cmds.Parameters.AddWithValue("@globalid", globalid);
                    _cmds.Parameters.AddWithValue("@ver", ver);
                    // This sends the current client id, while send_partial_idcasttmp sends the
                    // row's own id_client.
                    _cmds.Parameters.AddWithValue("@id_client", get_id_client());
                    _cmds.Parameters.AddWithValue("@flag_in_sending", flag_in_sending);
                    _cmds.Parameters.AddWithValue("@web_fish", web_fish);
                    _cmds.Parameters.AddWithValue("@pish_pardakht", pish_pardakht);

                    // One server insert per receipt, with no transaction around the batch. Rows
                    // inserted before a failure stay on the server.
                    _cmds.ExecuteNonQuery();
                    #endregion

                    if (i + 1 == h)
                    {
                        if (lf_r.InvokeRequired)
                        {
                            // i is read inside the delegate, but Invoke blocks until the delegate
                            // has run, so it sees the current row's number.
                            lf_r.Invoke(m = delegate { lf_r.Text = (i + 1) + ""; lf_r.Refresh(); });
                        }
                        else
                        {
                            // The direct path, used when the label has no handle or this already
                            // runs on the label's own thread, as with the throwaway labels.
                            lf_r.Text = i + 1 + "";
                            lf_r.Refresh();
                        }
                        h++;
                    }

                    // Called from a pool thread here, where it pumps messages for the UI thread
                    // concurrently.
                    Application.DoEvents();
                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "1");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "1");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }

            #endregion

            // False when the local read or any server insert failed. The caller then marks the
            // whole run failed.
            return res1;
        }

        //////////////// prctmp2
        public bool send_prctmp2(Label lk_c, Label lk_r)
        {

            bool res1 = true;
            int h = 1;



            #region local prctmp2
            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 2);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {

                // A failed local read does not clear res1 here. The missing table then throws in
                // the next block, and that catch does clear it.
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "2");
            }
            catch (Exception ex)
            {

                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "2");

            }


            #endregion
            #region insert prctmp2 in server 
            try
            {
                ServerConn.Open();

                if (lk_c.InvokeRequired)
                {
                    lk_c.Invoke((MethodInvoker)(() => lk_c.Text = ds.Tables[0].Rows.Count + ""));
                }
                else
                {
                    lk_c.Text = ds.Tables[0].Rows.Count + "";
                }
                MethodInvoker m = null;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    // The numeric columns get defaults, but the date below has none. A line with a
                    // blank date therefore throws and ends the loop.
                    int cod = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["cod"].ToString(), "0"));

                    decimal numb = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numb"].ToString(), "0"));

                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    decimal price = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["price"].ToString(), "0"));

                    int box = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["box"].ToString(), "0"));
                    decimal pric = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["pric"].ToString(), "0"));

                    decimal numfacto = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numfacto"].ToString(), "0"));
                    // Dates are sent as text built by get_date_only, not as DateTime.
                    string dat = get_date_only(Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString()));
                    int idtot = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idtot"].ToString(), "0"));
                    int stut = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["stut"].ToString(), "0"));
                    int mainid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["mainid"].ToString(), "0"));
                    int idanbar = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idanbar"].ToString(), "0"));

                    decimal ptk = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["ptk"].ToString(), "0"));
                    decimal tp = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["tp"].ToString(), "0"));
                    decimal wi = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["wi"].ToString(), "0"));
                    decimal per_ma = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_ma"].ToString(), "0"));
                    decimal per_av = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_av"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    // Each line is tagged with this client's id rather than the id stored on the
                    // row.
                    int id_client = get_id_client();
                    string yad = mainclass.Nz(ds.Tables[0].Rows[i]["yad"].ToString(), "");


                    #endregion

                    #region insert data 
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 2);
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@id", id);
                    _cmds.Parameters.AddWithValue("@cod", cod);
                    _cmds.Parameters.AddWithValue("@numb", numb);
                    _cmds.Parameters.AddWithValue("@idcast", idcast);
                    _cmds.Parameters.AddWithValue("@price", price);
                    _cmds.Parameters.AddWithValue("@box", box);
                    _cmds.Parameters.AddWithValue("@pric", pric);
                    _cmds.Parameters.AddWithValue("@numfacto", numfacto);
                    // For a line dated on month 3, day 5 of year Y, the procedure receives the
                    // text "Y/3/5".
                    _cmds.Parameters.AddWithValue("@dat", dat);
                    _cmds.Parameters.AddWithValue("@idtot", idtot);
                    _cmds.Parameters.AddWithValue("@stut", stut);
                    _cmds.Parameters.AddWithValue("@mainid", mainid);
                    _cmds.Parameters.AddWithValue("@idanbar", idanbar);
                    _cmds.Parameters.AddWithValue("@ptk", ptk);
                    _cmds.Parameters.AddWithValue("@tp", tp);
                    _cmds.Parameters.AddWithValue("@wi", wi);
                    _cmds.Parameters.AddWithValue("@per_ma", per_ma);
                    _cmds.Parameters.AddWithValue("@per_av", per_av);
                    _cmds.Parameters.AddWithValue("@ver", ver);
                    _cmds.Parameters.AddWithValue("@id_client", id_client);
                    _cmds.Parameters.AddWithValue("@yad", yad);
                    // If this throws, the lines already inserted stay on the server. The next full
                    // push runs del_prctmp2 before resending them.
                    _cmds.ExecuteNonQuery();
                    #endregion

                    if (i + 1 == h)
                    {
                        if (lk_r.InvokeRequired)
                        {
                            lk_r.Invoke(m = delegate { lk_r.Text = (i + 1) + ""; lk_r.Refresh(); });
                        }
                        else
                        {
                            lk_r.Text = i + 1 + "";
                            lk_r.Refresh();
                        }
                        h++;
                    }
                    Application.DoEvents();
                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "2");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "2");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }
            #endregion

            return res1;
        }

        ///////////////// pay
        public bool send_pay(Label ld_c, Label ld_r)
        {

            bool res1 = true;

            int h = 1;


            #region local pay
            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 3);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "3");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "3");

            }


            #endregion


            #region insert pay in server 
            try
            {
                ServerConn.Open();

                if (ld_c.InvokeRequired)
                {
                    ld_c.Invoke((MethodInvoker)(() => ld_c.Text = ds.Tables[0].Rows.Count + ""));
                }
                else
                {
                    ld_c.Text = ds.Tables[0].Rows.Count + "";
                }
                MethodInvoker m = null;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    string sharh = mainclass.Nz(ds.Tables[0].Rows[i]["sharh"].ToString(), "");
                    decimal mab = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab"].ToString(), "0"));
                    int typ = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["typ"].ToString(), "0"));
                    int id_idcasttmp = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_idcasttmp"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    int idbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbon"].ToString(), "0"));
                    int fishno = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["fishno"].ToString(), "0"));
                    string barcodbon = mainclass.Nz(ds.Tables[0].Rows[i]["barcodbon"].ToString(), "");
                    int id_tbl_bon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_tbl_bon"].ToString(), "0"));
                    // t_time and sh_kart go to the server as text, with an empty string when
                    // blank.
                    string t_time = mainclass.Nz(ds.Tables[0].Rows[i]["t_time"].ToString(), "");
                    string sh_kart = mainclass.Nz(ds.Tables[0].Rows[i]["sh_kart"].ToString(), "");




                    #endregion

                    #region insert data 
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 3);
                    _cmds.Parameters.AddWithValue("@id", id);
                    // The till's idcast_client is looked up per row, as in the other send methods.
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@sharh", sharh);
                    _cmds.Parameters.AddWithValue("@mab", mab);
                    _cmds.Parameters.AddWithValue("@typ", typ);
                    _cmds.Parameters.AddWithValue("@id_idcasttmp", id_idcasttmp);
                    _cmds.Parameters.AddWithValue("@idbank", idbank);
                    _cmds.Parameters.AddWithValue("@idbon", idbon);
                    _cmds.Parameters.AddWithValue("@fishno", fishno);
                    _cmds.Parameters.AddWithValue("@barcodbon", barcodbon);
                    _cmds.Parameters.AddWithValue("@id_tbl_bon", id_tbl_bon);
                    _cmds.Parameters.AddWithValue("@t_time", t_time);
                    _cmds.Parameters.AddWithValue("@sh_kart", sh_kart);

                    // Rows inserted before a throw stay on the server. The next full push clears
                    // them with del_pay first.
                    _cmds.ExecuteNonQuery();
                    #endregion

                    if (i + 1 == h)
                    {
                        if (ld_r.InvokeRequired)
                        {
                            ld_r.Invoke(m = delegate { ld_r.Text = (i + 1) + ""; ld_r.Refresh(); });
                        }
                        else
                        {
                            ld_r.Text = i + 1 + "";
                            ld_r.Refresh();
                        }
                        h++;
                    }
                    Application.DoEvents();
                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                // Failures here are logged and clear res1.
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "3");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "3");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }
            #endregion
            return res1;
        }
        //////////////// payoutfish
        public bool send_payout_fish(Label ldk_c, Label ldk_r)
        {

            bool res1 = true;

            int h = 1;


            #region local payoutfish
            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 4);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {
                // A failed local read is logged without clearing res1. The following block fails
                // on the missing table and clears it there.
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "4");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "4");

            }


            #endregion


            #region insert payoutfish in server 
            try
            {
                ServerConn.Open();

                if (ldk_c.InvokeRequired)
                {
                    ldk_c.Invoke((MethodInvoker)(() => ldk_c.Text = ds.Tables[0].Rows.Count + ""));
                }
                else
                {
                    ldk_c.Text = ds.Tables[0].Rows.Count + "";
                }
                MethodInvoker m = null;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    string sharh = mainclass.Nz(ds.Tables[0].Rows[i]["sharh"].ToString(), "");
                    decimal mab = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab"].ToString(), "0"));
                    int typ = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["typ"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    int idsandogh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idsandogh"].ToString(), "0"));
                    int idbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbon"].ToString(), "0"));
                    string barcodbon = mainclass.Nz(ds.Tables[0].Rows[i]["barcodbon"].ToString(), "");
                    int id_tbl_bon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_tbl_bon"].ToString(), "0"));
                    string t_time = mainclass.Nz(ds.Tables[0].Rows[i]["t_time"].ToString(), "");
                    string sh_kart = mainclass.Nz(ds.Tables[0].Rows[i]["sh_kart"].ToString(), "");
                    int userid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["userid"].ToString(), "0"));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int stut = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["stut"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    // dat has no blank default. A row with a blank date throws and ends the loop,
                    // leaving later cash-outs unsent until the next run.
                    DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                    string yad = mainclass.Nz(ds.Tables[0].Rows[i]["yad"].ToString(), "");



                    #endregion

                    #region insert data 
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 4);
                    _cmds.Parameters.AddWithValue("@id", id);
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@sharh", sharh);
                    _cmds.Parameters.AddWithValue("@mab", mab);
                    _cmds.Parameters.AddWithValue("@typ", typ);
                    _cmds.Parameters.AddWithValue("@idcast", idcast);
                    _cmds.Parameters.AddWithValue("@idbank", idbank);
                    _cmds.Parameters.AddWithValue("@idsandogh", idsandogh);
                    _cmds.Parameters.AddWithValue("@idbon", idbon);
                    _cmds.Parameters.AddWithValue("@barcodbon", barcodbon);
                    _cmds.Parameters.AddWithValue("@id_tbl_bon", id_tbl_bon);
                    _cmds.Parameters.AddWithValue("@t_time", t_time);
                    _cmds.Parameters.AddWithValue("@sh_kart", sh_kart);
                    _cmds.Parameters.AddWithValue("@userid", userid);
                    _cmds.Parameters.AddWithValue("@idpc", idpc);
                    _cmds.Parameters.AddWithValue("@stut", stut);
                    _cmds.Parameters.AddWithValue("@ver", ver);
                    // Sent as a DateTime parameter, unlike the receipt-line date, which goes as
                    // text.
                    _cmds.Parameters.AddWithValue("@dat", dat);
                    _cmds.Parameters.AddWithValue("@yad", yad);

                    _cmds.ExecuteNonQuery();
                    #endregion

                    if (i + 1 == h)
                    {
                        if (ldk_r.InvokeRequired)
                        {
                            ldk_r.Invoke(m = delegate { ldk_r.Text = (i + 1) + ""; ldk_r.Refresh(); });
                        }
                        else
                        {
                            ldk_r.Text = i + 1 + "";
                            ldk_r.Refresh();
                        }
                        h++;
                    }
                    Application.DoEvents();
                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "4");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "4");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }
            #endregion


            return res1;
        }

        ///////////////////close_sanadough
        public bool send_close_sandogh_tmp()
        {
            bool res1 = true;

            #region send close sandogh to server

            DataSet ds = new DataSet();

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";











            try
            {
                // The parameters, including the get_idcast_client lookup, are set before this
                // connection opens.
                _cmdg.Parameters.AddWithValue("@st", 5);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                ClientConn.Open();
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "5");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "5");

            }
            #region insert close sandouch in server 
            try
            {
                // If the local read failed, ds has no table and the loop condition below throws.
                // The catch then clears res1 a second time.
                ServerConn.Open();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    // A blank date is replaced by today's date, and a blank time by the current
                    // time of day.
                    DateTime dat = Convert.ToDateTime(mainclass.Nz(ds.Tables[0].Rows[i]["dat"].ToString(), DateTime.Now.Date + ""));
                    DateTime dat_sanad = Convert.ToDateTime(mainclass.Nz(ds.Tables[0].Rows[i]["dat_sanad"].ToString(), DateTime.Now.Date + ""));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int iduser = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["iduser"].ToString(), "0"));
                    // The closing is tagged with this till's client id, looked up per row, rather
                    // than with an id stored on the row.
                    int id_client = get_id_client();
                    int max_globalid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["max_globalid"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    // A blank time defaults to the current time of day as text, such as
                    // "14:03:22.1234567". Convert.ToDateTime reads that as today's date at that
                    // time.
                    DateTime time = Convert.ToDateTime(mainclass.Nz(ds.Tables[0].Rows[i]["time"].ToString(), DateTime.Now.TimeOfDay.ToString()));
                    int id_sandogh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_sandogh"].ToString(), "0"));
                    int stut = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["stut"].ToString(), "0"));


                    #endregion

                    #region insert data server
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 5);
                    _cmds.Parameters.AddWithValue("@id", id);
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@dat", dat);
                    _cmds.Parameters.AddWithValue("@dat_sanad", dat_sanad);
                    _cmds.Parameters.AddWithValue("@idpc", idpc);
                    _cmds.Parameters.AddWithValue("@iduser", iduser);
                    _cmds.Parameters.AddWithValue("@id_client", id_client);
                    _cmds.Parameters.AddWithValue("@max_globalid", max_globalid);
                    _cmds.Parameters.AddWithValue("@idcast", idcast);
                    _cmds.Parameters.AddWithValue("@time", time);
                    _cmds.Parameters.AddWithValue("@id_sandogh", id_sandogh);
                    _cmds.Parameters.AddWithValue("@stut", stut);

                    _cmds.ExecuteNonQuery();

                    // Runs on this method's thread, between the server insert and the local mark.
                    Application.DoEvents();
                    // Marks the closing locally only after the server insert succeeds. If the
                    // insert throws, the loop ends and the remaining closings stay pending.
                    update_close_sandogh(id);
                    #endregion

                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "5");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "5");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }
            #endregion
            #endregion
            return res1;

        }
        #endregion

        /// <summary>
        /// Reads idcast_client from the first row of local case 6. Any failure, including an empty
        /// result set, is logged and yields 0. Callers pass that 0 on without checking it.
        /// </summary>
        public int get_idcast_client()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 6);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                // Rows[0] throws when the result is empty. The catch below logs that, and the
                // method returns 0.
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["idcast_client"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "6");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "6");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads id_client from the first row of local case 19 and returns 0 on any failure. It
        /// opens its own connection on each call and is called per row by several methods, so one
        /// sync run can query it many times.
        /// </summary>
        public int get_id_client()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 19);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["id_client"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "19");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "19");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }

        /// <summary>
        /// Runs server procedure web_run_sp_server for this client. Failures are only logged, so
        /// sync continues either way.
        /// </summary>
        public void run_ctrlf6_on_server()
        {
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "web_run_sp_server";
            try
            {
                ServerConn.Open();
                // The client id is looked up after the server connection opens. If the lookup
                // fails it returns 0, and the procedure still runs with 0.
                cmds.Parameters.AddWithValue("@id_client", get_id_client());
                cmds.ExecuteNonQuery();
            }
            catch (SqlException sqlex)
            {

                run_sp.set_exception_log("sync_with_server", "web_run_sp_server", sqlex.Message, "");
            }
            catch (Exception ex)
            {

                run_sp.set_exception_log("sync_with_server", "web_run_sp_server", ex.Message, "");

            }
            finally
            {
                ServerConn.Close();
            }
        }

        public void wb_numtmp()
        {
        }

        /// <summary>
        /// Runs local case 21 for one closing id. It returns nothing and only logs failures, so
        /// send_close_sandogh_tmp carries on even when a row could not be marked, and that row is
        /// read and sent again next run.
        /// </summary>
        public void update_close_sandogh(int id)
        {
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            cmdc.Parameters.AddWithValue("@st", 21);
            cmdc.Parameters.AddWithValue("@id", id);
            try
            {
                ClientConn.Open();
                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {

                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "21");
            }
            catch (Exception ex)
            {

                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "21");

            }
            finally
            {
                ClientConn.Close();
            }
        }

        /// <summary>
        /// Asks server case 21 for this till's flag and returns true only when the flag comes back
        /// as 0.
        /// </summary>
        public bool chk_sabt_last_close()
        {
            bool res = false;
            int flag = 0;
            DataSet ds = new DataSet();


            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";


            try
            {
                ServerConn.Open();
                cmds.Parameters.AddWithValue("@st", 21);
                cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                // The cast requires an int scalar. A NULL result or another type throws and leaves
                // flag at 0.
                flag = (int)(cmds.ExecuteScalar());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "21");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "21");

            }
            finally
            {
                ServerConn.Close();
            }
            // flag is 0 both when the server answers 0 and when the check fails, so either case
            // gives true. A scalar of 1, or any other non-zero int, gives false and blocks the
            // push.
            if (flag == 0)
            {
                res = true;
            }
            return res;
        }


        #region ckeck_flag

        /// <summary>
        /// Reads column sync_prc from the first row of local case 18, the settings row. A failed or
        /// empty read returns 0, which run_sync_prc_tafsseal_user_lasttot treats as switched off.
        /// </summary>
        public int get_sync_prc_flag()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_prc"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column sync_tafseal from the same settings row. Each getter runs the local
        /// procedure again, so checking several flags costs one round trip each.
        /// </summary>
        public int get_sync_tafseal_flag()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_tafseal"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column sync_idcasttmp from the settings row. A 0, including the value returned on
        /// failure, makes send_partial_idcasttmp stop before reading any receipt.
        /// </summary>
        public int get_sync_idcasttmp_flag()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_idcasttmp"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column sync_user from the settings row, returning 0 on any failure.
        /// </summary>
        public int get_sync_user_flag()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_user"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column sync_lasttot from the settings row. It returns 0 on any failure, which
        /// skips the balance pull.
        /// </summary>
        public int get_sync_lasttot_flag()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_lasttot"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Timer interval setting, in seconds according to its column name, from the same settings
        /// row. A failed read returns 0.
        /// </summary>
        public int get_timer_sync_prc_tafseal_user_secend()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                // Case 18 again, the same settings row the sync flags are read from.
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["timer_sync_prc_tafseal_user_secend"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Multiplier setting from the same settings row. A failed read returns 0.
        /// </summary>
        public int get_zarib_timer_prc_to_idcasttmp()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["zarib_timer_prc_to_idcasttmp"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// 1 means this till sends its closings before pulling. A failed read returns 0, so nothing
        /// is sent.
        /// </summary>
        public int get_is_client()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["is_client"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        #endregion



        ////////////////send partial
        public bool send_prctmp2_one_fish(int fishno)
        {

            bool res1 = true;
          
            #region local prctmp2
            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 23);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                _cmdg.Parameters.AddWithValue("@fishno", fishno);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "23");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "23");

            }


            #endregion
            #region insert prctmp2 in server 
            try
            {
                // If the local read failed, res1 is already false, and the missing table throws
                // just after this open. The catch then clears res1 again.
                ServerConn.Open();



                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int cod = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["cod"].ToString(), "0"));

                    decimal numb = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numb"].ToString(), "0"));

                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    decimal price = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["price"].ToString(), "0"));

                    int box = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["box"].ToString(), "0"));
                    decimal pric = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["pric"].ToString(), "0"));

                    decimal numfacto = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numfacto"].ToString(), "0"));
                    // Sent as year/month/day text. A blank date throws and ends this receipt's
                    // lines.
                    string dat = get_date_only(Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString()));
                    int idtot = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idtot"].ToString(), "0"));
                    int stut = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["stut"].ToString(), "0"));
                    int mainid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["mainid"].ToString(), "0"));
                    int idanbar = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idanbar"].ToString(), "0"));

                    decimal ptk = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["ptk"].ToString(), "0"));
                    decimal tp = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["tp"].ToString(), "0"));
                    decimal wi = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["wi"].ToString(), "0"));
                    decimal per_ma = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_ma"].ToString(), "0"));
                    decimal per_av = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_av"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    // Unlike send_prctmp2, this keeps the row's own id_client.
                    int id_client = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_client"].ToString(), "0"));
                    string yad = mainclass.Nz(ds.Tables[0].Rows[i]["yad"].ToString(), "");


                    #endregion

                    #region insert data 
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 2);
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@id", id);
                    _cmds.Parameters.AddWithValue("@cod", cod);
                    _cmds.Parameters.AddWithValue("@numb", numb);
                    _cmds.Parameters.AddWithValue("@idcast", idcast);
                    _cmds.Parameters.AddWithValue("@price", price);
                    _cmds.Parameters.AddWithValue("@box", box);
                    _cmds.Parameters.AddWithValue("@pric", pric);
                    _cmds.Parameters.AddWithValue("@numfacto", numfacto);
                    _cmds.Parameters.AddWithValue("@dat", dat);
                    _cmds.Parameters.AddWithValue("@idtot", idtot);
                    _cmds.Parameters.AddWithValue("@stut", stut);
                    _cmds.Parameters.AddWithValue("@mainid", mainid);
                    _cmds.Parameters.AddWithValue("@idanbar", idanbar);
                    _cmds.Parameters.AddWithValue("@ptk", ptk);
                    _cmds.Parameters.AddWithValue("@tp", tp);
                    _cmds.Parameters.AddWithValue("@wi", wi);
                    _cmds.Parameters.AddWithValue("@per_ma", per_ma);
                    _cmds.Parameters.AddWithValue("@per_av", per_av);
                    _cmds.Parameters.AddWithValue("@ver", ver);
                    _cmds.Parameters.AddWithValue("@id_client", id_client);
                    _cmds.Parameters.AddWithValue("@yad", yad);
                    _cmds.ExecuteNonQuery();
                    #endregion

                  
                    Application.DoEvents();
                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "2");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "2");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }
            #endregion





            // False when the local read or any server insert failed. send_partial_idcasttmp then
            // leaves the receipt unmarked.
            return res1;
        }

        public bool del_prctmp2_one_fish(int idtot, int idcast)
        {
            bool res1 = true;
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            cmds.Parameters.AddWithValue("@st", 23);

            cmds.Parameters.AddWithValue("@idtot", idtot);
            cmds.Parameters.AddWithValue("idcast", idcast);
            try
            {
                ServerConn.Open();

               
                cmds.ExecuteNonQuery();


            }
            catch (SqlException sex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "23");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "23");

            }
            finally
            {
                ServerConn.Close();
            }

            return res1;


        }


        public bool del_pay_one_fish(int fishno)
        {
            bool res1 = true;

            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandTimeout = 15000;
            cmds.CommandText = "get_data_from_web";
            cmds.Parameters.AddWithValue("@st", 24);

            cmds.Parameters.AddWithValue("@fishno", fishno);
            try
            {
                ServerConn.Open();


                cmds.ExecuteNonQuery();


            }
            catch (SqlException sex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sex.Message, "24");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "24");

            }
            finally
            {
                ServerConn.Close();
            }

            return res1;

        }
        ///////////////// pay
        public bool send_pay_one_fish(int fishno)
        {

            bool res1 = true;

          
            #region local pay
            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());

            SqlCommand _cmdg = new SqlCommand();
            SqlCommand _cmds = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmds.Connection = ServerConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmds.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmds.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";
            _cmds.CommandText = "get_data_from_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 24);
                _cmdg.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                _cmdg.Parameters.AddWithValue("@fishno", fishno);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);

            }
            catch (SqlException sqlex)
            {
                // A failed local read is only logged here. The missing table then throws in the
                // next block, whose catch clears res1.
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "24");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "24");

            }


            #endregion


            #region insert pay in server 
            try
            {
                ServerConn.Open();



                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    #region get_data
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    string sharh = mainclass.Nz(ds.Tables[0].Rows[i]["sharh"].ToString(), "");
                    decimal mab = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab"].ToString(), "0"));
                    int typ = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["typ"].ToString(), "0"));
                    int id_idcasttmp = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_idcasttmp"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    int idbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbon"].ToString(), "0"));
                    // The parameter is overwritten with each row's own fishno, which is the value
                    // sent to the server.
                    fishno = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["fishno"].ToString(), "0"));
                    string barcodbon = mainclass.Nz(ds.Tables[0].Rows[i]["barcodbon"].ToString(), "");
                    int id_tbl_bon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_tbl_bon"].ToString(), "0"));
                    string t_time = mainclass.Nz(ds.Tables[0].Rows[i]["t_time"].ToString(), "");
                    string sh_kart = mainclass.Nz(ds.Tables[0].Rows[i]["sh_kart"].ToString(), "");




                    #endregion

                    #region insert data 
                    _cmds.Parameters.Clear();
                    _cmds.Parameters.AddWithValue("@st", 3);
                    _cmds.Parameters.AddWithValue("@id", id);
                    _cmds.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    _cmds.Parameters.AddWithValue("@sharh", sharh);
                    _cmds.Parameters.AddWithValue("@mab", mab);
                    _cmds.Parameters.AddWithValue("@typ", typ);
                    _cmds.Parameters.AddWithValue("@id_idcasttmp", id_idcasttmp);
                    _cmds.Parameters.AddWithValue("@idbank", idbank);
                    _cmds.Parameters.AddWithValue("@idbon", idbon);
                    _cmds.Parameters.AddWithValue("@fishno", fishno);
                    _cmds.Parameters.AddWithValue("@barcodbon", barcodbon);
                    _cmds.Parameters.AddWithValue("@id_tbl_bon", id_tbl_bon);
                    _cmds.Parameters.AddWithValue("@t_time", t_time);
                    _cmds.Parameters.AddWithValue("@sh_kart", sh_kart);

                    _cmds.ExecuteNonQuery();
                    #endregion
                    Application.DoEvents();
                }
            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "3");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "3");

            }
            finally
            {
                ClientConn.Close();
                ServerConn.Close();
            }
            #endregion
            return res1;

        }


        /// <summary>
        /// Runs local case 25 for one receipt id once its lines and payments have been sent. It
        /// returns true in every case, so a failed local mark appears only in the log, and the
        /// receipt is sent again next run.
        /// </summary>
        public bool update_ver_idcasttmp_one_fish(int id)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 25);
                cmdc.Parameters.AddWithValue("@id", id);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "25");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "25");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }


        #region max_ver

        /// <summary>
        /// Reads column ver_prc from the first row of local case 26, the row whose columns hold all
        /// seven stored pull versions. A failed read returns 0, so the next product request asks
        /// for rows above 0.
        /// </summary>
        public int get_max_ver_prc()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_prc"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column ver_tafseal from the same version row. get_tafseal reads it at the start of
        /// every pass.
        /// </summary>
        public int get_max_ver_tafseal()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_tafseal"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column ver_kalagroup from the version row, returning 0 on failure.
        /// </summary>
        public int get_max_ver_kalagroup()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_kalagroup"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column ver_kalagroup2 from the version row, returning 0 on failure.
        /// </summary>
        public int get_max_ver_kalagroup2()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_kalagroup2"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column ver_user. get_user calls it twice, once for the request and once for the
        /// starting value it later overwrites.
        /// </summary>
        public int get_max_ver_user()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_user"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column ver_unit. get_unit also calls it twice per run.
        /// </summary>
        public int get_max_ver_unit()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_unit"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        /// <summary>
        /// Reads column ver_lasttot, which get_lasttot uses as the last balance id it has written.
        /// </summary>
        public int get_max_ver_lasttot()
        {
            int res1 = 0;


            DataSet ds = new DataSet();


            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);

            SqlCommand _cmdg = new SqlCommand();
            _cmdg.Connection = ClientConn;
            _cmdg.CommandType = CommandType.StoredProcedure;
            _cmdg.CommandTimeout = 15000;
            _cmdg.CommandText = "send_data_on_web";



            try
            {
                ClientConn.Open();
                _cmdg.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(_cmdg);
                da.Fill(ds);
                res1 = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_lasttot"].ToString());
            }
            catch (SqlException sqlex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "26");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;
        }
        #endregion

        #region update max ver

        /// <summary>
        /// Stores a new product version with local case 27. The next get_max_ver_prc call returns
        /// it, which is how get_prc moves from one page to the next.
        /// </summary>
        public bool update_max_ver_prc(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 27);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "27");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "27");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }
        /// <summary>
        /// Stores the account version with local case 28. It returns false and logs if the call
        /// throws.
        /// </summary>
        public bool update_max_ver_tafseal(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 28);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "28");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "28");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }
        /// <summary>
        /// Stores the first group version with local case 29, returning false if the call throws.
        /// </summary>
        public bool update_max_ver_kalagroup(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 29);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "29");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "29");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }
        /// <summary>
        /// Stores the second group version with local case 30, returning false if the call throws.
        /// </summary>
        public bool update_max_ver_kalagroup2(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 30);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "30");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "30");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }
        /// <summary>
        /// Stores the user version with local case 31. get_user calls it after every user row
        /// rather than once at the end.
        /// </summary>
        public bool update_max_ver_user(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 31);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "31");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "31");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }

        /// <summary>
        /// Stores the unit version with local case 32, returning false if the call throws.
        /// </summary>
        public bool update_max_ver_unit(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 32);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "32");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "32");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }
        /// <summary>
        /// Stores the last balance id with local case 35, which get_max_ver_lasttot reads back at
        /// the start of the next pass.
        /// </summary>
        public bool update_max_ver_lasttot(int ver)
        {
            bool res1 = true;

            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);
            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandText = "send_data_on_web";
            cmdc.CommandTimeout = 15000;




            try
            {

                cmdc.Parameters.AddWithValue("@st", 35);
                cmdc.Parameters.AddWithValue("@ver", ver);
                ClientConn.Open();

                cmdc.ExecuteNonQuery();

            }
            catch (SqlException sqlex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sqlex.Message, "35");
            }
            catch (Exception ex)
            {
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "35");

            }
            finally
            {
                ClientConn.Close();
            }
            return res1;

        }

        #endregion

        /// <summary>
        /// Pulls balance rows in pages of up to 100, the same way as get_prc. Here the row id
        /// serves as the version, so the stored value is the id of the last row written.
        /// </summary>
        public bool get_lasttot()
        {
            int add_lasttot = 0;
        // Each pass re-reads the stored id here, so it continues after the last id the previous
        // pass saved.
        back:
            bool res1 = true;
            int count_res = 0;
            int max_ver_lasttot = 0;

            max_ver_lasttot = get_max_ver_lasttot();
            SqlConnection ServerConn = new SqlConnection(mainclass.constringserver());
            SqlConnection ClientConn = new SqlConnection(mainclass.ConString);



            DataSet ds_s = new DataSet();
            SqlCommand cmds = new SqlCommand();
            cmds.Connection = ServerConn;
            cmds.CommandType = CommandType.StoredProcedure;
            cmds.CommandText = "get_data_from_web";
            // Server case 25 returns balance rows. The filter value is added inside the try.
            cmds.Parameters.AddWithValue("@st", 25);
            cmds.CommandTimeout = 15000;
            try
            {
                // The server returns rows whose id follows this one.
                cmds.Parameters.AddWithValue("@id", max_ver_lasttot);
                ServerConn.Open();

                SqlDataAdapter das = new SqlDataAdapter(cmds);
                das.Fill(ds_s);
                // count_res decides at the end whether another page is fetched. It stays 0 if the
                // fetch failed.
                count_res = ds_s.Tables[0].Rows.Count;

            }
            catch (SqlException sqlex)
            {
                add_lasttot = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", sqlex.Message, "25");
            }
            catch (Exception ex)
            {
                add_lasttot = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "25");

            }
            finally
            {
                ServerConn.Close();
            }





            SqlCommand cmdc = new SqlCommand();
            cmdc.Connection = ClientConn;
            cmdc.CommandType = CommandType.StoredProcedure;
            cmdc.CommandTimeout = 15000;
            cmdc.CommandText = "send_data_on_web";
            try
            {
                ClientConn.Open();

                for (int i = 0; i < ds_s.Tables[0].Rows.Count; i++)
                {
                    // The last row's id is what gets stored. The next pass continues after it only
                    // if the server returns ids in ascending order.
                    max_ver_lasttot = Convert.ToInt32(ds_s.Tables[0].Rows[i]["id"].ToString());
                    int idcast = Convert.ToInt32(ds_s.Tables[0].Rows[i]["idcast"].ToString());
                    // No blank defaults are used here. A NULL in idcast, mand, dat, dat_tasvie or
                    // trans throws, ending the page without saving the id.
                    decimal mand = Convert.ToDecimal(ds_s.Tables[0].Rows[i]["mand"].ToString());
                    string tsh = ds_s.Tables[0].Rows[i]["tsh"].ToString();
                    DateTime dat = Convert.ToDateTime(ds_s.Tables[0].Rows[i]["dat"].ToString());
                    string sum1 = ds_s.Tables[0].Rows[i]["sum1"].ToString();
                    string sum2 = ds_s.Tables[0].Rows[i]["sum2"].ToString();
                    string sum3 = ds_s.Tables[0].Rows[i]["sum3"].ToString();
                    string sum4 = ds_s.Tables[0].Rows[i]["sum4"].ToString();
                    DateTime dat_tasvie = Convert.ToDateTime(ds_s.Tables[0].Rows[i]["dat_tasvie"].ToString());
                    int trans = Convert.ToInt32(ds_s.Tables[0].Rows[i]["trans"].ToString());


                    cmdc.Parameters.Clear();
                    // Local case 33 writes one balance row, keyed by the server row's id.
                    cmdc.Parameters.AddWithValue("@st", 33);
                    cmdc.Parameters.AddWithValue("@id", max_ver_lasttot);
                    cmdc.Parameters.AddWithValue("idcast", idcast);
                    cmdc.Parameters.AddWithValue("mand", mand);
                    cmdc.Parameters.AddWithValue("tsh", tsh);
                    // Only the date part is kept, so a time of day on the server row is dropped.
                    cmdc.Parameters.AddWithValue("dat", dat.Date);
                    cmdc.Parameters.AddWithValue("sum1", sum1);
                    cmdc.Parameters.AddWithValue("sum2", sum2);
                    cmdc.Parameters.AddWithValue("sum3", sum3);
                    cmdc.Parameters.AddWithValue("sum4", sum4);
                    cmdc.Parameters.AddWithValue("dat_tasvie", dat_tasvie.Date);
                    cmdc.Parameters.AddWithValue("trans", trans);
                    cmdc.ExecuteNonQuery();

                    // Pumps messages on this method's thread between rows.
                    Application.DoEvents();
                   
                }
            }
            catch (SqlException sex)
            {
                add_lasttot = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", sex.Message, "33");
            }
            catch (Exception ex)
            {
                add_lasttot = 1;
                res1 = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "33");

            }
            finally
            {
                ClientConn.Close();
            }
            // Checked after the finally block. If the server read failed, ds_s has no table and
            // this line throws out of the method.
            if (add_lasttot == 0 && ds_s.Tables[0].Rows.Count > 0)
            {
                // Saves the last id written, but only when the fetch and every write succeeded.
                // The next pass, or the next run, reads it back through get_max_ver_lasttot.
                update_max_ver_lasttot(max_ver_lasttot);
            }

            // Exactly 100 rows means another page may follow. Any failure stops the paging.
            if (add_lasttot == 0 && count_res == 100)
            {
                // This jump is outside the try blocks, so both connections were already closed.
                // The jump re-creates them and resets res1, and only add_lasttot carries over.
                goto back;
            }

            return res1;
        }


    }
}
