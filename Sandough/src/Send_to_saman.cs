/*
 * Sends an amount to a card terminal over a serial port through a SAMAN_PcToPos terminal object.
 * send builds an XML request with GetXML, opens the port named "com" plus the given number, writes
 * the XML and then closes the port. The result is the terminal's send result, or false if the port
 * could not be opened or anything throws.
 */
using System;

namespace Sandough
{
    class send_to_saman
    {
        public static bool send(int comno,decimal mab, string serial, string pno , int sink)
        {
            SAMAN_PcToPos.TTerminal Terminal = new SAMAN_PcToPos.TTerminal();
            try
            {
                string Input = GetXML(mab);
                string port="com" + comno.ToString().Trim();
                if (Terminal == null)
                    Terminal = new SAMAN_PcToPos.TTerminal();
                Terminal.ShowMessages = false;
                Terminal.ConfirmFlag = false;
                Terminal.SetPort(port);
                // The port is opened only when it is not already open; if it is still closed after
                // that, nothing is sent and false is returned.
                if (!Terminal.IsPortOpen)
                    Terminal.OpenPort();
                bool rtall = false;
                if (Terminal.IsPortOpen)
                {
                    rtall = Terminal.SendToCOM(Input);
                    // The port is closed right after the write, so each call opens and closes its
                    // own connection.
                    Terminal.ClosePort();
                }
                return rtall;
                
            }
            catch (Exception exp)
            {
                // Any exception shows its message, closes the port and makes the call return
                // false.
                System.Windows.Forms.MessageBox.Show(exp.Message);
                Terminal.ClosePort();
                return false;
            }
        }
        #region GetXML
        /// <summary>
        /// Builds the request as one flat ROOT element whose children are added in a fixed order.
        /// Example for b = 123000: Item1 (a fixed label), Value1 123000, Printed1 1, Item2 (a fixed
        /// label), Value2 0, Printed2 0, Amount1 123000, Amount2 0, TotalFee 123000 and PrgVer.
        /// </summary>
        private static string GetXML(decimal b)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlNode root = doc.CreateElement("ROOT");
            doc.AppendChild(root);
            
            if (!String.IsNullOrEmpty(b.ToString()))
            {
                System.Xml.XmlElement Item1 = doc.CreateElement("Item1");
                Item1.InnerText = "مبلغ1";
                root.AppendChild(Item1);
                System.Xml.XmlElement Value1 = doc.CreateElement("Value1");
                // The amount text comes from decimal.ToString in the current culture, and the same
                // text appears in Value1, Amount1 and TotalFee.
                Value1.InnerText = (b).ToString();
                root.AppendChild(Value1);
                System.Xml.XmlElement Printed1 = doc.CreateElement("Printed1");
                Printed1.InnerText = "1";
                root.AppendChild(Printed1);
            }
            if (!String.IsNullOrEmpty("0"))
            {
                System.Xml.XmlElement Item2 = doc.CreateElement("Item2");
                Item2.InnerText = "مبلغ2";
                root.AppendChild(Item2);
                System.Xml.XmlElement Value2 = doc.CreateElement("Value2");
                Value2.InnerText = "0";
                root.AppendChild(Value2);
                System.Xml.XmlElement Printed2 = doc.CreateElement("Printed2");
                Printed2.InnerText = "0";
                root.AppendChild(Printed2);
            }
            
            if (!String.IsNullOrEmpty(""))
            {
                System.Xml.XmlElement Item5 = doc.CreateElement("Item5");
                Item5.InnerText = "نام خریدار";
                root.AppendChild(Item5);
                System.Xml.XmlElement Value5 = doc.CreateElement("Value5");
                Value5.InnerText = "";
                root.AppendChild(Value5);
                System.Xml.XmlElement Printed5 = doc.CreateElement("Printed5");
                Printed5.InnerText = "1";
                root.AppendChild(Printed5);
            }
            if (!String.IsNullOrEmpty(""))
            {
                System.Xml.XmlElement Item6 = doc.CreateElement("Item6");
                Item6.InnerText = "شماره فاکتور";
                root.AppendChild(Item6);
                System.Xml.XmlElement Value6 = doc.CreateElement("Value6");
                Value6.InnerText = "";
                root.AppendChild(Value6);
                System.Xml.XmlElement Printed6 = doc.CreateElement("Printed6");
                Printed6.InnerText = "1";
                root.AppendChild(Printed6);
            }

            if (!String.IsNullOrEmpty(b.ToString()))
            {
                System.Xml.XmlElement Amount1 = doc.CreateElement("Amount1");
                Amount1.InnerText = (b ).ToString();
                root.AppendChild(Amount1);
            }
            if (!String.IsNullOrEmpty("0"))
            {
                System.Xml.XmlElement Amount2 = doc.CreateElement("Amount2");
                Amount2.InnerText = "0";
                root.AppendChild(Amount2);
            }
            System.Xml.XmlElement TotalFee = doc.CreateElement("TotalFee");
            TotalFee.InnerText = b.ToString();
            root.AppendChild(TotalFee);
            System.Xml.XmlElement PrgVer = doc.CreateElement("PrgVer");
            // PrgVer holds the version of the running assembly, which is this program and not the
            // terminal library.
            PrgVer.InnerText = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            root.AppendChild(PrgVer);
            // OuterXml returns the whole document as one string; it has no XML declaration because
            // none was added.
            return doc.OuterXml;
        }
        #endregion
        public send_to_saman()
        { 
        }
    }
}
