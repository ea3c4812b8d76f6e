/*
 * Sends a sale amount to a card terminal chosen from the pc_pos table. send loads one terminal
 * row, scales and rounds the amount with that row's settings, then hands it to the driver class
 * selected by the row's id_dll. For several drivers the row's baud column also picks the link: "0"
 * means network and any other value means serial. Each driver returns a bool that becomes the
 * result, and some drivers also show a help message when they fail. If the pc_pos lookup returns
 * no row, the call shows a message and returns false before any driver is called.
 */
using System;
using System.Linq;
using System.Data;

namespace Sandough
{
    class send_to_pos
    {
        public send_to_pos()
        { 
        }
        /// <summary>
        /// ارسال اطلاعات به دستگاه کارتخوان
        /// </summary>
        /// <param name="mab">مبلغ ارسالی به دستگاه</param>
        /// <param name="fishno">شماره رکورد</param>
        /// <param name="id_bank">کد بانک مربوطه</param>
        /// <param name="clear_lst">در صورت مقدار یک صد خالی می شود</param>
        /// <param name="pos_no">شماره دستگاه کارتخوان در صورت انتخاب دستگاه فوق</param>
        /// <returns></returns>
        public static bool send(decimal mab, string fishno, int id_bank, int clear_lst, int pos_no, string acceptor, int multipay)
        {
            string sql;
            bool bol;
            // When id_bank is 0 the terminal marked def=1 is used; for any other id_bank the row
            // is looked up by pos_no, so id_bank only decides which query runs. Only the first
            // returned row is read below.
            if (id_bank == 0)
                sql = "Select * from pc_pos where def=1";
            else
                sql = "Select * from pc_pos where pos_no =" + pos_no.ToString();
            DataSet ds = mainclass.selsql(sql);
            if (ds.Tables[0].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("اطلاعاتی برای این بانک وجود ندارد", "صبا");
                return false;
            }
            if (clear_lst == 1)
            {
                decimal fish_no;
                // With clear_lst equal to 1, fishno is parsed with the invariant culture and, if
                // it is a number, the matching pay rows are queried; text that does not parse
                // skips the query.
                if (decimal.TryParse(fishno, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out fish_no))
                {
                    sql = "Select * from pay where fishno=" + fish_no.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    DataSet dss = mainclass.selsql(sql);
                }
            }
            // Each setting is read from the first row as text and then converted, so a null or
            // non-numeric id_dll, com_port, zarib, ro_pol, sink or id_bank throws here.
            int id_dll = Convert.ToInt32(ds.Tables[0].Rows[0]["id_dll"].ToString());
            string ip = ds.Tables[0].Rows[0]["ip"].ToString();
            int com_port = Convert.ToInt32(ds.Tables[0].Rows[0]["com_port"].ToString());
            decimal zarib = Convert.ToDecimal(ds.Tables[0].Rows[0]["zarib"].ToString());
            decimal ro_mab = Convert.ToDecimal(ds.Tables[0].Rows[0]["ro_pol"].ToString());
            decimal mabl = mab;
            int sink = Convert.ToInt32(ds.Tables[0].Rows[0]["sink"].ToString());
            int id_bank1 = Convert.ToInt32(ds.Tables[0].Rows[0]["id_bank"].ToString());
            string baud = ds.Tables[0].Rows[0]["baud"].ToString();
            string serial = ds.Tables[0].Rows[0]["serial"].ToString();
            string pno = ds.Tables[0].Rows[0]["pno"].ToString();
            // A zero in either column turns that step off. Example: mab 12345 with zarib 10 gives
            // 123450, and ro_pol 1000 then gives Math.Floor(123.45) * 1000 = 123000, so the amount
            // always rounds down to a multiple of the step.
            if (zarib != 0)
                mabl = (mabl * zarib);
            if (ro_mab != 0)
                mabl = Math.Floor(mabl / ro_mab) * ro_mab;
            // Starts as false, so an id_dll that matches no branch returns false.
            bol = false;
            // Drivers 2 and 14 use the same class; 14 fixes the network port at 1024 and removes
            // commas from the amount text, while 2 passes com_port and the text as it is.
            if (id_dll == 2)
                bol = Sandough.send_to_malat_dont_net3.send(ip, com_port, mabl.ToString(), baud, serial, pno,sink);
            if (id_dll == 5)
                bol = Sandough.send_to_asanpardakht.send(ip, fishno, mabl.ToString(),serial, pno, sink);
            if (id_dll == 1)
                bol = Sandough.send_to_saman.send(com_port, mabl,serial,pno,sink);
            // The Sedad driver always gets network port 8888, and lan is true only when baud is
            // "0".
            if (id_dll == 3)
            {
                bool lan = false;
                if (baud == "0")
                    lan = true;
                bol = Sandough.send_to_sedad.send_new(ip, 8888, mabl.ToString(), lan, com_port,serial,pno,sink);
            }
            // Here baud "0" gives device type 0 and anything else gives 1, and the raw baud text
            // is passed as well.
            if (id_dll == 10)
            {
                int devic;
                if (baud=="0")
                    devic = 0;
                else
                    devic = 1;
                bol = Sandough.send_fanava.send(baud,com_port, mabl.ToString(), devic,serial,pno,sink);
            }
            if (id_dll == 11)
            {
                string typ;
                if (baud == "0")
                    typ = "net";
                else
                    typ = "com";
                bol = Sandough.send_saman_new_ssp1126.send(typ, com_port, ip, mabl, baud, serial, pno,sink,"");
            }
            // This branch returns the driver's result directly, so nothing after it runs for
            // id_dll 15.
            if (id_dll == 15)
            {
                string typ;
                if (baud == "0")
                    typ = "lan";
                else
                    typ = "com";
                return Sandough.send_to_saman_protocol2.send(typ,com_port,ip,mabl,baud,serial,pno,sink);
            }
            // The mapping is reversed compared with the other branches: baud "0" gives type 1,
            // otherwise type 0.
            if (id_dll == 8)
            {
                int typ;
                if (baud == "0")
                    typ = 1;
                else
                    typ = 0;
                bol = Sandough.mabna_kart.send(typ,ip, mabl, com_port,serial,pno,sink);
            }
            if (id_dll == 4)
            {
                bol = Sandough.send_to_parsian.send(mabl, id_bank1, com_port, serial, pno, sink);
            }
            // baud "0" gives false here, any other value gives true; the acceptor argument is
            // passed unchanged and com_port is sent as text.
            if (id_dll == 6)
            {
                bool typ = false;
                if (baud == "0")
                    typ = false;
                else
                    typ = true;
                string ac = "";
                ac = acceptor;
                bol = Sandough.send_to_iran_kish.send(typ,serial, ac,pno,com_port.ToString(),ip,mabl.ToString(),sink);
            }
            if (id_dll == 12)
            {
                bol = Sandough.send_pardakht_novin.send(mabl.ToString().Replace(",",""),ip,com_port.ToString(),baud,sink);
            }
            if (id_dll == 13)
            {
                // When multipay is 0, a single payment goes to port 1362 with a "com" name built
                // from com_port. Any other value uses send_multi, which takes neither sink nor the
                // port name. On failure a message about port 1362 is shown, and bol, still false,
                // is returned at the end.
                if (multipay == 0)
                {
                    string coort = "com" + com_port.ToString();
                    bol = Sandough.send_to_parsian_new.send(ip, 1362, mabl.ToString().Replace(",", ""), baud, serial, pno, sink, coort);
                }
                else
                {
                    bol = Sandough.send_to_parsian_new.send_multi(ip, 1362, mabl.ToString().Replace(",", ""), baud, serial, pno);
                }
                if (!bol)
                {
                    System.Windows.Forms.MessageBox.Show(@"کاربر گرامی نرمافزار صبا از پورت 1362 جهت ارسال اطلاعات به دستگاه پارسیان در حالت شبکه استفاده می کند
قبل از بررسی سایر موارد ابتدا این موضوع ر در دستگاه بررسی کنید","صبا",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information,System.Windows.Forms.MessageBoxDefaultButton.Button1,System.Windows.Forms.MessageBoxOptions.RightAlign);
                }
            }

            if (id_dll == 14)
            {
                bol = Sandough.send_to_malat_dont_net3.send(ip, 1024, mabl.ToString().Replace(",",""), baud, serial, pno, sink);
            }
            if (id_dll == 15)
            {
                if (multipay == 0)
                {
                    string coort = "com" + com_port.ToString();
                    bol = Sandough.send_to_parsian_new.send(ip, 1362, mabl.ToString().Replace(",", ""), baud, serial, pno, sink, coort);
                }
                else
                {
                    bol = Sandough.send_to_parsian_new.send_multi(ip, 1362, mabl.ToString().Replace(",", ""), baud, serial, pno);
                }
                if (!bol)
                {
                    System.Windows.Forms.MessageBox.Show(@"کاربر گرامی نرم افزار صبا از پورت 1362 جهت ارسال اطلاعات به دستگاه پارس نوین در حالت شبکه استفاده می کند
قبل از بررسی سایر موارد ابتدا این موضوع ر در دستگاه بررسی کنید","صبا",System.Windows.Forms.MessageBoxButtons.OK,
System.Windows.Forms.MessageBoxIcon.Information,System.Windows.Forms.MessageBoxDefaultButton.Button1,
System.Windows.Forms.MessageBoxOptions.RightAlign);
                    return false;
                }
            }
            if (id_dll == 17)
            {
                // The amount text has its commas removed and is converted back to a decimal. A
                // failure shows a message about port 8020 and returns false at once.
                bol = Sandough.send_to_sadrat.send(com_port, ip, baud.ToString(), Convert.ToDecimal(mabl.ToString().Replace(",", "")));
                if (!bol)
                {
                    System.Windows.Forms.MessageBox.Show(@"کاربر گرامی نرمافزار صبا از پورت 8020 جهت ارسال اطلاعات به دستگاه سپهر در حالت شبکه استفاده می کند
قبل از بررسی سایر موارد ابتدا این موضوع را در دستگاه بررسی کنید", "صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                    return false;
                }
            }
            return bol;
        }
    }
}
