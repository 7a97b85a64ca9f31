/*
 * Supplies a trading platform with this plugin's toolbar items, its strategy-creation dialog and
 * its parameter-change dialogs, and starts, stops or squares off strategy instances through the
 * inherited StrategyInstanceCollection. Initialize must run first: it builds the toolbar items
 * once and fills the static started-ID list and the instance counter from the instances that
 * already exist. StartStrategyInstances uses that list to skip instances it has already handled.
 * The Reinitialize button stops or squares off running instances and then calls Initialize again.
 * Static state (_instanceNum, _startedStrategyInstanceIDList, SquareOff) is shared by every
 * provider object in the process.
 */
using CYTEVIO.Blitz.Client.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using QX.Common.Lib;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Core;
using System.Xml.Serialization;
using Forms = CoverOrderStrategyPlugin.Forms;

namespace BracketOrderStrategyPlugin
{
    [StrategyPluginAttribute("{7B012A6D-519D-4FAD-A60D-5D8B9590F33F}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        #region Declarations
        /// <summary>
        /// Each dialog field holds at most one live form; the matching method disposes the previous
        /// form before it creates a new one.
        /// </summary>
        private Forms.InstanceForm _instanceFormObj = null;
        private Forms.StrategyParameterForm1 _strategyParameterForm1Obj = null;
        private Forms.StrategyParameterForm2 _strategyParameterForm2Obj = null;
        private ToolStripButton _toolStripButtonSquareOffAll = null;
        /// <summary>
        /// Public, so code outside the class can read the end time; GetStrategyCreationDialog
        /// requires its text to match HH:mm:ss.
        /// </summary>
        public ToolStripTextBox _StrategyEndTime = null;
        private ToolStripButton _toolStripButtonInitialize = null;
        private ToolStripButton _ChangeParaButton = null;
        private const Double INTERVAL_IN_MILLIS = 1000;
        /// <summary>
        /// Static counter; Initialize sets it to the instance count plus one, so 3 existing
        /// instances give 4. It keeps its previous value when there are no instances.
        /// </summary>
        public static int _instanceNum = 1;
        /// <summary>
        /// Stays null until Initialize runs, so StartStrategyInstances needs Initialize to have run
        /// first.
        /// </summary>
        public static List<long> _startedStrategyInstanceIDList;
        /// <summary>
        /// Backing field for SquareOff, which chooses between squaring off and stopping on
        /// Reinitialize.
        /// </summary>
        private static Boolean _squareOff = false;
        #endregion

        #region Methods

        /// <summary>
        /// Returns null, so no dialog opens, when the end-time text is not exact two-digit
        /// HH:mm:ss. "15:35:00" passes, while "9:30:00" or "15:35" fails. _StrategyEndTime must
        /// already exist, so Initialize must have run.
        /// </summary>
        public override System.Windows.Forms.Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            try {
                // Only the format check matters; the parsed value is discarded. A null format
                // provider means the current culture.
                DateTime datetime=DateTime.ParseExact(_StrategyEndTime.Text,"HH:mm:ss",null);
            } 
            catch(System.FormatException) 
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss","ERROR");
                return null;
            }
            if (_instanceFormObj != null && !_instanceFormObj.IsDisposed)
                _instanceFormObj.Dispose();

            _instanceFormObj = new Forms.InstanceForm();
            // Gets the provider itself as well as the collection, so the form can reach its public
            // members.
            _instanceFormObj.Init(strategyInfo, this.StrategyInstanceCollection,this);
            return _instanceFormObj;
        }

        /// <summary>
        /// Chooses the dialog from the published parameter EntryOrderTraded. A case-insensitive
        /// "true" selects StrategyParameterForm2; "false", an unparseable value or a missing
        /// parameter selects StrategyParameterForm1.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            Boolean flag = false;
            foreach (StrategyPublishParameterInfo p in strategyInstanceRuntimePropertyInfo.StrategyPublishParameters)
            {
                if (p.Name == "EntryOrderTraded")
                {
                    // TryParse leaves flag false when parsing fails, which leads to the first
                    // form.
                    Boolean.TryParse(p.Value.ToString(), out flag);
                    break;
                }
            }

            if (flag == false)
            {
                if (_strategyParameterForm1Obj != null && !_strategyParameterForm1Obj.IsDisposed)
                    _strategyParameterForm1Obj.Dispose();
                _strategyParameterForm1Obj = new Forms.StrategyParameterForm1();
                _strategyParameterForm1Obj.Init(strategyInstanceInfo, this.StrategyInstanceCollection);
                return _strategyParameterForm1Obj;
            }
            else
            {
                if (_strategyParameterForm2Obj != null && !_strategyParameterForm2Obj.IsDisposed)
                    _strategyParameterForm2Obj.Dispose();
                _strategyParameterForm2Obj = new Forms.StrategyParameterForm2();
                _strategyParameterForm2Obj.Init(strategyInstanceInfo, this.StrategyInstanceCollection);
                return _strategyParameterForm2Obj;
            }
        }

        /// <summary>
        /// Built from fields created in CreateToolStripItems, so Initialize must run first or the
        /// array holds nulls.
        /// </summary>
        public override System.Windows.Forms.ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // The toolbar shows the items in this order: ChangePara, SquareOffAll, the
                // end-time box, Reinitialize.
                List<ToolStripItem> ItemToolStrip = new List<ToolStripItem>();
                ItemToolStrip.Add(_ChangeParaButton);
                ItemToolStrip.Add(_toolStripButtonSquareOffAll);
                ItemToolStrip.Add(_StrategyEndTime);
                ItemToolStrip.Add(_toolStripButtonInitialize);
                return ItemToolStrip.ToArray();
            }
        }

        /// <summary>
        /// Each item is created only when its field is null. Repeated Initialize calls from
        /// Reinitialize therefore keep the same items, do not attach a second Click handler, and
        /// keep any end time the user typed.
        /// </summary>
        private void CreateToolStripItems()
        {
            if (_ChangeParaButton == null)
            {
                _ChangeParaButton = new ToolStripButton();
                _ChangeParaButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _ChangeParaButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _ChangeParaButton.Name = "toolStripButtonChangePara";
                _ChangeParaButton.Text = "ChangePara";
                _ChangeParaButton.BackColor = Color.White;
                _ChangeParaButton.Click += new EventHandler(changeParaButton_Click);
            }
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
                this._StrategyEndTime = new System.Windows.Forms.ToolStripTextBox();
                this._StrategyEndTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._StrategyEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._StrategyEndTime.Name = "EndTime";
                // Default end time, which passes the HH:mm:ss check in GetStrategyCreationDialog.
                this._StrategyEndTime.Text = "15:35:00";
                this._StrategyEndTime.ToolTipText = "EndTime";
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

        /// <summary>
        /// Sorts the instances by ascending ID. It collects the distinct second and third
        /// '$'-separated parts of their names, so "S1$AAA$BBB" adds "AAA" and "BBB". lastInstance
        /// ends as the highest-ID instance, or null when there are none. A name with fewer than
        /// three parts makes the indexing throw IndexOutOfRangeException.
        /// </summary>
        void changeParaButton_Click(object sender,EventArgs e)
        {
            StrategyInstanceInfo[] instanceInfoArr = StrategyInstanceCollection.GetStrategyInstances();
            // Sorting ensures that the last instance passed to the change form is the one with the
            // largest ID.
            Array.Sort<StrategyInstanceInfo>(instanceInfoArr, (i1, i2) => i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));
            List<string> instrumentsList = new List<string>();
            List<string> UnderLayingsList = new List<string>();
            StrategyInstanceInfo lastInstance = null;            
            foreach (StrategyInstanceInfo strategyInstance in instanceInfoArr)
            {
                lastInstance = strategyInstance;
                if (!instrumentsList .Contains(strategyInstance.InstanceName.Split(new char[] { '$' })[1]))
                {
                    string instrument = strategyInstance.InstanceName.Split(new char[] { '$' })[1];
                    instrumentsList.Add(instrument);
                }
                if (!UnderLayingsList.Contains(strategyInstance.InstanceName.Split(new char[] { '$' })[2]))
                    UnderLayingsList.Add(strategyInstance.InstanceName.Split(new char[] { '$' })[2]);
            }
            // The form is opened modeless with Show, so this handler returns at once.
            Forms.InstanceFormChangePara instanceFormChangePara = new Forms.InstanceFormChangePara(instrumentsList, UnderLayingsList, this, lastInstance);
            instanceFormChangePara.Show();
        }

        void _toolStripButtonSquareOffAll_Click(object sender, EventArgs e)
        {
            SquareOffStrategyInstances();
        }

        /// <summary>
        /// Runs only after the user confirms. Instances in Play mode are squared off when SquareOff
        /// is true and stopped otherwise. Initialize then rebuilds the started list from every
        /// existing instance.
        /// </summary>
        void toolStripButtonInitialize_Click(object sender, EventArgs e)
        {
            DialogResult dlg=MessageBox.Show("All strategies will be stopped! Continue?", "Reinitalize",MessageBoxButtons.YesNo);
            if (dlg == DialogResult.Yes)
            {
                if (SquareOff)
                    SquareOffStrategyInstances();
                else
                    StopStrategyInstances();
                Initialize();
            }
        }

        /// <summary>
        /// Replaces the started list with a new one holding every current instance ID. As a result,
        /// a later StartStrategyInstances call skips all instances that existed at this point and
        /// starts only instances created afterwards.
        /// </summary>
        public override void Initialize()
        {
            CreateToolStripItems();
            _startedStrategyInstanceIDList = new List<Int64>();
            if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
            {
                // With 5 existing instances this sets _instanceNum to 6.
                _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
            
            foreach (StrategyInstanceInfo rInfo in StrategyInstanceCollection.GetStrategyInstances())
            {
                _startedStrategyInstanceIDList.Add(rInfo.StrategyInstanceID);
            }
            
            }
            if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
        }

        /// <summary>
        /// Handles each instance that is not in Play mode and whose ID is not in the started list.
        /// On a successful start it records the ID and runs the first action command whose StaticID
        /// is PLACE_ENTRY_ORDER. If the instance exposes no action commands, it logs an error and
        /// stops the instance again. If commands exist but none matches, the instance keeps running
        /// and nothing is executed.
        /// </summary>
        public void StartStrategyInstances()
        {
            // The same msg variable is passed by ref to every start and stop call in the loop, so
            // it holds the latest reason written.
            String msg = String.Empty;

            StrategyInstanceInfo[] instanceInfoArr = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo strategyInstance in instanceInfoArr)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).StrategyMode != StrategyMode.Play)
                {
                    if (_startedStrategyInstanceIDList.Count > 0)
                    {
                        if (_startedStrategyInstanceIDList.Contains(strategyInstance.StrategyInstanceID))
                        {
                            continue;
                        }
                    }
                    if (StrategyInstanceCollection.StartStrategyInstance(strategyInstance.StrategyInstanceID, ref msg))
                    {
                        // The ID is recorded as soon as the start succeeds, so an instance stopped
                        // below for lacking commands is still skipped by later calls. An instance
                        // whose start failed is not recorded, so a later call tries it again.
                        _startedStrategyInstanceIDList.Add(strategyInstance.StrategyInstanceID);
                        ApplicationLogger.WriteLine(LogType.Informational, String.Format("Started Strategy {0}", strategyInstance.InstanceName));
                        ActionCommandInfo[] actionCommandInfoArr = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).ActionCommandInfoArray;

                        if (actionCommandInfoArr.Length != 0)
                        {
                            foreach (ActionCommandInfo actionCommandInfo in actionCommandInfoArr)
                            {
                                if (actionCommandInfo.StaticID == Constants.ActionCommandGUID.PLACE_ENTRY_ORDER)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstance.StrategyInstanceID, actionCommandInfo);
                                    break;
                                }

                            }
                        }
                        else
                        {
                            ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to Fetch Action Commands {0}", strategyInstance.InstanceName));
                            if (!StrategyInstanceCollection.StopStrategyInstance(strategyInstance.StrategyInstanceID, ref msg))
                                ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to stop Strategy {0}. Reason : {1}", strategyInstance.InstanceName, msg));
                        }
                    }
                    else
                        ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to start Strategy {0}. Reason : {1}", strategyInstance.InstanceName, msg));
                }
            }
        }

        /// <summary>
        /// Executes the square-off command on each instance in Play mode. Instances that are
        /// stopped or paused are left alone. Every instance receives the same command object, the
        /// one found first.
        /// </summary>
        private void SquareOffStrategyInstances()
        {
            ActionCommandInfo squareOffActionCommand = null;

            // This early return prevents indexing element [0] of an empty instance array.
            if (StrategyInstanceCollection.GetStrategyInstanceCount() == 0)
                return;

            // The square-off command is looked up on the first instance and reused for the others;
            // it is looked up again on a running instance when the first one does not provide it.
            ActionCommandInfo[] actionCommandInfoArr = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(StrategyInstanceCollection.GetStrategyInstances()[0].StrategyInstanceID).ActionCommandInfoArray;

            if (actionCommandInfoArr.Length != 0)
            {
                foreach (ActionCommandInfo actionCommandInfo in actionCommandInfoArr)
                {
                    if (actionCommandInfo.StaticID == Constants.ActionCommandGUID.SQAURE_OFF)
                    {
                        // If no command matches, squareOffActionCommand stays null and is looked
                        // up again per instance below.
                        squareOffActionCommand = actionCommandInfo;
                        break;

                    }
                }
            }
            String msg = String.Empty;

            // Fetches the instances again rather than reusing the earlier lookup; the loop then
            // works on this array.
            StrategyInstanceInfo[] instanceInfoArr = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo strategyInstance in instanceInfoArr)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).StrategyMode == StrategyMode.Play)
                {
                    if (squareOffActionCommand == null)
                        squareOffActionCommand = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).ActionCommandInfoArray.FirstOrDefault(a => a.StaticID == Constants.ActionCommandGUID.SQAURE_OFF);
                    if (squareOffActionCommand != null)
                        StrategyInstanceCollection.ExecuteActionCommand(strategyInstance.StrategyInstanceID,squareOffActionCommand);
                    else
                        ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to Fetch Action Commands {0}", strategyInstance.InstanceName));
                }
            }
        }
        /// <summary>
        /// Stops only instances in Play mode and logs each result. It does not remove their IDs
        /// from the started list; Initialize rebuilds that list after Reinitialize.
        /// </summary>
        private void StopStrategyInstances()
        {
            String msg = string.Empty;

            StrategyInstanceInfo[] instanceInfoArr = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo strategyInstance in instanceInfoArr)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).StrategyMode == StrategyMode.Play)
                {
                    if (StrategyInstanceCollection.StopStrategyInstance(strategyInstance.StrategyInstanceID, ref msg))
                        ApplicationLogger.WriteLine(LogType.Informational, String.Format("Stopped Strategy {0}", strategyInstance.InstanceName));
                    else
                        ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to stop Strategy {0}. Reason : {1}", strategyInstance.InstanceName,msg));
                }
            }
        }

        /// <summary>
        /// Static, so one setting applies to every provider object; the Reinitialize handler reads
        /// it to choose between squaring off and stopping.
        /// </summary>
        public static Boolean SquareOff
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
        #endregion


        #region Constructors

        /// <summary>
        /// The constructor does no work; toolbar items and the static state are set up in
        /// Initialize.
        /// </summary>
        public CustomizationProvider() { }
        #endregion
    }
}
