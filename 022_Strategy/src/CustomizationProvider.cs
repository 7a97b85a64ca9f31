/*
 * Builds a strategy plugin's toolbar and handles its two buttons. Initialize creates the text
 * boxes and buttons once, and the StrategyToolbarItems getter hands the same objects to the host.
 * The LoadInstances button checks the time and number fields, then opens a JobbingForm modally,
 * passing it the strategy info and the instance collection. The SquareOffAll button asks for
 * confirmation, then runs one matching action command on each strategy instance that is in Run
 * mode.
 */
using QX.Base.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

#region Strategy Information
[assembly: StrategyPluginAttribute("{BE10F836-D6EB-445F-A65C-9BD98FAB7CAB}", "ZenbevioHLV32",
    StrategyAuthor = "Alex Example",
    StrategyDescription = "Multiple Entry with 30:20 rule in multigreek value",
    StrategyPluginDependency = "{E8209D17-EC1B-4F10-9D5B-DEBD5CD0E42D}")
]

#endregion

namespace Strategy
{
    [StrategyPlugin("{BE10F836-D6EB-445F-A65C-9BD98FAB7CAB}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {        
        #region Member Variable
        /// <summary>
        /// Public field that nothing in this class assigns or reads.
        /// </summary>
        public StrategyInstanceInfo _strategyInstanceInfo = null;      
        /// <summary>
        /// Holds the most recently opened dialog and is replaced by a new JobbingForm on every
        /// LoadInstances click.
        /// </summary>
        private JobbingForm _instanceFormObj = null;
        Thread _PositionNlossCheckingThread;        
        private bool _marketOpen = false;
        /// <summary>
        /// These toolbar inputs are read only as text, when LoadInstances is clicked, and their
        /// values are checked there but not stored in other fields.
        /// </summary>
        public ToolStripTextBox _CandleStartTime = null;
        public ToolStripTextBox _CandleEndTime = null;
        public ToolStripTextBox _StrategyEndTime = null;
        public ToolStripTextBox _StrategyMaxLoss = null;
        public ToolStripTextBox _StrategyMaxProfit = null;
        public ToolStripButton _LoadInstances = null;
        public ToolStripTextBox _entrySliceTimeInterval = null;
        public ToolStripButton _squareOffAllButton = null;

        #endregion
        /// <summary>
        /// Static, so one value is shared by every CustomizationProvider in the process, and
        /// nothing in this class changes it.
        /// </summary>
        public static int _instanceNum = 1;
        
        /// <summary>
        /// Fixed GUIDs for action commands; squareOffAllPosition matches on its own GUID literal
        /// and does not use these fields.
        /// </summary>
        public static class ActionCommandGUID
        {
            /// <summary>
            /// Action command to be used to place entry.
            /// </summary>
            public static Guid PLACE_ENTRY_ORDER = new Guid("A9CEAA92-2CB6-4367-8E3C-AA533F552301");

            /// <summary>
            /// Action command to be used to change strategy instance parameter on the fly.
            /// </summary>
            public static Guid CHANGE_PARAMETERS = new Guid("53C917ED-3848-406D-9AC7-C3182117EFE3");

            /// <summary>
            /// Action command to be used to cut off strategy.
            /// </summary>
            public static Guid CUT_OFF = new Guid("7D7F9EBA-2918-46F1-AF5E-67EEA27FA74E");
            public static Guid SQAURE_OFF = new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD");

        }
        #region Initializations       
        /// <summary>
        /// Must run before the host reads StrategyToolbarItems, because that getter returns the
        /// fields as they are and would contain nulls otherwise.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();
        }

        /// <summary>
        /// Each control is created only while its field is null, so a repeated call keeps the
        /// existing controls and any text the user typed, and it does not attach a second Click
        /// handler to either button.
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
                _LoadInstances.Click += new System.EventHandler(this._LoadInstances_Click);

            }
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.Yellow;
                _squareOffAllButton.Click += new System.EventHandler(this._squareOffAllButton_Click);
            }
            if (_CandleStartTime == null)
            {
                _CandleStartTime = new ToolStripTextBox();
                _CandleStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _CandleStartTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _CandleStartTime.Name = "Candle StartTime";
                // Default time texts use the same HH:mm:ss form that _LoadInstances_Click parses
                // with ParseExact.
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
                _StrategyEndTime.Text = "15:25:00";
                _StrategyEndTime.ToolTipText = "EndTime";
            }
            if (_StrategyMaxProfit == null)
            {
                _StrategyMaxProfit = new ToolStripTextBox();
                _StrategyMaxProfit.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyMaxProfit.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyMaxProfit.Name = "MaxProfit";
                // MaxProfit and MaxLoss defaults must parse as int when LoadInstances is clicked.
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

            if (_entrySliceTimeInterval == null)
            {             
                _entrySliceTimeInterval = new ToolStripTextBox();
                _entrySliceTimeInterval.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _entrySliceTimeInterval.ImageTransparentColor = System.Drawing.Color.Magenta;
                _entrySliceTimeInterval.Name = "EntrySliceTimeInterval";
                _entrySliceTimeInterval.Text = "10";
                // The tooltip gives the unit as seconds; the value must parse as int.
                _entrySliceTimeInterval.ToolTipText = "EntrySliceTimeInterval(In Secound)";                               
            }           
        }
        #endregion


        #region User Event Methods
        /// <summary>
        /// Checks run in this order: the time fields, then the slice interval, max loss and max
        /// profit as integers. The first failure shows a message box and returns without opening
        /// the form.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            this.ApplicationLogger.WriteLine(LogType.INFORMATION, "_LoadInstances_ Clicked");
            try
            {
                // ParseExact with a null provider uses the current culture and needs two-digit
                // 24-hour fields, so "9:15:00" throws FormatException while "09:15:00" is
                // accepted; the date part is today's date.
                DateTime candleStartTime = DateTime.ParseExact(_CandleStartTime.Text, "HH:mm:ss", null);
                DateTime candleEndTime = DateTime.ParseExact(_CandleEndTime.Text, "HH:mm:ss", null);
                DateTime orderEntryEndTime = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
                DateTime strategyStartTime = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
                DateTime candleTimeUpTo = DateTime.ParseExact(_CandleEndTime.Text, "HH:mm:ss", null);
                // All texts are parsed on the same day, so this is a time-of-day difference
                // truncated to whole seconds. For example, 15:25:00 minus 09:16:00 gives 22140,
                // which passes; equal times give 0 and are rejected.
                int DifferenceTime = (int)(strategyStartTime.Subtract(candleTimeUpTo).TotalSeconds);
                if (DifferenceTime <= 0)
                {
                    MessageBox.Show("End Time Should be greater than Candle EndTime", "ERROR");
                    return;
                }                              
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            int sliceTime = 0;
            // Only whether each text parses is checked. The parsed numbers are not kept or
            // range-checked, so "0" or "-5" passes and "10.5" fails.
            if (!int.TryParse(_entrySliceTimeInterval.Text, out sliceTime))
            {
                MessageBox.Show("Provide Proper Time interval", "ERROR");
                return;
            }
            if (!int.TryParse(_StrategyMaxLoss.Text, out sliceTime))
            {
                MessageBox.Show("Provide Proper MaxLoss", "ERROR");
                return;
            }
            if (!int.TryParse(_StrategyMaxProfit.Text, out sliceTime))
            {
                MessageBox.Show("Provide Proper MaxProfit", "ERROR");
                return;
            }
            // A fresh form is built on each click and receives this provider twice, through the
            // constructor and through Init; ShowDialog blocks the handler until the form closes.
            _instanceFormObj = new JobbingForm(this);
            _instanceFormObj.Init(this.StrategyInfo, this.StrategyInstanceCollection, this);
            _instanceFormObj.ShowDialog();

        }

        /// <summary>
        /// Wraps the confirmation and the square-off loop so that any exception is logged with its
        /// message and stops at this handler.
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ApplicationLogger.WriteLine(LogType.INFORMATION, "SquareOff Clicked");
                // Choosing No logs "Aborted" and does nothing else.
                DialogResult dialogResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    this.ApplicationLogger.WriteLine(LogType.INFORMATION, "GO Ahead");
                    squareOffAllPosition();
                }
                else
                {
                    this.ApplicationLogger.WriteLine(LogType.INFORMATION, "Aborted");
                }

               
            }
            catch (Exception ex)
            {
                this.ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));

            }
        }
        #endregion
        #region private Methods

        /// <summary>
        /// Works over the array returned once by GetStrategyInstances. Instances not in
        /// StrategyMode.Run are skipped, and for each running instance only the first action
        /// command whose StaticID matches is executed. An instance with no match gets no command
        /// and produces no log entry.
        /// </summary>
        private void squareOffAllPosition()
        {
            this.ApplicationLogger.WriteLine(LogType.INFORMATION, "SQareOff All ");
            StrategyInstanceInfo[] strategyInstances = StrategyInstanceCollection.GetStrategyInstances();

            foreach (StrategyInstanceInfo aStrategyInstanceInfo in strategyInstances)
            {
                // Runtime property info is fetched here for the mode check and fetched again below
                // for the command array.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(aStrategyInstanceInfo.StrategyInstanceID).StrategyMode == StrategyMode.Run)
                {
                    ActionCommandInfo[] ActioniCommandArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(
                        aStrategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;

                    foreach (ActionCommandInfo anActionCommandInfo in ActioniCommandArray)
                    {
                        // Guid equality compares values, so building a new Guid from the literal
                        // on each pass matches any command that carries that ID.
                        if (anActionCommandInfo.StaticID == new Guid("{E4873829-E360-4F2C-B691-4CF1D002049E}"))
                        {
                            StrategyInstanceCollection.ExecuteActionCommand(aStrategyInstanceInfo.StrategyInstanceID, anActionCommandInfo);
                            // Stops after one execution, so a second command with the same
                            // StaticID on the same instance is not run.
                            break;
                        }
                    }
                }

            }

        }
        #endregion
        #region Event Subscription/Publish
        /// <summary>
        /// The list order sets the toolbar order: candle start, candle end, slice interval,
        /// LoadInstances, SquareOffAll, max profit, max loss, end time. Each read builds a new
        /// array holding the same control objects.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                return new List<ToolStripItem>
                    {
                        _CandleStartTime,
                        _CandleEndTime,
                        _entrySliceTimeInterval,
                      _LoadInstances,
                     _squareOffAllButton,
                     _StrategyMaxProfit,
                     _StrategyMaxLoss,
                        _StrategyEndTime
                    }.ToArray();
            }
        }


        #endregion

       
    }
}
