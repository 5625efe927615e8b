using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ESxxx_Series_Tools.Tests
{
    /// <summary>
    /// Runs the program as Program.Main does, on a UI thread of its own, and reaches the private
    /// controls and handlers of its forms. The tests run in es-pc with the stand-in LAN up.
    /// </summary>
    internal sealed class App : IDisposable
    {
        /// <summary>
        /// The PC's address on the stand-in LAN (stubs/lan).
        /// </summary>
        public const string PcAddress = "10.0.0.10";

        private readonly Thread ui;

        /// <summary>
        /// Forms of earlier runs, which Mono may still list in Application.OpenForms.
        /// </summary>
        private readonly List<Form> earlier = Application.OpenForms.Cast<Form>().ToList();

        public FrmSelectConfig Start { get; private set; }

        public Form1 Main { get; private set; }

        public App()
        {
            // Under Mono, libgdiplus may free a font twice when the finalizer deletes fonts while
            // a UI thread makes others; the earlier runs' fonts go here, while no UI thread runs.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Form1 adds every settings key once, so each run starts with an empty store.
            Global.DicSetting.Clear();
            MethodInfo main = typeof(Form1).Assembly.GetType("ESxxx_Series_Tools.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            ui = new Thread(() =>
            {
                // Mono's WindowsFormsSynchronizationContext posts through one control made on the
                // first UI thread of the process; each run of the program gets its own.
                Control invoker = new Control();
                invoker.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, invoker);
                main.Invoke(null, null);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Load ends by checking a language.
            Start = WaitFor(() => Forms().OfType<FrmSelectConfig>().FirstOrDefault(f => Get<RadioButton>(f, "Radio_Chinese").Checked));
        }

        /// <summary>
        /// Picks the language and factory IP on the start form and submits it.
        /// </summary>
        public Form1 Submit(bool english, string ip)
        {
            On(Start, () =>
            {
                Get<RadioButton>(Start, english ? "Radio_English" : "Radio_Chinese").Checked = true;
                Get<ComboBox>(Start, "cb_ip").SelectedItem = ip;
                Get<Button>(Start, "btn_submit").PerformClick();
            });
            Main = WaitFor(() => Forms().OfType<Form1>().FirstOrDefault(f => f.Visible));
            return Main;
        }

        /// <summary>
        /// Chooses the PC's address in the NIC list and scans, as the technician does; returns
        /// once the versions are shown.
        /// </summary>
        public void Scan()
        {
            On(Main, () => Get<ComboBox>(Main, "comBox_NIC").SelectedItem = PcAddress);
            Post(Main, () => Get<Button>(Main, "btnInvite").PerformClick());
            WaitFor(() => Text("txt_LanVersion") != "");
        }

        /// <summary>
        /// MAC Delete on the scanned device: it goes back to its defaults; returns once it has.
        /// </summary>
        public void Restore()
        {
            Post(Main, () =>
            {
                Call(Main, "txt_Botton_Click");
                Get<Button>(Main, "butMACDelete").PerformClick();
            });
            WaitFor(() => Log().Contains("MAC Deleting complete... "));
            // The device moves its address once the reply is out.
            Thread.Sleep(1000);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string handler)
        {
            return target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, handler.EndsWith("_Click") || handler.EndsWith("Changed") ? new object[] { target, EventArgs.Empty } : null);
        }

        /// <summary>
        /// Runs read on the control's UI thread and returns its value; a UI thread that doesn't
        /// get to it in 30 s fails the test instead of stopping the run.
        /// </summary>
        public T On<T>(Control control, Func<T> read)
        {
            IAsyncResult result = control.BeginInvoke(read);
            if (!result.AsyncWaitHandle.WaitOne(30000))
            {
                throw new TimeoutException("the UI thread of " + control.Name + " did not answer in 30 s");
            }
            return (T)control.EndInvoke(result);
        }

        public void On(Control control, Action action)
        {
            On<object>(control, () =>
            {
                action();
                return null;
            });
        }

        /// <summary>
        /// Runs the action on the UI thread without waiting, for actions that may show a
        /// MessageBox there.
        /// </summary>
        public void Post(Control control, Action action)
        {
            control.BeginInvoke(action);
        }

        public string Text(string control)
        {
            return On(Main, () => Get<Control>(Main, control).Text);
        }

        public List<string> Log()
        {
            return On(Main, () => Get<ListBox>(Main, "txt_msg").Items.Cast<object>().Select(a => a.ToString()).ToList());
        }

        /// <summary>
        /// Waits for a MessageBox, closes it and returns its text.
        /// </summary>
        public static string MessageBoxText(int seconds = 10)
        {
            Form box = WaitFor(() => MessageBoxes().FirstOrDefault(f => f.IsHandleCreated), seconds);
            string text = Get<string>(box, "msgbox_text");
            box.BeginInvoke(new Action(box.Close));
            WaitFor(() => !MessageBoxes().Contains(box));
            // Under Mono a form closed just as a modal loop ends may miss its FormClosed handlers.
            Thread.Sleep(300);
            return text;
        }

        public static T WaitFor<T>(Func<T> value, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                T found = value();
                if (!EqualityComparer<T>.Default.Equals(found, default(T)))
                {
                    return found;
                }
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("waited " + seconds + " s; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + "/" + f.Visible + (f.GetType().Name == "MessageBoxForm" ? " " + Get<string>(f, "msgbox_text") : ""))));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Closes Form1 (or the start form without Submit) and tells whether the program ended.
        /// </summary>
        public bool Close()
        {
            foreach (Form box in MessageBoxes())
            {
                box.BeginInvoke(new Action(box.Close));
            }
            // Before Submit the start form is the one whose closing ends Application.Run.
            Form last = Main ?? (Form)Start;
            if (ui.IsAlive)
            {
                last.BeginInvoke(new Action(last.Close));
            }
            return ui.Join(10000);
        }

        public void Dispose()
        {
            Close();
        }

        private List<Form> Forms()
        {
            return Application.OpenForms.Cast<Form>().Except(earlier).ToList();
        }

        private static List<Form> MessageBoxes()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList();
        }
    }
}
