using System.Windows.Forms;

namespace CallExecutorStrategyPlugin.Forms
{
    /// <summary>
    /// Lays out the call executor's field forms: one row of label and editable box per field, with an
    /// OK button below. Each box is named after its field ("Quantity", "Client", ...).
    /// </summary>
    internal static class FieldGrid
    {
        public static ComboBox[] Build(Form form, string[] names, string[] labels, string buttonText, System.EventHandler buttonClick)
        {
            TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 4, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
            ComboBox[] boxes = new ComboBox[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                panel.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left });
                boxes[i] = new ComboBox { Name = names[i], Width = 150, DropDownStyle = ComboBoxStyle.DropDown };
                panel.Controls.Add(boxes[i]);
            }
            Button button = new Button { Name = "buttonOK", Text = buttonText, Dock = DockStyle.Bottom };
            button.Click += buttonClick;
            form.Controls.Add(panel);
            form.Controls.Add(button);
            form.AcceptButton = button;
            // Sized from the panel's preferred size: an AutoSize form collapses under Mono.
            form.ClientSize = new System.Drawing.Size(panel.PreferredSize.Width, panel.PreferredSize.Height + button.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            return boxes;
        }

        public static ComboBox Box(ComboBox[] boxes, string name) => System.Array.Find(boxes, box => box.Name == name);
    }
}
