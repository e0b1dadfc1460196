using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Input as a user gives it: a real pointer click (xdotool, on the X display the test runs on) at the centre
// of a control that the user can see and reach. Before the click it checks that the control and its parents
// are visible, that its rectangle lies inside its form and the screen, and that it is the control found at its
// centre (nothing covers it); after it, that the control (or a child of it) received the pointer's press.
// Call it on the UI thread; it pumps messages while the click is delivered, so a modal dialog the click opens
// runs inside this call (answer it from a timer, as the tests do).
public static class UserInput
{
    public static void Click(Control c) { Send(c, "click 1"); }

    // A click at a point of c (in its client coordinates), such as a list's row, after the same checks on c.
    public static void Click(Control c, Point at) { Send(c, "click 1", at); }

    public static void DoubleClick(Control c) { Send(c, "click --repeat 2 --delay 80 1"); }

    // Types text into the focused control (xdotool type), then pumps.
    public static void Type(string text)
    {
        Run("type --delay 30 -- " + Quote(text));
        Pump(200);
    }

    // Presses keys by their X names (Return, Tab, BackSpace, ctrl+a ...).
    public static void Key(params string[] keys)
    {
        Run("key --delay 30 " + string.Join(" ", keys));
        Pump(200);
    }

    // The point a click on c goes to, after the checks that a user can see and reach it.
    public static Point Reachable(Control c)
    {
        Pump(50);
        Form form = c.FindForm();
        Assert.True(form != null, Name(c) + " is on no form");
        for (Control p = c; p != null; p = p.Parent)
            Assert.True(p.Visible, Name(c) + " is hidden (" + Name(p) + " is not visible)");
        Assert.True(c.Enabled, Name(c) + " is disabled");
        Rectangle r = c.RectangleToScreen(c.ClientRectangle);
        Rectangle formArea = form.RectangleToScreen(form.ClientRectangle);
        Assert.True(r.Width > 0 && r.Height > 0, Name(c) + " has no size");
        Assert.True(formArea.Contains(r), Name(c) + " at " + r + " is not inside its form's " + formArea);
        Assert.True(Screen.PrimaryScreen.Bounds.Contains(r), Name(c) + " at " + r + " is not on the screen " + Screen.PrimaryScreen.Bounds);
        Point centre = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        for (Control p = c.Parent; p != null; p = p.Parent)
            Assert.True(p.RectangleToScreen(p.ClientRectangle).Contains(centre), Name(c) + "'s centre is outside " + Name(p));
        Control hit = At(form, centre);
        Assert.True(hit == c || c.Contains(hit), Name(c) + " is covered by " + Name(hit) + " at " + centre);
        return centre;
    }

    static void Send(Control c, string action, Point? at = null)
    {
        Point p = Reachable(c);
        if (at != null) p = c.PointToScreen(at.Value);
        bool pressed = false;
        MouseEventHandler down = (s, e) => pressed = true;
        EventHandler click = (s, e) => pressed = true;
        List<Control> targets = new List<Control> { c };
        targets.AddRange(Descendants(c));
        foreach (Control t in targets) { t.MouseDown += down; t.Click += click; }
        try
        {
            // the pointer comes from elsewhere, as a touch does (Mono's X11 driver drops a press with no motion before it)
            Run("mousemove --sync " + (p.X == 0 ? 1 : 0) + " 0 mousemove --sync " + p.X + " " + p.Y + " " + action);
            DateTime end = DateTime.Now.AddSeconds(3);
            while (!pressed && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }
        finally { foreach (Control t in targets) { t.MouseDown -= down; t.Click -= click; } }
        Assert.True(pressed, Name(c) + " did not receive the click at " + p);
        Pump(150);
    }

    // The deepest visible control of form at a screen point, by the controls' z-order.
    static Control At(Control parent, Point screen)
    {
        foreach (Control child in parent.Controls)
            if (child.Visible && parent.RectangleToScreen(child.Bounds).Contains(screen))
                return At(child, screen);
        return parent;
    }

    static IEnumerable<Control> Descendants(Control c)
    {
        foreach (Control d in c.Controls)
        {
            yield return d;
            foreach (Control e in Descendants(d)) yield return e;
        }
    }

    // Runs xdotool and pumps messages until it ends (the program's own thread must read the X events).
    static void Run(string args)
    {
        using (Process x = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!x.HasExited && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }
    }

    static void Pump(int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
    }

    static string Quote(string s) { return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

    static string Name(Control c)
    {
        return c == null ? "nothing" : c.GetType().Name + " " + (string.IsNullOrEmpty(c.Name) ? "" : c.Name + " ") + "\"" + c.Text + "\"";
    }
}
