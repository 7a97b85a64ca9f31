using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolviDex
{
    /// <summary>
    /// Squares off the instances of one symbol and AFL.
    /// </summary>
    public class SquareOffStrategyLevel : SymbolAflDialog
    {
        private Button squareOffBtn;

        public SquareOffStrategyLevel(MainUIClass mainUIClass, List<string> symbols, List<string> afls)
            : base(mainUIClass, "SquareOff(Part)", symbols, afls)
        {
            squareOffBtn = FormRows.Button(table, "SquareOff", squareOffBtn_Click);
        }

        private void squareOffBtn_Click(object sender, EventArgs e)
        {
            if (!Picked()) return;
            _mainUIClass.partSquareOffAcrossInstances(symbolCombo.Text, aflCombo.Text);
            this.Close();
        }
    }
}
