using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using oblaria;

namespace oblaria.Tests
{
    /// <summary>
    /// Runs a test on an STA thread with the main form made as Program.Main makes it, each test in
    /// a profile of its own.
    /// </summary>
    static class Harness
    {
        public static string ExeFolder => Path.GetDirectoryName(Application.ExecutablePath);

        public static void OnSta(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                // A form left open by a failed test would keep its timers and workers going.
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms)) open.Close();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(3)))
            {
                throw new TimeoutException("the UI thread hangs");
            }
            if (error != null)
            {
                throw new Exception("on the UI thread: " + error.Message, error);
            }
        }

        /// <summary>A new, empty profile: the next MainForm starts as on a first start.</summary>
        public static string NewProfile()
        {
            string root = Path.Combine(Path.GetTempPath(), "oblaria-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            return root;
        }

        public static MainForm StartMainForm()
        {
            Directory.SetCurrentDirectory(ExeFolder);
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Pumps messages until the condition holds; false when the time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 30000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Answers the next modal form of type T that opens: act sets its values, then the
        /// button that returns result closes it.
        /// </summary>
        public static void AnswerNext<T>(Action<T> act, DialogResult result) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is T dialog && dialog.Visible)
                    {
                        timer.Stop();
                        act?.Invoke(dialog);
                        dialog.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes every message box that opens from now on with its default button, and keeps
        /// its text in the list returned.
        /// </summary>
        public static System.Collections.Generic.List<string> AnswerMessageBoxes()
        {
            var texts = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name.Contains("MessageBox") && open.Visible)
                    {
                        var text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(open) : open.Text);
                        open.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
            return texts;
        }

        /// <summary>
        /// Answers the next modal form that opens over the main form (a system dialog or a
        /// message box) with result.
        /// </summary>
        public static void AnswerNextOther(DialogResult result)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!(open is MainForm) && open.Visible && open.Modal)
                    {
                        timer.Stop();
                        open.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Adds a folder to the tile library through the File menu, answering the folder dialog
        /// with it, and pumps until its photos are imported.
        /// </summary>
        public static bool Import(MainForm form, string dir)
        {
            form.global_LastOpenedImagesFolder = dir;
            AnswerNextOther(DialogResult.OK);
            ((ToolStripMenuItem)Get(form, "addFolderToolStripMenuItem")).PerformClick();
            return PumpUntil(() => form.dm_local.ReadCountOfAllRows("Queue") == 0 && form.stackForNewAddedFiles.Count == 0
                && form.int_forstatus_N_stackForNewAddedFiles == 0 && !form.bool_Is4ThreadsFinishFlag)
                && !PumpUntil(() => false, 300);
        }

        public static object Get(object target, string name)
        {
            var type = target as Type ?? target.GetType();
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            var field = type.GetField(name, flags);
            if (field != null) return field.GetValue(target is Type ? null : target);
            return type.GetProperty(name, flags).GetValue(target is Type ? null : target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            foreach (var method in target.GetType().GetMethods(flags))
            {
                if (method.Name == name && method.GetParameters().Length == args.Length)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }
    }
}
