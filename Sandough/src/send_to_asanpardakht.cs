/*
 * Sends a payment for the amount and receipt number to an Asan Pardakht PC-POS terminal over LAN
 * on port 17000. sink 0 starts an asynchronous payment and returns true at once. sink 1 blocks
 * with a waiting form on screen and maps the terminal's error code to true or false. Any other
 * sink value sends nothing and returns true. Exceptions are shown, passed to
 * run_sp.set_exception_log and returned as false.
 */
using System;
using System.Windows.Forms;
using PosInterface;

namespace Sandough
{
    class send_to_asanpardakht
    {

        public static bool send(string ip, string fish_no, string mab,string serial,string pno,int sink)//0 async 1 sync
        {
            bool res = true;
            try
            {

                 res =true;
                if (sink == 0)//async
                {
                    PCPos posAPDynamic = new PCPos();

                    posAPDynamic.InitLAN(ip, 17000);

                    Asan_Pardakht Asan = new Asan_Pardakht();

                    // The Asan_Pardakht instance is handed to the asynchronous call as its last
                    // argument. The payment's outcome is not known when this method returns.
                    posAPDynamic.DoASyncPayment(mab, "yyy", fish_no.ToString(), DateTime.Now, Asan);


                }
                if (sink == 1)//sync
                {
                    PCPos posAPDynamic = new PCPos();

                    posAPDynamic.InitLAN(ip, 17000);
                    posAPDynamic.TimeOutPerTransaction = 15000;
                    // The waiting form is shown before the blocking DoSyncPayment call and closed
                    // once that call returns.
                    what_for_pos_respone f = new what_for_pos_respone();
                    f.Show();

                    PaymentResult prs = posAPDynamic.DoSyncPayment(mab, "yyy", fish_no, DateTime.Now);
                    f.Close();
                    f.Dispose();
                    // Only error code 0 counts as success. Codes 51, -1, 55 and 909 each show
                    // their own message, and any other code shows the terminal's ErrorMsg.
                    switch (prs.ErrorCode)
                    {
                        case 0:
                            res = true;
                            break;
                        case 51:
                            MessageBox.Show("موجودی کافی نیست", "صبا");
                            res = false;
                            break;
                        case -1:
                            MessageBox.Show("عدم امکان ارتباط با اینتر نت", "صبا");
                            res = false;
                            break;
                        case 55:
                            MessageBox.Show("رمز اشتباه است", "صبا");
                            res = false;
                            break;
                        case 909:
                            MessageBox.Show("تراکنش کنسل شد", "صبا");
                            res = false;
                            break;
                        default:
                            MessageBox.Show(prs.ErrorMsg.ToString());
                            res = false;
                            break;


                    }
                    return res;

                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                 run_sp.set_exception_log("send_rto_asanpardakht", "no_sp,timer1_Tick()", ex.Message, "");
                res = false;
            }
            return res;
        }
    }
}
