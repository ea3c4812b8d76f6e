/*
 * Prints a barcode label through a Stimulsoft report. print_barcod fetches a DataSet from
 * run_sp.auto_barcod and loads barcod_report.mrt. It uses the printer named by the
 * barcodprintername lookup in localmatch when that lookup returns a name. It then registers the
 * data and fills the report variables snam, knam, barcod, price, price2, tolid and exp before
 * printing. Set_Stimuls_Option sets symmetric margins on Page1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Stimulsoft.Report;



namespace Sandough
{
    class barcod
    {
        public barcod()
        {
        }
        public static void print_barcod(int shiftstate, string txt_numb, string txt_barcode_value, string txt_title, string txt_kala_name,string price ,string price2 ,string tolid,string exp )
        {
            DataSet bar_set = new DataSet();
            // txt_numb must parse as an int. This conversion runs outside the try blocks, so a bad
            // value throws to the caller.
            bar_set = run_sp.auto_barcod(Convert.ToInt32(txt_numb));
            string pname = "";
            try
            {
                // If the lookup throws, pname stays empty and the report keeps its own printer
                // setting.
                pname = main.DLookup("barcodprintername", "localmatch", "");
            }
            catch (Exception ex) { }
            try
            {
                StiReport stireport = new StiReport();
                // A relative path, resolved against the process working directory.
                stireport.Load("barcod_report.mrt");
                if (pname != "")
                {
                    stireport.PrinterSettings.PrinterName = pname;
                }
                stireport.RegData(bar_set);
                // With shiftstate 1, the filled report is previewed with Show and is then still
                // printed below, without the print dialog being turned off. Any other value prints
                // straight away with the dialog disabled. Resetting shiftstate changes only the
                // local copy.
                if (shiftstate == 1)
                {
                    shiftstate = 0;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["snam"])).Value = txt_title;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["knam"])).Value = txt_kala_name;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["barcod"])).Value = txt_barcode_value;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["price"])).Value = price;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["price2"])).Value = price2;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["tolid"])).Value = tolid;
                    ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["exp"])).Value = exp;
                    stireport.Show();
                }
                else
                {
                    stireport.PrinterSettings.ShowDialog = false;
                }
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["snam"])).Value = txt_title;
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["knam"])).Value = txt_kala_name;
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["barcod"])).Value = txt_barcode_value;
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["price"])).Value = price;
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["price2"])).Value = price2;
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["tolid"])).Value = tolid;
                ((Stimulsoft.Report.Components.StiExpression)(stireport.Dictionary.Variables["exp"])).Value = exp;
                stireport.Print();
            }
            catch (Exception ex)
            {
                // Errors from loading, filling or printing the report are shown in a message box
                // and not rethrown.
                MessageBox.Show(ex.Message, "نرم افزار حسابداري نمونه", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            }
        }
        private static void Set_Stimuls_Option(StiReport stireport,int shiftstate, string txt_page_left_mar, string txt_hor_sp, string txt_ver_sp, string txt_barcode_left_mar, string txt_barcode_top_mar, string txt_barcode_width, string txt_barcode_height, string txt_numb, string cmb_title_fontName, string txt_title_fontSize, string txt_barcode_value, string cmb_kala_fontName, string txt_kala_fontSize, string txt_title, string txt_kala_name, string txt_page_top_mar)
        {

            // Inputs are divided by 10, so "25" gives 2.5. A non-numeric or empty string throws
            // FormatException.
            double left_margin = Convert.ToDouble(txt_page_left_mar) / 10;
            double top_margin = Convert.ToDouble(txt_page_top_mar) / 10;
            // A zero margin becomes 0.1, so "0" still yields a small margin.
            if (left_margin == 0)
            {
                left_margin = 0.1;
            }
            if (top_margin == 0)
            {
                top_margin = 0.1;
            }
            Stimulsoft.Report.Components.StiMargins stm = new Stimulsoft.Report.Components.StiMargins();
            stm = stireport.Pages["Page1"].Margins;
            // Right mirrors Left and Bottom mirrors Top.
            stm.Left = left_margin;
            stm.Top=top_margin;
            stm.Right=left_margin;
            stm.Bottom=top_margin;
        }
    }
}
