// Drives RenvaZo's main window (Form_zhu) under Xvfb for RenvaZoTests: its own handlers, called as its menus, tray icon and
// lists call them, with the connection check of Form1_Load left out. Each argument is a customer to look up (as a click on a
// user name does) through the service address of check.exe.config, as the administrator; with that address an answer is
// sent as well. Prints what the window shows.
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

static class Check
{
    const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static object Call(object o, string n, params object[] a) { return o.GetType().GetMethod(n, F).Invoke(o, a); }
    static void Set(object o, string n, object v) { o.GetType().GetField(n, F).SetValue(o, v); }
    static Control Get(object o, string n) { return (Control)o.GetType().GetField(n, F).GetValue(o); }

    static void Main(string[] users)
    {
        var f = new RenvaZo.Form_zhu();
        f.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, f.GetType().GetMethod("Form1_Load", F));
        f.Show(); f.Close(); Console.WriteLine("closed " + f.Visible);
        Call(f, "notifyIcon1_DoubleClick", f, EventArgs.Empty); Console.WriteLine("tray " + f.Visible);
        f.Close(); Call(f, "menuItem7_Click", f, EventArgs.Empty); Console.WriteLine("menu " + f.Visible);
        try { Call(f, "clean_select_order_Click", f, EventArgs.Empty); Call(f, "clean_select_question_Click", f, EventArgs.Empty); Console.WriteLine("clean ok"); }
        catch (TargetInvocationException e) { Console.WriteLine("clean " + e.InnerException.GetType().Name); }
        Set(f, "theusername", "admin"); Set(f, "thepassword", "admin888"); Set(f, "themacid", Guid.NewGuid().ToString("N"));
        foreach (var user in users)
        {
            string error = null;
            Set(f, "userid", user);
            var lookup = new Thread(() =>
            {
                try { Call(f, "viewuserxx_thread_start"); }
                catch (Exception e) { if (e is ThreadAbortException || e.InnerException is ThreadAbortException) Thread.ResetAbort(); else error = (e.InnerException ?? e).GetType().Name; }
            });
            lookup.Start();
            while (lookup.IsAlive) Application.DoEvents(); // the lookup sets the labels through the window's thread
            Console.WriteLine("lookup " + (error ?? "ok " + Get(f, "user_name").Text));
        }
        if (System.IO.File.Exists(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)) // a shop to answer to
        {
            Get(f, "answer_id").Text = "0"; Get(f, "answer_text").Text = "已发货";
            try { Call(f, "answer_send_Click", f, EventArgs.Empty); Console.WriteLine("answer ok"); } // the list cleared meanwhile
            catch (TargetInvocationException e) { Console.WriteLine("answer " + e.InnerException.GetType().Name); }
        }
        f.Dispose();
    }
}
