/*
 * Adds a strategy to the host with three pieces: an instance-creation dialog, a SquareOffAll
 * toolbar button, and a one-second callback that starts instances once their scheduled time in
 * instanceStartTimes arrives. Initialize creates the button, clears the shared start-time map,
 * sets the next instance number and registers the first callback. After that, StartInstances
 * registers itself again at the end of every run. When the map is empty, the callback blocks on
 * _newInstanceAddedEvent. Nothing in this class sets that event, so the wait lasts until a caller
 * sets it through the public field.
 */
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Client.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CandleBreakoutStrategyPlugin.Forms;
using QX.Base.Core;
using QX.Common.Lib;
using System.Drawing;
using System.Threading;

namespace CandleBreakoutStrategyPlugin
{
    [StrategyPluginAttribute("{AAF84D18-87CC-4A55-8AA6-7CEF632C71D9}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// A manual-reset event that starts unsignaled. StartInstances resets it and then waits on
        /// it whenever no start times are queued.
        /// </summary>
        public ManualResetEvent _newInstanceAddedEvent = new ManualResetEvent(false);
        private InstanceForm _instanceFormObj = null;
        private StrategyParameterForm _strategyParameterFormObj = null;
        private ToolStripButton _squareOffAllButton = null;
        
        /// <summary>
        /// Static, so it is shared by every provider object. Initialize sets it to one more than
        /// the existing instance count.
        /// </summary>
        public static int _instanceNum = 1;
        /// <summary>
        /// Maps an instance ID to the local time it should start. An entry is removed once its time
        /// has passed, whether or not the instance was started.
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<long, System.DateTime> instanceStartTimes = new System.Collections.Concurrent.ConcurrentDictionary<Int64, DateTime>();

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {

            // Disposes the previous dialog, so at most one creation dialog from this provider
            // stays alive.
            if (_instanceFormObj != null && !_instanceFormObj.IsDisposed)
                _instanceFormObj.Dispose();
            
            _instanceFormObj = new InstanceForm();
                                    
            _instanceFormObj.Init(strategyInfo, this.StrategyInstanceCollection, this);

            return _instanceFormObj;
        }

        public override void Initialize()
        {
            createToolStripItems();

            instanceStartTimes.Clear();
            // For example, with 3 existing instances the next number becomes 4.
            _instanceNum = (int)this.StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
            // The first scheduling pass runs about one second after initialization.
            OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(StartInstances), null, OneTimeCallbackIntervalType.Seconds, 1);
        }


        #region StrategyToolBar
        private void createToolStripItems()
        {
            // This guard means a second Initialize call neither creates another button nor
            // subscribes Click twice.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new System.Windows.Forms.ToolStripButton();
                _squareOffAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.White;
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }
        }

        /// <summary>
        /// Each read builds a new one-element array around the same button. The button is created
        /// in Initialize, so reading this earlier would yield a null item.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> items = new List<ToolStripItem>();
                items.Add(_squareOffAllButton);
                return items.ToArray();
            }
        }

        void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ApplicationLogger.WriteLine(LogType.Information, "SquareOff Clicked");
                var result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!",
                                MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    this.ApplicationLogger.WriteLine(LogType.Information, "GO Ahead");
                    this.ApplicationLogger.WriteLine(LogType.Information, "SQareOff All ");

                    // This is a snapshot of the instances at click time. Instances added
                    // afterwards are not squared off.
                    StrategyInstanceInfo[] sInstanceInfoArr = this.StrategyInstanceCollection.GetStrategyInstances();
                    bool anyFailed = false;
                    foreach (StrategyInstanceInfo sInstInfo in sInstanceInfoArr)
                    {
                        // Each instance has its own try block, so one failure is logged and the
                        // remaining instances are still processed.
                        try
                        {
                        // Only instances running in Live mode are squared off.
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInstInfo.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                        {
                            ActionCommandInfo[] aInfoArr = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInstInfo.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo aInfo in aInfoArr)
                            {
                                // Picks the action command by its fixed static ID. The break means
                                // at most one matching command runs per instance.
                                if (aInfo.StaticID == new Guid("27F4B599-EFA7-44D5-A682-9CB372F85761"))
                                {
                                    this.StrategyInstanceCollection.ExecuteActionCommand(sInstInfo.StrategyInstanceID, aInfo);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instEx)
                        {
                            anyFailed = true;
                            this.ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to SquareOff Strategy {0}. Reason : {1}", sInstInfo.InstanceName, instEx.Message));
                        }
                    }
                    // After the loop, one summary message is shown rather than a message for each
                    // failure.
                    if (anyFailed)
                        MessageBox.Show("SquareOff failed for one or more instances. See log for details.", "SquareOff");
                }
                else
                {
                    this.ApplicationLogger.WriteLine(LogType.Information, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown; per-instance failures are handled inside the
                // loop so the rest of the instances are still processed.
                this.ApplicationLogger.WriteLine(LogType.Error, String.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }
        #endregion

        #region Sample codes for Automatic Instance start
        private void StartInstances(long callbackID, object stateObject)
        {
            try
            {
                // If entries are queued but the host has no instances, nothing happens and the
                // method just reschedules.
                if (instanceStartTimes.Count > 0 && this.StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                {
                    foreach (KeyValuePair<Int64, DateTime> kvPair in instanceStartTimes)
                    {
                        DateTime currTime = DateTime.Now;
                        // Entries whose time is still in the future stay in the map and are
                        // checked again on the next tick.
                        if (kvPair.Value <= currTime)
                        {
                            // An instance is started only if its scheduled date is today. For
                            // example, an entry for 09:15 yesterday, checked at 09:20 today, is
                            // removed without starting.
                            if (kvPair.Value.ToShortDateString() == currTime.ToShortDateString())
                            {
                                string strResult = string.Empty;
                                // Historical-mode instances are never started here, and the result
                                // text from the start call is ignored.
                                if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(kvPair.Key).StrategyMode != StrategyMode.Historical)
                                    this.StrategyInstanceCollection.StartStrategyInstance(kvPair.Key, ref strResult);
                            }
                            DateTime data;
                            // ConcurrentDictionary allows removal while it is being enumerated, so
                            // dropping the entry here does not break the loop.
                            instanceStartTimes.TryRemove(kvPair.Key, out data);
                        }
                    }
                }
                else if (instanceStartTimes.Count == 0)
                {
                    // Resetting before waiting discards any earlier signal, so only a Set that
                    // comes after this point wakes the callback thread.
                    _newInstanceAddedEvent.Reset();
                    _newInstanceAddedEvent.WaitOne();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the rescheduling below still runs.
                this.ApplicationLogger.WriteLine(ex);
            }
            // Sits outside the try block, so polling continues after errors and after a blocking
            // wait ends.
            OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(StartInstances), null, OneTimeCallbackIntervalType.Seconds, 1);
        }

        /// <summary>
        /// Stops every Live instance and logs either success or the reason text the host returns.
        /// </summary>
        private void StopInstances()
        {
            // The same result string is reused across iterations, so a failure message shows
            // whatever text the host wrote for that stop call.
            string strResult = string.Empty;
            StrategyInstanceInfo[] sInstanceInfoArr = this.StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo sInstInfo in sInstanceInfoArr)
            {
                if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(sInstInfo.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                {
                    if (this.StrategyInstanceCollection.StopStrategyInstance(sInstInfo.StrategyInstanceID, ref strResult))
                        this.ApplicationLogger.WriteLine(LogType.Information, String.Format("Stopped Strategy {0}", sInstInfo.InstanceName));
                    else
                        this.ApplicationLogger.WriteLine(LogType.Error, String.Format("Unable to stop Strategy {0}. Reason : {1}", sInstInfo.InstanceName, strResult));
                }
            }
        }
        #endregion
    }
}
