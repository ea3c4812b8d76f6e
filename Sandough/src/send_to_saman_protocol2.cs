/*
 * Sends a payment amount to a card terminal through the Sep.Pc2Pos PosClientBase client, over
 * either a serial port or the LAN. send sets up the client for the chosen link and waits for the
 * terminal. It then either runs a blocking transaction whose result ResultReceived checks, or
 * posts the amount and returns at once. Any exception along that path shows its message and yields
 * false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.Sql;
using Sep.Pc2Pos.Infrastructure;
using System.IO.Ports;
namespace Sandough
{
    class send_to_saman_protocol2
    {
        public send_to_saman_protocol2() { }
        public static bool send(string mt, int comno, string ip, decimal mab, string baudrate, string serial, string pno,int sink)
        {
            bool resp = false;
          
            PosClientBase poscleint = new PosClientBase();
            // Lowercasing lets "COM", "Com" or "LAN" match the checks below; the port name is
            // "COM" plus comno, so 3 gives "COM3".
            mt = mt.ToLower();
                      
            {
               List<string> li2 = new List<string>();
                List<PrintItemResult> li = new List<PrintItemResult>();
                AccountType acctype;
                ClientLanguage lng;
                       
                // The amount goes to the client as its decimal text in a one-item list.
                li2.Add(mab.ToString());
                  string com = "COM" + comno.ToString().Trim();
                  try
                  {
                      if (mt == "com")
                      {
                          SerialPort sp = new SerialPort(com);
                          lng = ClientLanguage.Persian;                          
                          acctype = AccountType.Normal;                        
                          poscleint.Init(acctype, lng, com);
                      }
                      if (mt == "lan")
                      {
                          lng = ClientLanguage.Persian;
                          acctype = AccountType.Normal;
                          // LAN mode connects to ip on the fixed port 1197.
                          poscleint.Init(acctype, lng, 1197, ip);
                      }
                  poscleint.WaitForPos(10);
                 string p = "1";
                  // With sink 1 the call blocks until a result arrives. The waiting form is closed
                  // in finally, so it goes away even when BlockingTransaction throws.
                  if (sink == 1)
                  {                     

                      {
                          PosResultEventArgs result = null;
                          what_for_pos_respone frm00 = new what_for_pos_respone();
                          frm00.Show();

                          try
                          {
                              result = poscleint.BlockingTransaction(li2, li, 10);
                          }
                          finally
                          {
                              frm00.Close();
                              frm00.Dispose();
                          }
                       
                 
                          resp                     = ResultReceived(result);
                      }
                      }
                  else
                  {
                      // Any other sink value only sends the amount and reports true without seeing
                      // the terminal's answer.
                      poscleint.SendAmount(li2, p, li, 0);
                      resp = true;
                  }
                  }
                  catch (Exception ex)
                  {
                      MessageBox.Show(ex.Message);
                      resp = false;
                  }
            }
            return resp;
        }
        private static bool ResultReceived(PosResultEventArgs e)
        {
            bool resp = false;
            // Success needs a non-null result with IsSuccessful set and a response code of "00". A
            // result that fails these checks has its SerialId shown, and the method returns false.
            if (e != null && e.IsSuccessful && e.ResponseCode == "00")
            {
                resp = true; 
                
            }
            else
            {
                
                string txt = $"Transaction Error. Serial ID: \"{e.SerialId}\"";
                MessageBox.Show(txt);

            }
            return resp;
        }
    }
}
