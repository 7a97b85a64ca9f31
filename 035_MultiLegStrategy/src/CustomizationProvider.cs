/*
 * Supplies the host with this strategy's creation and parameter dialogs and a toolbar button that
 * squares off live instances. GetStrategyCreationDialog builds a MultiLegStrategy form and shows
 * it modally, while GetStrategyParameterChangeDialog builds a ChangePera form and returns it
 * without showing it. Initialize must run before StrategyToolbarItems is read, or the returned
 * array holds a null entry. The button click asks for confirmation and then runs the matching
 * action command on each live instance. The static fields belong to the class, so every provider
 * object reads and writes the same values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QX.Base.Core;
using QX.Base.Common;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Common.Lib;
using MultiLegStrategy.Forms;

namespace MultiLegStrategy
{
    [StrategyPlugin("{AAB8F8A6-DC3D-4D0D-9033-6CE87291FBA2}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Replaced on each call to GetStrategyCreationDialog, so it refers only to the most
        /// recently created form.
        /// </summary>
        static MultiLegStrategy strategyUI = null;
        public static string _clientID = "";
        /// <summary>
        /// Each setting has an unsuffixed field plus suffixes 2 to 4, giving four parallel slots
        /// per setting; all are null until something assigns them.
        /// </summary>
        public static string
                comboBoxExchange = null,
                comboBoxExchange2 = null,
                comboBoxExchange3 = null,
                comboBoxExchange4 = null,
                comboBoxSegment = null,
                comboBoxSegment2 = null,
                comboBoxSegment3 = null,
                comboBoxSegment4 = null,
                comboBoxSymbol = null,
                comboBoxSymbol2 = null,
                comboBoxSymbol3 = null,
                comboBoxSymbol4 = null,
                comboBoxExpiry = null,
                comboBoxExpiry2 = null,
                comboBoxExpiry3 = null,
                comboBoxExpiry4 = null,
                comboBoxOptionType = null,
                comboBoxOptionType2 = null,
                comboBoxOptionType3 = null,
                comboBoxOptionType4 = null,
                comboBoxStrikePrice = null,
                comboBoxStrikePrice2 = null,
                comboBoxStrikePrice3 = null,
                comboBoxStrikePrice4 = null,
                comboBoxSide = null,
                comboBoxSide2 = null,
                comboBoxSide3 = null,
                comboBoxSide4= null;
        /// <summary>
        /// Lot values start at 0 for all four slots.
        /// </summary>
        public static decimal
                numericUpDownLot = default(decimal),
                numericUpDownLot2 = default(decimal),
                numericUpDownLot3= default(decimal),
                numericUpDownLot4 = default(decimal);
               



        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            strategyUI = new MultiLegStrategy();
            strategyUI.Init(strategyInfo, this.StrategyInstanceCollection, this);
            // ShowDialog blocks until the user closes the form, so the form returned below has
            // already been closed.
            strategyUI.ShowDialog();
            return strategyUI;
        }

        /// <summary>
        /// Each call to GetStrategyParameterChangeDialog replaces this with a new form.
        /// </summary>
        private ChangePera _strategyParameterFormObj = null;

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // The instance info goes both to the constructor and to Init, and Init also receives
            // the shared instance collection.
            _strategyParameterFormObj = new ChangePera(this, strategyInstanceInfo);
            _strategyParameterFormObj.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }
       
        public double orderPriceMaxLevel = 0.0;

        /// <summary>
        /// Compared with each action command's StaticID to pick the one command the toolbar button
        /// runs.
        /// </summary>
        private static Guid _SQAURE_OFF = new Guid("{B1770CD9-9520-47EF-AB3F-4315D46A680D}");
        private ToolStripButton _squareOffAllButton = null;

        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // A new list is built on every read, so callers cannot change the stored button
                // set through the array.
                List<ToolStripItem> toolStripItemList = new List<ToolStripItem>();
                // If Initialize has not run yet, the field is null and the array contains a single
                // null element.
                toolStripItemList.Add(_squareOffAllButton);
                return toolStripItemList.ToArray();
            }
        }

        public override void Initialize()
        {
            // The null check lets Initialize be called repeatedly without creating a second button
            // or attaching the click handler twice.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.White;
                _squareOffAllButton.Click += _squareOffAllButton_Click;
            }
        }

        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.INFO, "SquareOff Clicked");
                DialogResult result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                // Any answer other than Yes falls through to the Aborted log entry, and nothing is
                // executed.
                if (result == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.INFO, "SQareOff All ");

                    // The instances are read once, so instances added during the loop are not
                    // included.
                    StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

                    foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfoArray)
                    {
                        // Each instance gets its own try block, so one failure is logged and the
                        // loop moves on to the next instance.
                        try
                        {
                        // Instances in any mode other than Live are skipped. The runtime property
                        // info is fetched again on the next line rather than reused.
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                        {
                            ActionCommandInfo[] commandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo actionCommandInfo in commandInfoArray)
                            {
                                if (actionCommandInfo.StaticID == _SQAURE_OFF)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo.StrategyInstanceID, actionCommandInfo);
                                    // Stops after the first matching command, so each instance
                                    // receives at most one square-off execution.
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            ApplicationLogger.WriteLine(LogType.INFO, "SquareOff failed for instance " + strategyInstanceInfo.StrategyInstanceID + ": " + ex.Message);
                        }
                    }
                  
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.INFO, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // Reached when the prompt or the instance lookup throws. The error is logged at
                // INFO level and also shown to the user.
                ApplicationLogger.WriteLine(LogType.INFO, "SquareOff All failed: " + ex.Message);
                MessageBox.Show("SquareOff All failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Ignores tokens, always sets the out pair to (null, null), and always returns true.
        /// </summary>
        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, QX.Base.Common.InstrumentInfo.Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, QX.Base.Common.InstrumentInfo.Instrument>(null, null);
            return true;
        }
    }
}
