using System;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using Sandough;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;



namespace Sandough
{
	public partial class b1 : Form
	{
		public void addtoprctmp2(decimal numbkala, decimal idkala, decimal price, int flag_box_barcod)
		{

            int idselectprc;
            decimal numb;
            decimal numb2 = 0; 
			decimal tmpprice = 0;
            DataTable dtprc = new DataTable();
            long idfactor = 0;
			int selectsandogh = 0;
			decimal price2 = 0;
			int idmainkala = 0;
			int boxt = 0;
			int mainid = 0;
			int idanbar = 0;
			decimal ptk = 0;
			int idpors = 0;
            double av = 0;
            double ma = 0;
            int newfactor = 1;
            int darsadkhkala = 0;
			string here="";
			DataSet datasand = new DataSet();
			DataTable dt_dtypec = null;
            DateTime date;
			try
			{
                // An idkala of 0 means the product comes from the current row of dg_Allgoods.
                if (idkala == 0)
				    idselectprc = Convert.ToInt32(dg_Allgoods.GetValue("id").ToString());
                else
                    idselectprc = Convert.ToInt32(idkala);
				numb2 = numbkala;
                try
                {
				// If Numbq throws, the error is logged and execution continues with the empty
				// DataTable. Rows[0] below then throws, and the outer catch (block 30) returns
				// without adding anything.
				dtprc = run_sp.Numbq(idselectprc);
				}
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "saba");
                    addtext = " اجراي پروسيجر نامب كيو و انتقال اطلاعات به ديتا تيبل";
                    block = 192;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                }
                numb = Convert.ToDecimal(dtprc.Rows[0]["numb"].ToString());
                // Stock below the requested quantity is accepted only when nag_foroosh is on and
                // the current warehouse is 1. Otherwise the search is reset and the method
                // returns.
                if ((numb < numb2))
                {
                    if (!(globalvariables.nag_foroosh))
                    {
                        MessageBox.Show("تعداد منفي مي شود و امکان منفی شدن موجودی وجود ندارد");
                        // Below 150 items, the pattern matches everything. Otherwise, a narrower
                        // starts-with pattern is used.
                        if ((countprc < Convert.ToDecimal(150)))
                        {
                            srch = "%%";
                        }
                        else
                        {
                            srch = "ا%";
                        }
                        sstr = "";
                        txtSearch.Text = "";
                        return;
                    }
                    if (Convert.ToInt32(txtcureentanbar.Text) != 1)
                    {
                        MessageBox.Show("تعداد منفي مي شود و اين انبار ، انبار مركزي نيست");
                        if ((countprc < Convert.ToDecimal(150)))
                        {
                            srch = "%%";
                        }
                        else
                        {
                            srch = "ا%";
                        }
                        sstr = "";
                        txtSearch.Text = "";
                        return;
                    }
                }
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "بررسي اوليه در اضافه كردن كالا به جدول پرايس تمپ با باركد";
                block = 30;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }

            int pricetype = 1;
            int eshtrak = Convert.ToInt32(tb_eshtrak.Text);

            try
            {
                // If this fails, pricetype stays 1, which selects the "price" column.
                pricetype = run_sp.pricetype(eshtrak);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " اجراي پروسيجر پرایس تایپ اس پی و گرفتن نوع قیمت مشتری";
                block = 11310;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            
            // A scale barcode overrides the customer's price type. Characters 4 to 7 of the search
            // text are the account code and character 3 is the price type. For example, in "xx3"
            // followed by "0123", price type is 3 and code is 123. This block sits outside any
            // try, so text shorter than 7 characters or non-digits there throw out of this method.
            // The flag is cleared before parsing, so a bad barcode does not leave it set.
            if (flag_barcod_khati == 1)
            {
                flag_barcod_khati = 0;
                int eshtc = Convert.ToInt32(txtSearch.Text.Substring(3, 4));
                int price_type =  Convert.ToInt32(txtSearch.Text.Substring(2, 1));
                pricetype = run_sp.get_price_type_scale_acc(eshtc, price_type);
            }

            idmainkala = idselectprc;
			try
			{
                // here names the latest step reached and is appended to the error text in the
                // catch below.
                here = "idtottmp";
				// The invoice id is used only when txt17 is strictly between 1 and numb_sandogh.
				// For example, with numb_sandogh 5, that is txt17 values 2 to 4. Otherwise
				// idfactor is 0.
				if ((Convert.ToInt32(txt17.Text.Trim()) > 1 
					& Convert.ToInt32(txt17.Text.Trim()) < globalvariables.numb_sandogh))
				{
					idfactor = Convert.ToInt64(tb_factor.Text);
				}
				else
				{
					idfactor = 0;
				}
				here = "idtmp";
                idmainkala = idselectprc;
				price2 =  0;
				here = "pric";
				 
			 
                idcast = Convert.ToInt32(txt17.Text);
				here = "idcast";
                 
                // A nonzero flag keeps the caller's price. Otherwise the price column follows
                // pricetype: 1 to 5 map to price and price1 to price4, and any other value maps to
                // price.
                if (flag_box_barcod == 0)
                {
				    price = 0;
				    here = "price";
                     
				     switch (pricetype)
				     {
				     	case  1 : price = Convert.ToDecimal(dtprc.Rows[0]["price"].ToString()); break;
				     	case  2 : price = Convert.ToDecimal(dtprc.Rows[0]["price1"].ToString()); break;
				     	case  3 : price = Convert.ToDecimal(dtprc.Rows[0]["price2"].ToString()); break;
				     	case  4 : price = Convert.ToDecimal(dtprc.Rows[0]["price3"].ToString()); break;
				     	case  5 : price = Convert.ToDecimal(dtprc.Rows[0]["price4"].ToString()); break;
				     	default : price = Convert.ToDecimal(dtprc.Rows[0]["price"].ToString()); break;
				     }
                }
				// price2 is always read from the "price2" column, whatever the price type.
				price2 = Convert.ToDecimal(dtprc.Rows[0]["price2"].ToString());
				here = "price";
				boxt = Convert.ToInt32(dtprc.Rows[0]["box"].ToString());
				here = "box";
				mainid = Convert.ToInt32(dtprc.Rows[0]["mainid"].ToString());
				here = "mainid";
                idanbar = Convert.ToInt32(dtprc.Rows[0]["idanbar"].ToString());
				here = "idanbar";
				ptk = 0;
                idpors = 0;
                darsadkhkala = 0;
				here = "ptk";
				ptk = Convert.ToDecimal(mainclass.cut_per(dtprc.Rows[0]["ptk_tozih1"].ToString()));
				// The av and ma percentages are sent only when av_ma is 1. Otherwise both are 0.
				if (globalvariables.av_ma == 1)
				{
                    av = Convert.ToDouble(dtprc.Rows[0]["per_av"].ToString());
                    here = "per_av";
					ma = Convert.ToDouble(dtprc.Rows[0]["per_ma"].ToString());
                    here = "per_ma";
				}
				else
				{
					av = 0;
					ma = 0;
				}

				     newfactor = 1;
                    darsadkhkala = 0;
				     // One timestamp is shared by the row insert and both takhfif_rules calls.
				     date = DateTime.Now;
				     here = "dt=now";
                run_sp.runsp_Addtoprctmp(
					idmainkala, 
					numbkala, 
					idcast, 
					price, 
					boxt, 
					price2, 
					idfactor, 
					newfactor, 
					mainid, 
					idanbar, 
					ptk, 
					idpors, 
					darsadkhkala, 
					date, 
					av, 
					ma
					
				);
				}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " تنظيم پارامترها واضافه كردن كالا به جدول پرايس تمپ    " + here;
                block = 31;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
            datasand = mainclass.selsql("SELECT  * FROM dbo.userseting");
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " خواندن اطلاعات جدول يوزرستينگ";
                block = 32;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            // Rule set 3 runs after the row is inserted. Rule set 2 runs only when userseting has
            // av_ma set. Both run before the grids refresh, so the totals shown include them.
            try
            {
                 takhfif_rules(3, date, fishnonumbsform);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " نوشتن جمع فاكتور و تخفيف درصدي در جدول  اي دي كست تي ام پي";
                block = 33;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            
            try
            {
                // An empty userseting table throws here, and the method returns before either grid
                // refreshes.
                if (Convert.ToInt32(datasand.Tables[0].Rows[0]["av_ma"]) != 0)
                {
                        takhfif_rules(2, date, fishnonumbsform);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " محاسبه مبلغ عوارض وماليات و نوشتن ان بر روي فرم اصلي";
                block = 35;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
			    datasand.Dispose();
 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " بستن ديتاست تيبل يوزر ستينگ";
                block = 36;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
			
            try
            {
			    if (!globalvariables.nag_foroosh)
			    {
				    txtNS.Text = "0";
				    Refresh_DGAllgoods();
			    }
			    else
			    {
				    txtNS.Text = "1";
				    Refresh_DGAllgoods();
			    }
			   txtSearch.Text ="";
			    if (countprc < Convert.ToDecimal(150))
			    {
				    srch = "%%";
			    }
			    else
			    {
				    srch = "ا%";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " رفرش ليست كالا با توجه به وضعيت امكان فروش منفي";
                block = 37;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
                Refresh_DG_Selected();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = " رفرش ليست فاكتور";
                block = 38;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
                return;
            }
            try
            {
			refresh_mand_kol();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "محاسبه مبلغ قابل پرداخت";
                block = 39;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

		}
         
		private void refresh_mand_kol()
		{
		 	// Empty boxes become "0" so the Convert.ToDecimal calls below do not throw.
		 	if (string.IsNullOrEmpty(tb_mand.Text))
			{
				tb_mand.Text = "0";
			}
			if (string.IsNullOrEmpty(tb_mabpardakht.Text))
			{
				tb_mabpardakht.Text = "0";
			}
		 	// A selected-goods text of exactly 8 characters negates tb_mand. For example, with
		 	// mand 1000 and paid 300, that gives -700, shown as 700 with the بستانکار label. Any
		 	// other length gives 1300, labelled بدهکار.
		 	if (dg_SelectedGoods.Text.ToString().Trim().Length == 8)
			{
				tb_mand_kol.Text = Convert.ToString(-Convert.ToDecimal(tb_mand.Text)
				                                    + Convert.ToDecimal(tb_mabpardakht.Text));
				lbl_tsh_kol.Text = "بدهکار";
				if (Convert.ToDecimal(tb_mand_kol.Text) < 0)
				{
					lbl_tsh_kol.Text = "بستانکار";
					tb_mand_kol.Text = Convert.ToString(Convert.ToDecimal(tb_mand_kol.Text) * -1);
				}
			}
			else
			{
				tb_mand_kol.Text = Convert.ToString(Convert.ToDecimal(tb_mand.Text)
				                                    + Convert.ToDecimal(tb_mabpardakht.Text));
				lbl_tsh_kol.Text = "بدهکار";
				if (Convert.ToDecimal(tb_mand_kol.Text) < 0)
				{
					lbl_tsh_kol.Text = "بستانکار";
					tb_mand_kol.Text = Convert.ToString(Convert.ToDecimal(tb_mand_kol.Text) * -1);
				}
			}
			// Formatting happens only after the arithmetic above, because Convert.ToDecimal parses
			// these boxes. The next call parses whatever num_format wrote here.
			tb_mand_kol.Text = mainclass.num_format(tb_mand_kol.Text);
			tb_mand.Text = mainclass.num_format(tb_mand.Text);
		}
		public void paly_sound()
		{
			try
			{
				string str = rpti.Getpath();
				str = str + "\\a.wav";
				System.Media.SoundPlayer sp = new System.Media.SoundPlayer(str);
				// Play returns immediately while the file plays. A missing file or path error is
				// only shown.
				sp.Play();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		public void sound()
		{
			// The beep is 1500 Hz for 900 ms. The one-second sleep lets it finish before the
			// thread is stopped.
			System.Console.Beep(1500, 900);
			Thread.Sleep(1000);
			while (beep_sound.IsAlive)
			{
				Thread.Sleep(200);
				// Abort is retried every 200 ms until the beep thread has ended.
				beep_sound.Abort();
			}
		}
		//==============================================Refresh_DGSelect
		public void Refresh_DG_Selected()
		{
		 	System.Data.SqlClient.SqlConnection conn = new SqlConnection(mainclass.ConString);
		DataSet ds = new DataSet();
		 try
		{
		idcast = Convert.ToInt32(txt17.Text.Trim());
		SqlCommand cmd = conn.CreateCommand();
		cmd.CommandText = "prctmpq";
		cmd.CommandType = CommandType.StoredProcedure;
		cmd.Parameters.AddWithValue("@idcast", idcast);
		SqlDataAdapter da = new SqlDataAdapter(cmd);
		ds.Clear();
		da.Fill(ds);
		}
		catch (Exception)
		{
		}
		finally
		{
		conn.Close();
		}
				try
				{
					// prctmpq must return four result sets: 0 is the rows, 1 holds sg/t/sk/avma, 2
					// holds sn, and 3 holds sumt/hazinahaml. If Fill failed above, ds has no
					// tables and this line throws into the catch below.
					dg_SelectedGoods.DataSource = ds.Tables[0];
					sum_numb.Text = "0";
					if (ds.Tables[2].Rows.Count > 0)
					{
						sum_numb.Text = ds.Tables[2].Rows[0]["sn"].ToString();
					}
					if (ds.Tables[0].Rows.Count > 0)
					{
						tb_jamefactor.Text = ds.Tables[1].Rows[0]["sg"].ToString();
						tb_kol.Text = ds.Tables[1].Rows[0]["t"].ToString();
						tb_takhfif.Text = ds.Tables[3].Rows[0]["sumt"].ToString();
						// This is set from the raw total before num_format changes the box.
						jamefactor_paytmp_form =Convert.ToDecimal( tb_jamefactor.Text.ToString());
						tb_mabpardakht.Text = Convert.ToString(ds.Tables[1].Rows[0]["sk"].ToString());
						tb_av_ma.Text = ds.Tables[1].Rows[0]["avma"].ToString();
						tb_hazinehaml.Text = ds.Tables[3].Rows[0]["hazinahaml"].ToString();
						// This runs after tb_mabpardakht gets the raw total and before the
						// formatting below. It therefore parses the unformatted amount.
						refresh_mand_kol();
					 
						tb_jamefactor.Text = mainclass.num_format(tb_jamefactor.Text);
						tb_mabpardakht.Text = mainclass.num_format(tb_mabpardakht.Text);
						tb_av_ma.Text = mainclass.num_format(tb_av_ma.Text);
						tb_takhfif.Text = mainclass.num_format(tb_takhfif.Text);
						tb_kol.Text = mainclass.num_format(tb_kol.Text);
						tb_hazinehaml.Text = mainclass.num_format(tb_hazinehaml.Text);
					}
					else
					{
						// With no rows, the totals are zeroed. sum_numb was already handled above.
						tb_jamefactor.Text = "0";
						jamefactor_paytmp_form = 0;
						tb_mabpardakht.Text = "0";
						tb_kol.Text = "0";
						tb_takhfif.Text = "0";
						tb_av_ma.Text = "0";
						tb_hazinehaml.Text = "0";
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message.ToString(), "");
				}
		}
		//======================================================Refresh_DGAllg
		public void Refresh_DGAllgoods()
		{
			try
			{
				refresh = false;
                // The search text is wrapped only when srch, minus its two wildcards, is shorter
                // than sstr. For example, srch "%%" with sstr "ab" gives 0 < 2, so srch becomes
                // "%ab%".
                if (((srch.Length) - 2) < (sstr.Length)) srch = "%" + sstr + "%"; 
				DtAllgoods = run_sp.prcq(1, "1", srch);
				// An empty result clears the grid instead of keeping the previous list.
				if (DtAllgoods.Rows.Count != 0)
				{
					dg_Allgoods.DataSource = DtAllgoods;
				}
				else
				{
					dg_Allgoods.DataSource = null;
				}
				// param is set only when the refresh succeeded.
				param = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "saba");
				addtext = "رفرش نوع اول گريد كالا";
				block = 21;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
			}
		}
        private void set_count_print()
        {
            System.Data.SqlClient.SqlConnection conn = new SqlConnection(mainclass.ConString);
            int ft = 0;
            try
            {
                st = 8;
                ft = Convert.ToInt32(tb_FishNo.Text.Trim());
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "b1_sp";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@fishno", ft);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "saba");
                run_sp.set_exception_log(this.Name, "b1_sp", ex.Message, "8");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "آپ ديت اطلاعات جدول اي دي كست ت ام پي و نوشتن انجام دستور چاپ";
                block = 76;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "b1_sp,st=8", ex.Message, "");
                return;
            }
            finally
            {
                conn.Close();
            }
            try
            {
                dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "صورتی كردن ليست كالاهاي فيش";
                block = 77;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

        }
        private int get_count_pc_pos()
        {
            System.Data.DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            int count = 0;
            try
            {
                cmd.CommandText = "pos_list_sp";
                // The timeout is in seconds. Any failure leaves the count at 0.
                cmd.CommandTimeout = 1500000;
                cmd.Parameters.AddWithValue("@st", 1);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds);
                count = Convert.ToInt32(ds.Tables[0].Rows[0]["c"].ToString());
            }
            catch (SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            return count;
        }
        private void sabt(string sharh, int idcasttmp, decimal mab, int typ, int idbank, int idbon)
        {
            int fishnum = 0;
            try
            {
                // A zero amount writes nothing. A non-numeric invoice number also aborts before
                // connecting.
                if (mab == 0)
                {
                    return;
                }
                fishnum = Convert.ToInt32(tb_FishNo.Text.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "صبا");
                return;
            }
            System.Data.SqlClient.SqlConnection oConn = new SqlConnection(mainclass.ConString);
            System.Data.SqlClient.SqlCommand oCmd = new SqlCommand();
            try
            {
                oCmd.Connection = oConn;
                oConn.Open();
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = "pay_sp";
                oCmd.Parameters.AddWithValue("@st", 1);
                oCmd.Parameters.AddWithValue("@sharh", sharh);
                oCmd.Parameters.AddWithValue("@mab", mab);
                oCmd.Parameters.AddWithValue("@typ", typ);
                oCmd.Parameters.AddWithValue("@idcs", idcasttmp);
                oCmd.Parameters.AddWithValue("@fishno", fishnum);
                oCmd.Parameters.AddWithValue("@idbank", idbank);
                oCmd.Parameters.AddWithValue("@idbon", idbon);
                oCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "ثبت پرداخت" + ex.Message.ToString();
                block = 14000;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,pay_sp", ex.Message, "");
            }
            finally
            {
                oConn.Close();
            }
        }
        private void search_prc()
        {
            try
            {
                sstr = mainclass.Nz(sstr, "");
                string eshtc;
                if (sstr.Length > 1)
                    eshtc = sstr.Substring(0, 2);
                else
                    eshtc = "0";
                // The first two characters of the search text are checked as a scale code. When
                // the scale is enabled and chk_flag_scale returns 1, no search is run.
                if (globalvariables.tarazoo == 1 &&
                    main.chk_flag_scale(eshtc) == 1)
                {
                    return;
                }
                srch = "%" + sstr.Trim() + "%";
                globalvariables.ns = globalvariables.nag_foroosh;
                // Once the goods list is empty, a search no longer refreshes it.
                if (DtAllgoods.Rows.Count == 0)
                {
                    return;
                }
                Refresh_DGAllgoods();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                addtext = "جستجوي كالا و جلو گيري از جستجو در صورت خالي بودن ليست كالا";
                block = 22;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
        }
 
	
        private void takhfif_rules( int st , DateTime date , int fishnumber )
        {

            System.Data.SqlClient.SqlConnection conn = new SqlConnection(mainclass.ConString);
            DataSet ds = new System.Data.DataSet();
            try
            {
                ds.Clear();
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "takhfif_avma_sys";
                cmd.Parameters.AddWithValue("@st", st);
                cmd.Parameters.AddWithValue("@date", date);
                cmd.Parameters.AddWithValue("@fishnum", fishnumber);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (Exception)
            {
                // Rethrown so each caller's own catch reports the step that failed. The connection
                // is still closed in finally.
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

	}
}
