using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IMS.Tests
{
    /// <summary>
    /// A real pointer click on a part of a control that UserInput (which clicks a control's centre) can't aim at:
    /// a tree node, a grid cell, a tab. The control passes UserInput's checks first (visible, inside its form and
    /// the screen, uncovered); the part must lie inside it, and the control must get the press.
    /// </summary>
    static class Touch
    {
        public static void Node(TreeNode node) { Click(node.TreeView, node.Bounds); }

        public static void Tab(TabControl tabs, int index) { Click(tabs, tabs.GetTabRect(index)); }

        /// <summary>A grid cell clicked (twice: double-clicked, which opens it for typing).</summary>
        public static void Cell(DataGridView grid, int row, int column, bool twice = false)
        {
            Click(grid, Rectangle.Intersect(grid.GetCellDisplayRectangle(column, row, false), grid.ClientRectangle), twice ? "click --repeat 2 --delay 80 1" : "click 1");
        }

        public static void Click(Control c, Rectangle part, string action = "click 1")
        {
            UserInput.Reachable(c);
            Assert.True(c.ClientRectangle.Contains(part) && part.Width > 0 && part.Height > 0, c.Name + ": " + part + " is not shown inside it");
            Point p = c.PointToScreen(new Point(part.X + part.Width / 2, part.Y + part.Height / 2));
            bool pressed = false;
            MouseEventHandler down = (s, e) => pressed = true;
            c.MouseDown += down;
            try
            {
                using (Process x = Process.Start(new ProcessStartInfo("xdotool", "mousemove --sync 0 0 mousemove --sync " + p.X + " " + p.Y + " " + action) { UseShellExecute = false }))
                    Pump(() => x.HasExited, 10);
                Pump(() => pressed, 3);
            }
            finally { c.MouseDown -= down; }
            Assert.True(pressed, c.Name + " did not receive the click at " + p);
            Pump(() => false, 0.15);
        }

        /// <summary>
        /// A key pressed with the pointer over the part of a window that is on the screen (the display has no window
        /// manager, so keys go to the window under the pointer). Nothing is pumped here: the window's own message
        /// loop takes the key, as it takes dialog keys (Return, Tab) that Application.DoEvents passes by.
        /// </summary>
        public static void Key(Form over, string key)
        {
            Rectangle r = Rectangle.Intersect(over.Bounds, Screen.PrimaryScreen.Bounds);
            Assert.True(r.Width > 0 && r.Height > 0, over.Text + " is not on the screen");
            using (Process x = Process.Start(new ProcessStartInfo("xdotool", "mousemove --sync " + (r.X + r.Width / 2) + " " + (r.Y + r.Height / 2) + " key " + key) { UseShellExecute = false }))
                x.WaitForExit(10000);
        }

        /// <summary>Chooses an entry of a drop-down as a user does: a click on it, the arrow keys, Return where its list opens.</summary>
        public static void Pick(ComboBox box, Func<object, bool> which)
        {
            int target = box.Items.Cast<object>().ToList().FindIndex(i => which(i));
            Assert.True(target >= 0, box.Name + " lists no such entry");
            UserInput.Click(box);
            int steps = target - box.SelectedIndex;
            if (steps != 0) UserInput.Key(Enumerable.Repeat(steps > 0 ? "Down" : "Up", Math.Abs(steps)).ToArray());
            if (box.DropDownStyle == ComboBoxStyle.DropDownList) UserInput.Key("Return");
            Assert.Equal(target, box.SelectedIndex);
        }

        /// <summary>
        /// The pause before a click on another control of the same size: Mono takes two clicks at the same point of
        /// two windows within the double-click time as a double click.
        /// </summary>
        public static void Pause() { Pump(() => false, 0.6); }

        static void Pump(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }
    }
}
