using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

// What the test classes share: pressing and finding controls, calling the program's internal static
// methods by name, and closing the message boxes a call raises, as a user would.
static class Ui
{
    // Raises Click the way a press does (Button.OnClick also sets the form's DialogResult).
    internal static void Click(Control c) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

    // Runs the form's named handler as its control's event would.
    internal static void Click(Form f, string handler) =>
        f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });

    internal static Control Find(Control parent, string name) => parent.Controls.Find(name, true)[0];

    // Calls a static method of a Sandough class (most are internal), throwing what the method throws.
    internal static object Call(string type, string method, params object[] args)
    {
        var t = typeof(Sandough.b1).Assembly.GetType("Sandough." + type, true);
        try { return t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
    }

    // Runs run(), closing the message boxes the program raises on the way (under Mono a MessageBox is a
    // form of its own: its error reports, e.g. frm_appconfig_setting's server search, or a failed database
    // call), and returns their texts; closeAlso(f) names other windows to close once they have done their
    // part (their caption stands for them in the list).
    internal static List<string> Boxes(Action run, Func<Form, bool> closeAlso = null)
    {
        var texts = new List<string>();
        var t = new Timer { Interval = 20 };
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || closeAlso?.Invoke(f) == true).ToList())
            {
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
                f.Close();
            }
        };
        t.Start();
        try { run(); }
        finally { t.Stop(); t.Dispose(); }
        return texts;
    }
}
