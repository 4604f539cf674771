using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalteLio.Tests
{
    /// <summary>
    /// All Windows Forms work runs on one thread that pumps the message loop between actions, as
    /// the program's own UI thread does.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> s_queue = new BlockingCollection<Action>();
        static Thread s_thread;

        static Ui()
        {
            Thread thread = s_thread = new Thread(() =>
            {
                while (true)
                {
                    Action action;
                    if (s_queue.TryTake(out action, 10))
                    {
                        action();
                    }
                    Application.DoEvents();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static T Run<T>(Func<T> func)
        {
            if (Thread.CurrentThread == s_thread)
            {
                return func();
            }
            T result = default(T);
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                s_queue.Add(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                throw new Exception("on the UI thread", error);
            }
            return result;
        }

        public static void Run(Action action)
        {
            Run<bool>(() => { action(); return true; });
        }

        /// <summary>
        /// Pumps the UI until the condition holds; fails the test after the timeout.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what, int timeout_ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            while (!Run(condition))
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs action on the first open form of type T once it shows up, also while a modal
        /// dialog runs its own message loop (and which, when given, accepts it). Stop the returned
        /// timer when the form may never show.
        /// </summary>
        public static System.Windows.Forms.Timer OnForm<T>(Action<T> action, Func<T, bool> which = null) where T : Form
        {
            return Run(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is T && form.Visible && (which == null || which((T)form)))
                        {
                            timer.Stop();
                            action((T)form);
                            return;
                        }
                    }
                };
                timer.Start();
                return timer;
            });
        }

        /// <summary>
        /// Lets the UI run for a while (timers, posted updates).
        /// </summary>
        public static void Pump(int ms)
        {
            Thread.Sleep(ms);
            Run(() => { });
        }
    }

    /// <summary>
    /// Reflection access to the form's private members, by their names in the program.
    /// </summary>
    static class Priv
    {
        const BindingFlags c_all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, c_all);
            return (T)(field != null ? field.GetValue(target is Type ? null : target) : type.GetProperty(name, c_all).GetValue(target));
        }

        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(name, c_all).SetValue(target is Type ? null : target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                return type.GetMethod(name, c_all).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }

    /// <summary>
    /// Starts the program as Program.Main does, on clean settings, with the stand-in camera's
    /// traits and config changes of the test, and closes it afterwards.
    /// </summary>
    class App : IDisposable
    {
        public static readonly string SettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalteLio");
        public global::DalteLio.DalteLio Form;

        public App(string camera = "", Action<JObject> config = null, bool keep_settings = false)
        {
            if (!keep_settings)
            {
                if (Directory.Exists(SettingsFolder))
                {
                    Directory.Delete(SettingsFolder, true);
                }
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PRILALOR\DalteLio", false);
            }
            if (config != null)
            {
                string shipped = Path.Combine(Directory.GetCurrentDirectory(), "customfiles", "Custom config.json");
                string path = Path.Combine(SettingsFolder, "Custom config.json");
                JObject json = JObject.Parse(File.ReadAllText(File.Exists(path) ? path : shipped));
                json["connect_retry_time"] = 2;
                config(json);
                Directory.CreateDirectory(SettingsFolder);
                File.WriteAllText(path, json.ToString());
            }
            Environment.SetEnvironmentVariable("DALTELIO_CAMERA", camera);
            // The form keeps its state in static fields; each test starts from their initial values.
            typeof(global::DalteLio.DalteLio).TypeInitializer.Invoke(null, null);
            Form = Ui.Run(() =>
            {
                global::DalteLio.DalteLio form = Program.CreateMainForm();
                form.Show();
                return form;
            });
        }

        public IVCCoreService Core
        {
            get { return Priv.Get<IVCCoreService>(Form, "IVCCoreService_inst"); }
        }

        public T Control<T>(string name)
        {
            return Priv.Get<T>(Form, name);
        }

        public bool Visible(string name)
        {
            return Ui.Run(() => Priv.Get<Control>(Form, name).Visible);
        }

        public string Text(string name)
        {
            return Ui.Run(() => Priv.Get<Control>(Form, name).Text);
        }

        public void Call(string name, params object[] args)
        {
            Ui.Run(() => Priv.Call(Form, name, args));
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>
        /// Waits until the stand-in camera's first frame has laid out the video.
        /// </summary>
        public void WaitConnected()
        {
            Ui.WaitFor(() => Priv.Get<bool>(Form.GetType(), "m_first_frame_arrived") && Priv.Get<Control>(Form, "customComboBoxPresets").Enabled
                             && ((ComboBox)Priv.Get<Control>(Form, "customComboBoxPresets")).SelectedIndex >= 0, "the first frame");
            Ui.Pump(300);
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                Priv.Set(Form.GetType(), "m_true_exit", true);
                Form.Close();
                Form.Dispose();
                // The form's timers and the CPU monitor's outlive it and would act on the next
                // test's statics and static_inst.
                object cpu_monitor = Priv.Get<object>(Form, "m_monitor_cpu");
                foreach (object owner in new[] { Form, cpu_monitor })
                {
                    foreach (FieldInfo field in owner == null ? new FieldInfo[0] : owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    {
                        (field.GetValue(owner) as System.Windows.Forms.Timer)?.Dispose();
                    }
                }
            });
        }
    }
}
