using System.Collections.Generic;
using System.Windows.Forms;

namespace SolviDex
{
    /// <summary>
    /// A toolbar dialog that acts on the instances of one symbol and AFL: the second and fourth '$' parts
    /// of the instance names, which MainUIClass lists.
    /// </summary>
    public abstract class SymbolAflDialog : Form
    {
        protected readonly MainUIClass _mainUIClass;
        protected readonly TableLayoutPanel table;
        protected ComboBox symbolCombo;
        protected ComboBox aflCombo;

        protected SymbolAflDialog(MainUIClass mainUIClass, string title, List<string> symbols, List<string> afls)
        {
            _mainUIClass = mainUIClass;
            table = FormRows.Table(this, title);
            symbolCombo = FormRows.Combo(table, "Symbol", symbols);
            aflCombo = FormRows.Combo(table, "AFL", afls);
        }

        protected bool Picked(params ComboBox[] more)
        {
            if (symbolCombo.SelectedIndex >= 0 && aflCombo.SelectedIndex >= 0 && System.Array.TrueForAll(more, c => c.SelectedIndex >= 0)) return true;
            MessageBox.Show(more.Length == 0 ? "Select Symbol and AFL" : "Select Symbol, AFL and Side", "ERROR");
            return false;
        }
    }
}
