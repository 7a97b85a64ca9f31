/*
 * Adds Buy and Sell commands (F1 and F2) to the touchline context menu, each opening a modal OTCUI
 * dialog for the selected instrument, and adds one SquareOffAll toolbar button.
 * createAndRunInstance builds a strategy instance from a token array: it names the instance from
 * the instrument, the first token and the clock, skips an existing name, and copies later tokens
 * onto the strategy's parameters through generatePerameterArray. It then looks the new instance up
 * by name to start it. Initialize must run before the host reads StrategyToolbarItems, because the
 * button is created there. The square-off handler shares _callBackID and unregisters that callback
 * first when it is nonzero.
 */
using DropBoxCallExecutorPlugin;
using OtcStrategy.Forms;
using QX.Base.Common;
using QX.Base.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace StandardStrategyPlugin
{
    /// <summary>
    /// The StrategyPlugin attribute ties this class to the fixed GUID string given here.
    /// </summary>
    [StrategyPlugin("{A03C1C78-C89A-4FCD-89BF-E6F6FD5A9643}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        #region Member Variables
        /// <summary>
        /// Stays null until Initialize calls createToolStripItems; StrategyToolbarItems puts this
        /// field into the array as it stands at that moment.
        /// </summary>
        private ToolStripButton _squareOffAllButton = null;
        /// <summary>
        /// Holds the most recent dialog opened from the touchline; each Buy or Sell command
        /// replaces it with a new form.
        /// </summary>
        OTCUI otcUI = null;
        private List<string> _symbolInput = new List<string>();
        /// <summary>
        /// Compared with each ActionCommandInfo.StaticID during square-off to pick out the
        /// square-off action of an instance.
        /// </summary>
        public static Guid _SQAURE_OFF = new Guid("{444B7FE1-4EBD-4FE7-852F-52D2BD6CDB68}");
        /// <summary>
        /// A value of 0 means no one-time callback is registered, so both handlers skip
        /// UnRegisterOneTimeCallback; any nonzero value is unregistered before the handler goes on.
        /// </summary>
        private long _callBackID = 0;

        /// <summary>
        /// These bidding settings are static, so every CustomizationProvider in the process shares
        /// one value of each.
        /// </summary>
        public static int _biddingTick { get; set; }
        public static int _timeOut { get; set; }
        public static int _Biddingattempt { get; set; }
        public static string _dropBoxFile = null;
        #endregion

        #region Initialize
        /// <summary>
        /// Building the toolbar button here, rather than in the StrategyToolbarItems getter, keeps
        /// one button and one Click subscription for the life of the provider.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();
        }
        #endregion

        #region RealTimeContext
        //#################################################################################################
        //Touchline Context Menu
        //#################################################################################################
        public override string[] TouchlineContextCommands
        {
            get
            {
                // A new array is built on every read, Buy first and then Sell; the same two
                // strings are matched in GetKeysForTouchlineContextCommand and
                // ExecuteTouchlineContextCommand.
                List<string> contextCommands = new List<string>();

                contextCommands.Add("BuyCommand");
                contextCommands.Add("SellCommand");

                return contextCommands.ToArray();
            }
        }

        const int TOKEN_INDEX_SYMBOL = 0;
        const int TOKEN_INDEX_EXPIRY = 1;
        const int TOKEN_INDEX_OPTIONTYPE = 2;
        const int TOKEN_INDEX_STRIKEPRICE = 3;
        const int TOKEN_INDEX_LOT = 5;
        public override Keys GetKeysForTouchlineContextCommand(string contextCommand)
        {
            // "BuyCommand" maps to F1 and "SellCommand" to F2; any other name, including null,
            // gets Keys.None.
            if (contextCommand == "BuyCommand")
                return Keys.F1;
            else
                return contextCommand == "SellCommand" ? Keys.F2 : Keys.None;
        }

        /// <summary>
        /// Returns true once the dialog has closed, because ShowDialog blocks until then; a command
        /// name it does not know returns false.
        /// </summary>
        public override bool ExecuteTouchlineContextCommand(string contextCommandName, QX.Base.Common.InstrumentInfo.Instrument selectedInstrumentOnTouchline)
        {
            if (contextCommandName == "BuyCommand")
            {
                // The dialog receives the repository's instrument, looked up by the touchline
                // instrument's InstrumentID, not the touchline object itself.
                otcUI = new OTCUI(this, OrderSide.Buy, ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(selectedInstrumentOnTouchline.InstrumentID));
                otcUI.StartPosition = FormStartPosition.CenterScreen;
                otcUI.ShowDialog();
                return true;
            }
            else if (contextCommandName == "SellCommand")
            {
                otcUI = new OTCUI(this, OrderSide.Sell, ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(selectedInstrumentOnTouchline.InstrumentID));
                otcUI.StartPosition = FormStartPosition.CenterScreen;
                otcUI.ShowDialog();
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region CreateandRunInstance
        //#################################################################################################
        //createAndRuninstance
        //#################################################################################################

        public bool createAndRunInstance(QX.Base.Common.InstrumentInfo.Instrument instrument, string[] parameterToken)
        {
            // With a null instrument nothing is created or started, yet the method still falls
            // through to return true.
            if (instrument != null)
            {


                // For DisplayName "ABC", token "P1" and 9:05:07 the name is "OTC_ABC_P1_9:5:7",
                // with no zero padding. A second call in the same second with the same instrument
                // and token gives the same name and is skipped by the check below.
                string strategyInstanceName = "OTC_" + instrument.DisplayName + "_" + parameterToken[0] + "_" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;

                bool isStrategyExist = false;

                // Names are compared with the current culture and case ignored, so
                // "otc_abc_p1_9:5:7" also counts as existing.
                StrategyInstanceInfo[] strategyInstances = this.StrategyInstanceCollection.GetStrategyInstances();

                foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstances)
                {
                    if (strategyInstanceInfo.InstanceName.Equals(strategyInstanceName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        isStrategyExist = true;
                        break;
                    }
                }

                if (!isStrategyExist)
                {
                    // The instance gets exactly one IV object: a clone of the strategy's first
                    // IVObject paired with the chosen instrument's ID.
                    KeyValuePair<IVObject, long>[] ivObject = new KeyValuePair<IVObject, long>[1];

                    ivObject[0] = new KeyValuePair<IVObject, long>(this.StrategyInfo.IVObjects[0].Clone(), instrument.InstrumentID);

                    // parameterToken needs at least ten entries, because generatePerameterArray
                    // reads indices 1 to 9; a shorter array throws IndexOutOfRangeException before
                    // anything is created.
                    StrategyParameterInfo[] strategyParameterInfo = generatePerameterArray(parameterToken);

                    string errorMessage = "";

                    // Token 0 is passed as the third argument and also forms part of the instance
                    // name; on failure the host's text arrives through errorMessage.
                    bool isCreated = this.StrategyInstanceCollection.CreateStrategyInstance(strategyInstanceName, this.StrategyInfo.ConstantID, parameterToken[0], ivObject, strategyParameterInfo, ref errorMessage);

                    if (!isCreated)
                    {
                        ApplicationLogger.WriteLine(LogType.Alert, strategyInstanceName + " not created:" + errorMessage);
                    }
                    else
                    {
                        // CreateStrategyInstance only reports success, so the new instance's ID is
                        // found by rereading the collection and matching the generated name.
                        foreach (StrategyInstanceInfo strategyInstanceInfo in this.StrategyInstanceCollection.GetStrategyInstances())
                        {
                            if (strategyInstanceInfo.InstanceName.Equals(strategyInstanceName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The error text from starting an instance is written into
                                // errorMessage and logged, but a failed start does not
                                // change the return value.
                                if (!this.StrategyInstanceCollection.StartStrategyInstance(strategyInstanceInfo.StrategyInstanceID, ref errorMessage))
                                {
                                    ApplicationLogger.WriteLine(LogType.Alert, strategyInstanceName + " not started:" + errorMessage);
                                }
                            }
                        }
                    }
                }
            }

            // Reached on every path, so callers cannot use the result to tell creation or start
            // failures apart from success.
            return true;
        }
        /// <summary>
        /// Each request builds a new ChangeParameter form around this provider, the chosen instance
        /// and the instance collection.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            return new ChangeParameter(this, strategyInstanceInfo, this.StrategyInstanceCollection);
        }
        #endregion

        #region ToolBar
        //#################################################################################################
        // createToolStrip
        //#################################################################################################

        private void createToolStripItems()
        {

            // The null check makes a repeated Initialize harmless: no second button is made and
            // the handler is not attached twice.
            if (_squareOffAllButton == null)
            {

                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.White;
                // Clicking the button runs the confirm-and-square-off flow in
                // _squareOffAllButton_Click.
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }
        }
        //#################################################################################################
        // _Disconnect_Click
        //#################################################################################################
        private void _Disconnect_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.Alert, "Disconnect Clicked");
            DialogResult dr = MessageBox.Show("Are you sure to Disconnect DropBox Reading ??", "Confirm Disconnect!!",
                                               MessageBoxButtons.YesNo);
            {
                if (dr == DialogResult.Yes)
                {

                    if (_callBackID != 0)
                        OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_callBackID);
                    ApplicationLogger.WriteLine(LogType.Alert, "DropBx Disconnected");

                }
            }

        }
        //#################################################################################################
        // aflPositonView_Click
        //#################################################################################################
        private void aflPositonView_Click(object sender, EventArgs e)
        {
            List<string> tradeSymbols = new List<string>();
            tradeSymbols.Add("ALL");

            StrategyInstanceInfo[] strategyInstancesInfo = this.StrategyInstanceCollection.GetStrategyInstances();
            foreach (StrategyInstanceInfo instanceInfo in strategyInstancesInfo)
            {
                if (!tradeSymbols.Contains(instanceInfo.InstanceName.Split('$')[1]))
                {
                    tradeSymbols.Add(instanceInfo.InstanceName.Split('$')[1]);
                }
            }
        }


        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // The host gets a one-item array holding the square-off button, which is null if
                // Initialize has not yet run.
                List<ToolStripItem> toolBars = new List<ToolStripItem>();
                toolBars.Add(_squareOffAllButton);
                return toolBars.ToArray();
            }
        }

        //#################################################################################################
        // _squareOffAllButton_Click
        //#################################################################################################
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            // An instance whose square-off throws is logged and named in one message after the
            // loop; the others are still squared off.
            try
            {
                ApplicationLogger.WriteLine(LogType.Alert, "SquareOff Clicked");
                // Nothing is changed unless the user answers Yes; any other answer only logs
                // "Aborted".
                DialogResult dr = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!",
                   MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Alert, "SQareOff All ");
                    // The registered one-time callback is cancelled before any instance is squared
                    // off.
                    if (_callBackID != 0)
                        OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_callBackID);
                    // The instance list is read once, so instances created while the loop runs are
                    // not squared off.
                    StrategyInstanceInfo[] strategyInstancesInfo = this.StrategyInstanceCollection.GetStrategyInstances();

                    string failedInstances = "";
                    foreach (StrategyInstanceInfo iterator in strategyInstancesInfo)
                    {
                        try
                        {
                        // Only instances in Passive mode are squared off; instances in any other
                        // mode are passed over without a log line.
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(iterator.StrategyInstanceID).StrategyMode == StrategyMode.Passive)
                        {
                            ActionCommandInfo[] actionInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(iterator.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo item in actionInfo)
                            {
                                // Only the first action whose StaticID equals _SQAURE_OFF is run
                                // for each instance; an instance with no such action is passed
                                // over silently.
                                if (item.StaticID == _SQAURE_OFF)
                                {
                                    this.StrategyInstanceCollection.ExecuteActionCommand(iterator.StrategyInstanceID, item);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instanceEx)
                        {
                            // With failures in instances A and B the message reads "SquareOff
                            // failed for A , B , ", trailing separator included.
                            failedInstances += iterator.InstanceName + " , ";
                            ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", iterator.InstanceName, instanceEx.Message));
                        }
                    }
                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff failed for " + failedInstances, "ERROR");
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Alert, "Aborted");
                }
            }
            catch (Exception err)
            {
                // The outer catch covers failures outside the per-instance loop, such as reading
                // the instance list; those are only logged, and no message box is shown.
                ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", err.Message));

            }
        }
        #endregion

        /// <summary>
        /// Writes the tokens onto the objects found in StrategyInfo.StrategyParameters and returns
        /// that same array. Mapping: token 1 ProductType, 2 EntrySide, 3 Lot, 4 Slice_Lot, 5
        /// biddingTick, 6 timeout, 7 attempt, 8 LowerLevel, 9 UpperLevel. If a name is missing,
        /// Find returns null and the assignment throws NullReferenceException.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray(string[] symbolFileToken)
        {
            StrategyParameterInfo orderRoute = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled");
            // Order routing and profiling are set to true on every call, whatever the tokens hold.
            orderRoute.Value = true;
            StrategyParameterInfo activateProfile = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling");
            activateProfile.Value = true;
            // The count starts at 1 because token 0 is read by createAndRunInstance for the
            // instance name and creation call, not here.
            int tokenCount = 0;
            tokenCount++;

            StrategyParameterInfo productType = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProductType");
            // Token values are assigned as raw strings; nothing here parses or range-checks them.
            productType.Value = symbolFileToken[tokenCount];

            tokenCount++;

            StrategyParameterInfo entrySide = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntrySide");
            entrySide.Value = symbolFileToken[tokenCount];

            tokenCount++;

            StrategyParameterInfo lotSize = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot");
            lotSize.Value = symbolFileToken[tokenCount];

            tokenCount++;

            StrategyParameterInfo SliceSize = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Slice_Lot");
            SliceSize.Value = symbolFileToken[tokenCount];

            tokenCount++;

            StrategyParameterInfo biddingTickParam = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "biddingTick");
            biddingTickParam.Value = symbolFileToken[tokenCount];
            tokenCount++;

            StrategyParameterInfo biddingTimeoutParam = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "timeout");
            biddingTimeoutParam.Value = symbolFileToken[tokenCount];
            tokenCount++;

            StrategyParameterInfo biddingAttemptParam = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "attempt");
            biddingAttemptParam.Value = symbolFileToken[tokenCount];
            tokenCount++;

            StrategyParameterInfo LowerLevel = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "LowerLevel");
            LowerLevel.Value = symbolFileToken[tokenCount];
            tokenCount++;

            StrategyParameterInfo UpperLevel = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "UpperLevel");
            UpperLevel.Value = symbolFileToken[tokenCount];

            // The strategy's own array is returned, so values written here are still set on those
            // objects the next time this method runs.
            return this.StrategyInfo.StrategyParameters;
        }
        //#################################################################################################
        // GetStrategyCreationDialog
        //#################################################################################################
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // The creation dialog is built for the Sell side with no instrument and is handed back
            // unopened, centred on the screen.
            OTCUI throttlePlusStrategyInstanceCreator = new OTCUI(this, OrderSide.Sell, null);
            throttlePlusStrategyInstanceCreator.StartPosition = FormStartPosition.CenterScreen;
            return throttlePlusStrategyInstanceCreator;
        }
        private void _changePeraButton_Click(object sender, EventArgs e)
        {
            try
            {

                StrategyInstanceInfo[] strategyinstanceinfo = StrategyInstanceCollection.GetStrategyInstances();
                string errorMessage = null;
                foreach (StrategyInstanceInfo iterator in strategyinstanceinfo)
                {
                    StrategyParameterInfo biddingTickParam = iterator.StrategyParameters.ToList().Find(biddingTick => biddingTick.Name == "biddingTick");
                    biddingTickParam.Value = _biddingTick;
                    StrategyParameterInfo biddingTimeoutParam = iterator.StrategyParameters.ToList().Find(biddingTick => biddingTick.Name == "timeout");
                    biddingTimeoutParam.Value = _timeOut;
                    StrategyParameterInfo BiddingAttemptParam = iterator.StrategyParameters.ToList().Find(biddingTick => biddingTick.Name == "BiddingAttempt");
                    BiddingAttemptParam.Value = _Biddingattempt;

                    bool IsChanged = this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(iterator.StrategyInstanceID, iterator.StrategyParameters, ref errorMessage);
                    if (IsChanged)
                    {
                        ApplicationLogger.WriteLine(LogType.Alert, " BiddingTick Changed To:" + _biddingTick);
                        ApplicationLogger.WriteLine(LogType.Alert, " TimeOut Changed To:" + _timeOut);
                        ApplicationLogger.WriteLine(LogType.Alert, " BiddingAttempt Changed To:" + _Biddingattempt);
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.Alert, " Change error");
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
