/*
 * Supplies the strategy's user interface to the host: creation and parameter-change dialogs, a
 * SquareOffAll toolbar button, and a timed starter for scheduled instances. Initialize must run
 * first. It builds the button, clears the schedule, sets the next instance number and registers
 * the first one-shot callback. From then on StartInstances runs about once a second and registers
 * itself again each time. On each pass it starts instances whose time in instanceStartTimes has
 * come today and removes their entries. When that map is empty it blocks on
 * _newInstanceAddedEvent.
 */
using CYTEVIO.Blitz.Client.Core;
using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using CYTEVIO.Blitz.ClientRepository;
namespace CandleBreakoutStrategyPlugin
{
    [StrategyPlugin("{782AB4F8-CCA1-4045-B121-58BE724F5897}")]
    /// <summary>
    /// User needs to inherit StrategyCustomizationProvider class for strategy ui. Through this class 
    /// BlitzOnline Client can access all strategy related UI elements and functions.
    /// Following are member functions of StrategyCustomizationProvider class, programmer 
    /// need to override these member functions to implement the strategy User Interface
    /// </summary>
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Gate for the timer callback. StartInstances resets and waits on it when no start times
        /// are pending, so the callback loop stays paused until the event is set.
        /// </summary>
        public ManualResetEvent _newInstanceAddedEvent = new ManualResetEvent(false);
        CandleBreakoutStrategyPlugin.Forms.InstanceForm _instanceFormObj = null;
        CandleBreakoutStrategyPlugin.Forms.StrategyParameterForm _strategyParameterFormObj = null;
        System.Windows.Forms.ToolStripButton _squareOffAllButton = null;
        /// <summary>
        /// Next instance number, seeded by Initialize as the existing count plus one; with 3
        /// instances already present it becomes 4.
        /// </summary>
        public static int _instanceNum = 1;

        /// <summary>
        /// Maps strategy instance ID to the time it should start. It is static and concurrent
        /// because StartInstances enumerates and removes entries on the callback thread.
        /// </summary>
        public static ConcurrentDictionary<long, DateTime> instanceStartTimes = new ConcurrentDictionary<long, DateTime>();
        #region StrategyCustomizationProvider Function Overrides

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // Only one creation dialog is kept; a previous live one is disposed before a fresh
            // form is built on every call.
            if (_instanceFormObj != null && !_instanceFormObj.IsDisposed)
                _instanceFormObj.Dispose();

            _instanceFormObj = new Forms.InstanceForm();
            // The form gets this provider as well, so it can reach the provider's public members
            // such as the start-time map and the wait event.
            _instanceFormObj.Init(strategyInfo, StrategyInstanceCollection, this);
            return _instanceFormObj;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // Same single-dialog rule as the creation form: any earlier parameter form still alive
            // is disposed first.
            if (_strategyParameterFormObj != null && !_strategyParameterFormObj.IsDisposed)
                _strategyParameterFormObj.Dispose();

            _strategyParameterFormObj = new Forms.StrategyParameterForm();
            _strategyParameterFormObj.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }
        //  This function is called during the StrategyPlugin Loading with BlitzOnline
        //  Programmer should override this function, if there is any specific initialization
        //  needed for the strategy programmer can implement it here
        public override void Initialize()
        {
            createToolStripItems();
            // Emptied before the first callback is registered, so no start time left from earlier
            // can trigger a start.
            instanceStartTimes.Clear();           
            _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
            // The callback is one-shot; StartInstances registers it again at its end, which turns
            // it into a recurring one-second loop.
            QX.Common.Lib.OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(StartInstances, null, QX.Common.Lib.OneTimeCallbackIntervalType.EverySecond, 1);
            
        }

        private void createToolStripItems()
        {
            // Guard so that a second Initialize call neither creates another button nor attaches
            // the click handler twice.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.White;
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }
        }

        /// <summary>
        /// returns ToolStripItem array which contains strategy specific UI elements. These elements will be added with  
        /// Strategy toolbar of Blitz application, so it is better that icons should of lesser width so the container 
        /// toolbar does not over populate.
        /// Strategy specific buttons are created and assigned to class fields and 
        /// StrategyToolbarItems returns an array of those objects.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> listOfToolstripitems = new List<ToolStripItem>();
                // The same button object is returned on every read; it is null if Initialize has
                // not run yet.
                listOfToolstripitems.Add(_squareOffAllButton);
                return (listOfToolstripitems.ToArray());
            }
        }

        #endregion

        void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Debug, "SquareOff Clicked");



                // Nothing is squared off unless the user answers Yes; any other answer only logs
                // "Aborted".
                DialogResult cdt = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);


                if (cdt == DialogResult.Yes)

                {


                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Debug, "GO Ahead");
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Debug, "SQareOff All ");

                    StrategyInstanceInfo[] strategyInstances = StrategyInstanceCollection.GetStrategyInstances();
                    bool anyFailed = false;
                    foreach (var instanceInfo in strategyInstances)
                    {
                        // Each instance has its own try block, so one failing instance is logged
                        // and the loop goes on to the rest.
                        try
                        {
                        // Instances that are not running are skipped without any message.
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).StrategyMode == StrategyMode.Running)
                        {
                            QX.Base.Core.ActionCommandInfo[] actionCommandInfoArray = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (QX.Base.Core.ActionCommandInfo commandInfo in actionCommandInfoArray)
                            {
                                // The square-off action is found by its fixed StaticID among the
                                // instance's commands. The break means it runs at most once per
                                // instance, and an instance lacking it is passed over.
                                if (commandInfo.StaticID == new Guid("27F4B599-EFA7-44D5-A682-9CB372F85761"))
                                {
                                    // Execute Sqaure off all 
                                    StrategyInstanceCollection.ExecuteActionCommand(instanceInfo.StrategyInstanceID, commandInfo);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instEx)
                        {
                            anyFailed = true;
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, string.Format("Unable to SquareOff Strategy {0}. Reason : {1}", instanceInfo.InstanceName, instEx.Message));
                        }
                    }
                    // One summary box is shown after the loop, however many instances failed.
                    if (anyFailed)
                        MessageBox.Show("SquareOff failed for one or more instances. See log for details.", "SquareOff");
                }

                else
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Debug, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; a failing instance is handled inside the loop, so the
                // remaining instances are still processed.
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }

        private void StartInstances(long callbackID, object stateObject)
        {
            try
            {
                // Both conditions are needed to scan. If times are pending but the collection is
                // empty, nothing is started or removed and the callback just re-registers.
                if (instanceStartTimes.Count > 0 && StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                {
                    foreach (KeyValuePair<long, DateTime> kvp in instanceStartTimes)
                    {
                        // The current time is read again for each entry, so a long pass compares
                        // later entries against a later clock.
                        DateTime time = DateTime.Now;

                        if (kvp.Value <= time)
                        {
                            // Only a due time falling on today's date triggers a start. For
                            // example, an entry for 09:15 today seen at 09:15:01 starts the
                            // instance, while an entry for 09:15 yesterday is removed without
                            // starting.
                            if (kvp.Value.ToShortDateString() == time.ToShortDateString())
                            {
                                string status = string.Empty;
                                // An instance that is already running is not started again, but
                                // its entry is still removed below.
                                if(StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(kvp.Key).StrategyMode !=StrategyMode.Running)
                                    StrategyInstanceCollection.StartStrategyInstance(kvp.Key, ref status);
                            }

                            DateTime dtStartTime;
                            // Every due entry is removed, started or not. ConcurrentDictionary
                            // permits removal while it is being enumerated.
                            instanceStartTimes.TryRemove(kvp.Key, out dtStartTime);
                        }
                    }
                }
                else if (instanceStartTimes.Count == 0)
                {
                    //if no instances are pending to Start, make thread go to wait state
                    //as soon as new info get added it will get a signal to start
                    _newInstanceAddedEvent.Reset();
                    // Blocks the callback thread with no timeout; the re-registration below runs
                    // only after the event is set.
                    _newInstanceAddedEvent.WaitOne();
                }
            }
            catch (Exception excep)
            {
                // Errors are logged and swallowed so that execution still reaches the
                // re-registration and the loop keeps going.
                ApplicationLogger.WriteLine(excep);
            }
            //re-register callback handler
            QX.Common.Lib.OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(StartInstances, null, QX.Common.Lib.OneTimeCallbackIntervalType.EverySecond, 1);
        }


        /// <summary>
        /// Stops every instance whose mode is Running and logs the result for each one.
        /// </summary>
        private void StopInstances()
        {
            string errMsg = string.Empty;
            StrategyInstanceInfo[] strategyInstances = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var instanceInfo in strategyInstances)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).StrategyMode == StrategyMode.Running )
                {
                    // errMsg is shared across iterations, so a failure reason is filled by the
                    // stop call for that instance and then logged.
                    if (StrategyInstanceCollection.StopStrategyInstance(instanceInfo.StrategyInstanceID, ref errMsg))
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Debug, string.Format("Stopped Strategy {0}", instanceInfo.InstanceName));
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, string.Format("Unable to stop Strategy {0}. Reason : {1}", instanceInfo.InstanceName, errMsg));
                    }
                }
            }
        }
    }
}
