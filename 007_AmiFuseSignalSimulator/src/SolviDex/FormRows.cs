using System.Windows.Forms;

namespace SolviDex
{
    /// <summary>
    /// Lays out the plugin's small dialogs: one labelled control a row, buttons at the bottom.
    /// </summary>
    internal static class FormRows
    {
        internal static TableLayoutPanel Table(Form form, string title)
        {
            form.Text = title;
            form.ShowIcon = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            form.Controls.Add(table);
            return table;
        }

        internal static T Add<T>(TableLayoutPanel table, string label, T control) where T : Control
        {
            control.Width = 160;
            control.Name = label;
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
            return control;
        }

        internal static ComboBox Combo(TableLayoutPanel table, string label, System.Collections.IEnumerable items)
        {
            var combo = Add(table, label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (object item in items) combo.Items.Add(item);
            return combo;
        }

        internal static NumericUpDown Number(TableLayoutPanel table, string label, decimal value, int decimals = 2) =>
            Add(table, label, new NumericUpDown { Minimum = 0, Maximum = 100000000, DecimalPlaces = decimals, Value = value });

        internal static Button Button(TableLayoutPanel table, string text, System.EventHandler click)
        {
            var button = new Button { Text = text, Name = text, AutoSize = true };
            button.Click += click;
            table.Controls.Add(new Label());
            table.Controls.Add(button);
            return button;
        }
    }
}
