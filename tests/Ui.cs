using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Unix.Native;
using Virtual_V_Tap_GUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualVTapGUI.Tests
{
    /// <summary>
    /// The tests' forms live on one UI thread for the whole run and are never disposed: each GUI
    /// keeps a ServiceHandler whose workers report to the thread that made it, as in the program.
    /// </summary>
    static class Ui
    {
        public const string ConfigFolder = "/usr/share/Dallevik/Virtual V-Tap";
        public const string ConfigFile = ConfigFolder + "/config.ini";
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        private static Control marshal;

        private static readonly string ServiceScript = Path.Combine(Path.GetTempPath(), "vvtap-service.sh");

        static Ui()
        {
            // The thread must not read this class's fields while this constructor waits for it.
            ManualResetEvent ready = new ManualResetEvent(false);
            Control created = null;
            Thread thread = new Thread(() =>
            {
                created = new Control();
                IntPtr handle = created.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = created;
        }

        public static void Run(Action test)
        {
            Exception failure = null;
            marshal.Invoke((MethodInvoker)(() =>
            {
                try { test(); }
                catch (Exception e) { failure = e; }
            }));
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>What the installer does (and the start script here): the config and logs
        /// folder, config.ini, the Run key and the service's entry. The entry names one script,
        /// which runs the stand-in service or the given commands: Mono's registry lets a reader
        /// miss a value while it is written, and the GUIs of earlier tests read it all the time.</summary>
        public static void Install(string config, string service = null)
        {
            Directory.CreateDirectory(ConfigFolder + "/logs");
            File.WriteAllText(ConfigFile, config);
            File.WriteAllText(ServiceScript, "#!/bin/sh\n" + (service ?? "exec '" + Path.Combine(Stubs, "vvtap_service.py") + "'") + "\n");
            Syscall.chmod(ServiceScript, FilePermissions.ACCESSPERMS);
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
            using (RegistryKey entry = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Virtual V-Tap"))
                if ((string)entry.GetValue("ImagePath") != ServiceScript)
                    entry.SetValue("ImagePath", ServiceScript);
        }

        public static GUI Open()
        {
            GUI gui = new GUI();
            gui.Show();
            Pump(300);
            return gui;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>A designer component that is not a control, such as an ErrorProvider.</summary>
        public static T Component<T>(GUI gui, string name)
        {
            return (T)typeof(GUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gui);
        }

        public static void ShowTab(GUI gui, string tab)
        {
            Find<TabControl>(gui, "MainControls").SelectedTab = Find<TabPage>(gui, tab);
            Pump(50);
        }

        public static void Click(GUI gui, string button)
        {
            Find<Button>(gui, button).PerformClick();
            Pump(50);
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("Waited in vain for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }

    /// <summary>Reads and closes each message box while it is open: they are modal, as in the
    /// program, so the code that opened one goes on only then.</summary>
    sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxes()
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
