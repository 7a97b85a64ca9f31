/*
 * Adds toolbar controls to a strategy host and uses them to run all loaded strategy instances
 * through one day. Text boxes hold the candle start time, the strategy end time and the profit and
 * loss limits. Load checks these values and opens the instance form, and Start arms a one-shot
 * timer for the candle start. Every later stage runs through callBackHandler, which picks a branch
 * by the timer's state string: StartTime, EndTime or StopAll. The Stop button takes the EndTime
 * path at once, while the P&L monitor thread only squares off when a limit is crossed. The UI, the
 * timers and the monitor share _marketOpen and _cTimer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;


using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Common.Lib;
using QX.Base.Core;
using System.Linq;
using System.Drawing;

namespace Strategy
{
    /// <summary>
    /// Registers the class with the host as a strategy plugin under this ID. Initialize and
    /// StrategyToolbarItems override members of the base provider.
    /// </summary>
    [StrategyPlugin("{5E0E0605-FDF5-4F84-A5E9-A1ACBF277BA0}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        #region Declare
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        /// <summary>
        /// Dialog built by the last Load click. eodProcess clears it.
        /// </summary>
        private JobbingForm _instanceFormObj = null;
        /// <summary>
        /// Set true only by the StartTime callback, and set false by eodProcess or by the monitor
        /// when a limit is hit. It decides whether Start schedules anything and keeps the monitor
        /// loop running.
        /// </summary>
        private bool _marketOpen = false;
        /// <summary>
        /// One callback shared by every timer; the state string passed to each timer selects the
        /// branch in callBackHandler.
        /// </summary>
        private TimerCallback _cb;
        /// <summary>
        /// Holds the one pending one-shot timer. Each stage replaces it with a new timer for the
        /// next stage.
        /// </summary>
        private System.Threading.Timer _cTimer;
        /// <summary>
        /// Runs symbolWisePositionNlossMonitor. eodProcess aborts it.
        /// </summary>
        private System.Threading.Thread _PositionNlossCheckingThread;

        /// <summary>
        /// All are created once in createToolStripItems. Their Text is read again at each stage, so
        /// edits made after Load still change the end timer and the limits the monitor reads.
        /// </summary>
        public ToolStripTextBox _CandleStartTime = null;
        public ToolStripTextBox _CandleEndTime = null;
        public ToolStripTextBox _StrategyEndTime = null;
        public ToolStripTextBox _StrategyMaxLoss = null;
        public ToolStripTextBox _StrategyMaxProfit = null;
        public ToolStripButton _LoadInstances = null;
        public ToolStripButton _StartStrategy = null;
        public ToolStripButton _squareOffAllButton = null;
        public ToolStripButton _StopStrategy = null;
        #endregion Declare
        /// <summary>
        /// Creates the toolbar items. StrategyToolbarItems returns these fields, so it lists nulls
        /// if read before this runs.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();
        }

        /// <summary>
        /// Each item is built only while its field is null, so a second call keeps the typed values
        /// and does not attach a second Click handler.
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
                _LoadInstances.Click += new EventHandler(_LoadInstances_Click);
            }
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.Yellow;
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }

            #region EOD_Config
            if (_CandleStartTime == null)
            {
                _CandleStartTime = new ToolStripTextBox();
                _CandleStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _CandleStartTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _CandleStartTime.Name = "Candle StartTime";
                // Default candle window is 09:15:00 to 09:16:00; every time box must match
                // HH:mm:ss exactly, e.g. 9:15:00 fails.
                _CandleStartTime.Text = "09:15:00";
                _CandleStartTime.ToolTipText = "Candle_StartTime";
            }
            if (_CandleEndTime == null)
            {
                _CandleEndTime = new ToolStripTextBox();
                _CandleEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _CandleEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _CandleEndTime.Name = "_CandleEndTime";
                _CandleEndTime.Text = "09:16:00";
                _CandleEndTime.ToolTipText = "Candle_EndTime";
            }
            if (_StrategyEndTime == null)
            {
                _StrategyEndTime = new ToolStripTextBox();
                _StrategyEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyEndTime.Name = "EndTime";
                // Default end of the trading run; the StartTime callback reads it to arm the
                // EndTime timer.
                _StrategyEndTime.Text = "15:25:00";
                _StrategyEndTime.ToolTipText = "EndTime";
            }
            if (_StrategyMaxProfit == null)
            {
                _StrategyMaxProfit = new ToolStripTextBox();
                _StrategyMaxProfit.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyMaxProfit.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyMaxProfit.Name = "MaxProfit";
                // Both limits must be whole numbers, since Load and the monitor parse them as int;
                // MaxLoss is typed as a positive amount.
                _StrategyMaxProfit.Text = "50000";
                _StrategyMaxProfit.ToolTipText = "MaxProfit";
            }
            if (_StrategyMaxLoss == null)
            {
                _StrategyMaxLoss = new ToolStripTextBox();
                _StrategyMaxLoss.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyMaxLoss.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyMaxLoss.Name = "MaxLoss";
                _StrategyMaxLoss.Text = "50000";
                _StrategyMaxLoss.ToolTipText = "MaxLoss";
            }

            if (_StartStrategy == null)
            {
                _StartStrategy = new ToolStripButton();
                _StartStrategy.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StartStrategy.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StartStrategy.Name = "StartInstances";
                _StartStrategy.Text = "StartStrategy";
                _StartStrategy.BackColor = Color.Green;
                _StartStrategy.ToolTipText = "this will start all loaded strategy instances";
                _StartStrategy.Click += new EventHandler(_onStart_Click);
            }
            if (_StopStrategy == null)
            {
                _StopStrategy = new ToolStripButton();
                _StopStrategy.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StopStrategy.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StopStrategy.Name = "StopInstances";
                _StopStrategy.Text = "StopStrategy";
                _StopStrategy.BackColor = Color.Red;
                _StopStrategy.ToolTipText = "this will Stop all loaded strategy instances";
                _StopStrategy.Click += new EventHandler(_onStop_Click);
            }
            #endregion EOD_Config
        }
      
        /// <summary>
        /// Asks for confirmation, then does the same steps as the EndTime branch of callBackHandler
        /// right away.
        /// </summary>
        void _onStop_Click(object sender, EventArgs e)
        {

            ApplicationLogger.WriteLine(LogType.DEBUG, "Stop Clicked");
            DialogResult dr = MessageBox.Show("Are you sure to SqrOff N Stop All ??", "Confirm Stop!!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                // Stop squares off first, then stops running instances, and StopAll later
                // sends the action command to any that are still RealTime.
                squareOffAllPosition();
                // eodProcess disables any pending start or end timer before the StopAll timer
                // below replaces _cTimer.
                eodProcess();
                if (_cb == null)
                    _cb = new TimerCallback(callBackHandler);
                // Period -1 makes the timer one-shot: it fires once, 5000 ms after Change.
                _cTimer = new System.Threading.Timer(_cb, "StopAll", -1, -1);
                _cTimer.Change(5000, -1);
            }
        }
        /// <summary>
        /// Asks for confirmation, then arms a one-shot timer that fires the StartTime branch at the
        /// candle start time.
        /// </summary>
        void _onStart_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.DEBUG, "OnStart Clicked");
            DialogResult dr = MessageBox.Show("Are you sure to Start All ??", "Confirm Start!!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No)
                return;
            // _marketOpen is set only when the start callback fires. A second click before then
            // cancels the earlier timer and schedules the start again.
            if (!_marketOpen)
            {
                if (_cTimer != null)
                    _cTimer.Change(-1, -1);
                // _cb is created here, or by Stop if Stop is clicked before any Start, so Stop or
                // the end timer reuse the same handler.
                _cb = new TimerCallback(callBackHandler);
                _cTimer = new System.Threading.Timer(_cb, "StartTime", -1, -1);
                int time;
                try
                {
                    // A time-only string parses to that time today, so the difference is the wait
                    // in milliseconds. At 09:10:00 with 09:15:00 it is 300000; at 09:20:00 it is
                    // -300000.
                    time = (int)DateTime.ParseExact(_CandleStartTime.Text, "HH:mm:ss", null).Subtract(DateTime.Now).TotalMilliseconds;
                }
                catch (FormatException)
                {
                    MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                    return;
                }
                // Timer.Change rejects negative due times other than -1, so a start time already
                // past is turned into a 1 ms wait.
                if (time < 0)
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "Strategy candle start immidiate");
                    _cTimer.Change(1, -1);
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "Strategy OnStart after " + time);

                    _cTimer.Change(time, -1);
                }
            }
            else
            {
                ApplicationLogger.WriteLine(LogType.DEBUG, "Market alredy started may be 2nd time click");
            }
        }
        /// <summary>
        /// Checks that all three time boxes and both limit boxes parse before opening the form; the
        /// parsed values are thrown away.
        /// </summary>
        void _LoadInstances_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.DEBUG, "_LoadInstances_ Clicked");
            int retNum;
            try
            {
                DateTime.ParseExact(_CandleStartTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(_CandleEndTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            if (!int.TryParse(_StrategyMaxLoss.Text, out retNum))
            {
                MessageBox.Show("Provide Proper MaxLoss", "ERROR");
                return;
            }
            if (!int.TryParse(_StrategyMaxProfit.Text, out retNum))
            {
                MessageBox.Show("Provide Proper MaxProfit", "ERROR");
                return;
            }

            // A new form is built on each click. ShowDialog blocks the handler until the user
            // closes it.
            _instanceFormObj = new JobbingForm(this);
            _instanceFormObj.Init(StrategyInfo, StrategyInstanceCollection, this);
            _instanceFormObj.ShowDialog();
        }

        /// <summary>
        /// Logs any exception from the square-off so it does not escape the click handler.
        /// </summary>
        void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.DEBUG, "SquareOff Clicked");
                DialogResult dr = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "GO Ahead");
                    squareOffAllPosition();
                    
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "Aborted");
                }
            }
            catch (Exception exp)
            {
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", exp.Message));
            }
        }
        /// <summary>
        /// For each RealTime instance, runs the first action command whose StaticID matches this
        /// fixed ID, once per instance. An instance without such a command is skipped. It is called
        /// from the UI, from timer callbacks and from the monitor thread.
        /// </summary>
        void squareOffAllPosition()
        {
            ApplicationLogger.WriteLine(LogType.DEBUG, "SQareOff All ");
            StrategyInstanceInfo[] siInfo = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo item in siInfo)
            {
                // Instances in any other mode are skipped, so one that has not started gets no
                // square-off.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode == StrategyMode.RealTime)
                {
                    ActionCommandInfo[] a = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).ActionCommandInfoArray;
                    foreach (ActionCommandInfo item1 in a)
                    {
                        if (item1.StaticID == new Guid("{E4873829-E360-4F2C-B691-4CF1D002049E}"))
                        {
                            StrategyInstanceCollection.ExecuteActionCommand(item.StrategyInstanceID, item1);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a new array on every read. The order of the Add calls sets the order of the
        /// toolbar.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolStripButtons = new List<ToolStripItem>();
                toolStripButtons.Add(_CandleStartTime);
                toolStripButtons.Add(_CandleEndTime);
                toolStripButtons.Add(_LoadInstances);
                toolStripButtons.Add(_StartStrategy);
                toolStripButtons.Add(_squareOffAllButton);
                toolStripButtons.Add(_StopStrategy);
                toolStripButtons.Add(_StrategyMaxProfit);
                toolStripButtons.Add(_StrategyMaxLoss);
                toolStripButtons.Add(_StrategyEndTime);
                return toolStripButtons.ToArray();
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread when a one-shot timer fires. A non-string state or an
        /// unknown name does nothing, and names are compared case-insensitively.
        /// </summary>
        void callBackHandler(object obj)
        {
            string outstring = null;
            if (obj is string)
            {

                if (((string)obj).Equals("StartTime", StringComparison.CurrentCultureIgnoreCase) == true)
                {

                    // Must be set before the monitor thread starts, as its loop exits at once
                    // while this is false.
                    _marketOpen = true;
                    StrategyInstanceInfo[] siInfo = StrategyInstanceCollection.GetStrategyInstances();
                    foreach (StrategyInstanceInfo item in siInfo)
                    {
                        // Instances already RealTime are left alone. The outstring returned by the
                        // start call is not checked.
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode != StrategyMode.RealTime)
                        {
                            ApplicationLogger.WriteLine(LogType.DEBUG, "Starting..." + item.InstanceName);
                            StrategyInstanceCollection.StartStrategyInstance(item.StrategyInstanceID, ref outstring);

                        }
                    }

                    // _cb is already set here, since the start timer was built from it.
                    _cTimer = new System.Threading.Timer(_cb, "EndTime", -1, -1);

                    int time;
                    try
                    {
                        time = (int)DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.Now).TotalMilliseconds;
                    }
                    catch (FormatException)
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, "Strategy End time not in HH:mm:ss format: " + _StrategyEndTime.Text);
                        // Returning here leaves the started instances running with no end timer
                        // and no monitor until Stop is clicked.
                        return;
                    }
                    // The monitor thread is started only in the else branch, when the end time is
                    // still ahead. A past end time fires EndTime after 1 ms.
                    if (time < 0)
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, "Strategy End immediate in time " + time);
                        _cTimer.Change(1, -1);
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, "Strategy End after " + time);
                        _cTimer.Change(time, -1);
                        _PositionNlossCheckingThread = new System.Threading.Thread(symbolWisePositionNlossMonitor);
                        _PositionNlossCheckingThread.Start();
                    }
                }
                else if (((string)obj).Equals("EndTime", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    // Same sequence as the Stop button, without a confirmation.
                    squareOffAllPosition();
                    eodProcess();
                    _cTimer = new System.Threading.Timer(_cb, "StopAll", -1, -1);
                    _cTimer.Change(5000, -1);
                }
                else if (((string)obj).Equals("StopAll", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                  // Repeats the square-off loop of squareOffAllPosition for instances that stayed
                  // RealTime through the stop.
                  string outString = string.Empty;
                    StrategyInstanceInfo[] siInfo = StrategyInstanceCollection.GetStrategyInstances();
                    foreach (StrategyInstanceInfo item in siInfo)
                    {
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode == StrategyMode.RealTime)
                        {
                            ActionCommandInfo[] a = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo item1 in a)
                            {
                                if (item1.StaticID == new Guid("{E4873829-E360-4F2C-B691-4CF1D002049E}"))
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(item.StrategyInstanceID, item1);
                                    break;
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Shared end-of-day step for Stop and EndTime. Clearing _marketOpen ends the monitor loop,
        /// and disabling _cTimer keeps a pending StartTime or EndTime from firing after a Stop.
        /// Only then are RealTime instances stopped.
        /// </summary>
        void eodProcess()
        {
            _instanceFormObj = null;
            _marketOpen = false;
            if (_cTimer != null)
                _cTimer.Change(-1, -1);
            if (_PositionNlossCheckingThread!=null)
                _PositionNlossCheckingThread.Abort();
            ApplicationLogger.WriteLine(LogType.DEBUG, "Strategy End Reached  Or Stop clicked Or MaxPL/Loss hit");
            string outstring = string.Empty;
            StrategyInstanceInfo[] siInfo = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo item in siInfo)
            {
                // The outstring from each stop call is not checked.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyMode == StrategyMode.RealTime)
                {
                    StrategyInstanceCollection.StopStrategyInstance(item.StrategyInstanceID, ref outstring);
                }
            }

        }
        /// <summary>
        /// Every 15 seconds while _marketOpen is true, sums the P&amp;L of all instances and
        /// squares everything off once the total crosses either limit. Any exception in a pass is
        /// logged and the next pass tries again.
        /// </summary>
        void symbolWisePositionNlossMonitor()
        {
            while (_marketOpen)
            {
                try
                {
                    StrategyInstanceInfo[] siInfo = StrategyInstanceCollection.GetStrategyInstances();
                    int openpos = 0;
                    double PLValue = 0;

                    foreach (StrategyInstanceInfo item in siInfo)
                    {
                        int strategyNetPos = 0;
                        double strategyTotalLongValue = 0;
                        double strategyTotalLongBuyValue = 0;
                        double strategyTotalShortValue = 0;
                        double strategyTotalShortSellValue = 0;
                        double ltpPrice = 0;
                        // When an instance has no statistics yet, every value stays 0 and it adds
                        // nothing to the total.
                        if (OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(item.StrategyInstanceID, item.IVObjectToInstrumentIDMap[0].Key) != null)
                        {
                            strategyNetPos = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(item.StrategyInstanceID, item.IVObjectToInstrumentIDMap[0].Key).NetPosition;
                            strategyTotalLongValue = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(item.StrategyInstanceID, item.IVObjectToInstrumentIDMap[0].Key).LongPosition;
                            strategyTotalLongBuyValue = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(item.StrategyInstanceID, item.IVObjectToInstrumentIDMap[0].Key).BuyValue;
                            strategyTotalShortValue = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(item.StrategyInstanceID, item.IVObjectToInstrumentIDMap[0].Key).ShortPosition;
                            strategyTotalShortSellValue = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(item.StrategyInstanceID, item.IVObjectToInstrumentIDMap[0].Key).SellValue;
                            // Only the first instrument (IVObjectToInstrumentIDMap[0]) of each
                            // instance is counted. First() throws if no "LTP" parameter is
                            // published; the catch below logs it and the next pass checks again.
                            ltpPrice = (double)StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).StrategyPublishParameters.Where(iterator => iterator.Name.Equals("LTP", StringComparison.CurrentCultureIgnoreCase)).First().Value;
                        }

                        // openpos counts open instances only for the log line. An open instance
                        // with LTP 0 adds nothing to PLValue.
                        if (strategyNetPos != 0)
                        {
                            openpos++;
                            if (ltpPrice != 0)
                            {
                                if (strategyNetPos > 0)
                                {
                                    // Long P&L is net quantity at LTP plus sell value minus total buy value. For
                                    // example, 10 at LTP 105 against a buy value of 1000 gives
                                    // 1050 - 1000 = 50.
                                    PLValue += (strategyNetPos * ltpPrice) + (strategyTotalShortSellValue) - (strategyTotalLongBuyValue);
                                }
                                else
                                {
                                    // Short P&L is sell value minus buy value minus the cost to buy back at LTP.
                                    // For example, a sell value of 1000 with -10 at LTP 95 gives
                                    // 1000 - 950 = 50.
                                    PLValue += (strategyTotalShortSellValue) - (strategyTotalLongBuyValue) - (Math.Abs(strategyNetPos) * ltpPrice);
                                }
                            }
                        }
                        else
                        {
                            // A flat instance adds its realised P&L: bought for 1000 and sold for
                            // 1100 gives 100.
                            PLValue += (strategyTotalShortSellValue) - (strategyTotalLongBuyValue);
                        }
                        ApplicationLogger.WriteLine(LogType.DEBUG, item.InstanceName + "   -->" + PLValue);
                    }
                    ApplicationLogger.WriteLine(LogType.DEBUG, openpos+ "_" + PLValue);
                    // MaxLoss is entered as a positive number and is negated here. With MaxLoss
                    // 50000, the limit is hit once combined P&L is below -50000. int.Parse throws
                    // if the box was edited to non-numeric text after loading; the catch below logs
                    // it and the next pass reads the box again.
                    if (PLValue < int.Parse(_StrategyMaxLoss.Text) * -1)
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, "Reached Max Loss_" + _StrategyMaxLoss.Text);
                        squareOffAllPosition();
                        // Clearing the flag ends this loop after the sleep, while instances keep
                        // running and the end timer stays armed. A Start click now would cancel
                        // that timer.
                        _marketOpen = false;
                    }
                    else if (PLValue > int.Parse(_StrategyMaxProfit.Text))
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, "Reached Max Profit" + _StrategyMaxProfit.Text);
                        squareOffAllPosition();
                        _marketOpen = false;
                    }
                }
                catch(Exception exp)
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "Exp:" + exp.StackTrace);
                }
                // The sleep follows every pass, including a failed one, so a limit is checked at
                // most every 15 seconds.
                System.Threading.Thread.Sleep(15000);
            }
        }
        /// <summary>
        /// Static, so every provider object shares this counter; it starts at 1.
        /// </summary>
        public static int _instanceNum = 1;
        /// <summary>
        /// Groups fixed action command IDs under names as static fields shared by the whole
        /// process.
        /// </summary>
        public static class ActionCommandGUID
        {
            public static Guid PLACE_ENTRY_ORDER = new Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301");
            public static Guid CHANGE_PARAMETERS = new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");
            public static Guid CUT_OFF = new Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
            public static Guid SQAURE_OFF = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
        }

    }
}
