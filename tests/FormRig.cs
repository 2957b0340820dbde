using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// A program's form as the program builds it, run on a UI thread of its own, with its controls
// reached by their field names.
sealed class FormRig : IDisposable
{
    public Form Form;

    public FormRig(Func<Form> create)
    {
        var shown = new ManualResetEvent(false);
        Exception error = null;
        Helpers.StartSta(() =>
        {
            try
            {
                Form = create();
                Form.Shown += (s, e) => shown.Set();
                Form.Show();
            }
            catch (Exception e) { error = e; shown.Set(); }
        });
        if (!shown.WaitOne(30000)) throw new TimeoutException("the form did not show: " + Helpers.CloseMessageBox(1));
        if (error != null) throw error;
    }

    public object Field(string name)
    {
        return Form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
    }

    public T Get<T>(string name) { return (T)Field(name); }

    // Runs code on the form's thread and waits for it.
    public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }
    public void Ui(Action a) { Form.Invoke(a); }

    public void SetText(string control, string text) { Ui(() => Get<Control>(control).Text = text); }

    public void Select(string combo, string item)
    {
        Ui(() =>
        {
            var box = Get<ComboBox>(combo);
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == item);
        });
    }

    // Clicks a button (or toggles a check box) and waits for its handler to end; a message box
    // that keeps it from ending is closed and named.
    public void Click(string control)
    {
        IAsyncResult click = Form.BeginInvoke(new Action(() => Press(control)));
        if (!click.AsyncWaitHandle.WaitOne(30000)) throw new TimeoutException(control + " did not end: " + Helpers.CloseMessageBox(1));
    }

    // Clicks where the handler shows a message box: returns the box's text once it is closed.
    public string ClickForMessage(string control)
    {
        Form.BeginInvoke(new Action(() => Press(control)));
        return Helpers.CloseMessageBox();
    }

    void Press(string control)
    {
        object c = Field(control);
        if (c is CheckBox) ((CheckBox)c).Checked = !((CheckBox)c).Checked;
        else ((Button)c).PerformClick();
    }

    public void Dispose()
    {
        // Message boxes left open by a failed test are closed with the window.
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.IsHandleCreated).ToList())
            try { f.BeginInvoke(new Action(f.Close)); } catch (InvalidOperationException) { }
        // The printer a test left open stops polling its stand-in, which is going away.
        var printer = Form.GetType().GetField("objPOSPrinter", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(Form) as Microsoft.PointOfService.PosCommon;
        try { if (printer != null && printer.State != Microsoft.PointOfService.ControlState.Closed) printer.Close(); } catch (Exception) { }
        try { if (!Form.IsDisposed) Form.BeginInvoke(new Action(Form.Close)); } catch (Exception) { }
        Thread.Sleep(200);
    }
}
