/*
 * Closes a desk for a chosen date after letting the user review the receipts and delete payments
 * from them. On Shown, close_sp with @st=1 fills the desk combo from table 0 and the receipt grid
 * from table 1. Selecting a receipt calls close_sp with @st=2 to load its goods and payments, and
 * button2 deletes a payment with @st=3 and then reloads both lists. bt_close_Click validates the
 * input, checks the delivery-charge account and then calls run_sp.close_sp, whose success ends the
 * application. On a client machine close_Load keeps bt_close disabled until bt_chk_web_Click gets
 * "ok" back from the send_to_server dialog. Errors go to msg.ok through the shared addtext and
 * block fields and are logged with run_sp.set_exception_log.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace Sandough.Forms
{
	/// <summary>
	/// Two fields carry the text and code of the current error message, and six fields hold the
	/// client and server totals that set_data_client reads.
	/// </summary>
	public class close : System.Windows.Forms.Form
	{
        /// <summary>
        /// Error text handed to msg.ok. Each handler overwrites it just before use, so no handler
        /// relies on a value left by another.
        /// </summary>
        string addtext = "";
        /// <summary>
        /// Numeric code paired with addtext in msg.ok. Every handler that loads or deletes grid
        /// data uses 2221, while the date and close steps use 222 and 220.
        /// </summary>
        int block;
        /// <summary>
        /// These six totals are written only by set_data_client, from the first row it receives.
        /// They keep their previous values when the procedure returns no row.
        /// </summary>
        int countid_client;
        int countid_server;
        decimal sumprice_client;
        decimal sumprice_server;
        decimal sumnumb_client;
        decimal sumnumb_server;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tb_close;
		private System.Windows.Forms.Label lb_dat;
		private System.Windows.Forms.Button bt_close;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox cmb_sandogh;
		private System.Windows.Forms.Label label3;
        private Janus.Windows.GridEX.GridEX dg_fishlist2;
        public Janus.Windows.GridEX.GridEX dg_SelectedGoods2;
		private Janus.Windows.GridEX.GridEX dg_pay2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Panel panel2;
		private Sandough.keybord345 keybord3451;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button bt_chk_web;

		public close()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The date step and the list step have separate try blocks. A date failure returns before
		/// any query runs. A query failure leaves the date in place but the combo and receipt grid
		/// unbound.
		/// </summary>
		private void close_Shown(object sender, System.EventArgs e)
		{
			try
			{
				// tb_close starts with the value of mainclass.ShamsiDateNow, and the user may edit
				// it before closing.
				tb_close.Text = mainclass.ShamsiDateNow();
			}
			catch( Exception ex )
			{
                addtext = "نوشتن تاريخ جاري روي فرم";
                block = 222;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
				return;
			}
			try
			{
				SqlConnection con=new SqlConnection(mainclass.ConString);
				SqlCommand cmd=new SqlCommand();
				DataSet ds1=new DataSet();
				
				cmd.Connection = con;
				con.Open();
				cmd.CommandTimeout=15000;
				cmd.CommandType=CommandType.StoredProcedure;
				cmd.CommandText="close_sp";
				// @st selects the mode of close_sp: 1 loads desks and receipts, 2 loads one
				// receipt's goods and payments, and 3 deletes a payment.
				cmd.Parameters.AddWithValue("@st",1);
				SqlDataAdapter da=new SqlDataAdapter(cmd);
				da.Fill(ds1);
                // The display and value members are set before DataSource, so the combo binds once
                // with the right columns. Table 0 holds the desks and table 1 the receipts.
                cmb_sandogh.DisplayMember = "nam";
                cmb_sandogh.ValueMember = "id";
                cmb_sandogh.DataSource = ds1.Tables[0];
                dg_fishlist2.DataSource = ds1.Tables[1];
				con.Close();
			}
			catch( SqlException myerr )
			{
			    addtext = "گرفتن نام صندوقها و لیست فیشها";
			    block = 2221;
			    msg.ok(block, addtext);
			    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", myerr.Message, "");
			}
		}

		private void set_data_client(int idcast)
		{
			SqlConnection con=new SqlConnection(mainclass.ConString);
			SqlCommand cmd=new SqlCommand();
			DataSet ds1=new DataSet();
			cmd.Connection = con;
			try
			{
				cmd.CommandType=CommandType.StoredProcedure;
				cmd.CommandTimeout=15000;
				cmd.CommandText="chk_data_client_sp";
				cmd.Parameters.AddWithValue("@st",(object)2);
				cmd.Parameters.AddWithValue("@idcast",(object)idcast);
				con.Open();
				SqlDataAdapter da=new SqlDataAdapter(cmd);
				da.Fill(ds1);
				if(ds1.Tables[0].Rows.Count > 0)
				{
					countid_client=Convert.ToInt32(ds1.Tables[0].Rows[0]["countid_client"].ToString());
					sumprice_client=Convert.ToDecimal(ds1.Tables[0].Rows[0]["sumprice_client"].ToString());
					sumnumb_client=Convert.ToInt32(ds1.Tables[0].Rows[0]["sumnumb_client"].ToString());
					countid_server=Convert.ToInt32(ds1.Tables[0].Rows[0]["countid_server"].ToString());
					sumprice_server=Convert.ToDecimal(ds1.Tables[0].Rows[0]["sumprice_server"].ToString());
					sumnumb_server=Convert.ToInt32(ds1.Tables[0].Rows[0]["sumnumb_server"].ToString());
				}
			}
			catch( SqlException myerr2 )
			{
				MessageBox.Show( myerr2.Message );
			}
			catch( Exception myerr )
			{
				MessageBox.Show( myerr.Message );
			}
			finally
			{
				// The connection is closed here whether the query succeeded, returned no row or
				// threw.
				con.Close();
			}
		}

		/// <summary>
		/// Order matters: the date and desk are validated, then the delivery-charge account is
		/// checked, and only then is the desk closed. Nothing is written if any earlier step
		/// returns.
		/// </summary>
		private void bt_close_Click(object sender, System.EventArgs e)
		{
			string x;

			// The typed date is normalised by main.machdate and written back only if main.isdatep
			// accepts it. Otherwise the box keeps the user's text until the second pass below.
			x=tb_close.Text;
			x=main.machdate(x);
			if( main.isdatep(x) ) {tb_close.Text=x;}

			decimal _hazine_hamli=0;
			int chk_id_haml=0;
			string y;
			try
			{
				// The second pass normalises the box again and writes the result back whatever it
				// is. The validity test below still reads x from the first pass.
				y=tb_close.Text;
				y=main.machdate(y);
				tb_close.Text=y;
				if(!main.isdatep(x))
				{
					MessageBox.Show("تاريخ معتبر نيست");
					return;
				}

				// SelectedIndex is -1 when no desk is chosen, which includes the case where the
				// desk list failed to load on Shown.
				if ( cmb_sandogh.SelectedIndex==-1)
				{
					MessageBox.Show("لطفا صندوق را مشخص کنید");
					cmb_sandogh.Focus();
					return;						
				}
			}
			catch( Exception myerr )
			{
				addtext = "بستن صندوق";
				block = 220;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", myerr.Message, "");
				return;
			}

			// The desk is closed for the id one past globalvariables.idmainmatch. The
			// delivery-charge check below uses the same id.
			int idcast=globalvariables.idmainmatch+1;
				
			// If any receipt under this id carries a nonzero hazine_haml, a tafseal row with
			// st_taf=35 must exist. Without it closing is refused.
			_hazine_hamli=main.Dcount("id","idcasttmp","hazine_haml<>0 and idcast="+idcast);
			// For example, with idmainmatch 41 the receipts of idcast 42 are counted. If any has
			// hazine_haml<>0 and no st_taf=35 row exists, the message below is shown and nothing
			// is closed.
			if(_hazine_hamli > 0 )
			{
				chk_id_haml=main.Dcount("id","tafseal","st_taf=35");
				if(chk_id_haml==0)
				{
					MessageBox.Show("به دلیل ثبت هزینه حمل و "+"مشخص نبودن سر فصل درآمد مورد "+"استفاده برای این منظور امکان بستن صندوق"+" وجود ندارد"+"\r\n"+"لطفا با مراجعه به منوی تنظیم سرفصلهای تفضیل یک سر فصل برای ثبت هزینه حمل مشخص کنید", "cyvelin",MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);			
					return;
				}
			}

			// SelectedValue is the id column of the chosen desk row, because ValueMember was set
			// to id on Shown.
			int id_sandogh=Convert.ToInt32(cmb_sandogh.SelectedValue);
			// A failed close only closes this form. A successful one ends the whole application.
			if( run_sp.close_sp(tb_close.Text,id_sandogh) )
			{
				// Only client machines forward the close to the server. Elsewhere the success
				// message follows directly.
				if(globalvariables.is_client == 1)
				{
					// A sync failure is shown but does not stop the success message and exit that
					// follow.
					try
					{
						sync_with_server sy=new sync_with_server();
						bool ss=sy.send_close_sandogh_tmp();
						// The server-side step runs only after the send has succeeded.
						if(ss)
						{
							sy.run_ctrlf6_on_server();
						}
					}
					catch( Exception myerr )
					{
						MessageBox.Show( myerr.Message );
					}
				}

				MessageBox.Show("اطلاعات صندوق ثبت گرديد");
				// The flag on the master form is cleared before the application exits.
				master _master = (master)Application.OpenForms["master"];
				_master.flag_clmaster=false;
				Application.Exit();
			}
			else
			{
				Close();
			}
		}


		/// <summary>
		/// Cancel button: closes the form without writing anything, and any exception from Close is
		/// swallowed.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            try
            {
                Close();
            }
            catch (Exception ex)
            {

            }
		}

		/// <summary>
		/// s.frm_close(this) pairs with the s.frm_load(this) call in close_Load. Its exceptions are
		/// swallowed so they do not interrupt closing.
		/// </summary>
		private void close_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            try
            {
                s.frm_close(this);
            }
            catch (Exception ex)
            {

            }
		}

		/// <summary>
		/// Empty handler, still wired to groupBox1.Enter in InitializeComponent.
		/// </summary>
		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
			
		}

        /// <summary>
        /// On a client the close button stays disabled until the server check in bt_chk_web_Click
        /// reports "ok". Elsewhere closing is allowed at once and the check button is off.
        /// </summary>
        private void close_Load(object sender, EventArgs e)
        {
            // s.frm_load(this) runs before the button states are set and is matched by s.frm_close
            // in close_FormClosed.
            s.frm_load(this);
            if (globalvariables.is_client == 1)
            {
                bt_close.Enabled = false;
                bt_chk_web.Enabled = true;
            }
            else
            {
                bt_close.Enabled = true;
                bt_chk_web.Enabled = false;
            }
        }

		/// <summary>
		/// Row is negative when no receipt is selected, for example when the list is empty.
		/// refresh_pay needs a current row to read tnff2.
		/// </summary>
		private void dg_fishlist2_SelectionChanged(object sender, System.EventArgs e)
		{
			if( dg_fishlist2.Row <0 ) return;
			refresh_pay();
		}

		private void refresh_pay()
		{
			// The receipt key comes from the tnff2 column of the current row. It is read outside
			// the try, so a conversion error here is not caught by this method.
			int idtot= Convert.ToInt32(dg_fishlist2.GetValue("tnff2").ToString());
			try
			{
				SqlConnection con=new SqlConnection(mainclass.ConString);
				SqlCommand cmd=new SqlCommand();
				DataSet ds1=new DataSet();
				cmd.Connection = con;
				con.Open();
				cmd.CommandTimeout=15000;
				cmd.CommandType=CommandType.StoredProcedure;
				cmd.CommandText="close_sp";
				cmd.Parameters.AddWithValue("@st",2);
				cmd.Parameters.AddWithValue("@idtot",idtot);
				SqlDataAdapter da=new SqlDataAdapter(cmd);
				da.Fill(ds1);
				// Table 0 of the @st=2 result feeds the goods grid and table 1 the payments grid.
				dg_SelectedGoods2.DataSource = ds1.Tables[0];
				dg_pay2.DataSource = ds1.Tables[1];
				con.Close();
			}
			catch( SqlException myerr )
			{
                addtext = "گرفتن لیست کالاها و پرداخت ها";
                block = 2221;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", myerr.Message, "");
			}
		}

		/// <summary>
		/// The payment is deleted and refreshed first, then the receipt list is reloaded. The
		/// selected row index is saved before the rebind and restored after it, so the same
		/// position stays selected.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// Row is negative when no payment is selected, so there is nothing to delete.
			if( dg_pay2.Row <0 ) return;
			if( MessageBox.Show("آیا از حذف ردیف انتخاب شده مطمئن هستید", "صبا",MessageBoxButtons.YesNo, MessageBoxIcon.Error,MessageBoxDefaultButton.Button2,MessageBoxOptions.RightAlign)==DialogResult.Yes)
			{
				del_pay();
				refresh_pay();
				// die is read after refresh_pay, so it holds the receipt row that was current
				// before the list is rebound.
				int die=dg_fishlist2.Row;
				try
				{
					SqlConnection con=new SqlConnection(mainclass.ConString);
					SqlCommand cmd=new SqlCommand();
					DataSet ds1=new DataSet();
					
					cmd.Connection = con;
					con.Open();
					cmd.CommandTimeout=15000;
					cmd.CommandType=CommandType.StoredProcedure;
					cmd.CommandText="close_sp";
					cmd.Parameters.AddWithValue("@st",1);
					SqlDataAdapter da=new SqlDataAdapter(cmd);
					da.Fill(ds1);
					// Only table 1 is rebound here; the desk combo keeps the binding made on
					// Shown.
					dg_fishlist2.DataSource = ds1.Tables[1];
					con.Close();
				}
				catch( SqlException myerr )
				{
                    addtext = "گرفتن نام صندوقها و لیست فیشها";
                    block = 2221;
                    msg.ok(block, addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", myerr.Message, "");
                    // On failure the earlier selection is not restored.
                    return;
				}
				dg_fishlist2.Row=die;
			}
		}

		private void del_pay()
		{
			// The payment id is read from the current row of dg_pay2, which button2_Click has
			// already checked is non-negative.
			int id= Convert.ToInt32(dg_pay2.GetValue("id").ToString());
			
			try
			{
				SqlConnection con=new SqlConnection(mainclass.ConString);
				SqlCommand cmd=new SqlCommand();
				DataSet ds1=new DataSet();
				cmd.Connection = con;
				con.Open();
				cmd.CommandTimeout=15000;
				cmd.CommandType=CommandType.StoredProcedure;
				cmd.CommandText="close_sp";
				cmd.Parameters.AddWithValue("@st",3);
				// The payment id goes in through the @idtot parameter.
				cmd.Parameters.AddWithValue("@idtot",id);
				// ExecuteNonQuery runs the delete and no result set is read. A SqlException is
				// reported and logged, and button2_Click still goes on to refresh both lists.
				cmd.ExecuteNonQuery();
				con.Close();
			}
			catch( SqlException myerr )
			{
                addtext = "حذف پرداخت از فیش";
                block = 2221;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", myerr.Message, "");
			}
		}

		/// <summary>
		/// Shows or hides the keyboard panel. Every size change here is undone exactly in the else
		/// branch, so the two branches must stay symmetric. With the designer sizes the payments
		/// grid is 131 high, so showing the panel takes the goods grid from 243 to 112 and the
		/// receipt list from 415 to 284. The payments grid moves up from 332 to 201, button2 goes
		/// to 201+131+5=337, and the panel to 337+29+5=371.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			
			if(panel2.Visible == false)
			{
				dg_SelectedGoods2.Height=dg_SelectedGoods2.Height-dg_pay2.Height;
				dg_pay2.Top=dg_pay2.Top-dg_pay2.Height;
				dg_fishlist2.Height=dg_fishlist2.Height-dg_pay2.Height;
				button2.Top=dg_pay2.Top+dg_pay2.Height+5;
				panel2.Top=button2.Top+button2.Height+5;
				// The panel takes the space freed by the payments grid: it has the same height and
				// starts at x=5 with groupBox1's width.
				panel2.Height=dg_pay2.Height;
				panel2.Left=5;
				panel2.Width=groupBox1.Width;
				panel2.BringToFront();
				panel2.Visible=true;
			}
			else
			{
				dg_SelectedGoods2.Height=dg_SelectedGoods2.Height+dg_pay2.Height;
				dg_pay2.Top=dg_pay2.Top+dg_pay2.Height;
				dg_fishlist2.Height=dg_fishlist2.Height+dg_pay2.Height;
				button2.Top=dg_pay2.Top+dg_pay2.Height+5;
				panel2.Visible=false;
				// Zero width and height keep the hidden panel from covering other controls. The
				// next show recomputes its bounds.
				panel2.Width=0;
				panel2.Height=0;
			}
		}

		private void tb_close_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		
		}

		private void tb_close_Leave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens send_to_server modally and unlocks bt_close only when the dialog's Tag is "ok". On
		/// a non-client machine it does nothing, and close_Load already disables the button there.
		/// </summary>
		private void bt_chk_web_Click(object sender, System.EventArgs e)
		{
            if (globalvariables.is_client == 1)
            {
                try
                {
                    send_to_server f = new send_to_server();
                    // Setting Owner ties the modal dialog to this form.
                    f.Owner = this;
                    f.ShowDialog();
                    // Only a Tag of "ok" from send_to_server unlocks closing. Any other outcome,
                    // including an exception, leaves the close button disabled.
                    if (f.Tag.ToString() == "ok")
                    {
                        bt_chk_web.Enabled = false;
                        bt_close.Enabled = true;
                    }
                }
                catch (Exception myerr)
                {
                    MessageBox.Show(myerr.Message, "صبا");
                }
            }
		}

		private void close_Leave(object sender, System.EventArgs e)
		{
            
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true, while base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Janus.Windows.GridEX.GridEXLayout dg_pay2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(close));
            Janus.Windows.GridEX.GridEXLayout dg_SelectedGoods2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout dg_fishlist2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.tb_close = new System.Windows.Forms.TextBox();
            this.lb_dat = new System.Windows.Forms.Label();
            this.bt_close = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmb_sandogh = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.keybord3451 = new Sandough.keybord345();
            this.dg_pay2 = new Janus.Windows.GridEX.GridEX();
            this.dg_SelectedGoods2 = new Janus.Windows.GridEX.GridEX();
            this.dg_fishlist2 = new Janus.Windows.GridEX.GridEX();
            this.button3 = new System.Windows.Forms.Button();
            this.bt_chk_web = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_pay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_SelectedGoods2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_fishlist2)).BeginInit();
            this.SuspendLayout();
            // 
            // tb_close
            // 
            this.tb_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_close.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.tb_close.Location = new System.Drawing.Point(514, 3);
            this.tb_close.Name = "tb_close";
            this.tb_close.Size = new System.Drawing.Size(167, 30);
            this.tb_close.TabIndex = 0;
            this.tb_close.Layout += new System.Windows.Forms.LayoutEventHandler(this.tb_close_Layout);
            this.tb_close.Leave += new System.EventHandler(this.tb_close_Leave);
            // 
            // lb_dat
            // 
            this.lb_dat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_dat.AutoSize = true;
            this.lb_dat.Location = new System.Drawing.Point(687, 11);
            this.lb_dat.Name = "lb_dat";
            this.lb_dat.Size = new System.Drawing.Size(55, 14);
            this.lb_dat.TabIndex = 1;
            this.lb_dat.Text = "تاريخ ثبت:";
            // 
            // bt_close
            // 
            this.bt_close.Location = new System.Drawing.Point(543, 506);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(86, 46);
            this.bt_close.TabIndex = 4;
            this.bt_close.Text = "ثبت اطلاعات";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cmb_sandogh);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lb_dat);
            this.panel1.Controls.Add(this.tb_close);
            this.panel1.Location = new System.Drawing.Point(20, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(748, 53);
            this.panel1.TabIndex = 5;
            // 
            // cmb_sandogh
            // 
            this.cmb_sandogh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_sandogh.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmb_sandogh.FormattingEnabled = true;
            this.cmb_sandogh.Location = new System.Drawing.Point(280, 3);
            this.cmb_sandogh.Name = "cmb_sandogh";
            this.cmb_sandogh.Size = new System.Drawing.Size(177, 31);
            this.cmb_sandogh.TabIndex = 7;
            this.cmb_sandogh.Tag = "label3";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label3.Location = new System.Drawing.Point(463, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "صندوق:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(459, 506);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(78, 46);
            this.button1.TabIndex = 5;
            this.button1.Text = "انصراف";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.dg_pay2);
            this.groupBox1.Controls.Add(this.dg_SelectedGoods2);
            this.groupBox1.Controls.Add(this.dg_fishlist2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(4, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(776, 499);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(280, 467);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 29);
            this.button2.TabIndex = 7;
            this.button2.Text = "حذف";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.keybord3451);
            this.panel2.Location = new System.Drawing.Point(105, 470);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(85, 23);
            this.panel2.TabIndex = 7;
            this.panel2.Visible = false;
            // 
            // keybord3451
            // 
            this.keybord3451.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.keybord3451.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keybord3451.Location = new System.Drawing.Point(0, 0);
            this.keybord3451.Name = "keybord3451";
            this.keybord3451.Size = new System.Drawing.Size(85, 23);
            this.keybord3451.TabIndex = 0;
            // 
            // dg_pay2
            // 
            this.dg_pay2.AllowColumnDrag = false;
            this.dg_pay2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_pay2.AlternatingColors = true;
            this.dg_pay2.AlternatingRowFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dg_pay2.AlternatingRowFormatStyle.FontSize = 10F;
            this.dg_pay2.ColumnAutoResize = true;
            dg_pay2_DesignTimeLayout.LayoutString = resources.GetString("dg_pay2_DesignTimeLayout.LayoutString");
            this.dg_pay2.DesignTimeLayout = dg_pay2_DesignTimeLayout;
            this.dg_pay2.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_pay2.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_pay2.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_pay2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dg_pay2.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_pay2.GroupByBoxVisible = false;
            this.dg_pay2.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_pay2.Location = new System.Drawing.Point(20, 332);
            this.dg_pay2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dg_pay2.Name = "dg_pay2";
            this.dg_pay2.RecordNavigator = true;
            this.dg_pay2.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_pay2.Size = new System.Drawing.Size(338, 131);
            this.dg_pay2.TabIndex = 10;
            this.dg_pay2.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dg_pay2.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dg_pay2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // dg_SelectedGoods2
            // 
            this.dg_SelectedGoods2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_SelectedGoods2.AlternatingColors = true;
            this.dg_SelectedGoods2.AlternatingRowFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dg_SelectedGoods2.AlternatingRowFormatStyle.FontSize = 8F;
            this.dg_SelectedGoods2.AutomaticSort = false;
            this.dg_SelectedGoods2.BackColor = System.Drawing.Color.White;
            dg_SelectedGoods2_DesignTimeLayout.LayoutString = resources.GetString("dg_SelectedGoods2_DesignTimeLayout.LayoutString");
            this.dg_SelectedGoods2.DesignTimeLayout = dg_SelectedGoods2_DesignTimeLayout;
            this.dg_SelectedGoods2.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_SelectedGoods2.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.CellCaption;
            this.dg_SelectedGoods2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_SelectedGoods2.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_SelectedGoods2.GroupByBoxVisible = false;
            this.dg_SelectedGoods2.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_SelectedGoods2.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.StartsWith;
            this.dg_SelectedGoods2.Location = new System.Drawing.Point(20, 81);
            this.dg_SelectedGoods2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dg_SelectedGoods2.Name = "dg_SelectedGoods2";
            this.dg_SelectedGoods2.RecordNavigator = true;
            this.dg_SelectedGoods2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dg_SelectedGoods2.RowFormatStyle.BackColor = System.Drawing.Color.Empty;
            this.dg_SelectedGoods2.SelectedFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_SelectedGoods2.SelectedInactiveFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dg_SelectedGoods2.Size = new System.Drawing.Size(338, 243);
            this.dg_SelectedGoods2.TabIndex = 9;
            this.dg_SelectedGoods2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // dg_fishlist2
            // 
            this.dg_fishlist2.AllowColumnDrag = false;
            this.dg_fishlist2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dg_fishlist2.AlternatingColors = true;
            this.dg_fishlist2.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dg_fishlist2.AlternatingRowFormatStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_fishlist2.AlternatingRowFormatStyle.FontSize = 10F;
            this.dg_fishlist2.ControlStyle.HoverBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dg_fishlist2_DesignTimeLayout.LayoutString = resources.GetString("dg_fishlist2_DesignTimeLayout.LayoutString");
            this.dg_fishlist2.DesignTimeLayout = dg_fishlist2_DesignTimeLayout;
            this.dg_fishlist2.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_fishlist2.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.CellCaption;
            this.dg_fishlist2.FocusCellFormatStyle.BackColor = System.Drawing.Color.CornflowerBlue;
            this.dg_fishlist2.FocusCellFormatStyle.BackColorGradient = System.Drawing.Color.CornflowerBlue;
            this.dg_fishlist2.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dg_fishlist2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_fishlist2.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_fishlist2.GroupByBoxVisible = false;
            this.dg_fishlist2.Location = new System.Drawing.Point(364, 81);
            this.dg_fishlist2.Name = "dg_fishlist2";
            this.dg_fishlist2.RecordNavigator = true;
            this.dg_fishlist2.SelectedFormatStyle.BackColor = System.Drawing.Color.MediumSeaGreen;
            this.dg_fishlist2.SelectedFormatStyle.BackColorGradient = System.Drawing.Color.MediumSeaGreen;
            this.dg_fishlist2.SelectedFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dg_fishlist2.SelectedInactiveFormatStyle.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.dg_fishlist2.Size = new System.Drawing.Size(404, 415);
            this.dg_fishlist2.TabIndex = 6;
            this.dg_fishlist2.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextControl;
            this.dg_fishlist2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dg_fishlist2.SelectionChanged += new System.EventHandler(this.dg_fishlist2_SelectionChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(375, 506);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(78, 46);
            this.button3.TabIndex = 8;
            this.button3.Text = "کیبورد";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // bt_chk_web
            // 
            this.bt_chk_web.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.bt_chk_web.Location = new System.Drawing.Point(635, 506);
            this.bt_chk_web.Name = "bt_chk_web";
            this.bt_chk_web.Size = new System.Drawing.Size(145, 46);
            this.bt_chk_web.TabIndex = 10;
            this.bt_chk_web.Text = "برسی اطلاعات ارسال به سرور";
            this.bt_chk_web.UseVisualStyleBackColor = true;
            this.bt_chk_web.Click += new System.EventHandler(this.bt_chk_web_Click);
            // 
            // close
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.bt_chk_web);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.button1);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Name = "close";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "بستن صندوق";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.close_FormClosed);
            this.Load += new System.EventHandler(this.close_Load);
            this.Shown += new System.EventHandler(this.close_Shown);
            this.Leave += new System.EventHandler(this.close_Leave);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_pay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_SelectedGoods2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_fishlist2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
