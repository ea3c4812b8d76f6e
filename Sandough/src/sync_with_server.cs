using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
namespace Sandough
{
    /// <summary>
    /// Only the three status fields below live between calls. Every method that touches a database
    /// builds its own SqlConnection and SqlCommand objects, so no two methods share a connection. A
    /// helper called from inside a loop, such as get_idcast_client or get_id_client, opens a second
    /// connection next to the one the loop already holds, and closes it again before returning.
    /// </summary>
    class sync_with_server
    {
        /// <summary>
        /// The async void methods cannot hand back a result, so callers poll resall, server_is_ok
        /// and is_comp. Every method that sets these fields shares them. A second run started
        /// before is_comp turns true overwrites the first run's values.
        /// </summary>
        public bool resall;
        /// <summary>
        /// server_is_ok turns false only when a probe open fails. A step that fails after a good
        /// probe clears resall but leaves server_is_ok true, so a caller can tell an unreachable
        /// server apart from a sync that reached the server and then failed partway.
        /// </summary>
        public bool server_is_ok;
        /// <summary>
        /// Only the two async methods write is_comp. run_sync_send_idcasttmp_pay_payoutfish neither
        /// clears nor sets it, so after a call to that method is_comp still holds whatever an
        /// earlier async run left there.
        /// </summary>
        public bool is_comp;
        /// <summary>
        /// Uploads this client's rows in a fixed order and runs synchronously. It returns false
        /// when the server cannot be opened or any of the four sends fails. The same value is also
        /// left in resall.
        /// </summary>
        public bool run_sync_send_idcasttmp_pay_payoutfish()
        {
            // The trace is written before the probe, so with tracing on, even a run that cannot
            // reach the server leaves a row in t2 naming this method.
            add_to_t2("run_sync_send_idcasttmp_pay_payoutfish");

            // resall starts true, and every later step in this method can only clear it. The value
            // returned is therefore true only when no step whose result is checked has failed.
            resall = true;
            server_is_ok = true;

            // The connection is opened only as a probe and closed in finally. The finally also
            // runs on the early return inside catch, and Close on a connection that never opened
            // does nothing.
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            try
            {
                // Open here is synchronous and blocks the calling thread until it connects or the
                // connection timeout passes, unlike the OpenAsync probe used by the two async
                // methods.
                cn1.Open();
            }
            catch (Exception ex)
            {
                resall = false;
                server_is_ok = false;

                // On a failed probe nothing else runs. run_ctrlf6_on_server, the deletes and the
                // sends are all skipped, and both resall and server_is_ok read false.
                return resall;
            }
            finally
            {
                cn1.Close();
            }

            send_to_server frmsend;
            // The form is looked up by name in OpenForms. When send_to_server is not open the
            // result is null, and the throwaway labels created here are used instead.
            frmsend = (send_to_server)Application.OpenForms["send_to_server"];
            // These are throwaway labels, so the send methods can always set Text and call
            // Refresh. They are never shown unless the form supplies its own.
            Label lf_c = new Label();
            Label lf_r = new Label();

            // Runs before the chk_sabt_last_close gate, so the server procedure is called even
            // when nothing is uploaded. Its failures are only logged.
            run_ctrlf6_on_server();

            // Nothing is deleted or sent unless chk_sabt_last_close returns true. That method also
            // returns true when its own query fails, so an unreachable check does not block the
            // upload.
            if(chk_sabt_last_close())
            {
                // The server rows for this idcast_client are cleared first and then refilled from
                // every local row the reads below return. The upload therefore replaces the
                // client's server data rather than adding to it. The results of the deletes are
                // not checked, and resall reflects only the four sends. A send that stops partway
                // leaves the server holding only the rows written before the failure, until the
                // next run clears and resends them.
                del_prctmp2();
                del_pay();
                del_payoutfish();
                del_idcasttmp();
                
                // Labels are taken from the form only if it was open when this run began. The same
                // form instance serves all four steps.
                if (frmsend != null) { lf_c = frmsend.lf_c; lf_r = frmsend.lf_r; }
                // Each step's failure only clears resall. Later steps still run, so one failed set
                // does not stop the others.
                if (!send_idcasttmp(lf_c, lf_r))
                {
                    
                    resall = false;
                }

                Label lk_c = new Label();
                Label lk_r = new Label();
                // Each of the four steps gets its own pair of labels. Inside each send method the
                // first label of the pair receives the row count before any write, and the second
                // receives the running row number after each write that succeeds.
                if (frmsend != null) { lk_c = frmsend.lk_c; lk_r = frmsend.lk_r; }
                // send_prctmp2 reads the local rows for the same idcast_client, and like the other
                // sends it writes them one at a time over a single server connection that it holds
                // for the whole loop.
                if (!send_prctmp2(lk_c, lk_r))
                {
                    resall = false;
                }

                Label ld_c = new Label();
                Label ld_r = new Label();
                if (frmsend != null) { ld_c = frmsend.ld_c; ld_r = frmsend.ld_r; }
                // del_pay runs a second time here, right before its matching send, and its result
                // is ignored like the first call's. Between the two calls the idcasttmp and
                // prctmp2 uploads ran, and their DoEvents calls let other queued messages run on
                // this thread.
                del_pay();
                if (!send_pay(ld_c, ld_r))
                {
                    resall = false;
                }

                Label ldk_c = new Label();
                Label ldk_r = new Label();
                if (frmsend != null) { ldk_c = frmsend.ldk_c; ldk_r = frmsend.ldk_r; }
                if (!send_payout_fish(ldk_c, ldk_r))
                {
                    resall = false;
                }

                wb_numtmp();
             }

            // When chk_sabt_last_close returned false, nothing was deleted or sent, and this still
            // returns true, the same value a complete and successful upload returns. A caller
            // cannot tell the two cases apart from the result alone.
            return resall;
        }


        /// <summary>
        /// Writes a trace row into t2 on the local database, but only when the gfs82 value read
        /// through main.DLookup is non-zero. A value of zero turns tracing off. The text gets two
        /// spaces and the time of day appended, so "prc" becomes something like "prc
        /// 14:03:22.1234567". Errors open a MessageBox, which waits until it is dismissed. With
        /// tracing on, a local database fault therefore halts the sync step that traced.
        /// </summary>
        public void add_to_t2(string sharh)
        {
            int s = 0;
            // This read sits outside the try below. An exception from DLookup or from the
            // conversion is therefore not caught here and goes straight to the caller before any
            // connection is made. Any caller without its own try, such as the entry methods above,
            // stops at that point.
            s = Convert.ToInt32(main.DLookup("gfs82", "userseting", ""));
            if (s == 0) { return; }

            // A new connection is opened and closed for every trace row, so with tracing on each
            // traced step costs one extra local round trip on top of its own work.
            SqlConnection cn3 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd3 = new SqlCommand();

            string t = System.DateTime.Now.TimeOfDay.ToString();
            sharh = sharh + "  " + t;
            try
            {
                cmd3.Connection = cn3;
                cmd3.CommandType = CommandType.Text;
                // CommandTimeout is in seconds, so 1500 is 25 minutes.
                cmd3.CommandTimeout = 1500;
                
                cmd3.CommandText = "insert into t2(item) values(@item)";
                // The text is passed as a parameter, so quotes or other special characters in
                // sharh are stored exactly as they are and cannot change the insert statement.
                cmd3.Parameters.AddWithValue("@item", sharh);
                cn3.Open();
                cmd3.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                cn3.Close();
            }
        }

        /// <summary>
        /// Downloads, and for tafseal also uploads, each set whose flag is on. Because the method
        /// is async void, the caller cannot await it or see its exceptions. The caller learns that
        /// it has ended only from is_comp turning true, and learns the outcome from resall and
        /// server_is_ok. Only the probe is awaited. Every step after it runs synchronously on the
        /// context that resumed it, which is the UI thread when the call comes from a form.
        /// </summary>
        public async void run_sync_prc_tafsseal_user_lasttot()
        {
            add_to_t2("run_sync_prc_tafsseal_user_lasttot");

            // is_comp is cleared before the probe and has to be set true on every return. A new
            // early exit that skips it leaves a poller waiting for good.
            is_comp = false;
            // resall and server_is_ok are reset after is_comp, and all three are set before the
            // first await. A poller running on the same thread therefore never sees is_comp false
            // next to a resall left over from an older run.
            resall = true;
            server_is_ok = true;
            
            // chekc server is ok
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            try
            {
                await cn1.OpenAsync();
            }
            catch (Exception ex)
            {
                resall = false;
                server_is_ok = false;
                is_comp = true;
                
                return;
            }
            finally
            {
                // Close runs in finally on both paths. The probe connection is not used by any
                // step below, and each of those steps opens its own connections.
                cn1.Close();
            }

            // get_is_client, like each flag read below, opens its own local connection and runs
            // the same @st 18 query, so every check in this method is a separate local round trip,
            // and up to five of them run per call.
            if (get_is_client() == 1)
            {
                // This is assigned rather than combined with resall. That is correct only because
                // this is the first step after resall is set true. Moving it below another step
                // would hide that step's failure.
                resall = send_close_sandogh_tmp();
                
            }
            // Each flag comes from its own local query. A flag that cannot be read returns 0, and
            // its block is skipped without clearing resall.
            if (get_sync_prc_flag() == 1)
            {
                // Each label is traced before its step runs. With tracing on, the newest t2 row
                // therefore names the step that was in progress if a run stalls or the application
                // stops partway.
                add_to_t2("prc");
                // Each of these four steps reads and saves its own version. A failure in one
                // clears resall but does not hold back the steps after it.
                if (!get_prc())
                {
                    resall = false;
                }

                // get_unit, get_kala_group and get_kala_group2 each fetch once and save one
                // version per call. Of the steps in this block, only get_prc can loop over several
                // batches in a single call.
                add_to_t2("unit");
                if (!get_unit())
                {
                    resall = false;
                }

                add_to_t2("get_kala_group");
                if (!get_kala_group())
                {
                    resall = false;
                }

                add_to_t2("get_kala_group2");
                if (!get_kala_group2())
                {
                    resall = false;
                }

            }



            if (get_sync_tafseal_flag() == 1)
            {
                // send_tafseal runs before get_tafseal. Its failure clears resall but does not
                // stop the download.
                add_to_t2("send_tafseal");
                // send_tafseal marks each row it sends through set_trans_tafseal_client, and
                // get_tafseal marks each row it receives through set_trans_tafseal_server. Both
                // mark calls log their own errors and return true, so a failed mark never clears
                // resall here.
                if (!send_tafseal())
                {
                    resall = false;
                }

                add_to_t2("get_tafseal");
                if (!get_tafseal())
                {
                    resall = false;
                }

            }
            

            // Besides the user rows, get_user copies each user's permissions through get_permis,
            // so this block makes one extra server fetch and a series of local writes for every
            // user that comes back.
            if (get_sync_user_flag() == 1)
            {
                add_to_t2("get_user");
                if (!get_user())
                {
                    resall = false;
                }
            }

            if (get_sync_lasttot_flag() == 1)
            {

                add_to_t2("get_lasttot");
                // Like get_prc, get_lasttot can run several passes within this one call when a
                // pass returns exactly 100 rows.
                if (!get_lasttot())
                {
                    resall = false;
                }
            }

            // Runs again after the downloads with the same id_client. Its outcome never touches
            // resall.
            run_ctrlf6_on_server();


            is_comp = true;
        }



        public async void send_partial_idcasttmp()
        {
            resall = true;
            server_is_ok = true;
            is_comp = false;

            // chekc server is ok
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            try
            {
                // Only this await yields. Everything after it, including the per-row helper calls,
                // runs synchronously on the resumed context, and the DoEvents calls in the loop
                // are where other queued messages get to run.
                await cn1.OpenAsync();
            }
            catch (Exception ex)
            {
                resall = false;
                server_is_ok = false;
                is_comp = true;
                
                return;
            }
            finally
            {
                cn1.Close();
            }

            // Both gates set is_comp before returning. Any new early return has to do the same.
            if (!chk_sabt_last_close())
            {
                is_comp = true;
                return;
            }

            // A flag read that fails returns 0 and so stops the upload here. This is the opposite
            // of chk_sabt_last_close just above, whose own failure lets the upload through.
            if (get_sync_idcasttmp_flag() == 0)
            {
                is_comp = true;
                return;
            }

            DataSet ds = new DataSet();
            // cn reads the local rows and cn2 writes to the server. The per-row helpers called
            // inside the loop open their own connections on both sides and do not use these two.
            SqlConnection cn = new SqlConnection(mainclass.ConString);
            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn;
            cmd2.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            // CommandTimeout is in seconds. 15000 is 4 hours 10 minutes, and the same value is
            // used on the other commands in this class.
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;


            // cmd runs the local procedure and is used once, for the read. cmd2 runs the server
            // procedure and is reused for every row.
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";


            // If this local read fails, ds keeps no table. ds.Tables[0] below then throws into the
            // outer catch, and neither the rows nor the payout step are sent.
            try
            {
                cn.Open();
                // @st 22 decides which local rows are returned. send_idcasttmp reads the full set
                // with @st 1 instead.
                cmd.Parameters.AddWithValue("@st", 22);// daryaft partial idcasttmp
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "22");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "22");
                
            }

            // *******************idcasttmp**************************************
            
            try
            {
                // cn2 is opened once and held for the whole loop and the payout step after it. cn
                // stays open from the read until finally, although cmd is not used again.
                cn2.Open();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each conversion throws on text that is not a number. That exception goes to
                    // the outer catch and ends the loop at this row. The rows already sent stay on
                    // the server, and the payout step below the loop is skipped.
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    int ashtrak = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ashtrak"].ToString(), "0"));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int tnff2fish = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["tnff2"].ToString(), "0"));
                    int uid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["uid"].ToString(), "0"));
                    string usernam = mainclass.Nz(ds.Tables[0].Rows[i]["usernam"].ToString(), "");
                    decimal paybon = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybon"].ToString(), "0"));
                    int idsaz = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idsaz"].ToString(), "0"));
                    int salbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["salbon"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    decimal paybank = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybank"].ToString(), "0"));
                    decimal paynaghd = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paynaghd"].ToString(), "0"));
                    decimal takhfif = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh"].ToString(), "0"));
                    int mandcheck = 0;
                    // A bit column's ToString gives "True" or "False" with a capital letter, and
                    // this comparison is case-sensitive. Any other text sends 0.
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mandcheck"].ToString(), "False") == "True")
                    {
                        mandcheck = 1;
                    }
                    else
                    {
                        mandcheck = 0;
                    }
                    int printcount = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["printcount"].ToString(), "0"));
                    int state_fi_ma = 0;
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mar"].ToString(), "False") == "True")
                    {
                        state_fi_ma = 1;
                    }
                    else
                    {
                        state_fi_ma = 0;
                    }
                    // dat and f_time are read straight from ToString. A null gives an empty
                    // string, Convert.ToDateTime rejects it, and the outer catch ends the loop at
                    // this row.
                    DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                    DateTime f_time = Convert.ToDateTime(ds.Tables[0].Rows[i]["f_time"].ToString());
                    decimal mab_av_ma = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab_av_ma"].ToString(), "0"));
                    decimal sumfish = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["sumf"].ToString(), "0"));
                    decimal takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_factor"].ToString(), "0"));
                    decimal per_takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_takh_factor"].ToString(), "0"));
                    decimal hazine_haml = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["hazine_haml"].ToString(), "0"));
                    int idpakhsh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_pakhsh"].ToString(), "0"));
                    string secnam = mainclass.Nz(ds.Tables[0].Rows[i]["secnam"].ToString(), "");
                    decimal takhfif_kala = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_kala"].ToString(), "0"));
                    int globalid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["globalid"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    int id_client = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_client"].ToString(), "0"));
                    int flag_in_sending = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["flag_in_sending"].ToString(), "0"));
                    int web_fish = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["web_fish"].ToString(), "0"));
                    int pish_pardakht = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["pish_pardakht"].ToString(), "0"));

                    // The same command is reused for every row. Clear drops the previous row's
                    // parameters, because adding the same names a second time makes the call fail.
                    cmd2.Parameters.Clear();
                    // @st 1 is the same server action send_idcasttmp uses for the full upload, so
                    // a row sent by either path arrives through the same server code.
                    cmd2.Parameters.AddWithValue("@st", 1);
                    cmd2.Parameters.AddWithValue("@id", id);
                    // @idcast_client is read again from the local database on every row.
                    // @id_client below passes the row's own value, whereas send_idcasttmp passes
                    // get_id_client().
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@idcast", idcast);
                    cmd2.Parameters.AddWithValue("@ashtrak", ashtrak);
                    cmd2.Parameters.AddWithValue("@idpc", idpc);
                    cmd2.Parameters.AddWithValue("@tnff2", tnff2fish);
                    cmd2.Parameters.AddWithValue("@uid", uid);
                    cmd2.Parameters.AddWithValue("@usernam", usernam);
                    cmd2.Parameters.AddWithValue("@paybon", paybon);
                    cmd2.Parameters.AddWithValue("@idsaz", idsaz);
                    cmd2.Parameters.AddWithValue("@salbon", salbon);
                    cmd2.Parameters.AddWithValue("@idbank", idbank);
                    cmd2.Parameters.AddWithValue("@paybank", paybank);
                    cmd2.Parameters.AddWithValue("@paynaghd", paynaghd);
                    cmd2.Parameters.AddWithValue("@takh", takhfif);
                    cmd2.Parameters.AddWithValue("@mandcheck", mandcheck);
                    cmd2.Parameters.AddWithValue("@printcount", printcount);
                    cmd2.Parameters.AddWithValue("@mar", state_fi_ma);
                    cmd2.Parameters.AddWithValue("@dat", dat);
                    cmd2.Parameters.AddWithValue("@f_time", f_time);
                    cmd2.Parameters.AddWithValue("@mab_av_ma", mab_av_ma);
                    cmd2.Parameters.AddWithValue("@sumf", sumfish);
                    cmd2.Parameters.AddWithValue("@takh_factor", takh_factor);
                    cmd2.Parameters.AddWithValue("@per_takh_factor", per_takh_factor);
                    cmd2.Parameters.AddWithValue("@hazine_haml", hazine_haml);
                    cmd2.Parameters.AddWithValue("@id_pakhsh", idpakhsh);
                    cmd2.Parameters.AddWithValue("@secnam", secnam);
                    cmd2.Parameters.AddWithValue("@takh_kala", takhfif_kala);
                    cmd2.Parameters.AddWithValue("@globalid", globalid);
                    cmd2.Parameters.AddWithValue("@ver", ver);
                    cmd2.Parameters.AddWithValue("@id_client", id_client);
                    cmd2.Parameters.AddWithValue("@flag_in_sending", flag_in_sending);
                    cmd2.Parameters.AddWithValue("@web_fish", web_fish);
                    cmd2.Parameters.AddWithValue("@pish_pardakht", pish_pardakht);
                    // The server write comes before the child deletes. A failure in this call ends
                    // the loop through the catch, with no child row of this parent touched on the
                    // server.
                    cmd2.ExecuteNonQuery();

                    // For each row, the server's prctmp2 and pay rows are removed first, then
                    // resent from the local rows, and only then is the local row marked. A stop
                    // between these steps leaves the row unmarked, and so does a failed resend.
                    // del_prctmp2_one_fish receives the row's tnff2 as its idtot, while the other
                    // three calls take the row id.
                    del_prctmp2_one_fish(tnff2fish, idcast);
                    // del_prctmp2_one_fish and del_pay_one_fish both return true on every path and
                    // log their own errors. Their results are not read here in any case, so a
                    // failed delete is never seen and the resends below still run.
                    del_pay_one_fish(id);
                    // Both sends run even when the first one fails, because each result is stored
                    // in its own variable before the combined test.
                    bool lines_ok = send_prctmp2_one_fish(id);
                    bool pays_ok = send_pay_one_fish(id);
                    if (lines_ok && pays_ok)
                    {
                        // update_ver_idcasttmp_one_fish also returns true on every path, so a
                        // local mark that fails does not clear resall, and the failure shows only
                        // in the exception log.
                        update_ver_idcasttmp_one_fish(id);
                    }
                    else
                    {
                        resall = false;
                    }



                    // Lets queued window messages run between rows, including timer ticks and
                    // clicks that may call back into this object. The shared fields can change
                    // while this loop is still running.
                    Application.DoEvents();
                }

                // payout_fish
                del_payoutfish();// az koll
                // The payout step runs once, after all rows, not once per row. del_payoutfish's
                // result is ignored, and the labels created here are throwaway ones that are never
                // shown.
                Label ldk_c = new Label();
                Label ldk_r = new Label();
                // send_payout_fish's result is ignored, so a failed payout upload leaves resall
                // exactly as the row loop left it.
                send_payout_fish(ldk_c, ldk_r);

                Application.DoEvents();
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "1");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "1");
                
            }
            finally
            {
                cn.Close();
                cn2.Close();
            }

            // Both catches above only log and clear resall, so a failure inside the loop or the
            // payout step still reaches this line and sets is_comp.
            is_comp = true;
        }

        /// <summary>
        /// Builds the text as year/month/day from the DateTime's own fields, which always follow
        /// the Gregorian calendar. The # format drops leading zeros, so a month of 3 and a day of 5
        /// give 3 and 5, not 03 and 05. The three parts are joined with a slash.
        /// </summary>
        private string get_date_only(DateTime dat)
        {
            string s = "";
            string y, m, d;
            y = dat.Year.ToString("####");
            m = dat.Month.ToString("##");
            d = dat.Day.ToString("##");

            s = y + "/" + m + "/" + d;
            return s;
        }
        private string get_time_only(DateTime dat)
        {
            string s = "";
            string h, m, s2;
            h = dat.Hour.ToString("##");
            m = dat.Minute.ToString("##");
            s2 = dat.Second.ToString("##");

            s = h + "/" + m + "/" + s2;
            return s;
        }


        public bool get_prc()
        {
            int mon_flag = 0;
            // This local resall hides the field of the same name, so get_prc never changes the
            // instance's resall. Callers see its outcome only through the return value.
            bool resall;
            // A further pass starts only through the continue below, and only when nothing failed
            // and the pass returned exactly 100 rows. Every other route reaches break. If the
            // server hands back 100, 100 and then 50 rows, three passes run. If it hands back
            // exactly 100 twice and then nothing, the third pass finds no rows, saves nothing, and
            // stops.
            for (int jj = 0; ; jj++)
            {
                // resall is reset at the top of each pass, so the value returned describes only
                // the last pass that ran.
                resall = true;
                int count = 0;

                // The value read here only seeds ver. A row's version replaces it before
                // update_max_ver_prc can receive it, and the server query is sent ver1 instead.
                int ver = get_max_ver_prc();

                SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
                SqlConnection cn2 = new SqlConnection(mainclass.ConString);
                DataSet ds = new DataSet();
                // Both start at 0, so if the local read below fails, the server is asked with
                // version 0 and idanbar 0.
                int ver1 = 0, idanbar1 = 0;
                string id = "";
                SqlCommand cmd;
                SqlDataAdapter da;
                try
                {
                    cn2.Open();
                    cmd = new SqlCommand();
                    cmd.Connection = cn2;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "send_data_on_web";
                    // @st 7 returns rows whose first one supplies idanbar. Only that first row is
                    // read.
                    cmd.Parameters.AddWithValue("@st", 7);
                    cmd.CommandTimeout = 15000;
                    da = new SqlDataAdapter(cmd);
                    // The first local row supplies idanbar1 for the server query. If that row is
                    // missing or not numeric, idanbar1 stays 0 and mon_flag is set, but the server
                    // query below still runs with 0. The rows it returns are written, yet the
                    // version is not saved and no further pass is taken.
                    da.Fill(ds);
                    // ver1 is read a second time, after the Fill, and this is the value sent to
                    // the server as @ver.
                    ver1 = get_max_ver_prc();
                    Convert.ToInt32(ds.Tables[0].Rows[0]["id"].ToString());
                    idanbar1 = Convert.ToInt32(ds.Tables[0].Rows[0]["idanbar"].ToString());

                }
                catch (SqlException ex)
                {
                    mon_flag = 1;
                    resall = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "7");

                }
                catch (Exception ex)
                {
                    mon_flag = 1;
                    resall = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "7");
                }


                DataSet ds2 = new DataSet();
                try
                {
                    cn1.Open();
                    SqlCommand cmd2 = new SqlCommand();
                    cmd2.Connection = cn1;
                    cmd2.CommandType = CommandType.StoredProcedure;
                    cmd2.CommandText = "get_data_from_web";
                    cmd2.CommandTimeout = 15000;
                    cmd2.Parameters.AddWithValue("@st", 12);
                    cmd2.Parameters.AddWithValue("@ver", ver1);
                    cmd2.Parameters.AddWithValue("@idanbar", idanbar1);

                    SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                    da2.Fill(ds2);
                    // count decides whether another pass runs. It stays 0 when this fetch fails.
                    count = ds2.Tables[0].Rows.Count;
                }
                catch (SqlException ex)
                {
                    mon_flag = 1;
                    resall = false;
                    run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "12");
                    
                }
                catch (Exception ex)
                {
                    mon_flag = 1;
                    resall = false;
                    run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "12");
                    
                }

                try
                {
                    // If the server fetch above failed, ds2 has no table. Tables[0] then throws
                    // into the outer catch, so no row is written and the version is not touched.
                    for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                    {
                        // Each row has its own try, so one bad row does not stop the rest. It does
                        // set mon_flag, though, and that blocks saving the version. The whole
                        // batch, including rows already written, is then fetched again on the next
                        // call from the old version.
                        try
                        {
                            // id is kept as text. It goes out unchanged, both as the id of the
                            // local write and as @id of the child fetch below.
                            id = ds2.Tables[0].Rows[i]["id"].ToString();
                            string nam = ds2.Tables[0].Rows[i]["nam"].ToString();
                            string unit = ds2.Tables[0].Rows[i]["unit"].ToString();
                            string unit2 = ds2.Tables[0].Rows[i]["unit2"].ToString();
                            string numb = ds2.Tables[0].Rows[i]["numb"].ToString();
                            string box = ds2.Tables[0].Rows[i]["box"].ToString();
                            string pric = ds2.Tables[0].Rows[i]["pric"].ToString();
                            string price = ds2.Tables[0].Rows[i]["price"].ToString();
                            string stut = ds2.Tables[0].Rows[i]["stut"].ToString();
                            string unam = ds2.Tables[0].Rows[i]["unam"].ToString();
                            string price1 = ds2.Tables[0].Rows[i]["price1"].ToString();
                            string price2 = ds2.Tables[0].Rows[i]["price2"].ToString();
                            string mainid = ds2.Tables[0].Rows[i]["mainid"].ToString();
                            string idanbar = ds2.Tables[0].Rows[i]["idanbar"].ToString();
                            string prictmp = ds2.Tables[0].Rows[i]["prictmp"].ToString();
                            string numbtmp = ds2.Tables[0].Rows[i]["numbtmp"].ToString();
                            string wi = ds2.Tables[0].Rows[i]["wi"].ToString();
                            string tp = ds2.Tables[0].Rows[i]["tp"].ToString();
                            string barcod = ds2.Tables[0].Rows[i]["barcod"].ToString();
                            string err_numb = ds2.Tables[0].Rows[i]["err_numb"].ToString();
                            string minnumb = ds2.Tables[0].Rows[i]["minnumb"].ToString();
                            string vi_numb = ds2.Tables[0].Rows[i]["vi_numb"].ToString();
                            string ptk = ds2.Tables[0].Rows[i]["ptk"].ToString();
                            string lowprice = ds2.Tables[0].Rows[i]["lowprice"].ToString();
                            string hightprice = ds2.Tables[0].Rows[i]["hightprice"].ToString();
                            string groupid = ds2.Tables[0].Rows[i]["groupid"].ToString();
                            string groupid2 = ds2.Tables[0].Rows[i]["groupid2"].ToString();
                            string vpercent = ds2.Tables[0].Rows[i]["vpercent"].ToString();
                            string f_j = ds2.Tables[0].Rows[i]["f_j"].ToString();
                            string per_ma = ds2.Tables[0].Rows[i]["per_ma"].ToString();
                            string per_av = ds2.Tables[0].Rows[i]["per_av"].ToString();
                            string price3 = ds2.Tables[0].Rows[i]["price3"].ToString();
                            string price4 = ds2.Tables[0].Rows[i]["price4"].ToString();
                            string black_list = ds2.Tables[0].Rows[i]["black_list"].ToString();
                            string adr_kala = ds2.Tables[0].Rows[i]["adr_kala"].ToString();
                            string use_tozih1 = ds2.Tables[0].Rows[i]["use_tozih1"].ToString();
                            string use_tozih2 = ds2.Tables[0].Rows[i]["use_tozih2"].ToString();
                            string ptk_tozih1 = ds2.Tables[0].Rows[i]["ptk_tozih1"].ToString();
                            string ptk_tozih2 = ds2.Tables[0].Rows[i]["ptk_tozih2"].ToString();
                            string spec = ds2.Tables[0].Rows[i]["spec"].ToString();
                            string euprice = ds2.Tables[0].Rows[i]["euprice"].ToString();
                            string maxnumb = ds2.Tables[0].Rows[i]["maxnumb"].ToString();
                            string ver_text = ds2.Tables[0].Rows[i]["ver"].ToString();
                            // ver ends the loop as the last row's version, and that value is what
                            // gets saved, not the highest one seen. Rows must therefore come back
                            // in ascending ver order. Otherwise a saved value taken from an
                            // out-of-order last row can make the next pass skip or repeat rows.
                            ver = Convert.ToInt32(ver_text);
                            string trans = ds2.Tables[0].Rows[i]["trans"].ToString();
                            string rb_stut = ds2.Tables[0].Rows[i]["rb_stut"].ToString();
                            string idtaf_seal = ds2.Tables[0].Rows[i]["idtaf_seal"].ToString();
                            string idtaf_bay = ds2.Tables[0].Rows[i]["idtaf_bay"].ToString();
                            string idtaf_rseal = ds2.Tables[0].Rows[i]["idtaf_rseal"].ToString();
                            string idtaf_rbay = ds2.Tables[0].Rows[i]["idtaf_rbay"].ToString();
                            string idtaf_takhseal = ds2.Tables[0].Rows[i]["idtaf_takhseal"].ToString();
                            string idtaf_takhbay = ds2.Tables[0].Rows[i]["idtaf_takhbay"].ToString();
                            string idtaf_haz_bay = ds2.Tables[0].Rows[i]["idtaf_haz_bay"].ToString();
                            string idtaf_avma = ds2.Tables[0].Rows[i]["idtaf_avma"].ToString();
                            string idtaf_dar_j = ds2.Tables[0].Rows[i]["idtaf_dar_j"].ToString();
                            string idtaf_sakhta = ds2.Tables[0].Rows[i]["idtaf_sakhta"].ToString();
                            string idtaf_anbarg = ds2.Tables[0].Rows[i]["idtaf_anbarg"].ToString();
                            string idtaf_oft = ds2.Tables[0].Rows[i]["idtaf_oft"].ToString();
                            string ktype = ds2.Tables[0].Rows[i]["ktype"].ToString();
                            string idtaf_f_raf = ds2.Tables[0].Rows[i]["idtaf_f_raf"].ToString();
                            string idtaf_sar = ds2.Tables[0].Rows[i]["idtaf_sar"].ToString();
                            string idtaf_dast = ds2.Tables[0].Rows[i]["idtaf_dast"].ToString();

                            // A new command is built for each row on the shared cn2, so no
                            // Parameters.Clear is needed here, unlike the loops elsewhere that
                            // reuse one command for every row.
                            SqlCommand cmd3 = new SqlCommand();
                            cmd3.Connection = cn2;
                            cmd3.CommandType = CommandType.StoredProcedure;
                            cmd3.CommandText = "send_data_on_web";
                            cmd3.CommandTimeout = 15000;
                            // @st 8 is the local write for one prc row. Its child rows go through
                            // @st 9 further down.
                            cmd3.Parameters.AddWithValue("@st", 8);
                            // Parameter names are given both with and without the leading @, and
                            // SqlClient accepts both for a stored-procedure call. The values go as
                            // nvarchar text from ToString. SQL Server converts them to the
                            // procedure's declared types, so a value that does not convert fails
                            // this row only.
                            cmd3.Parameters.AddWithValue("id", id);
                            cmd3.Parameters.AddWithValue("nam", nam);
                            cmd3.Parameters.AddWithValue("unit", unit);
                            cmd3.Parameters.AddWithValue("unit2", unit2);
                            cmd3.Parameters.AddWithValue("numb", numb);
                            cmd3.Parameters.AddWithValue("box", box);
                            cmd3.Parameters.AddWithValue("pric", pric);
                            cmd3.Parameters.AddWithValue("price", price);
                            cmd3.Parameters.AddWithValue("stut", stut);
                            cmd3.Parameters.AddWithValue("unam", unam);
                            cmd3.Parameters.AddWithValue("price1", price1);
                            cmd3.Parameters.AddWithValue("price2", price2);
                            cmd3.Parameters.AddWithValue("mainid", mainid);
                            cmd3.Parameters.AddWithValue("idanbar", idanbar);
                            cmd3.Parameters.AddWithValue("prictmp", prictmp);
                            cmd3.Parameters.AddWithValue("numbtmp", numbtmp);
                            cmd3.Parameters.AddWithValue("wi", wi);
                            cmd3.Parameters.AddWithValue("tp", tp);
                            cmd3.Parameters.AddWithValue("barcod", barcod);
                            cmd3.Parameters.AddWithValue("err_numb", err_numb);
                            cmd3.Parameters.AddWithValue("minnumb", minnumb);
                            cmd3.Parameters.AddWithValue("vi_numb", vi_numb);
                            cmd3.Parameters.AddWithValue("ptk", ptk);
                            cmd3.Parameters.AddWithValue("lowprice", lowprice);
                            cmd3.Parameters.AddWithValue("hightprice", hightprice);
                            cmd3.Parameters.AddWithValue("groupid", groupid);
                            cmd3.Parameters.AddWithValue("groupid2", groupid2);
                            cmd3.Parameters.AddWithValue("vpercent", vpercent);
                            // Only the exact text False sends 0. Any other text, including the
                            // empty string a null gives, sends 1. That is the opposite default
                            // from black_list and spec below, where a null sends 0.
                            if (f_j == "False")
                            {
                                cmd3.Parameters.AddWithValue("f_j", 0);
                            }
                            else
                            {
                                cmd3.Parameters.AddWithValue("f_j", 1);
                            }
                            cmd3.Parameters.AddWithValue("per_ma", per_ma);
                            cmd3.Parameters.AddWithValue("per_av", per_av);
                            cmd3.Parameters.AddWithValue("price3", price3);
                            cmd3.Parameters.AddWithValue("price4", price4);
                            // A bit column's ToString gives "True" with a capital letter, and the
                            // comparison is case-sensitive. Anything else sends 0.
                            if (black_list == "True")
                            {
                                cmd3.Parameters.AddWithValue("black_list", 1);
                            }
                            else
                            {
                                cmd3.Parameters.AddWithValue("black_list", 0);
                            }
                            cmd3.Parameters.AddWithValue("adr_kala", adr_kala);
                            cmd3.Parameters.AddWithValue("use_tozih1", use_tozih1);
                            cmd3.Parameters.AddWithValue("use_tozih2", use_tozih2);
                            cmd3.Parameters.AddWithValue("ptk_tozih1", ptk_tozih1);
                            cmd3.Parameters.AddWithValue("ptk_tozih2", ptk_tozih2);
                            // spec follows the same rule as black_list: only the exact text True
                            // sends 1.
                            if (spec == "True")
                            {
                                cmd3.Parameters.AddWithValue("spec", 1);
                            }
                            else
                            {
                                cmd3.Parameters.AddWithValue("spec", 0);
                            }
                            cmd3.Parameters.AddWithValue("eupric", euprice);
                            cmd3.Parameters.AddWithValue("maxnumb", maxnumb);
                            // The version goes out as the text read from the row, while the int in
                            // ver is what gets saved after the batch. Both come from the same
                            // field.
                            cmd3.Parameters.AddWithValue("ver", ver_text);
                            cmd3.Parameters.AddWithValue("trans", trans);
                            cmd3.Parameters.AddWithValue("rb_stut", rb_stut);
                            cmd3.Parameters.AddWithValue("idtaf_seal", idtaf_seal);
                            cmd3.Parameters.AddWithValue("idtaf_bay", idtaf_bay);
                            cmd3.Parameters.AddWithValue("idtaf_rseal", idtaf_rseal);
                            cmd3.Parameters.AddWithValue("idtaf_rbay", idtaf_rbay);
                            cmd3.Parameters.AddWithValue("idtaf_takhseal", idtaf_takhseal);
                            cmd3.Parameters.AddWithValue("idtaf_takhbay", idtaf_takhbay);
                            cmd3.Parameters.AddWithValue("idtaf_haz_bay", idtaf_haz_bay);
                            cmd3.Parameters.AddWithValue("idtaf_avma", idtaf_avma);
                            cmd3.Parameters.AddWithValue("idtaf_dar_j", idtaf_dar_j);
                            cmd3.Parameters.AddWithValue("idtaf_sakhta", idtaf_sakhta);
                            cmd3.Parameters.AddWithValue("idtaf_anbarg", idtaf_anbarg);
                            cmd3.Parameters.AddWithValue("idtaf_oft", idtaf_oft);
                            cmd3.Parameters.AddWithValue("ktype", ktype);
                            cmd3.Parameters.AddWithValue("idtaf_f_raf", idtaf_f_raf);
                            cmd3.Parameters.AddWithValue("idtaf_sar", idtaf_sar);
                            cmd3.Parameters.AddWithValue("idtaf_dast", idtaf_dast);

                            // A failure in this write is caught per row and sets mon_flag, but the
                            // child fetch below still runs for this id.
                            cmd3.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            mon_flag = 1;
                            resall = false;
                            run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "8");
                        }
                        catch (Exception ex)
                        {
                            mon_flag = 1;
                            resall = false;
                            run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "8");
                        }

                        // prc2*********************

                        DataSet ds3 = new DataSet();
                        try
                        {

                            // The child rows for this id are fetched on cn1, which is still open
                            // from the batch fetch, and written one by one on cn2. A failure while
                            // fetching or writing them clears resall but leaves mon_flag alone. A
                            // failed child write therefore does not stop the version from being
                            // saved.
                            SqlCommand cmd4 = new SqlCommand();
                            cmd4.Connection = cn1;
                            cmd4.CommandType = CommandType.StoredProcedure;
                            cmd4.CommandText = "get_data_from_web";
                            cmd4.CommandTimeout = 15000;
                            // @st 13 returns the child rows for this one id, so a batch of 100
                            // rows makes 100 extra server fetches over the open cn1.
                            cmd4.Parameters.AddWithValue("@st", 13);
                            cmd4.Parameters.AddWithValue("@id", id);
                            SqlDataAdapter da3 = new SqlDataAdapter(cmd4);
                            da3.Fill(ds3);
                        }
                        catch (SqlException ex)
                        {
                            resall = false;
                            run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "13");
                            
                        }
                        catch (Exception ex)
                        {
                            resall = false;
                            run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "13");
                            
                        }

                        // If the child fetch failed, ds3 has no table. Tables[0] then throws past
                        // the per-row try into the outer catch. That ends the remaining rows of
                        // the batch, skips update_max_ver_prc, and takes no further pass.
                        for (int j = 0; j < ds3.Tables[0].Rows.Count; j++)
                        {
                            try
                            {
                                // The child fields are converted with no default. A null or
                                // non-numeric field fails only this child row, which is logged and
                                // clears resall.
                                int idp2 = Convert.ToInt32(ds3.Tables[0].Rows[j]["id"].ToString());
                                int idprc = Convert.ToInt32(ds3.Tables[0].Rows[j]["idprc"].ToString());
                                string barcod2 = ds3.Tables[0].Rows[j]["barcod"].ToString();
                                int def = Convert.ToInt32(ds3.Tables[0].Rows[j]["def"].ToString());
                                int stut2 = Convert.ToInt32(ds3.Tables[0].Rows[j]["stut"].ToString());
                                int box_barcod = Convert.ToInt32(ds3.Tables[0].Rows[j]["box_barcod"].ToString());
                                decimal price_box = Convert.ToDecimal(ds3.Tables[0].Rows[j]["price_box"].ToString());

                                SqlCommand cmd5 = new SqlCommand();
                                cmd5.Connection = cn2;
                                cmd5.CommandType = CommandType.StoredProcedure;
                                cmd5.CommandText = "send_data_on_web";
                                cmd5.CommandTimeout = 15000;
                                // @st 9 writes one child row locally. Each child gets a fresh
                                // command, like the parent rows.
                                cmd5.Parameters.AddWithValue("@st", 9);
                                cmd5.Parameters.AddWithValue("@id", idp2);
                                cmd5.Parameters.AddWithValue("@idprc", idprc);
                                cmd5.Parameters.AddWithValue("@barcod", barcod2);
                                cmd5.Parameters.AddWithValue("def", def);
                                cmd5.Parameters.AddWithValue("@stut", stut2);
                                cmd5.Parameters.AddWithValue("@box_barcod", box_barcod);
                                cmd5.Parameters.AddWithValue("@price_box", price_box);
                                cmd5.ExecuteNonQuery();
                            }
                            catch (SqlException ex)
                            {
                                resall = false;
                                run_sp.set_exception_log("sync_with_server", "save_data_on_web", ex.Message, "9");
                            }
                            catch (Exception ex)
                            {
                                resall = false;
                                run_sp.set_exception_log("sync_with_server", "save_data_on_web", ex.Message, "9");
                            }
                        }

                        // end q2***************

                    }
                    // The version is saved only when no row failed and at least one row came back.
                    // An empty batch leaves the stored version as it was.
                    if (mon_flag == 0 && Convert.ToInt32(ds2.Tables[0].Rows.Count) > 0)
                    {
                        update_max_ver_prc(ver);
                    }
                    cn1.Close();
                    cn2.Close();
                    // mon_flag is declared outside the loop and never reset. Any pass that sets it
                    // also ends the loop, so a stale value never blocks a later pass.
                    if (mon_flag == 0 && count == 100)
                    {
                        // continue starts a fresh pass, which reads the version just saved, so the
                        // next batch begins after the last row of this one.
                        continue;
                    }
                }
                catch (SqlException ex)
                {
                    resall = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "");
                    
                }
                catch (Exception ex)
                {
                    resall = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "");
                    
                }

                // Every pass that does not continue ends here, including a failed pass, so get_prc
                // never retries a failed batch within the same call.
                break;
            }
            return resall;
        }
        public bool get_kala_group()
        {
            bool resall = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            // ver first holds the saved version that is sent as @ver. Each row then overwrites it
            // with its own version, so the value saved after the loop is the last row's.
            int ver = get_max_ver_kalagroup();
            DataSet ds = new DataSet();
            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn1;
            try
            {
                cn1.Open();
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 14);
                cmd2.Parameters.AddWithValue("@ver", ver);
                cmd2.CommandTimeout = 15000;
                SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "14");
                
            }
            catch (Exception ex)
            {
                resall = true;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "14");
                
            }
            finally
            {
                // The server connection is closed before any local write, so unlike get_prc, this
                // method never holds both connections at the same time.
                cn1.Close();
            }


            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                // ds has no table when the fetch above failed. Tables[0] then throws into the
                // catch below, and resall is cleared.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // A field that does not convert ends the loop through the catch. Rows written
                    // before it stay, the version is not saved, and the next call fetches all of
                    // them again from the old version.
                    int id = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds.Tables[0].Rows[i]["nam"].ToString();
                    int stut = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());
                    int idmoin_seall = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_seall"].ToString());
                    int idmoin_bay = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_bay"].ToString());
                    int idmoin_rseall = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_rseall"].ToString());
                    int idmoin_rbay = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_rbay"].ToString());
                    int idmoin_takhseall = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_takhseall"].ToString());
                    int idmoin_takhbay = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_takhbay"].ToString());
                    int idmoin_avma = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_avma"].ToString());
                    int idmoin_f_rafta = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_f_rafta"].ToString());
                    int idmoin_sakhta = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_sakhta"].ToString());
                    int idmoin_dar_j = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_dar_j"].ToString());
                    int idmoin_sar = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_sar"].ToString());
                    int idmoin_dast = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_dast"].ToString());
                    int idmoin_mojodi = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin_mojodi"].ToString());
                    ver = Convert.ToInt32(ds.Tables[0].Rows[i]["ver"].ToString());

                    // cmd was built once, outside the loop. Clear keeps each row's call to exactly
                    // the parameters added below.
                    cmd.Parameters.Clear();
                    // @st 10 is the local write for a kala group row. get_kala_group2 follows the
                    // same pattern with @st 11.
                    cmd.Parameters.AddWithValue("@st", 10);
                    cmd.Parameters.AddWithValue("id", id);
                    cmd.Parameters.AddWithValue("nam", nam);
                    cmd.Parameters.AddWithValue("stut", stut);
                    cmd.Parameters.AddWithValue("idmoin_seall", idmoin_seall);
                    cmd.Parameters.AddWithValue("idmoin_bay", idmoin_bay);
                    cmd.Parameters.AddWithValue("idmoin_rseall", idmoin_rseall);
                    cmd.Parameters.AddWithValue("idmoin_rbay", idmoin_rbay);
                    cmd.Parameters.AddWithValue("idmoin_takhseall", idmoin_takhseall);
                    cmd.Parameters.AddWithValue("idmoin_takhbay", idmoin_takhbay);
                    cmd.Parameters.AddWithValue("idmoin_avma", idmoin_avma);
                    cmd.Parameters.AddWithValue("idmoin_f_rafta", idmoin_f_rafta);
                    cmd.Parameters.AddWithValue("idmoin_sakhta", idmoin_sakhta);
                    cmd.Parameters.AddWithValue("idmoin_dar_j", idmoin_dar_j);
                    cmd.Parameters.AddWithValue("idmoin_sar", idmoin_sar);
                    cmd.Parameters.AddWithValue("idmoin_dast", idmoin_dast);
                    cmd.Parameters.AddWithValue("idmoin_mojodi", idmoin_mojodi);
                    cmd.Parameters.AddWithValue("ver", ver);

                    cmd.ExecuteNonQuery();
                }
                // The version is saved once, after the last row, and only when at least one row
                // came back.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    update_max_ver_kalagroup(ver);
                }
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "10");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "10");
                
            }
            finally
            {
                cn2.Close();
            }
            return resall;
        }
        public bool get_kala_group2()
        {
            bool resall = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            DataSet ds = new DataSet();
            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn1;
            // If this read fails it returns 0, and the fetch below then asks the server from
            // version 0.
            int ver = get_max_ver_kalagroup2();
            try
            {
                cn1.Open();
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 15);
                cmd2.Parameters.AddWithValue("@ver", ver);
                cmd2.CommandTimeout = 15000;
                SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "15");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "15");
                
            }
            finally
            {
                cn1.Close();
            }


            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds.Tables[0].Rows[i]["nam"].ToString();
                    int stut = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());
                    // ver ends as the last row's version. Rows must therefore come back in
                    // ascending ver order for the saved value to be the highest one fetched.
                    ver = Convert.ToInt32(ds.Tables[0].Rows[i]["ver"].ToString());

                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@st", 11);
                    cmd.Parameters.AddWithValue("id", id);
                    cmd.Parameters.AddWithValue("nam", nam);
                    cmd.Parameters.AddWithValue("stut", stut);
                    cmd.Parameters.AddWithValue("ver", ver);

                    cmd.ExecuteNonQuery();
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    update_max_ver_kalagroup2(ver);
                }
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "11");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "11");
                
            }
            finally
            {
                cn2.Close();
            }
            return resall;
        }
        public bool get_unit()
        {
            bool resall = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            DataSet ds = new DataSet();

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn1;
            // ver1 and ver2 come from two separate local reads of the same value. ver1 is sent to
            // the server. ver2 is overwritten by each row and then saved, so when no rows come
            // back it is never used.
            int ver1 = get_max_ver_unit();
            int ver2 = get_max_ver_unit();
            try
            {
                cn1.Open();
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 17);
                cmd2.Parameters.AddWithValue("@ver", ver1);
                cmd2.CommandTimeout = 15000;
                SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "17");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "17");
                
            }
            finally
            {
                cn1.Close();
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds.Tables[0].Rows[i]["nam"].ToString();
                    int stut = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());
                    ver2 = Convert.ToInt32(ds.Tables[0].Rows[i]["ver"].ToString());

                    cmd.Parameters.Clear();
                    // Local @st 13 here writes a unit row. The same number sent to
                    // get_data_from_web on the server selects the child fetch in get_prc, because
                    // the two procedures keep separate codes.
                    cmd.Parameters.AddWithValue("@st", 13);
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.Parameters.AddWithValue("@nam", nam);
                    cmd.Parameters.AddWithValue("@stut", stut);
                    cmd.Parameters.AddWithValue("@ver", ver2);
                    cmd.ExecuteNonQuery();
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    update_max_ver_unit(ver2);
                }
            }
            catch (SqlException ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "13");
                
            }
            catch (Exception ex)
            {
                resall = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "13");
                
            }
            finally
            {
                cn2.Close();
            }

            return resall;
        }
        /// <summary>
        /// Downloads user rows for this id_client above the saved version. For each user it copies
        /// that user's permission rows through get_permis.
        /// </summary>
        public bool get_user()
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            int id_client = get_id_client();
            
            DataSet ds = new DataSet();
            
            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn1;
            // ver1 is sent to the server. ver3 starts from a second read of the same value and is
            // replaced by each row's version before it is saved.
            int ver1 = get_max_ver_user();
            
            int ver3 = get_max_ver_user();
            try
            {
                cn1.Open();
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 16);
                cmd2.Parameters.AddWithValue("@ver", ver1);
                cmd2.Parameters.AddWithValue("@id_client", id_client);
                cmd2.CommandTimeout = 15000;
                SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "16");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "16");
                
            }
            finally
            {
                cn1.Close();
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                    string nam = ds.Tables[0].Rows[i]["nam"].ToString();
                    string pass = ds.Tables[0].Rows[i]["password"].ToString();
                    string yallowuser = "";
                    // A bit column's ToString gives "True" or "False" with a capital letter, and
                    // this comparison is case-sensitive. Any other text, including an empty value,
                    // sends "0".
                    if (ds.Tables[0].Rows[i]["yallowuser"].ToString() == "True")
                    {
                        yallowuser = "1";
                    }
                    else
                    {
                        yallowuser = "0";
                    }
                    int idprofile = Convert.ToInt32(ds.Tables[0].Rows[i]["idprofile"].ToString());
                    int id_last_sandogh = Convert.ToInt32(ds.Tables[0].Rows[i]["id_last_sandogh"].ToString());
                    // The row's own id_client is written locally, not the id_client that was read
                    // before the fetch and sent to the server.
                    int WEB_ID_CLIENT = Convert.ToInt32(ds.Tables[0].Rows[i]["id_client"].ToString());
                    ver3 = Convert.ToInt32(ds.Tables[0].Rows[i]["ver"].ToString());
                    int stut2 = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());
                   
                    cmd.Parameters.Clear();
                    // Local @st 12 writes the user row. The local variable pass is sent as @pass
                    // just as it was read from the row.
                    cmd.Parameters.AddWithValue("@st", 12);
                   
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.Parameters.AddWithValue("@nam", nam);
                    cmd.Parameters.AddWithValue("@pass", pass);
                    cmd.Parameters.AddWithValue("@yallowuser", yallowuser);
                    cmd.Parameters.AddWithValue("@idprofile", idprofile);
                    cmd.Parameters.AddWithValue("@id_last_sandogh", id_last_sandogh);
                    cmd.Parameters.AddWithValue("@id_client", WEB_ID_CLIENT);

                    cmd.Parameters.AddWithValue("@ver", ver3);
                    cmd.Parameters.AddWithValue("@stut", stut2);

                    // After the local write, the user's permissions are copied. get_permis's
                    // result is ignored, so the user's version below is saved even when copying
                    // its permissions failed.
                    cmd.ExecuteNonQuery();

                    // get permis
                    get_permis(id);

                    // The version is saved after every row, not once at the end. A failure partway
                    // keeps the rows already processed and their version.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        update_max_ver_user(ver3);
                    }
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "12");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "12");
                
            }
            finally
            {
                cn2.Close();
            }
            return state;
        }


        public bool get_tafseal()
        {
            // Set by any failure in a pass. Such a pass always breaks at the test below, so
            // mon_flag never needs resetting.
            int mon_flag = 0;
            bool state;
            int count;
            // continue inside do/while(true) jumps to the condition, which is always true, so it
            // starts another pass. break is the only way out.
            do
            {
                // state and count are reset per pass, so the value returned describes only the
                // last pass.
                state = true;
                count = 0;
                int ver = 0;
                // ver is sent as @ver, then overwritten by each row and saved after the batch.
                ver = get_max_ver_tafseal();

                SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
                SqlConnection cn2 = new SqlConnection(mainclass.ConString);
                DataSet ds = new DataSet();

                SqlCommand cmd2 = new SqlCommand();
                cmd2.Connection = cn1;
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 18);
                cmd2.Parameters.AddWithValue("@ver", ver);
                cmd2.CommandTimeout = 15000;
                
                

                try
                {
                    // get_id_client runs its own local query and catches its own errors. If it
                    // fails, the server is asked with @id_client 0.
                    cmd2.Parameters.AddWithValue("@id_client", get_id_client());
                    cn1.Open();
                    SqlDataAdapter da = new SqlDataAdapter(cmd2);
                    da.Fill(ds);
                    // count is set only after a successful Fill, so a failed fetch leaves 0 and no
                    // further pass runs.
                    count = ds.Tables[0].Rows.Count;
                }
                catch (SqlException ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "18");
                    
                }
                catch (Exception ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "18");
                    
                }
                finally
                {
                    // The server connection closes before the local writes start.
                    // set_trans_tafseal_server opens a new one for every row it marks.
                    cn1.Close();
                }

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn2;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "send_data_on_web";

                try
                {
                    cn2.Open();
                    // If the fetch failed, ds has no table. Tables[0] then throws into the catch,
                    // which sets mon_flag again.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        int id = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                        int idkol = Convert.ToInt32(ds.Tables[0].Rows[i]["idkol"].ToString());
                        int tafsil = Convert.ToInt32(ds.Tables[0].Rows[i]["tafseal"].ToString());
                        int idmoin = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin"].ToString());
                        string nam = ds.Tables[0].Rows[i]["nam"].ToString();
                        string adr = ds.Tables[0].Rows[i]["adr"].ToString();
                        string tel = ds.Tables[0].Rows[i]["tel"].ToString();
                        string fax = ds.Tables[0].Rows[i]["fax"].ToString();
                        string dat = ds.Tables[0].Rows[i]["dat"].ToString();
                        int stut = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());
                        string unam = ds.Tables[0].Rows[i]["unam"].ToString();
                        int pricetype = Convert.ToInt32(ds.Tables[0].Rows[i]["pricetype"].ToString());

                        int subchk = 0;
                        // subchk, isf, daystut, locks and lockstut send 0 only for the exact text
                        // False, so a null becomes 1. black_list, kart_bank and asn_sanad send 1
                        // only for the exact text True, so a null becomes 0.
                        if (ds.Tables[0].Rows[i]["subchk"].ToString() == "False")
                        {
                            subchk = 0;
                        }
                        else
                        {
                            subchk = 1;
                        }

                        int subcast = Convert.ToInt32(ds.Tables[0].Rows[i]["subcast"].ToString());
                        int cr = Convert.ToInt32(ds.Tables[0].Rows[i]["cr"].ToString());
                        int idgroup = Convert.ToInt32(ds.Tables[0].Rows[i]["idgroup"].ToString());

                        int isf = 0;
                        if (ds.Tables[0].Rows[i]["isf"].ToString() == "False")
                        {
                            isf = 0;
                        }
                        else
                        {
                            isf = 1;
                        }

                        string cod = ds.Tables[0].Rows[i]["cod"].ToString();
                        string sh = ds.Tables[0].Rows[i]["sh"].ToString();
                        string yad = ds.Tables[0].Rows[i]["yad"].ToString();

                        int daystut = 0;
                        if (ds.Tables[0].Rows[i]["daystut"].ToString() == "False")
                        {
                            daystut = 0;
                        }
                        else
                        {
                            daystut = 1;
                        }

                        int locks = 0;
                        if (ds.Tables[0].Rows[i]["locks"].ToString() == "False")
                        {
                            locks = 0;
                        }
                        else
                        {
                            locks = 1;
                        }

                        int idbank = Convert.ToInt32(ds.Tables[0].Rows[i]["idbank"].ToString());
                        // cr2, per_bima and cr3 are read as decimals, and the other numeric fields
                        // as ints. A fraction such as 2.5 in an int field throws and ends the
                        // batch through the catch.
                        decimal cr2 = Convert.ToDecimal(ds.Tables[0].Rows[i]["cr2"].ToString());
                        int monid = Convert.ToInt32(ds.Tables[0].Rows[i]["monid"].ToString());
                        int idnaghd_edit = Convert.ToInt32(ds.Tables[0].Rows[i]["idnaghd_edit"].ToString());
                        int ctrl1 = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl1"].ToString());
                        int ctrl2 = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl2"].ToString());
                        int ctrl_av_ma = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_av_ma"].ToString());
                        int nonaghd_bas = Convert.ToInt32(ds.Tables[0].Rows[i]["nonaghd_bas"].ToString());
                        int nonaghd_bed = Convert.ToInt32(ds.Tables[0].Rows[i]["nonaghd_bed"].ToString());
                        int ctrl_mprc = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_mprc"].ToString());
                        int ctrl_avma_bay = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_avma_bay"].ToString());
                        int ctrl_avma_sell = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_avma_sell"].ToString());
                        int lockstut = 0;
                        if (ds.Tables[0].Rows[i]["lockstut"].ToString() == "False")
                        {
                            lockstut = 0;
                        }
                        else
                        {
                            lockstut = 1;
                        }
                        string pcnam;

                        pcnam = ds.Tables[0].Rows[i]["pcnam"].ToString();

                        int black_list = 0;
                        if (ds.Tables[0].Rows[i]["black_list"].ToString() == "True")
                        {
                            black_list = 1;
                        }
                        else
                        {
                            black_list = 0;
                        }
                        int ctrl_anbargardani = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_anbargardani"].ToString());
                        int kart_bank = 0;
                        if (ds.Tables[0].Rows[i]["kart_bank"].ToString() == "True")
                        {
                            kart_bank = 1;
                        }
                        else
                        {
                            kart_bank = 0;
                        }
                        int ctrl_pdar = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_pdar"].ToString());
                        int ctrl_dirkard = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_dirkard"].ToString());
                        int max_sanad_factor = Convert.ToInt32(ds.Tables[0].Rows[i]["max_sanad_factor"].ToString());
                        string mob = ds.Tables[0].Rows[i]["mob"].ToString();
                        int id_sanad2 = Convert.ToInt32(ds.Tables[0].Rows[i]["id_sanad2"].ToString());
                        int id_relat = Convert.ToInt32(ds.Tables[0].Rows[i]["id_relat"].ToString());
                        int asn_sanad = 0;
                        if (ds.Tables[0].Rows[i]["asn_sanad"].ToString() == "True")
                        {
                            asn_sanad = 1;
                        }
                        else
                        {
                            asn_sanad = 0;
                        }
                        
                        int st_taf = Convert.ToInt32(ds.Tables[0].Rows[i]["st_taf"].ToString());
                        int trans = Convert.ToInt32(ds.Tables[0].Rows[i]["trans"].ToString());
                        string nam2 = ds.Tables[0].Rows[i]["nam2"].ToString();
                        ver = Convert.ToInt32(ds.Tables[0].Rows[i]["ver"].ToString());
                        string yad_blacklist = ds.Tables[0].Rows[i]["yad_blacklist"].ToString();
                        int idprc = Convert.ToInt32(ds.Tables[0].Rows[i]["idprc"].ToString());
                        int bima_taf = Convert.ToInt32(ds.Tables[0].Rows[i]["bima_taf"].ToString());
                        decimal per_bima = Convert.ToDecimal(ds.Tables[0].Rows[i]["per_bima"].ToString());
                        decimal cr3 = Convert.ToDecimal(ds.Tables[0].Rows[i]["cr3"].ToString());
                        int is_cast = Convert.ToInt32(ds.Tables[0].Rows[i]["is_cast"].ToString());
                        int idtaf2 = Convert.ToInt32(ds.Tables[0].Rows[i]["idtaf2"].ToString());


                        
                        // get_id_client is a separate local round trip, and it runs once per row
                        // here.
                        int id_client = get_id_client();
                        
                        cmd.Parameters.Clear();
                        // Local @st 14 writes one tafseal row, tagged with this client's
                        // id_client, which is read again locally for every row.
                        cmd.Parameters.AddWithValue("@st", 14);
                        cmd.Parameters.AddWithValue("@id_client", id_client);
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.Parameters.AddWithValue("idkol", idkol);
                        cmd.Parameters.AddWithValue("tafseal", tafsil);
                        cmd.Parameters.AddWithValue("idmoin", idmoin);
                        cmd.Parameters.AddWithValue("nam", nam);
                        cmd.Parameters.AddWithValue("adr", adr);
                        cmd.Parameters.AddWithValue("tel", tel);
                        cmd.Parameters.AddWithValue("fax", fax);
                        cmd.Parameters.AddWithValue("dat", dat);
                        cmd.Parameters.AddWithValue("stut", stut);
                        cmd.Parameters.AddWithValue("unam", unam);
                        cmd.Parameters.AddWithValue("pricetype", pricetype);
                        cmd.Parameters.AddWithValue("subcast", subcast);
                        cmd.Parameters.AddWithValue("subchk", subchk);
                        cmd.Parameters.AddWithValue("cr", cr);
                        cmd.Parameters.AddWithValue("idgroup", idgroup);
                        cmd.Parameters.AddWithValue("isf", isf);
                        cmd.Parameters.AddWithValue("cod", cod);
                        cmd.Parameters.AddWithValue("sh", sh);
                        cmd.Parameters.AddWithValue("yad", yad);
                        cmd.Parameters.AddWithValue("daystut", daystut);
                        cmd.Parameters.AddWithValue("locks", locks);
                        cmd.Parameters.AddWithValue("idbank", idbank);
                        cmd.Parameters.AddWithValue("cr2", cr2);
                        cmd.Parameters.AddWithValue("monid", monid);
                        cmd.Parameters.AddWithValue("idnaghd_edit", idnaghd_edit);
                        cmd.Parameters.AddWithValue("ctrl1", ctrl1);
                        cmd.Parameters.AddWithValue("ctrl2", ctrl2);
                        cmd.Parameters.AddWithValue("ctrl_av_ma", ctrl_av_ma);
                        cmd.Parameters.AddWithValue("nonaghd_bas", nonaghd_bas);
                        cmd.Parameters.AddWithValue("nonaghd_bed", nonaghd_bed);
                        cmd.Parameters.AddWithValue("ctrl_mprc", ctrl_mprc);
                        cmd.Parameters.AddWithValue("ctrl_avma_bay", ctrl_avma_bay);
                        cmd.Parameters.AddWithValue("ctrl_avma_sell", ctrl_avma_sell);
                        cmd.Parameters.AddWithValue("lockstut", lockstut);
                        cmd.Parameters.AddWithValue("pcnam", pcnam);
                        cmd.Parameters.AddWithValue("black_list", black_list);
                        cmd.Parameters.AddWithValue("ctrl_anbargardani", ctrl_anbargardani);
                        cmd.Parameters.AddWithValue("kart_bank", kart_bank);
                        cmd.Parameters.AddWithValue("ctrl_pdar", ctrl_pdar);
                        cmd.Parameters.AddWithValue("ctrl_dirkard", ctrl_dirkard);
                        cmd.Parameters.AddWithValue("max_sanad_factor", max_sanad_factor);
                        cmd.Parameters.AddWithValue("mob", mob);
                        cmd.Parameters.AddWithValue("id_sanad2", id_sanad2);
                        cmd.Parameters.AddWithValue("id_relat", id_relat);
                        cmd.Parameters.AddWithValue("asn_sanad", asn_sanad);
                        cmd.Parameters.AddWithValue("st_taf", st_taf);
                        cmd.Parameters.AddWithValue("trans", trans);
                        cmd.Parameters.AddWithValue("nam2", nam2);
                        cmd.Parameters.AddWithValue("ver", ver);
                        cmd.Parameters.AddWithValue("yad_blacklist", yad_blacklist);
                        cmd.Parameters.AddWithValue("idprc", idprc);
                        cmd.Parameters.AddWithValue("bima_taf", bima_taf);
                        cmd.Parameters.AddWithValue("per_bima", per_bima);
                        cmd.Parameters.AddWithValue("cr3", cr3);
                        cmd.Parameters.AddWithValue("is_cast", is_cast);
                        cmd.Parameters.AddWithValue("idtaf2", idtaf2);
                        // The local write comes before the server mark, so a row that fails to
                        // write here is never marked. set_trans_tafseal_server returns true even
                        // when its call fails, and its result is not read. An unmarked row
                        // therefore neither stops the batch nor blocks the version save.
                        cmd.ExecuteNonQuery();
                        // DoEvents lets queued window messages run between the local write and the
                        // server mark, and again after the mark.
                        Application.DoEvents();

                        // trans
                        set_trans_tafseal_server(id);
                        Application.DoEvents();
                    }


                    // Saved once after the whole batch. Any earlier failure jumps past this line
                    // to the catch.
                    if (Convert.ToInt32(ds.Tables[0].Rows.Count) > 0)
                    {
                        update_max_ver_tafseal(ver);
                    }
                }
                catch (SqlException ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "14");
                    
                }
                catch (Exception ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "14");
                    
                }
                finally
                {
                    cn2.Close();
                }
                // Another pass runs only after a clean pass of exactly 100 rows. With 100 and then
                // 7 rows, two passes run. With 99 rows, one pass runs.
                if (mon_flag == 0 && count == 100)
                {
                    continue;
                }
                break;
            } while (true);
            return state;
        }

        public bool send_tafseal()
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            DataSet ds = new DataSet();

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn2;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                // @st 15 is the only parameter. The read is not filtered by any client id from
                // this side.
                cmd2.Parameters.AddWithValue("@st", 15);
                cmd2.CommandTimeout = 15000;

                SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "15");
                state = false;

                // Unlike most methods here, a failed local read returns at once. finally still
                // runs and closes cn2.
                return state;
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "15");
                state = false;

                return state;
            }
            finally
            {
                cn2.Close();
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            

            try
            {
                // cn1 is the server connection here and stays open for every row. get_id_client
                // and set_trans_tafseal_client open local connections beside it.
                cn1.Open();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                    int idkol = Convert.ToInt32(ds.Tables[0].Rows[i]["idkol"].ToString());
                    int tafsil = Convert.ToInt32(ds.Tables[0].Rows[i]["tafseal"].ToString());
                    int idmoin = Convert.ToInt32(ds.Tables[0].Rows[i]["idmoin"].ToString());
                    string nam = ds.Tables[0].Rows[i]["nam"].ToString();
                    string adr = ds.Tables[0].Rows[i]["adr"].ToString();
                    string tel = ds.Tables[0].Rows[i]["tel"].ToString();
                    string fax = ds.Tables[0].Rows[i]["fax"].ToString();
                    string dat = ds.Tables[0].Rows[i]["dat"].ToString();
                    int stut = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());
                    string unam = ds.Tables[0].Rows[i]["unam"].ToString();
                    int pricetype = Convert.ToInt32(ds.Tables[0].Rows[i]["pricetype"].ToString());

                    int subchk = 0;
                    if (ds.Tables[0].Rows[i]["subchk"].ToString() == "False")
                    {
                        subchk = 0;
                    }
                    else
                    {
                        subchk = 1;
                    }

                    int subcast = Convert.ToInt32(ds.Tables[0].Rows[i]["subcast"].ToString());
                    int cr = Convert.ToInt32(ds.Tables[0].Rows[i]["cr"].ToString());
                    int idgroup = Convert.ToInt32(ds.Tables[0].Rows[i]["idgroup"].ToString());

                    int isf = 0;
                    if (ds.Tables[0].Rows[i]["isf"].ToString() == "False")
                    {
                        isf = 0;
                    }
                    else
                    {
                        isf = 1;
                    }

                    string cod = ds.Tables[0].Rows[i]["cod"].ToString();
                    string sh = ds.Tables[0].Rows[i]["sh"].ToString();
                    string yad = ds.Tables[0].Rows[i]["yad"].ToString();

                    int daystut = 0;
                    if (ds.Tables[0].Rows[i]["daystut"].ToString() == "False")
                    {
                        daystut = 0;
                    }
                    else
                    {
                        daystut = 1;
                    }

                    int locks = 0;
                    if (ds.Tables[0].Rows[i]["locks"].ToString() == "False")
                    {
                        locks = 0;
                    }
                    else
                    {
                        locks = 1;
                    }

                    int idbank = Convert.ToInt32(ds.Tables[0].Rows[i]["idbank"].ToString());
                    decimal cr2 = Convert.ToInt32(ds.Tables[0].Rows[i]["cr2"].ToString());
                    int monid = Convert.ToInt32(ds.Tables[0].Rows[i]["monid"].ToString());
                    int idnaghd_edit = Convert.ToInt32(ds.Tables[0].Rows[i]["idnaghd_edit"].ToString());
                    int ctrl1 = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl1"].ToString());
                    int ctrl2 = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl2"].ToString());
                    int ctrl_av_ma = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_av_ma"].ToString());
                    int nonaghd_bas = Convert.ToInt32(ds.Tables[0].Rows[i]["nonaghd_bas"].ToString());
                    int nonaghd_bed = Convert.ToInt32(ds.Tables[0].Rows[i]["nonaghd_bed"].ToString());
                    int ctrl_mprc = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_mprc"].ToString());
                    int ctrl_avma_bay = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_avma_bay"].ToString());
                    int ctrl_avma_sell = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_avma_sell"].ToString());
                    int lockstut = 0;
                    if (ds.Tables[0].Rows[i]["lockstut"].ToString() == "False")
                    {
                        lockstut = 0;
                    }
                    else
                    {
                        lockstut = 1;
                    }
                    string pcnam;

                    pcnam = ds.Tables[0].Rows[i]["pcnam"].ToString();

                    int black_list = 0;
                    if (ds.Tables[0].Rows[i]["black_list"].ToString() == "True")
                    {
                        black_list = 1;
                    }
                    else
                    {
                        black_list = 0;
                    }
                    int ctrl_anbargardani = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_anbargardani"].ToString());
                    int kart_bank = 0;
                    if (ds.Tables[0].Rows[i]["kart_bank"].ToString() == "True")
                    {
                        kart_bank = 1;
                    }
                    else
                    {
                        kart_bank = 0;
                    }
                    int ctrl_pdar = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_pdar"].ToString());
                    int ctrl_dirkard = Convert.ToInt32(ds.Tables[0].Rows[i]["ctrl_dirkard"].ToString());
                    int max_sanad_factor = Convert.ToInt32(ds.Tables[0].Rows[i]["max_sanad_factor"].ToString());
                    string mob = ds.Tables[0].Rows[i]["mob"].ToString();
                    int id_sanad2 = Convert.ToInt32(ds.Tables[0].Rows[i]["id_sanad2"].ToString());
                    int id_relat = Convert.ToInt32(ds.Tables[0].Rows[i]["id_relat"].ToString());
                    int asn_sanad = 0;
                    if (ds.Tables[0].Rows[i]["asn_sanad"].ToString() == "True")
                    {
                        asn_sanad = 1;
                    }
                    else
                    {
                        asn_sanad = 0;
                    }
                   
                    int st_taf = Convert.ToInt32(ds.Tables[0].Rows[i]["st_taf"].ToString());
                    int trans = Convert.ToInt32(ds.Tables[0].Rows[i]["trans"].ToString());
                    string nam2 = ds.Tables[0].Rows[i]["nam2"].ToString();
                    // ver is local to each row here and is only sent. Nothing is saved by this
                    // method.
                    int ver = Convert.ToInt32(ds.Tables[0].Rows[i]["ver"].ToString());
                    string yad_blacklist = ds.Tables[0].Rows[i]["yad_blacklist"].ToString();
                    int idprc = Convert.ToInt32(ds.Tables[0].Rows[i]["idprc"].ToString());
                    int bima_taf = Convert.ToInt32(ds.Tables[0].Rows[i]["bima_taf"].ToString());
                    decimal per_bima = Convert.ToDecimal(ds.Tables[0].Rows[i]["per_bima"].ToString());
                    decimal cr3 = Convert.ToDecimal(ds.Tables[0].Rows[i]["cr3"].ToString());
                    int is_cast = Convert.ToInt32(ds.Tables[0].Rows[i]["is_cast"].ToString());
                    int idtaf2 = Convert.ToInt32(ds.Tables[0].Rows[i]["idtaf2"].ToString());
                    
                    int id_client = get_id_client();
                    

                    cmd.Parameters.Clear();
                    // Server @st 20 writes the row with this client's id_client, which is read
                    // from the local database again for each row.
                    cmd.Parameters.AddWithValue("@st", 20);
                    cmd.Parameters.AddWithValue("@id_client", id_client);
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.Parameters.AddWithValue("idkol", idkol);
                    cmd.Parameters.AddWithValue("tafseal", tafsil);
                    cmd.Parameters.AddWithValue("idmoin", idmoin);
                    cmd.Parameters.AddWithValue("nam", nam);
                    cmd.Parameters.AddWithValue("adr", adr);
                    cmd.Parameters.AddWithValue("tel", tel);
                    cmd.Parameters.AddWithValue("fax", fax);
                    cmd.Parameters.AddWithValue("dat", dat);
                    cmd.Parameters.AddWithValue("stut", stut);
                    cmd.Parameters.AddWithValue("unam", unam);
                    cmd.Parameters.AddWithValue("pricetype", pricetype);
                    cmd.Parameters.AddWithValue("subcast", subcast);
                    cmd.Parameters.AddWithValue("subchk", subchk);
                    cmd.Parameters.AddWithValue("cr", cr);
                    cmd.Parameters.AddWithValue("idgroup", idgroup);
                    cmd.Parameters.AddWithValue("isf", isf);
                    cmd.Parameters.AddWithValue("cod", cod);
                    cmd.Parameters.AddWithValue("sh", sh);
                    cmd.Parameters.AddWithValue("yad", yad);
                    cmd.Parameters.AddWithValue("daystut", daystut);
                    cmd.Parameters.AddWithValue("locks", locks);
                    cmd.Parameters.AddWithValue("idbank", idbank);
                    cmd.Parameters.AddWithValue("cr2", cr2);
                    cmd.Parameters.AddWithValue("monid", monid);
                    cmd.Parameters.AddWithValue("idnaghd_edit", idnaghd_edit);
                    cmd.Parameters.AddWithValue("ctrl1", ctrl1);
                    cmd.Parameters.AddWithValue("ctrl2", ctrl2);
                    cmd.Parameters.AddWithValue("ctrl_av_ma", ctrl_av_ma);
                    cmd.Parameters.AddWithValue("nonaghd_bas", nonaghd_bas);
                    cmd.Parameters.AddWithValue("nonaghd_bed", nonaghd_bed);
                    cmd.Parameters.AddWithValue("ctrl_mprc", ctrl_mprc);
                    cmd.Parameters.AddWithValue("ctrl_avma_bay", ctrl_avma_bay);
                    cmd.Parameters.AddWithValue("ctrl_avma_sell", ctrl_avma_sell);
                    cmd.Parameters.AddWithValue("lockstut", lockstut);
                    cmd.Parameters.AddWithValue("pcnam", pcnam);
                    cmd.Parameters.AddWithValue("black_list", black_list);
                    cmd.Parameters.AddWithValue("ctrl_anbargardani", ctrl_anbargardani);
                    cmd.Parameters.AddWithValue("kart_bank", kart_bank);
                    cmd.Parameters.AddWithValue("ctrl_pdar", ctrl_pdar);
                    cmd.Parameters.AddWithValue("ctrl_dirkard", ctrl_dirkard);
                    cmd.Parameters.AddWithValue("max_sanad_factor", max_sanad_factor);
                    cmd.Parameters.AddWithValue("mob", mob);
                    cmd.Parameters.AddWithValue("id_sanad2", id_sanad2);
                    cmd.Parameters.AddWithValue("id_relat", id_relat);
                    cmd.Parameters.AddWithValue("asn_sanad", asn_sanad);
                    cmd.Parameters.AddWithValue("st_taf", st_taf);
                    cmd.Parameters.AddWithValue("trans", trans);
                    cmd.Parameters.AddWithValue("nam2", nam2);
                    cmd.Parameters.AddWithValue("ver", ver);
                    cmd.Parameters.AddWithValue("yad_blacklist", yad_blacklist);
                    cmd.Parameters.AddWithValue("idprc", idprc);
                    cmd.Parameters.AddWithValue("bima_taf", bima_taf);
                    cmd.Parameters.AddWithValue("per_bima", per_bima);
                    cmd.Parameters.AddWithValue("cr3", cr3);
                    cmd.Parameters.AddWithValue("is_cast", is_cast);
                    cmd.Parameters.AddWithValue("idtaf2", idtaf2);
                    // The local mark below runs only after this server write succeeded. A failed
                    // write ends the loop through the catch, so that row and all later rows stay
                    // unmarked.
                    cmd.ExecuteNonQuery();
                    Application.DoEvents();
                    // trans
                    set_trans_tafseal_client(id);
                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "20");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "20");
                
            }
            finally
            {
                cn1.Close();
            }

            return state;
        }

        public bool set_trans_tafseal_server(int id)
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            DataSet ds = new DataSet();

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            try
            {
                cn1.Open();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "get_data_from_web";
                cmd.Parameters.AddWithValue("@st", 22);//set trans
                // get_id_client opens its own local connection while cn1 is open. If that read
                // fails, 0 is sent as @id_client.
                cmd.Parameters.AddWithValue("@id_client", get_id_client());
                cmd.Parameters.AddWithValue("@id", id);
                cmd.CommandTimeout = 15000;
                
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "22");
                return state;
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "22");
                return state;
            }
            finally
            {
                cn1.Close();
            }

            return state;
        }
        public bool set_trans_tafseal_client(int id)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            DataSet ds = new DataSet();

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn2;
            try
            {

                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "send_data_on_web";
                cmd2.Parameters.AddWithValue("@st", 20);//set trans
                cmd2.Parameters.AddWithValue("@id_client", get_id_client());
                cmd2.Parameters.AddWithValue("@id", id);
                // Open sits inside the try after the parameters are built, so a failure to open is
                // logged in the same way as a failed call.
                cn2.Open();
                cmd2.CommandTimeout = 15000;

                cmd2.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "20");
                return state;
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "20");
                return state;
            }
            finally
            {
                cn2.Close();
            }

            return state;
        }

        public bool get_permis(int iduser)
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            DataSet ds = new DataSet();

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn1;

            try
            {
                cn1.Open();
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 19);
                cmd2.Parameters.AddWithValue("@userid", iduser);
                cmd2.CommandTimeout = 15000;
                SqlDataAdapter da = new SqlDataAdapter(cmd2);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "19");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "19");
                
            }
            finally
            {
                cn1.Close();
            }
            // Returning here means a failed fetch leaves the user's local permission rows exactly
            // as they were.
            if (state == false)
            {
                return state;
            }

            SqlCommand cmd4 = new SqlCommand();
            cmd4.Connection = cn2;
            cmd4.CommandType = CommandType.StoredProcedure;
            cmd4.CommandText = "send_data_on_web";
            cmd4.CommandTimeout = 15000;

            try
            {
                // cn2 is opened only here. The row loop below reuses it, so if this Open fails,
                // the first row's ExecuteNonQuery throws on the closed connection, and that loop's
                // catch logs it as well.
                cn2.Open();
                // @st 17 runs once for the user before any row is written, and the rows are still
                // written when it fails.
                cmd4.Parameters.AddWithValue("@st", 17);
                cmd4.Parameters.AddWithValue("@userid", iduser);
                cmd4.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "17");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_to_web", ex.Message, "17");
                
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {

                // Each row goes through local @st 16, reusing cmd after Clear. The first failure
                // stops the remaining rows.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int idp = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                    int mainpermid = Convert.ToInt32(ds.Tables[0].Rows[i]["mainpermid"].ToString());
                    int userid = Convert.ToInt32(ds.Tables[0].Rows[i]["userid"].ToString());
                    int stut = Convert.ToInt32(ds.Tables[0].Rows[i]["stut"].ToString());

                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@st", 16);
                    cmd.Parameters.AddWithValue("@id", idp);
                    cmd.Parameters.AddWithValue("@mainpermid", mainpermid);
                    cmd.Parameters.AddWithValue("@userid", userid);
                    cmd.Parameters.AddWithValue("@stut", stut);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "16");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "16");
                
            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        /// <summary>
        /// Server-side, keyed by this client's idcast_client. If get_idcast_client failed, 0 is
        /// sent as the key.
        /// </summary>
        public bool del_idcasttmp()
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 7);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "7");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "7");
                
            }
            finally
            {
                cn1.Close();
            }
            return state;
        }

        public bool del_prctmp2()
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 8);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "8");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "8");
                
            }
            finally
            {
                cn1.Close();
            }
            return state;
        }
        public bool del_pay()
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 9);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "9");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "9");
                
            }
            finally
            {
                cn1.Close();
            }
            return state;
        }
        public bool del_payoutfish()
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 10);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmd.Parameters.AddWithValue("@idpc", globalvariables.idmainmatch);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "10");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "10");
                
            }
            finally
            {
                cn1.Close();
            }
            return state;
        }

        public bool send_idcasttmp(Label lf_c, Label lf_r)
        {
            bool state = true;
            int go_ferest = 1;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            // cmd runs locally on cn2, and cmd2 runs on the server through cn1. send_pay and
            // send_payout_fish name their two connections the other way round.
            cmd.Connection = cn2;
            cmd2.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "1");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "1");
                
            }

            // This try runs even when the read failed. ds then has no table, Tables[0] throws, and
            // the catch logs a second time with state already false.
            try
            {
                cn1.Open();
                // The count is shown before any write. lf_r reaches it only if every row succeeds.
                lf_c.Text = ds.Tables[0].Rows.Count.ToString();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    int ashtrak = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ashtrak"].ToString(), "0"));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int tnff2fish = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["tnff2"].ToString(), "0"));
                    int uid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["uid"].ToString(), "0"));
                    string usernam = mainclass.Nz(ds.Tables[0].Rows[i]["usernam"].ToString(), "");
                    decimal paybon = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybon"].ToString(), "0"));
                    int idsaz = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idsaz"].ToString(), "0"));
                    int salbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["salbon"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    decimal paybank = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paybank"].ToString(), "0"));
                    decimal paynaghd = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["paynaghd"].ToString(), "0"));
                    decimal takhfif = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh"].ToString(), "0"));
                    int mandcheck = 0;
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mandcheck"].ToString(), "False") == "True")
                    {
                        mandcheck = 1;
                    }
                    else
                    {
                        mandcheck = 0;
                    }
                    int printcount = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["printcount"].ToString(), "0"));
                    int state_fi_ma = 0;
                    if (mainclass.Nz(ds.Tables[0].Rows[i]["mar"].ToString(), "False") == "True")
                    {
                        state_fi_ma = 1;
                    }
                    else
                    {
                        state_fi_ma = 0;
                    }
                    // dat and f_time pass through ToString and Convert.ToDateTime in the current
                    // culture, which drops fractions of a second, so 12:30:45.678 arrives as
                    // 12:30:45. A null value gives an empty string, which Convert.ToDateTime
                    // rejects. The catch then ends the whole upload at this row, and the rows
                    // before it are already on the server.
                    DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                    DateTime f_time = Convert.ToDateTime(ds.Tables[0].Rows[i]["f_time"].ToString());
                    decimal mab_av_ma = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab_av_ma"].ToString(), "0"));
                    decimal sumfish = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["sumf"].ToString(), "0"));
                    decimal takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_factor"].ToString(), "0"));
                    decimal per_takh_factor = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["per_takh_factor"].ToString(), "0"));
                    decimal hazine_haml = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["hazine_haml"].ToString(), "0"));
                    int idpakhsh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_pakhsh"].ToString(), "0"));
                    string secnam = mainclass.Nz(ds.Tables[0].Rows[i]["secnam"].ToString(), "");
                    decimal takhfif_kala = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["takh_kala"].ToString(), "0"));
                    int globalid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["globalid"].ToString(), "0"));
                    int ver = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["ver"].ToString(), "0"));
                    int id_client = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_client"].ToString(), "0"));
                    int flag_in_sending = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["flag_in_sending"].ToString(), "0"));
                    int web_fish = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["web_fish"].ToString(), "0"));

                    int pish_pardakht = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["pish_pardakht"].ToString(), "0"));




                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 1);
                    cmd2.Parameters.AddWithValue("@id", id);
                    // idcast_client is read from the local database again for every row, and so is
                    // id_client further down. Each row therefore costs two extra local round trips
                    // before its server write.
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@idcast", idcast);
                    cmd2.Parameters.AddWithValue("@ashtrak", ashtrak);
                    cmd2.Parameters.AddWithValue("@idpc", idpc);
                    cmd2.Parameters.AddWithValue("@tnff2", tnff2fish);
                    cmd2.Parameters.AddWithValue("@uid", uid);
                    cmd2.Parameters.AddWithValue("@usernam", usernam);
                    cmd2.Parameters.AddWithValue("@paybon", paybon);
                    cmd2.Parameters.AddWithValue("@idsaz", idsaz);
                    cmd2.Parameters.AddWithValue("@salbon", salbon);
                    cmd2.Parameters.AddWithValue("@idbank", idbank);
                    cmd2.Parameters.AddWithValue("@paybank", paybank);
                    cmd2.Parameters.AddWithValue("@paynaghd", paynaghd);
                    cmd2.Parameters.AddWithValue("@takh", takhfif);
                    cmd2.Parameters.AddWithValue("@mandcheck", mandcheck);
                    cmd2.Parameters.AddWithValue("@printcount", printcount);
                    cmd2.Parameters.AddWithValue("@mar", state_fi_ma);
                    cmd2.Parameters.AddWithValue("@dat", dat);
                    cmd2.Parameters.AddWithValue("@f_time", f_time);
                    cmd2.Parameters.AddWithValue("@mab_av_ma", mab_av_ma);
                    cmd2.Parameters.AddWithValue("@sumf", sumfish);
                    cmd2.Parameters.AddWithValue("@takh_factor", takh_factor);
                    cmd2.Parameters.AddWithValue("@per_takh_factor", per_takh_factor);
                    cmd2.Parameters.AddWithValue("@hazine_haml", hazine_haml);
                    cmd2.Parameters.AddWithValue("@id_pakhsh", idpakhsh);
                    cmd2.Parameters.AddWithValue("@secnam", secnam);
                    cmd2.Parameters.AddWithValue("@takh_kala", takhfif_kala);
                    cmd2.Parameters.AddWithValue("@globalid", globalid);
                    cmd2.Parameters.AddWithValue("@ver", ver);
                    cmd2.Parameters.AddWithValue("@id_client", get_id_client());
                    cmd2.Parameters.AddWithValue("@flag_in_sending", flag_in_sending);
                    cmd2.Parameters.AddWithValue("@web_fish", web_fish);
                    cmd2.Parameters.AddWithValue("@pish_pardakht", pish_pardakht);
                   
                    // The label changes only after this write succeeds, so when the loop stops,
                    // lf_r shows how many rows the server accepted.
                    cmd2.ExecuteNonQuery();
                    // i rises by one each row and go_ferest rises with it, so this test is true on
                    // every row. At i = 0 it matches 1, at i = 1 it matches 2, and so on. The
                    // label therefore shows every row number written.
                    if (i + 1 == go_ferest)
                    {
                        lf_r.Text = (i + 1).ToString();
                        // Refresh repaints the label at once. The UI thread is busy in this loop,
                        // so setting Text alone would not show until the next DoEvents.
                        lf_r.Refresh();
                        go_ferest++;
                    }
                    // Lets queued window messages run between rows. Anything they start that uses
                    // this object shares its fields.
                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "1");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "1");
                
            }
            finally
            {
                cn2.Close();
                cn1.Close();
            }
            return state;
        }
        public bool send_prctmp2(Label lk_c, Label lk_r)
        {
            bool state = true;
            int go_ferest = 1;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn2;
            cmd2.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";
            
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 2);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "2");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "2");
            }

            try
            {
                cn1.Open();
                lk_c.Text = ds.Tables[0].Rows.Count.ToString();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int cod = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["cod"].ToString(), "0"));
                    decimal numb = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numb"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    decimal price = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["price"].ToString(), "0"));
                    int box = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["box"].ToString(), "0"));
                    decimal pric = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["pric"].ToString(), "0"));
                    decimal numfacto = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numfacto"].ToString(), "0"));
                    // A null dat gives an empty string here, and Convert.ToDateTime throws. That
                    // ends the batch at this row. Otherwise the date goes to the server as text
                    // built by get_date_only.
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
                    // get_id_client is a separate local round trip, and it runs once per row.
                    int clientid = get_id_client();
                    string yad = mainclass.Nz(ds.Tables[0].Rows[i]["yad"].ToString(), "");


                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 2);
                    // As in send_idcasttmp, both client ids are read locally again for every row,
                    // here through clientid above and through this call.
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@id", id);
                    cmd2.Parameters.AddWithValue("@cod", cod);
                    cmd2.Parameters.AddWithValue("@numb", numb);
                    cmd2.Parameters.AddWithValue("@idcast", idcast);
                    cmd2.Parameters.AddWithValue("@price", price);
                    cmd2.Parameters.AddWithValue("@box", box);
                    cmd2.Parameters.AddWithValue("@pric", pric);
                    cmd2.Parameters.AddWithValue("@numfacto", numfacto);
                    cmd2.Parameters.AddWithValue("@dat", dat);
                    cmd2.Parameters.AddWithValue("@idtot", idtot);
                    cmd2.Parameters.AddWithValue("@stut", stut);
                    cmd2.Parameters.AddWithValue("@mainid", mainid);
                    cmd2.Parameters.AddWithValue("@idanbar", idanbar);
                    cmd2.Parameters.AddWithValue("@ptk", ptk);
                    cmd2.Parameters.AddWithValue("@tp", tp);
                    cmd2.Parameters.AddWithValue("@wi", wi);
                    cmd2.Parameters.AddWithValue("@per_ma", per_ma);
                    cmd2.Parameters.AddWithValue("@per_av", per_av);
                    cmd2.Parameters.AddWithValue("@ver", ver);
                    cmd2.Parameters.AddWithValue("@id_client", clientid);
                    cmd2.Parameters.AddWithValue("@yad", yad);

                    cmd2.ExecuteNonQuery();

                    if (i + 1 == go_ferest)
                    {
                        lk_r.Text = (i + 1).ToString();
                        lk_r.Refresh();
                        go_ferest++;
                    }

                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "2");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "2");
                
            }
            finally
            {
                cn2.Close();
                cn1.Close();
            }
            return state;
        }
        public bool send_pay(Label ld_c, Label ld_r)
        {
            bool state = true;
            int go_ferest = 1;
            DataSet ds = new DataSet();
            SqlConnection cn1 = new SqlConnection(mainclass.ConString);
            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn1;
            cmd2.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 3);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "3");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "3");
                
            }

            try
            {
                cn2.Open();
                ld_c.Text = ds.Tables[0].Rows.Count.ToString();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // No field is checked before the write. The first field that fails to convert
                    // ends the whole upload through the catch, and ld_r then shows how many rows
                    // were written before it.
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
                    string t_time = mainclass.Nz(ds.Tables[0].Rows[i]["t_time"].ToString(), "");
                    string sh_kart = mainclass.Nz(ds.Tables[0].Rows[i]["sh_kart"].ToString(), "");

                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 3);
                    cmd2.Parameters.AddWithValue("@id", id);
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@sharh", sharh);
                    cmd2.Parameters.AddWithValue("@mab", mab);
                    cmd2.Parameters.AddWithValue("@typ", typ);
                    cmd2.Parameters.AddWithValue("@id_idcasttmp", id_idcasttmp);
                    cmd2.Parameters.AddWithValue("@idbank", idbank);
                    cmd2.Parameters.AddWithValue("@idbon", idbon);
                    cmd2.Parameters.AddWithValue("@fishno", fishno);
                    cmd2.Parameters.AddWithValue("@barcodbon", barcodbon);
                    cmd2.Parameters.AddWithValue("@id_tbl_bon", id_tbl_bon);
                    cmd2.Parameters.AddWithValue("@t_time", t_time);
                    cmd2.Parameters.AddWithValue("@sh_kart", sh_kart);

                    cmd2.ExecuteNonQuery();
                    if (i + 1 == go_ferest)
                    {
                        ld_r.Text = (i + 1).ToString();
                        ld_r.Refresh();
                        go_ferest++;
                    }

                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "3");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "3");
                
            }
            finally
            {
                cn1.Close();
                cn2.Close();
            }
            return state;
        }
        public bool send_payout_fish(Label ldk_c, Label ldk_r)
        {
            bool state = true;
            int go_ferest = 1;
            DataSet ds = new DataSet();
            SqlConnection cn1 = new SqlConnection(mainclass.ConString);
            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn1;
            cmd2.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 4);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "4");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "4");
            }

            try
            {
                cn2.Open();
                ldk_c.Text = ds.Tables[0].Rows.Count.ToString();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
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
                    // dat is converted straight from ToString. A null gives an empty string, which
                    // Convert.ToDateTime rejects, and the upload ends at this row.
                    DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                    string yad = mainclass.Nz(ds.Tables[0].Rows[i]["yad"].ToString(), "");

                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 4);
                    cmd2.Parameters.AddWithValue("@id", id);
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@sharh", sharh);
                    cmd2.Parameters.AddWithValue("@mab", mab);
                    cmd2.Parameters.AddWithValue("@typ", typ);
                    cmd2.Parameters.AddWithValue("@idcast", idcast);
                    cmd2.Parameters.AddWithValue("@idbank", idbank);
                    cmd2.Parameters.AddWithValue("@idsandogh", idsandogh);
                    cmd2.Parameters.AddWithValue("@idbon", idbon);
                    cmd2.Parameters.AddWithValue("@barcodbon", barcodbon);
                    cmd2.Parameters.AddWithValue("@id_tbl_bon", id_tbl_bon);
                    cmd2.Parameters.AddWithValue("@t_time", t_time);
                    cmd2.Parameters.AddWithValue("@sh_kart", sh_kart);
                    cmd2.Parameters.AddWithValue("@userid", userid);
                    cmd2.Parameters.AddWithValue("@idpc", idpc);
                    cmd2.Parameters.AddWithValue("@stut", stut);
                    cmd2.Parameters.AddWithValue("@ver", ver);
                    cmd2.Parameters.AddWithValue("@dat", dat);
                    cmd2.Parameters.AddWithValue("@yad", yad);
                   
                    cmd2.ExecuteNonQuery();
                    if (i + 1 == go_ferest)
                    {
                        ldk_r.Text = (i + 1).ToString();
                        ldk_r.Refresh();
                        go_ferest++;
                    }

                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "4");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "4");
                
            }
            finally
            {
                cn1.Close();
                cn2.Close();
            }
            return state;
        }

        public bool send_close_sandogh_tmp()
        {
            bool state = true;
            DataSet ds = new DataSet();
            SqlConnection cn1 = new SqlConnection(mainclass.ConString);
            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn1;
            cmd2.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cmd.Parameters.AddWithValue("@st", 5);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cn1.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "5");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "5");
                
            }


            try
            {
                cn2.Open();

                // If the local read failed, ds has no table. Tables[0] throws here, and state is
                // already false.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));

                    DateTime dat = Convert.ToDateTime(mainclass.Nz(ds.Tables[0].Rows[i]["dat"].ToString(), System.DateTime.Now.Date.ToString()));
                    DateTime dat_sanad = Convert.ToDateTime(mainclass.Nz(ds.Tables[0].Rows[i]["dat_sanad"].ToString(), System.DateTime.Now.Date.ToString()));
                    int idpc = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idpc"].ToString(), "0"));
                    int iduser = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["iduser"].ToString(), "0"));
                    int id_client = get_id_client();
                    int max_globalid = 0;
                    max_globalid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["max_globalid"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    DateTime time = Convert.ToDateTime(mainclass.Nz(ds.Tables[0].Rows[i]["time"].ToString(), System.DateTime.Now.TimeOfDay.ToString()));
                    int id_sandogh = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_sandogh"].ToString(), "0"));
                    int stut = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["stut"].ToString(), "0"));
                    

                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 5);
                    cmd2.Parameters.AddWithValue("@id", id);
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@dat", dat);
                    cmd2.Parameters.AddWithValue("@dat_sanad", dat_sanad);
                    cmd2.Parameters.AddWithValue("@idpc", idpc);
                    cmd2.Parameters.AddWithValue("@iduser", iduser);
                    cmd2.Parameters.AddWithValue("@id_client", id_client);
                    cmd2.Parameters.AddWithValue("@max_globalid", max_globalid);
                    cmd2.Parameters.AddWithValue("@idcast", idcast);
                    cmd2.Parameters.AddWithValue("@time", time);
                    cmd2.Parameters.AddWithValue("@id_sandogh", id_sandogh);
                    cmd2.Parameters.AddWithValue("@stut", stut);
                    
                    cmd2.ExecuteNonQuery();
                    // DoEvents runs between the server write and the local mark, so queued
                    // messages can run while a row is written but not yet marked.
                    Application.DoEvents();
                    // The mark follows the server write so that only rows the server accepted are
                    // marked. update_close_sandogh only logs its own errors.
                    update_close_sandogh(id);
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "5");
                
            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "5");
                
            }
            finally
            {
                cn1.Close();
                cn2.Close();
            }
            return state;
        }

        public int get_idcast_client()
        {
            int idcast_client = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 6);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                // Only the first row is read, and any further rows are ignored.
                idcast_client = Convert.ToInt32(ds.Tables[0].Rows[0]["idcast_client"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "6");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "6");
            }
            finally
            {
                cn2.Close();
            }
            return idcast_client;
        }

        public int get_id_client()
        {
            int idcast_client = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 19);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                idcast_client = Convert.ToInt32(ds.Tables[0].Rows[0]["id_client"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "19");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "19");
            }
            finally
            {
                cn2.Close();
            }
            return idcast_client;
        }

        /// <summary>
        /// Runs web_run_sp_server on the server for this id_client. Errors are only logged and
        /// nothing is returned, so callers carry on either way.
        /// </summary>
        public void run_ctrlf6_on_server()
        {
            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "web_run_sp_server";
            try
            {
                cn2.Open();
                // The id_client lookup happens after cn2 opens, on a separate local connection. If
                // it fails, 0 is sent.
                cmd.Parameters.AddWithValue("@id_client", get_id_client());
                cmd.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "web_run_sp_server", ex.Message, "");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "web_run_sp_server", ex.Message, "");

            }
            finally
            {
                cn2.Close();
            }
        }



        public void wb_numtmp()
        {

           
        }
        
        public void update_close_sandogh(int id)
        {
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd.Parameters.AddWithValue("@st", 21);
            cmd.Parameters.AddWithValue("@id", id);

            try
            {
                cn2.Open();
                cmd.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "21");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "21");

            }
            finally
            {
                cn2.Close();
            }
        }


        public bool chk_sabt_last_close()
        {
            bool res = false;
            // cn starts at 0 and changes only on a successful scalar read, so every failure path
            // leaves it at 0 and ends with the method returning true.
            int cn = 0;
            

            DataSet ds = new DataSet();

            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());

            SqlCommand cmd2 = new SqlCommand();
            cmd2.Connection = cn2;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.CommandTimeout = 15000;
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cn2.Open();
                cmd2.Parameters.AddWithValue("@st", 21);
                cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
               
                // The cast needs ExecuteScalar to return a boxed int. Any other type, or null when
                // no row comes back, throws into the catches below.
                cn = (int)cmd2.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "21");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "21");

            }
            finally
            {
                cn2.Close();
            }


            if (cn == 0)
            {
                res = true;
            }
            return res;
        }

        public int get_sync_prc_flag()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_prc"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public int get_sync_tafseal_flag()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_tafseal"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public int get_sync_idcasttmp_flag()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_idcasttmp"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public int get_sync_user_flag()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_user"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public int get_sync_lasttot_flag()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["sync_lasttot"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public int get_timer_sync_prc_tafseal_user_secend()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["timer_sync_prc_tafseal_user_secend"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public int get_zarib_timer_prc_to_idcasttmp()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["zarib_timer_prc_to_idcasttmp"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        /// <summary>
        /// A value of 1 makes run_sync_prc_tafsseal_user_lasttot push the close rows before
        /// downloading. A read failure gives 0 and skips that step.
        /// </summary>
        public int get_is_client()
        {
            int result = 0;
            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 18);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                result = Convert.ToInt32(ds.Tables[0].Rows[0]["is_client"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "18");
            }
            finally
            {
                cn2.Close();
            }
            return result;
        }

        public bool send_prctmp2_one_fish(int fishno)
        {
            bool state = true;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn2;
            cmd2.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 23);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmd.Parameters.AddWithValue("@fishno", fishno);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                // Here a failed read clears state at once, unlike send_prctmp2. The second try
                // then fails on the empty DataSet and logs again.
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "23");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "23");

            }

            try
            {
                cn1.Open();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    int cod = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["cod"].ToString(), "0"));
                    decimal numb = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numb"].ToString(), "0"));
                    int idcast = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idcast"].ToString(), "0"));
                    decimal price = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["price"].ToString(), "0"));
                    int box = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["box"].ToString(), "0"));
                    decimal pric = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["pric"].ToString(), "0"));
                    decimal numfacto = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["numfacto"].ToString(), "0"));
                    // A null dat throws here and ends this fish's remaining rows.
                    // send_partial_idcasttmp then sees false and leaves the parent row unmarked.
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
                    int clientid = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_client"].ToString(), "0"));
                    string yad = mainclass.Nz(ds.Tables[0].Rows[i]["yad"].ToString(), "");



                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 2);
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@id", id);
                    cmd2.Parameters.AddWithValue("@cod", cod);
                    cmd2.Parameters.AddWithValue("@numb", numb);
                    cmd2.Parameters.AddWithValue("@idcast", idcast);
                    cmd2.Parameters.AddWithValue("@price", price);
                    cmd2.Parameters.AddWithValue("@box", box);
                    cmd2.Parameters.AddWithValue("@pric", pric);
                    cmd2.Parameters.AddWithValue("@numfacto", numfacto);
                    cmd2.Parameters.AddWithValue("@dat", dat);
                    cmd2.Parameters.AddWithValue("@idtot", idtot);
                    cmd2.Parameters.AddWithValue("@stut", stut);
                    cmd2.Parameters.AddWithValue("@mainid", mainid);
                    cmd2.Parameters.AddWithValue("@idanbar", idanbar);
                    cmd2.Parameters.AddWithValue("@ptk", ptk);
                    cmd2.Parameters.AddWithValue("@tp", tp);
                    cmd2.Parameters.AddWithValue("@wi", wi);
                    cmd2.Parameters.AddWithValue("@per_ma", per_ma);
                    cmd2.Parameters.AddWithValue("@per_av", per_av);
                    cmd2.Parameters.AddWithValue("@ver", ver);
                    cmd2.Parameters.AddWithValue("@id_client", clientid);
                    cmd2.Parameters.AddWithValue("@yad", yad);

                    cmd2.ExecuteNonQuery();

                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "2");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "2");

            }
            finally
            {
                cn2.Close();
                cn1.Close();
            }
            return state;
        }
        public bool del_prctmp2_one_fish(int idtot, int idcast)
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            cmd.Parameters.AddWithValue("@st", 23);
            cmd.Parameters.AddWithValue("@idtot", idtot);
            cmd.Parameters.AddWithValue("idcast", idcast);
            try
            {
                cn1.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "23");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "23");

            }
            finally
            {
                cn1.Close();
            }
            return state;
        }
        public bool del_pay_one_fish(int fishno)
        {
            bool state = true;
            SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn1;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "get_data_from_web";
            cmd.Parameters.AddWithValue("@st", 24);
            cmd.Parameters.AddWithValue("@fishno", fishno);
            try
            {
                cn1.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "24");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "24");

            }
            finally
            {
                cn1.Close();
            }
            return state;
        }

        public bool send_pay_one_fish(int fishno)
        {
            bool state = true;
            DataSet ds = new DataSet();
            SqlConnection cn1 = new SqlConnection(mainclass.ConString);
            SqlConnection cn2 = new SqlConnection(mainclass.constringserver());
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn1;
            cmd2.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd2.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            cmd2.CommandText = "get_data_from_web";

            try
            {
                cn1.Open();
                cmd.Parameters.AddWithValue("@st", 24);
                cmd.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                cmd.Parameters.AddWithValue("@fishno", fishno);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "24");
            }
            catch (Exception ex)
            {
                
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "24");
            }

            try
            {
                cn2.Open();
                
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int id = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id"].ToString(), "0"));
                    string sharh = mainclass.Nz(ds.Tables[0].Rows[i]["sharh"].ToString(), "");
                    decimal mab = Convert.ToDecimal(mainclass.Nz(ds.Tables[0].Rows[i]["mab"].ToString(), "0"));
                    int typ = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["typ"].ToString(), "0"));
                    int id_idcasttmp = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_idcasttmp"].ToString(), "0"));
                    int idbank = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbank"].ToString(), "0"));
                    int idbon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["idbon"].ToString(), "0"));
                    // fishno is overwritten with each row's own value before it is sent.
                    fishno = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["fishno"].ToString(), "0"));
                    string barcodbon = mainclass.Nz(ds.Tables[0].Rows[i]["barcodbon"].ToString(), "");
                    int id_tbl_bon = Convert.ToInt32(mainclass.Nz(ds.Tables[0].Rows[i]["id_tbl_bon"].ToString(), "0"));
                    string t_time = mainclass.Nz(ds.Tables[0].Rows[i]["t_time"].ToString(), "");
                    string sh_kart = mainclass.Nz(ds.Tables[0].Rows[i]["sh_kart"].ToString(), "");


                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("@st", 3);
                    cmd2.Parameters.AddWithValue("@id", id);
                    cmd2.Parameters.AddWithValue("@idcast_client", get_idcast_client());
                    cmd2.Parameters.AddWithValue("@sharh", sharh);
                    cmd2.Parameters.AddWithValue("@mab", mab);
                    cmd2.Parameters.AddWithValue("@typ", typ);
                    cmd2.Parameters.AddWithValue("@id_idcasttmp", id_idcasttmp);
                    cmd2.Parameters.AddWithValue("@idbank", idbank);
                    cmd2.Parameters.AddWithValue("@idbon", idbon);
                    cmd2.Parameters.AddWithValue("@fishno", fishno);
                    cmd2.Parameters.AddWithValue("@barcodbon", barcodbon);
                    cmd2.Parameters.AddWithValue("@id_tbl_bon", id_tbl_bon);
                    cmd2.Parameters.AddWithValue("@t_time", t_time);
                    cmd2.Parameters.AddWithValue("@sh_kart", sh_kart);

                    cmd2.ExecuteNonQuery();

                    Application.DoEvents();
                }
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "3");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "3");

            }
            finally
            {
                cn1.Close();
                cn2.Close();
            }

            return state;
        }
        public bool update_ver_idcasttmp_one_fish(int id)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cmd.Parameters.AddWithValue("@st", 25);
                cmd.Parameters.AddWithValue("@id", id);
                cn2.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "25");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "25");

            }
            finally
            {
                cn2.Close();
            }

            return state;
        }
        public int get_max_ver_prc()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_prc"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }
        public int get_max_ver_tafseal()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_tafseal"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }
        public int get_max_ver_kalagroup()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_kalagroup"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }
        public int get_max_ver_kalagroup2()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_kalagroup2"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }
        public int get_max_ver_user()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_user"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }
        public int get_max_ver_unit()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_unit"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }
        public int get_max_ver_lasttot()
        {
            int res = 0;

            DataSet ds = new DataSet();
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";
            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 26);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                res = Convert.ToInt32(ds.Tables[0].Rows[0]["ver_lasttot"].ToString());
            }
            catch (SqlException ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            catch (Exception ex)
            {
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "26");

            }
            finally
            {
                cn2.Close();
            }
            return res;
        }

        public bool update_max_ver_prc(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 27);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "27");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "27");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        public bool update_max_ver_tafseal(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 28);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "28");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "28");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        public bool update_max_ver_kalagroup(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 29);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "29");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "29");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        public bool update_max_ver_kalagroup2(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 30);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "30");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "30");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        public bool update_max_ver_user(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 31);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "31");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "31");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        public bool update_max_ver_unit(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 32);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "32");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "32");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }
        public bool update_max_ver_lasttot(int ver)
        {
            bool state = true;
            SqlConnection cn2 = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn2;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 15000;
            cmd.CommandText = "send_data_on_web";

            try
            {
                cn2.Open();
                cmd.Parameters.AddWithValue("@st", 35);
                cmd.Parameters.AddWithValue("@ver", ver);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "35");

            }
            catch (Exception ex)
            {
                state = false;
                run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "35");

            }
            finally
            {
                cn2.Close();
            }
            return state;
        }


        public bool get_lasttot()
        {
            // As in get_tafseal, a pass that sets mon_flag always breaks, so the value never needs
            // resetting.
            int mon_flag = 0;
            bool state;
            int count;
            do
            {
                state = true;
                count = 0;
                int ver = 0;
                ver = get_max_ver_lasttot();


                SqlConnection cn1 = new SqlConnection(mainclass.constringserver());
                SqlConnection cn2 = new SqlConnection(mainclass.ConString);
                DataSet ds = new DataSet();

                SqlCommand cmd2 = new SqlCommand();
                cmd2.Connection = cn1;
                cmd2.CommandType = CommandType.StoredProcedure;
                cmd2.CommandText = "get_data_from_web";
                cmd2.Parameters.AddWithValue("@st", 25);
                cmd2.CommandTimeout = 15000;
                
                try
                {
                    cmd2.Parameters.AddWithValue("@id", ver);
                    cn1.Open();
                    SqlDataAdapter da = new SqlDataAdapter(cmd2);
                    da.Fill(ds);
                    // count stays 0 when the fetch fails, so a failed fetch never starts another
                    // pass.
                    count = ds.Tables[0].Rows.Count;
                }
                catch (SqlException ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "25");
                    
                }
                catch (Exception ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "get_data_from_web", ex.Message, "25");
                    
                }
                finally
                {
                    cn1.Close();
                }

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn2;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "send_data_on_web";

                try
                {
                    cn2.Open();
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // For this set the row id is the cursor. ver is reused to hold the id,
                        // which goes out as @id below and becomes the value saved after the batch.
                        // The next call sends it to the server as @id in place of a version.
                        ver = Convert.ToInt32(ds.Tables[0].Rows[i]["id"].ToString());
                        int idcast = Convert.ToInt32(ds.Tables[0].Rows[i]["idcast"].ToString());
                        decimal mand = Convert.ToDecimal(ds.Tables[0].Rows[i]["mand"].ToString());
                        string tsh = ds.Tables[0].Rows[i]["tsh"].ToString();
                        // dat and dat_tasvie are converted with no default. A null ends the batch
                        // through the catch, sets mon_flag, and so blocks the save.
                        DateTime dat = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat"].ToString());
                        string sum1 = ds.Tables[0].Rows[i]["sum1"].ToString();
                        string sum2 = ds.Tables[0].Rows[i]["sum2"].ToString();
                        string sum3 = ds.Tables[0].Rows[i]["sum3"].ToString();
                        string sum4 = ds.Tables[0].Rows[i]["sum4"].ToString();
                        DateTime dat_tasvie = Convert.ToDateTime(ds.Tables[0].Rows[i]["dat_tasvie"].ToString());
                        int trans = Convert.ToInt32(ds.Tables[0].Rows[i]["trans"].ToString());

                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@st", 33);
                        cmd.Parameters.AddWithValue("@id", ver);
                        cmd.Parameters.AddWithValue("idcast", idcast);
                        cmd.Parameters.AddWithValue("mand", mand);
                        cmd.Parameters.AddWithValue("tsh", tsh);
                        // Only the date part is passed. The time of day read from the server row
                        // is dropped, and dat_tasvie below is cut the same way.
                        cmd.Parameters.AddWithValue("dat", dat.Date);
                        cmd.Parameters.AddWithValue("sum1", sum1);
                        cmd.Parameters.AddWithValue("sum2", sum2);
                        cmd.Parameters.AddWithValue("sum3", sum3);
                        cmd.Parameters.AddWithValue("sum4", sum4);
                        cmd.Parameters.AddWithValue("dat_tasvie", dat_tasvie.Date);
                        cmd.Parameters.AddWithValue("trans", trans);
                        cmd.ExecuteNonQuery();
                        // No row is marked on the server here, unlike get_tafseal. Only the saved
                        // id tracks how far the download has got.
                        Application.DoEvents();
                    }
                }
                catch (SqlException ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "33");
                    
                }
                catch (Exception ex)
                {
                    mon_flag = 1;
                    state = false;
                    run_sp.set_exception_log("sync_with_server", "send_data_on_web", ex.Message, "33");
                    
                }
                finally
                {
                    cn2.Close();
                }


                // mon_flag is tested first. When the fetch failed, ds has no table, and the &&
                // keeps Tables[0] from being read here, outside any try.
                if (mon_flag == 0 && Convert.ToInt32(ds.Tables[0].Rows.Count) > 0)
                {
                    update_max_ver_lasttot(ver);
                }
                // A clean pass of exactly 100 rows runs again from the id just saved. 100 and then
                // 30 rows take two passes, and a failed pass stops even if it fetched 100.
                if (mon_flag == 0)
                {
                    if (count == 100)
                    {
                        continue;
                    }
                }
                break;
            } while (true);
            // state reflects only the final pass, because it is reset at the top of each one.
            return state;
        }
    }
}
