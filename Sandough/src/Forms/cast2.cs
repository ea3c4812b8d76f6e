/*
 * Shows a searchable grid of person accounts and links the chosen account to the value passed to
 * the constructor (kept in fi), with side tools to save the selected person's birth and marriage
 * dates and to find or create a person by mobile number. Shown fills the grid from cast_sp.
 * Keystrokes in the grid or the account box add to a pattern wrapped in percent signs that
 * fill_textbox searches, and each selection change copies the current row into the text boxes.
 * Enter, a single phone match and a newly added person all end in dataGridView1_KeyDown with
 * Keys.Return, which validates the account and closes the form with OK. The handlers share sstr,
 * st and conn, and sstr only grows until Left or Right clears it.
 */
namespace Sandough.Forms
{
    using Janus.Windows.GridEX;
    using Sandough;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public partial class cast2 : Form
    {
        /// <summary>
        /// Error code passed to msg.ok together with addtext. Each catch block sets its own value
        /// first, so the code shown to the user tells which step failed.
        /// </summary>
        private int block = 0;
        /// <summary>
        /// Shared by cast_Shown and the account check in dataGridView1_KeyDown. Each use opens it
        /// and closes it in a finally block, so it is closed again between calls.
        /// </summary>
        private SqlConnection conn = new SqlConnection(mainclass.ConString);

        /// <summary>
        /// The argument is stored in fi, which is later passed to the credit check, the payment
        /// check and superi_fn.change_idcast.
        /// </summary>
        public cast2(int fish)
        {
            this.InitializeComponent();
            this.fi = fish;
        }

        /// <summary>
        /// Runs the search and binds the result to the grid. The pattern comes from cchar.Text, not
        /// from str_search. Every caller sets cchar to the same string it passes, so both hold the
        /// same value.
        /// </summary>
        private void fill_textbox(string str_search)
        {
            try
            {
                int num = 0;
                int num2 = 0;
                DataSet ds = new DataSet();
                // The pattern is run through mainclass.uch before it is searched, so the search
                // uses the same conversion that add_tafseal applies to stored names.
                ds = mainclass.search(mainclass.uch(this.cchar.Text));
                this.dg_cast2.DataSource = ds.Tables[0];
                this.st = 2;
                // When nothing matches, the account box is cleared so that a later Enter does not
                // act on an account from an earlier search.
                if (this.dg_cast2.RowCount > 0)
                {
                    num = Convert.ToInt32(this.dg_cast2.CurrentRow.Cells["id"].Value);
                    num2 = Convert.ToInt32(this.dg_cast2.CurrentRow.Cells["id"].Value);
                    // Pre-fills the account box with the current row's id, so that Enter straight
                    // after typing picks that row.
                    this.tb_shhesab_cast.Text = this.dg_cast2.CurrentRow.Cells["id"].Value.ToString();
                }
                else
                {
                    this.tb_shhesab_cast.Clear();
                }
            }
            catch (Exception exception)
            {
                // Sets the message and code shown to the user, then records the exception through
                // run_sp.set_exception_log.
                this.addtext = "جستجوي متن وارد شده و تنظيم پارامترها";
                this.block = 800;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// This is the handler the designer wires to DoubleClick. It sends Enter to the focused
        /// control, which on the grid runs the Keys.Return path of dataGridView1_KeyDown.
        /// </summary>
        private void dataGridView1_DoubleClickdg_barcod_group_DoubleClick(object sender, EventArgs e)
        {
            SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// Central key handler for the grid. Other handlers also call it directly with a made-up
        /// Keys.Return, so that every way of choosing an account ends in the same checks and
        /// reassignment at the bottom.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            Exception exception;
            switch (e.KeyCode)
            {
                // Left and Right reset the search. "%%" matches every row, so the full list comes
                // back and sstr starts again from empty.
                case Keys.Left:
                case Keys.Right:
                    try
                    {
                        this.sstr = "";
                        this.tb_search_cast.Text = "";
                        this.cchar.Text = "%%";
                        this.fill_textbox(this.cchar.Text);
                        return;
                    }
                    catch (Exception exception1)
                    {
                        exception = exception1;
                        this.addtext = "خالي كردن متغيير هاي جستجو";
                        this.block = 802;
                        msg.ok(this.block, this.addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                        return;
                    }

                case Keys.Escape:
                    try
                    {
                        base.DialogResult = DialogResult.Cancel;
                        base.Close();
                        return;
                    }
                    catch (Exception exception2)
                    {
                        exception = exception2;
                        this.addtext = "بستن فرم";
                        this.block = 803;
                        msg.ok(this.block, this.addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                        return;
                    }

                // Tab moves focus to the account box so the user can type a number directly.
                case Keys.Tab:
                    try
                    {
                        this.tb_shhesab_cast.Focus();
                    }
                    catch (Exception exception3)
                    {
                        exception = exception3;
                        this.addtext = "انتقال فكوس به تكست باكس";
                        this.block = 804;
                        msg.ok(this.block, this.addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                    }
                    return;

                // Enter goes on to the checks below only if the account box is non-empty, numeric
                // and the grid has at least one row. Any other case returns without doing
                // anything.
                case Keys.Return:
                    try
                    {
                        if (!string.IsNullOrEmpty(this.tb_shhesab_cast.Text.Trim()))
                        {
                            if (!mainclass.IsNumeric(this.tb_shhesab_cast.Text, "", 0, 0))
                            {
                                // Non-numeric input shows a message and moves focus to the
                                // read-only search box instead of going on.
                                MessageBox.Show("لطفا عدد را با دقت وارد كنيد");
                                this.tb_search_cast.Focus();
                                return;
                            }
                            if (this.dg_cast2.RowCount != 0)
                            {
                                this.tb_shhesab_cast.Text = this.tb_shhesab_cast.Text.Trim();
                                // The break leaves the switch and continues to the reassignment
                                // code after it. Every other case returns.
                                break;
                            }
                        }
                        return;
                    }
                    catch (Exception exception4)
                    {
                        exception = exception4;
                        this.addtext = "بررسي با ارزش بودن عدد وارد شده به عنوا شماره حساب";
                        this.block = 805;
                        msg.ok(this.block, this.addtext);
                        run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                    }
                    break;

                default:
                    return;
            }
            int num = 0;
            int i = 0;
            int num3 = 0;
            // The whole reassignment runs only for a numeric account text. Otherwise the handler
            // ends silently.
            if (mainclass.IsNumeric(this.tb_shhesab_cast.Text, "", 0, 0))
            {
                try
                {
                    num = 0;
                    // Mode 3 of cast_sp takes @id and reports through the output parameter @outvar
                    // whether that account exists.
                    this.st = 3;
                    i = 0;
                    num3 = Convert.ToInt32(this.tb_shhesab_cast.Text);
                    // Account numbers below globalvariables.user_database_count are refused,
                    // except exactly idmainmatch + 1. For example, with a count of 5 and
                    // idmainmatch 2, the numbers 1, 2 and 4 are refused while 3 is accepted.
                    if ((num3 < globalvariables.user_database_count) && ((globalvariables.idmainmatch + 1) != num3))
                    {
                        MessageBox.Show("شماره حسابهای 1 تا 20 جهت استفاده در صندوقها رزرو شده است و شما امکان فروش به آنها را ندارید");
                        return;
                    }
                    this.conn.Open();
                    SqlCommand selectCommand = this.conn.CreateCommand();
                    selectCommand.CommandText = "cast_sp";
                    selectCommand.CommandType = CommandType.StoredProcedure;
                    selectCommand.Parameters.AddWithValue("@st", this.st);
                    selectCommand.Parameters.AddWithValue("@id", num3);
                    SqlParameter parameter = selectCommand.Parameters.Add("@outvar", SqlDbType.Int);
                    parameter.Direction = ParameterDirection.Output;
                    selectCommand.ExecuteNonQuery();
                    // The output value is read after ExecuteNonQuery, because output parameters
                    // are filled only once the command has run.
                    i = (int)selectCommand.Parameters["@outvar"].Value;
                }
                catch (Exception exception5)
                {
                    exception = exception5;
                    this.addtext = "بررسي موجود بودن شماره حساب در حسابها";
                    this.block = 806;
                    msg.ok(this.block, this.addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                }
                finally
                {
                    // Runs even when the query failed. In that case i stays 0, so the next check
                    // reports that the account does not exist and stops.
                    this.conn.Close();
                }
                try
                {
                    // An @outvar of 0 means the account was not found, and the form stays open.
                    if (i == 0)
                    {
                        MessageBox.Show("چنين اشتراكي نداريم");
                        return;
                    }
                }
                catch (Exception exception6)
                {
                    exception = exception6;
                }
                int newidm = Convert.ToInt32(this.tb_shhesab_cast.Text);
                // main.sum_factor works out a total for the chosen account, which the credit check
                // uses together with fi.
                decimal sum_factor = main.sum_factor(newidm);
                try
                {
                    // When run_sp.check_credit_addkala returns false, the handler stops with a
                    // message and nothing is reassigned.
                    if (!run_sp.check_credit_addkala(newidm, sum_factor, this.fi))
                    {
                        MessageBox.Show("امکان تغییر شماره فاکتور وجود ندارد، بدهی بیش از اعتبار است");
                        return;
                    }
                }
                catch (Exception exception7)
                {
                    exception = exception7;
                    this.addtext = "بررسي اعتبار مشتري";
                    this.block = 0xd1;
                    msg.ok(this.block, this.addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                }
                // The one reserved number allowed by the earlier check gets an extra test:
                // main.chk_sum_pay(0, fi) must pass before the move goes ahead.
                if (globalvariables.idmainmatch + 1 == num3)
                {
                    if (!main.chk_sum_pay(0M, this.fi))
                    {
                        MessageBox.Show(" دراین فیش پرداختها بیش از جمع فیش است و امکان انتقال آن به حسابهای صندوق  وجود ندارد", "cyvelin");
                        return;
                    }
                }
                try
                {
                    // Does the actual reassignment. If it throws, allowed_quit ends the whole
                    // application after logging.
                    superi_fn.change_idcast(newidm, this.fi);
                }
                catch (Exception exception8)
                {
                    exception = exception8;
                    this.addtext = "انتقال شماره حساب به كلاس اف ان كست--خروج اجباري";
                    this.block = 807;
                    msg.ok(this.block, this.addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                    this.allowed_quit();
                }
                try
                {
                    // Closes with OK so the caller can tell that an account was assigned. Escape
                    // paths close with Cancel.
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
                catch (Exception exception9)
                {
                    exception = exception9;
                }
            }
        }

        /// <summary>
        /// Looks up the open form named "master", clears its flag_clmaster and calls
        /// Application.Exit. Any failure, such as that form not being open, is reported with code
        /// 808.
        /// </summary>
        private void allowed_quit()
        {
            try
            {
                master master = (master)Application.OpenForms["master"];
                master.flag_clmaster = false;
                Application.Exit();
            }
            catch (Exception exception)
            {
                this.addtext = "خروج مجاز";
                this.block = 808;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        /// <summary>
        /// Maximizes the form and places panel2 five pixels below the grid. With the grid at top 90
        /// and height 207, panel2.Top becomes 302, and its height fills the rest of the form minus
        /// 20.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel2.Left = 5;
            this.panel2.Top = (this.dg_cast2.Top + this.dg_cast2.Height) + 5;
            this.panel2.Width = base.Width - 10;
            this.panel2.Height = (base.Height - this.panel2.Top) - 20;
            this.panel2.Visible = true;
            this.dg_cast2.Focus();
        }

        private void virtualKeyboardControl1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the birth date typed in tb_berthdate for the selected grid row. It needs a
        /// selected row and a date that main.isdatep accepts.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (this.dg_cast2.Row < 0)
            {
                MessageBox.Show("اشتراکی انتخاب نشده است");
            }
            else
            {
                // The person id is read from the grid row and not from the account box, so typing
                // in the box does not change which row gets updated.
                int num = Convert.ToInt32(this.dg_cast2.GetRow().Cells["id"].Value.ToString());
                if (!main.isdatep(tb_berthdate.Text))
                {
                    MessageBox.Show("تاریخ معتبر نیست");
                    tb_berthdate.Focus();
                    tb_berthdate.SelectAll();
                    return;
                }
                SqlConnection connection = new SqlConnection(mainclass.ConString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                // The timeout is 15000 seconds, the same as the marriage date save uses.
                command.CommandTimeout = 15000;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "change_birthdate";
                try
                {
                    connection.Open();
                    // Mode 1 of change_birthdate is used for the birth date, and mode 2 in
                    // btn_mariaj_Click for the marriage date. The text is converted with
                    // mainclass.ToSmalMiladiDate before it is sent.
                    command.Parameters.AddWithValue("@st", 1);
                    command.Parameters.AddWithValue("@idcast", num);
                    command.Parameters.AddWithValue("birthdate", mainclass.ToSmalMiladiDate(this.tb_berthdate.Text));
                    command.ExecuteNonQuery();
                    // Writes the typed text into the grid cell, so the grid shows the new value
                    // without loading the list again.
                    this.dg_cast2.GetRow().Cells["birthdate"].Text = this.tb_berthdate.Text;
                }
                catch (SqlException exception)
                {
                    MessageBox.Show(exception.Message);
                }
                catch (Exception exception2)
                {
                    MessageBox.Show(exception2.Message);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Same flow as the birth date save, except the date is checked before the id is read.
        /// </summary>
        private void btn_mariaj_Click(object sender, EventArgs e)
        {
            if (this.dg_cast2.Row < 0)
            {
                MessageBox.Show("اشتراکی انتخاب نشده است");
            }
            else if (!main.isdatep(this.tb_mariaj.Text))
            {
                MessageBox.Show("تاریخ معتبر نیست");
                this.tb_mariaj.Focus();
                this.tb_mariaj.SelectAll();
            }
            else
            {
                int num = Convert.ToInt32(this.dg_cast2.GetRow().Cells["id"].Value.ToString());
                SqlConnection connection = new SqlConnection(mainclass.ConString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                // 0x3a98 is 15000 seconds, the same timeout as the birth date save.
                command.CommandTimeout = 0x3a98;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "change_birthdate";
                try
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@st", 2);
                    command.Parameters.AddWithValue("@idcast", num);
                    command.Parameters.AddWithValue("@mariajdate", mainclass.ToSmalMiladiDate(this.tb_mariaj.Text));
                    command.ExecuteNonQuery();
                    // Updates the visible cell only after ExecuteNonQuery returns. A failed save
                    // leaves the old value in the grid.
                    this.dg_cast2.GetRow().Cells["mariajdate"].Text = this.tb_mariaj.Text;
                }
                catch (SqlException exception)
                {
                    MessageBox.Show(exception.Message);
                }
                catch (Exception exception2)
                {
                    MessageBox.Show(exception2.Message);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Any exception from s.frm_close is swallowed, so closing the form never shows an error.
        /// </summary>
        private void cast_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                s.frm_close(this);
            }
            catch (Exception)
            {
            }
        }
        private void cast_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the full person list from cast_sp in mode 1 and binds it to the grid, then reads
        /// run_sp.b1_sp(1, 0) into a local table. Each step has its own error code.
        /// </summary>
        private void cast_Shown(object sender, EventArgs e)
        {
            this.st = 1;
            DataSet ds = new DataSet();
            ds.Clear();
            Exception exception;
            try
            {
                this.conn.Open();
                SqlCommand selectCommand = this.conn.CreateCommand();
                selectCommand.CommandType = CommandType.StoredProcedure;
                selectCommand.CommandText = "cast_sp";
                selectCommand.Parameters.AddWithValue("@st", this.st);
                // SqlDataAdapter.Fill runs on the connection opened just above. The finally block
                // closes it whether or not Fill succeeds.
                new SqlDataAdapter(selectCommand).Fill(ds);
            }
            catch (Exception exception1)
            {
                exception = exception1;
                this.addtext = "دريافت اطلاعات از اس كيو ال جهت پر كرد گريد ليست اشخاص";
                this.block = 810;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
            finally
            {
                this.conn.Close();
            }
            try
            {
                // If the fill failed, the DataSet has no table. This access then throws and is
                // reported as code 811 instead of crashing.
                this.dg_cast2.DataSource = ds.Tables[0];
                // Clears the account box so the form opens with no account chosen, even though
                // binding may already have raised SelectionChanged.
                this.tb_shhesab_cast.Clear();
            }
            catch (Exception exception2)
            {
                exception = exception2;
                this.addtext = "پر كرد گريد ليست اشخاص";
                this.block = 811;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
            this.st = 1;
            DataTable table = new DataTable();
            try
            {
                table = run_sp.b1_sp(this.st, 0);
            }
            catch (Exception exception3)
            {
                exception = exception3;
                this.addtext = "دريافت اطلاعات حساب پايه سيستم جهت نوشتن در تكس باكس شماره حساب";
                this.block = 812;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
            try
            {
            }
            catch (Exception exception4)
            {
                exception = exception4;
                this.addtext = "نوشتن شماره حساب پايه در تكس باكس شماره حساب";
                this.block = 813;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        /// <summary>
        /// Typing in the grid adds to the search. A character is added when it is an ASCII letter,
        /// is in 128–254 or 1515–1740, or is in '(' through '9' except '/'. Other keys, such as
        /// space and control characters, are ignored.
        /// </summary>
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!((((e.KeyChar < 'A') || (e.KeyChar > 'Z')) && ((e.KeyChar < 'a') || (e.KeyChar > 'z'))) && ((e.KeyChar <= 127) || (e.KeyChar >= 255)) && (((e.KeyChar <= 1514) || (e.KeyChar >= 1741)) && (((e.KeyChar <= '\'') || (e.KeyChar >= ':')) || (e.KeyChar == '/')))))
                {
                    // Typing 'a' and then 'b' makes sstr "ab" and cchar "%ab%". Each key runs a
                    // new search over the whole pattern.
                    this.sstr = this.sstr + e.KeyChar;
                    this.tb_search_cast.Text = this.sstr;
                    this.cchar.Text = "%" + this.sstr + "%";
                    this.fill_textbox(this.cchar.Text);
                }
            }
            catch (Exception exception)
            {
                this.addtext = "اضافه كردن حرف وارد شده به متغيير اس اس تي ار  و انجام جستجو";
                this.block = 0x321;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        /// <summary>
        /// Characters in 127–255 or 1514–1741, with both ends included, are sent to the grid search
        /// instead of the account box, while digits and Latin letters are typed normally. KeyChar
        /// is replaced by a space so the original character is not inserted.
        /// </summary>
        private void tb_shhesab_cast_KeyPress(object sender, KeyPressEventArgs e)
        {
            Exception exception;
            if (((e.KeyChar >= 127) && (e.KeyChar <= 255)) || ((e.KeyChar >= 1514) && (e.KeyChar <= 1741)))
            {
                try
                {
                    this.dg_cast2.Focus();
                    // The account box is emptied first. fill_textbox then fills it with the id of
                    // the current row of the new result.
                    this.tb_shhesab_cast.Text = "";
                    this.sstr = this.sstr + e.KeyChar;
                    this.tb_search_cast.Text = this.sstr;
                    this.cchar.Text = "%" + this.sstr + "%";
                    this.fill_textbox(this.cchar.Text);
                    e.KeyChar = ' ';
                }
                catch (Exception exception1)
                {
                    exception = exception1;
                    this.addtext = "انتقال فكوس به ليست اشخاص در صورت فشردن يك حرف و پر كردن تكست شماره حساب";
                    this.block = 814;
                    msg.ok(this.block, this.addtext);
                    run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
                }
            }
            try
            {
                // Enter in the account box is passed on as Keys.Return to the grid handler, so a
                // typed number is checked the same way as a picked row.
                if (e.KeyChar == '\r')
                {
                    KeyEventArgs args = new KeyEventArgs(Keys.Return);
                    this.dataGridView1_KeyDown(sender, args);
                }
            }
            catch (Exception exception2)
            {
                exception = exception2;
                this.addtext = "اجراي كي دون گريد با ارسال كليد اينتر";
                this.block = 815;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        private void tb_shhesab_cast_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                }
            }
            catch (Exception exception)
            {
                this.addtext = " بستن فرم با استفاده از كليد اسكيپ بر روي تكست باكس شماره حساب ";
                this.block = 816;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        /// <summary>
        /// Wired to the grid's SelectionChanged, Click and Enter events. It copies the current
        /// row's id, birth date and marriage date into their boxes, and does nothing on an empty
        /// grid.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            Exception exception;
            try
            {
                if (this.dg_cast2.RowCount <= 0)
                {
                    return;
                }
            }
            catch (Exception exception1)
            {
                exception = exception1;
                this.addtext = "بررسي تعداد ركوردها و خروج از ايونت در صورت صفر بودن";
                this.block = 820;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
            try
            {
                if (this.dg_cast2.RowCount > 0)
                {
                    this.tb_shhesab_cast.Text =dg_cast2.CurrentRow.Cells["id"].Value.ToString();
                    // A DBNull cell turns into an empty string through ToString, so people without
                    // a date leave the box blank.
                    this.tb_berthdate.Text = this.dg_cast2.CurrentRow.Cells["birthdate"].Value.ToString();
                    this.tb_mariaj.Text =dg_cast2.CurrentRow.Cells["mariajdate"].Value.ToString();
                }
            }
            catch (Exception exception2)
            {
                exception = exception2;
                this.addtext = "خواندن شماره حساب از گريد ونوشتن آن در تكس باكس";
                this.block = 0x331;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
        }

        /// <summary>
        /// On leaving the box, main.machdate rewrites the text. The result is kept only if
        /// main.isdatep accepts it. Otherwise the user's original text stays for the save button to
        /// reject.
        /// </summary>
        private void tb_berthdate_Leave(object sender, EventArgs e)
        {
            string date = this.tb_berthdate.Text;
            date = main.machdate(date);
            if (main.isdatep(date))
            {
                this.tb_berthdate.Text = date;
            }
        }

        private void tb_mariaj_Leave(object sender, EventArgs e)
        {
            string date = this.tb_mariaj.Text;
            date = main.machdate(date);
            if (main.isdatep(date))
            {
                this.tb_mariaj.Text = date;
            }
        }

        /// <summary>
        /// Enter moves focus to the matching save button, so a second Enter saves the date.
        /// </summary>
        private void tb_mariaj_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btn_mariaj.Focus();
            }
        }

        private void tb_berthdate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.bt_birthdate.Focus();
            }
        }

        /// <summary>
        /// Checks the mobile number when its box loses focus and looks it up with search_tel_sp. An
        /// empty box is skipped so the user can leave the field without an error.
        /// </summary>
        private void textBox1_Leave(object sender, EventArgs e)
        {
            if (this.tb_tel.Text.Length == 0)
            {
                return;
            }
            // A 10-character entry without a leading zero gets one. For example, "1234567890"
            // becomes "01234567890", which then passes the 11-digit check.
            if ((this.tb_tel.Text.Length == 10) && (this.tb_tel.Text.Substring(0, 1) != "0"))
            {
                this.tb_tel.Text = "0" + this.tb_tel.Text;
            }
            // The format check runs after the zero is added, so the message reports whatever still
            // fails after that correction.
            if (!mainclass.IsNumeric(this.tb_tel.Text, "", 0, 1))
            {
                MessageBox.Show("شماره موبایل باید عدد 11 رقمی باشد");
                this.tb_tel.Focus();
                this.tb_tel.SelectAll();
            }
            else if (this.tb_tel.Text.Length != 11)
            {
                MessageBox.Show("شماره وارد شده 11 رقم نیست");
                this.tb_tel.Focus();
                this.tb_tel.SelectAll();
            }
            else
            {
                SqlConnection connection = new SqlConnection(mainclass.ConString);
                SqlCommand command = new SqlCommand();
                DataSet ds = new DataSet();
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = 15000;
                command.CommandText = "search_tel_sp";
                try
                {
                    command.Parameters.AddWithValue("@st", 1);
                    command.Parameters.AddWithValue("@tel", this.tb_tel.Text.Trim());
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    adapter.Fill(ds);
                    // Only an exact single match is used. It fills the name and account and runs
                    // the Enter path, which can reassign and close the form. With zero or several
                    // matches nothing changes.
                    if (ds.Tables[0].Rows.Count == 1)
                    {
                        this.tb_nam.Text = ds.Tables[0].Rows[0]["nam"].ToString();
                        this.tb_shhesab_cast.Text = ds.Tables[0].Rows[0]["id"].ToString();
                        this.tb_shhesab_cast.Focus();
                        KeyEventArgs args = new KeyEventArgs(Keys.Return);
                        this.dataGridView1_KeyDown(sender, args);
                    }
                }
                catch (SqlException exception)
                {
                    MessageBox.Show(exception.Message);
                }
                catch (Exception exception2)
                {
                    MessageBox.Show(exception2.Message);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        private void tb_tel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.tb_nam.Focus();
            }
        }

        /// <summary>
        /// Enter with a name adds a new person through add_tafseal. An empty name only shows a
        /// message.
        /// </summary>
        private void tb_nam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.tb_nam.Text.Trim().Length == 0)
                {
                    MessageBox.Show("لطفا نام را مشخص کنید");
                }
                else
                {
                    this.add_tafseal();
                }
            }
        }

        /// <summary>
        /// Asks newcast1_sp in mode 1 for a single value and writes that value plus one into the
        /// hidden tb_shomarehesab_newcast1. For example, 150 gives "151".
        /// </summary>
        private void filltb_shomarehesab()
        {
            SqlConnection connection = new SqlConnection(mainclass.ConString);
            try
            {
                this.st = 1;
                int lastId = 0;
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "newcast1_sp";
                command.Parameters.Add("@st", SqlDbType.Int);
                command.Parameters["@st"].Value = this.st;
                object result = command.ExecuteScalar();
                // The direct int cast throws if the procedure returns no row or a non-int value.
                // The error is reported as code 407, and the hidden box keeps its previous text.
                lastId = (int)result;
                this.tb_shomarehesab_newcast1.Text = Convert.ToString(lastId + 1);
            }
            catch (Exception exception)
            {
                this.addtext = "دريافت شماره حساب";
                this.block = 407;
                msg.ok(this.block, this.addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exception.Message, "");
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Creates a person from the typed name and mobile under the next free account number, then
        /// picks that person as if Enter had been pressed on it.
        /// </summary>
        private void add_tafseal()
        {
            // Must run first: the account number read below comes from the hidden box this call
            // fills.
            this.filltb_shomarehesab();
            DateTime createDate = default(DateTime);
            int moinId = 0;
            string tel = "";
            string name = "";
            string address = "";
            string description = "";
            decimal credit = 0M;
            decimal balance = 0M;
            string searchText = "";
            int newId = 0;
            string extra1 = "";
            string extra2 = "";
            string extra3 = "";
            string cleanName = "";
            int accountNumber = 0;
            int flag = 0;
            int active = 1;
            int group = 0;
            Exception exception;
            try
            {
                cleanName = mainclass.uch(this.tb_nam.Text.Trim());
                accountNumber = Convert.ToInt32(this.tb_shomarehesab_newcast1.Text);
                createDate = DateTime.Now.Date;
                // The moin id is the largest id that main.Dmax finds in table moin under the
                // condition ms=1. It is passed in two places of the add_newperson call.
                moinId = Convert.ToInt32(main.Dmax("id", "moin", "ms=1"));
                flag = 0;
                tel = this.tb_tel.Text;
                name = this.tb_nam.Text;
                address = "";
                description = "";
                credit = 0M;
                balance = 0M;
                // The search text is the converted name followed by the mobile number. For
                // example, name "x" and mobile "01234567890" give "x01234567890", so either part
                // can be found.
                searchText = mainclass.uch(this.tb_nam.Text.Trim()) + tel;
                newId = Convert.ToInt32(this.tb_shomarehesab_newcast1.Text);
                extra1 = "";
                extra2 = "";
                extra3 = "";
            }
            catch (Exception exception1)
            {
                exception = exception1;
                MessageBox.Show(exception.Message);
            }
            try
            {
                // newId is passed as the id, as another number argument and as its string form. A
                // true result means the person was stored.
                if (run_sp.add_newperson(newId, 1, moinId, newId, name, tel, address, description, searchText, createDate, Convert.ToString(newId), active, Convert.ToDecimal(credit), Convert.ToDecimal(balance), moinId, group, extra1, flag, extra2, extra3))
                {
                    this.tb_shhesab_cast.Text = this.tb_shomarehesab_newcast1.Text;
                    KeyEventArgs args = new KeyEventArgs(Keys.Return);
                    // Puts the new number in the account box and runs the Enter path with a null
                    // sender. That path then checks the new account and reassigns it like any
                    // other.
                    this.dataGridView1_KeyDown(null, args);
                }
                else
                {
                    MessageBox.Show("شخص جديد اضافه نشد دوباره امتحان كنيد");
                }
            }
            catch (Exception exception2)
            {
                exception = exception2;
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Constructor argument, passed to the credit check, the payment check and
        /// superi_fn.change_idcast.
        /// </summary>
        int fi = 0;
        /// <summary>
        /// Typed search characters collected across key presses. Only Left or Right in the grid
        /// resets it.
        /// </summary>
        private string sstr = "";
        /// <summary>
        /// Message text passed to msg.ok with block. Each catch sets it to describe the step that
        /// failed.
        /// </summary>
        private string addtext = "";
              
        private int st = 0;
    }
}
