/*
 * Connects a cash-versus-futures pair strategy to the trading client's strategy page. It supplies
 * the creation and parameter-change dialogs, the custom grid columns and how each cell is filled
 * and colored, the toolbar controls, and the creation of an instance from one future and one cash
 * instrument. Cells draw on two sources per instance, both looked up by exact name: configured
 * values in StrategyInstanceInfo.StrategyParameters and live values in the runtime
 * StrategyPublishParameters. Every parameter edit clones the instance's whole parameter array,
 * changes one entry and submits the array through
 * StrategyInstanceCollection.ChangeStrategyInstanceParameter, logging any rejection instead of
 * throwing. Initialize must run before StrategyToolbarItems is read, because it builds the
 * controls that property returns.
 */
using CYTEVIO.Base.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Base.Core;
using CYTEVIO.Base.Common.InstrumentInfo;
using System.Drawing;
using CYTEVIO.Blitz.Strategy.CashFuturesX1;
using CYTEVIO.Base.Common.Message;
using CYTEVIO.Blitz.Core.Notification;

namespace CYTEVIO.Blitz.Strategy.Plugins.CashFuturesX1
{
    /// <summary>
    /// Marks the class as a strategy plugin under the identifier string. The class extends the base
    /// customization provider for the strategy page and also implements ICustomizationHandler; it
    /// passes itself as that handler to the creation form it builds.
    /// </summary>
    [StrategyPlugin("{2B93CA4F-4338-4CE9-8127-F2EC1A65D29E}")]
    public class CustomizationProvider : StrategyCustomizationProvider, ICustomizationHandler
    {
        /// <summary>
        /// Column-key prefixes. Every key declared in StrategyPageCustomColumns and matched in
        /// UpdateColumnValueAndStyle starts with the "$#" held by the first constant, but those
        /// places write out the full literal key rather than building it from these constants.
        /// </summary>
        private const string Column_StartInfo_Static = "$#";
        private const string Column_StartInfo_Dynamic = "#$";
        private const string Column_StartInfo_Custom = "##";

        #region Strategy Instance UI Managment
        /// <summary>
        /// Cached dialogs, built lazily. A dialog is rebuilt only when its field is null or the
        /// previous form has been disposed, so repeated requests return the same window while it is
        /// still alive.
        /// </summary>
        private StrategyCreationForm _strategyCreationForm = null;
        private ChangeParameterUserControl _parameterChangeDialog = null;

        /// <summary>
        /// Change Parameter dialog
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // The null check and the IsDisposed check together decide whether to rebuild. Init
            // runs only on a freshly built control, so the dialog is bound to
            // StrategyInstanceCollection once per dialog object, not once per request.
            if (_parameterChangeDialog == null || (_parameterChangeDialog != null && _parameterChangeDialog.IsDisposed))
            {
                _parameterChangeDialog = new ChangeParameterUserControl();
                // Binds the new dialog to the shared instance collection before it is first shown.
                _parameterChangeDialog.Init(StrategyInstanceCollection);
            }
            // Runs on every call, including when the cached dialog is reused. This makes the
            // dialog show the instance passed in now rather than the one it was last opened for.
            _parameterChangeDialog.ResetActiveStrategyInstance(strategyInstanceRuntimePropertyInfo);
            return _parameterChangeDialog;
        }

        /// <summary>
        /// Strategy Creation Dialog
        /// </summary>
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // Same lazy rebuild rule as the parameter dialog. Nothing is reset when the form is
            // reused, so a live creation form keeps whatever it was showing. The form is given
            // this provider, which implements ICustomizationHandler.
            if (_strategyCreationForm == null || (_strategyCreationForm != null && _strategyCreationForm.IsDisposed))
            {
                _strategyCreationForm = new StrategyCreationForm(strategyInfo, this);
                // Init is called once, right after construction. A reused form is not initialized
                // again.
                _strategyCreationForm.Init();
            }
            return _strategyCreationForm;
        }

        /// <summary>
        /// Accepts every mapping. errorString is cleared and true is returned without looking at
        /// ivToInstrumentMap, so the call from CreateStrategyInstance never rejects an instance on
        /// instrument grounds.
        /// </summary>
        public override bool ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString)
        {
            errorString = string.Empty;

            return true;
        }

        /// <summary>
        /// Explicit interface member. It forwards an action command for one instance ID directly to
        /// the shared instance collection, without checking or changing it here.
        /// </summary>
        void ICustomizationHandler.ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo)
        {
            StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceID, actionCommandInfo);
        }
        #endregion

        #region Strategy Related UI Initialization

        /// <summary>
        /// Foreground colors used by UpdateColumnValueAndStyle. Green marks a favorable state:
        /// matched legs, a met spread condition or a strictly positive MTM. Red marks the opposite,
        /// or a side that is full. Black is used for plain configured values.
        /// </summary>
        private System.Drawing.Color NormalForeColor = System.Drawing.Color.Black;
        private System.Drawing.Color PositiveForeColor = System.Drawing.Color.Green;
        private System.Drawing.Color NegativeForeColor = System.Drawing.Color.Red;

        /// <summary>
        /// Builds a new, empty array on each read. No context-menu commands are offered, so
        /// ExecuteContextCommand never has a command name to handle.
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
        /// Builds the toolbar controls. StrategyToolbarItems returns the fields that this step
        /// fills, so they are still null if that property is read before Initialize runs.
        /// </summary>
        public override void Initialize()
        {
            CreateToolStripItems();
        }

        /// <summary>
        /// The list is rebuilt on every read. The first argument of each column is the key that
        /// UpdateColumnValueAndStyle switches on, and a key with no matching case there falls to
        /// the default branch, where the cell is left unchanged. Columns tagged C. belong to the
        /// BFSC side and R. to the SFBC side; the NetPos and MTM columns combine or summarize both
        /// sides. Numeric columns declare int or double, matching the casts used when their values
        /// are read.
        /// </summary>
        public override SyncGridColumn[] StrategyPageCustomColumns
        {
            get
            {
                return new List<SyncGridColumn>()
                {
                   new SyncGridColumn("$#AStop",60,"AStop"), 
                   new SyncGridColumn("$#BFSC Order Quantity",85,"C.Qty", typeof(int)),
                    new SyncGridColumn("$#BFSC Max Position",60,"C.MaxPos",typeof(int)),
                    new SyncGridColumn("$#BFSC Market Spread",100,"C.MSpread",typeof(double)),
                    new SyncGridColumn("$#BFSC Target Benchmark",100,"C.TSpread",typeof(double)),
                    new SyncGridColumn("$#BFSC Last Executed Spread",100,"C.LESpread",typeof(double)),
                    new SyncGridColumn("$#BFSC Avg Executed Spread",100,"C.AvgESpread",typeof(double)),
                    new SyncGridColumn("$#BFSC Bidding Leg",40,"C.Bidding"),
                    new SyncGridColumn("$#BFSC Future Exit Bidding Logic",40,"C.FutExitPolicy"),
                    new SyncGridColumn("$#BFSC Cash Exit Bidding Logic",40,"C.CashExitPolicy"),
                    new SyncGridColumn("$#BFSC Future Pos",80,"C.PosFuture",typeof(int)),
                    new SyncGridColumn("$#BFSC Cash Pos",80,"C.PosCash",typeof(int)),

                   new SyncGridColumn("$#SFBC Order Quantity",85,"R.Qty",typeof(int)),
                    new SyncGridColumn("$#SFBC Max Position",60,"R.MaxPos",typeof(int)),
                    new SyncGridColumn("$#SFBC Market Spread",100,"R.MSpread",typeof(double)),
                    new SyncGridColumn("$#SFBC Target Benchmark",100,"R.TSpread",typeof(double)),
                    new SyncGridColumn("$#SFBC Last Executed Spread",100,"R.LESpread",typeof(double)),
                    new SyncGridColumn("$#SFBC Avg Executed Spread",100,"R.AvgESpread",typeof(double)),
                    new SyncGridColumn("$#SFBC Bidding Leg",40,"R.Bidding"),
                    new SyncGridColumn("$#SFBC Future Exit Bidding Logic",40,"R.FutExitPolicy"),
                    new SyncGridColumn("$#SFBC Cash Exit Bidding Logic",40,"R.CashExitPolicy"),
                    new SyncGridColumn("$#SFBC Future Pos",80,"R.PosFuture",typeof(int)),
                    new SyncGridColumn("$#SFBC Cash Pos",80,"R.PosCash",typeof(int)),

                    new SyncGridColumn("$#NetPosI1",80,"NetPos I1",typeof(int)),
                    new SyncGridColumn("$#NetPosI2",80,"NetPos I2",typeof(int)),
                    

                   new SyncGridColumn("$#BFSCMTM",100,"C.MTM",typeof(double)),
                    new SyncGridColumn("$#SFBCMTM",100,"R.MTM",typeof(double)),
                    new SyncGridColumn("$#MTM",100,"MTM",typeof(double)),
                }.ToArray();
            }
        }

        /// <summary>
        /// Returns the controls built by CreateToolStripItems in this order: the group-set controls
        /// (header label, parameter picker, "=" label, value box, change-to-all and
        /// change-to-selected buttons), then the two AStop buttons.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                return new List<ToolStripItem>()
                {
                    _toolStripGropSetLabelHeader,
                    _toolStripButtonGroupSetCombobox,
                    _toolStripGropSetLabelEqualTo,
                    _toolStripGropSetTextboxValue,
                    _toolStripGropSetButtonChangeToAll,
                    _toolStripGropSetButtonChangeToSelected,
                     
                    _toolStripButtonAStopAll,
                    _toolStripButtonAStopSelected
                }.ToArray();
            }
        }
        /// <summary>
        /// The strategy page gets no total row. UpdateColumnValueAndStyle still checks IsTotalRow
        /// before it looks up the instrument.
        /// </summary>
        public override bool HasTotalRowsForStrategyInstancePage
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Display names shown in the group-set combo box. UpdateStrategyInstanceParameter switches
        /// on these same strings and maps each one to a strategy parameter name, so changing a
        /// display name here changes both places. The text in brackets tells the user the expected
        /// input: Y or N for flags, and a whole number for quantities and positions.
        /// </summary>
        public const string GroupSetParameter_DisplayName_OrderRoutingEnabled= "Order Routing (Y / N)";
        public const string GroupSetParameter_DisplayName_ActivateProfiling = "Activate Profiling (Y / N)";
        public const string GroupSetParameter_DisplayName_OrderProfiling = "Order Profiling (Y / N)";
        public const string GroupSetParameter_DisplayName_BFSCOrderQty = "BFSC Order Qty (int)";
        public const string GroupSetParameter_DisplayName_BFSCMaxPosition = "BFSC Max Position (int)";

        public const string GroupSetParameter_DisplayName_SFBCOrderQty = "SFBC Order Qty (int)";
        public const string GroupSetParameter_DisplayName_SFBCMaxPosition = "SFBC Max Position (int)";


        #region Update Column Value and Style
        /// <summary>
        /// Updating CellValue and Style 
        /// </summary>
        public override void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CellInfo cellInfo)
        {
            // Cleared first so that an unrecognized column is not repainted. Cases that show a
            // single configured or published value set the flag back to true only when that value
            // was found. The max-position, market-spread, position and NetPos cases always set it,
            // treating missing inputs as 0 or false.
            cellInfo.RequireToupdate = false;
            Instrument iv = null;
            if (!cellInfo.IsTotalRow)
                iv = strategyInstanceRuntimePropertyInfo.GetInstrument("IV");

            // Each case finds its source by exact, case-sensitive name with FirstOrDefault, so a
            // renamed parameter simply returns null. Configured inputs come from
            // strategyInstanceInfo.StrategyParameters. Live figures come from the runtime
            // StrategyPublishParameters: positions, spreads, MTM and the spread-condition flags.
            switch (columnName)
            {
                case "$#AStop":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("AStop"));
                        if (spi != null)
                        {
                            bool mode = false;
                            // The stored value is converted to text and parsed, so both a boxed
                            // true and the string "True" show On. Text that is not a boolean
                            // leaves mode false and shows Off.
                            bool.TryParse(spi.Value.ToString(), out mode);
                            if (mode)
                                cellInfo.CellValue = "On";
                            else
                                cellInfo.CellValue = "Off";

                            // Every cell painted by this method gets StaticParamBackColor as its
                            // background; only the foreground color signals state.
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // Shows the configured BFSC order quantity exactly as stored, whether it is a
                // number or numeric text.
                case "$#BFSC Order Quantity":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Order Quantity"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // Red means the BFSC side is full and balanced: the future and cash legs hold the
                // same absolute size, and that size has reached the configured limit. Example:
                // future -50, cash 50 and max 50 give 50 = 50 and 50 ≥ 50, so the text is red;
                // with cash 40 the legs differ and it stays black.
                case "$#BFSC Max Position":
                    {
                        int futuerPos = 0;
                        StrategyPublishParameterDetailedInfo netPosFutureParamInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Future Pos"));
                        // Published positions are read with a direct (int) cast, so they must be
                        // published as boxed ints.
                        if (netPosFutureParamInfo != null)
                            futuerPos = (int)netPosFutureParamInfo.Value;
                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo netPosCashParamInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Cash Pos"));
                        if (netPosCashParamInfo != null)
                            cashPos = (int)netPosCashParamInfo.Value;

                        int maxPos = 0;

                        // If the limit parameter is missing, maxPos stays 0 and the cell value is
                        // not written. Flat legs (0 and 0) then already satisfy the red condition.
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Max Position"));
                        if (spi != null)
                        {
                            // The (int) cast needs the configured limit to be a boxed int.
                            // UpdateStrategyInstanceParameter writes edited max positions back as
                            // int, which matches this cast.
                            maxPos = (int)spi.Value;

                            cellInfo.CellValue = spi.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (Math.Abs(futuerPos) == Math.Abs(cashPos) && Math.Abs(futuerPos) >= maxPos)
                            cellInfo.CellForeColor = NegativeForeColor;
                        else
                            cellInfo.CellForeColor = NormalForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }

                // The cell shows the published market spread, but its color comes from a separate
                // published flag named "ConditionBFSCSpread": green when the flag is true, red
                // when it is false or not published.
                case "$#BFSC Market Spread":
                    {
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Market Spread"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;
                        }
                        bool isBFSC = false;
                        StrategyPublishParameterDetailedInfo spi2 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("ConditionBFSCSpread"));
                        if (spi2 != null)
                        {
                            // The (bool) cast requires the flag to be published as a boxed bool.
                            isBFSC = (bool)spi2.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (isBFSC)
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }

                // Configured target benchmark, shown as stored, in black.
                case "$#BFSC Target Benchmark":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Target Benchmark"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // Last executed spread comes from the runtime published values, not from the
                // configuration.
                case "$#BFSC Last Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Last Executed Spread"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // Average executed spread, also a runtime published value, shown in black.
                case "$#BFSC Avg Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Avg Executed Spread"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                case "$#BFSC Bidding Leg":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Bidding Leg"));
                        if (spi != null)
                        {
                            // The leg is stored as an integer and shown as the name of the
                            // matching BiddingLeg member. An integer with no matching member is
                            // shown as the number itself, because enum ToString falls back to the
                            // numeric value.
                            BiddingLeg biddingLeg = (BiddingLeg)((int)spi.Value);
                            cellInfo.CellValue = biddingLeg.ToString();

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                case "$#BFSC Future Exit Bidding Logic":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Future Exit Bidding Logic"));
                        if (spi != null)
                        {
                            // Same integer-to-enum display, using ExitBiddingLogic for the future
                            // leg's exit rule.
                            ExitBiddingLogic exitBiddingLogic = (ExitBiddingLogic)((int)spi.Value);
                            cellInfo.CellValue = exitBiddingLogic.ToString();

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }
                // Same conversion for the cash leg's exit rule.
                case "$#BFSC Cash Exit Bidding Logic":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Cash Exit Bidding Logic"));
                        if (spi != null)
                        {
                            ExitBiddingLogic exitBiddingLogic = (ExitBiddingLogic)((int)spi.Value);
                            cellInfo.CellValue = exitBiddingLogic.ToString();

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }
                // Shows the BFSC future position. It is green when its absolute size equals the
                // BFSC cash position's and red otherwise; sign is ignored, so a long future
                // against an equal short cash counts as matched. Example: future 30, cash -30 is
                // green; future 30, cash -20 is red. If neither is published, both default to 0
                // and the text is green, but no value is written.
                case "$#BFSC Future Pos":
                    {
                        int futuerPos = 0;

                        StrategyPublishParameterDetailedInfo spiFP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Future Pos"));
                        if (spiFP != null)
                        {
                            futuerPos = (int)spiFP.Value;
                            cellInfo.CellValue = spiFP.Value;
                        }

                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo spiCP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Cash Pos"));
                        if (spiCP != null)
                        {
                            cashPos = (int)spiCP.Value;
                        }


                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (Math.Abs(futuerPos) == Math.Abs(cashPos))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }
                // Mirror of the future-position case with the same matching rule, except that the
                // cell shows the cash position.
                case "$#BFSC Cash Pos":
                    {
                        int futuerPos = 0;

                        StrategyPublishParameterDetailedInfo spiFP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Future Pos"));
                        if (spiFP != null)
                        {
                            futuerPos = (int)spiFP.Value;
                        }

                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo spiCP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Cash Pos"));
                        if (spiCP != null)
                        {
                            cashPos = (int)spiCP.Value;
                            cellInfo.CellValue = spiCP.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (Math.Abs(futuerPos) == Math.Abs(cashPos))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }

                // Green only for strictly positive MTM; zero and losses both show red. The
                // (double) cast requires MTM to be published as a boxed double.
                case "$#BFSCMTM":
                    {
                        StrategyPublishParameterDetailedInfo MTM = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSCMTM"));
                        if (MTM != null)
                        {
                            cellInfo.CellValue = MTM.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            if ((double)MTM.Value > 0)
                                cellInfo.CellForeColor = PositiveForeColor;
                            else
                                cellInfo.CellForeColor = NegativeForeColor;

                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // The SFBC cases from here to the cash exit logic repeat their BFSC counterparts,
                // reading the SFBC-named parameters instead.
                case "$#SFBC Order Quantity":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Order Quantity"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // Same full-and-balanced rule as the BFSC max position, applied to the SFBC future
                // and cash positions and the SFBC limit.
                case "$#SFBC Max Position":
                    {
                        int futuerPos = 0;
                        StrategyPublishParameterDetailedInfo netPosFutureParamInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Future Pos"));
                        if (netPosFutureParamInfo != null)
                            futuerPos = (int)netPosFutureParamInfo.Value;
                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo netPosCashParamInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Cash Pos"));
                        if (netPosCashParamInfo != null)
                            cashPos = (int)netPosCashParamInfo.Value;

                        int maxPos = 0;
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Max Position"));
                        if (spi != null)
                        {
                            maxPos = (int)spi.Value;

                            cellInfo.CellValue = spi.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (Math.Abs(futuerPos) == Math.Abs(cashPos) && Math.Abs(futuerPos) >= maxPos)
                            cellInfo.CellForeColor = NegativeForeColor;
                        else
                            cellInfo.CellForeColor = NormalForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }

                // SFBC counterpart of the market-spread case, colored by the published
                // "ConditionSFBCSpread" flag.
                case "$#SFBC Market Spread":
                    {
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Market Spread"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;
                        }
                        bool isSFBC = false;
                        StrategyPublishParameterDetailedInfo spi2 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("ConditionSFBCSpread"));
                        if (spi2 != null)
                        {
                            isSFBC = (bool)spi2.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (isSFBC)
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }

                case "$#SFBC Target Benchmark":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Target Benchmark"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                case "$#SFBC Last Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Last Executed Spread"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                case "$#SFBC Avg Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Avg Executed Spread"));
                        if (spi != null)
                        {
                            cellInfo.CellValue = spi.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                // Integer stored for the SFBC bidding leg, shown by its BiddingLeg member name.
                case "$#SFBC Bidding Leg":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Bidding Leg"));
                        if (spi != null)
                        {
                            BiddingLeg biddingLeg = (BiddingLeg)((int)spi.Value);
                            cellInfo.CellValue = biddingLeg.ToString();

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }

                case "$#SFBC Future Exit Bidding Logic":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Future Exit Bidding Logic"));
                        if (spi != null)
                        {
                            ExitBiddingLogic exitBiddingLogic = (ExitBiddingLogic)((int)spi.Value);
                            cellInfo.CellValue = exitBiddingLogic.ToString();

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }
                case "$#SFBC Cash Exit Bidding Logic":
                    {
                        StrategyParameterInfo spi = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Cash Exit Bidding Logic"));
                        if (spi != null)
                        {
                            ExitBiddingLogic exitBiddingLogic = (ExitBiddingLogic)((int)spi.Value);
                            cellInfo.CellValue = exitBiddingLogic.ToString();

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }
                // SFBC future position, using the same absolute-size matching against the SFBC
                // cash position.
                case "$#SFBC Future Pos":
                    {
                        int futuerPos = 0;

                        StrategyPublishParameterDetailedInfo spiFP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Future Pos"));
                        if (spiFP != null)
                        {
                            futuerPos = (int)spiFP.Value;
                            cellInfo.CellValue = spiFP.Value;
                        }

                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo spiCP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Cash Pos"));
                        if (spiCP != null)
                        {
                            cashPos = (int)spiCP.Value;
                        }


                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (Math.Abs(futuerPos) == Math.Abs(cashPos))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }
                // SFBC cash position, colored by the same leg-matching rule.
                case "$#SFBC Cash Pos":
                    {
                        int futuerPos = 0;

                        StrategyPublishParameterDetailedInfo spiFP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Future Pos"));
                        if (spiFP != null)
                        {
                            futuerPos = (int)spiFP.Value;
                        }

                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo spiCP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Cash Pos"));
                        if (spiCP != null)
                        {
                            cashPos = (int)spiCP.Value;
                            cellInfo.CellValue = spiCP.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;
                        if (Math.Abs(futuerPos) == Math.Abs(cashPos))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                        break;
                    }



                // Net future position across both sides: BFSC future plus SFBC future, with an
                // unpublished side counted as 0. Example: BFSC future 50 and SFBC future -20 give
                // 30. This case sets no foreground color.
                case "$#NetPosI1":
                    {
                        int futuerPos = 0;
                        StrategyPublishParameterDetailedInfo spi = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Future Pos"));
                        if (spi != null)
                        {
                            futuerPos = (int)spi.Value;
                        }
                        int futuerPosSFBC = 0;
                        StrategyPublishParameterDetailedInfo spi2 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Future Pos"));
                        if (spi2 != null)
                        {
                            futuerPosSFBC = (int)spi2.Value;
                        }
                        // The sum is stored as an int, in line with the int type declared for this
                        // column.
                        cellInfo.CellValue = futuerPos + futuerPosSFBC;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.RequireToupdate = true;
                        break;
                    }

                // Net cash position: BFSC cash plus SFBC cash, each defaulting to 0 when it is not
                // published.
                case "$#NetPosI2":
                    {
                        int cashPOS = 0;
                        StrategyPublishParameterDetailedInfo spiCP = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("BFSC Cash Pos"));
                        if (spiCP != null)
                        {
                            cashPOS = (int)spiCP.Value;
                        }
                        int cashPos = 0;
                        StrategyPublishParameterDetailedInfo spi2 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBC Cash Pos"));
                        if (spi2 != null)
                        {
                            cashPos = (int)spi2.Value;
                        }
                        cellInfo.CellValue = cashPOS + cashPos;
                        cellInfo.CellBackColor = StaticParamBackColor;
                        cellInfo.RequireToupdate = true;
                        break;
                    }
                // SFBC MTM, using the same strictly-positive-is-green rule and boxed-double
                // requirement as the BFSC MTM.
                case "$#SFBCMTM":
                    {
                        StrategyPublishParameterDetailedInfo MTM = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("SFBCMTM"));
                        if (MTM != null)
                        {
                            cellInfo.CellValue = MTM.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            if ((double)MTM.Value > 0)
                                cellInfo.CellForeColor = PositiveForeColor;
                            else
                                cellInfo.CellForeColor = NegativeForeColor;

                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }
                // Overall MTM is read from its own published value rather than being summed here
                // from the two side values.
                case "$#MTM":
                    {
                        StrategyPublishParameterDetailedInfo MTM = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("MTM"));
                        if (MTM != null)
                        {
                            cellInfo.CellValue = MTM.Value;

                            cellInfo.CellBackColor = StaticParamBackColor;
                            if ((double)MTM.Value > 0)
                                cellInfo.CellForeColor = PositiveForeColor;
                            else
                                cellInfo.CellForeColor = NegativeForeColor;

                            cellInfo.RequireToupdate = true;
                        }
                        break;
                    }
                // Any other column name leaves the cell alone, because RequireToupdate was cleared
                // at the top.
                default:
                    break;
            }
        }
        #endregion

        #region Context Command

        /// <summary>
        /// Intentionally empty body. With ContextCommands returning no names, no command name can
        /// reach it.
        /// </summary>
        public override void ExecuteContextCommand(string contextCommandName, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {

        }
        #endregion

        #region ICustomizationHandler
        /// <summary>
        /// Explicit interface members that expose the base provider's logger and settings folder to
        /// anything holding this provider as an ICustomizationHandler, such as the creation form
        /// built in GetStrategyCreationDialog.
        /// </summary>
        CYTEVIO.Common.Lib.ILogger ICustomizationHandler.ApplicationLogger
        {
            get
            {
                return base.ApplicationLogger;
            }
        }

        System.IO.DirectoryInfo ICustomizationHandler.AppSettingsFolder
        {
            get
            {
                return base.AppSettingsFolder;
            }
        }

        /// <summary>
        /// Creates one instance from a future and a cash instrument. In order, it rejects null
        /// instruments, maps each IV object by name to the future or cash instrument, fails if any
        /// object was left without an instrument, runs ValidateAssignedInstruments, and clones the
        /// default parameters with two values forced. It then creates the instance and, only after
        /// success, subscribes market data for both instruments. Each failure returns false with
        /// errorString set, and every failure before the creation call returns before anything is
        /// created.
        /// </summary>
        bool ICustomizationHandler.CreateStrategyInstance(string instanceName, Instrument futureInstrument, Instrument cashInstrument, string clientID, out string errorString)
        {
            // Null instruments are rejected first, because the mapping loop below reads
            // InstrumentID from both.
            if (futureInstrument == null)
            {
                errorString = "Supplied symbol Future should not be null.";
                return false;
            }
            if (cashInstrument == null)
            {
                errorString = "Supplied symbol Cash should not be null.";
                return false;
            }

            // Two parallel arrays indexed like StrategyInfo.IVObjects. One pairs each object with
            // an instrument ID for the creation call; the other pairs it with the instrument
            // itself for validation.
            KeyValuePair<CYTEVIO.Base.Common.IVObject, long>[] objectMap = new KeyValuePair<IVObject, long>[StrategyInfo.IVObjects.Length];
            KeyValuePair<CYTEVIO.Base.Common.IVObject, Instrument>[] ivToInstrumentMap = new KeyValuePair<CYTEVIO.Base.Common.IVObject, Instrument>[StrategyInfo.IVObjects.Length];

            for (int i = 0; i < StrategyInfo.IVObjects.Length; i++)
            {
                IVObject ivObj = StrategyInfo.IVObjects[i].Clone();
                // Both sides of the pair share the same two instruments: the BFSC and SFBC future
                // objects both get the future instrument, and both cash objects get the cash
                // instrument. Names are compared exactly.
                if (ivObj.Name == "BFSC-Future" || ivObj.Name == "SFBC-Future")
                {
                    objectMap[i] = new KeyValuePair<CYTEVIO.Base.Common.IVObject, long>(ivObj, futureInstrument.InstrumentID);
                    ivToInstrumentMap[i] = new KeyValuePair<CYTEVIO.Base.Common.IVObject, Instrument>(ivObj, futureInstrument);
                }
                else if (ivObj.Name == "BFSC-Cash" || ivObj.Name == "SFBC-Cash")
                {
                    objectMap[i] = new KeyValuePair<CYTEVIO.Base.Common.IVObject, long>(ivObj, cashInstrument.InstrumentID);
                    ivToInstrumentMap[i] = new KeyValuePair<CYTEVIO.Base.Common.IVObject, Instrument>(ivObj, cashInstrument);
                }
                else
                {
                    //Code For Reference data, if we have
                    objectMap[i] = new KeyValuePair<IVObject, long>(ivObj, 0);
                    // Any other IV object is given ID 0 and a null instrument. The loop below
                    // treats ID 0 as unassigned, so such an object fails creation with its name in
                    // the message.
                    ivToInstrumentMap[i] = new KeyValuePair<CYTEVIO.Base.Common.IVObject, Instrument>(ivObj, null);
                }
            }

            // An ID of 0 means unassigned. Creation stops here if the strategy declares an IV
            // object beyond the four named ones, or if either instrument itself has ID 0.
            foreach (var ob in objectMap)
            {
                if (ob.Value == 0)
                {
                    errorString = "Instrument is not assigned for IVObject [" + ob.Key.Name + "].";
                    return false;
                }
            }

            // When validation fails, its errorString is returned to the caller unchanged.
            if (!ValidateAssignedInstruments(ivToInstrumentMap, out errorString))
                return false;

            // Parameters start as clones of the strategy's defaults. Only the two named below are
            // overridden, so a new instance always starts with profiling off and order routing on,
            // whatever the defaults say.
            var strategyParameters = new StrategyParameterInfo[StrategyInfo.StrategyParameters.Length];

            for (int i = 0; i < StrategyInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo strategyParam = StrategyInfo.StrategyParameters[i].Clone();
                switch (strategyParam.Name)
                {
                    case "Activate Profiling":
                        strategyParam.Value = false;
                        break;

                    case "Order Routing Enabled":
                        strategyParam.Value = true;
                        break;

                    default:
                        break;
                }
                strategyParameters[i] = strategyParam;
            }

            // On failure the collection's message gets a prefix, and no market data is subscribed.
            bool result = StrategyInstanceCollection.CreateStrategyInstance(instanceName, StrategyInfo.ConstantID, clientID, objectMap, strategyParameters, out errorString);
            if (!result)
            {
                errorString = "Strategy Instance not created. Error : " + errorString;
                return false;
            }

            // The subscription key is the instrument ID, a hyphen and a fixed tag; for example,
            // instrument 1234 gives "1234-StrategyCustomizationProvider". The future and cash
            // instruments are subscribed with separate calls, each passing null as the last
            // argument.
            CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(futureInstrument, string.Format("{0}-{1}", futureInstrument.InstrumentID, "StrategyCustomizationProvider"), null);
            CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(cashInstrument, string.Format("{0}-{1}", cashInstrument.InstrumentID, "StrategyCustomizationProvider"), null);

            return true;
        }

        #endregion

        #region Custom Toolbar Buttons

        /// <summary>
        /// Toolbar controls, created once by CreateToolStripItems and returned by
        /// StrategyToolbarItems. The combo box and text box hold the parameter and value that the
        /// group-set buttons read when they are clicked.
        /// </summary>
        private ToolStripLabel _toolStripGropSetLabelHeader = null;
        private ToolStripButton _toolStripButtonAStopAll = null;
        private ToolStripButton _toolStripButtonAStopSelected = null;

        private ToolStripComboBox _toolStripButtonGroupSetCombobox = null;
        private ToolStripLabel _toolStripGropSetLabelEqualTo = null;
        private ToolStripTextBox _toolStripGropSetTextboxValue = null;

        private ToolStripButton _toolStripGropSetButtonChangeToAll = null;
        private ToolStripButton _toolStripGropSetButtonChangeToSelected = null;

        /// <summary>
        /// Each control is created only while its field is still null, so calling this again adds
        /// no duplicate controls and attaches no click handler twice.
        /// </summary>
        private void CreateToolStripItems()
        {
            if (_toolStripGropSetLabelHeader == null)
            {
                _toolStripGropSetLabelHeader = new ToolStripLabel();
                _toolStripGropSetLabelHeader.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetLabelHeader.Name = "toolStripLabelGroupParameter";
                _toolStripGropSetLabelHeader.Text = "Group Parameter :";
            }
            if (_toolStripButtonAStopAll == null)
            {
                _toolStripButtonAStopAll = new ToolStripButton();
                _toolStripButtonAStopAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripButtonAStopAll.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripButtonAStopAll.Name = "toolStripButtonAStopAll";
                _toolStripButtonAStopAll.Text = "AStop All";
                // AStop All sets AStop on every instance in the collection; the next button limits
                // that to the selected rows.
                _toolStripButtonAStopAll.Click += new EventHandler(OnToolStripButtonAStopAllClicked);
            }
            if (_toolStripButtonAStopSelected == null)
            {
                _toolStripButtonAStopSelected = new ToolStripButton();
                _toolStripButtonAStopSelected.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripButtonAStopSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripButtonAStopSelected.Name = "toolStripButtonAStopSelected";
                _toolStripButtonAStopSelected.Text = "AStop Selected";
                _toolStripButtonAStopSelected.Click += new EventHandler(OnToolStripButtonAStopSelectedClicked);
            }

            if (_toolStripButtonGroupSetCombobox == null)
            {
                _toolStripButtonGroupSetCombobox = new ToolStripComboBox();
                // DropDownList limits the text to one of the listed display names, which are
                // exactly the case labels in UpdateStrategyInstanceParameter.
                _toolStripButtonGroupSetCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                _toolStripButtonGroupSetCombobox.Name = "toolStripButtonGroupSetCombobox";
                // Only the width is set, to 250; the height keeps the control's current value.
                _toolStripButtonGroupSetCombobox.Size = new System.Drawing.Size(250, _toolStripButtonGroupSetCombobox.Size.Height);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_OrderRoutingEnabled);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_ActivateProfiling);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_OrderProfiling);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_BFSCOrderQty);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_BFSCMaxPosition);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_SFBCOrderQty);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_SFBCMaxPosition);
                // Selecting the first entry means the combo text is never empty, so the emptiness
                // check in the click handlers only stops a missing value.
                _toolStripButtonGroupSetCombobox.SelectedIndex = 0;
            }
            if (_toolStripGropSetLabelEqualTo == null)
            {
                _toolStripGropSetLabelEqualTo = new ToolStripLabel();
                _toolStripGropSetLabelEqualTo.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetLabelEqualTo.Name = "toolStripGropSetLabelEqualTo";
                _toolStripGropSetLabelEqualTo.Text = "=";
            }
            if (_toolStripGropSetTextboxValue == null)
            {
                // Free-text value box. Its content is passed as-is to
                // UpdateStrategyInstanceParameter, which does all parsing and checking per
                // instance.
                _toolStripGropSetTextboxValue = new ToolStripTextBox();
                _toolStripGropSetTextboxValue.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetTextboxValue.Name = "toolStripGropSetTextboxValue";
            }
            if (_toolStripGropSetButtonChangeToAll == null)
            {
                _toolStripGropSetButtonChangeToAll = new ToolStripButton();
                _toolStripGropSetButtonChangeToAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripGropSetButtonChangeToAll.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetButtonChangeToAll.Name = "toolStripGropSetButtonChangeToAll";
                _toolStripGropSetButtonChangeToAll.Text = "Change To All";
                // Change To All applies the group edit to every instance; Change To Selected
                // applies it to the page's selected rows.
                _toolStripGropSetButtonChangeToAll.Click += new EventHandler(OnToolStripGroupButtonChangeAllClicked);
            }
            if (_toolStripGropSetButtonChangeToSelected == null)
            {
                _toolStripGropSetButtonChangeToSelected = new ToolStripButton();
                _toolStripGropSetButtonChangeToSelected.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripGropSetButtonChangeToSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetButtonChangeToSelected.Name = "toolStripGropSetButtonChangeToSelected";
                _toolStripGropSetButtonChangeToSelected.Text = "Change To Selected";
                _toolStripGropSetButtonChangeToSelected.Click += new EventHandler(OnToolStripGroupButtonChangeSelectedClicked);
            }

        }

        /// <summary>
        /// Applies one group-set edit to one instance. The display name picked in the combo box
        /// selects a case. Y/N flags are matched in any case and stored as bool. Quantities and
        /// positions accept a plain number to set, or a leading + or - to add to or subtract from
        /// the current value. The full parameter array is then submitted, and any rejection (bad
        /// input, missing parameter, or failure reported by the collection) is written to the
        /// application log rather than shown.
        /// </summary>
        private void UpdateStrategyInstanceParameter(string paramterNameToSet, string paramterValueToAssign, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            bool increment = false;
            bool decrement = false;
            bool paramValueChanged = false;

            StrategyParameterInfo spi = null;

            string errorMessage = string.Empty;

            // The array is rebuilt from Clone() of each entry, and only this array is edited. It
            // is then sent in full to ChangeStrategyInstanceParameter.
            StrategyParameterInfo[] allParameters = new StrategyParameterInfo[strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
            for (int i = 0; i < strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; i++)
                allParameters[i] = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[i].Clone();

            switch (paramterNameToSet)
            {
                case GroupSetParameter_DisplayName_ActivateProfiling:
                    {
                        // boolRes is true only when the text is Y or N in any case. Anything else,
                        // such as "yes" or "1", records "Invalid Value." and changes nothing.
                        bool boolRes = !(paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) && !(paramterValueToAssign.Equals("N", StringComparison.InvariantCultureIgnoreCase)) ? false : true;
                        if (boolRes)
                        {
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Activate Profiling", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                // Stored as a bool: true for Y, false for N.
                                spi.Value = paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                                paramValueChanged = true;
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }
                case GroupSetParameter_DisplayName_OrderProfiling:
                    {
                        bool boolRes = !(paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) && !(paramterValueToAssign.Equals("N", StringComparison.InvariantCultureIgnoreCase)) ? false : true;
                        if (boolRes)
                        {
                            // The "Order Profiling" display entry targets the parameter named
                            // "OrderProfiling", written without a space.
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("OrderProfiling", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                spi.Value = paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                                paramValueChanged = true;
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }
                 case GroupSetParameter_DisplayName_OrderRoutingEnabled:
                    {
                        bool boolRes = !(paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) && !(paramterValueToAssign.Equals("N", StringComparison.InvariantCultureIgnoreCase)) ? false : true;
                        if (boolRes)
                        {
                            // The "Order Routing (Y / N)" entry edits the parameter "Order Routing
                            // Enabled", the same one CreateStrategyInstance turns on for new
                            // instances.
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Order Routing Enabled", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                spi.Value = paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                                paramValueChanged = true;
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }
                case GroupSetParameter_DisplayName_BFSCOrderQty:
                    {
                        // A leading sign switches to relative mode. Every + and - in the text is
                        // then removed, not just the first, before parsing. Example: with a
                        // current value of 100, "+25" gives 125, "-25" gives 75 and "25" gives 25.
                        increment = paramterValueToAssign.StartsWith("+");
                        decrement = paramterValueToAssign.StartsWith("-");
                        if (increment || decrement)
                            paramterValueToAssign = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int paramValueInInt = 0;
                        // The number must parse as an int, otherwise "Invalid Value." is logged.
                        // The current value is read through ToString and parsed, so it can be
                        // stored either as a number or as numeric text.
                        if (int.TryParse(paramterValueToAssign, out paramValueInInt))
                        {
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("BFSC Order Quantity", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                int valueToAssign = 0;
                                if (int.TryParse(spi.Value.ToString(), out valueToAssign))
                                {
                                    // Increment is checked before decrement, and a value with
                                    // neither sign replaces the current one outright.
                                    if (increment)
                                        valueToAssign = valueToAssign + paramValueInInt;
                                    else if (decrement)
                                        valueToAssign = valueToAssign - paramValueInInt;
                                    else
                                        valueToAssign = paramValueInInt;

                                    // Order quantity is written back as text, while the
                                    // max-position cases below write an int.
                                    spi.Value = valueToAssign.ToString();
                                    paramValueChanged = true;
                                }
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }

                // Same relative or absolute rule as order quantity, applied to "BFSC Max
                // Position". The result is stored as an int, which matches the (int) cast
                // UpdateColumnValueAndStyle uses when it paints that column.
                case GroupSetParameter_DisplayName_BFSCMaxPosition:
                    {
                        increment = paramterValueToAssign.StartsWith("+");
                        decrement = paramterValueToAssign.StartsWith("-");
                        if (increment || decrement)
                            paramterValueToAssign = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int paramValueInInt = 0;
                        if (int.TryParse(paramterValueToAssign, out paramValueInInt))
                        {
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("BFSC Max Position", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                int valueToAssign = 0;
                                if (int.TryParse(spi.Value.ToString(), out valueToAssign))
                                {
                                    if (increment)
                                        valueToAssign = valueToAssign + paramValueInInt;
                                    else if (decrement)
                                        valueToAssign = valueToAssign - paramValueInInt;
                                    else
                                        valueToAssign = paramValueInInt;

                                    spi.Value = valueToAssign;
                                    paramValueChanged = true;
                                }
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }


                // SFBC order quantity, following the same rules as the BFSC case and also stored
                // as text.
                case GroupSetParameter_DisplayName_SFBCOrderQty:
                    {
                        increment = paramterValueToAssign.StartsWith("+");
                        decrement = paramterValueToAssign.StartsWith("-");
                        if (increment || decrement)
                            paramterValueToAssign = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int paramValueInInt = 0;
                        if (int.TryParse(paramterValueToAssign, out paramValueInInt))
                        {
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("SFBC Order Quantity", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                int valueToAssign = 0;
                                if (int.TryParse(spi.Value.ToString(), out valueToAssign))
                                {
                                    if (increment)
                                        valueToAssign = valueToAssign + paramValueInInt;
                                    else if (decrement)
                                        valueToAssign = valueToAssign - paramValueInInt;
                                    else
                                        valueToAssign = paramValueInInt;

                                    spi.Value = valueToAssign.ToString();
                                    paramValueChanged = true;
                                }
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }

                // SFBC max position, following the same rules as the BFSC case and stored as an
                // int.
                case GroupSetParameter_DisplayName_SFBCMaxPosition:
                    {
                        increment = paramterValueToAssign.StartsWith("+");
                        decrement = paramterValueToAssign.StartsWith("-");
                        if (increment || decrement)
                            paramterValueToAssign = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int paramValueInInt = 0;
                        if (int.TryParse(paramterValueToAssign, out paramValueInInt))
                        {
                            spi = allParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("SFBC Max Position", StringComparison.InvariantCultureIgnoreCase));
                            if (spi != null)
                            {
                                int valueToAssign = 0;
                                if (int.TryParse(spi.Value.ToString(), out valueToAssign))
                                {
                                    if (increment)
                                        valueToAssign = valueToAssign + paramValueInInt;
                                    else if (decrement)
                                        valueToAssign = valueToAssign - paramValueInInt;
                                    else
                                        valueToAssign = paramValueInInt;

                                    spi.Value = valueToAssign;
                                    paramValueChanged = true;
                                }
                            }
                        }
                        else
                        {
                            errorMessage = "Invalid Value.";
                        }
                        break;
                    }
                // A display name not listed above changes nothing and is logged with an empty
                // reason.
                default:
                    break;
            }

            // Only an applied edit is submitted. If the collection rejects it, errorMessage is
            // replaced by the collection's reason before logging.
            if (paramValueChanged)
            {
                if (!(StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, allParameters, out errorMessage)))
                {
                    ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Exception, string.Format("Value not assigned for Parameter [" + paramterNameToSet + "] of Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorMessage));
                }
            }
            else
            {
                // Without an applied change, the log line carries the validation message. The
                // reason is empty when the value parsed but the named parameter was not found, or
                // the current value did not parse.
                ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Exception, string.Format("Value not assigned for Parameter [" + paramterNameToSet + "] of Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorMessage));
            }
        }

        /// <summary>
        /// Turns AStop on for every instance, visiting them by index. Each instance's full
        /// parameter array is submitted with only AStop set to true; a failure for one instance is
        /// logged, and the loop moves on to the next.
        /// </summary>
        private void OnToolStripButtonAStopAllClicked(object sender, EventArgs e)
        {
            for (int i = 0; i < StrategyInstanceCollection.GetStrategyInstanceCount(); i++)
            {
                IStrategyInstanceRuntimePropertyInfo IStrategyInstanceRuntimePropertyInfo = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(i);
                StrategyParameterInfo[] allParameters = new StrategyParameterInfo[IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
                for (int j = 0; j < IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; j++)
                    allParameters[j] = IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[j].Clone();

                // AStop is matched by exact name and the result is used directly, so each instance
                // is expected to carry an AStop parameter.
                StrategyParameterInfo spi = allParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("AStop"));

                // Set as a boxed bool, which UpdateColumnValueAndStyle's parse shows as On.
                spi.Value = true;

                string errorString = string.Empty;
                if (!(StrategyInstanceCollection.ChangeStrategyInstanceParameter(IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, allParameters, out errorString)))
                {
                    ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Exception, string.Format("AStop mode is not activated for Strategy Instance [{0}]. Reason : {1}", IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
                }
            }
        }

        /// <summary>
        /// Same as AStop All, but limited to the rows currently selected on the strategy page. With
        /// an empty selection the loop does nothing.
        /// </summary>
        private void OnToolStripButtonAStopSelectedClicked(object sender, EventArgs e)
        {
            IStrategyInstanceRuntimePropertyInfo[] selectedIStrategyInstanceRuntimePropertyInfos = StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();

            foreach (IStrategyInstanceRuntimePropertyInfo IStrategyInstanceRuntimePropertyInfo in selectedIStrategyInstanceRuntimePropertyInfos)
            {
                StrategyParameterInfo[] allParameters = new StrategyParameterInfo[IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
                for (int i = 0; i < IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; i++)
                    allParameters[i] = IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[i].Clone();

                StrategyParameterInfo spi = allParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("AStop"));

                spi.Value = true;

                string errorString = string.Empty;
                if (!(StrategyInstanceCollection.ChangeStrategyInstanceParameter(IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, allParameters, out errorString)))
                {
                    ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Exception, string.Format("AStop mode is not activated for Strategy Instance [{0}]. Reason : {1}", IStrategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
                }
            }
        }

        /// <summary>
        /// Reads the chosen display name and the value text once, then applies them to every
        /// instance; an empty value box makes the click do nothing. The same text is parsed
        /// separately for each instance, so a relative value like "+10" adds 10 to each instance's
        /// own current value.
        /// </summary>
        private void OnToolStripGroupButtonChangeAllClicked(object sender, EventArgs e)
        {
            string paramterNameToSet = _toolStripButtonGroupSetCombobox.Text;
            string paramterValueToAssign = _toolStripGropSetTextboxValue.Text;

            if (string.IsNullOrEmpty(paramterNameToSet))
                return;
            if (string.IsNullOrEmpty(paramterValueToAssign))
                return;

            for (int i = 0; i < StrategyInstanceCollection.GetStrategyInstanceCount(); i++)
            {
                IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(i);
                // Each instance is handled independently, so an invalid value or rejected change
                // for one instance is logged and the others still receive the edit.
                UpdateStrategyInstanceParameter(paramterNameToSet, paramterValueToAssign, strategyInstanceRuntimePropertyInfo);
            }
        }

        /// <summary>
        /// Selected-rows variant of Change To All, with the same empty-input checks, applied only
        /// to the instances returned by the page's multiple selection.
        /// </summary>
        private void OnToolStripGroupButtonChangeSelectedClicked(object sender, EventArgs e)
        {
            string paramterNameToSet = _toolStripButtonGroupSetCombobox.Text;
            string paramterValueToAssign = _toolStripGropSetTextboxValue.Text;

            if (string.IsNullOrEmpty(paramterNameToSet))
                return;
            if (string.IsNullOrEmpty(paramterValueToAssign))
                return;

            // The selection is read when the button is clicked, after both inputs have passed
            // their checks.
            IStrategyInstanceRuntimePropertyInfo[] selectedIStrategyInstanceRuntimePropertyInfos = StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();

            foreach (IStrategyInstanceRuntimePropertyInfo IStrategyInstanceRuntimePropertyInfo in selectedIStrategyInstanceRuntimePropertyInfos)
            {
                UpdateStrategyInstanceParameter(paramterNameToSet, paramterValueToAssign, IStrategyInstanceRuntimePropertyInfo);
            }
        }

        #endregion
    }
}
