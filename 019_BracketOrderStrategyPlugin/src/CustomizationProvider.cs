/*
 * Supplies the strategy host with this plugin's creation and parameter dialogs and its toolbar,
 * and runs bulk start, stop, cut-off and square-off passes over the instances in
 * StrategyInstanceCollection. Initialize must run first. It builds the toolbar items, including
 * the end-time box that GetStrategyCreationDialog checks, and it creates the static started-ID
 * list that StartStrategyInstances reads and adds to. That list starts out holding every existing
 * instance ID, which keeps a start pass from starting an instance twice. Each bulk pass skips
 * instances whose runtime mode is not Live, and the Reinitialize button runs a square-off or stop
 * and then a fresh Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYTEVIO.Blitz.Common;
using CYTEVIO.Blitz.Client.Core;
using QX.Base.Core;
using CYTEVIO.Blitz.Core;
using System.Windows.Forms;
using System.Drawing;
using BracketOrderStrategyPlugin.Forms;
using QX.Common.Lib;
using CYTEVIO.Blitz.Model.Market;

namespace BracketOrderStrategyPlugin
{
    [StrategyPluginAttribute("{A41314FD-900C-41C0-A7A5-17C8E2F86350}")]
    class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Only the latest dialog of each kind is kept: each show method disposes the previous,
        /// still-open one before creating its replacement.
        /// </summary>
        private  InstanceForm _instanceFormObj = null;
        private StrategyParameterForm1 _strategyParameterForm1Obj = null;
        private StrategyParameterForm2 _strategyParameterForm2Obj = null;
        private ToolStripButton _toolStripButtonSquareOffAll = null;
        /// <summary>
        /// End-of-day time box with default text 15:35:00. Its text must parse as HH:mm:ss or the
        /// creation dialog is refused.
        /// </summary>
        public ToolStripTextBox _StrategyEndTime = null;
        private ToolStripButton _toolStripButtonInitialize = null;
        private const double INTERVAL_IN_MILLIS = 1000;
        /// <summary>
        /// Next instance number. Initialize sets it to the existing count plus one, so 3 instances
        /// give 4. When there are no instances it keeps its current value, which starts at 1.
        /// </summary>
        public static int _instanceNum = 1;
        /// <summary>
        /// IDs that were started here or already existed at Initialize. The list is null until
        /// Initialize runs, so StartStrategyInstances depends on Initialize having been called.
        /// </summary>
        public static List<long> _startedStrategyInstanceIDList;
        private static bool _squareOff = false;

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            try
            {
                // This is only a format check and the parsed value is discarded. Reading Text
                // throws if Initialize has not yet built the box.
                DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
            }
            catch (FormatException fEX)
            {
                // An empty or malformed entry shows this error, and the host gets null instead of
                // a form.
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return null;
            }

            // Disposing the old creation form here means the provider holds at most one at a time.
            if ((_instanceFormObj != null) && (!_instanceFormObj.IsDisposed))
                _instanceFormObj.Dispose();

            _instanceFormObj = new InstanceForm();
            // Init Strategy Instance form 
            _instanceFormObj.Init(strategyInfo, StrategyInstanceCollection, this);

            return _instanceFormObj;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, CYTEVIO.Blitz.ClientRepository.IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // Defaults to false. A missing EntryOrderTraded parameter, or a value that TryParse
            // rejects, both lead to Form1.
            bool isOrderTraded = false;
            foreach (StrategyPublishParameterInfo pubParamInfo in strategyInstanceRuntimePropertyInfo.StrategyPublishParameters)
            {
                // Only the first parameter with this exact, case-sensitive name is read, and the
                // loop stops there.
                if (pubParamInfo.Name == "EntryOrderTraded")
                {
                    bool.TryParse(pubParamInfo.Value.ToString(), out isOrderTraded);
                    break;
                }
            }
            // Form1 is shown until the entry order has traded and Form2 after that. Both forms are
            // initialised with the same instance info and collection.
            if(!isOrderTraded)
            {
                if ((_strategyParameterForm1Obj != null) && (!_strategyParameterForm1Obj.IsDisposed))
                _strategyParameterForm1Obj.Dispose();

            _strategyParameterForm1Obj = new StrategyParameterForm1();
            _strategyParameterForm1Obj.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterForm1Obj;
            }
            
            {
                if ((_strategyParameterForm2Obj != null) && (!_strategyParameterForm2Obj.IsDisposed))
                    _strategyParameterForm2Obj.Dispose();

                _strategyParameterForm2Obj = new StrategyParameterForm2();
                _strategyParameterForm2Obj.Init(strategyInstanceInfo, StrategyInstanceCollection);
                return _strategyParameterForm2Obj;
            }
        }

        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // Builds a new array on each call, holding the square-off button followed by the
                // end-time box. Both entries are null if Initialize has not run.
                List<ToolStripItem> toolStripItems = new List<ToolStripItem>();
                toolStripItems.Add(_toolStripButtonSquareOffAll);
                toolStripItems.Add(_StrategyEndTime);
                return toolStripItems.ToArray();
            }
        }

        /// <summary>
        /// Each item is built only when its field is null. Calling Initialize again, as
        /// Reinitialize does, therefore reuses the same controls and does not attach a second Click
        /// handler.
        /// </summary>
        private void CreateToolStripItems()
        {
            // Create the square-off button if needed
            if (_toolStripButtonSquareOffAll == null)
            {
                _toolStripButtonSquareOffAll = new ToolStripButton();
                _toolStripButtonSquareOffAll.ForeColor = Color.Black;
                _toolStripButtonSquareOffAll.BackColor = Color.Red;
                _toolStripButtonSquareOffAll.Name = "btnTSBSqureOff";
                _toolStripButtonSquareOffAll.Text = "SquareOffAll";
                _toolStripButtonSquareOffAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripButtonSquareOffAll.Click += new EventHandler(_toolStripButtonSquareOffAll_Click);
            }

            if (_StrategyEndTime == null)
            {
                _StrategyEndTime = new System.Windows.Forms.ToolStripTextBox();
                _StrategyEndTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                _StrategyEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyEndTime.Name = "EndTime";
                // Default cut-off text. It is checked only when a creation dialog is requested.
                _StrategyEndTime.Text = "15:35:00";
                _StrategyEndTime.ToolTipText = "EndTime";
            }

            if (_toolStripButtonInitialize == null)
            {
                _toolStripButtonInitialize = new ToolStripButton();
                _toolStripButtonInitialize.ForeColor = Color.White;
                _toolStripButtonInitialize.BackColor = Color.Blue;
                _toolStripButtonInitialize.Name = "btnInitalize";
                _toolStripButtonInitialize.Text = "Reinitialize";
                _toolStripButtonInitialize.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripButtonInitialize.Click += new EventHandler(toolStripButtonInitialize_Click);
            }
        }

        void _toolStripButtonSquareOffAll_Click(object sender, EventArgs e)
        {
            SquareOffStrategyInstances();
        }

        void toolStripButtonInitialize_Click(object sender, EventArgs e)
        {
            // Squaring off or stopping, and then reinitializing, happen only after the user
            // answers Yes. No leaves every instance untouched.
            var dr = MessageBox.Show("All strategies will be stopped! Continue?", "Reinitalize", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                // The static SquareOff flag picks how instances are shut down. When it is set,
                // each Live instance gets its own square-off command; otherwise Live instances are
                // stopped outright.
                if (SquareOff)
                    SquareOffStrategyInstances();
                else
                    StopStrategyInstances();
                // Initialize then refills the started-ID list with every current instance, so a
                // later StartStrategyInstances pass skips all of them.
                Initialize();
            }
        }

        public override void Initialize()
        {
            CreateToolStripItems();
            // A new list on each call. IDs recorded earlier are dropped and replaced by the
            // instances now in the collection.
            _startedStrategyInstanceIDList = new List<long>();
            if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
            {
                // Every existing instance is marked as started, whatever its mode or state, so
                // StartStrategyInstances will not touch it.
                _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
                foreach(var strData in StrategyInstanceCollection.GetStrategyInstances())
                    _startedStrategyInstanceIDList.Add(strData.StrategyInstanceID);
            }
            if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
        }

        public void StartStrategyInstances()
        {
            // Passed by ref to every start and stop call in the loop, so a logged reason belongs
            // to the call just made.
            string strReason = string.Empty;

            StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

            foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfoArray)
            {
                // Non-Live instances are skipped and never added to the started list, so a later
                // pass will consider them again.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode != StrategyMode.Live)
                    continue;
                // The Count check is only a shortcut; an empty list cannot contain the ID anyway.
                if (_startedStrategyInstanceIDList.Count > 0)
                {
                    //Avoid redoing already completed strategy
                    if (_startedStrategyInstanceIDList.Contains(strategyInstanceInfo.StrategyInstanceID))
                        continue;
                }

                // An instance is recorded only when its start succeeds. A failed start is logged,
                // stays off the list and is tried again on the next pass.
                if (StrategyInstanceCollection.StartStrategyInstance(strategyInstanceInfo.StrategyInstanceID, ref strReason))
                {
                    _startedStrategyInstanceIDList.Add(strategyInstanceInfo.StrategyInstanceID);

                    ApplicationLogger.WriteLine(LogType.INFO, "Started Strategy " + strategyInstanceInfo.InstanceName);
                    //Place First Entry Order
                    ActionCommandInfo[] actionCommandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                    // Only the first PLACE_ENTRY_ORDER command is executed. If commands exist but
                    // none matches, the instance keeps running with no entry order placed.
                    if (actionCommandInfoArray.Length > 0)
                    {
                        foreach (var actionCmd in actionCommandInfoArray)
                        {
                            if (actionCmd.StaticID == Constants.ActionCommandGUID.PLACE_ENTRY_ORDER)
                            {
                                StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo.StrategyInstanceID, actionCmd);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no commands no entry order can be placed, so the instance is
                        // stopped again. Its ID stays in the started list, so later passes do not
                        // retry it.
                        ApplicationLogger.WriteLine(LogType.ERROR, "Unable to Fetch Action Commands " + strategyInstanceInfo.InstanceName);
                        if (!StrategyInstanceCollection.StopStrategyInstance(strategyInstanceInfo.StrategyInstanceID, ref strReason))
                        {
                            ApplicationLogger.WriteLine(LogType.ERROR, "Unable to stop Strategy " + strategyInstanceInfo.InstanceName + ".Reason : " + strReason);
                        }
                    }
                    
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.ERROR, "Unable to start Strategy " + strategyInstanceInfo.InstanceName + ".Reason : " + strReason);
                }
            }

        }

        /// <summary>
        /// Looks up CUT_OFF in the first instance's commands, whatever that instance's mode, and
        /// then executes that same command object on every Live instance.
        /// </summary>
        private void CutOffStrategyInstances()
        {
            if (StrategyInstanceCollection.GetStrategyInstanceCount() == 0)
                return;

            ActionCommandInfo actionCommandInfo = null;
            ActionCommandInfo[] actionCommandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(StrategyInstanceCollection.GetStrategyInstances()[0].StrategyInstanceID).ActionCommandInfoArray;
            if (actionCommandInfoArray.Length > 0)
            {
                foreach (var actionCmd in actionCommandInfoArray)
                {
                    if (actionCmd.StaticID == Constants.ActionCommandGUID.CUT_OFF)
                    {
                        actionCommandInfo = actionCmd;
                        break;
                    }

                }
            }

            string strReason = string.Empty;

            

            StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

            foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfoArray)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode != StrategyMode.Live)
                    continue;

                {
                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo.StrategyInstanceID, actionCommandInfo);
                }
            }
        }

        /// <summary>
        /// Uses the SQAURE_OFF command ID spelled as defined in Constants, looked up from each
        /// live instance's own action commands.
        /// </summary>
        private void SquareOffStrategyInstances()
        {
            // Returns early when the collection is empty, so indexing the first instance below
            // always finds one.
            if (StrategyInstanceCollection.GetStrategyInstanceCount() == 0)
                return;

            ActionCommandInfo actionCommandInfo = null;
            ActionCommandInfo[] actionCommandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(StrategyInstanceCollection.GetStrategyInstances()[0].StrategyInstanceID).ActionCommandInfoArray;
            if (actionCommandInfoArray.Length > 0)
            {
                foreach (var actionCmd in actionCommandInfoArray)
                {
                    if (actionCmd.StaticID == Constants.ActionCommandGUID.SQAURE_OFF)
                    {
                        actionCommandInfo = actionCmd;
                        break;
                    }

                }
            }

            string strReason = string.Empty;



            StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

            foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfoArray)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode != StrategyMode.Live)
                    continue;

                {
                    ActionCommandInfo instanceCommandInfo = null;
                    foreach (var actionCmd in StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray)
                    {
                        if (actionCmd.StaticID == Constants.ActionCommandGUID.SQAURE_OFF)
                        {
                            instanceCommandInfo = actionCmd;
                            break;
                        }
                    }
                    // An instance without a square-off command is logged and skipped. The
                    // remaining instances are still processed.
                    if (instanceCommandInfo != null)
                        StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo.StrategyInstanceID, instanceCommandInfo);
                    else
                        ApplicationLogger.WriteLine(LogType.ERROR, "Unable to Fetch Action Commands " + strategyInstanceInfo.InstanceName);
                }
            }
        }

        /// <summary>
        /// Stops every Live instance and logs each result. A failure does not end the loop, and the
        /// started-ID list is left as it is.
        /// </summary>
        private void StopStrategyInstances()
        {

            string strReason = string.Empty;



            StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

            foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfoArray)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode != StrategyMode.Live)
                    continue;

                {
                    if (StrategyInstanceCollection.StopStrategyInstance(strategyInstanceInfo.StrategyInstanceID, ref strReason))
                    {
                        ApplicationLogger.WriteLine(LogType.INFO, "Stopped Strategy " + strategyInstanceInfo.InstanceName);
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.ERROR, "Unable to stop Strategy " + strategyInstanceInfo.InstanceName + ".Reason : " + strReason);
                    }
                }
            }
        }

        /// <summary>
        /// Static, so a single flag is shared by all provider objects. It is false by default,
        /// which makes Reinitialize stop instances instead of squaring them off.
        /// </summary>
        public static bool SquareOff
        {
            get
            {
                return _squareOff;
            }
            set
            {
                _squareOff = value;
            }

        }
    }

}
