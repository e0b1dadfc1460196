/*
 * Holds one shared grip and one selected control for every control wired to it. The caller sets
 * Dragging and the grab point; mouse moves on a wired control then shift it, and the first
 * mouse-up ends the drag and puts the grip on that control. From then on, the grip's own mouse
 * events resize the selected control until the grip is released, so a drag must come before any
 * resize.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA
{
    /// <summary>
    /// Moves and resizes the objects of the floor-plan designer. A wired control follows the mouse while
    /// Dragging is set (MouseX/MouseY are the grab point inside the control); when it is released, a grip at
    /// its lower-right corner is shown, and dragging the grip resizes the control.
    /// </summary>
    public class SelectObject
    {
        private const int GripSize = 8;
        private readonly Label grip = new Label();
        private Control selected;
        private bool resizing;
        /// <summary>
        /// These hold the pointer's screen position and the control's size at the moment the grip
        /// was pressed; each resize step adds the pointer's travel since then to this size.
        /// </summary>
        private Point resizeStart;
        private Size sizeStart;

        public bool Dragging;
        public int MouseX;
        public int MouseY;

        public SelectObject()
        {
            grip.Size = new Size(GripSize, GripSize);
            grip.BackColor = Color.Black;
            grip.Cursor = Cursors.SizeNWSE;
            grip.Visible = false;
            grip.MouseDown += grip_MouseDown;
            grip.MouseMove += grip_MouseMove;
            grip.MouseUp += grip_MouseUp;
        }

        public void WireControl(Control ctrl)
        {
            ctrl.MouseMove += ctrl_MouseMove;
            ctrl.MouseUp += ctrl_MouseUp;
        }

        public void HideHandles()
        {
            grip.Visible = false;
        }

        public void ShowHandles(Control ctrl)
        {
            selected = ctrl;
            // A control that has no container still becomes the selected one, but no grip is shown
            // for it.
            if (ctrl.Parent == null) return;
            // The grip is moved into the control's container only when it is not already there, so
            // it is drawn on the same surface as the control.
            if (grip.Parent != ctrl.Parent) ctrl.Parent.Controls.Add(grip);
            // This centres the grip on the lower-right corner: for a control with Right 100 and
            // Bottom 50, the grip's top-left is at (96, 46).
            grip.Location = new Point(ctrl.Right - GripSize / 2, ctrl.Bottom - GripSize / 2);
            grip.Visible = true;
            grip.BringToFront();
        }

        private void ctrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;
            Control ctrl = (Control)sender;
            // e is relative to the control, so moving by e minus the grab point keeps the grabbed
            // pixel under the pointer. Grabbed at (10, 5) with the pointer now at (14, 5), the
            // control moves 4 pixels right.
            ctrl.Location = new Point(ctrl.Left + e.X - MouseX, ctrl.Top + e.Y - MouseY);
        }

        private void ctrl_MouseUp(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;
            Dragging = false;
            ShowHandles((Control)sender);
        }

        private void grip_MouseDown(object sender, MouseEventArgs e)
        {
            if (selected == null || e.Button != MouseButtons.Left) return;
            resizing = true;
            // Screen coordinates are used because the grip itself moves during the resize, so its
            // client coordinates would give no steady reference.
            resizeStart = Control.MousePosition;
            sizeStart = selected.Size;
        }

        private void grip_MouseMove(object sender, MouseEventArgs e)
        {
            if (!resizing) return;
            Point p = Control.MousePosition;
            // Width and height never drop below GripSize, and after each step the grip is
            // re-centred on the new corner.
            selected.Size = new Size(System.Math.Max(GripSize, sizeStart.Width + p.X - resizeStart.X),
                                     System.Math.Max(GripSize, sizeStart.Height + p.Y - resizeStart.Y));
            grip.Location = new Point(selected.Right - GripSize / 2, selected.Bottom - GripSize / 2);
        }

        private void grip_MouseUp(object sender, MouseEventArgs e)
        {
            resizing = false;
        }
    }
}
