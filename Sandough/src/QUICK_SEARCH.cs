/*
 * Windows Forms dialog that fills an editable grid from the prcq stored procedure when it loads,
 * and saves each edited q_s cell back to the database. On a cell update, the row's id selects the
 * record. The new q_s is written first, then unam is rebuilt from nam, barcod and q_s.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace Sandough
{
    public class quick_search : Form
    {
        public quick_search()
        {
            InitializeComponent();
        }
        #region(Var Declaration)
        string sstr = "%%";
        #endregion
        private void quick_search_Load(object sender, EventArgs e)
        {
            refresh_grid();
        }
        /// <summary>
        /// Binds the grid to the first table the procedure returns; on a SqlException it returns
        /// silently and the grid keeps its earlier contents.
        /// </summary>
        private void refresh_grid()
        {
            SqlConnection conn = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "prcq";
                cmd.Parameters.AddWithValue("@idanbar", 1);
                cmd.Parameters.AddWithValue("@ns", 1);
                cmd.Parameters.AddWithValue("@sstr", sstr);
                SqlDataAdapter mAdapter = new SqlDataAdapter(cmd);
                mAdapter.Fill(ds);
                dg_quick.DataSource = ds.Tables[0];
            }
            catch (SqlException) { return; }
        }

        private void dg_quick_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // A negative Row means no current record, so there is no id to update.
            if (dg_quick.Row < 0) return;
                int id = Convert.ToInt32(dg_quick.GetValue("id").ToString());
                string s1 = dg_quick.GetRow().Cells["q_s"].Text;
                // Single quotes are doubled so the text stays inside the SQL literal, e.g. O'Neil
                // becomes O''Neil; a null cell text is saved as an empty string.
                string v = "update fn_prc() set q_s='" + (s1 ?? "").Replace("'", "''") + "' where mainid=" + id.ToString();
                SqlConnection conn = new SqlConnection(mainclass.ConString);
                mainclass.runsql(v, conn);
                // Must run after the q_s update so unam includes the new value; a null barcod or
                // q_s counts as empty and is trimmed.
                v = "update fn_prc() set unam=dbo.fn_unam(nam)+ltrim(rtrim(isnull(barcod,'')))+ ltrim(rtrim(isnull(q_s,''))) where mainid=" + id.ToString();
                mainclass.runsql(v, conn);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void dg_quick_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {

        }

        private System.ComponentModel.IContainer components = null;
        private Janus.Windows.GridEX.GridEX dg_quick;
        private System.Windows.Forms.Button button1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout dg_quick_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quick_search));
            this.dg_quick = new Janus.Windows.GridEX.GridEX();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_quick)).BeginInit();
            this.SuspendLayout();
            // 
            // dg_quick
            // 
            this.dg_quick.AllowColumnDrag = false;
            this.dg_quick.AlternatingColors = true;
            this.dg_quick.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dg_quick_DesignTimeLayout.LayoutString = resources.GetString("dg_quick_DesignTimeLayout.LayoutString");
            this.dg_quick.DesignTimeLayout = dg_quick_DesignTimeLayout;
            this.dg_quick.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_quick.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dg_quick.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_quick.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dg_quick.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_quick.GroupByBoxVisible = false;
            this.dg_quick.Location = new System.Drawing.Point(12, 12);
            this.dg_quick.Name = "dg_quick";
            this.dg_quick.RecordNavigator = true;
            this.dg_quick.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dg_quick.SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.Window;
            this.dg_quick.Size = new System.Drawing.Size(734, 436);
            this.dg_quick.TabIndex = 13;
            this.dg_quick.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.dg_quick.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dg_quick_CellValueChanged);
            this.dg_quick.CellUpdated += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dg_quick_CellUpdated);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.button1.Location = new System.Drawing.Point(655, 454);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 35);
            this.button1.TabIndex = 14;
            this.button1.Text = "خروج";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // quick_search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 510);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dg_quick);
            this.Name = "quick_search";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "جستجوی سریع";
            this.Load += new System.EventHandler(this.quick_search_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_quick)).EndInit();
            this.ResumeLayout(false);
        }
    }//End of Class
}
