/*
 * Runs a background sync on each timer tick, polls snd's is_comp flag until it completes, then
 * shows a timestamped result on a status label. The timer stays disabled while a cycle runs.
 * zarib_snc counts finished cycles. When it equals _zarib_snc_prc_to_idcasttmp, a second sync
 * (send_partial_idcasttmp) runs with the same start, await and poll steps.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Threading.Tasks;


namespace Sandough
{
    public partial class b1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Cycles finished since the last reset. With _zarib_snc_prc_to_idcasttmp at 3, for
        /// example, the third cycle runs the second sync.
        /// </summary>
        int zarib_snc = 0;
        private async void timer_sync_prc_tafseal_user_Tick(object sender, EventArgs e)
        {
            // Disabled first so the timer cannot start another cycle while this one is still
            // awaiting.
            timer_sync_prc_tafseal_user.Enabled = false;
            // The TimeSpan text begins with hh:mm:ss, so Substring(0, 8) keeps just that part, for
            // example 14:05:09.
            lable_web_stut.Text = "شروع بروز رسانی-- ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
            lable_web_stut.Refresh();

            // Refresh and DoEvents paint the start text before the work begins.
            Application.DoEvents();
            taskrunsync_prc = new Task(new System.Action(snd.run_sync_prc_tafsseal_user_lasttot));

            snd.add_to_t2(" timer_sync_prc_tafseal_user");
           
            taskrunsync_prc.Start();
            // The task ends at the sync's first await, since the sync is async void, so is_comp
            // is awaited too before the check below.
            await Task.WhenAll(taskrunsync_prc);
            while (!snd.is_comp) await Task.Delay(100);
            if (snd.is_comp)
            {
                if (snd.res_all)
                    lable_web_stut.Text = "بروزرسانی کالا و حسابها و کاربرها انجام شد  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
                else
                    lable_web_stut.Text = "مشکل در بروز رسانی کالا و حسابها و کاربرها  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8) + "  مشاهده خطا در اکسپشن لاگ ";

                // An unreachable server replaces the result text set just above.
                if (!snd.server_is_ok)
                {
                    lable_web_stut.Text = "سرور در دسترس نیست  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);

                }
                zarib_snc = zarib_snc + 1;



                if (_zarib_snc_prc_to_idcasttmp == zarib_snc)
                {

                    // When get_is_client returns 0, the handler leaves here and skips the second
                    // sync.
                    if (snd.get_is_client() == 0)
                    {
                        return;

                    }
                    taskrunsync_idcasttmp = new Task(new System.Action(snd.send_partial_idcasttmp));
                    taskrunsync_idcasttmp.Start();
                    await Task.WhenAll(taskrunsync_idcasttmp);
                    while (!snd.is_comp) await Task.Delay(100);
                    snd.add_to_t2("timer_chk_sstate_sync_idcasttmp ");
                    snd.add_to_t2("is_comp ");
                    snd.add_to_t2(snd.is_comp.ToString());
                    timer_sync_prc_tafseal_user.Enabled = true;
                    // A zero flag ends the cycle with the count reset and no second status text.
                    if (snd.get_sync_idcasttmp_flag() == 0)
                    {
                        zarib_snc = 0;
                        return;

                    }

                    if (snd.res_all)
                        lable_web_stut.Text = "بروزرسانی ارسال فیشها انجام شد  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
                    else
                        lable_web_stut.Text = "مشکل در بروز رسانی ارسال فیشها --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8) + "  مشاهده خطا در اکسپشن لاگ ";

                    if (!snd.server_is_ok)
                    {
                        lable_web_stut.Text = "سرور در دسترس نیست  --ساعت" + DateTime.Now.TimeOfDay.ToString().Substring(0, 8);

                    }
                    // The count is reset here so the next cycle counts again from zero.
                    zarib_snc = 0;
                    timer_sync_prc_tafseal_user.Enabled = true;


                    return;

                }
                // Cycles below the threshold only re-enable the timer.
                timer_sync_prc_tafseal_user.Enabled = true;





            }
        }




    }
}
