/*
 * Adapts the strategy to the client's strategy page: it returns reusable creation and
 * parameter-change forms, supplies three toolbar buttons and a set of custom grid columns, and
 * fills each grid cell from an instance's static parameters or published runtime values.
 * Initialize must run first, since it initializes the script parser singleton with this provider,
 * builds the buttons and creates the background worker. The Upload Scripts button runs
 * UploadScripts on that worker, which matches each file row to a repository instrument and creates
 * an instance through CreateStrategyInstanceInternal, the same routine behind the explicit
 * ICustomizationHandler.CreateStrategyInstance. The other two buttons act on all existing
 * instances, one sending the square-off-and-stop command and one resubmitting parameters with
 * order routing switched on.
 */
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Base.Common.Message;
using CYTEVIO.Base.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.HFTScalpingX2;
using CYTEVIO.Common.Lib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ChangeParameterForm = CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5.ChangeParameterForm;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTScalpingX2
{
    /// <summary>
    /// Two roles meet in this class: the host-facing StrategyCustomizationProvider overrides, and
    /// the ICustomizationHandler members, which are implemented explicitly at the bottom and reach
    /// the same creation code as the upload path.
    /// </summary>
    [CYTEVIO.Blitz.Client.Core.StrategyPluginAttribute("{5B72E1DA-B630-4252-9762-CC1565C6A19B}")]
    public class CustomizationProvider : CYTEVIO.Blitz.Client.Core.StrategyCustomizationProvider, ICustomizationHandler
    {
        #region Instance variables
        /// <summary>
        /// Cached creation form, built lazily on the first request and rebuilt only after it has
        /// been disposed; see GetStrategyCreationDialog.
        /// </summary>
        StrategyCreationForm _strategyCreationForm = null;
        /// <summary>
        /// Cached parameter-change form; its type comes from the HFTJobbingX5 alias in the usings,
        /// so that strategy's form is reused here.
        /// </summary>
        ChangeParameterForm _changeParameterUserControl = null;
        StrategyLogsContainer _strategyLogsContainer = null;

        /// <summary>
        /// The three toolbar buttons are created once by CreateToolStripItems during Initialize and
        /// stay null until then; StrategyToolbarItems hands out these same instances on every read.
        /// </summary>
        ToolStripButton _tsbUploadScripts = null;
        ToolStripButton _tsbSquareOffAllStop = null;
        ToolStripButton _tsbEnableOrderRoutingAll = null;

        /// <summary>
        /// Separators placed between the buttons by StrategyToolbarItems; CreateToolStripItems
        /// always creates them as a pair.
        /// </summary>
        ToolStripSeparator _tsSeperator1 = null;
        ToolStripSeparator _tsSeperator2 = null;

        /// <summary>
        /// Runs UploadScripts off the UI thread. It is created in Initialize and started by the
        /// Upload Scripts button; there is only one worker, so only one upload can run at a time.
        /// </summary>
        BackgroundWorker _backGroundWorker = null;
        #endregion

        #region Constants
        /// <summary>
        /// Composite format for the market-data subscription key, with the instrument ID filling
        /// {0}; ID 12345 gives "12345-PairTradingCustomizationProvider". Both Subscribe calls in
        /// CreateStrategyInstanceInternal build their key from it.
        /// </summary>
        const string InstrumentSubscriptionKeyName = "{0}-PairTradingCustomizationProvider";
        #endregion

        #region Strategy Toolbar Items

        /// <summary>
        /// Caption of the upload button, assigned in CreateToolStripItems.
        /// </summary>
        const string ToolStripItem_UploadScripts = "Upload Scripts";
        #endregion

        #region CustomizationProvider Overrrides

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // One creation form is reused until disposed, with this provider as its handler.
            if (_strategyCreationForm == null || _strategyCreationForm.IsDisposed)
            {
                // The strategyInfo argument is used only when a new form is built; later calls
                // with a different StrategyInfo still get the form created from the first one
                // while it stays alive. Init runs once, right after construction.
                _strategyCreationForm = new StrategyCreationForm(strategyInfo, this);
                _strategyCreationForm.Init();
            }
            return _strategyCreationForm;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // One parameter form is reused until disposed (the form keeps no use of its handler).
            if (_changeParameterUserControl == null || _changeParameterUserControl.IsDisposed)
            {
                _changeParameterUserControl = new ChangeParameterForm();
                _changeParameterUserControl.Init(null, StrategyInstanceCollection);
            }
            // ResetUI runs on every request, unlike Init, so the cached form is reloaded with the
            // runtime properties of whichever instance is being edited.
            _changeParameterUserControl.ResetUI(strategyInstanceRuntimePropertyInfo);
            return _changeParameterUserControl;
        }
       
        /// <summary>
        /// In derived class do the necessary validations of the assigned instruments
        /// </summary>
        /// <param name="ivToInstrumentMap">Array of IVObjects and instruments assigned to it</param>
        /// <param name="errorString">Validation error string</param>
        /// <returns>True if successful. False if error occurred</returns>
        public override bool ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString)
        {
            // No check is made: every mapping is accepted with an empty error. The only instrument
            // check in this class is the zero-ID test in CreateStrategyInstanceInternal.
            errorString = string.Empty;

            return true;
        }       

        /// <summary>
        /// Represents the toolbar items of the details page of the particular strategy. Can be inserted with some custom toolstrip items to the toolbar.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // A new list is built on each read in a fixed order: upload, separator, enable
                // routing, separator, square off. The entries are the fields set by
                // CreateToolStripItems, so they are null if Initialize has not run yet.
                List<ToolStripItem> toolStripItems = new List<ToolStripItem>();
                toolStripItems.Add(_tsbUploadScripts);
                toolStripItems.Add(_tsSeperator1);
                toolStripItems.Add(_tsbEnableOrderRoutingAll);
                toolStripItems.Add(_tsSeperator2);
                toolStripItems.Add(_tsbSquareOffAllStop);

                return toolStripItems.ToArray();
            }
        }
        #endregion

        #region CreateToolStripItem

        /// <summary>
        /// Builds each toolbar item at most once. The null guards also keep a repeated call from
        /// attaching a second Click handler, which would make one click run the action twice.
        /// </summary>
        void CreateToolStripItems()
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

            // If either separator is missing, both are recreated, so an existing one is replaced
            // as well.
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
        #endregion

        #region OnSquareOffAllStopClicked
        /// <summary>
        /// Sends the square-off-and-stop action to every strategy instance. For each instance the
        /// runtime info is looked up by instance ID, and its action list is searched for the
        /// command whose StaticID equals SquareOffStopCommand.ConstantID; instances without that
        /// command are skipped without a log entry.
        /// </summary>
        void OnSquareOffAllStopClicked(object sender, EventArgs e)
        {
            try
            {
                StrategyInstanceInfo[] strategyInstances = StrategyInstanceCollection.GetStrategyInstances();
                for (int i = 0; i < strategyInstances.Count(); i++)
                {                    
                    IStrategyInstanceRuntimePropertyInfo runtimeInfo = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstances[i].StrategyInstanceID);

                    ActionCommandInfo actionCommandInfo = runtimeInfo.ActionCommandInfoArray.FirstOrDefault<ActionCommandInfo>(iterator => iterator.StaticID == SquareOffStopCommand.ConstantID);
                    if (actionCommandInfo != null)
                    {
                        // Commands are issued one after another on the UI thread that raised the
                        // Click event.
                        StrategyInstanceCollection.ExecuteActionCommand(strategyInstances[i].StrategyInstanceID, actionCommandInfo);
                    }
                }
            }
            catch (Exception)
            {
                // An exception from any instance ends the loop, so instances after it receive no
                // command; only a fixed message is logged, without the exception text.
                this.ApplicationLogger.WriteLine(LogType.Exception, "Exception occured in OnSquareOffAllStopClicked");
            }        }
        #endregion

        #region OnEnableRoutingClicked
        /// <summary>
        /// Turns order routing on for every instance by resubmitting its parameter array with the
        /// "Order Routing Enabled" entry set to true. Instances are reached by passing the loop
        /// index from 0 to GetStrategyInstanceCount() - 1, while the square-off handler passes each
        /// instance's ID instead.
        /// </summary>
        void OnEnableRoutingClicked(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.StrategyInstanceCollection.GetStrategyInstanceCount(); i++)
                {
                    IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(i);

                    //create a cloned copy of the strategy parameters and change the necessary parameters to the updated values
                    StrategyParameterInfo[] strategyParameterInfoArr = new StrategyParameterInfo[strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
                    for (int j = 0; j < strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; j++)
                        strategyParameterInfoArr[j] = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[j].Clone();
                    StrategyParameterInfo enableOrderRouting = null;
                    // The name is matched ignoring case. If no parameter has that name, the array
                    // is still sent back unchanged and ChangeStrategyInstanceParameter decides the
                    // outcome.
                    enableOrderRouting = strategyParameterInfoArr.FirstOrDefault<StrategyParameterInfo>(parameterInfo => parameterInfo.Name.Equals("Order Routing Enabled", StringComparison.InvariantCultureIgnoreCase));
                    if (enableOrderRouting != null)
                    {
                        enableOrderRouting.Value = true;
                    }

                    string errorString = string.Empty;
                    // A rejected change is logged with the instance name and reason, and the loop
                    // moves on to the next instance; only an exception stops the loop early.
                    if (!StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, strategyParameterInfoArr, ref errorString))
                    {
                        this.ApplicationLogger.WriteLine(LogType.Error, string.Format("Value not assigned for Parameter [Order Routing] of Strategy Instance [{0}]. Reason : {1}",
                            strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
                    }
                }
            }
            catch (Exception)
            {
                // Logged with a fixed message; instances after the one that threw are not updated.
                this.ApplicationLogger.WriteLine(LogType.Error, "Exception occured in OnEnableRoutingClicked");
            }
        }
        #endregion        

        #region OnUploadScriptsClicked
        /// <summary>
        /// Starts the shared worker, whose DoWork calls UploadScripts. If an upload is still
        /// running, BackgroundWorker.RunWorkerAsync throws InvalidOperationException, which lands
        /// in the catch and is logged, so a second click during an upload has no other effect.
        /// </summary>
        void OnUploadScriptsClicked(object sender, EventArgs e)
        {
            try
            {
                _backGroundWorker.RunWorkerAsync();
            }
            catch (Exception exception)
            {
                string errorDescription = string.Format("Exception Occured in OnUploadScriptsClicked. Reason : {0}", exception.Message);
                this.ApplicationLogger.WriteLine(LogType.Exception, errorDescription);
            }
        }
        #endregion

        #region UploadScripts
        /// <summary>
        /// Creates one strategy instance per row of the script file, on the worker thread when
        /// started from the toolbar. Each row is matched to a repository instrument by its exchange
        /// segment and instrument type; rows with no match are skipped without a log entry, and
        /// matched rows get an instance through CreateStrategyInstanceInternal.
        /// </summary>
        public void UploadScripts()
        {
            try
            {
                //Upload Script file logic
                List<InstanceObjectInfo> scriptList = ScriptUploadFileParser.Instance.GetScriptListFromFile();

                // The parser singleton is initialized in Initialize, which must have run before
                // this list is read.
                foreach (var scriptDetails in scriptList)
                {
                    //Check if instrument is present with the right symbol
                    Instrument[] instrument = null;
                    // Cash-segment rows match on segment and an exact, case-sensitive symbol name
                    // only.
                    if (scriptDetails.Exchange == ExchangeSegment.MC_NSECM)
                    {
                        instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.AvailableInstrument
                            .Where(iterator => iterator.ExchangeSegment == ExchangeSegment.MC_NSECM && iterator.Name == scriptDetails.SymbolName)
                            .ToArray();
                    }
                    else if (scriptDetails.Exchange == ExchangeSegment.MC_NSEFO && scriptDetails.InstType == InstrumentType.Futures)
                    {
                        // Futures rows match segment, instrument type, expiry string and symbol,
                        // with expiry and symbol compared ignoring case.
                        instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.AvailableInstrument
                            .Where(iterator => iterator.ExchangeSegment == ExchangeSegment.MC_NSEFO
                                && iterator.InstrumentType == scriptDetails.InstType
                                && iterator.ContractExpirationString.Equals(scriptDetails.Expiry, StringComparison.InvariantCultureIgnoreCase)
                                && iterator.Name.Equals(scriptDetails.SymbolName, StringComparison.InvariantCultureIgnoreCase))
                            .ToArray();
                    }
                    else if (scriptDetails.Exchange == ExchangeSegment.MC_NSEFO && scriptDetails.InstType == InstrumentType.Options)
                    {
                        // Options rows additionally need the same option type and a strike price
                        // equal under ==. Any segment and type combination not handled by these
                        // three branches leaves instrument null, so that row is skipped.
                        instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.AvailableInstrument
                            .Where(iterator => iterator.ExchangeSegment == ExchangeSegment.MC_NSEFO
                                && iterator.InstrumentType == scriptDetails.InstType
                                && iterator.ContractExpirationString.Equals(scriptDetails.Expiry, StringComparison.InvariantCultureIgnoreCase)
                                && iterator.OptionType == scriptDetails.OptType
                                && iterator.StrikePrice == scriptDetails.StrikePrice
                                && iterator.Name.Equals(scriptDetails.SymbolName, StringComparison.InvariantCultureIgnoreCase))
                            .ToArray();
                    }
                    
                    
                    //If instrument found - create strategy instance
                    if (instrument != null && instrument.Count() > 0)
                    {
                        // When several instruments match, only the first one in the container's
                        // order is used.
                        string instanceIDStr = scriptDetails.InstanceID.ToString();
                        int instanceID = scriptDetails.InstanceID;
                        // The instance name joins symbol, instance ID, client ID and pair ID with
                        // underscores; symbol ABC, ID 7, client C1 and pair 3 give "ABC_7_C1_3".
                        string insName = scriptDetails.SymbolName + "_" + instanceIDStr + "_" + scriptDetails.ClientID + "_" + scriptDetails.PairID;
                        string errorString = string.Empty;
                        // Uploaded instances always start with profiling on (true) and order
                        // routing off (false); the Enable Order Routing button switches routing on
                        // for all of them afterwards. The result and error text are not examined
                        // here, since a failed creation is logged inside
                        // CreateStrategyInstanceInternal. Each success waits one second there, so
                        // ten matched rows take at least ten seconds.
                        bool result = this.CreateStrategyInstanceInternal(insName, instrument[0], instanceID, true, false, scriptDetails.BuyMaxOpenPosition, scriptDetails.BuyScalpEntryDiffPer  //Buy 
                            , scriptDetails.Buy1JumpDiff, scriptDetails.Buy2JumpDiff, scriptDetails.BuyJumpTrigger, scriptDetails.Buy1LastScalpSL, scriptDetails.Buy2LastScalpSL, scriptDetails.BuyFactor
                            , scriptDetails.SellMaxOpenPosition, scriptDetails.SellScalpEntryDiffPer   //Sell
                            , scriptDetails.Sell1JumpDiff, scriptDetails.Sell2JumpDiff, scriptDetails.SellJumpTrigger, scriptDetails.Sell1LastScalpSL, scriptDetails.Sell2LastScalpSL, scriptDetails.SellFactor
                            , scriptDetails.TriggerDecision, scriptDetails.Capping, scriptDetails.MaxModification, scriptDetails.BuyRule, scriptDetails.PairID, scriptDetails.SLThresholdYellowRule, scriptDetails.SLThresholdGreenRule
                            , scriptDetails.StartTime, scriptDetails.SquareOffTime
                            , scriptDetails.ClientID
                            , out errorString);
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception from the parser or from any row ends the upload; later rows are not
                // processed, while instances already created remain.
                string errorDescription = string.Format("Exception Occured in UploadScripts. Reason : {0}", exception.Message);
                this.ApplicationLogger.WriteLine(LogType.Exception, errorDescription);
            }
        }
        #endregion

        #region Chart Customization

        /// <summary>
        /// Determines whether Cancel, Modify operations are enabled on the OpenOrderBook (OEL)
        /// </summary>
        public override bool AllowOperationOnOpenOrderBook
        {
            get
            {
                // Always false here, for every instance and every state.
                return false;
            }
        }

        /// <summary>
        /// Declares the extra grid columns. Every key carries the Column_StartInfo_Static prefix
        /// and must equal a case label in UpdateColumnValueAndStyle character for character, or its
        /// cells stay empty. The number is the column width and the third argument is the header
        /// text.
        /// </summary>
        public override SyncGridColumn[] StrategyPageCustomColumns
        {
            get
            {
                List<SyncGridColumn> customColumns = new List<SyncGridColumn>();
                // The first two columns give no data type; they show the On/Off text built from
                // the instance's static parameters.
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Order Routing Enabled", 80, "Order Routing"));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Activate Profiling", 60, "Profiling"));
                // Client ID is read from the instance info; the columns from BasePrice onward show
                // published runtime values under the same names.
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "ClientID", 85, "Client ID", typeof(string)));

                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BasePrice", 85, "Base Price", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuyEntryPrice", 85, "Buy Entry Price", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuyLastScalpSL", 85, "Buy Last Scalp SL", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuyNextJump", 85, "Buy Next Jump", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuyTriggerAfterJump", 85, "Buy Trigger After Jump", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuyScalpOpenPosition", 85, "Buy Scalp Position", typeof(int)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuyCounter", 85, "Buy Counter", typeof(int)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "BuySLCount", 85, "Buy SL Count", typeof(int)));

                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellEntryPrice", 85, "Sell Entry Price", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellLastScalpSL", 85, "Sell Last Scalp SL", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellNextJump", 85, "Sell Next Jump", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellTriggerAfterJump", 85, "Sell Trigger After Jump", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellScalpOpenPosition", 85, "Sell Scalp Position", typeof(int)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellCounter", 85, "Sell Counter", typeof(int)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "SellSLCount", 85, "Sell SL Count", typeof(int)));

                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "RealizedMTM", 85, "Realized MTM", typeof(double)));
                customColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "UnRealizedMTM", 85, "Unrealized MTM", typeof(double)));

                return customColumns.ToArray();
            }
        }

        /// <summary>
        /// Fills one cell for one instance. The cell is first reset to an empty value, white on
        /// black, with RequireToupdate false; a key that matches no case, or whose parameter cannot
        /// be found, leaves it in that state. Every handled column shows "N/A" on the total row, so
        /// nothing here is summed across instances.
        /// </summary>
        public override void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CellInfo cellInfo)
        {
            cellInfo.CellValue = string.Empty;
            cellInfo.CellBackColor = System.Drawing.Color.Black;
            cellInfo.CellForeColor = System.Drawing.Color.White;
            cellInfo.RequireToupdate = false;

            StrategyParameterInfo strategyParameterInfo = null;
            StrategyPublishParameterDetailedInfo strategyPublishParameterDetailedInfo = null;
            double value = 0;
            switch (columnName)
            {
                // Reads the static parameter, not a published value, matching its name
                // case-sensitively. Its Value is turned into text and parsed with bool.TryParse,
                // so "True" or "true" shows On, and text that fails to parse leaves false and
                // shows Off.
                case Column_StartInfo_Static + "Activate Profiling":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyParameterInfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault<StrategyParameterInfo>
                        (strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("Activate Profiling"));

                    if (strategyParameterInfo != null)
                    {
                        bool isOrderRoutingEnabled = false;
                        bool.TryParse(strategyParameterInfo.Value.ToString(), out isOrderRoutingEnabled);
                        if (isOrderRoutingEnabled)
                            cellInfo.CellValue = "On";
                        else
                            cellInfo.CellValue = "Off";

                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Same conversion as the profiling column, applied to the "Order Routing Enabled"
                // static parameter that OnEnableRoutingClicked sets to true.
                case Column_StartInfo_Static + "Order Routing Enabled":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyParameterInfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault<StrategyParameterInfo>
                        (strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("Order Routing Enabled"));

                    if (strategyParameterInfo != null)
                    {
                        bool isOrderRoutingEnabled = false;
                        bool.TryParse(strategyParameterInfo.Value.ToString(), out isOrderRoutingEnabled);
                        if (isOrderRoutingEnabled)
                            cellInfo.CellValue = "On";
                        else
                            cellInfo.CellValue = "Off";

                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;

                // Published-value columns all follow this pattern: find the runtime parameter by
                // exact name and copy its Value into the cell as it is, with the static-parameter
                // colours. No formatting is applied here; the type declared in
                // StrategyPageCustomColumns is the only typing.
                case Column_StartInfo_Static + "BasePrice":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BasePrice"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;

                // The case order here differs from the column order; the switch matches by key, so
                // the order of cases has no effect.
                case Column_StartInfo_Static + "BuyEntryPrice":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuyEntryPrice"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BuyLastScalpSL":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuyLastScalpSL"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BuyNextJump":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuyNextJump"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BuyScalpOpenPosition":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuyScalpOpenPosition"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BuyCounter":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuyCounter"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BuySLCount":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuySLCount"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellEntryPrice":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellEntryPrice"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellCounter":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellCounter"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellSLCount":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellSLCount"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BuyTriggerAfterJump":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("BuyTriggerAfterJump"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellLastScalpSL":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellLastScalpSL"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellNextJump":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellNextJump"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellScalpOpenPosition":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellScalpOpenPosition"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SellTriggerAfterJump":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>(strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("SellTriggerAfterJump"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;

                case Column_StartInfo_Static + "ClientID":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    // Taken from the runtime info's own StrategyInstanceInfo rather than from the
                    // strategyInstanceInfo argument, and shown without any lookup among published
                    // parameters.
                    cellInfo.CellValue = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.ClientID;
                    cellInfo.CellBackColor = StaticParamBackColor;
                    cellInfo.CellForeColor = System.Drawing.Color.Black;
                    cellInfo.RequireToupdate = true;
                    break;

                // Profit and loss columns are per instance only; the total row shows "N/A" rather
                // than a sum.
                case Column_StartInfo_Static + "RealizedMTM":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>
                        (strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("RealizedMTM"));

                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;                        
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;

                case Column_StartInfo_Static + "UnRealizedMTM":
                    if (cellInfo.IsTotalRow)
                    {
                        cellInfo.CellValue = "N/A";
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault<StrategyPublishParameterDetailedInfo>
                        (strategyParameterInfo1 => strategyParameterInfo1.Name.Equals("UnRealizedMTM"));

                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        cellInfo.CellValue = strategyPublishParameterDetailedInfo.Value;                        
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = System.Drawing.Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
            }
        }
        
        #region  Custom subscribers
        const string CustomColumn_BID = "BID";
        const string CustomColumn_ASK = "ASK";
        const string CustomColumn_LTP = "LTP";
        /// <summary>
        /// Prefix that marks a static column key; every key built in StrategyPageCustomColumns and
        /// matched in UpdateColumnValueAndStyle starts with it. As a constant it can appear in the
        /// case labels above its declaration.
        /// </summary>
        const string Column_StartInfo_Static = "$#";
        const string Column_StartInfo_Dynamic = "#$";
        const string Column_StartInfo_Custom = "##";
        #endregion

        #endregion

        #region Customization Provider Method

        /// <summary>
        /// Sets up the provider in a fixed order: the script parser singleton receives this
        /// provider and the logger, the toolbar items are built, then the upload worker is created.
        /// The toolbar handlers depend on the last two steps, and UploadScripts reads from the
        /// parser.
        /// </summary>
        public override void Initialize()
        {
            ScriptUploadFileParser.Instance.Init(this, this.ApplicationLogger);
            // Logs how many instances the collection already holds when the plugin starts.
            this.ApplicationLogger.WriteLine(LogType.Information, "Strategy Instance Count : " + this.StrategyInstanceCollection.GetStrategyInstanceCount());
            CreateToolStripItems();

            _backGroundWorker = new BackgroundWorker();
            // Only DoWork is attached, so the worker raises no progress or completion callback
            // here; results appear only in the log and the instance list.
            _backGroundWorker.DoWork += new DoWorkEventHandler(_backGroundWorker_DoWork);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so UploadScripts and the one-second waits it triggers do
        /// not block the UI.
        /// </summary>
        void _backGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            UploadScripts();
        }


        #endregion

        /// <summary>
        /// Exposes the base class's config directory through the handler interface, for holders of
        /// the ICustomizationHandler reference such as the parser and the creation form, which both
        /// receive this provider.
        /// </summary>
        System.IO.DirectoryInfo ICustomizationHandler.StrategyPluginsConfigDirectory { get { return base.StrategyPluginsConfigDirectory; } }

        /// <summary>
        /// Builds the IV object and parameter arrays for a new instance and asks the instance
        /// collection to create it. The steps run in order: map IV objects to the instrument,
        /// reject an unmapped one, fill parameters by name, create, then subscribe market data on
        /// success. Returns false with a prefixed message on failure.
        /// </summary>
        private bool CreateStrategyInstanceInternal(string instanceName, Instrument instrument, int instanceID, bool activateProfiling, bool orderRouting, int buyMaxPos, double buyScalpEntryDiffPer //Buy
            , double buy1JumpDiffPer, double buy2JumpDiffPer, double buyJumpTrigger, double buy1LastScalpSL, double buy2LastScalpSL, int buyFactor
            , int sellMaxPos, double sellScalpEntryDiffPer   //Sell
            , double sell1JumpDiffPer, double sell2JumpDiffPer, double sellJumpTrigger, double sell1LastScalpSL, double sell2LastScalpSL, int sellFactor
            , int triggerDecision, int capping, int maxModification, int buyRule, int pairID, int slThresholdYellowRule, int slThresholdGreenRule
            , string startTime, string squareOffTime, string clientID, out string errorString)
        {
            // Arrays are sized to the strategy's IV objects; entries are filled only for names
            // handled below, and the rest keep their default, whose value is 0.
            KeyValuePair<IVObject, long>[] ivObjects = new KeyValuePair<IVObject, long>[this.StrategyInfo.IVObjects.Length];
            KeyValuePair<IVObject, Instrument>[] ivObjectInstrumentPairs = new KeyValuePair<IVObject, Instrument>[this.StrategyInfo.IVObjects.Length];
            for (int i = 0; i < this.StrategyInfo.IVObjects.Length; i++)
            {
                // IVObjectBuy and IVObjectSell both receive the same instrument, so one instrument
                // serves both sides.
                IVObject ivObject = this.StrategyInfo.IVObjects[i].Clone();
                if (ivObject.Name == "IVObjectBuy")
                {
                    ivObjects[i] = new KeyValuePair<IVObject, long>(ivObject, instrument.InstrumentID);
                    ivObjectInstrumentPairs[i] = new KeyValuePair<IVObject, Instrument>(ivObject, instrument);
                }
                else if (ivObject.Name == "IVObjectSell")
                {
                    ivObjects[i] = new KeyValuePair<IVObject, long>(ivObject, instrument.InstrumentID);
                    ivObjectInstrumentPairs[i] = new KeyValuePair<IVObject, Instrument>(ivObject, instrument);
                }
            }

            foreach (KeyValuePair<IVObject, long> ivObject in ivObjects)
            {
                // A value of 0 marks an IV object with no instrument; creation stops here, before
                // any parameters are built.
                if (ivObject.Value == 0)
                {
                    errorString = "Instrument is not assigned for IVObject [" + ivObject.Key.Name + "].";
                    return false;
                }
            }

            // Every parameter of the strategy definition is cloned in order; names handled by the
            // switch take the passed arguments, and any other parameter keeps the value from the
            // definition. Names are matched case-sensitively and must equal the definition's
            // parameter names exactly.
            StrategyParameterInfo[] parameters = new StrategyParameterInfo[this.StrategyInfo.StrategyParameters.Length];
            for (int i = 0; i < this.StrategyInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo parameterInfo = this.StrategyInfo.StrategyParameters[i].Clone();

                switch (parameterInfo.Name)
                {
                    case "Activate Profiling":
                        parameterInfo.Value = activateProfiling;
                        break;
                    case "Order Routing Enabled":
                        parameterInfo.Value = orderRouting;
                        break;
                    case "BuyMaxOpenPosition":
                        parameterInfo.Value = buyMaxPos;
                        break;
                    case "BuyScalpEntryDiffPercentage":
                        parameterInfo.Value = buyScalpEntryDiffPer;
                        break;

                    // The numbered arguments map to Hedged and Naked in opposite ways: for the
                    // jump difference 1 is Hedged and 2 is Naked, while for the last-scalp SL 1 is
                    // Naked and 2 is Hedged. The sell side follows the same mapping, so callers
                    // must pass values in this order.
                    case "BuyHedgedJumpDiffPer":
                        parameterInfo.Value = buy1JumpDiffPer;
                        break;
                    case "BuyNakedJumpDiffPer":
                        parameterInfo.Value = buy2JumpDiffPer;
                        break;
                    case "BuyJumpTriggerPer":
                        parameterInfo.Value = buyJumpTrigger;
                        break;
                    case "BuyNakedLastScalpSLPer":
                        parameterInfo.Value = buy1LastScalpSL;
                        break;
                    case "BuyHedgedLastScalpSLPer":  // end Buy set inputs 
                        parameterInfo.Value = buy2LastScalpSL;
                        break;
                    case "BuyFactor":
                        parameterInfo.Value = buyFactor;
                        break;
                    
                    case "SellMaxOpenPosition":
                        parameterInfo.Value = sellMaxPos;
                        break;
                    case "SellScalpEntryDiffPercentage":
                        parameterInfo.Value = sellScalpEntryDiffPer;
                        break;

                    case "SellHedgedJumpDiffPer":
                        parameterInfo.Value = sell1JumpDiffPer;
                        break;
                    case "SellNakedJumpDiffPer":
                        parameterInfo.Value = sell2JumpDiffPer;
                        break;
                    // The sell trigger parameter is named SellJumpTrigger, without the Per suffix
                    // of BuyJumpTriggerPer.
                    case "SellJumpTrigger":
                        parameterInfo.Value = sellJumpTrigger;
                        break;
                    case "SellNakedLastScalpSLPer":
                        parameterInfo.Value = sell1LastScalpSL;
                        break;
                    case "SellHedgedLastScalpSLPer":   // end sell set inputs
                        parameterInfo.Value = sell2LastScalpSL;
                        break;
                    case "SellFactor":
                        parameterInfo.Value = sellFactor;
                        break;

                    case "TriggerDecision":
                        parameterInfo.Value = triggerDecision;
                        break;
                    case "Capping":
                        parameterInfo.Value = capping;
                        break;
                    case "MaxModification":
                        parameterInfo.Value = maxModification;
                        break;
                    case "BuyRule":
                        parameterInfo.Value = buyRule;
                        break;
                    case "PairID":
                        parameterInfo.Value = pairID;
                        break;
                    case "SLThresholdYellowRule":
                        parameterInfo.Value = slThresholdYellowRule;
                        break;
                    case "SLThresholdGreenRule":
                        parameterInfo.Value = slThresholdGreenRule;
                        break;
                    // Start and square-off times are stored as the strings received, without
                    // parsing.
                    case "StartTime":
                        parameterInfo.Value = startTime;
                        break;
                    case "SquareOffTime":
                        parameterInfo.Value = squareOffTime;
                        break;
                }

                parameters[i] = parameterInfo;
            }

            /*Invoke the Strategy Instance creation method*/
            bool result = this.StrategyInstanceCollection.CreateStrategyInstance(instanceName, this.StrategyInfo.ConstantID, clientID, ivObjects, parameters, out errorString);
            if (result == true)
            {
                // After a successful creation the instrument's market data is subscribed under the
                // key from InstrumentSubscriptionKeyName, and the calling thread then blocks for
                // one second. From UploadScripts this is the worker thread, so each created
                // instance adds a second to the upload.
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrument, string.Format(InstrumentSubscriptionKeyName, instrument.InstrumentID), null);
                Thread.Sleep(1000);
            }

            if (result == false)
            {
                // The collection's error gets a prefix before it is logged and returned; an error
                // "X" becomes "Strategy Instance not created. Error : X".
                errorString = "Strategy Instance not created. Error : " + errorString;
                this.ApplicationLogger.WriteLine(LogType.Error, errorString);
                return false;
            }
            else
            {
                ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(instrument, string.Format(InstrumentSubscriptionKeyName, instrument.InstrumentID), null);
                return true;
            }
        }

        /// <summary>
        /// Handler-interface entry for instance creation; it passes every argument straight to
        /// CreateStrategyInstanceInternal and returns its result and error text unchanged.
        /// </summary>
        bool ICustomizationHandler.CreateStrategyInstance(string instanceName, Instrument instrument, int instanceID, bool activateProfiling, bool orderRouting, int buyMaxPos, double buyScalpEntryDiffPer //Buy
            , double buy1JumpDiffPer, double buy2JumpDiffPer, double buyJumpTrigger, double buy1LastScalpSL, double buy2LastScalpSL, int buyFactor
            , int sellMaxPos, double sellScalpEntryDiffPer   //Sell
            , double sell1JumpDiffPer, double sell2JumpDiffPer, double sellJumpTrigger, double sell1LastScalpSL, double sell2LastScalpSL, int sellFactor
            , int triggerDecision, int capping, int maxModification, int buyRule, int pairID, int slThresholdYellowRule, int slThresholdGreenRule
            , string startTime, string squareOffTime, string clientID, out string errorString)
        {
            bool result = this.CreateStrategyInstanceInternal(instanceName, instrument, instanceID, activateProfiling, orderRouting, buyMaxPos, buyScalpEntryDiffPer
                , buy1JumpDiffPer, buy2JumpDiffPer, buyJumpTrigger, buy1LastScalpSL, buy2LastScalpSL, buyFactor
                , sellMaxPos, sellScalpEntryDiffPer   //Sell
                , sell1JumpDiffPer, sell2JumpDiffPer, sellJumpTrigger, sell1LastScalpSL, sell2LastScalpSL, sellFactor
                , triggerDecision, capping, maxModification, buyRule, pairID, slThresholdYellowRule, slThresholdGreenRule
                , startTime, squareOffTime
                , clientID
                , out errorString);
            if (result == true)
            {
                return true;
            }
            else
                return false;
        }

    }
}
