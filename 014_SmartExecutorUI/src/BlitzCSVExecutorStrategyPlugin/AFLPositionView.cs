/*
 * Shows per-AFL positions and profit/loss for strategy instances and can square them off. The
 * constructor loads the AFL names into the combo box and selects the first one, which runs the
 * selection handler. That handler walks every strategy instance and keeps those whose instance
 * name has the chosen AFL as its second '$'-separated segment, or all of them for "ALL". It writes
 * one grid row for each through addTableData, then the summed totals. The square-off button walks
 * the same filtered set and pushes changed parameters to each live instance through the shared
 * MainUIClass provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Common.Lib;
using CYTEVIO.Blitz.Client.Core;
using QX.Base.Common;

namespace BlitzCSVExecutorStrategyPlugin
{
    public partial class AFLPositionView : Form
    {
        /// <summary>
        /// Provider kept for the life of the form; both handlers read strategy instances,
        /// statistics and the logger through it.
        /// </summary>
        SmartExecutorUI.MainUIClass _cProvider;
        public AFLPositionView(List<string> aflList, SmartExecutorUI.MainUIClass cProvider)
        {
            _cProvider = cProvider;
            InitializeComponent();
            comboBoxAFLList.Items.AddRange(aflList.ToArray());
            // Changing the index from -1 to 0 raises SelectedIndexChanged, so the grid is filled
            // before the form is shown; aflList must therefore hold at least one name, and
            // _cProvider must already be set.
            comboBoxAFLList.SelectedIndex = 0;
        }

        public void addTableData(string aflName, string symbolName, int position, double pl)
        {
            // With AllowUserToAddRows off there is no trailing new-row placeholder, so the count
            // read before Add is the index of the row Add creates; an empty grid gives row 0.
            int row_num = dg_Positions.RowCount;
            dg_Positions.Rows.Add();
            dg_Positions["AFL_Name", row_num].Value = aflName;
            dg_Positions["Symbol", row_num].Value = symbolName;
            dg_Positions["Position", row_num].Value = position;
            dg_Positions["PL", row_num].Value = pl;
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows and totals are rebuilt from scratch on every selection, so nothing from the
            // previous AFL remains.
            dg_Positions.Rows.Clear();
            int NetPos = 0;
            double NetPL = 0;
            foreach (StrategyInstanceInfo sInfo in _cProvider.StrategyInstanceCollection.GetStrategyInstances())
            {
                // Instance names are split on '$': a name like X$AFL1$SYM gives AFL1 as segment 1
                // and SYM as segment 2, so names need at least three segments. The match is exact
                // and case-sensitive.
                if (comboBoxAFLList.Text=="ALL" || comboBoxAFLList.Text == sInfo.InstanceName.Split('$')[1])
                {
                    int sNetQty = 0;
                    double sNetPL = 0;
                    // Statistics are looked up for the instance's first instrument only. When they
                    // exist, net quantity comes from them. A flat position uses realised PL, e.g.
                    // SellValue 10500 minus BuyValue 10000 gives 500, while an open position takes
                    // the strategy's published "PL".
                    if (_cProvider.OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(sInfo.StrategyInstanceID, sInfo.IVObjectToInstrumentIDMap[0].Key) != null)
                    {
                        sNetQty = _cProvider.OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(sInfo.StrategyInstanceID, sInfo.IVObjectToInstrumentIDMap[0].Key).NetPosition;
                        if (sNetQty == 0)
                        { 
                            sNetPL = _cProvider.OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(sInfo.StrategyInstanceID, sInfo.IVObjectToInstrumentIDMap[0].Key).SellValue - _cProvider.OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(sInfo.StrategyInstanceID, sInfo.IVObjectToInstrumentIDMap[0].Key).BuyValue;
                        }
                        else
                        {
                            sNetPL = (double)_cProvider.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInfo.StrategyInstanceID).StrategyPublishParameters.First(i => i.Name.Equals("PL", StringComparison.CurrentCultureIgnoreCase)).Value;
                        }
                    }
                    else
                    {
                        // Without statistics both values come from the published parameters named
                        // "Position" and "PL", matched ignoring case; each must exist and hold an
                        // int and a double respectively for the casts to succeed.
                        sNetQty = (int)_cProvider.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInfo.StrategyInstanceID).StrategyPublishParameters.First(i => i.Name.Equals("Position", StringComparison.CurrentCultureIgnoreCase)).Value;
                        sNetPL = (double)_cProvider.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInfo.StrategyInstanceID).StrategyPublishParameters.First(i => i.Name.Equals("PL", StringComparison.CurrentCultureIgnoreCase)).Value;

                    }

                    addTableData(sInfo.InstanceName.Split('$')[1], sInfo.InstanceName.Split('$')[2], sNetQty, sNetPL);
                    NetPos = NetPos + sNetQty;
                    NetPL = NetPL + sNetPL;                 
                }
            }
            // Totals cover only the rows just added, that is the instances matching the current
            // selection.
            this.textBoxNetPosition.Text = NetPos.ToString();
            this.textBoxNetPL.Text = NetPL.ToString();
        }

        private void sqrOffButton_Click(object sender, EventArgs e)
        {
            _cProvider.ApplicationLogger.WriteLine(LogType.FILE, "SquareOff AFL Wise Clicked");
            DialogResult result = MessageBox.Show("Are you sure to SquareOff AFL:  " + comboBoxAFLList.Text, "Confirm SquareOff!!",
                                    MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {

                _cProvider.ApplicationLogger.WriteLine(LogType.FILE, "SQareOff AFL:  " + comboBoxAFLList.Text);
                foreach (StrategyInstanceInfo sInfo in _cProvider.StrategyInstanceCollection.GetStrategyInstances())
                {
                    if (comboBoxAFLList.Text == "ALL" || comboBoxAFLList.Text == sInfo.InstanceName.Split('$')[1])
                    {
                        // Instances not in Live mode are skipped without a message.
                        if (_cProvider.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInfo.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                        {
                            // Find returns the parameter objects held in sInfo.StrategyParameters,
                            // so these edits change that array, which is then sent whole; all
                            // three names must be present. Setting _sqOff to "1" is the value the
                            // save in ChangePara resets to "0".
                            sInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_DummysignalType").Value = "0";
                            sInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "manualEntry").Value = "NA";
                            sInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_sqOff").Value = "1";
                            String outErrorMsg;
                            if (_cProvider.StrategyInstanceCollection.ChangeStrategyInstanceParameter(sInfo.StrategyInstanceID, sInfo.StrategyParameters, out outErrorMsg))
                            {
                                _cProvider.ApplicationLogger.WriteLine(LogType.FILE, sInfo.InstanceName + " SquareOff sent ");
                            }
                            else
                            {
                                // A failure is logged and shown for that instance, and the loop
                                // goes on to the rest.
                                _cProvider.ApplicationLogger.WriteLine(LogType.FILE, sInfo.InstanceName + " SquareOff failed: " + outErrorMsg);
                                MessageBox.Show(sInfo.InstanceName + " SquareOff failed: " + outErrorMsg, "SquareOff");
                            }
                        }
                    }
                }
                
            }
            else
            {
                _cProvider.ApplicationLogger.WriteLine(LogType.FILE, "Aborted");
            }
        }
    }
}
