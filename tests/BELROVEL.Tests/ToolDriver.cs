using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELROVEL.Tests
{
    /// <summary>
    /// mono BELROVEL.Tests.exe &lt;tool exe&gt; &lt;step&gt;...: runs the steps on the tool's form, in a process started
    /// from the tool's folder as Application.StartupPath needs. A step is field=value, or the name of a handler
    /// of the form; a dialog that a handler opens is answered with its accept button, its first folder chosen.
    /// At the end it prints every field (text boxes, check boxes, processes, which it stops) as name=value.
    /// </summary>
    public static class ToolDriver
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Type formType = Assembly.LoadFrom(args[0]).GetTypes().First(t => typeof(Form).IsAssignableFrom(t));
            Form form = (Form)Activator.CreateInstance(formType);
            form.Show();

            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    foreach (TreeView folders in dialog.Controls.OfType<TreeView>().Where(t => t.SelectedNode == null))
                        folders.SelectedNode = folders.Nodes[0];
                    if (dialog.AcceptButton != null)
                        dialog.AcceptButton.PerformClick();
                    else
                        dialog.Close();
                }
            };
            timer.Start();

            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            foreach (string step in args.Skip(1))
            {
                string[] nameValue = step.Split(new[] { '=' }, 2);
                if (nameValue.Length == 1)
                {
                    formType.GetMethod(step, flags).Invoke(form, new object[] { form, EventArgs.Empty });
                    continue;
                }
                object field = formType.GetField(nameValue[0], flags).GetValue(form);
                if (field is CheckBox)
                    ((CheckBox)field).Checked = bool.Parse(nameValue[1]);
                else
                    ((Control)field).Text = nameValue[1];
            }

            foreach (FieldInfo info in formType.GetFields(flags))
            {
                object field = info.GetValue(form);
                if (field is CheckBox)
                    Console.WriteLine(info.Name + "=" + ((CheckBox)field).Checked);
                else if (field is TextBoxBase)
                    Console.WriteLine(info.Name + "=" + ((TextBoxBase)field).Text.Replace("\r", "").Replace("\n", "|"));
                else if (field is Process && ((Process)field).WaitForExit(3000))
                    Console.WriteLine(info.Name + "=exit " + ((Process)field).ExitCode);
                else if (field is Process)
                {
                    Console.WriteLine(info.Name + "=running " + File.ReadAllText("/proc/" + ((Process)field).Id + "/cmdline").Replace('\0', ' ').Trim());
                    ((Process)field).Kill();
                }
            }
        }
    }
}
