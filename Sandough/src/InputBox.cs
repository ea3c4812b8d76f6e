/*
 * Shows a modal, masked single-line prompt and returns the typed text. Show builds an
 * InputBoxForm, hooks its Closing event to SetReturnValue and blocks in ShowDialog. OK stores the
 * text in the form's returnValue before closing, and Cancel stores an empty string. SetReturnValue
 * then copies that value into the static returnValue, which Show returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Sandough
{
	public class InputBox
	{
		public static string Show( string prompt, string title )
		{
			InputBoxForm frm = new InputBoxForm( prompt, title );
			frm.Closing +=new CancelEventHandler( SetReturnValue );
			frm.ShowDialog();
			// Closing the window with its title-bar button leaves the form's returnValue at its
			// initial empty string, so the result is empty.
			return returnValue;
		}
		public static string Show( string prompt, string title ,string text )
		{
			InputBoxForm frm = new InputBoxForm( prompt, title ,text );
            frm.Closing += new CancelEventHandler(SetReturnValue);
            frm.ShowDialog();
            return returnValue;
		}
        public static string Show(string prompt)
        {
            return Show(prompt, "");
        }
        private static string addtext="";
        private static int block=0;        
		private static void SetReturnValue( object sender, CancelEventArgs e )
		{
            try
            {
                returnValue = ( ( InputBoxForm )sender ).returnValue;
            }
            catch (Exception ex)
            {
            }
		}
		/// <summary>
		/// Static and shared by every Show call; each dialog overwrites it while closing.
		/// </summary>
		private static string returnValue = string.Empty;
		public InputBox() { }
		private class InputBoxForm : System.Windows.Forms.Form
		{
			private System.Windows.Forms.Button btnOk;
			private System.Windows.Forms.Button btnCancel;
			private System.Windows.Forms.TextBox txt;
			private System.Windows.Forms.Label lbl;
			private string prompt;
			private string title; 
			public string returnValue = string.Empty;
			public InputBoxForm( string prompt, string title )
			{
                try
                {
                    this.title = title;
                    this.prompt = prompt;
                    InitializeComponent();
                }
                catch (Exception ex)
                {
                }

			}
			public InputBoxForm( string prompt, string title, string text )
			{
                try
                {
                    this.title = title;
                    this.prompt = prompt;
                    InitializeComponent();
                    // The prefill must come after InitializeComponent, because txt is null until
                    // then.
                    txt.Text = text;
                }
                catch (Exception ex)
                {
                }
			}
			/// <summary>
			/// Typed characters display as '*'. Enter triggers OK and Esc triggers Cancel, through
			/// AcceptButton and CancelButton.
			/// </summary>
			private void InitializeComponent()
			{
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.ShowInTaskbar = false;
                this.BackColor = Color.WhiteSmoke;
                this.ForeColor = Color.Black;
                this.Font = new System.Drawing.Font("tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
                this.RightToLeft = RightToLeft.Yes;
                this.Size = new System.Drawing.Size( 360, 150 );
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = title;
				this.FormBorderStyle = FormBorderStyle.FixedDialog; 

				this.SuspendLayout();  

				this.btnOk = new System.Windows.Forms.Button();
				this.btnCancel = new System.Windows.Forms.Button();
				this.txt = new System.Windows.Forms.TextBox();
				this.lbl = new System.Windows.Forms.Label();

				this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
				this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.btnOk.Location = new System.Drawing.Point(280, 8);
                this.btnOk.Size = new System.Drawing.Size(64, 24);
				this.btnOk.TabIndex = 1;
				this.btnOk.Text = "OK";

				this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
				this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.btnCancel.Location = new System.Drawing.Point(280, 38);
                this.btnCancel.Size = new System.Drawing.Size(64, 24);
				this.btnCancel.TabIndex = 2;
				this.btnCancel.Text = "Cancel";

                this.lbl.Location = new System.Drawing.Point(8, 8);
                this.lbl.Size = new System.Drawing.Size(254, 48);
				this.lbl.Text = prompt;

				this.txt.Location = new System.Drawing.Point( 8, 88);
				this.txt.Size = new System.Drawing.Size( 336, 20);
				this.txt.TabIndex = 0;
				this.txt.Text = string.Empty;
                this.txt.PasswordChar = '*';
                

                System.Windows.Forms.Control[] cs = { this.btnOk, this.btnCancel, this.txt, this.lbl };
                this.Controls.AddRange(cs);

				this.ResumeLayout();

				this.AcceptButton = this.btnOk;
				this.CancelButton = this.btnCancel;
			}

			private void btnOk_Click( object sender, System.EventArgs e )
			{
                try
                {
                    // Set before Close so the Closing handler already sees the text.
                    returnValue = txt.Text;
                    Close();
                }
                catch (Exception ex)
                {
                }
			}
			private void btnCancel_Click( object sender, System.EventArgs e )
			{
                try
                {
                    returnValue = string.Empty;
                    Close();
                }
                catch (Exception ex)
                {
                }
			}
		}
	}
}
