/*
 * Connects a multi-leg strategy to the host's strategy framework by supplying its creation dialog,
 * its parameter-change dialog and three toolbar buttons. Initialize creates the buttons and wires
 * their click handlers, and StrategyToolbarItems then hands those same objects to the host, so
 * Initialize has to run first. Both square-off handlers ask for confirmation, then for each target
 * instance in manual mode find the action command whose StaticID matches a fixed GUID and execute
 * it once. Parameter changes go through ChangePera forms, built either for the single instance the
 * host passes in or for the instances selected in the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using QX.Base.Common;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using QX.Base.Core;
using MultiLegStrategy.Forms;
using QX.Base.Common.InstrumentInfo;

namespace MultiLegStrategy
{
    [StrategyPluginAttribute("{A53F35CB-309E-43CE-A98F-19C9458532F2}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Holds the most recent ChangePera form only; both the host's dialog request and the
        /// ChangePara button overwrite it.
        /// </summary>
        private Forms.ChangePera _strategyParameterFormObj = null;
        public double orderPriceMaxLevel = 0.0;
        /// <summary>
        /// Static, so one creation form is shared by every provider object, and each call to
        /// GetStrategyCreationDialog replaces it.
        /// </summary>
        static MultiLegStrategy strategyUI = null;
        /// <summary>
        /// Both square-off handlers compare each action command's StaticID to this value to pick
        /// the square-off command out of an instance's action commands.
        /// </summary>
        private readonly Guid _guidActionSquareOff = new System.Guid("{B1770CD9-9520-47EF-AB3F-4315D46A680D}");
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _squareOffSelectedButton = null;
        private ToolStripButton _ChangeParaButton = null;
        public static string _clientID = "";
        public CustomizationProvider()

        {
        }

        #region StrategyCustomizationProvider Members
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // A new form is built on every call, and Init receives the instance collection and
            // this provider before the form is shown.
            strategyUI = new MultiLegStrategy();
            strategyUI.Init(strategyInfo, this.StrategyInstanceCollection, this);
            // ShowDialog blocks until the user closes the form, so the form returned to the caller
            // has already been closed.
            strategyUI.ShowDialog();
            return strategyUI;
        }


        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // The host passes a single instance here, and wrapping it in a list lets ChangePera
            // take the same list shape as the multi-select button path.
            List<StrategyInstanceInfo> _strategyInstanceInfo = new List<StrategyInstanceInfo>();
            _strategyInstanceInfo.Add(strategyInstanceInfo);
            // The form is created with the flag set to true and returned without being shown,
            // which leaves displaying it to the host.
            _strategyParameterFormObj = new Forms.ChangePera(this, _strategyInstanceInfo, this.StrategyInstanceCollection, true);
            return _strategyParameterFormObj;

        }

        /// <summary>
        /// Until this runs, the three button fields are null and StrategyToolbarItems would return
        /// an array of nulls.
        /// </summary>
        public override void Initialize()
        {
            _squareOffAllButton = new ToolStripButton();
            _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
            _squareOffAllButton.Text = "SquareOffAll";
            _squareOffAllButton.BackColor = Color.LightSkyBlue;
            _squareOffAllButton.Click += new System.EventHandler(this._squareOffAllButton_Click);

            _squareOffSelectedButton = new ToolStripButton();
            _squareOffSelectedButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _squareOffSelectedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _squareOffSelectedButton.Name = "toolStripButtonSquareOffSelected";
            _squareOffSelectedButton.Text = "SquareOffSelected";
            _squareOffSelectedButton.BackColor = Color.LightSkyBlue;
            _squareOffSelectedButton.Click += new System.EventHandler(this._squareOffSelectedButton_Click);

            _ChangeParaButton = new ToolStripButton();
            _ChangeParaButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _ChangeParaButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            _ChangeParaButton.Name = "toolStripChangeParameters";
            _ChangeParaButton.Text = "ChangePara";
            _ChangeParaButton.BackColor = Color.LightBlue;
            _ChangeParaButton.Click += new System.EventHandler(this._changeParaButton_Click);
        }
        void _changeParaButton_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.LT_INFORM, "ChangePara Clicked");
            // The selection is read when the button is clicked, so it reflects whatever instances
            // are highlighted at that moment.
            IStrategyInstanceRuntimePropertyInfo[] _selectedInstances = StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();

            // With nothing selected, only an error box appears and no form is created.
            if (_selectedInstances.Length == 0)
            {
                MessageBox.Show("Select atlest one instance", "ERROR");
            }
            else
            {
                List<StrategyInstanceInfo> _strategyInstanceInfo = new List<StrategyInstanceInfo>();

                foreach (var instance in _selectedInstances)
                {
                    _strategyInstanceInfo.Add(instance.StrategyInstanceInfo);
                }

                // Unlike GetStrategyParameterChangeDialog, this path passes false and shows the
                // form modally itself.
                _strategyParameterFormObj = new Forms.ChangePera(this, _strategyInstanceInfo, this.StrategyInstanceCollection, false);
                _strategyParameterFormObj.ShowDialog();
            }
        }
        void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            // An exception for one instance is logged with its message and the loop goes on with
            // the next instance.
            try
            {
                ApplicationLogger.WriteLine(LogType.LT_INFORM, "SquareOff Clicked");
                DialogResult result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.LT_INFORM, "GO Ahead");
                    ApplicationLogger.WriteLine(LogType.LT_INFORM, "SQareOff All ");

                    // The targets are every instance in the collection, whether or not it is
                    // selected.
                    StrategyInstanceInfo[] strategyInstnceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

                    foreach (StrategyInstanceInfo strategyInstnceInfo in strategyInstnceInfoArray)
                    {
                        try
                        {
                        // Instances that are not in ManualMode are skipped without any log entry.
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstnceInfo.StrategyInstanceID).StrategyMode == StrategyMode.ManualMode)
                        {
                            ActionCommandInfo[] _actionCommandInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstnceInfo.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo commandInfo in _actionCommandInfo)
                            {
                                // The break stops the search at the first match, so at most one
                                // square-off command runs per instance. For example, with commands
                                // [other, square-off, square-off], only the second one executes.
                                if (commandInfo.StaticID == _guidActionSquareOff)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstnceInfo.StrategyInstanceID, commandInfo);
                                    break;
                                }

                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            ApplicationLogger.WriteLine(LogType.LT_ERROR, String.Format("Exception Occured in SquareOff of instance {0}. Reason : {1}", strategyInstnceInfo.StrategyInstanceID, ex.Message));
                        }

                    }

                }
                else
                {
                    // Choosing No only writes this log line, and no instance is touched.
                    ApplicationLogger.WriteLine(LogType.LT_INFORM, "Aborted");
                }



            }
            catch (Exception ex)
            {
                // This outer catch logs failures that happen outside the per-instance handling,
                // such as one from GetStrategyInstances.
                ApplicationLogger.WriteLine(LogType.LT_ERROR, String.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }

            
        }
        /// <summary>
        /// The order of the Add calls sets the toolbar order: SquareOffAll, ChangePara,
        /// SquareOffSelected. Each read builds a new array, but it holds the same button objects.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolStripItems = new List<ToolStripItem>();
                toolStripItems.Add(_squareOffAllButton);
                toolStripItems.Add(_ChangeParaButton);
                toolStripItems.Add(_squareOffSelectedButton);
                return toolStripItems.ToArray();
            }
        }
        void _squareOffSelectedButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.LT_INFORM, "SquareOff Selected Clicked");
                DialogResult result = MessageBox.Show("Are you sure to SquareOff Selecetd ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {

                    ApplicationLogger.WriteLine(LogType.LT_INFORM, "GO Ahead");
                    ApplicationLogger.WriteLine(LogType.LT_INFORM, "SQareOff selected ");
                    IStrategyInstanceRuntimePropertyInfo[] instanceSelected = StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();

                    // This check runs after the confirmation, so the user confirms first and is
                    // only then told that nothing is selected.
                    if (instanceSelected.Length == 0)
                    {
                        MessageBox.Show("Select atlest one instance", "ERROR");
                        return;
                    }

                    // Each selected runtime entry is projected to its StrategyInstanceInfo, so the
                    // loop below works on the same type as the SquareOffAll loop.
                    StrategyInstanceInfo[] strategyInstnceInfoArray = instanceSelected.Select(instanceSelect => instanceSelect.StrategyInstanceInfo).ToArray();


                    // This loop has no per-instance catch. An exception ends the loop and is
                    // logged by the outer catch, and any later selected instances are left as they
                    // were.
                    foreach (StrategyInstanceInfo strategyInstnceInfo in strategyInstnceInfoArray)
                    {
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstnceInfo.StrategyInstanceID).StrategyMode == StrategyMode.ManualMode)
                        {
                            ActionCommandInfo[] _actionCommandInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstnceInfo.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo commandInfo in _actionCommandInfo)
                            {
                                if (commandInfo.StaticID == _guidActionSquareOff)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstnceInfo.StrategyInstanceID, commandInfo);
                                    break;
                                }
                            }
                        }

                    }




                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.LT_INFORM, "Aborted");
                }



            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.LT_ERROR, String.Format("Exception Occured in _squareOffSelectedButton_Click. Reason : {0}", ex.Message));
            }
        }
        bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            return true;
        }

        #endregion
        /// <summary>
        /// Being static, this list is shared by every provider object, and nothing in this class
        /// reads or writes it.
        /// </summary>
        public static List<DynamicLegInfo> _MultiLegDetailsList = new List<DynamicLegInfo>();


    }
}
