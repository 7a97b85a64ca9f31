/*
 * Adds a strategy toolbar with start, candle-end and end time boxes and buttons to load, start,
 * square off and stop strategy instances, and runs the trading day from those times. Starting arms
 * a one-shot System.Threading.Timer that calls callBackHandler with the state "StartTime". That
 * stage starts every instance not in RUN mode, sets _marketOpen, arms an "EndTime" timer and
 * launches a loop that logs combined profit and loss every 15 seconds. The "EndTime" stage squares
 * off, stops running instances through eodProcess and arms a "StopAll" timer 5 seconds later. The
 * stop button goes straight to eodProcess and "StopAll". The _cTimer field and the _marketOpen
 * flag are shared by the UI thread, timer callbacks and the monitor thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using System.Threading;
using Timer = System.Threading.Timer;
using QX.Base.Core;
using System.Linq;
using QX.Common.Lib;
using QX.Base.Common;
using System.Globalization;


namespace Strategy
{
    /// <summary>
    /// Registers the provider as a strategy plugin under a fixed GUID. The host calls Initialize,
    /// reads StrategyToolbarItems and supplies StrategyInstanceCollection, ApplicationLogger,
    /// StrategyInfo and OrderBookProvider, which every handler below relies on.
    /// </summary>
    [StrategyPlugin("{F7D3EE2E-035D-44BE-8ACE-F19945BC6DF6}")]

    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Holds the dialog opened by LoadInstances. eodProcess sets it back to null.
        /// </summary>
        private JobbingForm _instanceFormObj = null;
        /// <summary>
        /// Text is parsed as "HH:mm:ss" for today's date when StartStrategy is confirmed.
        /// </summary>
        public ToolStripTextBox _StrategyStartTime = null;
        /// <summary>
        /// Shown on the toolbar with a default of "09:16:00". Nothing in this class reads it.
        /// </summary>
        public ToolStripTextBox _CandleEndTime = null;
        /// <summary>
        /// Parsed as "HH:mm:ss" in the "StartTime" callback, not when Start is clicked, so edits
        /// made before the start time still take effect.
        /// </summary>
        public ToolStripTextBox _StrategyEndTime = null;
        private ToolStripButton _LoadInstances = null;
        private ToolStripButton _StartStrategy = null;
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _StopStrategy = null;
        /// <summary>
        /// One callback, callBackHandler, serves all three timer stages. The stages are told apart
        /// only by the state string passed to each new Timer.
        /// </summary>
        private TimerCallback _cb;
        /// <summary>
        /// Holds whichever stage timer is current. Each stage replaces it with a new one-shot
        /// timer, created paused and then armed with Change.
        /// </summary>
        private Timer _cTimer = null;
        /// <summary>
        /// Set true only by the "StartTime" callback and false only by eodProcess. The monitor loop
        /// runs while it is true, and the Start button is ignored while it is true.
        /// </summary>
        private bool _marketOpen = false;

        /// <summary>
        /// Static IDs matched against ActionCommandInfo.StaticID to find an instance's command.
        /// squareOffAllPosition uses SQAURE_OFF.
        /// </summary>
        public static class ActionCommandGUID
        {
            public static Guid PLACE_ENTRY_ORDER  = new Guid ("A9CEAA92-2CB6-4367-8E3C-AA533F552301");
            public static Guid CHANGE_PARAMETERS  = new Guid ("53C917ED-3848-406D-9AC7-C3182117EFE3");
            public static Guid CUT_OFF  = new Guid ("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
            public static Guid SQAURE_OFF = new Guid ("698DDE9C-87D2-4907-AAD7-51E05130AFCD");
        }

        public override void Initialize ()
        {
            // Builds the toolbar items before the host reads StrategyToolbarItems, which would
            // otherwise return null entries.
            createToolStripItems ();
        }

        private void createToolStripItems ()
        {
            // Each item is built only while its field is null, so a repeated Initialize keeps the
            // same items and does not attach a second Click handler.
            if(_LoadInstances == null)
            {
                _LoadInstances = new ToolStripButton ();
                _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _LoadInstances.ImageTransparentColor = Color.Magenta;
                _LoadInstances.Name = "toolStripLoadInstances";
                _LoadInstances.Text = "LoadInstances";
            
                _LoadInstances.Click += new EventHandler (_LoadInstances_Click);
            }

            if(_squareOffAllButton ==null)
            {
                _squareOffAllButton = new ToolStripButton ();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.Yellow;

                _squareOffAllButton.Click += new EventHandler (_squareOffAllButton_Click);
            }

            // The three time boxes have no Click handler. Their Text is read when a stage runs.
            if(_StrategyStartTime == null)
            {
                _StrategyStartTime = new ToolStripTextBox ();
                _StrategyStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyStartTime.ImageTransparentColor = Color.Magenta;                
                _StrategyStartTime.Name = "StartTime";
                _StrategyStartTime.Text = "09:15:00";
                _StrategyStartTime.Enabled = true;
                _StrategyStartTime.ToolTipText = "StartTime";
            }

            if(_CandleEndTime == null)
            {
                _CandleEndTime = new ToolStripTextBox ();
                _CandleEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _CandleEndTime.ImageTransparentColor = Color.Magenta;                
                _CandleEndTime.Name = "_CandleEndTime";
                _CandleEndTime.Text = "09:16:00";                
                _CandleEndTime.ToolTipText = "Candle_EndTime";
            }

            if(_StrategyEndTime == null)
            {
                _StrategyEndTime = new ToolStripTextBox ();
                _StrategyEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyEndTime.ImageTransparentColor = Color.Magenta;                
                _StrategyEndTime.Name = "EndTime";
                _StrategyEndTime.Text = "15:25:00";                
                _StrategyEndTime.ToolTipText = "EndTime";
            }

            if(_StartStrategy == null)
            {
                _StartStrategy = new ToolStripButton ();
                _StartStrategy.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StartStrategy.ImageTransparentColor = Color.Magenta;
                _StartStrategy.Name = "StartInstances";
                _StartStrategy.Text = "StartStrategy";
                _StartStrategy.BackColor = Color.Green;
                _StartStrategy.ToolTipText = "this will start all loaded strategy instances";
                _StartStrategy.Click += new EventHandler (_onStart_Click);
            }

            if(_StopStrategy == null)
            {
                _StopStrategy = new ToolStripButton ();
                _StopStrategy.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StopStrategy.ImageTransparentColor = Color.Magenta;
                _StopStrategy.Name = "StopInstances";
                _StopStrategy.Text = "StopStrategy";
                _StopStrategy.BackColor = Color.Red;
                _StopStrategy.ToolTipText = "this will Stop all loaded strategy instances";
                _StopStrategy.Click += new EventHandler (_onStop_Click);
            }
        }

        private void _onStop_Click (object sender, EventArgs e)
        {
            // Stops instances only after a Yes answer. Otherwise only this log line is written.
            this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "Stop Clicked");

           DialogResult messageResult = MessageBox.Show("Are you sure to Stop All ??",
                            "Confirm Stop!!",
                            MessageBoxButtons.YesNo);
           if(messageResult == DialogResult.Yes)
           {
            // Runs first so the monitor loop is told to end and any pending start or end timer is
            // paused before the "StopAll" stage is scheduled.
            eodProcess ();            

            // _cb is still null if Start was never clicked, so it is created here on demand.
            if(_cb == null)
                _cb = new TimerCallback(callBackHandler);
            _cTimer = new Timer (_cb,"StopAll",Timeout.Infinite,Timeout.Infinite);
            // Fires "StopAll" once after 5000 ms, with no repeat. This gives the stop requests
            // time to take effect before the remaining running instances get the stop-all command.
            _cTimer.Change (5000,Timeout.Infinite);
           }
        }

        /// <summary>
        /// Shared end-of-day step for the stop button and the "EndTime" stage. It clears
        /// _marketOpen, pauses the current timer and stops every instance whose mode is RUN.
        /// </summary>
        private void eodProcess()
        {
            _instanceFormObj =null;

            _marketOpen = false;
            // Change with Infinite for both arguments disarms the timer without disposing it, so a
            // scheduled "StartTime" or "EndTime" no longer fires.
            if(_cTimer != null)
                _cTimer.Change(Timeout.Infinite,Timeout.Infinite);

            ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Strategy End Reached  Or Stop clicked Or MaxPL/Loss hit");
            string message = string.Empty;
            StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo strategyInstanceInfoIterator in strategyInstanceInfoArray)
            {                                                
                // Only instances in RUN mode are stopped. The out message from
                // StopStrategyInstance is not checked.
                if(StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo (strategyInstanceInfoIterator.StrategyInstanceID).StrategyMode.Equals (StrategyMode.RUN))
                {
                    StrategyInstanceCollection.StopStrategyInstance (strategyInstanceInfoIterator.StrategyInstanceID,out message);
                }                   
            }
        
        }

        private void _onStart_Click (object sender, EventArgs e)
        {
            this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "OnStart Clicked");
            DialogResult messageResult = MessageBox.Show("Are you sure to Start All ??",
                            "Confirm Start!!",
                            MessageBoxButtons.YesNo);
            if (messageResult == DialogResult.No)
                return;
            // _marketOpen is set only when the start timer fires, not here. A second confirmed
            // click before the start time cancels the earlier timer and replaces _cTimer with a new timer.
            if(!_marketOpen)
            {
                // Pauses a timer left by an earlier click before _cTimer is replaced.
                if(_cTimer != null)
                    _cTimer.Change(Timeout.Infinite,Timeout.Infinite);
                _cb = new TimerCallback(callBackHandler);
                _cTimer = new Timer (_cb,"StartTime",Timeout.Infinite,Timeout.Infinite);

                // A time not in exactly "HH:mm:ss" is refused with a message. For example,
                // "09:15:00" at 10:00:00 gives -2700000 ms and starts immediately. The cast to int
                // is fine for same-day differences, which are below 86400000 ms.
                DateTime startTime;
                if(!DateTime.TryParseExact(_StrategyStartTime.Text,"HH:mm:ss",null,DateTimeStyles.None,out startTime))
                {
                    MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                    return;
                }
                var StartTime = (int)((startTime-DateTime.Now).TotalMilliseconds);
                if(StartTime<0)
                {
                    ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Strategy candle start immidiate");
                    // A due time of 1 ms with period -1 (Timeout.Infinite) makes the start stage
                    // run once, almost at once, on a thread-pool thread.
                    _cTimer.Change(1,-1);
                }
                else
                {
                    ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Strategy OnStart after "+StartTime);
                    // The due time is in milliseconds. For example, "09:15:00" clicked at 09:00:00
                    // gives 900000 ms, and period -1 makes the timer fire once.
                    _cTimer.Change(StartTime,-1);
                }
            }
            else
            {
                // Nothing is rescheduled while the market is open. Stop must run first to clear
                // _marketOpen.
                ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Market alredy started may be 2nd time click");                
            }
            
        }

        private void _LoadInstances_Click (object sender, EventArgs e)
        {
            this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "_LoadInstances_ Clicked");

            // Each click builds a fresh form that receives this provider. ShowDialog blocks until
            // the form is closed.
            _instanceFormObj = new JobbingForm (this);
            _instanceFormObj.Init (this.StrategyInfo, this.StrategyInstanceCollection,this);
            _instanceFormObj.ShowDialog ();

        }

        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {            
            // Any exception from the dialog or the square-off loop is logged, so it does not leave
            // the click handler.
            try
            {
                this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "SquareOff Clicked");
                DialogResult messageResult = MessageBox.Show("Are you sure to SquareOff All ??",
                                "Confirm SquareOff!!",
                                MessageBoxButtons.YesNo);
                if (messageResult == DialogResult.Yes)
                {
                    this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "GO Ahead");
                    squareOffAllPosition();
                }
                else
                {                   
                    this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "Aborted");
                }
            }
            catch(Exception exp)
            {
                this.ApplicationLogger.WriteLine (LogType.EXCEPTION, string.Format ("Exception Occured in _squareOffAllButton_Click. Reason : {0}", exp.Message));
            }
        }

        public override ToolStripItem[] StrategyToolbarItems
        {            
            get {              
              // A new array is built on every get, and the list order sets the left-to-right order
              // of the items on the toolbar.
              return new List<ToolStripItem>
              {
                  _StrategyStartTime,
                  _CandleEndTime,
                  _LoadInstances,
                  _StartStrategy,
                  _squareOffAllButton,
                  _StopStrategy,
                  _StrategyEndTime
              }.ToArray ();
            
            }            
        }

        /// <summary>
        /// Used by the SquareOffAll button and by the "EndTime" stage. It executes the SQAURE_OFF
        /// action command on each instance whose mode is RUN.
        /// </summary>
        private void squareOffAllPosition()
        {
            this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, "SQareOff All ");
            StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances ();
            foreach (StrategyInstanceInfo strategyInstanceInfoIterator in strategyInstanceInfoArray)
            {                                    
                
                // Instances not in RUN mode are skipped, so an instance that is loaded but stopped
                // gets no command.
                if(StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo (strategyInstanceInfoIterator.StrategyInstanceID).StrategyMode.Equals (StrategyMode.RUN))
                {

                    ActionCommandInfo[] commandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo (strategyInstanceInfoIterator.StrategyInstanceID).ActionCommandInfoArray;
                    foreach (ActionCommandInfo commandInfoIterator in commandInfoArray)
                    {
                        if (commandInfoIterator.StaticID.Equals (ActionCommandGUID.SQAURE_OFF))
                        {
                            StrategyInstanceCollection.ExecuteActionCommand (strategyInstanceInfoIterator.StrategyInstanceID, commandInfoIterator);
                            // Stops at the first matching command, so each instance gets at most
                            // one square-off. An instance without that command gets nothing.
                            break;
                        }
                    }
                }
            }
        }

        private void callBackHandler(object obj)
        {
            // Runs on a thread-pool thread, not the UI thread. A state that is not a string, or an
            // unknown string, does nothing.
            if(obj is string)
            {
                if(((string)obj).Equals("StartTime",StringComparison.CurrentCultureIgnoreCase))
                {
                    
                    // Set before the instances start, so the monitor thread launched below sees
                    // the flag already true.
                    _marketOpen = true;
                    string res = string.Empty;
                    StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();
                    foreach(StrategyInstanceInfo strategyInstanceInfoIterator in strategyInstanceInfoArray)
                    {                        
                        // Starts only instances not already in RUN mode, so instances started by
                        // hand are left alone. The out result is not checked.
                        if(!StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo (strategyInstanceInfoIterator.StrategyInstanceID).StrategyMode.Equals (StrategyMode.RUN))
                        {
                            ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Starting..."+strategyInstanceInfoIterator.InstanceName);
                            StrategyInstanceCollection.StartStrategyInstance(strategyInstanceInfoIterator.StrategyInstanceID,out res);
                        }
                    }

                    // Reuses _cb, so the same handler receives "EndTime". The start timer that
                    // just fired is not referenced again.
                    _cTimer = new Timer(_cb,"EndTime",Timeout.Infinite,Timeout.Infinite);

                    DateTime endTime;
                    // With an unparsable end time, only a log line is written. Instances keep
                    // running, and neither an end timer nor the monitor thread is created.
                    if(!DateTime.TryParseExact(_StrategyEndTime.Text,"HH:mm:ss",null,DateTimeStyles.None,out endTime))
                    {
                        ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Strategy End time not in HH:mm:ss format: "+_StrategyEndTime.Text);
                        return;
                    }
                    // For example, "15:25:00" read at 09:15:00 gives 22200000 ms until the end
                    // stage.
                    var StratTime = (int)((endTime-DateTime.Now).TotalMilliseconds);
                    if(StratTime<0)
                    {
                        ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Strategy End immediate in time "+StratTime);
                        // When the end time has already passed, the end stage runs after 1 ms, and
                        // the monitor thread in the other branch is not started.
                        _cTimer.Change(1,-1);
                    }
                    else
                    {
                        ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Strategy End after "+StratTime);
                        _cTimer.Change(StratTime,-1);
                        // new Thread creates a foreground thread, so it keeps running until
                        // eodProcess clears _marketOpen and the current sleep ends.
                        new Thread(symbolWisePositionNlossMonitor).Start();
                    }
                }
                else if(((string)obj).Equals("EndTime",StringComparison.CurrentCultureIgnoreCase))
                {                    
                    // Squares off before stopping, because squareOffAllPosition only reaches
                    // instances still in RUN mode, and eodProcess then stops them.
                    squareOffAllPosition();
                    eodProcess();
                    _cTimer = new Timer(_cb,"StopAll",Timeout.Infinite,Timeout.Infinite);
                    // Schedules the final "StopAll" stage once, 5000 ms after squaring off and
                    // stopping.
                    _cTimer.Change(5000,-1);
                }
                else if(((string)obj).Equals("StopAll",StringComparison.CurrentCultureIgnoreCase))
                {
                             // Sends the command with the fixed StaticID below to each instance
                             // still in RUN mode, at most once per instance, because of the break.
                             string message = string.Empty;
                    StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();
                    foreach(StrategyInstanceInfo strategyInstanceInfoIterator in strategyInstanceInfoArray)
                    {                        

                        if(StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo (strategyInstanceInfoIterator.StrategyInstanceID).StrategyMode.Equals (StrategyMode.RUN))
                        {
                            ActionCommandInfo[] commandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo (strategyInstanceInfoIterator.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo commandInfoIterator in commandInfoArray)
                            {
                                // A new Guid is built from the literal for every command compared.
                                // Matching is by value, as with the IDs in ActionCommandGUID.
                                if (commandInfoIterator.StaticID.Equals (new Guid("{E4873829-E360-4F2C-B691-4CF1D002049E}")))
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand (strategyInstanceInfoIterator.StrategyInstanceID, commandInfoIterator);
                                    break;
                                }
                            }
                        }
                        
                    }
                }
            }
        }

        private void symbolWisePositionNlossMonitor()
        {
            try{
            
            // _marketOpen is checked only between passes, so after eodProcess the loop can still
            // run for up to 15 seconds.
            while(_marketOpen)
            {
                StrategyInstanceInfo[] strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();
                // Both totals are reset at the start of each pass, so each log line shows the
                // state at that pass and is not a running sum over time.
                int GlobalCounter=0;
                double globalPL=0;
                 foreach(StrategyInstanceInfo strategyInstanceInfoIterator in strategyInstanceInfoArray)
                {
                    int NetPosition=0;
                    double LongPosition=0;
                    double BuyValue=0;
                    double ShortPosition=0;
                    double SellValue=0;
                    double LivePrice=0;
                    
                    // Statistics are read only for the instance's first instrument key. With no
                    // statistics, every value stays 0, and the instance adds 0 to globalPL.
                    if(OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceInfoIterator.StrategyInstanceID,strategyInstanceInfoIterator.IVObjectToInstrumentIDMap[0].Key)!=null)
                    {
                        NetPosition = ((IStatisticsDetails)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceInfoIterator.StrategyInstanceID,strategyInstanceInfoIterator.IVObjectToInstrumentIDMap[0].Key)).NetPosition;
                        LongPosition = ((IStatisticsDetails)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceInfoIterator.StrategyInstanceID,strategyInstanceInfoIterator.IVObjectToInstrumentIDMap[0].Key)).LongPosition;
                        BuyValue = ((IStatisticsDetails)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceInfoIterator.StrategyInstanceID,strategyInstanceInfoIterator.IVObjectToInstrumentIDMap[0].Key)).BuyValue;
                        ShortPosition = ((IStatisticsDetails)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceInfoIterator.StrategyInstanceID,strategyInstanceInfoIterator.IVObjectToInstrumentIDMap[0].Key)).ShortPosition;
                        SellValue = ((IStatisticsDetails)OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceInfoIterator.StrategyInstanceID,strategyInstanceInfoIterator.IVObjectToInstrumentIDMap[0].Key)).SellValue;

                        // Takes the published parameter named "LTP", matched case-insensitively,
                        // as the live price. First throws when there is none, and the catch below
                        // then ends the whole loop.
                        LivePrice = (double)StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfoIterator.StrategyInstanceID).StrategyPublishParameters.First(iterator=>iterator.Name.Equals("LTP",StringComparison.CurrentCultureIgnoreCase)).Value;
                    }

                    // An open position is valued at the live price, plus SellValue-BuyValue. For
                    // example, long 10 at LTP 105 with BuyValue 1000 adds 50. A closed position adds
                    // only the realized SellValue-BuyValue. An open position with LTP 0 adds nothing.
                    if(NetPosition!=0)
                    {
                        // Counts instances with an open position, including those skipped for lack
                        // of a live price.
                        GlobalCounter+=1;
                        if(LivePrice!=0)
                        {
                            if(NetPosition>0)
                                globalPL+= (NetPosition*LivePrice + SellValue - BuyValue);
                            else
                                globalPL+= (SellValue - BuyValue - (Math.Abs(NetPosition)*LivePrice));
                        }
                        
                    }
                    else
                        globalPL+= SellValue-BuyValue;

                    // Logs the running total after each instance, so the last instance line
                    // matches the summary written after the loop.
                    this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, strategyInstanceInfoIterator.InstanceName+" buyValue:"+BuyValue+"    sellValue:"+SellValue+"   -->"+globalPL);
                }
                                // The summary is written as count_total. For example, "2_150"
                                // means two open positions and 150 combined.
                                this.ApplicationLogger.WriteLine (LogType.INFORMATIVE, GlobalCounter+"_"+globalPL);
                // Sleeps 15 seconds between passes on this thread, not on a timer.
                Thread.Sleep(15000);
            }
            }
            catch(Exception exp)
            {                
                // Any exception ends the monitor loop for the rest of the day. Only the stack
                // trace is logged, not the message.
                this.ApplicationLogger.WriteLine (LogType.INFORMATIVE,"Exp:"+exp.StackTrace);
            }
        }
    }
}
