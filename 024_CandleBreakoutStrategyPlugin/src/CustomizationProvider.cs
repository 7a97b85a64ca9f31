/*
 * Supplies the strategy host with this plugin's creation and parameter dialogs, a toolbar button,
 * and helpers that start or stop strategy instances. Each dialog getter keeps one form per kind,
 * disposing the previous one before building a new one bound to StrategyInstanceCollection.
 * Initialize builds the toolbar button, clears the shared start-time table and seeds the next
 * instance number. The square-off button asks for confirmation, then runs one fixed action command
 * on each live instance. StartInstances polls instanceStartTimes through repeated one-time
 * callbacks and blocks on _newInstanceAddedEvent while the table is empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using CandleBreakoutStrategyPlugin.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using QX.Base.Core;
using System.Threading;
using System.Linq;

namespace CandleBreakoutStrategyPlugin
{
    [StrategyPlugin("{6AF95D4F-BB6F-429E-9996-953E82652C00}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        private InstanceForm _instanceFormObj = null;
        private StrategyParameterForm _strategyParameterFormObj = null;
        /// <summary>
        /// Static, so it is shared by every provider object; Initialize resets it to one past the
        /// current instance count.
        /// </summary>
        public static int _instanceNum = 1;

        /// <summary>
        /// Static map from strategy instance ID to the time that instance should be started;
        /// StartInstances removes each entry once its time has passed, whether or not it started
        /// the instance.
        /// </summary>
        public static ConcurrentDictionary<long, DateTime> instanceStartTimes = new ConcurrentDictionary<long, DateTime>();
        /// <summary>
        /// Manual-reset event that StartInstances resets and then waits on while instanceStartTimes
        /// is empty, so polling stays paused until another party sets it.
        /// </summary>
        public ManualResetEvent _newInstanceAddedEvent = new ManualResetEvent(false);

        private ToolStripButton _squareOffAllButton = null;

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // Disposes any still-open earlier dialog so the provider holds at most one creation
            // form at a time.
            if (_instanceFormObj != null && !_instanceFormObj.IsDisposed)
                _instanceFormObj.Dispose();
            _instanceFormObj = new InstanceForm();
            _instanceFormObj.Init(strategyInfo, StrategyInstanceCollection, this);
            return _instanceFormObj;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {

            // Same single-form rule as the creation dialog, applied to the parameter form.
            if (_strategyParameterFormObj != null && !_strategyParameterFormObj.IsDisposed)
                _strategyParameterFormObj.Dispose();

            _strategyParameterFormObj = new StrategyParameterForm();
            _strategyParameterFormObj.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }

        public override void Initialize()
        {
            // Runs first so StrategyToolbarItems has a button to return.
            createToolStripItems();

            instanceStartTimes.Clear();
            // With three existing instances the next instance number becomes 4.
            _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount()+1;

        }

        private void createToolStripItems()
        {
            // The null check makes repeated Initialize calls reuse the same button and avoids
            // attaching a second Click handler.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.White;
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }
        }

        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> lstToolStripItems = new List<ToolStripItem>();
                // A new array is built on every read; the button is only created by Initialize, so
                // the entry is null before that runs.
                lstToolStripItems.Add(_squareOffAllButton);

                return lstToolStripItems.ToArray();
            }
        }

        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Info, "SquareOff Clicked");
                // Nothing is squared off unless the user answers Yes.
                DialogResult result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Info, "GO Ahead");
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Info, "SQareOff All ");
                    StrategyInstanceInfo[] allInstances = StrategyInstanceCollection.GetStrategyInstances();
                    bool anyFailed = false;
                    foreach (StrategyInstanceInfo strategyInstanceInfoObj in allInstances)
                    { 
                        // A per-instance try lets one failing instance be logged while the loop
                        // goes on with the rest.
                        try
                        {
                        // Only instances whose runtime mode is Live are squared off; others are
                        // skipped silently.
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfoObj.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                        {
                            ActionCommandInfo[] actionCmdInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfoObj.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo aci in actionCmdInfoArray)
                            {
                                // Matches the action command by this fixed StaticID; the break
                                // runs at most one matching command per instance.
                                if (aci.StaticID == Guid.Parse("27F4B599-EFA7-44D5-A682-9CB372F85761"))
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfoObj.StrategyInstanceID, aci);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instEx)
                        {
                            anyFailed = true;
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, string.Format("Unable to SquareOff Strategy {0}. Reason : {1}", strategyInstanceInfoObj.InstanceName, instEx.Message));
                        }
                    }
                    // A single summary box is shown after the loop instead of one per failure; the
                    // details are in the log.
                    if (anyFailed)
                        MessageBox.Show("SquareOff failed for one or more instances. See log for details.", "SquareOff");
                }
                else
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Info, "Aborted");
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the per-instance loop, such as reading the instance
                // list, so the click handler never throws to the UI.
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }

        private void StartInstances(long callbackID, object stateObject)
        {
            try
            {
                // If the table has entries but the collection has no instances, neither branch
                // runs and the method only reschedules itself.
                if (instanceStartTimes.Count > 0 && StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                {
                    foreach (KeyValuePair<long, DateTime> kvp in instanceStartTimes)
                    {
                        DateTime currentdt = DateTime.Now;
                        // Entries whose time is still ahead are kept for a later poll.
                        if (kvp.Value <= currentdt)
                        {
                            // Starts only when the due time falls on today's date: an entry for
                            // 09:15 today, seen at 09:20, is started, while one for yesterday
                            // 15:00 is dropped without starting.
                            if (kvp.Value.ToShortDateString() == currentdt.ToShortDateString())
                            {
                                string errMsg = string.Empty;
                                StrategyMode strategyMode = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(kvp.Key).StrategyMode;
                                // Skips instances already Live so a due entry does not start them
                                // twice.
                                if (strategyMode != StrategyMode.Live)
                                    StrategyInstanceCollection.StartStrategyInstance(kvp.Key, ref errMsg);
                            }
                            DateTime dt;
                            // ConcurrentDictionary allows removal during enumeration, so the loop
                            // does not throw here.
                            instanceStartTimes.TryRemove(kvp.Key, out dt);
                        }
                    }
                }
                else if (instanceStartTimes.Count == 0)
                {
                    _newInstanceAddedEvent.Reset();
                    // Blocks this callback's thread until the event is set, so no rescheduling
                    // happens while waiting.
                    _newInstanceAddedEvent.WaitOne();
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(ex);
            }
            // Runs after the try and catch alike, so an exception never stops polling; each run
            // queues the next one-time callback.
            OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(StartInstances, null, OneTimeCallbackIntervalType.TenMillisec, 1);
        }

        private void StopInstances()
        {
            string errMsg = string.Empty;
            StrategyInstanceInfo[] allInstances = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo strategyInstanceInfoObj in allInstances)
            {
                // Only Live instances are stopped; the same errMsg variable is passed to every
                // stop call.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfoObj.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                {
                    // On failure the host's errMsg text is written to the log together with the
                    // instance name.
                    if (StrategyInstanceCollection.StopStrategyInstance(strategyInstanceInfoObj.StrategyInstanceID, ref errMsg))
                        ApplicationLogger.WriteLine(LogType.Info, string.Format("Stopped Strategy {0}", strategyInstanceInfoObj.InstanceName));
                    else
                        ApplicationLogger.WriteLine(LogType.Error, string.Format("Unable to stop Strategy {0}. Reason : {1}", strategyInstanceInfoObj.InstanceName, errMsg));
                }
            }
        }
    }
}
