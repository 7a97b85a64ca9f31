/*
 * Connects the OTC pair strategy to the host's strategy UI. It supplies the creation dialog, the
 * parameter-change dialog and one toolbar button that squares off every live strategy instance.
 * Initialize must run before the host reads StrategyToolbarItems, because the button is created
 * there. Both dialogs and the square-off handler use the host's StrategyInstanceCollection to list
 * instances, read their runtime state and act on them. The square-off path runs in order: ask for
 * confirmation, take a snapshot of all instances, and run the square-off action command on each
 * live one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Base.Core;
using QX.Common.Lib;
using OTCPairStrategyPlugin.Utility;
using OTCPairStrategyPlugin.Utility.Strategy;
using OTCPairStrategyPlugin.PersistenceObjects;
using OTCPairStrategyPlugin.Forms;
using System.Collections.Concurrent;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientCore;

namespace OTCPairStrategyPlugin
{
    [StrategyPlugin("{2E92F677-03C4-4A6C-96E3-101AE719D7A0}")]
    public class CustomizationProvider : CYTEVIO.Blitz.Client.Core.StrategyCustomizationProvider
    {
        public CYTEVIO.Blitz.Core.StrategyInstanceInfo _strategyInstanceInfo = null;
        public static int _instanceNum = 1;
        public static int _srCount = 0;
        private ChangeParameter _strategyParameterFormObj = null;
        /// <summary>
        /// StaticID of the action command that the SquareOffAll button runs; it is compared against
        /// every action command of each live instance.
        /// </summary>
        private static Guid _SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");
        public static string _cId = null;
        private OTCUI otcUI = null;
        /// <summary>
        /// Created only by Initialize and handed out by StrategyToolbarItems; it stays null until
        /// Initialize has run.
        /// </summary>
        private ToolStripButton _squareOffAllButton = null;


        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // A new OTCUI is built on every call and replaces the one held in otcUI.
            otcUI = new OTCUI();
            otcUI.Init(strategyInfo, StrategyInstanceCollection, this);
            // ShowDialog blocks until the user closes the dialog, so the form returned here has
            // already been shown and closed.
            otcUI.ShowDialog();
            return otcUI;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // Unlike the creation dialog, this form is returned without being shown, and each call
            // builds a fresh one that loads the instance's current parameters.
            _strategyParameterFormObj = new ChangeParameter(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }

        public override void Initialize()
        {
            // The null guard makes repeated Initialize calls reuse the button, so the Click
            // handler is attached once and one click triggers one square-off pass.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.White;
                _squareOffAllButton.Click += _squareOffAllButton_Click;
            }
        }

        public override System.Windows.Forms.ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolbarList = new List<ToolStripItem>();
                // If Initialize has not run yet, this adds null, and the host gets a one-element
                // array holding null.
                toolbarList.Add(_squareOffAllButton);
                return toolbarList.ToArray();
            }
        }

        internal static decimal lot;
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.ERROR, "SquareOff Clicked");
                DialogResult res = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.ERROR, "SQareOff All ");
                    // The array is taken once, after confirmation, so the loop works on a fixed
                    // set of instances.
                    StrategyInstanceInfo[] _allStrategyInstance = StrategyInstanceCollection.GetStrategyInstances();
                    bool anyFailed = false;
                    foreach (StrategyInstanceInfo _iteratorSI in _allStrategyInstance)
                    {
                        // Each instance has its own try block, so an exception on one is logged
                        // and flagged, and the loop goes on to the rest.
                        try
                        {
                        // Only instances whose runtime mode is LIVE are squared off; all others
                        // are skipped without logging.
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_iteratorSI.StrategyInstanceID).StrategyMode == StrategyMode.LIVE)
                        {
                            ActionCommandInfo[] arr = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_iteratorSI.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo actionCommandInfo in arr)
                            {
                                // Only the first command with the square-off StaticID runs; an
                                // instance without such a command is skipped with no log line and
                                // no failure flag.
                                if (actionCommandInfo.StaticID == _SQAURE_OFF)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(_iteratorSI.StrategyInstanceID, actionCommandInfo);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            anyFailed = true;
                            ApplicationLogger.WriteLine(LogType.ERROR, "SquareOff failed for instance " + _iteratorSI.StrategyInstanceID + ": " + ex.Message);
                        }
                    }
                    // One summary box covers all failed instances; the per-instance reasons are
                    // only in the log lines written above.
                    if (anyFailed)
                    {
                        MessageBox.Show("SquareOff could not be completed for some instances. See the log for details.", "SquareOff");
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.ERROR, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // This catches failures outside the per-instance blocks, such as one thrown by the
                // confirmation box or by GetStrategyInstances.
                ApplicationLogger.WriteLine(LogType.ERROR, "SquareOff All failed: " + ex.Message);
                MessageBox.Show("SquareOff All failed: " + ex.Message, "SquareOff");
            }

        }

        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, QX.Base.Common.InstrumentInfo.Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, QX.Base.Common.InstrumentInfo.Instrument>(null, null);

            return true;
        }


    }
}
