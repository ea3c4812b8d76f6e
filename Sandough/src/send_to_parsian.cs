using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace Sandough
{
    /// <summary>
    /// Sends an amount to a card reader over a serial port. The SerialPort and its status are kept
    /// per port index, which is the port number minus one, and the same index is passed to the
    /// listener thread.
    /// </summary>
    class send_to_parsian
    {

        #region declare_variables

        /// <summary>
        /// True only while send has the port open. Every failure path
        /// and the end of send set it back to false.
        /// </summary>
        static Dictionary<int, bool> ComStatus = new Dictionary<int, bool>();
        /// <summary>
        /// لیست درگاه های ارتباطی برای
        /// ارسال اطلاعات به کارتخوان
        /// </summary>
        static Dictionary<int, SerialPort> Coms = new Dictionary<int, SerialPort>();
        /// <summary>
        /// Shared monitor between send and checkRcv. The listener waits on it, and send pulses it
        /// only after a successful write, so reading starts after the request has gone out.
        /// </summary>
        static object kk = new object();

        #endregion
        #region read from Com
        /// <summary>
        /// چک کردن اطلاعات دریافت شده از دستگاه
        /// </summary>
        /// <param name="C">شماره درگاه ارتباطی که اطلاعات دریافت می شود</param>
        static void checkRcv(object C)
        {
            // C is the port index (port number minus one) passed to Start, not the port number
            // itself.
            int COM = (int)C;

            //دریافت حداقل 4 بیت بای اول مشخص کننده تعداد بیت های متن دریافت شده است
            byte[] lngth = new byte[4];

            //متن دریافت نتیجه تراکنش به بایت
            byte[] Message = new byte[500];

            // Runs for the life of the process as a background thread. Each pass handles one reply
            // after one pulse, and any exception just ends that pass.
            while (true)
            {
                // A pulse sent while this thread is not waiting is lost; Monitor does not remember
                // it.
                lock (kk)
                    Monitor.Wait(kk);

                lngth = new byte[4];
                Message = new byte[500];

                try
                {
                    Coms[COM].ReceivedBytesThreshold = 4;

                    #region read switch

                    //خواندن تعداد اطلاعات موجود در درگاه ارتباطی
                    int Amount = 0;
                    int Read;
                    do
                    {
                        // Read may return fewer bytes than asked, so it loops until all four
                        // header bytes are in. A read timeout throws and ends the pass.
                        Read = Coms[COM].Read(lngth, Amount, 4 - Amount);
                        Amount += Read;
                    } while (Amount != 4);

                    // The header is the ASCII decimal length of the body, e.g. "0123" gives 123. A
                    // header that is not digits throws and ends the pass.
                    int MessageSize = int.Parse(System.Text.Encoding.ASCII.GetString(lngth));

                    Coms[COM].ReceivedBytesThreshold = MessageSize;

                    Message = new byte[MessageSize];


                    //تا زمانی که دستگاه پاسخی باز نگردانده باشد در حلقه خواهد ماند
                    Amount = 0;
                    do
                    {
                        // Same partial-read loop as for the header, until MessageSize bytes have
                        // arrived.
                        Read = Coms[COM].Read(Message, Amount, MessageSize - Amount);
                        Amount += Read;
                    } while (Amount != MessageSize);

                    //درگاه مورد نظر بسته شده و دوباره باز می شود تا بر روی ارسال بعدی اطلاعاتی باقی نماند
                    Coms[COM].Close();
                    Coms[COM].Open();
                    #endregion
                }
                catch { }
            }
        }
        #endregion



        /// <summary>
        /// ارسال اطلاعات مبلغ به دستگاه پاسند
        /// </summary>
        /// <param name="amount">مبلغ تراکنش</param>
        /// <param name="com_no">شماره درگاه ارتباطی</param>
        /// <returns></returns>
        public static bool send(decimal amount, int id_bank, int com_no, string serial, string pno, int sink)
        {
            // Convert.ToInt32 rounds to nearest with halves to even, e.g. 1250.5 gives 1250 and
            // 1251.5 gives 1252. Amounts outside Int32 throw, and this happens before any try
            // block.
            int payCost = Convert.ToInt32(amount); ;

            Intek.PcPosLibrary.BTLV disAmounts = new Intek.PcPosLibrary.BTLV();
            disAmounts.AddEntry("PR", "0000");
            disAmounts.AddEntry("AM", payCost.ToString());
            disAmounts.AddEntry("CU", "364");
            disAmounts.AddEntry("R1", "");
            disAmounts.AddEntry("R2", "");
            disAmounts.AddEntry("T1", "");
            disAmounts.AddEntry("T2", "");
            disAmounts.AddEntry("SV","");
            disAmounts.AddEntry("SG","");
            disAmounts.AddEntry("AD","");
            disAmounts.AddEntry("PD","1");

           
            #region AdditionalParameter(s)

            if (!String.IsNullOrEmpty(""))
            {
                string strDiscounts = "".Replace("\r\n", "\n");
                string[] DiscountList = strDiscounts.Split('\n');
                foreach (string item in DiscountList)
                {
                    Intek.PcPosLibrary.BTLV discount = new Intek.PcPosLibrary.BTLV();
                    string[] keyValue = item.Split('=');
                    if (keyValue.Length == 2)
                    {
                        discount.AddEntry("AC", keyValue[0]);
                        discount.AddEntry("AM", keyValue[1]);
                        disAmounts.AddEntry("ST", discount.ToString());
                    }
                }
            }

            #endregion

            #region AdditionalValue

            if (!String.IsNullOrEmpty(""))
            {
                string strExtraValues = "".Replace("\r\n", "\n");
                string[] ExtraValueList = strExtraValues.Split('\n');
                foreach (string item in ExtraValueList)
                {
                    Intek.PcPosLibrary.BTLV avalue = new Intek.PcPosLibrary.BTLV();
                    string[] keyValue = item.Split('=');
                    if (keyValue.Length == 2)
                    {
                        avalue.AddEntry("KY", keyValue[0]);
                        avalue.AddEntry("VL", keyValue[1]);
                        disAmounts.AddEntry("AV", avalue.ToString());
                        disAmounts.AddEntry("PV", avalue.ToString());
                    }
                }
            }
            #endregion


            #region create parameter

            //ساخت دستور ارسالی
            string msg = disAmounts.ToString();

            // The whole field list becomes the value of one RQ entry, and the device receives only
            // this outer layer.
            disAmounts = new Intek.PcPosLibrary.BTLV();
            disAmounts.AddEntry("RQ", msg);

            msg = disAmounts.ToString();
            

            #endregion

            int comno = com_no;

            // For example, 3 gives "com3", kept under index 2.
            string port = "com" + comno.ToString().Trim();

            // دستور ارسال و دریافت نتیجه
            byte[] msg1 = System.Text.Encoding.GetEncoding(1256).GetBytes(msg.Length.ToString().PadLeft(4, '0') + msg);

            // The first use of a port number creates its SerialPort at 19200 baud, 8 data bits, no
            // parity and one stop bit, and its one listener thread. Later calls reuse both.
            if (!ComStatus.ContainsKey(comno - 1))
            {
                ComStatus[comno - 1] = false;
                Coms[comno - 1] = new SerialPort(port, 19200, Parity.None, 8, StopBits.One);
                new Thread(new ParameterizedThreadStart(checkRcv))
                               {
                                   IsBackground = true
                               }.Start(comno - 1);
            }

            try
            {
                //اگر درگاه باز نبود آنرا باز می کند
                if (ComStatus[comno - 1] == false)
                {
                    // Each port's listener waits for the PulseAll after the write below.
                    Coms[comno - 1].Open();
                }
                Coms[comno - 1].RtsEnable = false;
                Coms[comno - 1].DtrEnable = false;
                
                ComStatus[comno - 1] = true;
            }
            catch
            {
                MessageBox.Show("امکان باز کردن درگاه ارتباطی شماره  " + comno + " وجود ندارد", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ComStatus[comno - 1] = false;
                Coms[comno - 1].Close();
                return false;

            }
            //درگاه ارتباطی باز شده و می توان دستور ارسال اطلاعات را به درگاه تحویل داد
            try
            {
                msg1 = System.Text.Encoding.GetEncoding(1256).GetBytes(msg.Length.ToString().PadLeft(4, '0') + msg);

                // Clearing both buffers keeps bytes from an earlier exchange from mixing with this
                // request or its reply.
                Coms[comno - 1].DiscardInBuffer();
                Coms[comno - 1].DiscardOutBuffer();
                // Each Read in checkRcv may wait up to 120000 ms (two minutes) while the customer
                // uses the reader.
                Coms[comno - 1].ReadTimeout = 120000;
                Coms[comno - 1].Write(msg1, 0, msg1.Length);
                lock (kk)
                    Monitor.PulseAll(kk);
            }

            //در صورت عدم ارسال اطلاعات به دستگاه پیغام مناسب می گردد
            catch
            {
                MessageBox.Show(" درگاه ارتباطی باز شده است اما امکان ارسال اطلاعات وجود ندارد--شماره درگاه" + comno, "Alert", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Coms[comno - 1].Close();
                ComStatus[comno - 1] = false;
                return false;
            }

            // The port closes right after the write, so true means the request was written, not
            // that the device answered.
            Coms[comno - 1].Close();
            // Records this reader's bank in localmatch as the last bank used.
            string sql = "update localmatch set id_last_bank=" + id_bank.ToString();
            mainclass.runsql(sql);
            // Repeats the close until IsOpen reports false, so the next send opens the port again.
            do
            {
                ComStatus[comno - 1] = false;
                Coms[comno - 1].Close();
            } while (Coms[comno - 1].IsOpen);
            
            return true;
        }
    }
}
