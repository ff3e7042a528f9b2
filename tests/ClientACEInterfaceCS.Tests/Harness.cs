using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using PelroVia.ClientACEInterfaceCS;
using PelroVia.ClientACEInterfaceCS.Controls;
using Xunit;

// The tests share the stand-in's database setting and the UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientACEInterfaceCS.Tests
{
    /// <summary>
    /// The stand-in's database of the running test: a new file, logged in through Program.
    /// </summary>
    internal static class Site
    {
        private static string s_file;

        public static AccessEngine Start(bool sampleSite = true)
        {
            s_file = Path.Combine(Path.GetTempPath(), "ace-test-" + Guid.NewGuid().ToString("N") + ".db");
            Environment.SetEnvironmentVariable("ACE_STANDIN_DB", s_file);
            if (sampleSite)
            {
                // The first login creates the tables; the site is there when the program logs in.
                new AccessEngine().Login("loader", "");
                Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-site.sql")));
            }
            AccessEngine engine = new AccessEngine();
            Assert.True(Program.Login(engine, "tester", ""));
            return engine;
        }

        public static object Sql(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + s_file + ";Version=3"))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    object result = command.ExecuteScalar();
                    return result is DBNull ? null : result;
                }
            }
        }

        /// <summary>
        /// What the stand-in's ACECommands accepted, one "device command arguments" a command.
        /// </summary>
        public static string[] Commands() =>
            ((string)Sql("SELECT group_concat(Device || ' ' || Command || ' ' || Arguments, '|') FROM (SELECT * FROM Commands ORDER BY rowid)") ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

        public static long Count(string table, string where) => (long)Sql("SELECT COUNT(*) FROM " + table + " WHERE " + where);
    }

    /// <summary>
    /// The main window, shown on one of its tabs, with reach into that tab's controls.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        public readonly MainForm Form;
        public readonly object Tab;

        public Window(AccessEngine engine, int tabIndex)
        {
            Form = new MainForm(engine);
            Form.Show();
            TabControl tabs = Get<TabControl>(Form, "tabControl");
            tabs.SelectedIndex = tabIndex;
            Tab = Field(tabs.SelectedTab, "m_tabPage");
            Application.DoEvents();
        }

        public T Get<T>(string name) => Get<T>(Tab, name);

        public static T Get<T>(object owner, string name) => (T)Field(owner, name);

        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) { return field.GetValue(owner); }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Click(string button) => Get<Button>(button).PerformClick();

        /// <summary>
        /// Selects only the row of the list view whose subitem holds the text, as a click does.
        /// </summary>
        public void Choose(string listView, string text)
        {
            ListView list = Get<ListView>(listView);
            ListViewItem row = list.Items.Cast<ListViewItem>().First(x => x.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == text));
            list.SelectedItems.Clear();
            row.Selected = true;
            Application.DoEvents();
        }

        public static string[] Column(ListView listView, int index) =>
            listView.Items.Cast<ListViewItem>().Select(x => x.SubItems[index].Text).ToArray();

        /// <summary>
        /// Runs the action, closes each message box it opens and gives their texts.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(Get<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public void Dispose() => Form.Close();
    }
}
