/*
 * Translates selected key presses into Arabic-script characters while a global keyboard hook is
 * installed. KeyBoardsHook must be called first: it fills the 33-entry character table, registers
 * which keys the hook watches, and subscribes gkh_KeyDown. On each key-down, gkh_KeyDown checks a
 * global switch and the current keyboard layout name. When the layout matches, it sends the table
 * character for a letter or punctuation key, or re-sends F1–F12, through SendKeys. OnActivateApp
 * removes the hook when the application is deactivated and reinstalls it on activation, with
 * ishook recording which state is current.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Utilities;
using System.Windows.Forms;
namespace Sandough
{
    /// <summary>
    /// Holds one hook object and one character table per instance; translation only happens for an
    /// instance on which KeyBoardsHook has run.
    /// </summary>
    class Set_KeyBoardHook
    {
        //To detect the keyboard layout KLLID can be used to get the language
        //that is currently being used
        private const UInt32 KLF_ACTIVATE = 1;  //activate the layout
        /// <summary>
        /// Nine characters fit the eight-hex-digit layout identifier that GetKeyboardLayoutName
        /// writes plus its terminating null.
        /// </summary>
        private const int KL_NAMELENGTH = 9; // length of the keyboard buffer      
        [DllImport("user32.dll")]
        private static extern long GetKeyboardLayoutName(System.Text.StringBuilder pwszKLID);

        /// <summary>
        /// Builds a buffer of KL_NAMELENGTH characters, lets the API fill it with the active layout
        /// name, and returns it as text. gkh_KeyDown calls this on every key press, so switching
        /// layout takes effect from the next key.
        /// </summary>
        private string stringgetName()
        {
            //initialize info
            StringBuilder name = new StringBuilder(KL_NAMELENGTH);
            //get the keyboard layout info
            GetKeyboardLayoutName(name);
            //set the buffer to the keyboard name
            return name.ToString();
        }




        /// <summary>
        /// True once KeyBoardsHook has finished or OnActivateApp has reinstalled the hook, and
        /// false after an unhook; OnActivateApp reads it so that hook() is not called twice in a
        /// row.
        /// </summary>
        private bool ishook = false;
        /// <summary>
        /// The hook's HookedKeys list starts empty here and is filled by Add_Keys_To_Hook_Function.
        /// </summary>
        private globalKeyboardHook gkh = new globalKeyboardHook();
        /// <summary>
        /// Indices 0 to 32 are all set by Fill_Char_Array; the switch in gkh_KeyDown reads each of
        /// indices 1 through 32 from exactly one key case.
        /// </summary>
        private char[] ch_array = new char[33];
        /// <summary>
        /// Re-entry guard: it is false only while gkh_KeyDown is inside a SendKeys.Send call, and
        /// true again once that call has returned.
        /// </summary>
        private bool hook_flag = true;

        /// <summary>
        /// The order matters: the table and key list are prepared before the handler is attached,
        /// so no event can read an unfilled table. If any step throws, the message is shown and
        /// ishook stays false, so a later OnActivateApp(true) will call gkh.hook().
        /// </summary>
        public void KeyBoardsHook()
        {
            try
            {
             
                Fill_Char_Array();
                Add_Keys_To_Hook_Function();
                gkh.KeyDown += new KeyEventHandler(gkh_KeyDown);
                ishook = true;
            }
            catch (Exception exp) { MessageBox.Show(exp.Message); }
        }
        private void gkh_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Chooses a replacement per key and sends it with SendKeys, then marks the event handled;
        /// any key press outside the matching layout, or arriving while farsi is 0, passes on
        /// untouched.
        /// </summary>
        private void gkh_KeyDown(object sender, KeyEventArgs e)
        {

         
            
                // A farsi value of 0 switches translation off entirely: the method returns before
                // the layout check and before e.Handled is set.
                if (globalvariables.farsi == 0)
                {
                    return;
                }

                // A call that arrives while hook_flag is false (for example, one raised during a
                // previous SendKeys.Send) does nothing, and it also skips the reset at the end of
                // this block.
                if (hook_flag)
                {
                    // Only this one layout name triggers translation. For any other layout, the
                    // switch and e.Handled are skipped, but hook_flag is still set back to true
                    // below.
                    if (stringgetName() == "00000429")
                    {
                        // Each case sends one table entry. For example, Keys.H sends ch_array[1],
                        // which Fill_Char_Array sets to code point 1575, and Keys.A sends
                        // ch_array[13], which is 1588 after the skip at 1577.
                        switch (e.KeyCode)
                        {
                            case Keys.A:
                                // The flag is cleared before Send, so a nested key-down raised
                                // while Send runs is ignored rather than translated a second time.
                                hook_flag = false;
                                SendKeys.Send(ch_array[13].ToString());
                                break;
                            case Keys.B:
                                hook_flag = false;
                                SendKeys.Send(ch_array[9].ToString());
                                break;

                            case Keys.C:
                                hook_flag = false;
                                
                                SendKeys.Send(ch_array[11].ToString());
                                break;
                            case Keys.D:
                                hook_flag = false;
                                SendKeys.Send(ch_array[31].ToString());

                                break;
                            case Keys.E:
                                hook_flag = false;
                                SendKeys.Send(ch_array[4].ToString());
                                break;
                            case Keys.F:
                                hook_flag = false;
                                SendKeys.Send(ch_array[2].ToString());
                                break;
                            case Keys.G:
                                hook_flag = false;
                                SendKeys.Send(ch_array[22].ToString());
                                break;
                            case Keys.H:
                                hook_flag = false;
                                SendKeys.Send(ch_array[1].ToString());
                                break;
                            case Keys.I:
                                hook_flag = false;
                                SendKeys.Send(ch_array[25].ToString());
                                break;
                            case Keys.J:
                                hook_flag = false;
                                SendKeys.Send(ch_array[3].ToString());
                                break;
                            case Keys.K:
                                hook_flag = false;
                                SendKeys.Send(ch_array[24].ToString());
                                break;
                            case Keys.L:
                                hook_flag = false;
                                SendKeys.Send(ch_array[23].ToString());
                                break;
                            // M sends nothing; it is also absent from the list in
                            // Add_Keys_To_Hook_Function.
                            case Keys.M:
                                break;
                            case Keys.N:
                                hook_flag = false;
                                SendKeys.Send(ch_array[8].ToString());
                                break;
                            case Keys.O:
                                hook_flag = false;
                                SendKeys.Send(ch_array[7].ToString());
                                break;
                            case Keys.P:
                                hook_flag = false;
                                SendKeys.Send(ch_array[6].ToString());
                                break;
                            case Keys.Q:
                                hook_flag = false;
                                SendKeys.Send(ch_array[15].ToString());
                                break;
                            case Keys.R:
                                hook_flag = false;
                                SendKeys.Send(ch_array[21].ToString());
                                break;
                            case Keys.S:
                                hook_flag = false;
                                SendKeys.Send(ch_array[12].ToString());
                                break;

                            case Keys.T:
                                hook_flag = false;
                                SendKeys.Send(ch_array[20].ToString());
                                break;

                            case Keys.U:
                                hook_flag = false;
                                SendKeys.Send(ch_array[18].ToString());
                                break;

                            case Keys.V:
                                hook_flag = false;

                                SendKeys.Send(ch_array[10].ToString());
                                break;

                            case Keys.W:
                                hook_flag = false;
                                SendKeys.Send(ch_array[14].ToString());
                                break;

                            case Keys.X:
                                hook_flag = false;
                                SendKeys.Send(ch_array[16].ToString());
                                break;

                            case Keys.Y:
                                hook_flag = false;
                                SendKeys.Send(ch_array[19].ToString());
                                break;

                            case Keys.Z:
                                hook_flag = false;
                                SendKeys.Send(ch_array[17].ToString());

                                break;
                            // Function keys are re-sent with SendKeys brace names rather than
                            // table characters, so that under this layout they are forwarded again
                            // as key codes.
                            case Keys.F1:
                                hook_flag = false;
                                SendKeys.Send("{f1}");
                                break;
                            case Keys.F2:
                                hook_flag = false;
                                SendKeys.Send("{f2}");
                                break;
                            case Keys.F3:
                                hook_flag = false;
                                SendKeys.Send("{f3}");
                                break;
                            case Keys.F4:
                                hook_flag = false;
                                SendKeys.Send("{f4}");
                                break;
                            case Keys.F5:
                                hook_flag = false;
                                SendKeys.Send("{f5}");
                                break;
                            case Keys.F6:
                                hook_flag = false;
                                SendKeys.Send("{f6}");
                                break;
                            case Keys.F7:
                                hook_flag = false;
                                SendKeys.Send("{f7}");
                                break;

                            case Keys.F8:
                                hook_flag = false;
                                SendKeys.Send("{f8}");
                                break;
                            case Keys.F9:
                                hook_flag = false;
                                SendKeys.Send("{f9}");
                                break;
                            case Keys.F10:
                                hook_flag = false;
                                SendKeys.Send("{f10}");
                                break;
                            case Keys.F11:
                                hook_flag = false;
                                SendKeys.Send("{f11}");
                                break;
                            case Keys.F12:
                                hook_flag = false;
                                SendKeys.Send("{f12}");
                                break;

                            // Punctuation keys use index 5 and indices 26 to 32. Index 26 comes
                            // from the second loop in Fill_Char_Array, and indices 27–32 are the
                            // six letters assigned individually there.
                            case Keys.OemOpenBrackets:
                                hook_flag = false;
                                SendKeys.Send(ch_array[5].ToString());
                                break;
                            case Keys.Oemtilde:
                                hook_flag = false;
                                SendKeys.Send(ch_array[27].ToString());
                                break;
                            case Keys.OemPipe:
                                hook_flag = false;
                                SendKeys.Send(ch_array[28].ToString());
                                break;
                            case Keys.OemQuotes:
                                hook_flag = false;
                                SendKeys.Send(ch_array[29].ToString());
                                break;
                            case Keys.OemCloseBrackets:
                                hook_flag = false;
                                SendKeys.Send(ch_array[30].ToString());
                                break;
                            case Keys.OemSemicolon:
                                hook_flag = false;
                                SendKeys.Send(ch_array[32].ToString());
                                break;
                            case Keys.Oemcomma:
                                hook_flag = false;
                                SendKeys.Send(ch_array[26].ToString());
                                break;
                        }
                        // This runs for every key that reaches the layout branch, whichever case
                        // matched, including a case that sent nothing.
                        e.Handled = true;

                    }
                    // Restores the guard after the switch, so the next key press is translated
                    // again.
                    hook_flag = true;
                }
            
        }


        /// <summary>
        /// Registers 43 keys in the order of the physical keyboard rows. These are 25 letters
        /// (every letter except M), seven Oem punctuation keys, and F1–F12 without F8.
        /// </summary>
        private void Add_Keys_To_Hook_Function()
        {
            gkh.HookedKeys.Add(Keys.Oemtilde);
            gkh.HookedKeys.Add(Keys.OemPipe);
            gkh.HookedKeys.Add(Keys.Q);
            gkh.HookedKeys.Add(Keys.W);
            gkh.HookedKeys.Add(Keys.E);
            gkh.HookedKeys.Add(Keys.R);
            gkh.HookedKeys.Add(Keys.T);
            gkh.HookedKeys.Add(Keys.Y);
            gkh.HookedKeys.Add(Keys.U);
            gkh.HookedKeys.Add(Keys.I);
            gkh.HookedKeys.Add(Keys.O);
            gkh.HookedKeys.Add(Keys.P);
            gkh.HookedKeys.Add(Keys.OemCloseBrackets);
            gkh.HookedKeys.Add(Keys.OemOpenBrackets); 
            gkh.HookedKeys.Add(Keys.A);
            gkh.HookedKeys.Add(Keys.S);
            gkh.HookedKeys.Add(Keys.D);
            gkh.HookedKeys.Add(Keys.F);
            gkh.HookedKeys.Add(Keys.G);
            gkh.HookedKeys.Add(Keys.H);
            gkh.HookedKeys.Add(Keys.J);
            gkh.HookedKeys.Add(Keys.K);
            gkh.HookedKeys.Add(Keys.L);
            gkh.HookedKeys.Add(Keys.OemSemicolon);
            gkh.HookedKeys.Add(Keys.OemQuotes);
            gkh.HookedKeys.Add(Keys.Z);
            gkh.HookedKeys.Add(Keys.X);
            gkh.HookedKeys.Add(Keys.C);
            gkh.HookedKeys.Add(Keys.V);
            gkh.HookedKeys.Add(Keys.B);
            gkh.HookedKeys.Add(Keys.N);
            gkh.HookedKeys.Add(Keys.Oemcomma);
            gkh.HookedKeys.Add(Keys.F1);
            gkh.HookedKeys.Add(Keys.F2);
            gkh.HookedKeys.Add(Keys.F3);
            gkh.HookedKeys.Add(Keys.F4);
            gkh.HookedKeys.Add(Keys.F5);
            gkh.HookedKeys.Add(Keys.F6);
            gkh.HookedKeys.Add(Keys.F7);
            gkh.HookedKeys.Add(Keys.F9);
            gkh.HookedKeys.Add(Keys.F10);
            gkh.HookedKeys.Add(Keys.F11);
            gkh.HookedKeys.Add(Keys.F12);

        }
        /// <summary>
        /// Builds the table from two runs of consecutive Unicode code points, each with one value
        /// skipped, followed by six fixed code points.
        /// </summary>
        private void Fill_Char_Array()
        {
            int a = 1575;

            ch_array[0] = (char)1570;// آ
            // Indices 1 to 19 take code points starting at 1575. Index 1 gets 1575, index 2 gets
            // 1576, index 3 skips to 1578, and index 19 ends at 1594.
            for (int i = 1; i <= 19; i++)
            {
                // Without this skip, 1577 would land at index 3 and every later entry would be
                // shifted down by one code point.
                if (a == 1577)
                    a = a + 1;
                ch_array[i] = (char)a;
                a = a + 1;
            }
            // Indices 20 to 26 restart at 1601, skipping 1603. This gives 1601, 1602, 1604, 1605,
            // 1606, 1607 and 1608.
            a = 1601;
            for (int i = 20; i < 27; i++)
            {
                if (a == 1603)
                    a = a + 1;
                ch_array[i] = (char)a;
                a = a + 1;
            }

            // These six code points lie outside both runs, so each is assigned directly; the
            // switch reaches them through D, the Oem keys and nothing else.
            ch_array[27] = (char)1662; //پ
            ch_array[28] = (char)1688; //ژ
            ch_array[29] = (char)1711; //گ
            ch_array[30] = (char)1670; //چ
            ch_array[31] = (char)1740; //ی
            ch_array[32] = (char)1705; //ک


        }
        /// <summary>
        /// Deactivation always calls unhook(), even when ishook is already false. Activation calls
        /// hook() only when ishook is false, so repeated activation notices install the hook just
        /// once.
        /// </summary>
        public void OnActivateApp(bool activate)
        {
            if (!activate)
            {   //app is inactive
                gkh.unhook();
                ishook = false;
            }
            else
            {
                if (!ishook)
                {
                    gkh.hook();
                    ishook = true;
                }
            }
        }


    }
}
