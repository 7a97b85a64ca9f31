using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolviDex
{
    /// <summary>
    /// Sends a signal by hand to the instances of one symbol and AFL, in the form the AmiFuse signals
    /// take: side (Buy, Sell, LX, SX), price, profit, stop loss and lot.
    /// </summary>
    public class ManualSignalStrategyLevel : SymbolAflDialog
    {
        private ComboBox sideCombo;
        private NumericUpDown priceNum;
        private NumericUpDown profitNum;
        private NumericUpDown stopLossNum;
        private NumericUpDown lotNum;
        private Button sendBtn;

        public ManualSignalStrategyLevel(MainUIClass mainUIClass, List<string> symbols, List<string> afls)
            : base(mainUIClass, "ManualSignal", symbols, afls)
        {
            sideCombo = FormRows.Combo(table, "Side", new[] { "Buy", "Sell", "LX", "SX" });
            priceNum = FormRows.Number(table, "Price", 0);
            profitNum = FormRows.Number(table, "Profit", 0);
            stopLossNum = FormRows.Number(table, "StopLoss", 0);
            lotNum = FormRows.Number(table, "Lot", 1, 0);
            sendBtn = FormRows.Button(table, "Send", sendBtn_Click);
        }

        private void sendBtn_Click(object sender, EventArgs e)
        {
            if (!Picked(sideCombo)) return;
            _mainUIClass.sendManualSignalAcrossInstances(symbolCombo.Text, aflCombo.Text, sideCombo.Text,
                priceNum.Value, profitNum.Value, stopLossNum.Value, lotNum.Value);
            this.Close();
        }
    }
}
