/*
 * Plugs a two-leg option spread strategy into the client: it hands out cached creation and
 * parameter-change dialogs, declares the grid columns shown for each strategy instance, and fills
 * each grid cell when asked. Through ICustomizationHandler it also lets other code create
 * instances, run action commands, read statistics and write logs. Each column key starts with a
 * two-character prefix that picks where the value comes from: static strategy parameters, runtime
 * publish parameters, or the statistics container. UpdateColumnValueAndStyle switches on exactly
 * the keys that StrategyPageCustomColumns builds, so the two must be changed together.
 * CreateStrategyInstance clones the strategy's template IV objects and parameters, fills in both
 * legs, creates the instance, and then subscribes to market data for both leg instruments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Base.Common;
using CYTEVIO.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.ClientRepository.StatisticsContainer;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Common.Lib;
using CYTEVIO.Blitz.Strategy.Option2LegX2;

namespace CYTEVIO.Blitz.StrategyPlugins.Option2LegX2
{
    [StrategyPlugin("{21444BAF-81C1-4482-8135-3CE4DFE6C26E}")]
    public class OptionSpreadCustomizationProvider : StrategyCustomizationProvider, ICustomizationHandler
    {
        #region Private Data Memebers

        /// <summary>
        /// Format string for market-data subscription keys: CreateStrategyInstance replaces {0}
        /// with a leg's instrument ID, so instrument 12345 gives
        /// "12345-Option2LegX1CustomizationProvider".
        /// </summary>
        private const string InstrumentSubscriptionKeyName = "{0}-Option2LegX1CustomizationProvider";

        /// <summary>
        /// Cached creation form, reused until it is disposed, so at most one live creation form
        /// exists per provider.
        /// </summary>
        private StrategyCreationForm _strategyCreationForm = null;
        /// <summary>
        /// One parameter-change control is shared by all strategy instances;
        /// GetStrategyParameterChangeDialog points it at the requested instance on every call.
        /// </summary>
        private ChangeParameterUserControl _changeParameterUserControl = null;

        //Column Name start wth - "$#" - Static Type - Parmaeter, "#$" - Dynamic Type - Publish Parameter, "##" -  Column is from statistic container
        private const string Column_StartInfo_Static = "$#";
        /// <summary>
        /// Each prefix is concatenated with a parameter or column name to form the grid column key.
        /// The same concatenations are the case labels in UpdateColumnValueAndStyle, so the text
        /// after a static or dynamic prefix must equal the parameter name exactly.
        /// </summary>
        private const string Column_StartInfo_Dynamic = "#$";
        private const string Column_StartInfo_Custom = "##";

        #endregion Private Data Memebers

        #region Public Data Members

        /// <summary>
        /// Each name serves both as the suffix of its custom column key and as that column's header
        /// text.
        /// </summary>
        public const string CustomColumn_NetPositionFL = "FL Pos";
        public const string CustomColumn_NetPositionSL = "SL Pos";
        #endregion Public Data Members

        #region Overrided Members

        /// <summary>
        /// Builds and initialises a new form only when none exists or the previous one was
        /// disposed. Init runs once per new form, so a form that was hidden rather than disposed is
        /// returned exactly as it was left.
        /// </summary>
        public override System.Windows.Forms.Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            if (_strategyCreationForm == null || (_strategyCreationForm != null && _strategyCreationForm.IsDisposed))
            {
                _strategyCreationForm = new StrategyCreationForm(strategyInfo, this);
                _strategyCreationForm.Init();
            }
            return _strategyCreationForm;
        }

        /// <summary>
        /// Uses the same lazy caching as the creation dialog. The control is bound to this provider
        /// and the base StrategyInstanceCollection only when it is created.
        /// </summary>
        public override System.Windows.Forms.Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (_changeParameterUserControl == null || (_changeParameterUserControl != null && _changeParameterUserControl.IsDisposed))
            {
                _changeParameterUserControl = new ChangeParameterUserControl();
                _changeParameterUserControl.Init(this, base.StrategyInstanceCollection);
            }

            // Runs on every request, including when the cached control is reused, so the shared
            // control always shows the instance passed in rather than the previous one.
            _changeParameterUserControl.ResetActiveStrategyInstance(strategyInstanceRuntimePropertyInfo);

            return _changeParameterUserControl;
        }


        /// <summary>
        /// No setup is needed here; the dialogs and columns are built lazily when first requested.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Accepts any assignment and returns an empty error string. The only instrument check in
        /// this class is in CreateStrategyInstance, which rejects a leg whose instrument ID is 0.
        /// </summary>
        public override bool ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString)
        {
            errorString = string.Empty;
            return true;
        }

        /// <summary>
        /// Returns a new empty array on each read, so no context commands are offered for this
        /// strategy.
        /// </summary>
        public override string[] ContextCommands
        {
            get
            {
                List<string> commands = new List<string>();
                return commands.ToArray();
            }
        }

        /// <summary>
        /// Rebuilds the column list on each read. Each entry takes the prefixed key, a width and a
        /// header text, plus an optional value type and format string such as "0.00". The order of
        /// entries here is the order in which they are added.
        /// </summary>
        public override SyncGridColumn[] StrategyPageCustomColumns
        {
            get
            {
                List<SyncGridColumn> columns = new List<SyncGridColumn>();
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "Order Routing Enabled", 80, "Order Routing"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "Activate Profiling", 60, "Profiling"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "BiddingLeg", 60, "Bidding Leg"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "BenchMarkSpread", 60, "U Spread", typeof(double), "0.00"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "FirstLegOrderQuantityInLots", 60, "FL-Qty", typeof(int)));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "SecondLegOrderQuantityInLots", 60, "SL-Qty", typeof(int)));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "FirstLegOrderSide", 60, "FL-Side"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "SecondLegOrderSide", 60, "SL-Side"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Static + "MaxPosition", 60, "Max Pos", typeof(int)));
                // Dynamic columns show values that the running instance publishes, and
                // UpdateColumnValueAndStyle passes them to SetUPDownColor for colouring.
                columns.Add(new SyncGridColumn(Column_StartInfo_Dynamic + "MarketSpread", 80, "M Spread", typeof(double), "0.00"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Dynamic + "FirstLegBiddingPrice", 80, "FL-Bidding Price", typeof(double), "0.00"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Dynamic + "SecondLegBiddingPrice", 80, "SL-Bidding Price", typeof(double), "0.00"));
                columns.Add(new SyncGridColumn(Column_StartInfo_Dynamic + "LastExecutedSpread", 80, "LastExecutedSpread", typeof(double), "0.00"));
                // Custom columns show per-leg net positions in lots, computed from the statistics
                // container rather than from parameters.
                columns.Add(new CYTEVIO.Base.Common.SyncGridColumn(Column_StartInfo_Custom + CustomColumn_NetPositionFL, 60, CustomColumn_NetPositionFL, typeof(int)));
                columns.Add(new CYTEVIO.Base.Common.SyncGridColumn(Column_StartInfo_Custom + CustomColumn_NetPositionSL, 60, CustomColumn_NetPositionSL, typeof(int)));
                return columns.ToArray();
            }
        }

        /// <summary>
        /// Empty list, so this strategy adds no toolbar items.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> strategyToolStripItemsList = new List<ToolStripItem>();

                return strategyToolStripItemsList.ToArray();
            }
        }

        /// <summary>
        /// Reports no total rows; UpdateColumnValueAndStyle still answers any total-row cell with
        /// "N/A".
        /// </summary>
        public override bool HasTotalRowsForStrategyInstancePage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Called once per grid cell with the column key, and writes the value, colours and
        /// RequireToupdate into cellInfo. Static columns read
        /// strategyInstanceInfo.StrategyParameters, dynamic columns read the runtime
        /// StrategyPublishParameters, and custom columns query the statistics container.
        /// </summary>
        public override void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CellInfo cellInfo)
        {
            cellInfo.CellValue = string.Empty;
            cellInfo.CellBackColor = Color.Black;
            cellInfo.CellForeColor = Color.White;
            // Every cell starts out blank, white on black and not flagged for update. Any branch
            // that finds no data leaves it that way; for example, a static column whose parameter
            // is missing stays blank and unflagged.
            cellInfo.RequireToupdate = false;

            // Total rows return before any lookup, so they never touch parameters or statistics.
            if (cellInfo.IsTotalRow)
            {
                cellInfo.CellValue = "N/A";
                cellInfo.RequireToupdate = true;
                return;
            }

            StrategyParameterInfo strategyParameter = null;
            double doubleValue = 0;
            StrategyPublishParameterDetailedInfo strategyPublishParameterDetailedInfo = null;
            // Matches on the full prefixed key; a key not listed here falls to default and keeps
            // the reset cell.
            switch (columnName)
            {
                case Column_StartInfo_Static + "Activate Profiling":
                    // Finds the parameter by exact, case-sensitive name, and the first match wins.
                    // A null result skips all styling, so the cell stays blank.
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Activate Profiling"));
                    if (strategyParameter != null)
                    {
                        bool bActivateProfilingFlag = false;
                        // bool.TryParse ignores case, so "True" or "true" shows On. Anything it
                        // cannot parse, such as "1", leaves the flag false and shows Off.
                        bool.TryParse(strategyParameter.Value.ToString(), out bActivateProfilingFlag);
                        if (bActivateProfilingFlag)
                            cellInfo.CellValue = "On";
                        else
                            cellInfo.CellValue = "Off";

                        // Static parameter cells found here share StaticParamBackColor with black
                        // text and are flagged for update.
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "Order Routing Enabled":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Order Routing Enabled"));
                    if (strategyParameter != null)
                    {
                        bool bOrderRoutingEnabled = false;
                        // Uses the same On/Off rule as Activate Profiling, so an unparsable value
                        // also shows Off.
                        bool.TryParse(strategyParameter.Value.ToString(), out bOrderRoutingEnabled);
                        if (bOrderRoutingEnabled)
                            cellInfo.CellValue = "On";
                        else
                            cellInfo.CellValue = "Off";

                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BiddingLeg":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BiddingLeg"));
                    if (strategyParameter != null)
                    {
                        // The stored value is cast to BiddingLeg and shown by its enum member
                        // name.
                        cellInfo.CellValue = ((BiddingLeg)strategyParameter.Value).ToString();

                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "BenchMarkSpread":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BenchMarkSpread"));
                    if (strategyParameter != null)
                    {
                        // The raw value is passed through, and the grid formats it using the
                        // column's type and "0.00" format.
                        cellInfo.CellValue = strategyParameter.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "FirstLegOrderQuantityInLots":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("FirstLegOrderQuantityInLots"));
                    if (strategyParameter != null)
                    {
                        // Quantities are shown in lots exactly as stored; CreateStrategyInstance
                        // writes them unchanged from the dialog.
                        cellInfo.CellValue = strategyParameter.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "SecondLegOrderQuantityInLots":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SecondLegOrderQuantityInLots"));
                    if (strategyParameter != null)
                    {
                        cellInfo.CellValue = strategyParameter.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                case Column_StartInfo_Static + "MaxPosition":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("MaxPosition"));
                    if (strategyParameter != null)
                    {
                        // MaxPosition is passed through unchanged and typed as int by its column
                        // definition.
                        cellInfo.CellValue = strategyParameter.Value;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                    
                // Order side is stored as an integer: 1 shows Buy in white on blue, 2 shows Sell
                // in white on red, any other integer shows Unsupported, and a non-integer shows
                // "-". This is the same encoding that CreateStrategyInstance writes, so a Sell leg
                // is stored as 2 and appears red.
                case Column_StartInfo_Static + "FirstLegOrderSide":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("FirstLegOrderSide"));
                    if (strategyParameter != null)
                    {
                        int orderSide = 0;
                        // The static colours are set before parsing so that the Unsupported and
                        // "-" outcomes keep them; only Buy and Sell override them.
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        if (Int32.TryParse(strategyParameter.Value.ToString(), out orderSide))
                        {
                            if (orderSide == 1)
                            {
                                cellInfo.CellValue = OrderSide.Buy.ToString();
                                cellInfo.CellBackColor = Color.Blue;
                                cellInfo.CellForeColor = Color.White;
                            }
                            else if (orderSide == 2)
                            {
                                cellInfo.CellValue = OrderSide.Sell.ToString();
                                cellInfo.CellBackColor = Color.Red;
                                cellInfo.CellForeColor = Color.White;
                            }
                            else
                                cellInfo.CellValue = OrderSide.Unsupported.ToString();
                        }
                        else
                        {
                            cellInfo.CellValue = "-";
                        }
                        cellInfo.RequireToupdate = true;
                    }
                    break;

                // Mirrors FirstLegOrderSide for the second leg, using the same 1/2 encoding and
                // colours.
                case Column_StartInfo_Static + "SecondLegOrderSide":
                    strategyParameter = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SecondLegOrderSide"));
                    if (strategyParameter != null)
                    {
                        int orderSide = 0;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.CellForeColor = Color.Black;
                        if (Int32.TryParse(strategyParameter.Value.ToString(), out orderSide))
                        {
                            if (orderSide == 1)
                            {
                                cellInfo.CellValue = OrderSide.Buy.ToString();
                                cellInfo.CellBackColor = Color.Blue;
                                cellInfo.CellForeColor = Color.White;
                            }
                            else if (orderSide == 2)
                            {
                                cellInfo.CellValue = OrderSide.Sell.ToString();
                                cellInfo.CellBackColor = Color.Red;
                                cellInfo.CellForeColor = Color.White;
                            }
                            else
                                cellInfo.CellValue = OrderSide.Unsupported.ToString();
                        }
                        else
                        {
                            cellInfo.CellValue = "-";
                        }
                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Reads the runtime publish parameter by name. A failed parse leaves doubleValue
                // at 0, and a found value is shown as text with two decimals, so 3.456 becomes
                // "3.46".
                case Column_StartInfo_Dynamic + "MarketSpread":
                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("MarketSpread"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        double.TryParse(strategyPublishParameterDetailedInfo.Value.ToString(), out doubleValue);
                        cellInfo.CellValue = doubleValue.ToString("0.00");
                    }
                    else
                    {
                        // When the parameter is missing, the cell gets the number 0 and 0 is also
                        // what SetUPDownColor receives.
                        doubleValue = 0;
                        cellInfo.CellValue = doubleValue;
                    }
                    // The colouring call gets the parsed number rather than the formatted text.
                    // Unlike static columns, dynamic cells are flagged for update whether or not
                    // the parameter exists.
                    SetUPDownColor(strategyInstanceInfo, Column_StartInfo_Dynamic + "MarketSpread", doubleValue, cellInfo);
                    cellInfo.RequireToupdate = true;
                    break;
                // Same pattern as MarketSpread, except that a missing parameter shows the text
                // "0.00".
                case Column_StartInfo_Dynamic + "FirstLegBiddingPrice":
                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("FirstLegBiddingPrice"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        double.TryParse(strategyPublishParameterDetailedInfo.Value.ToString(), out doubleValue);
                        cellInfo.CellValue = doubleValue.ToString("0.00");
                    }
                    else
                    {
                        doubleValue = 0;
                        cellInfo.CellValue = doubleValue.ToString("0.00"); ;
                    }
                    SetUPDownColor(strategyInstanceInfo, Column_StartInfo_Dynamic + "FirstLegBiddingPrice", doubleValue, cellInfo);
                    cellInfo.RequireToupdate = true;
                    break;
                // Same pattern as FirstLegBiddingPrice, applied to the second leg's bidding price.
                case Column_StartInfo_Dynamic + "SecondLegBiddingPrice":
                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SecondLegBiddingPrice"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        double.TryParse(strategyPublishParameterDetailedInfo.Value.ToString(), out doubleValue);
                        cellInfo.CellValue = doubleValue.ToString("0.00");
                    }
                    else
                    {
                        doubleValue = 0;
                        cellInfo.CellValue = doubleValue.ToString("0.00"); ;
                    }
                    SetUPDownColor(strategyInstanceInfo, Column_StartInfo_Dynamic + "SecondLegBiddingPrice", doubleValue, cellInfo);
                    cellInfo.RequireToupdate = true;
                    break;
                // Same pattern again; a missing or unparsable value shows "0.00" and is coloured
                // as 0.
                case Column_StartInfo_Dynamic + "LastExecutedSpread":
                    strategyPublishParameterDetailedInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("LastExecutedSpread"));
                    if (strategyPublishParameterDetailedInfo != null)
                    {
                        double.TryParse(strategyPublishParameterDetailedInfo.Value.ToString(), out doubleValue);
                        cellInfo.CellValue = doubleValue.ToString("0.00");
                    }
                    else
                    {
                        doubleValue = 0;
                        cellInfo.CellValue = doubleValue.ToString("0.00");
                    }
                    SetUPDownColor(strategyInstanceInfo, Column_StartInfo_Dynamic + "LastExecutedSpread", doubleValue, cellInfo);
                    cellInfo.RequireToupdate = true;
                    break;
                
                // The cell defaults to "-". The first-leg IV object is located by its name in the
                // instance's IV-to-instrument map; when it is absent, FindIndex gives -1 and the
                // cell stays "-" with default colours and no update flag.
                case Column_StartInfo_Custom + CustomColumn_NetPositionFL:
                    cellInfo.CellValue = "-";
                    int iStrategyInstanceStatistics = Array.FindIndex(strategyInstanceInfo.IVObjectToInstrumentIDMap,
                        entry => entry.Key.Name.Equals("IV-Option-FirstLeg"));
                    // A non-negative index means the first-leg entry is present in the map.
                    if (iStrategyInstanceStatistics >= 0 && iStrategyInstanceStatistics < strategyInstanceInfo.IVObjectToInstrumentIDMap.Length)
                    {
                        KeyValuePair<IVObject, long> kvpairStrategyInstanceStatistics = strategyInstanceInfo.IVObjectToInstrumentIDMap[iStrategyInstanceStatistics];
                        // Statistics are keyed by strategy instance ID together with the IV object
                        // taken from the map entry.
                        IStrategyInstanceStatistics strategyInstanceStatistics = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(
                            strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, kvpairStrategyInstanceStatistics.Key);
                        if (strategyInstanceStatistics != null)
                        {
                            // Converts the net position into lots, so a net position of 150 with a
                            // lot size of 50 shows 3. When no statistics exist, the cell keeps "-"
                            // but still gets custom colours and the update flag.
                            cellInfo.CellValue = strategyInstanceStatistics.NetPosition / strategyInstanceStatistics.Instrument.LotSize;
                        }

                        cellInfo.CellBackColor = CustomColumnBackColor;
                        cellInfo.CellForeColor = Color.Black;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Mirrors the first-leg column, using the IV object named "IV-Option-SecondLeg".
                case Column_StartInfo_Custom + CustomColumn_NetPositionSL:
                    cellInfo.CellValue = "-";
                    int iStrategyInstanceStatistics1 = Array.FindIndex(strategyInstanceInfo.IVObjectToInstrumentIDMap,
                        entry => entry.Key.Name.Equals("IV-Option-SecondLeg"));
                    if (iStrategyInstanceStatistics1 >= 0 && iStrategyInstanceStatistics1 < strategyInstanceInfo.IVObjectToInstrumentIDMap.Length)
                    {
                        KeyValuePair<IVObject, long> kvpairStrategyInstanceStatistics = strategyInstanceInfo.IVObjectToInstrumentIDMap[iStrategyInstanceStatistics1];
                        IStrategyInstanceStatistics strategyInstanceStatistics = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(
                            strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, kvpairStrategyInstanceStatistics.Key);
                        if (strategyInstanceStatistics != null)
                        {
                            cellInfo.CellValue = strategyInstanceStatistics.NetPosition / strategyInstanceStatistics.Instrument.LotSize;
                        }

                        cellInfo.CellBackColor = CustomColumnBackColor;
                        cellInfo.CellForeColor = Color.Black;

                        cellInfo.RequireToupdate = true;
                    }
                    break;

                // Unknown keys return with the cell left blank, white on black and unflagged.
                default:
                    return;
            }
        }

        #endregion Overrided Members

        #region Public Methods

        /// <summary>
        /// These explicit implementations are reachable only through an ICustomizationHandler
        /// reference. This one forwards the statistics lookup unchanged to the container.
        /// </summary>
        IStrategyInstanceStatistics ICustomizationHandler.GetStrategyInstanceStatistics(long strategyInstanceID, IVObject ivObject)
        {
            return OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(strategyInstanceID, ivObject);
        }

        /// <summary>
        /// Forwards the action command to the instance collection, which acts on the given instance
        /// ID.
        /// </summary>
        void ICustomizationHandler.ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo)
        {
            StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceID, actionCommandInfo);
        }

        /// <summary>
        /// Exposes the inherited instance collection to handler callers.
        /// </summary>
        IStrategyInstanceCollection ICustomizationHandler.StrategyInstanceCollection
        {
            get
            {
                return StrategyInstanceCollection;
            }
        }

        /// <summary>
        /// Delegates to the override above, so it returns true with an empty error string.
        /// </summary>
        bool ICustomizationHandler.ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString)
        {
            return ValidateAssignedInstruments(ivToInstrumentMap, out errorString);
        }

        /// <summary>
        /// Returns false with errorString set when a leg has no instrument or the collection
        /// refuses the instance. On success it subscribes to both legs' market data and returns
        /// true.
        /// </summary>
        bool ICustomizationHandler.CreateStrategyInstance(string instanceName, Options firstLegInstrument, Options secondLegInstrument,
            OrderSide firstLegOrderSide, OrderSide secondLegOrderSide, int orderQtyInLotsLeg1, int orderQtyInLotsLeg2, string clientID, out string errorString)
        {
            // Both arrays are indexed like StrategyInfo.IVObjects; only the ID map, holding
            // instrument IDs, is passed to CreateStrategyInstance.
            KeyValuePair<IVObject, long>[] ivInstrumentMap = new KeyValuePair<IVObject, long>[StrategyInfo.IVObjects.Length];
            KeyValuePair<IVObject, Instrument>[] ivInstrumentMap1 = new KeyValuePair<IVObject, Instrument>[StrategyInfo.IVObjects.Length];
            for (int i = 0; i < StrategyInfo.IVObjects.Length; i++)
            {
                // Cloning keeps the template IV objects in StrategyInfo apart from the new
                // instance; both arrays hold the same clone at each index.
                IVObject ivObjectToUpdate = StrategyInfo.IVObjects[i].Clone();

                // Only the two named leg IV objects receive instruments. Any other IV object
                // leaves its slot at the default value, whose instrument ID is 0.
                if (ivObjectToUpdate.Name == "IV-Option-FirstLeg")
                {
                    ivInstrumentMap[i] = new KeyValuePair<IVObject, long>(ivObjectToUpdate, firstLegInstrument.InstrumentID);
                    ivInstrumentMap1[i] = new KeyValuePair<IVObject, Instrument>(ivObjectToUpdate, firstLegInstrument);
                }
                else if (ivObjectToUpdate.Name == "IV-Option-SecondLeg")
                {
                    ivInstrumentMap[i] = new KeyValuePair<IVObject, long>(ivObjectToUpdate, secondLegInstrument.InstrumentID);
                    ivInstrumentMap1[i] = new KeyValuePair<IVObject, Instrument>(ivObjectToUpdate, secondLegInstrument);
                }
            }
            // An instrument ID of 0 counts as unassigned. The first such slot ends creation with
            // false and names its IV object in the message, before any parameter is built.
            foreach (KeyValuePair<IVObject, long> kvp in ivInstrumentMap)
            {
                if (kvp.Value == 0)
                {
                    errorString = "Instrument is not assigned for IVObject [" + kvp.Key.Name + "].";
                    return false;
                }
            }

            // Every template parameter is cloned, and only the four leg settings below are
            // overwritten from the arguments. All other parameters keep their template values.
            StrategyParameterInfo[] strategyParameters = new StrategyParameterInfo[StrategyInfo.StrategyParameters.Length];
            for (int i = 0; i < StrategyInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo strategyParameterInfo = StrategyInfo.StrategyParameters[i].Clone();

                if (strategyParameterInfo.Name == "FirstLegOrderSide")
                {
                    // Buy is stored as 1 and Sell as 2, with 0 for any other side.
                    // UpdateColumnValueAndStyle decodes the same numbers, so both places must
                    // change together.
                    if (firstLegOrderSide == OrderSide.Buy)
                        strategyParameterInfo.Value = 1;
                    else if (firstLegOrderSide == OrderSide.Sell)
                        strategyParameterInfo.Value = 2;
                    else
                        strategyParameterInfo.Value = 0;
                }
                else if (strategyParameterInfo.Name == "SecondLegOrderSide")
                {
                    if (secondLegOrderSide == OrderSide.Buy)
                        strategyParameterInfo.Value = 1;
                    else if (secondLegOrderSide == OrderSide.Sell)
                        strategyParameterInfo.Value = 2;
                    else
                        strategyParameterInfo.Value = 0;
                }
                else if (strategyParameterInfo.Name == "FirstLegOrderQuantityInLots")
                {
                    // Quantities are stored in lots as given, and the grid shows them unchanged.
                    strategyParameterInfo.Value = orderQtyInLotsLeg1;
                }
                else if (strategyParameterInfo.Name == "SecondLegOrderQuantityInLots")
                {
                    strategyParameterInfo.Value = orderQtyInLotsLeg2;
                }

                strategyParameters[i] = strategyParameterInfo;
            }

            // Creation uses the strategy's ConstantID and the client ID. On failure, the
            // collection's error is prefixed and returned, and no market data is subscribed.
            bool result = StrategyInstanceCollection.CreateStrategyInstance(instanceName, StrategyInfo.ConstantID, clientID, ivInstrumentMap, strategyParameters, out errorString);
            if (result == false)
            {
                errorString = "Strategy Instance not created. Error : " + errorString;
                return false;
            }

            // Subscribing happens only after the instance exists. Each key is built from that
            // leg's instrument ID via InstrumentSubscriptionKeyName.
            ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(firstLegInstrument,
                String.Format(InstrumentSubscriptionKeyName, firstLegInstrument.InstrumentID), null);

            ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(secondLegInstrument,
                String.Format(InstrumentSubscriptionKeyName, secondLegInstrument.InstrumentID), null);

            return true;
        }

        /// <summary>
        /// Forwards to the inherited TraceStrategyLog so handler callers can write to the strategy
        /// log.
        /// </summary>
        void ICustomizationHandler.TraceStrategyLog(StrategyInstanceInfo strategyInstanceInfo, LogType logType, string message)
        {
            TraceStrategyLog(strategyInstanceInfo, logType, message);
        }

        #endregion Public Methods
    }
}
