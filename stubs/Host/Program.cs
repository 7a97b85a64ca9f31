// Stand-in for the host platform's shell: the program's start. Loads Plugins.dll and drives one plugin
// as the host would (see README).
using System;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            var plugins = PluginLoader.FindPlugins();
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: Host.exe <plugin name or GUID>. Plugins:");
                foreach (Type t in plugins) Console.WriteLine("  " + PluginLoader.Describe(t));
            }
            Type chosen = args.Length > 0 ? PluginLoader.Find(args[0]) : ChooseForm.Choose(plugins);
            if (chosen == null)
            {
                Console.Error.WriteLine(args.Length > 0 ? "No plugin " + args[0] : "No plugin chosen");
                return 1;
            }
            // As the host does: an exception in a plugin's handler is logged and its message shown, and the shell stays open.
            Application.ThreadException += (s, e) => { HostEnvironment.Logger.WriteLine(e.Exception); MessageBox.Show(e.Exception.Message); };
            LoadedPlugin plugin = PluginLoader.Load(chosen);
            Application.Run(new ShellForm(plugin));
            return 0;
        }
    }

    /// <summary>Lists the plugins when none is named on the command line.</summary>
    internal class ChooseForm : Form
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill };

        public static Type Choose(System.Collections.Generic.List<Type> plugins)
        {
            using (var form = new ChooseForm())
            {
                form.Text = "Choose a plugin";
                form.Width = 600;
                form._list.Items.AddRange(plugins.Select(PluginLoader.Describe).ToArray());
                var ok = new Button { Text = "Open", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(form._list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog() == DialogResult.OK && form._list.SelectedIndex >= 0 ? plugins[form._list.SelectedIndex] : null;
            }
        }
    }
}
