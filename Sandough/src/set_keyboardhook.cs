/*
 * Remaps physical key presses to Unicode characters while one particular keyboard layout is
 * active, using a global keyboard hook. KeyBoardsHook must run first: it fills ch_array with the
 * replacement characters, hands the hook its list of keys, and attaches gkh_KeyDown. On each
 * reported key-down, the handler checks the globalvariables.farsi setting and the current layout
 * name, then sends the mapped character or function key through SendKeys and marks the original
 * event handled. OnActivateApp removes the hook when the application loses activation and installs
 * it again on return, with ishook recording which state gkh is in.
 */
using Sandough.Utilities;
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sandough
{
    /// <summary>
    /// Owns one globalKeyboardHook instance for its lifetime; the replacement table, the hooked-key
    /// list and the switch in gkh_KeyDown have to stay in step for a key to be remapped.
    /// </summary>
    class Set_KeyBoardHook
    {
        private const uint KLF_ACTIVATE = 1;
        /// <summary>
        /// Size of the layout name buffer: eight characters of layout identifier plus the
        /// terminating null that the Win32 call writes.
        /// </summary>
        private const int KL_NAMELENGTH = 9;

        /// <summary>
        /// Win32 call that copies the identifier of the calling thread's active input layout into
        /// the supplied buffer.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyboardLayoutName")]
        private static extern long GetKeyboardLayoutName(System.Text.StringBuilder
        pwszKLID);
       
        /// <summary>
        /// Reads the layout identifier on every call; gkh_KeyDown calls it on each key press, so a
        /// layout switch takes effect on the next key without re-hooking.
        /// </summary>
        private String stringgetName()
        {
            StringBuilder name = new StringBuilder(KL_NAMELENGTH);

            GetKeyboardLayoutName(name);
            return name.ToString();
        }
        /// <summary>
        /// True while gkh is believed to be hooked; OnActivateApp reads it so that repeated
        /// activations don't install the hook twice.
        /// </summary>
        private bool ishook = false;

        globalKeyboardHook gkh = new globalKeyboardHook();
        /// <summary>
        /// Replacement characters at indices 0 to 32; gkh_KeyDown reads indices 1 through 32, each
        /// tied to one physical key.
        /// </summary>
        private char[] ch_array = new char[33];
        /// <summary>
        /// Cleared just before each SendKeys.Send and set again at the end of gkh_KeyDown; any key
        /// event delivered while it is false is neither remapped nor marked handled.
        /// </summary>
        private bool hook_flag = true;
        /// <summary>
        /// The order matters: the table must be filled before the handler can fire, and the keys
        /// registered before events are expected. Any exception is shown in a message box and
        /// leaves ishook false.
        /// </summary>
        public void KeyBoardsHook()
        {

            try
            {

                Fill_Char_Array();
                Add_Keys_To_Hook_Function();
                gkh.KeyDown += new KeyEventHandler(gkh_KeyDown);
               
                // Marks the hook as active so a later OnActivateApp(true) does not call gkh.hook()
                // a second time.
                ishook = true;
            }
            catch (Exception error)
            {

                MessageBox.Show(error.Message);

            }
        }

        private void gkh_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void gkh_KeyDown(object sender, KeyEventArgs e)
        {
            // With the farsi setting at 0 the handler returns at once: Handled stays false, the
            // key is delivered unchanged, and hook_flag is not reset on this path.
            if (globalvariables.farsi == 0)
                return;
            // Both hook_flag and the layout identifier must match; otherwise execution falls
            // through to the reset at the end and the key is left untouched.
            if (hook_flag)
                if (stringgetName() == "00000429")
                {

                    // Each case sends the table entry listed; for example F sends ch_array[2],
                    // which Fill_Char_Array sets to code point 1576.
                    switch (e.KeyCode)
                    {

                        case Keys.F: { hook_flag = false; SendKeys.Send(ch_array[2].ToString());break; }
                        case Keys.H: { hook_flag = false; SendKeys.Send(ch_array[1].ToString()); break; }
                        case Keys.J: { hook_flag = false; SendKeys.Send(ch_array[3].ToString()); break; }
                        case Keys.E: { hook_flag = false; SendKeys.Send(ch_array[4].ToString()); break; }
                        case Keys.OemOpenBrackets: { hook_flag = false; SendKeys.Send(ch_array[5].ToString()); break; }
                        case Keys.P: { hook_flag = false; SendKeys.Send(ch_array[6].ToString()); break; }
                        case Keys.O: { hook_flag = false; SendKeys.Send(ch_array[7].ToString()); break; }
                        case Keys.N: { hook_flag = false; SendKeys.Send(ch_array[8].ToString()); break; }
                        case Keys.B: { hook_flag = false; SendKeys.Send(ch_array[9].ToString()); break; }
                        case Keys.V: { hook_flag = false; SendKeys.Send(ch_array[10].ToString()); break; }
                        case Keys.C: { hook_flag = false; SendKeys.Send(ch_array[11].ToString()); break; }
                        case Keys.S: { hook_flag = false; SendKeys.Send(ch_array[12].ToString()); break; }
                        case Keys.A: { hook_flag = false; SendKeys.Send(ch_array[13].ToString()); break; }
                        case Keys.W: { hook_flag = false; SendKeys.Send(ch_array[14].ToString()); break; }
                        case Keys.Q: { hook_flag = false; SendKeys.Send(ch_array[15].ToString()); break; }
                        case Keys.X: { hook_flag = false; SendKeys.Send(ch_array[16].ToString()); break; }
                        case Keys.Z: { hook_flag = false; SendKeys.Send(ch_array[17].ToString()); break; }
                        case Keys.U: { hook_flag = false; SendKeys.Send(ch_array[18].ToString()); break; }
                        case Keys.Y: { hook_flag = false; SendKeys.Send(ch_array[19].ToString()); break; }
                        case Keys.T: { hook_flag = false; SendKeys.Send(ch_array[20].ToString()); break; }
                        case Keys.R: { hook_flag = false; SendKeys.Send(ch_array[21].ToString()); break; }
                        case Keys.G: { hook_flag = false; SendKeys.Send(ch_array[22].ToString()); break; }
                        case Keys.L: { hook_flag = false; SendKeys.Send(ch_array[23].ToString()); break; }
                        case Keys.K: { hook_flag = false; SendKeys.Send(ch_array[24].ToString()); break; }
                        case Keys.I: { hook_flag = false; SendKeys.Send(ch_array[25].ToString()); break; }
                        case Keys.Oemcomma: { hook_flag = false; SendKeys.Send(ch_array[26].ToString()); break; }
                        case Keys.Oemtilde: { hook_flag = false; SendKeys.Send(ch_array[27].ToString()); break; }
                        case Keys.OemPipe: { hook_flag = false; SendKeys.Send(ch_array[28].ToString()); break; }
                        case Keys.OemQuotes: { hook_flag = false; SendKeys.Send(ch_array[29].ToString()); break; }
                        case Keys.OemCloseBrackets: { hook_flag = false; SendKeys.Send(ch_array[30].ToString()); break; }
                        case Keys.D: { hook_flag = false; SendKeys.Send(ch_array[31].ToString()); break; }
                        case Keys.OemSemicolon: { hook_flag = false; SendKeys.Send(ch_array[32].ToString()); break; }

                        // Function keys are not remapped: the same key is re-sent as a SendKeys
                        // token, so it still reaches the focused window after the original event
                        // is marked handled.
                        case Keys.F1:   { hook_flag = false;    SendKeys.Send("{f1}"); break; }
                        case Keys.F2:   { hook_flag = false;    SendKeys.Send("{f2}"); break; }
                        case Keys.F3:   { hook_flag = false;    SendKeys.Send("{f3}"); break; }
                        case Keys.F4:   { hook_flag = false;    SendKeys.Send("{f4}"); break; }
                        case Keys.F5:   { hook_flag = false;    SendKeys.Send("{f5}"); break; }
                        case Keys.F6:   { hook_flag = false;    SendKeys.Send("{f6}"); break; }
                        case Keys.F7:   { hook_flag = false;    SendKeys.Send("{f7}"); break; }
                        case Keys.F8:   { hook_flag = false;    SendKeys.Send("{f8}"); break; }
                        case Keys.F9:   { hook_flag = false;    SendKeys.Send("{f9}"); break; }
                        case Keys.F10:   { hook_flag = false;   SendKeys.Send("{f10}"); break; }
                        case Keys.F11:  { hook_flag = false;    SendKeys.Send("{f11}"); break; }
                        case Keys.F12:  { hook_flag = false;     SendKeys.Send("{f12}"); break; }

                    }

                    // Set for every key that reaches this branch, whether or not a case matched.
                    e.Handled = true;
                }

            // Reached on every path except the early farsi return, so the next key press is
            // remapped again.
            hook_flag = true;
            
        }
        /// <summary>
        /// Builds the list handed to the hook through HookedKeys; the 32 letter and punctuation
        /// keys here match the 32 character cases in gkh_KeyDown.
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
        /// Fills most of the table from runs of consecutive code points. Indices 1 to 19 start at
        /// 1575 and skip 1577: j=1 gets 1575, j=2 1576, j=3 1578, and so on up to j=19 at 1594.
        /// </summary>
        private void Fill_Char_Array()
        {

            Int32 i = 1575;
            ch_array[0] = 'آ';
            for (int j = 1; j <= 19; j++)
            {
                if (i == 1577) i += 1;
                ch_array[j] = (char)i;
                i++;
            }
            // Indices 20 to 26 restart at 1601 and skip 1603: j=20 gets 1601, j=21 1602, j=22
            // 1604, and so on up to j=26 at 1608.
            i = 1601;
            for (int j = 20; j < 27; j++)
            {
                if (i == 1603) i += 1;
                ch_array[j] = (char)i;
                i++;
            }
            // The last six entries are set one by one as literals instead of coming from either
            // run.
            ch_array[27] = 'پ';
            ch_array[28] = 'ژ';
            ch_array[29] = 'گ';
            ch_array[30] = 'چ';
            ch_array[31] = 'ی';
            ch_array[32] = 'ک';
            
        }
    
            
        /// <summary>
        /// Deactivation always unhooks and clears ishook. Activation hooks only when ishook is
        /// false, so two activations in a row install the hook just once.
        /// </summary>
        public void OnActivateApp(bool activate)
        {
            if (!activate)
            {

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
