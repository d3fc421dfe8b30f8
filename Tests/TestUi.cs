extern alias Wi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DALNETOR;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs that open while it lives: each one is recorded in Seen (a
    /// message box by its text, any other form by its type name) and handed to the answer.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly HashSet<Form> done = new HashSet<Form>();
        private Exception error;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs(Action<Form> answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Modal && f.Visible && done.Add(f))
                    {
                        Seen.Add(TestUi.IsMessageBox(f) ? TestUi.Field<string>(f, "msgbox_text") : f.GetType().Name);
                        try
                        {
                            answer(f);
                        }
                        catch (Exception ex)
                        {
                            error = error ?? ex;
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                }
            };
            timer.Start();
        }

        /// <summary>An answer that failed closed its dialog with Cancel; the failure is rethrown here.</summary>
        public void Dispose()
        {
            timer.Dispose();
            if (error != null)
                throw new InvalidOperationException("answering a dialog failed", error);
        }
    }

    public static class TestUi
    {
        /// <summary>
        /// xunit's AppDomain base has no trailing separator, which the programs' paths expect;
        /// both programs then read their data beside the test assembly as beside their exe.
        /// </summary>
        static TestUi()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            Wi::Wi.Program.m_DMexePath = dir;
            Program.m_DMexePath = dir;
        }

        /// <summary>Called by each test class's constructor, so the paths above are set.</summary>
        public static void Init()
        {
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().DeclaringType == typeof(MessageBox);
        }

        /// <summary>Message boxes get the result, other dialogs a click on the named control.</summary>
        public static void Answer(Form f, DialogResult boxResult, string button = null)
        {
            if (IsMessageBox(f) || button == null)
                f.DialogResult = boxResult;
            else
                Click(f, button);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Calls a handler such as a private click method: Call(page, "Btn_Next_Click").</summary>
        public static void Call(object o, string method, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (args.Length == 0 && m.GetParameters().Length == 2)
                args = new object[] { o, EventArgs.Empty };
            m.Invoke(o, args);
        }

        /// <summary>Pumps the message loop until cond holds.</summary>
        public static void WaitFor(Func<bool> cond, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!cond())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not met in " + seconds + " s");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A fresh disks folder, named to the engine and the selector by DALNETOR_DISKS.</summary>
        public static string NewDisks()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalnetor-tests-" + Guid.NewGuid().ToString("N"), "disks");
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("DALNETOR_DISKS", dir);
            return dir;
        }

        /// <summary>A disk image of mb MB: blank when seed is 0, else a byte pattern of the seed.</summary>
        public static string MakeDisk(string dir, string name, int mb, int seed)
        {
            byte[] data = new byte[mb * 1048576];
            if (seed != 0)
                for (int i = 0; i < data.Length; i++)
                    data[i] = (byte)((i / 512 + seed) * 31 + i);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// A folder with two programs, "workstation" and "server", that each leave a NAME.ran file
        /// when a link starts them; returned with a trailing separator.
        /// </summary>
        public static string LinkScripts()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalnetor-links-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "workstation", "server" })
            {
                File.WriteAllText(dir + name, "#!/bin/sh\ntouch \"$0.ran\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + dir + name).WaitForExit();
            }
            return dir;
        }

        /// <summary>The main window as LoadMain opens it, with a new engine as LoadMain holds one.</summary>
        public static Main StartMain()
        {
            LoadMain.efbComOcx = new AxEasyUILib.AxEasyUI();
            Main.runAppliction = true;
            Main main = new Main();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static SplitContainer Split(Main main)
        {
            return main.Controls.OfType<SplitContainer>().First();
        }

        public static Control Page(Main main)
        {
            return Split(main).Panel2.Controls[0];
        }

        public static DalnetorStubs.EasyUI Engine
        {
            get { return (DalnetorStubs.EasyUI)LoadMain.efbComOcx.GetOcx(); }
        }
    }
}
