using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYTEVIO.Blitz.ClientRepository;
using HostStandIn;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// Drives the plugins' windows as a user would: modal windows block the thread that opens them, so
    /// a WinForms timer on that thread answers each window (message boxes included) while it is open.
    /// </summary>
    public static class Ui
    {
        /// <summary>Runs <paramref name="action"/>; each window that opens meanwhile goes to the first handler
        /// that returns true for it. Message boxes are recorded in <paramref name="messages"/> and answered with
        /// the next of <paramref name="answers"/> ("OK" when none is left). A window no handler takes is closed.</summary>
        public static void Run(Action action, List<string> messages = null, string[] answers = null, params Func<Form, bool>[] handlers)
        {
            var answerQueue = new Queue<string>(answers ?? new string[0]);
            Exception failure = null;
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (seen.Contains(form) || !form.Visible) continue;
                    seen.Add(form);
                    // Answered after the tick returns, so a window the answer opens is seen by the next tick.
                    if (IsMessageBox(form))
                    {
                        messages?.Add(MessageText(form));
                        string answer = answerQueue.Count > 0 ? answerQueue.Dequeue() : "OK";
                        form.BeginInvoke(new Action(() => Click(form, answer)));
                    }
                    else
                    {
                        form.BeginInvoke(new Action(() =>
                        {
                            // A failing check in a handler closes the window, so the test fails instead of hanging.
                            try { if (!handlers.Any(h => h(form))) form.Close(); }
                            catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                        }));
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw new Exception("A window's handler failed: " + failure.Message, failure);
        }

        /// <summary>A handler for windows of type T; the form is handled once and left to close itself.</summary>
        public static Func<Form, bool> On<T>(Action<T> handle) where T : Form =>
            f => { if (!(f is T t)) return false; handle(t); return true; };

        public static bool IsMessageBox(Form form) => form.GetType().Name == "MessageBoxForm";

        public static string MessageText(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text;

        /// <summary>Clicks the button of a window whose text is <paramref name="text"/> (ampersands ignored).</summary>
        public static void Click(Form form, string text)
        {
            Button button = All<Button>(form).FirstOrDefault(b => b.Text.Replace("&", "") == text);
            if (button != null) button.PerformClick(); else form.Close();
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>A private member of a form or provider (its controls are private fields).</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a private method (an event handler) as the control's event would.</summary>
        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>The toolbar item the plugin shows under this text.</summary>
        public static ToolStripItem ToolbarItem(LoadedPlugin plugin, string text) =>
            plugin.Provider.StrategyToolbarItems.First(i => i != null && i.Text == text);

        /// <summary>Selects a combo item by its text, as a user's pick does.</summary>
        public static void Pick(ComboBox combo, string text)
        {
            int index = combo.FindStringExact(text);
            Assert.True(index >= 0, $"'{text}' is not among {combo.Name}'s items: {string.Join(", ", combo.Items.Cast<object>())}");
            combo.SelectedIndex = index;
        }

        /// <summary>Waits until the condition holds (timers and threads of the plugins), pumping window messages.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>A file's text from <paramref name="position"/> on, read beside its writers (Mono refuses a writer
        /// while a plain reader has the file open).</summary>
        public static string ReadShared(string path, long position = 0)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = position;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>The host log written since <paramref name="position"/>.</summary>
        public static string LogAfter(long position) => ReadShared(HostEnvironment.Logger.LogFile, position);

        public static MarketDataProcessor Quotes => ClientRepositoryManager.Instance.MarketDataProcessor;

        /// <summary>Raises Activated as a window manager does when the window comes to the front (Xvfb has none).</summary>
        public static void Activate(Form form) =>
            typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
        /// <summary>Selects a combo item as a user's pick does, raising SelectionChangeCommitted too.</summary>
        public static void Commit(ComboBox combo, string text)
        {
            Pick(combo, text);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
        }

        /// <summary>Types <paramref name="path"/> into an open-file dialog's file name box and presses Open (a handler for Run); false for other windows.</summary>
        public static bool OpenFile(Form form, string path)
        {
            if (form.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm") return false;
            object dialog = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(form)).OfType<FileDialog>().First();
            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Click(form, "Open");
            return true;
        }
    }
}
