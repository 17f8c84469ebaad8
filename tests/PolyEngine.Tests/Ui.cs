using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PolyEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PolyEngine.Tests
{
    /// <summary>
    /// Test helpers: a fresh projects folder, private members of the forms, and answers for the
    /// modal dialogs (MessageBox, InputBox) the program opens.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Shown = new List<string>();
        static readonly Queue<object> answers = new Queue<object>();
        static readonly Timer timer = new Timer { Interval = 20 };

        static Ui()
        {
            timer.Tick += (o, e) => AnswerOpenDialog();
            timer.Start();
        }

        public static string NewProjectsFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pe-tests-" + Guid.NewGuid().ToString("N"));
            PolyEngine_Streaming.Streaming_SetUpPath(dir);
            return dir;
        }

        /// <summary>
        /// Queues answers for the next dialogs, in order: a button text ("Yes", "No", "OK") or
        /// "text:" and what to type into an input box before OK.
        /// </summary>
        public static void Answer(params string[] texts)
        {
            foreach (string t in texts) answers.Enqueue(t);
        }

        /// <summary>
        /// Queues a use of the next dialog: the action works it and closes it.
        /// </summary>
        public static void Use(Action<Form> action)
        {
            answers.Enqueue(action);
        }

        /// <summary>
        /// Picks a colour in the next colour dialog and presses OK.
        /// </summary>
        public static void PickColor(System.Drawing.Color color)
        {
            Use(f =>
            {
                ((ColorDialog)Field<CommonDialog>(f, "owner")).Color = color;
                All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
        }

        /// <summary>
        /// Types a file name into the next file dialog and presses its Save or Open button.
        /// </summary>
        public static void ChooseFile(string path)
        {
            Use(f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        static void AnswerOpenDialog()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!f.Modal || !f.Visible) continue;
                // Mono's message box paints its text itself and keeps it in a field.
                string said = string.Join(" ", All(f).OfType<Label>().Select(l => l.Text)
                    .Concat(f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                // A dialog no test expected is recorded and closed, so a run never hangs on it.
                object next = answers.Count == 0 ? "unexpected" : answers.Dequeue();
                Shown.Add((next as string) == "unexpected" ? "unexpected: " + said : said);
                if (next is Action<Form>)
                {
                    ((Action<Form>)next)(f);
                    return;
                }
                string answer = (string)next;
                if (answer.StartsWith("text:"))
                {
                    All(f).OfType<TextBox>().First().Text = answer.Substring(5);
                    answer = "OK";
                }
                Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == answer);
                if (b != null) b.PerformClick(); else f.Close();
                return;
            }
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control g in All(child)) yield return g;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static void Pump()
        {
            Application.DoEvents();
        }
    }
}
