using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

// What the tests share: the build folder, fresh folders, the registry and Mono's message boxes.
static class Helpers
{
    public static string Bin => Path.GetDirectoryName(typeof(Helpers).Assembly.Location);

    // A property of a model in the printer model catalogue that the build ships.
    public static string CatalogueValue(string model, string property)
    {
        var catalogue = new System.Xml.XmlDocument();
        catalogue.Load(Path.Combine(Bin, "RALREVEXPrinters.xml"));
        return catalogue.SelectSingleNode("//Printer[@Name='" + model + "']/Property[@Name='" + property + "']/@Value").Value;
    }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "suite-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static void DeleteKey(string key)
    {
        try { Registry.LocalMachine.DeleteSubKeyTree(key); } catch (ArgumentException) { }
    }

    public static void SetValue(string key, string name, string value)
    {
        using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key)) k.SetValue(name, value);
    }

    // The tests' one UI thread: Mono's Windows Forms shares its X connection and caret between
    // threads, and two message loops at once have crashed it.
    static readonly Lazy<Control> ui = new Lazy<Control>(() =>
    {
        Control c = null;
        var ready = new ManualResetEvent(false);
        var t = new Thread(() => { c = new Control(); c.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        ready.WaitOne();
        return c;
    });

    // Runs code that may show modal windows on the UI thread, as a program's UI thread, without
    // waiting for it; the returned event is set when it ends.
    public static ManualResetEvent StartSta(Action action)
    {
        var done = new ManualResetEvent(false);
        ui.Value.BeginInvoke(new Action(() =>
        {
            try { action(); } catch (Exception) { } finally { done.Set(); }
        }));
        return done;
    }

    // Waits for a message box (a Mono form), closes it and returns its text.
    public static string CloseMessageBox(int seconds = 30, string button = null)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && f.Visible);
            if (box != null)
            {
                // A box that is not shown yet would ignore Close: it is answered once it shows.
                string text = (string)box.Invoke(new Func<string>(() =>
                {
                    if (!box.Visible) return null;
                    string shown = string.Join("\n", box.Controls.Cast<Control>().Select(c => c.Text).Concat(new[] { box.Text, Message(box) }));
                    Button answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                    if (answer != null) answer.PerformClick(); else box.Close();
                    return shown;
                }));
                if (text != null) return text;
            }
            Thread.Sleep(50);
        }
        throw new TimeoutException("no message box");
    }

    // Waits for a file dialog (a Mono form), types the file's name into it and presses Open.
    public static void AnswerFileDialog(string file, int seconds = 30)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        while (DateTime.Now < end)
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.IsHandleCreated && f.Visible);
            if (form != null)
            {
                object dialog = form.GetType().GetField("owner", flags).GetValue(form);
                var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog);
                var open = (Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog);
                form.Invoke(new Action(() => { name.Text = file; open.PerformClick(); }));
                return;
            }
            Thread.Sleep(50);
        }
        throw new TimeoutException("no file dialog");
    }

    static string Message(Form box)
    {
        var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        return field == null ? "" : (string)field.GetValue(box);
    }
}
