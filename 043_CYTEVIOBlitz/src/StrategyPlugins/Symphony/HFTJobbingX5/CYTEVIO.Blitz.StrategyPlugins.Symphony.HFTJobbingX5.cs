/*
 * Connects the jobbing strategy to the host trading client. It supplies the creation and
 * parameter-change dialogs, three toolbar buttons, and the extra grid columns shown for each
 * running strategy instance. Initialize must run first: it prepares the script file parser, builds
 * the toolbar buttons and creates the background worker that the upload button starts. Bulk upload
 * reads rows from the parser on the worker thread, matches each row to an instrument in the client
 * repository, and sends it into CreateStrategyInstanceInternal, the same path the interface
 * creation method takes. The other two buttons walk every instance in the shared strategy instance
 * collection to fire the square-off command or switch order routing on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Base.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX5;
using CYTEVIO.Common.Lib;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using SquareOffStopCommand = CYTEVIO.Blitz.Strategy.HFTScalpingX2.SquareOffStopCommand;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5
{
    /// <summary>
    /// The host finds this provider through the attribute's GUID. The class is also passed as the
    /// handler to the creation form, the parameter form and the script parser, so it exposes
    /// instance creation and the config directory through ICustomizationHandler.
    /// </summary>
    [StrategyPlugin(guid: "{3E3D1D0B-B490-4FD0-9725-274A53A6C9CF}")]
    public class CustomizationProvider : StrategyCustomizationProvider, ICustomizationHandler
    {
        #region Private Data Member

        /// <summary>
        /// Composite format for the market data subscription key. An instrument ID of 35001 yields
        /// "35001-PairTradingCustomizationProvider", so every instance on the same instrument
        /// subscribes under the same key.
        /// </summary>
        private const string InstrumentSubscriptionKeyName = "{0}-PairTradingCustomizationProvider";
        private const string ToolStripItem_UploadScripts = "Upload Scripts";

        /// <summary>
        /// Cached creation dialog. It is rebuilt only when missing or disposed, so until it is
        /// disposed the same form, with whatever state it holds, is handed out again.
        /// </summary>
        private StrategyCreationForm _strategyCreationForm = null;

        /// <summary>
        /// Cached parameter-change form. Unlike the creation form, it is reset with the chosen
        /// instance's runtime data on every request.
        /// </summary>
        private ChangeParameterForm _changeParameterUserControl = null;

        private StrategyLogsContainer _strategyLogsContainer = null;

        /// <summary>
        /// Toolbar items are built once in CreateToolStripItems and returned in a fixed order by
        /// StrategyToolbarItems. They stay null until Initialize has run.
        /// </summary>
        private ToolStripButton _tsbUploadScripts = null;
        private ToolStripButton _tsbSquareOffAllStop = null;
        private ToolStripButton _tsbEnableOrderRoutingAll = null;
        private ToolStripSeparator _tsSeperator1 = null;
        private ToolStripSeparator _tsSeperator2 = null;

        #endregion

        #region Strategy Creation / Parameter Change Scenario

        /// <summary>
        /// Returns the cached creation form, building and initialising a new one only when none
        /// exists or the old one is disposed. While a live form is cached, the strategyInfo passed
        /// to later calls is not applied to it, because only the constructor receives it.
        /// </summary>
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {

            if (_strategyCreationForm == null || (_strategyCreationForm != null && _strategyCreationForm.IsDisposed))
            {
                _strategyCreationForm = new StrategyCreationForm(strategyInfo, this);
                _strategyCreationForm.Init();
            }

            return _strategyCreationForm;
        }

        /// <summary>
        /// Builds and initialises the parameter form once, with this provider and the instance
        /// collection. On every call it then resets the form's UI with the given instance's runtime
        /// info before returning it, so one form serves whichever instance was picked.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (_changeParameterUserControl == null || (_changeParameterUserControl != null && _changeParameterUserControl.IsDisposed))
            {
                _changeParameterUserControl = new ChangeParameterForm();
                _changeParameterUserControl.Init(this, StrategyInstanceCollection);
            }
            _changeParameterUserControl.ResetUI(strategyInstanceRuntimePropertyInfo);
            return _changeParameterUserControl;
        }

        #endregion

        #region Strategy Initialize and Instrument Validation

        /// <summary>
        /// The order matters. The parser gets this provider and the logger before any upload can
        /// run. The toolbar items are created so StrategyToolbarItems stops returning nulls. The
        /// worker is created and wired last, so the upload button has something to start.
        /// </summary>
        public override void Initialize()
        {
            ScriptUploadFileParser.Instance.Init(this, this.ApplicationLogger);
            this.ApplicationLogger.WriteLine(LogType.Info, "Strategy Instance Count : " + this.StrategyInstanceCollection.GetStrategyInstanceCount());
            CreateToolStripItems();
            _backGroundWorker = new BackgroundWorker();
            _backGroundWorker.DoWork += _backGroundWorker_DoWork;
        }

        /// <summary>
        /// Runs UploadScripts off the UI thread when the upload button is clicked. Only DoWork is
        /// wired, so completion is not reported back; UploadScripts logs its own failures.
        /// </summary>
        BackgroundWorker _backGroundWorker = null;
        void _backGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            UploadScripts();
        }

        /// <summary>
        /// Accepts every instrument mapping, including an empty array: the result is always true
        /// and errorString is always empty.
        /// </summary>
        public override bool ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString)
        {
            //Ensure no other validation required in this context other than Available Trading Instruments List of Approved Exchanges by the Broker.

            errorString = string.Empty;
            return true;
        }

        #endregion

        #region Toolbar Items

        /// <summary>
        /// A new array is built on every read, in the order upload, separator, enable routing,
        /// separator, square-off. The entries are the fields filled by CreateToolStripItems, so a
        /// read before Initialize gives an array of five nulls.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                return new List<ToolStripItem>() { _tsbUploadScripts, _tsSeperator1 , _tsbEnableOrderRoutingAll, _tsSeperator2, _tsbSquareOffAllStop }.ToArray();
            }
        }

        /// <summary>
        /// Each item is built only while its field is still null, so calling this again neither
        /// duplicates buttons nor attaches their Click handlers twice.
        /// </summary>
        private void CreateToolStripItems()
        {
            if (_tsbUploadScripts == null)
            {
                _tsbUploadScripts = new ToolStripButton();
                _tsbUploadScripts.ForeColor = Color.Black;
                _tsbUploadScripts.BackColor = Color.DeepSkyBlue;
                _tsbUploadScripts.Name = "btnTSBUploadScripts";
                _tsbUploadScripts.Text = ToolStripItem_UploadScripts;
                _tsbUploadScripts.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _tsbUploadScripts.Click += OnUploadScriptsClicked;
            }

            // The separators are handled as a pair: if either is missing, both are replaced with
            // new ones.
            if (_tsSeperator1 == null || _tsSeperator2 == null)
            {
                _tsSeperator1 = new ToolStripSeparator();
                _tsSeperator1.ForeColor = Color.Black;
                _tsSeperator1.BackColor = Color.Black;
                _tsSeperator1.Name = "tsSeperator1";

                _tsSeperator2 = new ToolStripSeparator();
                _tsSeperator2.ForeColor = Color.Black;
                _tsSeperator2.BackColor = Color.Black;
                _tsSeperator2.Name = "tsSeperator2";
            }

            if (_tsbEnableOrderRoutingAll == null)
            {
                _tsbEnableOrderRoutingAll = new ToolStripButton();
                _tsbEnableOrderRoutingAll.ForeColor = Color.Black;
                _tsbEnableOrderRoutingAll.BackColor = Color.DeepSkyBlue;
                _tsbEnableOrderRoutingAll.Name = "btnTSBEnableOrderRouting";
                _tsbEnableOrderRoutingAll.Text = "Enable Order Routing";
                _tsbEnableOrderRoutingAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _tsbEnableOrderRoutingAll.Click += OnEnableRoutingClicked;
            }

            if (_tsbSquareOffAllStop == null)
            {
                _tsbSquareOffAllStop = new ToolStripButton();
                _tsbSquareOffAllStop.ForeColor = Color.Black;
                _tsbSquareOffAllStop.BackColor = Color.DeepSkyBlue;
                _tsbSquareOffAllStop.Name = "btnTSBSquareOffAllStop";
                _tsbSquareOffAllStop.Text = "Square Off All & Stop";
                _tsbSquareOffAllStop.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _tsbSquareOffAllStop.Click += OnSquareOffAllStopClicked;
            }
        }

        /// <summary>
        /// Sends the square-off-and-stop action to every instance that exposes it, looking each
        /// instance up by its StrategyInstanceID. An instance whose command list has no entry with
        /// the matching static ID is skipped without a log line.
        /// </summary>
        private void OnSquareOffAllStopClicked(object sender, EventArgs e)
        {
            try
            {
                // The instance list is read once before the loop, and the loop walks that snapshot
                // array.
                StrategyInstanceInfo[] allInstancesInfo = this.StrategyInstanceCollection.GetStrategyInstances();
                for (int i = 0; i < allInstancesInfo.Count(); i++)
                {
                    IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(allInstancesInfo[i].StrategyInstanceID);
                    // SquareOffStopCommand is the alias, set among the using directives, for the
                    // command type in the HFTScalpingX2 strategy namespace. Its ConstantID is what
                    // identifies the command here.
                    ActionCommandInfo sqOffCmdInfo = strategyInstanceRuntimePropertyInfo.ActionCommandInfoArray.FirstOrDefault(iterator => iterator.StaticID == SquareOffStopCommand.ConstantID);
                    if (sqOffCmdInfo != null)
                    {
                        this.StrategyInstanceCollection.ExecuteActionCommand(allInstancesInfo[i].StrategyInstanceID, sqOffCmdInfo);
                    }
                }
            }
            catch(Exception)
            {
                // One try block wraps the whole loop, so an exception on one instance stops the
                // remaining instances from getting the command. The logged message carries no
                // exception detail.
                this.ApplicationLogger.WriteLine(LogType.Error, "Exception occured in OnSquareOffAllStopClicked");
            }
        }

        /// <summary>
        /// Turns on the order-routing input for each instance. It builds an array from each
        /// parameter's Clone, sets the routing entry in that array to true, and submits the full
        /// array through ChangeStrategyInstanceParameter.
        /// </summary>
        private void OnEnableRoutingClicked(object sender, EventArgs e)
        {
            try
            {
                // Instances are fetched through the collection's index-based lookup, from 0 up to
                // the current count.
                for (int i = 0; i < this.StrategyInstanceCollection.GetStrategyInstanceCount(); i++)
                {
                    IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(i);

                    // The edit is made on the Clone results held in spInfoList, and that array is
                    // what gets submitted; StrategyParameters itself is not assigned to here.
                    StrategyParameterInfo[] spInfoList = new StrategyParameterInfo[strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
                    for (int cnt = 0; cnt < strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; cnt++)
                        spInfoList[cnt] = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[cnt].Clone();

                    StrategyParameterInfo spInfo = null;
                    // This name match ignores case, while the grid lookups in
                    // UpdateColumnValueAndStyle compare names exactly. If no parameter matches,
                    // the unchanged array is still submitted.
                    spInfo = spInfoList.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals(HFTJobbingX5Strategy.Inputs.OrderRouting, StringComparison.InvariantCultureIgnoreCase));
                    if (spInfo != null)
                    {
                        // The value is set to the boolean true, the same type the creation path
                        // assigns for this input.
                        spInfo.Value = true;
                    }
                    string errStr = string.Empty;
                    // A rejected change is logged as a warning with the collection's reason, and
                    // the loop moves on to the next instance. Only a thrown exception ends the
                    // loop early.
                    if (!this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, spInfoList, out errStr))
                    {
                        this.ApplicationLogger.WriteLine(LogType.Warning, string.Format("Value not assigned for Parameter [Order Routing] of Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errStr));
                    }
                }
            }
            catch (Exception)
            {
                this.ApplicationLogger.WriteLine(LogType.Error, "Exception occured in OnEnableRoutingClicked");
            }
        }

        /// <summary>
        /// Starts the upload on the background worker. BackgroundWorker.RunWorkerAsync throws
        /// InvalidOperationException while a previous run is still busy, so a second click during
        /// an upload is caught and logged here rather than starting a parallel run. Before
        /// Initialize the worker field is null, and the resulting exception is logged the same way.
        /// </summary>
        private void OnUploadScriptsClicked(object sender, EventArgs e)
        {
            try
            {
                _backGroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("Exception Occured in OnUploadScriptsClicked. Reason : {0}", ex.Message);
                this.ApplicationLogger.WriteLine(LogType.Error, exMessage);
            }
        }

        /// <summary>
        /// Creates one strategy instance per row of the uploaded script file. It runs on the worker
        /// thread, and each successful creation pauses that thread for a second inside
        /// CreateStrategyInstanceInternal, so 20 created rows take at least 20 seconds.
        /// </summary>
        public void UploadScripts()
        {
            try
            {
                List<InstanceObjectInfo> lstInstances = ScriptUploadFileParser.Instance.GetScriptListFromFile();

                // Each row chooses an instrument container by exchange segment and instrument
                // type. A row that fits none of the three branches leaves the list null and is
                // skipped without a log line.
                foreach (InstanceObjectInfo obj in lstInstances)
                {
                    Instrument[] localInstrumentList = null;
                    // Cash segment rows match on segment and on exact, case-sensitive name only.
                    // Futures rows also need a matching type and an expiry string compared
                    // ignoring case. Options rows further require the option type and an equal
                    // strike price.
                    if (obj.Exchange == ExchangeSegment.NSECM)
                        localInstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.AvailableInstrument.Where(iterator => iterator.ExchangeSegment == ExchangeSegment.NSECM && iterator.Name == obj.SymbolName).ToArray();
                    else if (obj.Exchange == ExchangeSegment.NSEFO && obj.InstType == InstrumentType.Future)
                        localInstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument.Where(iterator => iterator.ExchangeSegment == ExchangeSegment.NSEFO && iterator.InstrumentType == obj.InstType && iterator.ContractExpirationString.Equals(obj.Expiry, StringComparison.InvariantCultureIgnoreCase) && iterator.Name.Equals(obj.SymbolName, StringComparison.InvariantCultureIgnoreCase)).ToArray();
                    else if (obj.Exchange == ExchangeSegment.NSEFO && obj.InstType == InstrumentType.Option)
                        localInstrumentList = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument.Where(iterator => iterator.ExchangeSegment == ExchangeSegment.NSEFO && iterator.InstrumentType == obj.InstType && iterator.ContractExpirationString.Equals(obj.Expiry, StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == obj.OptType && iterator.StrikePrice == obj.StrikePrice && iterator.Name.Equals(obj.SymbolName, StringComparison.InvariantCultureIgnoreCase)).ToArray();

                    // When several instruments fit, only the first match is used.
                    if (localInstrumentList != null && localInstrumentList.Count()>0)
                    {
                        // Side code 1 means buy; any other value, including 0 or 2, becomes sell.
                        var side = (obj.OrderSide == 1) ? "BUY" : "SELL";
                        var os = (obj.OrderSide == 1) ? OrderSide.Buy : OrderSide.Sell;
                        // The instance name is PairID, symbol, side word and client ID joined by
                        // underscores. PairID 7, symbol "ABC", side 1 and client "C01" give
                        // "7_ABC_BUY_C01".
                        string strategyInstanceName = obj.PairID + "_" + obj.SymbolName + "_" + side + "_" + obj.ClientID;
                        string errorString = string.Empty;

                        // Uploaded instances always start with profiling on and order routing off,
                        // so routing has to be switched on afterwards, for example with the Enable
                        // Order Routing button. The returned status and errorString are not read
                        // here; failures are logged inside CreateStrategyInstanceInternal.
                        bool status = CreateStrategyInstanceInternal(strategyInstanceName, localInstrumentList[0], os, actProfLogs: true, orderRouting: false,
                                                                     failureCnt: obj.FailureCount, maxPos: obj.MaxOpenPosition, scalpEntryDiffPer: obj.ScalpEntryDiffPer,
                                                                     scalpSLDiffPer: obj.ScalpSLDiffPer, scalpLastSL: obj.ScalpLastSL, jobbingWithoutScalping: obj.JobbingWithoutScalping,
                                                                     jobbingEntryDiffPer: obj.JobbingEntryDiffPer, jobbingEntryVirtualTrigger: obj.JobbingEntryVirtualTrigger,
                                                                     jobbingSLDiffPer: obj.JobbingSLPer, jobbingProfitPer: obj.JobbingProfitPer, startTime: obj.StartTime,
                                                                     squareOffTime: obj.SquareOffTime, clientID: obj.ClientID, pairID: obj.PairID, jumpPriceDiff: obj.JumpDifference, jumpTrigger: obj.JumpTrigger, errorString: out errorString);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in parsing or creation ends the loop, so rows after the
                // failing one are not processed.
                string exMessage = string.Format("Exception Occured in UploadScripts. Reason : {0}", ex.Message);
                this.ApplicationLogger.WriteLine(LogType.Error, exMessage);
            }
        }

        #endregion

        #region Strategy Page

        /// <summary>
        /// Tells the host that operations on the open order book are not allowed for this strategy.
        /// </summary>
        public override bool AllowOperationOnOpenOrderBook
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Prefix for the static columns. UpdateColumnValueAndStyle matches on the literal "$#" in
        /// its case labels rather than on this constant, so both must change together.
        /// </summary>
        const string Column_StartInfo_Static = "$#";
        const string Column_StartInfo_Dynamic = "#$";
        const string Column_StartInfo_Custom = "##";

        const string CustomColumn_BID = "BID";
        const string CustomColumn_ASK = "ASK";
        const string CustomColumn_LTP = "LTP";

        /// <summary>
        /// Declares eighteen extra grid columns, each named with the static prefix plus a strategy
        /// input or published value name. The first two show input parameters as On/Off; the rest
        /// show values the running strategy publishes. Each column name must equal one of the case
        /// labels in UpdateColumnValueAndStyle, or its cells stay blank.
        /// </summary>
        public override SyncGridColumn[] StrategyPageCustomColumns
        {
            get
            {
                return new List<SyncGridColumn>()
                    {
                        //Static Column
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.Inputs.OrderRouting, 80,"Order Routing"),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.Inputs.ActivateProfiling, 60,"Profiling"),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.BasePrice, 85, "Base Price", typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.CompletedRoundsCount, 85, "Completed Rounds Count", typeof(int)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.InitiateCount, 85, "Initiate Count", typeof(int)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.NextJobbingEntryVTrigger , 85, "Next Jobbing Entry V Trigger", typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.NextJobbingEntry, 85, "Next Jobbing Entry"   , typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.NextJobbingExitLoss, 85, "Next Jobbing Exit SL"  , typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.NextJobbingExitProfit, 85, "Next Jobbing Exit Profit"  , typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.ScalpPosition, 85, "Scalp Position", typeof(int)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.ScalpLastSL, 85, "Scalp Last SL", typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.JobbingPosition, 85, "Jobbing Position", typeof(int)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.PossibleFailureCount, 85, "Possible Failure Count", typeof(int)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.NextJump, 85, "Next Jump", typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.TriggerAfterJump, 85, "Trigger After Jump", typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.RealizedMTM, 85, "Realized MTM", typeof(double)),
                        new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.UnRealizedMTM, 85, "Unrealized MTM", typeof(double)),
                         new SyncGridColumn(Column_StartInfo_Static + HFTJobbingX5Strategy.OtherParams.PairID, 85, "Pair ID", typeof(int)),
                    }.ToArray();
            }
        }

        /// <summary>
        /// Fills one grid cell for one instance. Each call starts from a blank, white-on-black cell
        /// with RequireToupdate false. A column not handled below, or a parameter that cannot be
        /// found, leaves the cell blank and unflagged. Total rows get "N/A" for every handled
        /// column, and found values are drawn in black on StaticParamBackColor.
        /// </summary>
        public override void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CellInfo cellInfo)
        {
            cellInfo.CellValue = string.Empty;
            cellInfo.CellBackColor = Color.Black;
            cellInfo.CellForeColor = Color.White;
            // RequireToupdate stays false unless a case below finds something to show or the row
            // is a total row.
            cellInfo.RequireToupdate = false;        

            StrategyParameterInfo parameterInfo = null;
            StrategyPublishParameterDetailedInfo strategyPublishParameterInfo = null;
            double doubleVal = 0.0;

            switch (columnName)
            {
                //Static Parameters
                case "$#" + HFTJobbingX5Strategy.Inputs.ActivateProfiling:
                    // The profiling flag is read from the instance's input parameters, not from
                    // its published values.
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        // Parameter names are compared here with case-sensitive string equality.
                        parameterInfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals(HFTJobbingX5Strategy.Inputs.ActivateProfiling));
                        if (parameterInfo != null)
                        {
                            bool b_Act = false;
                            // The value is turned into text and parsed. "True" in any letter case
                            // shows "On", while "False" or text that is not a boolean leaves b_Act
                            // false and shows "Off".
                            bool.TryParse(parameterInfo.Value.ToString(), out b_Act);
                            if (b_Act)
                                cellInfo.CellValue = "On";
                            else
                                cellInfo.CellValue = "Off";
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // Same handling as the profiling column, applied to the order-routing input that
                // the Enable Order Routing button sets to true.
                case "$#" + HFTJobbingX5Strategy.Inputs.OrderRouting:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        parameterInfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals(HFTJobbingX5Strategy.Inputs.OrderRouting));
                        if (parameterInfo != null)
                        {
                            bool b_Act = false;
                            bool.TryParse(parameterInfo.Value.ToString(), out b_Act);
                            if (b_Act)
                                cellInfo.CellValue = "On";
                            else
                                cellInfo.CellValue = "Off";
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // From here on, each column shows a value the running strategy publishes in its
                // runtime info, found by exact name.
                case "$#" + HFTJobbingX5Strategy.OtherParams.BasePrice:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo =>strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.BasePrice));
                        if (strategyPublishParameterInfo != null)
                        {
                            // The published value goes into the cell as it is, with no parsing or
                            // formatting, for the grid to display.
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // Same pattern as Base Price, for the completed rounds count.
                case "$#" + HFTJobbingX5Strategy.OtherParams.CompletedRoundsCount:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.CompletedRoundsCount));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                //Static Parameters
                case "$#" + HFTJobbingX5Strategy.OtherParams.InitiateCount:
                    // Same pattern, for the initiate count published by the strategy.
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.InitiateCount));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.NextJobbingEntry:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.NextJobbingEntry));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.NextJobbingEntryVTrigger:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.NextJobbingEntryVTrigger));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.NextJobbingExitLoss:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.NextJobbingExitLoss));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.NextJobbingExitProfit:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.NextJobbingExitProfit));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // This column shows the published ScalpLastSL value, not the ScalpLastStopLoss
                // input set at creation time.
                case "$#" + HFTJobbingX5Strategy.OtherParams.ScalpLastSL:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.ScalpLastSL));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.ScalpPosition:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.ScalpPosition));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.JobbingPosition:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.JobbingPosition));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.PossibleFailureCount:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.PossibleFailureCount));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.NextJump:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.NextJump));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.TriggerAfterJump:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.TriggerAfterJump));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // Shows the PairID published at runtime under OtherParams, which is a separate
                // entry from the PairID input written during creation.
                case "$#" + HFTJobbingX5Strategy.OtherParams.PairID:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.PairID));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // The MTM columns also show "N/A" on the total row; no sum across instances is
                // computed here.
                case "$#" + HFTJobbingX5Strategy.OtherParams.RealizedMTM:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo =>strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.RealizedMTM));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                case "$#" + HFTJobbingX5Strategy.OtherParams.UnRealizedMTM:
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                    }
                    else
                    {
                        strategyPublishParameterInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals(HFTJobbingX5Strategy.OtherParams.UnRealizedMTM));
                        if (strategyPublishParameterInfo != null)
                        {
                            cellInfo.CellValue = strategyPublishParameterInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = Color.Black;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;

                // Any other column name falls through with the blank defaults set at the top.
                default:
                    break;
            }
        }

        #endregion

        #region Strategy Instance Creation Trigger Methods

        /// <summary>
        /// Exposes the base class's plugin config directory through the interface, so code holding
        /// this provider only as an ICustomizationHandler can reach it.
        /// </summary>
        DirectoryInfo ICustomizationHandler.StrategyPluginsConfigDirectory
        {
            get
            {
                return base.StrategyPluginsConfigDirectory;
            }
        }

        /// <summary>
        /// Shared creation path for uploaded rows and for the interface method. It maps the one
        /// instrument onto the strategy's instrument object, builds parameters from the strategy
        /// template with the arguments applied, creates the instance in the collection, and then
        /// subscribes the instrument for market data.
        /// </summary>
        private bool CreateStrategyInstanceInternal(string instanceName, Instrument instrument, OrderSide orderSide, bool actProfLogs, bool orderRouting, int failureCnt, int maxPos, double scalpEntryDiffPer, double scalpSLDiffPer, double scalpLastSL, bool jobbingWithoutScalping, double jobbingEntryDiffPer, double jobbingEntryVirtualTrigger, double jobbingSLDiffPer, double jobbingProfitPer, string startTime, string squareOffTime, string clientID, int pairID, double jumpPriceDiff, double jumpTrigger, out string errorString)
        {
            // Both arrays are sized to the strategy's object list, but only the slot whose object
            // is named ObjectInstrument is filled; the others keep their default entries.
            KeyValuePair<IVObject, long>[] ivObj_instrumentID = new KeyValuePair<IVObject, long>[this.StrategyInfo.IVObjects.Length];
            KeyValuePair<IVObject, Instrument>[] localInstruments = new KeyValuePair<IVObject, Instrument>[this.StrategyInfo.IVObjects.Length];
            int cnt = 0;
            for (; cnt < this.StrategyInfo.IVObjects.Length; cnt++)
            {
                // Each object is taken through Clone before being paired with the instrument; the
                // template array itself is not assigned to here.
                IVObject ivObject = this.StrategyInfo.IVObjects[cnt].Clone();
                if (ivObject.Name == HFTJobbingX5Strategy.InstructionObjects.ObjectInstrument)
                {
                    ivObj_instrumentID[cnt] = new KeyValuePair<IVObject, long>(ivObject, instrument.InstrumentID);
                    localInstruments[cnt] = new KeyValuePair<IVObject, Instrument>(ivObject, instrument);
                }
            }

            foreach (var ivObj in ivObj_instrumentID)
            {
                // An instrument ID of 0 counts as unassigned and stops creation before any
                // parameter is built.
                if (ivObj.Value == 0)
                {
                    errorString = "Instrument is not assigned for IVObject [" + ivObj.Key.Name + "].";
                    return false;
                }
            }

            // Template parameters are cloned in order, so the array keeps the strategy's parameter
            // layout. Any parameter not named in the switch keeps its template value.
            StrategyParameterInfo[] strategyParameters = new StrategyParameterInfo[this.StrategyInfo.StrategyParameters.Length];
            cnt = 0;
            for (; cnt < this.StrategyInfo.StrategyParameters.Length; cnt++)
            {
                StrategyParameterInfo strategyParameterInfo = this.StrategyInfo.StrategyParameters[cnt].Clone();
                // The switch matches names exactly, so a template name that differs from these
                // constants only in letter case keeps its default value.
                switch (strategyParameterInfo.Name)
                {
                    case HFTJobbingX5Strategy.Inputs.ActivateProfiling:
                        strategyParameterInfo.Value = actProfLogs;
                        break;
                    case HFTJobbingX5Strategy.Inputs.OrderRouting:
                        strategyParameterInfo.Value = orderRouting;
                        break;
                    case HFTJobbingX5Strategy.Inputs.SideName:
                        // Side is stored as a code: Buy becomes 1 and Sell becomes 2.
                        strategyParameterInfo.Value = (orderSide== OrderSide.Buy) ? 1 : 2;
                        break;
                    case HFTJobbingX5Strategy.Inputs.MaxOpenPosition:
                        strategyParameterInfo.Value = maxPos;
                        break;
                    case HFTJobbingX5Strategy.Inputs.ScalpEntryDiffPercentageName:
                        strategyParameterInfo.Value = scalpEntryDiffPer;
                        break;
                    case HFTJobbingX5Strategy.Inputs.ScalpExitDiffPercentageName:
                        // The scalp SL percentage argument is written into the scalp exit
                        // difference input.
                        strategyParameterInfo.Value = scalpSLDiffPer;
                        break;
                    case HFTJobbingX5Strategy.Inputs.ScalpLastStopLoss:
                        strategyParameterInfo.Value = scalpLastSL;
                        break;
                    case HFTJobbingX5Strategy.Inputs.JobbingWithoutScalping:
                        strategyParameterInfo.Value = jobbingWithoutScalping;
                        break;
                    case HFTJobbingX5Strategy.Inputs.JobbingEntryDiffPercentageName:
                        strategyParameterInfo.Value = jobbingEntryDiffPer;
                        break;
                    case HFTJobbingX5Strategy.Inputs.JobbingEntryDiffFromTrigger:
                        // The virtual trigger argument feeds the JobbingEntryDiffFromTrigger
                        // input.
                        strategyParameterInfo.Value = jobbingEntryVirtualTrigger;
                        break;
                    case HFTJobbingX5Strategy.Inputs.JobbingSLPercentageName:
                        strategyParameterInfo.Value = jobbingSLDiffPer;
                        break;
                    case HFTJobbingX5Strategy.Inputs.JobbingProfitPercentageName:
                        strategyParameterInfo.Value = jobbingProfitPer;
                        break;
                    case HFTJobbingX5Strategy.Inputs.StartTime:
                        strategyParameterInfo.Value = startTime;
                        break;
                    case HFTJobbingX5Strategy.Inputs.SqaureOffTime:
                        strategyParameterInfo.Value = squareOffTime;
                        break;
                    case HFTJobbingX5Strategy.Inputs.FailureCount:
                        strategyParameterInfo.Value = failureCnt;
                        break;
                    case HFTJobbingX5Strategy.Inputs.PairID:
                        strategyParameterInfo.Value = pairID;
                        break;
                    case HFTJobbingX5Strategy.Inputs.JumpPriceDifference:
                        strategyParameterInfo.Value = jumpPriceDiff;
                        break;
                    case HFTJobbingX5Strategy.Inputs.TriggerFromJump:
                        strategyParameterInfo.Value = jumpTrigger;
                        break;
                    default:
                        break;
                }
                strategyParameters[cnt] = strategyParameterInfo;

            }

            // The collection receives the instance name, the strategy's ConstantID, the client ID,
            // the instrument map and the built parameters. On failure its errorString is prefixed
            // and logged below.
            bool c = this.StrategyInstanceCollection.CreateStrategyInstance(instanceName, this.StrategyInfo.ConstantID, clientID, ivObj_instrumentID, strategyParameters, out errorString);
            if (c)
            {
                // After a successful creation, the instrument is subscribed under the key built
                // from InstrumentSubscriptionKeyName, with a null third argument. The thread then
                // sleeps for one second.
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrument, string.Format(InstrumentSubscriptionKeyName, instrument.InstrumentID), null);
                System.Threading.Thread.Sleep(1000);
            }
            if (!c)
            {
                errorString = "Strategy Instance not created. Error : " + errorString;
                this.ApplicationLogger.WriteLine(LogType.Error, errorString);
                return false;
            }

            // Reached only after a successful creation. It subscribes with the same instrument and
            // key as the call above and reports success.
            ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrument, string.Format(InstrumentSubscriptionKeyName, instrument.InstrumentID), null);
            return true;
        }

        /// <summary>
        /// Interface entry point for callers that hold this object as an ICustomizationHandler. It
        /// forwards every argument unchanged to CreateStrategyInstanceInternal, passing
        /// entryDiffFromTrigger as the virtual trigger value, and returns that method's result and
        /// error text as they are.
        /// </summary>
        bool ICustomizationHandler.CreateStrategyInstance(string instanceName, Instrument instrument, OrderSide orderSide, bool activateProfiling, bool orderRouting, int failureCnt, int maxPos, double scalpEntryDiffPer, double scalpSLDiffPer, double scalpLastSL, bool jobbingWithoutScalping, double jobbingEntryDiffPer, double entryDiffFromTrigger, double jobbingSLDiffPer, double jobbingProfitPer, string startTime, string squareOffTime, string clientID, int pairID, double jumpPriceDiff, double jumpTrigger, out string errorString)
        {
            bool b = CreateStrategyInstanceInternal(instanceName, instrument, orderSide, activateProfiling, orderRouting, failureCnt, maxPos, scalpEntryDiffPer, scalpSLDiffPer, scalpLastSL, jobbingWithoutScalping, jobbingEntryDiffPer, entryDiffFromTrigger, jobbingSLDiffPer, jobbingProfitPer, startTime, squareOffTime, clientID, pairID, jumpPriceDiff, jumpTrigger ,out errorString);
            if (b)
                return true;
            return false;
        }

        #endregion
    }
}
