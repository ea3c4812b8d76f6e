/*
 * Prints the current receipt and sets up the form when it loads. print_factor reads the printer
 * copy counts and picks a poem number. It may check a reprint guard through b1_sp. It then has
 * main.printfact prepare the print data, reads it back through four stored procedures and sends it
 * to up to three Stimulsoft reports. Last, it records the print and tints the goods grid.
 * Form1_Load restores grid layouts, the keyboard language, the date and the sync timer settings.
 * Most failing steps show the error, call msg.ok with a block number, log through
 * run_sp.set_exception_log and return, so every later step is skipped.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;

using Janus.Windows.GridEX;


using Microsoft.Win32;
using System.Security.Cryptography;
using Stimulsoft.Report;
using System.Drawing.Printing;
using Janus.Windows.GridEX.EditControls;
using System.Net.NetworkInformation;


namespace Sandough
{
	public partial class b1 : System.Windows.Forms.Form
	{
		private void print_factor()
		{
		
			// cn is opened and closed again for each b1_sp call (st 11, 10 and 8). Each finally
			// block closes it before the next Open, so the calls must stay in sequence and keep
			// their finally blocks.
			SqlConnection cn = new SqlConnection(mainclass.ConString);
			int fishnoo=0;
			// A receipt with no selected goods stops here, before any database or printer work.
			if(dg_SelectedGoods.RowCount <= 0)
			{
				MessageBox.Show("فیش بدون کالا قابل چاپ نیست", "صبا");
				return;
			}
			DataTable dt1=new DataTable();
			try
			{
				// Only row 0 of the page_size table is read. Its printnumber1..3 columns set the
				// copy counts for the three reports.
				dt1 = mainclass.page_size();
			}
			catch(Exception eq)
			{ 
				MessageBox.Show(eq.Message,"cyvelin"); 
				addtext = "دریافت اطلاعات اندازه کاغذ";
				block = 2321;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", eq.Message, "");
				return ;
			}
			// A count of zero turns off that report below. For example, printnumber2 = 0 skips
			// stireport2 entirely, whatever active_printer_kala holds.
			short printnumber1 = Convert.ToInt16(dt1.Rows[0]["printnumber1"].ToString());
			short printnumber2 = Convert.ToInt16(dt1.Rows[0]["printnumber2"].ToString());
			short printnumber3 = Convert.ToInt16(dt1.Rows[0]["printnumber3"].ToString());
			DataTable dt = new DataTable();
			int poem_num = 1;
			
			try
			{
				// poem_num keeps its default of 1 only if random_poem succeeds; a failure returns
				// before printing.
				poem_num = main.random_poem();
			}
			catch(Exception eq)
			{
				MessageBox.Show(eq.Message,"cyvelin");
				addtext = "اجراي روال انتخاب شماره فال";
				block = 70;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", eq.Message, "");
				return ;
			}
			try
			{
				// st selects the operation inside b1_sp. Value 11 takes no other parameter and
				// must return a row with a printpass column.
				st = 11;
				cn.Open();
				SqlCommand cmd11 = cn.CreateCommand();
				cmd11.CommandText = "b1_sp";
				cmd11.CommandType = CommandType.StoredProcedure;
				cmd11.Parameters.AddWithValue("@st", st);
				SqlDataAdapter adp11 = new SqlDataAdapter(cmd11);		
				dt.Clear();
				adp11.Fill(dt);
				if(dt.Rows.Count <= 0)
				{
					MessageBox.Show("ركورد مرتبط در لوكال مچ پيدا نشد", "صندوق");
					return;
				}
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin"); 
				addtext = "خواندن اطلاعات مربوط به - نياز به رمز در چاپ مجدد";
				block = 71;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
				return ;
			}
			finally
			{
				cn.Close();
			}
		
			// بود red تغییرات برای چاپ مجدد نیاز رمز 
			if(Convert.ToInt32(dt.Rows[0]["printpass"]) == 1)
			{
			
				try
				{
					st = 10;
					cn.Open();
					SqlCommand cmd10 = cn.CreateCommand();
					cmd10.CommandText = "b1_sp";
					cmd10.CommandType = CommandType.StoredProcedure;
					cmd10.Parameters.AddWithValue("@st", st);
					cmd10.Parameters.AddWithValue("@id", Convert.ToInt32(this.tb_FishNo.Text));
					SqlDataAdapter adp10 = new SqlDataAdapter(cmd10);		
					// Clear removes only the rows, so dt keeps the st=11 columns while Fill adds
					// those of the st=10 result.
					dt.Clear();
					adp10.Fill(dt);
					if(dt.Rows.Count <= 0)
					{
						MessageBox.Show("ركورد مرتبط در جدول اي دي كست تمپ پيدا نشد-بوك 72");
						return;
					}
				}
				catch(SqlException er)
				{
					MessageBox.Show(er.Message, "cyvelin"); 
					addtext = "بررسي وضعيت چاپ قبلي";
					block = 72;
					msg.ok(block, addtext);
					run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
					return ;
				}
				finally
				{
					cn.Close();
				}
			
				// A receipt that was printed before (printcount not 0) is reprinted only if
				// main.chk_cart() returns true; otherwise the method returns silently. With
				// printcount 0 it always proceeds.
				if(Convert.ToInt32(dt.Rows[0]["printcount"]) != 0 && main.chk_cart()==false)
				{
					return ;
				}
			}

			try
			{
				// idcast, shashtrak and tnff2 are form fields set here. idcast is read again by
				// sum_factor below. printfact receives the txt17 id, the fish number, shashtrak
				// and poem_num.
				idcast = Convert.ToInt32(this.txt17.Text);
				shashtrak = Convert.ToInt32(tb_eshtrak.Text);
				tnff2 = Convert.ToSingle(this.tb_factor.Text);
				main.printfact(Convert.ToInt32(txt17.Text), 0, 2, 5, this, Convert.ToInt32(this.tb_FishNo.Text),shashtrak,poem_num);
			}
			catch(Exception eq)
			{ 
				MessageBox.Show(eq.Message,"cyvelin"); 
				addtext = "تنظيم پارامترهاي ادي كست واشتراك و شماره فاكتور و نوشتن اطلاعات در جداول مربوط به چاپ";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", eq.Message, "");
				return ;
			}

			DataSet ds =  new DataSet();
			DataSet ds1 =  new DataSet();
			DataSet ds2 =  new DataSet();
			DataSet ds3 =  new DataSet();
			ds.Clear();
			SqlConnection sqlConnection1 = new SqlConnection();
			// The commands come from CreateCommand on sqlConnection1, so they all run on the
			// same connection; the later reads open and close it themselves.
			SqlCommand cmd1 = sqlConnection1.CreateCommand();
			SqlCommand cmd2 = sqlConnection1.CreateCommand();
			SqlCommand cmd4 = sqlConnection1.CreateCommand();
			SqlCommand cmd3 = sqlConnection1.CreateCommand();
			try
			{
				sqlConnection1.ConnectionString = mainclass.ConString;
				cmd1.CommandText = "sp_printfact_temp";
				cmd1.CommandType = CommandType.StoredProcedure;
				cmd1.Connection = sqlConnection1;
				sqlConnection1.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd1);
				// ds receives every result set of sp_printfact_temp. Tables[2] is read below for
				// totf and takh, so at least three tables must come back.
				dataAdapter.Fill(ds);
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin");
				addtext = "خواندن اطلاعات فاكتور از جداول تمپ";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
				return ;
			}
			finally
			{
				sqlConnection1.Close();
			}

			try
			{
				cmd4.CommandText = "sp_printfact_temp_printer1";
				cmd4.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd4);
				// ds1, ds2 and ds3 are used only when globalvariables.active_printer_kala is not
				// 0; otherwise reports 2 and 3 print from ds.
				dataAdapter.Fill(ds1);
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin");
				addtext = "خواندن اطلاعات فاكتوردوم از جداول تمپ";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,f3()", er.Message, "");
				return ;
			}
		
			try
			{
				cmd2.CommandText = "sp_printfact_temp_printer2";
				cmd2.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd2);
				dataAdapter.Fill(ds2);
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin");
				addtext = "خواندن اطلاعات فاكتوردوم از جداول تمپ";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,f3()", er.Message, "");
				return ;
			}
		
			try
			{
				cmd3.CommandText = "sp_printfact_temp_printer3";
				cmd3.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd3);
				dataAdapter.Fill(ds3);
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin");
				addtext = "خواندن اطلاعات فاكتور از جداول تمپ";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
				return ;
			}

			try
			{
				// This step aborts printing if ds.Tables[2] has no row, or if totf or takh cannot
				// be converted to decimal.
				decimal sumfactor=main.sum_factor(idcast);
				decimal totf=0;
				decimal srv=0;
				totf=Convert.ToDecimal(ds.Tables[2].Rows[0]["totf"].ToString());
				srv=Convert.ToDecimal(ds.Tables[2].Rows[0]["takh"].ToString());
				srv=0;
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin");
				addtext = "بررسی جمع فاکتور";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
				return ;
			}

			// rrrrrrr records the last printing step reached, so the catch can show where it
			// failed. For example, an error in stireport2.Print on the ds2 path shows 15.
			int rrrrrrr = 0;
			try
			{
				if(printnumber1 > 0)
				{
					rrrrrrr = 1;
					objstimal.stireport.RegData(ds);
					rrrrrrr = 2;
					// page_size is read again here. The first report's copies come from this fresh
					// printnumber1.
					DataTable dt2=mainclass.page_size();
					objstimal.stireport.PrinterSettings.Copies=Convert.ToInt32(dt2.Rows[0]["printnumber1"]);
					// With usepagename = 1, the paper sizes of printer printernam1 are searched
					// for a PaperName equal to pagename. A match sets page 0's kind, width and
					// height. With no match the page is left as it is, and if several match the
					// last one wins.
					if(Convert.ToInt32(dt2.Rows[0]["usepagename"].ToString())==1)
					{
						PrinterSettings printerSettings=new PrinterSettings();
						printerSettings.PrinterName=Convert.ToString(dt2.Rows[0]["printernam1"]);
						string namesize="";
						namesize=Convert.ToString(dt2.Rows[0]["pagename"]);
						foreach (PaperSize  size in printerSettings.PaperSizes)
						{
							if(size.PaperName == namesize)
							{
								objstimal.stireport.Pages[0].PaperSize = size.Kind;
								objstimal.stireport.Pages[0].Width = size.Width;
								objstimal.stireport.Pages[0].Height = size.Height;
							}
						}
					}
					objstimal.stireport.Render(false);
				
					// A nonzero shift_print shows a preview instead of printing, then resets to 0,
					// so only this one print is previewed.
					if(shift_print == 0)
					{

                        rrrrrrr = 3;
						objstimal.stireport.Print(false, printnumber1);
					}
					else
					{
                        rrrrrrr = 4;
						objstimal.stireport.Show();
                        rrrrrrr = 5;
						shift_print = 0;
					}
				}
                rrrrrrr = 6;
				// This second use of stireport, with ds1, runs only when active_printer_kala is on
				// and ds1 has rows. It always prints printnumber1 copies, even after a preview.
				if(printnumber1 > 0 && globalvariables.active_printer_kala != 0 && ds1.Tables[0].Rows.Count > 0)
				{
                    rrrrrrr = 7;
					objstimal.stireport.RegData(ds1);
                    rrrrrrr = 8;
					objstimal.stireport.Render(false);
                    rrrrrrr = 9;
					objstimal.stireport.Print(false, printnumber1);
				}
				if(printnumber2 > 0)
				{
					// With active_printer_kala at 0, reports 2 and 3 print the full ds. Otherwise
					// each prints its own ds2 or ds3 and is skipped when that table is empty.
					if(globalvariables.active_printer_kala == 0)
					{
                        rrrrrrr = 10;
						objstimal.stireport2.RegData(ds);
                        rrrrrrr = 11;
						objstimal.stireport2.Render(false);
                        rrrrrrr = 12;
						objstimal.stireport2.Print(false, printnumber2);
					}
					else
					{
						if(ds2.Tables[0].Rows.Count > 0)
						{
                            rrrrrrr = 13;
							objstimal.stireport2.RegData(ds2);
                            rrrrrrr = 14;
							objstimal.stireport2.Render(false);
                            rrrrrrr = 15;
							objstimal.stireport2.Print(false, printnumber2);	
						}
					}				
				}
				if(printnumber3 > 0)
				{
					if(globalvariables.active_printer_kala == 0)
					{
                        rrrrrrr = 16;
						objstimal.stireport3.RegData(ds);
                        rrrrrrr = 17;
						objstimal.stireport3.Render(false);
                        rrrrrrr = 18;
						objstimal.stireport3.Print(false, printnumber3);
					}
					else
					{
						if(ds3.Tables[0].Rows.Count > 0)
						{
                            rrrrrrr = 19;
							objstimal.stireport3.RegData(ds3);
                            rrrrrrr = 20;
							objstimal.stireport3.Render(false);
                            rrrrrrr = 21;
							objstimal.stireport3.Print(false, printnumber3);	
						}
					}				
				}
			}
			catch(Exception er)
			{
				// The step number is shown first, then the exception message.
				MessageBox.Show(rrrrrrr.ToString(), "cyvelin"); 
				MessageBox.Show(er.Message, "cyvelin");
				addtext = "ارسال اطلاعات به كلاس شيي استيمال و چاپ فاكتور با توجه به چاپ با پرينتر اول ودوم وسوم";
				block = 75;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
				return ;
			}
			try
			{
				// A failure to refocus the form is ignored; it does not stop the steps that
				// follow.
				this.Focus();
			}
			catch(Exception)
			{}

			{
				try
				{
					st = 8;
					// st 8 runs b1_sp as a non-query keyed by fish number, only after every print
					// call has succeeded.
					fishnoo = Convert.ToInt32(this.tb_FishNo.Text.Trim());
					cn.Open();
					SqlCommand cmd8 = cn.CreateCommand();
					cmd8.CommandText = "b1_sp";
					cmd8.CommandType = CommandType.StoredProcedure;
					cmd8.Parameters.AddWithValue("@st", st);
					cmd8.Parameters.AddWithValue("@fishno", fishnoo);
					cmd8.ExecuteNonQuery();
				}
				catch(SqlException er)
				{
					MessageBox.Show(er.Message, "cyvelin"); 
					run_sp.set_exception_log(this.Name, "b1_sp", er.Message, "8");
				}
				catch(Exception er)
				{
					MessageBox.Show(er.Message, "cyvelin"); 
					addtext = "آپ ديت اطلاعات جدول اي دي كست ت ام پي و نوشتن انجام دستور چاپ";
					block = 76;
					msg.ok(block, addtext);
					run_sp.set_exception_log(this.Name, "b1_sp,st=8", er.Message, "");
					return ;
				}
				finally
				{
					cn.Close();
				}
			
			
				try
				{
					// The pink row style on the selected-goods grid is the last step and runs only
					// when printing got this far.
					this.dg_SelectedGoods.RowFormatStyle.BackColor = Color.Pink;
				}
				catch(Exception er)
				{
					MessageBox.Show(er.Message, "cyvelin"); 
					addtext = "صورتی كردن ليست كالاهاي فيش";
					block = 77;
					msg.ok(block, addtext);
					run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
					return ;
				}
			
			}
		}


        /// <summary>
        /// When auto_fish is 1, sets flag_auto, focuses dg_Allgoods and sends an Insert key press,
        /// leaving the rest to that grid's key handling.
        /// </summary>
        void autofish()
        {	
			if (globalvariables.auto_fish == 1)
			{
				globalvariables.flag_auto = 1;
				this.dg_Allgoods.Focus();
				SendKeys.Send("{INS}");
			}
        }


        private void Form1_Load(object sender, System.EventArgs e)
		{
			try
			{	if (globalvariables.load_setting == 1)
				{
					dg_Allgoods.LoadComponentSettings();
					dg_SelectedGoods.LoadComponentSettings();
				}
			}
			catch(Exception q)
			{
				MessageBox.Show(q.Message,"cyvelin");
				addtext = "باز خواني تنظيمات گريدها";
				block = 136;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", q.Message, "");
				return ;
			}

			try
			{
				mainclass.farsiLanguage();
			}
			catch(Exception q)
			{
				MessageBox.Show(q.Message,"cyvelin");
				addtext = "فارسي كردن كيبورد";
				block = 137;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", q.Message, "");
				return ;
			}
			
			try
			{
				tb_dat.Text=mainclass.ToShamsiDate(System.DateTime.Now);
				if(globalvariables.is_client == 1)
				{
					// On a client, timer3_Tick runs once immediately instead of waiting for its
					// first interval.
					timer3_Tick(null, null);
				}
					
			
			}
			catch(Exception q)
			{
				MessageBox.Show(q.Message,"cyvelin");
				addtext = " تنظيم تكس باكس تاريخ";
				block = 138;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", q.Message, "");
				return ;
			}
		
			// Errors from s.frm_load or refrsh_hot_kala are swallowed, so loading always goes on
			// to the sync setup.
			try
			{
				s.frm_load(this);
				refrsh_hot_kala();
				globalvariables.flag_auto = 0;
			}

			catch(Exception)
			{}
			
			// flag_load is set here and again at the end. Form1_Resize maximizes only once it is
			// 1, so resizes during earlier loading are left alone.
			flag_load = 1;

			sync_with_server sync = new sync_with_server();

			if(sync.get_is_client() == 1)
			{
				lable_web_stut.ForeColor=Color.Blue;
				lable_web_stut.Visible=true;
				// Substring(0,8) keeps hh:mm:ss from TimeOfDay, e.g. 14:05:09.1234567 becomes
				// 14:05:09.
				lable_web_stut.Text="تا کنون هیچ آپ دیت سایتی انجام نشده است" + DateTime.Now.TimeOfDay.ToString().Substring(0,8);
			}

			// The setting is in seconds and Interval is in milliseconds. For example, 30 gives
			// 30000; zero or a negative value disables the timer.
			int y=sync.get_timer_sync_prc_tafseal_user_secend();
			if(y>0)
			{
				timer_sync_prc_tafseal_user.Interval=y*1000;
				timer_sync_prc_tafseal_user.Enabled=true;
			}
			else 
			{
				timer_sync_prc_tafseal_user.Enabled=false;
			}

			_zarib_snc_prc_to_idcasttmp=sync.get_zarib_timer_prc_to_idcasttmp();
			flag_load = 1;
		}

		private void Form1_Resize(object sender, System.EventArgs e)
		{
			// The window is forced back to maximized only when changesize is true and loading has
			// finished.
			if(globalvariables.changesize==true)
			{
				if(flag_load == 1)
				{
					this.WindowState = FormWindowState.Maximized;
				}
			}
		}


		public void fillcmb()
		{
			try
			{
				// b1_sp(15,0) supplies the list shown in cmb_pakhshnam (nam shown, id as the
				// value). An empty result leaves any earlier data source bound.
				System.Data.DataTable tbalname = run_sp.b1_sp(15,0);
				if(tbalname.Rows.Count > 0)
				{
					cmb_pakhshnam.DataSource = tbalname;
					cmb_pakhshnam.DisplayMember="nam";
					cmb_pakhshnam.ValueMember="id";
				}
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, "cyvelin"); 
				addtext = "پر كردن ليست پيكها ";
				block = 115;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", er.Message, "");
			}
		}
	}
}
