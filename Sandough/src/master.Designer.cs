namespace Sandough
{
    partial class master
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.after_shown = new System.Windows.Forms.Timer(this.components);
            this.ms_openform = new System.Windows.Forms.MenuStrip();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer_web = new System.Windows.Forms.Timer(this.components);
            this.تنظیمانToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.پیسیپوزToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ترازوهاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.تغییررمزToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشهاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.اختتامیهToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشکلیفروشروزجاریToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشمجموعفروشToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشمجموعدریافتToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشریزدریافتToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.بستنصندوقToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.کارتمشتریToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ترازوToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.تعریفکالاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.تعریفاشتراکToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.خروجToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // after_shown
            // 
            this.after_shown.Tick += new System.EventHandler(this.after_shown_Tick);
            // 
            // ms_openform
            // 
            this.ms_openform.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ms_openform.Location = new System.Drawing.Point(0, 438);
            this.ms_openform.Name = "ms_openform";
            this.ms_openform.Size = new System.Drawing.Size(867, 24);
            this.ms_openform.TabIndex = 33;
            this.ms_openform.Text = "ms_openform";
            this.ms_openform.Visible = false;
            this.ms_openform.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ms_openform_ItemClicked);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer_web
            // 
            this.timer_web.Interval = 1000;
            this.timer_web.Tick += new System.EventHandler(this.timer_web_Tick);
            // 
            // تنظیمانToolStripMenuItem
            // 
            this.تنظیمانToolStripMenuItem.Name = "تنظیمانToolStripMenuItem";
            this.تنظیمانToolStripMenuItem.Size = new System.Drawing.Size(59, 24);
            this.تنظیمانToolStripMenuItem.Text = "تنظیمات";
            this.تنظیمانToolStripMenuItem.Click += new System.EventHandler(this.تنظیمانToolStripMenuItem_Click);
            // 
            // پیسیپوزToolStripMenuItem
            // 
            this.پیسیپوزToolStripMenuItem.Name = "پیسیپوزToolStripMenuItem";
            this.پیسیپوزToolStripMenuItem.Size = new System.Drawing.Size(72, 24);
            this.پیسیپوزToolStripMenuItem.Text = "پی سی پوز";
            this.پیسیپوزToolStripMenuItem.Click += new System.EventHandler(this.پیسیپوزToolStripMenuItem_Click);
            // 
            // ترازوهاToolStripMenuItem
            // 
            this.ترازوهاToolStripMenuItem.Enabled = false;
            this.ترازوهاToolStripMenuItem.Name = "ترازوهاToolStripMenuItem";
            this.ترازوهاToolStripMenuItem.Size = new System.Drawing.Size(60, 24);
            this.ترازوهاToolStripMenuItem.Text = "ترازو ها";
            this.ترازوهاToolStripMenuItem.Visible = false;
            this.ترازوهاToolStripMenuItem.Click += new System.EventHandler(this.ترازوهاToolStripMenuItem_Click);
            // 
            // تغییررمزToolStripMenuItem
            // 
            this.تغییررمزToolStripMenuItem.Name = "تغییررمزToolStripMenuItem";
            this.تغییررمزToolStripMenuItem.Size = new System.Drawing.Size(66, 24);
            this.تغییررمزToolStripMenuItem.Text = "تغییر رمز";
            this.تغییررمزToolStripMenuItem.Click += new System.EventHandler(this.تغییررمزToolStripMenuItem_Click);
            // 
            // گزارشهاToolStripMenuItem
            // 
            this.گزارشهاToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.اختتامیهToolStripMenuItem,
            this.گزارشکلیفروشروزجاریToolStripMenuItem,
            this.گزارشمجموعفروشToolStripMenuItem,
            this.گزارشمجموعدریافتToolStripMenuItem,
            this.گزارشریزدریافتToolStripMenuItem});
            this.گزارشهاToolStripMenuItem.Name = "گزارشهاToolStripMenuItem";
            this.گزارشهاToolStripMenuItem.Size = new System.Drawing.Size(59, 24);
            this.گزارشهاToolStripMenuItem.Text = "گزارشها";
            // 
            // اختتامیهToolStripMenuItem
            // 
            this.اختتامیهToolStripMenuItem.Name = "اختتامیهToolStripMenuItem";
            this.اختتامیهToolStripMenuItem.Size = new System.Drawing.Size(216, 24);
            this.اختتامیهToolStripMenuItem.Text = "اختتامیه";
            this.اختتامیهToolStripMenuItem.Click += new System.EventHandler(this.اختتامیهToolStripMenuItem_Click);
            // 
            // گزارشکلیفروشروزجاریToolStripMenuItem
            // 
            this.گزارشکلیفروشروزجاریToolStripMenuItem.Name = "گزارشکلیفروشروزجاریToolStripMenuItem";
            this.گزارشکلیفروشروزجاریToolStripMenuItem.Size = new System.Drawing.Size(216, 24);
            this.گزارشکلیفروشروزجاریToolStripMenuItem.Text = "گزارش کلی فروش روز جاری";
            this.گزارشکلیفروشروزجاریToolStripMenuItem.Click += new System.EventHandler(this.گزارشکلیفروشروزجاریToolStripMenuItem_Click);
            // 
            // گزارشمجموعفروشToolStripMenuItem
            // 
            this.گزارشمجموعفروشToolStripMenuItem.Name = "گزارشمجموعفروشToolStripMenuItem";
            this.گزارشمجموعفروشToolStripMenuItem.Size = new System.Drawing.Size(216, 24);
            this.گزارشمجموعفروشToolStripMenuItem.Text = "گزارش مجموع فروش";
            this.گزارشمجموعفروشToolStripMenuItem.Click += new System.EventHandler(this.گزارشمجموعفروشToolStripMenuItem_Click);
            // 
            // گزارشمجموعدریافتToolStripMenuItem
            // 
            this.گزارشمجموعدریافتToolStripMenuItem.Name = "گزارشمجموعدریافتToolStripMenuItem";
            this.گزارشمجموعدریافتToolStripMenuItem.Size = new System.Drawing.Size(216, 24);
            this.گزارشمجموعدریافتToolStripMenuItem.Text = "گزارش مجموع دریافت";
            this.گزارشمجموعدریافتToolStripMenuItem.Click += new System.EventHandler(this.گزارشمجموعدریافتToolStripMenuItem_Click);
            // 
            // گزارشریزدریافتToolStripMenuItem
            // 
            this.گزارشریزدریافتToolStripMenuItem.Name = "گزارشریزدریافتToolStripMenuItem";
            this.گزارشریزدریافتToolStripMenuItem.Size = new System.Drawing.Size(216, 24);
            this.گزارشریزدریافتToolStripMenuItem.Text = "گزارش ریز دریافت";
            this.گزارشریزدریافتToolStripMenuItem.Click += new System.EventHandler(this.گزارشریزدریافتToolStripMenuItem_Click);
            // 
            // بستنصندوقToolStripMenuItem
            // 
            this.بستنصندوقToolStripMenuItem.Name = "بستنصندوقToolStripMenuItem";
            this.بستنصندوقToolStripMenuItem.Size = new System.Drawing.Size(87, 24);
            this.بستنصندوقToolStripMenuItem.Text = "بستن صندوق";
            this.بستنصندوقToolStripMenuItem.Click += new System.EventHandler(this.بستنصندوقToolStripMenuItem_Click);
            // 
            // کارتمشتریToolStripMenuItem
            // 
            this.کارتمشتریToolStripMenuItem.Name = "کارتمشتریToolStripMenuItem";
            this.کارتمشتریToolStripMenuItem.ShowShortcutKeys = false;
            this.کارتمشتریToolStripMenuItem.Size = new System.Drawing.Size(87, 24);
            this.کارتمشتریToolStripMenuItem.Text = "تغییر اشتراک";
            this.کارتمشتریToolStripMenuItem.Click += new System.EventHandler(this.کارتمشتریToolStripMenuItem_Click_1);
            // 
            // ترازوToolStripMenuItem
            // 
            this.ترازوToolStripMenuItem.Name = "ترازوToolStripMenuItem";
            this.ترازوToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.ترازوToolStripMenuItem.Text = "ترازو";
            this.ترازوToolStripMenuItem.Visible = false;
            // 
            // تعریفکالاToolStripMenuItem
            // 
            this.تعریفکالاToolStripMenuItem.Name = "تعریفکالاToolStripMenuItem";
            this.تعریفکالاToolStripMenuItem.Size = new System.Drawing.Size(68, 24);
            this.تعریفکالاToolStripMenuItem.Text = "تعریف کالا";
            this.تعریفکالاToolStripMenuItem.Click += new System.EventHandler(this.تعریفکالاToolStripMenuItem_Click);
            // 
            // تعریفاشتراکToolStripMenuItem
            // 
            this.تعریفاشتراکToolStripMenuItem.Name = "تعریفاشتراکToolStripMenuItem";
            this.تعریفاشتراکToolStripMenuItem.Size = new System.Drawing.Size(91, 24);
            this.تعریفاشتراکToolStripMenuItem.Text = "تعریف اشتراک";
            this.تعریفاشتراکToolStripMenuItem.Click += new System.EventHandler(this.تعریفاشتراکToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(73, 24);
            this.toolStripMenuItem1.Text = "قفل صفحه";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click_1);
            // 
            // خروجToolStripMenuItem
            // 
            this.خروجToolStripMenuItem.Name = "خروجToolStripMenuItem";
            this.خروجToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.خروجToolStripMenuItem.Text = "خروج";
            this.خروجToolStripMenuItem.Click += new System.EventHandler(this.خروجToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Enabled = false;
            this.menuStrip1.Font = new System.Drawing.Font("IRANSansX", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.تنظیمانToolStripMenuItem,
            this.پیسیپوزToolStripMenuItem,
            this.تغییررمزToolStripMenuItem,
            this.گزارشهاToolStripMenuItem,
            this.بستنصندوقToolStripMenuItem,
            this.تعریفکالاToolStripMenuItem,
            this.تعریفاشتراکToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripMenuItem1,
            this.کارتمشتریToolStripMenuItem,
            this.خروجToolStripMenuItem,
            this.ترازوToolStripMenuItem,
            this.ترازوهاToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(867, 28);
            this.menuStrip1.TabIndex = 35;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(95, 24);
            this.toolStripMenuItem2.Text = "فاکتور اینترنتی";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click_1);
            // 
            // master
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(867, 462);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ms_openform);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "master";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "حسابداری صبا - صندوق";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.master_FormClosing);
            this.Load += new System.EventHandler(this.master_Load);
            this.Shown += new System.EventHandler(this.master_Shown);
            this.Leave += new System.EventHandler(this.master_Leave);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer after_shown;
        public System.Windows.Forms.MenuStrip ms_openform;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer_web;
        private System.Windows.Forms.ToolStripMenuItem تنظیمانToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem پیسیپوزToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ترازوهاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem تغییررمزToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem گزارشهاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem اختتامیهToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem گزارشکلیفروشروزجاریToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem گزارشمجموعفروشToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem بستنصندوقToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem کارتمشتریToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ترازوToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem تعریفکالاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem تعریفاشتراکToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem خروجToolStripMenuItem;
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem گزارشمجموعدریافتToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem گزارشریزدریافتToolStripMenuItem;
    }
}
