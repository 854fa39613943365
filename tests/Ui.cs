using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms runs on one thread at a time here, so the tests do not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
    // Shows the controls on a form, as a program does.
    public static Form Show(params Control[] controls)
    {
        var form = new Form();
        form.Controls.AddRange(controls);
        form.Show();
        Application.DoEvents();
        return form;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    // Calls a control's protected event method, as the window does when the user acts.
    public static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    // Types each character; those the box does not refuse are added at the end of its text.
    public static string Type(TextBox box, string keys)
    {
        foreach (char key in keys)
        {
            var e = new KeyPressEventArgs(key);
            Raise(box, "OnKeyPress", e);
            if (!e.Handled)
                box.AppendText(key.ToString());
        }
        return box.Text;
    }
}
