/*
 * Builds an incremental goods search from key presses on the goods grid. Escape, or Backspace on a
 * one-character search, resets the search and refreshes the grid. Other Backspaces trim the
 * search, and any other character is appended while a 150 ms timer is restarted. Each stage
 * catches its own errors, shows them, reports a numbered block and logs the exception.
 */
namespace Sandough
{
	using System;
	using System.Security.Cryptography;
	using System.Timers;
	using System.Windows.Forms;
	using Welmevia_Static_Class;
	using Sab_Sync_Class;
	using SamanPcToPos;
	
	public partial class b1 : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Stages return once they handle a key, so only plain characters reach the final append
		/// stage.
		/// </summary>
		private void dg_Allgoods_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				//--پس از چاپ کابر فلش و گیره همچنان کد کالا در محل جستجو ذخیره می شود
				if (e.KeyChar == (char)Keys.Enter)
				{
					return;
				}
				// These codes, like Enter, are dropped without changing the search.
				if (Convert.ToInt32(e.KeyChar) == 47) return;
				
				if (e.KeyChar == 1567) return;
				
				if (e.KeyChar == (char)Keys.Escape)
				{
					sstr = "";
					txtSearch.Text = "";
					
					// The reset pattern depends on countprc: "%%" below 150, otherwise "ا%".
					if (countprc < 150)
					{
						srch = "%%"; //chon in shomare ham to name kala hast
					}
					else //az 150 be baed
					{
						srch = "ا%";
					}
					
					Refresh_DGAllgoods();
					return;
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, "cyvelin");
				
				addtext = "فشردن كليدهاي خاص در ليست كالا";
				block = 40;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exp.Message.ToString(), "");
				return;
			}
			
			try
			{
				
				if (e.KeyChar == (char)Keys.Back)
				{
					// Length 1 empties the search, so it resets like Escape. Length 0 has nothing
					// to delete. Otherwise "abc" becomes "ab" and srch becomes "%ab%".
					switch (sstr.Length)
					{
						case 1:
							sstr = "";
							txtSearch.Text = "";
							
							if (countprc < 150)
							{
								srch = "%%"; //chon in shomare ham to name kala hast
							}
							else //az 150 be baed
							{
								srch = "ا%";
							}
							
							Refresh_DGAllgoods();
							return;
						case 0:
							return;
						default:
							sstr = sstr.Substring(0, sstr.Length - 1);
							txtSearch.Text = sstr;
							srch = "%" + sstr + "%";
							
							Refresh_DGAllgoods();
							return;
					}
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, "cyvelin");
				addtext = "فشردن كليد بك اسپيس در ليست كالا";
				block = 41;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exp.Message.ToString(), "");
				return;
			}
			
			try
			{
				if (sstr == null) sstr = "";
				// A cleared text box discards any leftover sstr before appending.
				if (txtSearch.Text == "") sstr = "";
				
				txtSearch.Text = txtSearch.Text + e.KeyChar;
				
				// Disabling then re-enabling restarts the countdown, so each keystroke postpones
				// the timer by 150 ms.
				timer_first_open.Enabled = false;
				
				// sstr stores the character after mainclass.uch, while txtSearch shows it
				// unchanged.
				sstr = sstr + mainclass.uch(e.KeyChar.ToString());
				
				timer_first_open.Interval = 150;
				timer_first_open.Enabled = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, "cyvelin");
				addtext = "اضافه كردن حرف جديد به اس اس تي آر و روشن كردن تايمر جستجو";
				block = 42;
				msg.ok(block, addtext);
				run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", exp.Message.ToString(), "");
			}
		}
	}
}
