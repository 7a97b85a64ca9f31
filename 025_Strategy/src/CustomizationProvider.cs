/*
 * Adds a strategy plugin toolbar: three time text boxes, a button that opens the instance form,
 * and a square-off button. A one-shot threading timer drives a day cycle, with each phase chosen
 * by the state string passed to callBackHandler. The StartTime phase starts the non-Normal
 * instances and arms EndTime. EndTime squares off, stops the Normal instances through eodProcess
 * and arms StopAll five seconds later, which runs the square-off command once more. The
 * _marketOpen flag, the shared timer and its callback tie the start, stop and monitoring paths
 * together.
 */
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Base.Core;
using QX.Common.Lib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Strategy
{
    /// <summary>
    /// Plugin class the host finds by the attribute's identifier; Initialize must run before
    /// StrategyToolbarItems is read, since the toolbar items are built there.
    /// </summary>
    [StrategyPlugin("{0E09F1D2-6CBB-4C9A-BC35-03A09F521AFD}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        /// <summary>
        /// Set each time LoadInstances opens the dialog and cleared by eodProcess.
        /// </summary>
        private JobbingForm _instanceFormObj = null;
        static public int _instanceNum = 1;
        /// <summary>
        /// Set true only by the StartTime timer phase and false only by eodProcess; it blocks a
        /// second start and keeps the P&amp;L monitor loop running.
        /// </summary>
        private bool _marketOpen = false;
        /// <summary>
        /// The same callback serves every phase; the timer object is replaced for each phase
        /// instead of being reused.
        /// </summary>
        private TimerCallback _cb;
        private System.Threading.Timer _cTimer;

        /// <summary>
        /// Each time box holds an HH:mm:ss string that is parsed as that time on the current day,
        /// so its value only makes sense within one day.
        /// </summary>
        public ToolStripTextBox _CandleStartTime = null;
        public ToolStripTextBox _CandleEndTime = null;
        public ToolStripTextBox _StrategyEndTime = null;
        public ToolStripButton _LoadInstances = null;
        public ToolStripButton _squareOffAllButton = null;
      
        /// <summary>
        /// Building the items here means the toolbar property returns real items rather than nulls.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();
        }

        /// <summary>
        /// Each item is created only while its field is null, so repeated calls keep the existing
        /// items and never attach a second Click handler.
        /// </summary>
        private void createToolStripItems()
        {
            if (_LoadInstances == null)
            {
                _LoadInstances = new ToolStripButton();
                _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _LoadInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                _LoadInstances.Name = "toolStripLoadInstances";
                _LoadInstances.Text = "LoadInstances";
                _LoadInstances.Click += new System.EventHandler(_LoadInstances_Click);
            }
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.Yellow;
                _squareOffAllButton.Click += new System.EventHandler(_squareOffAllButton_Click);
            }
            if (_CandleStartTime == null)
            {
                _CandleStartTime = new ToolStripTextBox();
                _CandleStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _CandleStartTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _CandleStartTime.Name = "Candle StartTime";
                _CandleStartTime.Text = "09:15:00";
                // Disabled, so the user cannot edit the candle start time and it keeps its default
                // unless code changes it.
                _CandleStartTime.Enabled = false;
                _CandleStartTime.ToolTipText = "Candle_StartTime";
            }
            if (_CandleEndTime == null)
            {
                _CandleEndTime = new ToolStripTextBox();
                _CandleEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _CandleEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _CandleEndTime.Name = "_CandleEndTime";
                _CandleEndTime.Text = "09:20:00";
                _CandleEndTime.ToolTipText = "Candle_EndTime";
            }
            if (_StrategyEndTime == null)
            {
                _StrategyEndTime = new ToolStripTextBox();
                _StrategyEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyEndTime.Name = "EndTime";
                _StrategyEndTime.Text = "15:25:00";
                _StrategyEndTime.ToolTipText = "EndTime";
            }
        }

        /// <summary>
        /// Asks for confirmation, then squares off, stops the Normal instances and schedules the
        /// StopAll phase; answering No does nothing.
        /// </summary>
        private void _onStop_Click(object sender, EventArgs e)
        {

            ApplicationLogger.WriteLine(LogType.Informational, "Stop Clicked");
            DialogResult result1 = MessageBox.Show("Are you sure to SqrOff N Stop All ??", "Confirm Stop!!", MessageBoxButtons.YesNo);
            if (result1 == DialogResult.Yes)
            {
                squareOffAllPosition();
                eodProcess();
              
                 // _cb is set by the start handler, or here if Stop comes before any start.
                 if (_cb == null)
                     _cb = new TimerCallback(callBackHandler);
                 // Created with both times infinite so it cannot fire before Change arms it as a
                 // single shot five seconds later.
                 _cTimer = new System.Threading.Timer(_cb, "StopAll", Timeout.Infinite, Timeout.Infinite);
                 _cTimer.Change(5000, Timeout.Infinite);
            }    
        }

        /// <summary>
        /// Schedules the StartTime phase at the candle start time, or at once if that time has
        /// already passed today.
        /// </summary>
        private void _onStart_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.Informational, "OnStart Clicked");
            DialogResult result1 = MessageBox.Show("Are you sure to Start All ??", "Confirm Start!!", MessageBoxButtons.YesNo);
            if (result1 == DialogResult.No)
                return;
            // This flag is set when the start callback runs and cleared in eodProcess, so a second
            // click before the start time passes this check; the earlier start timer is cancelled.
            if (!_marketOpen)
            {
                // Disarms a pending start timer so a repeated click before the start time does not
                // start the instances twice.
                if (_cTimer != null)
                    _cTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _cb = new TimerCallback(callBackHandler);
                _cTimer = new System.Threading.Timer(_cb, "StartTime", Timeout.Infinite, Timeout.Infinite);
                int operationTime;
                try
                {
                    // The parsed time falls on today's date, so if the box says 09:15:00 and it is
                    // now 09:10:00, the delay is 300000 ms; a full day in milliseconds still fits
                    // in an int.
                    operationTime = (int)(DateTime.ParseExact(_CandleStartTime.Text, "HH:mm:ss", null).Subtract(DateTime.Now)).TotalMilliseconds;
                }
                catch (FormatException)
                {
                    // A bad format leaves the new timer unarmed, so nothing is scheduled.
                    MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                    return;
                }
                // A time already past gives a negative delay, which Change does not accept as a
                // due time, so the phase runs after 1 ms instead.
                if (operationTime < 0)
                {
                    ApplicationLogger.WriteLine(LogType.Informational, "Strategy candle start immidiate");
                    _cTimer.Change(1, Timeout.Infinite);
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Informational, "Strategy OnStart after " + Convert.ToString(operationTime));
                    _cTimer.Change(operationTime, Timeout.Infinite);
                }
            }
            else
            {
                ApplicationLogger.WriteLine(LogType.Informational, "Market alredy started may be 2nd time click");
            }
            
        }

        /// <summary>
        /// Checks that all three time boxes parse before opening the instance form as a modal
        /// dialog.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.Informational, "_LoadInstances_ Clicked");
            try
            {
                // The parsed values are discarded; the parsing only rejects a bad format before
                // the form opens.
                DateTime stTime = DateTime.ParseExact(_CandleStartTime.Text, "HH:mm:ss", null);
                DateTime endTime = DateTime.ParseExact(_CandleEndTime.Text, "HH:mm:ss", null);
                DateTime endTimeStr = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
         
            _instanceFormObj = new JobbingForm(this);
            // The form receives the strategy info, the instance collection and this provider, so
            // it can reach the provider's public time boxes.
            _instanceFormObj.Init(StrategyInfo, StrategyInstanceCollection, this);
            _instanceFormObj.ShowDialog();         
        }

        /// <summary>
        /// Any exception from the square-off run is logged and swallowed, so a failure never
        /// reaches the toolbar event loop.
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.Informational, "SquareOff Clicked");
                DialogResult result1 = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result1 == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Informational, "GO Ahead");
                    squareOffAllPosition();
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Informational, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }

        /// <summary>
        /// For each instance in Normal mode, finds the action command whose StaticID equals the
        /// fixed GUID and executes it; an instance without that command is skipped.
        /// </summary>
        private void squareOffAllPosition()
        {
            ApplicationLogger.WriteLine(LogType.Informational, "SQareOff All ");
            StrategyInstanceInfo[] list1 = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var item in list1)
            {
                // The runtime property info is fetched again per use instead of being cached, so
                // each check sees the current mode.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode == StrategyMode.Normal)
                {
                    ActionCommandInfo[] acArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).ActionCommandInfoArray;
                    foreach (var a in acArray)
                    {
                        // A new Guid is built on each comparison; break makes sure only the first
                        // matching command runs for an instance.
                        if (a.StaticID == new Guid("{E4873829-E360-4F2C-B691-4CF1D002049E}"))
                        {
                            StrategyInstanceCollection.ExecuteActionCommand(item.StrategyInstanceID, a);
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Items appear in the order start time, end time, LoadInstances, SquareOffAll, strategy
        /// end time; a new array is built on each read.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> items = new List<ToolStripItem>();
                items.Add(_CandleStartTime);
                items.Add(_CandleEndTime);
                items.Add(_LoadInstances);
                items.Add(_squareOffAllButton);
                items.Add(_StrategyEndTime);
                return items.ToArray();
            }
        }

        /// <summary>
        /// Named action command identifiers kept as static GUIDs.
        /// </summary>
        public static class ActionCommandGUID
        {
            public static Guid PLACE_ENTRY_ORDER = new Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301");
            public static Guid CHANGE_PARAMETERS = new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");
            public static Guid CUT_OFF = new Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
            public static Guid SQAURE_OFF = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
        }

        /// <summary>
        /// Runs on a thread-pool thread when a timer fires; the state string picks the phase,
        /// compared case-insensitively, and a non-string or unknown state does nothing.
        /// </summary>
        private void  callBackHandler(Object obj)
        {
            if (obj is string)
            {
                if (((string)obj).Equals("StartTime", StringComparison.CurrentCultureIgnoreCase))
                {
                    /////mark market open.Start all intrumentSubscription trategy ins tances again
                    /////Call method to Start each instance
                    _marketOpen = true;
                    // Instances whose mode is not Normal are started here, while eodProcess stops
                    // the Normal ones.
                    StrategyInstanceInfo[] list1 = StrategyInstanceCollection.GetStrategyInstances();
                    foreach (var item in list1)
                    {
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode != StrategyMode.Normal)
                        {
                            string errorMsg1 = string.Empty;
                            ApplicationLogger.WriteLine(LogType.Informational, "Starting..." + item.InstanceName);
                            StrategyInstanceCollection.StartStrategyInstance(item.StrategyInstanceID, out errorMsg1);
                        }
                    }
                    /////Set Trigger to Strategy End
                    _cTimer = new System.Threading.Timer(_cb, "EndTime", Timeout.Infinite, Timeout.Infinite);
                    int operationTime1;
                    try
                    {
                        operationTime1 = (int)(DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.Now)).TotalMilliseconds;
                    }
                    catch (FormatException)
                    {
                        ApplicationLogger.WriteLine(LogType.Informational, "Strategy End time not in HH:mm:ss format: " + _StrategyEndTime.Text);
                        // If the end time cannot be parsed, no end timer is armed, so the
                        // automatic end-of-day phase never runs.
                        return;
                    }
                    // An end time already past, such as 15:25:00 when now is 15:30:00, gives a
                    // negative delay, so the end phase fires after 1 ms.
                    if (operationTime1 < 0)
                    {
                        ApplicationLogger.WriteLine(LogType.Informational, "Strategy End immediate in time " + operationTime1);

                        _cTimer.Change(1, Timeout.Infinite);
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.Informational, "Strategy End after " + operationTime1);
                        _cTimer.Change(operationTime1, Timeout.Infinite);
                    }
                   
                }
                else if (((string)obj).Equals("EndTime", StringComparison.CurrentCultureIgnoreCase))
                {
                    /////squareoff all position
                    squareOffAllPosition();
                    // eodProcess disarms the current timer and clears _marketOpen before the
                    // StopAll timer is created.
                    eodProcess();
                    _cTimer = new System.Threading.Timer(_cb, "StopAll", Timeout.Infinite, Timeout.Infinite);
                    // The StopAll phase is delayed five seconds after the first square-off.
                    _cTimer.Change(5000, Timeout.Infinite);
                    
                }
                else if (((string)obj).Equals("StopAll", StringComparison.CurrentCultureIgnoreCase))
                {
                    
                     // Repeats the square-off run on instances still in Normal mode, the same loop
                     // as squareOffAllPosition.
                     String errorMsg = String.Empty;
                     StrategyInstanceInfo[] list1 = StrategyInstanceCollection.GetStrategyInstances();
                     foreach (var item in list1)
                     {
                         if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode == StrategyMode.Normal)
                         {
                             ActionCommandInfo[] acArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).ActionCommandInfoArray;
                             foreach (var a in acArray)
                             {
                                 if (a.StaticID == new Guid("{E4873829-E360-4F2C-B691-4CF1D002049E}"))
                                 {
                                     StrategyInstanceCollection.ExecuteActionCommand(item.StrategyInstanceID, a);
                                     break;
                                 }
                             }
                         }
                     }
                  
                }
            }
        }
        
        /// <summary>
        /// Ends the day: clears the form reference and the open flag, disarms the current timer,
        /// and stops every instance in Normal mode.
        /// </summary>
        private void eodProcess()
        {
            _instanceFormObj = null;
            _marketOpen = false;
            // The timer can still be null if Stop is clicked before any timer was created.
            if (_cTimer != null)
                _cTimer.Change(Timeout.Infinite, Timeout.Infinite);
            ApplicationLogger.WriteLine(LogType.Informational, "Strategy End Reached  Or Stop clicked Or MaxPL/Loss hit");
            String errorMsg = String.Empty;
            StrategyInstanceInfo[] list = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var instance in list)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).StrategyMode == StrategyMode.Normal)
                {
                    // The error text returned through errorMsg is overwritten on each instance and
                    // not read.
                    StrategyInstanceCollection.StopStrategyInstance(instance.StrategyInstanceID, out errorMsg);
                }
            }
        }
        
        /// <summary>
        /// While _marketOpen stays true, every 15 seconds it sums profit and loss over all
        /// instances and logs it with the count of instances holding a non-zero net position.
        /// </summary>
        private void symbolWisePositionNlossMonitor()
        {
            try
            {
                while (_marketOpen)
                {
                    StrategyInstanceInfo[] list = StrategyInstanceCollection.GetStrategyInstances();
                    int bcnt = 0;
                    double totPL = 0;
                    foreach (var ins in list)
                    {
                        int np = 0;
                        double lPos = 0.0;
                        double bvalue = 0.0;
                        double sPos = 0.0;
                        double svalue = 0.0;
                        double ltp = 0.0;
                        // Only the first entry of the instrument map is read; without statistics
                        // all values stay zero and the instance adds nothing.
                        if (OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(ins.StrategyInstanceID, ins.IVObjectToInstrumentIDMap[0].Key) != null)
                        {
                            np = (int)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(ins.StrategyInstanceID, ins.IVObjectToInstrumentIDMap[0].Key).NetPosition;
                            lPos = (double)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(ins.StrategyInstanceID, ins.IVObjectToInstrumentIDMap[0].Key).LongPosition;
                            bvalue = (double)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(ins.StrategyInstanceID, ins.IVObjectToInstrumentIDMap[0].Key).BuyValue;
                            sPos = (double)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(ins.StrategyInstanceID, ins.IVObjectToInstrumentIDMap[0].Key).ShortPosition;
                            svalue = (double)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(ins.StrategyInstanceID, ins.IVObjectToInstrumentIDMap[0].Key).SellValue;
                            // First throws if no published parameter named LTP exists; the outer
                            // catch then logs the stack trace and the monitor loop ends.
                            ltp = (double)(StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(ins.StrategyInstanceID).StrategyPublishParameters.First(iterator => iterator.Name.Equals("LTP", 
                                StringComparison.CurrentCultureIgnoreCase))).Value;
                        }
                        // A non-zero position with an LTP of zero adds nothing to the total, since
                        // it cannot be valued.
                        if(np != 0)
                        {
                            bcnt++;
                            if (ltp != 0.0)
                            {
                                if (np > 0)
                                {
                                    // A net long position is valued at the last price plus the sell
                                    // value against the buy value; for example, 10 × 105 − 1000 gives 50.
                                    totPL = totPL + (np * ltp + svalue - bvalue);
                                }
                                else
                                {
                                    // A net short position is the sell value minus the buy value and
                                    // the cost to buy back at the last price; for example,
                                    // 1000 − 10 × 95 gives 50.
                                    totPL = totPL + (svalue - bvalue - (Math.Abs(np) * ltp));
                                }
                            }
                        }
                        else
                        {
                            // A flat position counts only its realised result, for example sell
                            // value 1050 minus buy value 1000 gives 50.
                            totPL = totPL + (svalue - bvalue);
                        }
                        // The value logged after each instance name is the running total so far,
                        // not that instance's own profit or loss.
                        ApplicationLogger.WriteLine(LogType.Informational, ins.InstanceName + "   -->" + Convert.ToString(totPL));
                    }
                    // Logs the count of instances with an open position, then the total, joined by
                    // an underscore.
                    ApplicationLogger.WriteLine(LogType.Informational, Convert.ToString(bcnt) + "_"+ Convert.ToString(totPL));
                    // The loop checks _marketOpen only between passes, so after eodProcess it can
                    // take up to 15 seconds to exit.
                    Thread.Sleep(15000);
                }
            }
            catch(Exception exp)
            {
                // Any exception ends the monitoring loop for good; it is not restarted here.
                ApplicationLogger.WriteLine(LogType.Informational, "Exp:" + exp.StackTrace);
            }
         }
    }

}
