/*
 * Drives the program's main form from tests. It shows frmEnterpriseFarms, reaches its private
 * controls and handlers by reflection, and pumps the message loop after each step so handlers run
 * before the asserts. Connect waits on the form's background worker, Drop and DragOver call the
 * drag handlers with screen points, and Boxes closes message boxes that would block a modal call.
 * Parallel runs are turned off because tests share Settings.Default, the cursor and the open
 * forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mobius;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mobius.Tests
{
    /// <summary>
    /// The program's main window, shown under the test's display, with its private parts reached
    /// by name as its own event handlers reach them.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public readonly frmEnterpriseFarms Form;

        public MainWindow()
        {
            // BackgroundWorker posts its completion and progress events through the context that
            // is current when it starts, so with this context they run on this thread during
            // DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new frmEnterpriseFarms();
            Form.Show();
            Application.DoEvents();
        }

        public TreeView Tree { get { return Get<TreeView>("tvFarms"); } }
        public ListView List { get { return Get<ListView>("listView1"); } }
        public string Status { get { return Get<ToolStripStatusLabel>("lblStatus").Text; } }

        /// <summary>
        /// Looks only at fields declared on frmEnterpriseFarms; a wrong name gives null from
        /// GetField and so a NullReferenceException.
        /// </summary>
        public T Get<T>(string field)
        {
            return (T)typeof(frmEnterpriseFarms).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            // Picks the one private method with that name and argument count; if there are none or
            // several, Single throws.
            return typeof(frmEnterpriseFarms).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);
        }

        /// <summary>Connects as File > Connect to Farm... does once the dialog is answered.</summary>
        public TreeNode Connect(string server)
        {
            // Counts the farms first, then pumps messages until the worker is idle and a farm node
            // has been added, and takes the new node from the end. After 20 seconds without one,
            // it gives null.
            int farms = Tree.Nodes[0].Nodes.Count;
            Call("addFarmToTree", server);
            DateTime end = DateTime.Now.AddSeconds(20);
            while (Get<System.ComponentModel.BackgroundWorker>("backgroundWorker1").IsBusy || Tree.Nodes[0].Nodes.Count == farms)
            {
                if (DateTime.Now > end) return null;
                Application.DoEvents();
                // Sleeping between pumps keeps the wait from spinning.
                Thread.Sleep(10);
            }
            return Tree.Nodes[0].Nodes[farms];
        }

        public TreeNode Node(params string[] path)
        {
            // The path starts below the Enterprise Farms root; each step must match exactly one
            // child.
            TreeNode node = Tree.Nodes[0];
            foreach (string text in path)
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
            return node;
        }

        public void Select(TreeNode node)
        {
            // Setting SelectedNode raises the tree's selection events; DoEvents lets the messages
            // they queue be handled.
            Tree.SelectedNode = node;
            Application.DoEvents();
        }

        public void SelectItems(params string[] texts)
        {
            // Selects exactly the named items and clears all others; a text with no matching item
            // is ignored.
            foreach (ListViewItem item in List.Items)
                item.Selected = texts.Contains(item.Text);
            Application.DoEvents();
        }

        private Point OnScreen(TreeNode node)
        {
            // EnsureVisible expands and scrolls so Bounds is real. The 2-pixel offset puts the
            // point inside the node's label, and the point is turned into screen coordinates
            // because DragEventArgs carries screen points.
            node.EnsureVisible();
            Application.DoEvents();
            return Tree.PointToScreen(new Point(node.Bounds.X + 2, node.Bounds.Y + 2));
        }

        /// <summary>Drops the selected list items on the node, as the tree's DragDrop receives them.</summary>
        public void Drop(TreeNode node)
        {
            Point screen = OnScreen(node);
            // The handler is invoked directly with the selected items wrapped in a DataObject, no
            // key state, and Copy as both the allowed and the proposed effect.
            Call("tvFarms_DragDrop", Tree, new DragEventArgs(new DataObject(List.SelectedItems), 0, screen.X, screen.Y,
                DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>Moves the mouse over the node in a drag, as the tree's DragOver receives it; returns the effect allowed.</summary>
        public DragDropEffects DragOver(TreeNode node)
        {
            // Moves the real cursor to the node as well, then reads back the effect the handler
            // set on the arguments.
            Cursor.Position = OnScreen(node);
            DragEventArgs args = new DragEventArgs(new DataObject(List.SelectedItems), 0, Cursor.Position.X, Cursor.Position.Y,
                DragDropEffects.Copy, DragDropEffects.Copy);
            Call("tvFarms_DragOver", Tree, args);
            return args.Effect;
        }

        /// <summary>Runs the action and answers each message box it shows; returns their captions.</summary>
        public static List<string> Boxes(Action action)
        {
            List<string> captions = new List<string>();
            // A Forms timer ticks on this thread's message loop, so it still fires while the
            // action is inside a modal loop. Every 50 ms it records and closes each open form
            // whose type name contains MessageBox.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // ToList copies the forms first, since closing one changes Application.OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            // The timer is stopped and disposed even if the action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return captions;
        }

        public static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        public void Dispose()
        {
            // Reload drops settings a test changed without saving, so the next test starts from
            // the saved values.
            Mobius.Properties.Settings.Default.Reload();
            Form.Dispose();
        }
    }
}
