/*
 * Gives form tests a throwaway working folder and helpers that find controls and menu items by
 * name, click menu items and dismiss modal message boxes. xUnit builds a new instance for each
 * test, so each test gets its own GUID-named temp folder, which Dispose deletes with its contents.
 * The constructor and Dispose change Environment.CurrentDirectory, which the whole process shares,
 * so the assembly attribute below turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RegexTools.Tests
{
    /// <summary>
    /// Runs each test in a fresh working folder, where the program keeps Library.xml and its config.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the folder in use
        /// before the switch.
        /// </summary>
        private readonly string oldFolder = Environment.CurrentDirectory;

        protected FormTest()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        public void Dispose()
        {
            string folder = Environment.CurrentDirectory;
            // Steps out of the folder before deleting it, because Windows will not delete the
            // current directory.
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all descendants, and indexing [0] throws when no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        protected static ToolStripMenuItem MenuItem(ToolStripItemCollection items, string name)
        {
            // Searches depth-first, checking each item and then its drop-downs, and returns the
            // first match or null; the foreach cast requires every item to be a ToolStripMenuItem.
            foreach (ToolStripMenuItem item in items)
            {
                ToolStripMenuItem found = item.Name == name ? item : MenuItem(item.DropDownItems, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        protected static void Click(Form form, string menuItemName)
        {
            MenuItem(Find<MenuStrip>(form, "menuStrip1").Items, menuItemName).PerformClick();
        }

        /// <summary>
        /// Runs the action, closes every message box it shows and returns how many it showed.
        /// </summary>
        protected static int CloseMessageBoxes(Action action)
        {
            HashSet<Form> shown = new HashSet<Form>();
            // The WinForms timer ticks on the UI thread, so it fires inside a message box's own
            // modal loop while action() is blocked. The HashSet counts each box once, even if
            // several ticks see it.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                    {
                        shown.Add(box);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown.Count;
        }
    }
}
