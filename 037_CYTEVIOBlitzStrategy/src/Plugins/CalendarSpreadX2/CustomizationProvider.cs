/*
 * Customizes the host's strategy screens for a two-instrument strategy that trades near and far
 * legs in two directions, Conv and Rev. It supplies the grid columns and paints their cells, adds
 * toolbar controls, provides the creation and parameter-change dialogs, and creates instances.
 * Initialize must run first, because it builds the toolbar controls that StrategyToolbarItems
 * returns and it loads the plugin config file. On each refresh, UpdateColumnValueAndStyle looks up
 * an instance's stored parameters and published runtime values by name and writes one cell's value
 * and colors. Toolbar clicks edit a cloned copy of each instance's parameter array and submit the
 * whole array through StrategyInstanceCollection.
 */
namespace CYTEVIO.Blitz.Strategy.Plugins.CalendarSpreadX2
{
    using CYTEVIO.Base.Common;
    using CYTEVIO.Base.Common.InstrumentInfo;
    using CYTEVIO.Base.Common.Message;
    using CYTEVIO.Base.Core;
    using CYTEVIO.Blitz.Client.Core;
    using CYTEVIO.Blitz.ClientRepository;
    using CYTEVIO.Blitz.Core;
    using CYTEVIO.Blitz.Strategy.CalendarSpreadX2;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Derives from the host's customization provider base and also implements
    /// ICustomizationHandler. The creation form receives this object. The explicit interface
    /// members further down expose logging, the settings folder, instance creation and action
    /// commands only to callers that hold the interface.
    /// </summary>
    [StrategyPlugin("{D51FCD0F-C790-46A7-8222-F3E4595F4A75}")]
    public class CustomizationProvider : StrategyCustomizationProvider, ICustomizationHandler
    {

        #region Private Constants

        /// <summary>
        /// Prefix joined to every grid column key in StrategyPageCustomColumns.
        /// UpdateColumnValueAndStyle switches on the same concatenations, so a column's key and its
        /// case label must always change together, or the column stays blank.
        /// </summary>
        private const string Column_StartInfo_Static = "$#";
        private const string Column_StartInfo_Dynamic = "#$";
        private const string Column_StartInfo_Custom = "##";

        #endregion

        #region Private Data Members

        /// <summary>
        /// Cell text colors. Normal is used for plain values. Positive marks balanced legs, a true
        /// spread condition or an MTM above zero. Negative marks unbalanced legs, a false or
        /// missing spread condition, an MTM of zero or below, and a max position that has been
        /// reached.
        /// </summary>
        private Color NormalForeColor = Color.Black;
        private Color PositiveForeColor = Color.Green;
        private Color NegativeForeColor = Color.Red;
        /// <summary>
        /// Toolbar controls are created once by CreateToolStripItems and returned through
        /// StrategyToolbarItems. Each field stays null until Initialize has run.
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
        /// Cached dialogs. Each Get...Dialog method keeps returning the same form object until that
        /// form is disposed, and only then builds a new one.
        /// </summary>
        private StrategyCreationForm _strategyCreationForm = null;
        private ChangeParameterUserControl _parameterChangeDialog = null;
        /// <summary>
        /// This holds only the file name. Initialize joins it to the host's
        /// StrategyPluginsConfigDirectory to get the full path that it loads.
        /// </summary>
        private string _pluginConfigFileName = "CalendarSpreadX2_PluginConfig.ini";

        /// <summary>
        /// These texts are the items shown in the group-set combobox.
        /// UpdateStrategyInstanceParameter switches on the same constants, so each text is both the
        /// visible label and the key that picks which strategy parameter an edit targets. The
        /// bracketed suffix tells the user what input is accepted: Y or N for flags, a whole number
        /// for quantities.
        /// </summary>
        public const string GroupSetParameter_DisplayName_OrderRoutingEnabled = "Order Routing (Y / N)";
        public const string GroupSetParameter_DisplayName_ActivateProfiling = "Activate Profiling (Y / N)";
        public const string GroupSetParameter_DisplayName_ConvOrderQty = "Conv Order Qty (int)";
        public const string GroupSetParameter_DisplayName_ConvMaxPosition = "Conv Max Position (int)";
        public const string GroupSetParameter_DisplayName_RevOrderQty = "Rev Order Qty (int)";
        public const string GroupSetParameter_DisplayName_RevMaxPosition = "Rev Max Position (int)";

        #endregion

        #region StrategyPluginCustomizationProvider Implementation

        /// <summary>
        /// Order matters here. The toolbar controls are built before anything else, so that
        /// StrategyToolbarItems has real items to hand back.
        /// </summary>
        public override void Initialize()
        {
            CreateToolStripItems();

            // Loads the plugin config file from the host's plugin config directory into the shared
            // PluginConfig instance and passes the host's application logger along with it.
            PluginConfig.Instance.LoadFromConfigFiles(new FileInfo(Path.Combine(this.StrategyPluginsConfigDirectory.FullName, _pluginConfigFileName)), ApplicationLogger);
        }

        /// <summary>
        /// Returns one shared parameter-change form. The form is built and bound to the instance
        /// collection only when none exists yet or the previous one has been disposed. On every
        /// call it is then pointed at the instance passed in.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (_parameterChangeDialog == null || (_parameterChangeDialog != null && _parameterChangeDialog.IsDisposed))
            {
                // Init gets the whole instance collection, not a single instance. This is why a
                // reused form only needs re-pointing below rather than a rebuild.
                _parameterChangeDialog = new ChangeParameterUserControl();
                _parameterChangeDialog.Init(this.StrategyInstanceCollection);
            }

            // Runs on every call, including when the form is reused, so the dialog works on the
            // instance passed in now rather than the one shown last time.
            _parameterChangeDialog.ResetActiveStrategyInstance(strategyInstanceRuntimePropertyInfo);

            return _parameterChangeDialog;
        }

        /// <summary>
        /// Uses the same caching as the parameter dialog, but has no per-call reset. A reused form
        /// keeps the strategyInfo it was constructed with, so the argument of later calls has no
        /// effect until that form is disposed.
        /// </summary>
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            if (_strategyCreationForm == null || (_strategyCreationForm != null && _strategyCreationForm.IsDisposed))
            {
                // The form receives this provider as well as the strategy info. Init runs once,
                // right after construction.
                _strategyCreationForm = new StrategyCreationForm(strategyInfo, this);
                _strategyCreationForm.Init();
            }

            return _strategyCreationForm;
        }

        /// <summary>
        /// Accepts every instrument mapping: it clears errorString and returns true. As a result,
        /// the validation step inside CreateStrategyInstance passes whenever it is reached.
        /// </summary>
        public override bool ValidateAssignedInstruments(KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap, out string errorString)
        {
            errorString = string.Empty;
            return true;
        }

        /// <summary>
        /// The list is always empty, so the host is given no context commands for this strategy's
        /// rows.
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
        /// Declares the grid columns in display order. Each entry gives the key (prefix plus name),
        /// a width in pixels and a short header, and numeric columns also pass a value type.
        /// Untyped columns receive text, such as On/Off, enum names and bidding info. The property
        /// builds a new array on each read.
        /// </summary>
        public override SyncGridColumn[] StrategyPageCustomColumns
        {
            get
            {
                List<SyncGridColumn> customiseColumns = new List<SyncGridColumn>();

                #region Static

                // The Conv block and the Rev block list the same twelve columns in the same order,
                // so the two directions line up column for column.
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "AStop", 60, "AStop"));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Order Quantity", 85, "C.Qty", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Max Position", 60, "C.MaxPos", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Market Spread", 100, "C.MSpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Target Benchmark", 100, "C.TSpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Last Executed Spread", 100, "C.LESpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Avg Executed Spread", 100, "C.AvgESpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Avg Slippage", 100, "C.AvgSlippage", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Bidding Leg", 40, "C.Bidding"));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Exit Bidding Logic", 40, "C.ExitPolicy"));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Near Pos", 80, "C.PosNear", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Conv Far Pos", 80, "C.PosFar", typeof(int)));

                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Order Quantity", 85, "R.Qty", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Max Position", 60, "R.MaxPos", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Market Spread", 100, "R.MSpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Target Benchmark", 100, "R.TSpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Last Executed Spread", 100, "R.LESpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Avg Executed Spread", 100, "R.AvgESpread", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Avg Slippage", 100, "R.AvgSlippage", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Bidding Leg", 40, "R.Bidding"));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Exit Bidding Logic", 40, "R.ExitPolicy"));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Near Pos", 80, "R.PosNear", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "Rev Far Pos", 80, "R.PosFar", typeof(int)));

                // Bidding info columns show text published by the running strategy, or an empty
                // string when nothing has been published.
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "ConvBiddingInfo", 40, "C.BiddingInfo"));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "RevBiddingInfo", 40, "R.BiddingInfo"));

                // Net position per instrument. I1 adds the Conv and Rev near legs, and I2 adds the
                // Conv and Rev far legs.
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "NetPosI1", 80, "NetPos I1", typeof(int)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "NetPosI2", 80, "NetPos I2", typeof(int)));

                // Profit columns for each direction and in total. UpdateColumnValueAndStyle colors
                // them green only when the value is above zero.
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "ConvMTM", 100, "C.MTM", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "RevMTM", 100, "R.MTM", typeof(double)));
                customiseColumns.Add(new SyncGridColumn(Column_StartInfo_Static + "MTM", 100, "MTM", typeof(double)));

                #endregion


                return customiseColumns.ToArray();
            }
        }

        /// <summary>
        /// Returns the controls built in CreateToolStripItems, in this order: the group-set header
        /// label, the parameter combobox, the '=' label, the value box and its two apply buttons,
        /// then the two AStop buttons. The same control objects are returned on every read. If this
        /// is read before Initialize, every entry is null.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> items = new List<ToolStripItem>();

                items.Add(_toolStripGropSetLabelHeader);
                items.Add(_toolStripButtonGroupSetCombobox);
                items.Add(_toolStripGropSetLabelEqualTo);
                items.Add(_toolStripGropSetTextboxValue);
                items.Add(_toolStripGropSetButtonChangeToAll);
                items.Add(_toolStripGropSetButtonChangeToSelected);

                items.Add(_toolStripButtonAStopAll);
                items.Add(_toolStripButtonAStopSelected);


                return items.ToArray();
            }
        }

        /// <summary>
        /// Tells the host this strategy page has no totals row.
        /// </summary>
        public override bool HasTotalRowsForStrategyInstancePage
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Fills one grid cell for one strategy instance. Values come from two sources, each looked
        /// up by exact name. StrategyParameters holds the settings stored on the instance;
        /// StrategyPublishParameters holds values the running strategy publishes. RequireToupdate
        /// starts false, so a column not listed below leaves the cell untouched. Most cases set it
        /// true only after a lookup succeeds. The max-position, market-spread, near/far,
        /// net-position and bidding-info cases set it true anyway and fall back to zero, false or
        /// empty defaults.
        /// </summary>
        public override void UpdateColumnValueAndStyle(string columnName, StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo, CellInfo cellInfo)
        {
            //default
            cellInfo.RequireToupdate = false;

            Instrument inst = null;

            if (cellInfo.IsTotalRow == false)
                inst = strategyInstanceRuntimePropertyInfo.GetInstrument("IV");

            switch (columnName)
            {
                // Reads AStop through its string form, so a boxed true and the text "True" both
                // show On. A value that bool.TryParse rejects shows Off.
                case Column_StartInfo_Static + "AStop":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("AStop"));

                        if (pinfo != null)
                        {
                            bool isOn = false;
                            bool.TryParse(pinfo.Value.ToString(), out isOn);

                            if (isOn) cellInfo.CellValue = "On";
                            else cellInfo.CellValue = "Off";

                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Shows the stored value exactly as it is. After a toolbar group edit, this
                // parameter holds the number as text.
                case Column_StartInfo_Static + "Conv Order Quantity":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Order Quantity"));

                        if (pinfo != null)
                        {
                            cellInfo.CellValue = pinfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Turns the max-position text red when the two Conv legs are the same absolute
                // size and that size has reached the limit. For example, near 5, far -5 and max 5
                // give |5| == |-5| and 5 >= 5, so the text is red; near 5 and far -3 stay black. A
                // leg that has not been published counts as 0.
                case Column_StartInfo_Static + "Conv Max Position":
                    {
                        int convPosNear = 0;
                        StrategyPublishParameterDetailedInfo publishInfoNear = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Near Pos"));
                        if (publishInfoNear != null)
                        {
                            // The published value is unboxed directly to int, so the strategy must
                            // publish these positions as boxed ints.
                            convPosNear = (int)publishInfoNear.Value;
                        }

                        int convPosFar = 0;
                        StrategyPublishParameterDetailedInfo publishInfoFar = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Far Pos"));
                        if (publishInfoFar != null)
                        {
                            convPosFar = (int)publishInfoFar.Value;
                        }

                        int convMaxPosition = 0;
                        // Unlike the position legs, the limit comes from the instance's stored
                        // parameters, not from published values.
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Max Position"));

                        if (pinfo != null)
                        {
                            // The group-set toolbar stores Max Position as an int, which keeps
                            // this unboxing valid after an edit.
                            convMaxPosition = (int)pinfo.Value;
                            cellInfo.CellValue = pinfo.Value;
                        }

                        // If the max parameter is missing, the limit stays 0 and no cell value is
                        // written. Balanced legs, even 0 and 0, still produce red text in that
                        // case.
                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (Math.Abs(convPosNear) == Math.Abs(convPosFar) &&
                            Math.Abs(convPosNear) >= convMaxPosition)
                            cellInfo.CellForeColor = NegativeForeColor;
                        else
                            cellInfo.CellForeColor = NormalForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // The value and the color come from two separate published entries: the spread
                // itself and the ConditionConvSpread flag. The text is green when the flag is
                // true, and red when it is false or not yet published. The cell is marked for
                // update even when the spread value is missing.
                case Column_StartInfo_Static + "Conv Market Spread":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Market Spread"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                        }

                        bool isPositonSpread = false;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("ConditionConvSpread"));
                        if (publishInfo1 != null)
                        {
                            // The flag is unboxed to bool, so the strategy must publish it as a
                            // bool.
                            isPositonSpread = (bool)publishInfo1.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (isPositonSpread)
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Target benchmark is a stored setting, not a published value, so it shows even
                // before the strategy publishes anything.
                case Column_StartInfo_Static + "Conv Target Benchmark":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Target Benchmark"));

                        if (pinfo != null)
                        {
                            cellInfo.CellValue = pinfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Last executed spread, average executed spread and average slippage are copied
                // from published values with normal coloring. Nothing is written until the
                // strategy has published them.
                case Column_StartInfo_Static + "Conv Last Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Last Executed Spread"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                case Column_StartInfo_Static + "Conv Avg Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Avg Executed Spread"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                case Column_StartInfo_Static + "Conv Avg Slippage":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Avg Slippage"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // The stored integer is cast to BiddingLeg and shown by its member name. An
                // integer with no matching member shows as the number itself, which is how enum
                // ToString behaves.
                case Column_StartInfo_Static + "Conv Bidding Leg":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Bidding Leg"));

                        if (pinfo != null)
                        {
                            BiddingLeg convBiddingLeg = (BiddingLeg)((int)pinfo.Value);

                            cellInfo.CellValue = convBiddingLeg.ToString();
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Works like the bidding leg case, but converts through ExitBiddingLogic. The
                // local variable keeps the name used in the case above.
                case Column_StartInfo_Static + "Conv Exit Bidding Logic":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Exit Bidding Logic"));

                        if (pinfo != null)
                        {
                            ExitBiddingLogic convBiddingLeg = (ExitBiddingLogic)((int)pinfo.Value);

                            cellInfo.CellValue = convBiddingLeg.ToString();
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Shows the near quantity and colors it by leg balance. The text is green when
                // near and far have the same absolute size, for example 3 and -3, and red for 3
                // and -2. The far lookup only feeds the color.
                case Column_StartInfo_Static + "Conv Near Pos":
                    {
                        int convPosNear = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Near Pos"));
                        if (publishInfo != null)
                        {
                            convPosNear = (int)publishInfo.Value;
                            cellInfo.CellValue = publishInfo.Value;
                        }

                        int convPosFar = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Far Pos"));
                        if (publishInfo1 != null)
                        {
                            convPosFar = (int)publishInfo1.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        // Far Pos runs the same comparison with the roles swapped, so the two
                        // cells always show the same color.
                        if (Math.Abs(convPosNear) == Math.Abs(convPosFar))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Mirror of the near case: the far value is shown, and the near value is only used
                // in the comparison.
                case Column_StartInfo_Static + "Conv Far Pos":
                    {

                        int convPosNear = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Near Pos"));
                        if (publishInfo != null)
                        {
                            convPosNear = (int)publishInfo.Value;
                        }

                        int convPosFar = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Far Pos"));
                        if (publishInfo1 != null)
                        {
                            convPosFar = (int)publishInfo1.Value;
                            cellInfo.CellValue = publishInfo1.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (Math.Abs(convPosNear) == Math.Abs(convPosFar))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Green only for a result above zero; zero and losses are red. The published value
                // must be a boxed double for the cast to succeed.
                case Column_StartInfo_Static + "ConvMTM":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("ConvMTM"));
                        if (publishInfo != null)
                        {

                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;

                            if ((double)publishInfo.Value > 0)
                                cellInfo.CellForeColor = PositiveForeColor;
                            else
                                cellInfo.CellForeColor = NegativeForeColor;

                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Rev direction from here down repeats the Conv cases, reading the entries whose
                // names start with Rev.
                case Column_StartInfo_Static + "Rev Order Quantity":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Order Quantity"));

                        if (pinfo != null)
                        {
                            cellInfo.CellValue = pinfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Uses the same red-at-limit test as the Conv case, applied to the Rev legs and
                // Rev Max Position. The local variables keep their conv names but hold Rev values.
                case Column_StartInfo_Static + "Rev Max Position":
                    {

                        int convPosNear = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Near Pos"));
                        if (publishInfo != null)
                        {
                            convPosNear = (int)publishInfo.Value;
                        }

                        int convPosFar = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Far Pos"));
                        if (publishInfo1 != null)
                        {
                            convPosFar = (int)publishInfo1.Value;
                        }

                        int convMaxPosition = 0;
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Max Position"));

                        if (pinfo != null)
                        {
                            convMaxPosition = (int)pinfo.Value;
                            cellInfo.CellValue = pinfo.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (Math.Abs(convPosNear) == Math.Abs(convPosFar) &&
                            Math.Abs(convPosNear) >= convMaxPosition)
                            cellInfo.CellForeColor = NegativeForeColor;
                        else
                            cellInfo.CellForeColor = NormalForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Here the color follows ConditionRevSpread: green when it is true, red when it is
                // false or missing.
                case Column_StartInfo_Static + "Rev Market Spread":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Market Spread"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                        }

                        bool isPositonSpread = false;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("ConditionRevSpread"));
                        if (publishInfo1 != null)
                        {
                            isPositonSpread = (bool)publishInfo1.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (isPositonSpread)
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Stored setting, shown with normal coloring whenever the parameter exists.
                case Column_StartInfo_Static + "Rev Target Benchmark":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Target Benchmark"));

                        if (pinfo != null)
                        {
                            cellInfo.CellValue = pinfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Published Rev execution figures are copied unchanged once they exist.
                case Column_StartInfo_Static + "Rev Last Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Last Executed Spread"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                case Column_StartInfo_Static + "Rev Avg Executed Spread":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Avg Executed Spread"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                case Column_StartInfo_Static + "Rev Avg Slippage":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Avg Slippage"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // The stored integer is shown by its BiddingLeg name, as in the Conv case.
                case Column_StartInfo_Static + "Rev Bidding Leg":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Bidding Leg"));

                        if (pinfo != null)
                        {
                            BiddingLeg convBiddingLeg = (BiddingLeg)((int)pinfo.Value);

                            cellInfo.CellValue = convBiddingLeg.ToString();
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // The stored integer is shown by its ExitBiddingLogic name.
                case Column_StartInfo_Static + "Rev Exit Bidding Logic":
                    {
                        StrategyParameterInfo pinfo = strategyInstanceInfo.StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Exit Bidding Logic"));

                        if (pinfo != null)
                        {
                            ExitBiddingLogic convBiddingLeg = (ExitBiddingLogic)((int)pinfo.Value);

                            cellInfo.CellValue = convBiddingLeg.ToString();
                            cellInfo.CellBackColor = StaticParamBackColor;
                            cellInfo.CellForeColor = NormalForeColor;
                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Rev near quantity, green when |near| equals |far| for the Rev legs.
                case Column_StartInfo_Static + "Rev Near Pos":
                    {
                        int convPosNear = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Near Pos"));
                        if (publishInfo != null)
                        {
                            convPosNear = (int)publishInfo.Value;
                            cellInfo.CellValue = publishInfo.Value;
                        }

                        int convPosFar = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Far Pos"));
                        if (publishInfo1 != null)
                        {
                            convPosFar = (int)publishInfo1.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (Math.Abs(convPosNear) == Math.Abs(convPosFar))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Rev far quantity, using the same balance test, so it matches the Rev near cell's
                // color.
                case Column_StartInfo_Static + "Rev Far Pos":
                    {
                        int convPosNear = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Near Pos"));
                        if (publishInfo != null)
                        {
                            convPosNear = (int)publishInfo.Value;
                        }

                        int convPosFar = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Far Pos"));
                        if (publishInfo1 != null)
                        {
                            convPosFar = (int)publishInfo1.Value;
                            cellInfo.CellValue = publishInfo1.Value;
                        }

                        cellInfo.CellBackColor = StaticParamBackColor;

                        if (Math.Abs(convPosNear) == Math.Abs(convPosFar))
                            cellInfo.CellForeColor = PositiveForeColor;
                        else
                            cellInfo.CellForeColor = NegativeForeColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Net position in the near instrument is Conv near plus Rev near. For example,
                // Conv near 4 and Rev near -1 show 3. A missing entry counts as 0, and this case
                // sets no text color.
                case Column_StartInfo_Static + "NetPosI1":
                    {
                        int Pos1 = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Near Pos"));
                        if (publishInfo != null)
                        {
                            Pos1 = (int)publishInfo.Value;
                        }

                        int Pos2 = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Near Pos"));
                        if (publishInfo1 != null)
                        {
                            Pos2 = (int)publishInfo1.Value;
                        }

                        // The sum is written as an int, which matches the int type declared for
                        // the NetPos I1 column.
                        cellInfo.CellValue = (Pos1 + Pos2);
                        cellInfo.CellBackColor = StaticParamBackColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Shows the published text, or an empty string before anything is published, so an
                // earlier value in the cell is overwritten. No colors are set in this case.
                case Column_StartInfo_Static + "ConvBiddingInfo":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("ConvBiddingInfo"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                        }
                        else
                        {
                            cellInfo.CellValue = string.Empty;
                        }

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Rev counterpart of the bidding info cell, with the same empty-string fallback.
                case Column_StartInfo_Static + "RevBiddingInfo":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("RevBiddingInfo"));
                        if (publishInfo != null)
                        {
                            cellInfo.CellValue = publishInfo.Value;
                        }
                        else
                        {
                            cellInfo.CellValue = string.Empty;
                        }

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Far-instrument counterpart: Conv far plus Rev far. For example, -4 and 1 show
                // -3.
                case Column_StartInfo_Static + "NetPosI2":
                    {
                        int Pos1 = 0;
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Conv Far Pos"));
                        if (publishInfo != null)
                        {
                            Pos1 = (int)publishInfo.Value;
                        }

                        int Pos2 = 0;
                        StrategyPublishParameterDetailedInfo publishInfo1 = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("Rev Far Pos"));
                        if (publishInfo1 != null)
                        {
                            Pos2 = (int)publishInfo1.Value;
                        }

                        cellInfo.CellValue = (Pos1 + Pos2);
                        cellInfo.CellBackColor = StaticParamBackColor;

                        cellInfo.RequireToupdate = true;
                    }
                    break;
                // Rev direction MTM, using the same rule: green only above zero.
                case Column_StartInfo_Static + "RevMTM":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("RevMTM"));
                        if (publishInfo != null)
                        {

                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;

                            if ((double)publishInfo.Value > 0)
                                cellInfo.CellForeColor = PositiveForeColor;
                            else
                                cellInfo.CellForeColor = NegativeForeColor;

                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
                // Total MTM as published by the strategy. It is read directly rather than computed
                // from the Conv and Rev cells.
                case Column_StartInfo_Static + "MTM":
                    {
                        StrategyPublishParameterDetailedInfo publishInfo = strategyInstanceRuntimePropertyInfo.StrategyPublishParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("MTM"));
                        if (publishInfo != null)
                        {

                            cellInfo.CellValue = publishInfo.Value;
                            cellInfo.CellBackColor = StaticParamBackColor;

                            if ((double)publishInfo.Value > 0)
                                cellInfo.CellForeColor = PositiveForeColor;
                            else
                                cellInfo.CellForeColor = NegativeForeColor;

                            cellInfo.RequireToupdate = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Has an empty body. ContextCommands offers no commands that could lead here.
        /// </summary>
        public override void ExecuteContextCommand(string contextCommandName, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {

        }

        #endregion

        #region ICustomizationHandler Implementation

        /// <summary>
        /// The explicit interface members forward to the base class, so code that holds only an
        /// ICustomizationHandler can log and find the settings folder.
        /// </summary>
        CYTEVIO.Common.Lib.ILogger ICustomizationHandler.ApplicationLogger
        {
            get { return this.ApplicationLogger; }
        }

        DirectoryInfo ICustomizationHandler.AppSettingsFolder
        {
            get { return this.AppSettingsFolder; }
        }

        /// <summary>
        /// Builds and registers one strategy instance from two instruments: nseInstrument fills the
        /// near IV objects and bseInstrument the far ones, and both are required. The steps run in
        /// order: map the IV objects, reject any unmapped one, validate, seed the parameters,
        /// create, then subscribe to market data. Any failure before creation returns false with
        /// errorString set.
        /// </summary>
        bool ICustomizationHandler.CreateStrategyInstance(string instanceName, Instrument nseInstrument, Instrument bseInstrument, string clientID, out string errorString)
        {
            // The null checks come first because the mapping loop reads InstrumentID from both
            // instruments.
            if(nseInstrument == null)
            {
                errorString = "Supplied symbol Near should not be null.";
                return false;
            }
            else  if (bseInstrument == null)
            {
                errorString = "Supplied symbol Far should not be null.";
                return false;
            }
            else
            {
                // Two parallel arrays, sized to the strategy's IV objects. The id map is used for
                // creation and the Instrument map for validation. Index i holds the same cloned
                // IVObject in both arrays.
                KeyValuePair<IVObject, long>[] ivToInstrumentIDMap = new KeyValuePair<IVObject, long>[this.StrategyInfo.IVObjects.Length];
                KeyValuePair<IVObject, Instrument>[] ivToInstrumentMap = new KeyValuePair<IVObject, Instrument>[this.StrategyInfo.IVObjects.Length];

                //IVObjects Initialization with InstrumentID                
                for (int i = 0; i < this.StrategyInfo.IVObjects.Length; i++)
                {
                    // Cloning means the template IV objects in StrategyInfo are never bound to
                    // this instance's instruments, so the next creation starts clean.
                    IVObject ivObject = this.StrategyInfo.IVObjects[i].Clone();

                    // Both the Conv near and Rev near legs take the first instrument, and both far
                    // legs take the second, so the two directions trade the same pair.
                    if (ivObject.Name == "ConvNear" || ivObject.Name == "RevNear")
                    {
                        ivToInstrumentIDMap[i] = new KeyValuePair<IVObject, long>(ivObject, nseInstrument.InstrumentID);
                        ivToInstrumentMap[i] = new KeyValuePair<IVObject, Instrument>(ivObject, nseInstrument);
                    }
                    else if (ivObject.Name == "ConvFar" || ivObject.Name == "RevFar")
                    {
                        ivToInstrumentIDMap[i] = new KeyValuePair<IVObject, long>(ivObject, bseInstrument.InstrumentID);
                        ivToInstrumentMap[i] = new KeyValuePair<IVObject, Instrument>(ivObject, bseInstrument);
                    }
                    else
                    {
                        // Any IV object with another name gets id 0 and no instrument. The next
                        // loop turns that into an error that names it.
                        ivToInstrumentIDMap[i] = new KeyValuePair<IVObject, long>(ivObject, 0);
                        ivToInstrumentMap[i] = new KeyValuePair<IVObject, Instrument>(ivObject, null);
                    }
                }

                // Stops at the first id of 0. This also rejects a supplied instrument whose own
                // InstrumentID is 0.
                foreach (KeyValuePair<IVObject, long> pair in ivToInstrumentIDMap)
                {
                    if (pair.Value == 0)
                    {
                        errorString = string.Format("Instrument is not assigned for IVObject [{0}].", pair.Key.Name);
                        return false;
                    }
                }

                // errorString is filled by the validation call. With the override in this class,
                // this step always passes.
                if (ValidateAssignedInstruments(ivToInstrumentMap, out errorString) == false)
                {
                    return false;
                }

                // StrategyParameters Initialization with InstrumentID
                StrategyParameterInfo[] strategyParameters = new StrategyParameterInfo[this.StrategyInfo.StrategyParameters.Length];

                // Starts from clones of the template parameters so that defaults come from
                // StrategyInfo. Only two parameters are forced: profiling off and order routing
                // on; every other parameter keeps its template value.
                for (int i = 0; i < this.StrategyInfo.StrategyParameters.Length; i++)
                {
                    StrategyParameterInfo parameterInfo = this.StrategyInfo.StrategyParameters[i].Clone();

                    switch (parameterInfo.Name)
                    {
                        case "Activate Profiling":
                            parameterInfo.Value = false;
                            break;

                        case "Order Routing Enabled":
                            parameterInfo.Value = true;
                            break;
                    }

                    // Every slot is filled, so the full parameter set is passed to creation in
                    // template order.
                    strategyParameters[i] = parameterInfo;
                }

                //Create Strategy
                bool createStatus =  this.StrategyInstanceCollection.CreateStrategyInstance(instanceName, this.StrategyInfo.ConstantID, clientID, ivToInstrumentIDMap, strategyParameters, ref errorString);

                // The collection's reason is wrapped. For example, a reason X becomes "Strategy
                // Instance not created. Error : X".
                if (createStatus == false)
                {
                    errorString = String.Format("Strategy Instance not created. Error : {0}", errorString);
                    return false;
                }
                else
                {
                    // After creation succeeds, both instruments are subscribed to market data
                    // under a key built from the instrument id; id 1234 gives
                    // "1234-StrategyCustomizationProvider". A second instance on the same
                    // instrument uses the same key again.
                    ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(nseInstrument, string.Format("{0}-StrategyCustomizationProvider", nseInstrument.InstrumentID));
                    ClientRepositoryManager.Instance.MarketDataProcessor.Subscribe(bseInstrument, string.Format("{0}-StrategyCustomizationProvider", bseInstrument.InstrumentID));
                    return true;
                }

            }
        }

        /// <summary>
        /// Passes the action command straight to the instance collection for the given instance id.
        /// No checks are made here.
        /// </summary>
        void ICustomizationHandler.ExecuteStrategyActionCommand(long strategyInstanceID, ActionCommandInfo actionCommandInfo)
        {
            this.StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceID, actionCommandInfo);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds each toolbar control only when its field is still null. A repeated Initialize
        /// therefore neither duplicates the controls nor attaches the click handlers a second time.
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

            // The AStop buttons show text only. Each Click handler is wired once, here, when the
            // button is built.
            if (_toolStripButtonAStopAll == null)
            {
                _toolStripButtonAStopAll = new ToolStripButton();
                _toolStripButtonAStopAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                _toolStripButtonAStopAll.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripButtonAStopAll.Name = "toolStripButtonAStopAll";
                _toolStripButtonAStopAll.Text = "AStop All";
                _toolStripButtonAStopAll.Click += new EventHandler(OnToolStripButtonAStopAllClicked);
            }

            if (_toolStripButtonAStopSelected == null)
            {
                _toolStripButtonAStopSelected = new ToolStripButton();
                _toolStripButtonAStopSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                _toolStripButtonAStopSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripButtonAStopSelected.Name = "toolStripButtonAStopSelected";
                _toolStripButtonAStopSelected.Text = "AStop Selected";
                _toolStripButtonAStopSelected.Click += new EventHandler(OnToolStripButtonAStopSelectedClicked);
            }

            // DropDownList blocks free typing, so the combobox Text is always one of the six
            // display names that UpdateStrategyInstanceParameter switches on.
            if (_toolStripButtonGroupSetCombobox == null)
            {
                _toolStripButtonGroupSetCombobox = new ToolStripComboBox();
                _toolStripButtonGroupSetCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                _toolStripButtonGroupSetCombobox.Name = "toolStripButtonGroupSetCombobox";
                // Width is set to 250 and the height is kept at the control's default.
                _toolStripButtonGroupSetCombobox.Size = new System.Drawing.Size(250, _toolStripButtonGroupSetCombobox.Size.Height);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_OrderRoutingEnabled);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_ActivateProfiling);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_ConvOrderQty);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_ConvMaxPosition);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_RevOrderQty);
                _toolStripButtonGroupSetCombobox.Items.Add(GroupSetParameter_DisplayName_RevMaxPosition);
                // Preselects the first item, Order Routing, so Text is never empty after
                // construction.
                _toolStripButtonGroupSetCombobox.SelectedIndex = 0;

            }


            if (_toolStripGropSetLabelEqualTo == null)
            {

                _toolStripGropSetLabelEqualTo = new ToolStripLabel();
                _toolStripGropSetLabelEqualTo.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetLabelEqualTo.Name = "toolStripGropSetLabelEqualTo";
                _toolStripGropSetLabelEqualTo.Text = "=";

            }

            // Free-text value box. It takes Y or N for the flag parameters, or a whole number with
            // an optional + or - for the quantity ones.
            if (_toolStripGropSetTextboxValue == null)
            {

                _toolStripGropSetTextboxValue = new ToolStripTextBox();
                _toolStripGropSetTextboxValue.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetTextboxValue.Name = "toolStripGropSetTextboxValue";

            }



            // Change To All applies the edit to every instance in the collection; Change To
            // Selected applies it only to selected rows.
            if (_toolStripGropSetButtonChangeToAll == null)
            {
                _toolStripGropSetButtonChangeToAll = new ToolStripButton();
                _toolStripGropSetButtonChangeToAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                _toolStripGropSetButtonChangeToAll.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetButtonChangeToAll.Name = "toolStripGropSetButtonChangeToAll";
                _toolStripGropSetButtonChangeToAll.Text = "Change To All";
                _toolStripGropSetButtonChangeToAll.Click += new EventHandler(OnToolStripGroupButtonChangeAllClicked);
            }

            if (_toolStripGropSetButtonChangeToSelected == null)
            {
                _toolStripGropSetButtonChangeToSelected = new ToolStripButton();
                _toolStripGropSetButtonChangeToSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                _toolStripGropSetButtonChangeToSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
                _toolStripGropSetButtonChangeToSelected.Name = "toolStripGropSetButtonChangeToSelected";
                _toolStripGropSetButtonChangeToSelected.Text = "Change To Selected";
                _toolStripGropSetButtonChangeToSelected.Click += new EventHandler(OnToolStripGroupButtonChangeSelectedClicked);
            }
        }

        /// <summary>
        /// Applies one group-set edit to one instance. It clones the whole parameter array, changes
        /// the chosen entry in the copy and submits the full array only if something changed; the
        /// instance's own objects are never edited in place. Rejected input and a refused submit
        /// are both logged as errors, and the method returns normally either way, so a toolbar loop
        /// moves on to the next instance.
        /// </summary>
        private void UpdateStrategyInstanceParameter(string paramterNameToSet, string paramterValueToAssign, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            string valueToSetStr = paramterValueToAssign;
            bool isIncrement = false;
            bool isDecrement = false;

            bool hasChange = false;
            StrategyParameterInfo sParameterInfo = null;
            string errorString = string.Empty;

            // Every entry is cloned, not just the target, because the whole array goes to
            // ChangeStrategyInstanceParameter.
            StrategyParameterInfo[] StrategyParameters = new StrategyParameterInfo[strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
            for (int i = 0; i < strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; i++)
                StrategyParameters[i] = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[i].Clone();

            switch (paramterNameToSet)
            {
                // Accepts Y or N in any case, so "y" sets true and "n" sets false; any other text
                // is logged as Invalid Value. If the strategy has no parameter by that name,
                // nothing changes and the log line has an empty reason.
                case GroupSetParameter_DisplayName_ActivateProfiling:
                    {
                        if (paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase) ||
                            paramterValueToAssign.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                        {
                            sParameterInfo = StrategyParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Activate Profiling", StringComparison.InvariantCultureIgnoreCase));

                            if (sParameterInfo != null)
                            {
                                // The parameter name match is case-insensitive, unlike the exact
                                // match used by the grid and the AStop buttons.
                                sParameterInfo.Value = paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase) ? true : false;
                                hasChange = true;
                            }
                        }
                        else
                        {
                            errorString = "Invalid Value.";
                        }
                    }
                    break;
                // Same Y/N handling as profiling, aimed at the Order Routing Enabled parameter.
                case GroupSetParameter_DisplayName_OrderRoutingEnabled:
                    {
                        if (paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase) || paramterValueToAssign.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                        {
                            sParameterInfo = StrategyParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Order Routing Enabled", StringComparison.InvariantCultureIgnoreCase));

                            if (sParameterInfo != null)
                            {
                                sParameterInfo.Value = paramterValueToAssign.Equals("Y", StringComparison.InvariantCultureIgnoreCase) ? true : false;
                                hasChange = true;
                            }
                        }
                        else
                        {
                            errorString = "Invalid Value.";
                        }
                    }
                    break;
                // Integer edits: a leading + adds, a leading - subtracts, and a bare number
                // replaces. With a current value of 10, "+3" gives 13, "-3" gives 7 and "3" gives
                // 3. Because a leading - always means subtract, a negative absolute value cannot
                // be entered.
                case GroupSetParameter_DisplayName_ConvOrderQty:
                    {
                        isIncrement = paramterValueToAssign.StartsWith("+");
                        isDecrement = paramterValueToAssign.StartsWith("-");

                        // Removes every + and - in the text, not only the first, before parsing.
                        // "+-5" therefore counts as adding 5.
                        if (isIncrement || isDecrement)
                            valueToSetStr = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int valueToSet = 0;

                        // int.TryParse rejects text that is not a whole number or is outside the
                        // int range, and that input is logged as Invalid Value.
                        if (int.TryParse(valueToSetStr, out valueToSet))
                        {
                            sParameterInfo = StrategyParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Conv Order Quantity", StringComparison.InvariantCultureIgnoreCase));
                            if (sParameterInfo != null)
                            {
                                int actualValue = 0;
                                // Reads the current value through its string form, so it parses
                                // whether it is stored as an int or as text. If it does not parse,
                                // nothing changes and the log line has no reason.
                                if (int.TryParse(sParameterInfo.Value.ToString(), out actualValue))
                                {
                                    // No range check is applied here: 2 with "-5" becomes -3 and
                                    // is submitted as it is.
                                    if (isIncrement)
                                        actualValue = actualValue + valueToSet;
                                    else if (isDecrement)
                                        actualValue = actualValue - valueToSet;
                                    else
                                        actualValue = valueToSet;

                                    // Order quantity is written back as text, while the
                                    // max-position cases write an int.
                                    sParameterInfo.Value = actualValue.ToString();
                                    hasChange = true;
                                }
                            }
                        }
                        else
                        {
                            errorString = "Invalid Value.";
                        }
                    }
                    break;
                // Same parsing and arithmetic as order quantity, but the result stays an int,
                // which the grid's Max Position coloring unboxes directly.
                case GroupSetParameter_DisplayName_ConvMaxPosition:
                    {
                        isIncrement = paramterValueToAssign.StartsWith("+");
                        isDecrement = paramterValueToAssign.StartsWith("-");

                        if (isIncrement || isDecrement)
                            valueToSetStr = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int valueToSet = 0;

                        if (int.TryParse(valueToSetStr, out valueToSet))
                        {
                            sParameterInfo = StrategyParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Conv Max Position", StringComparison.InvariantCultureIgnoreCase));
                            if (sParameterInfo != null)
                            {
                                int actualValue = 0;
                                if (int.TryParse(sParameterInfo.Value.ToString(), out actualValue))
                                {
                                    if (isIncrement)
                                        actualValue = actualValue + valueToSet;
                                    else if (isDecrement)
                                        actualValue = actualValue - valueToSet;
                                    else
                                        actualValue = valueToSet;

                                    // The value is kept as a boxed int, so the (int) unboxing in
                                    // UpdateColumnValueAndStyle still works after the edit.
                                    sParameterInfo.Value = actualValue;
                                    hasChange = true;
                                }
                            }
                        }
                        else
                        {
                            errorString = "Invalid Value.";
                        }
                    }

                    break;

                // Rev order quantity, with the same +, - and replace rules; the result is stored
                // as text.
                case GroupSetParameter_DisplayName_RevOrderQty:
                    {
                        isIncrement = paramterValueToAssign.StartsWith("+");
                        isDecrement = paramterValueToAssign.StartsWith("-");

                        if (isIncrement || isDecrement)
                            valueToSetStr = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int valueToSet = 0;

                        if (int.TryParse(valueToSetStr, out valueToSet))
                        {
                            sParameterInfo = StrategyParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Rev Order Quantity", StringComparison.InvariantCultureIgnoreCase));
                            if (sParameterInfo != null)
                            {
                                int actualValue = 0;
                                if (int.TryParse(sParameterInfo.Value.ToString(), out actualValue))
                                {
                                    if (isIncrement)
                                        actualValue = actualValue + valueToSet;
                                    else if (isDecrement)
                                        actualValue = actualValue - valueToSet;
                                    else
                                        actualValue = valueToSet;

                                    sParameterInfo.Value = actualValue.ToString();
                                    hasChange = true;
                                }
                            }
                        }
                        else
                        {
                            errorString = "Invalid Value.";
                        }
                    }
                    break;
                // Rev max position, with the same rules; the result is stored as an int for the
                // grid's Rev Max Position check.
                case GroupSetParameter_DisplayName_RevMaxPosition:
                    {
                        isIncrement = paramterValueToAssign.StartsWith("+");
                        isDecrement = paramterValueToAssign.StartsWith("-");

                        if (isIncrement || isDecrement)
                            valueToSetStr = paramterValueToAssign.Replace("+", string.Empty).Replace("-", string.Empty);

                        int valueToSet = 0;

                        if (int.TryParse(valueToSetStr, out valueToSet))
                        {
                            sParameterInfo = StrategyParameters.FirstOrDefault(parameterInfo => parameterInfo.Name.Equals("Rev Max Position", StringComparison.InvariantCultureIgnoreCase));
                            if (sParameterInfo != null)
                            {
                                int actualValue = 0;
                                if (int.TryParse(sParameterInfo.Value.ToString(), out actualValue))
                                {
                                    if (isIncrement)
                                        actualValue = actualValue + valueToSet;
                                    else if (isDecrement)
                                        actualValue = actualValue - valueToSet;
                                    else
                                        actualValue = valueToSet;

                                    sParameterInfo.Value = actualValue;
                                    hasChange = true;
                                }
                            }
                        }
                        else
                        {
                            errorString = "Invalid Value.";
                        }
                    }
                    break;

            }

            // Submits only when a parameter actually changed. The collection can still refuse, and
            // in that case its reason is logged.
            if (hasChange)
            {
                bool changedStatus = this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, StrategyParameters, ref errorString);

                if (!changedStatus)
                {
                    this.ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Error, string.Format("Value not assigned for Parameter [" + paramterNameToSet + "] of Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
                }
            }
            else
            {
                // Reached on invalid input, or when the parameter was missing or not numeric.
                // errorString is then either "Invalid Value." or empty.
                this.ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Error, string.Format("Value not assigned for Parameter [" + paramterNameToSet + "] of Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
            }

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// this method will handle the AStop For All Strategy Instance...Its globol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToolStripButtonAStopAllClicked(object sender, EventArgs e)
        {
            // Sets AStop to true on every instance in the collection, with one submit per
            // instance. The count is read again on each pass. A refused change is logged and the
            // loop goes on with the next instance.
            for (int rowIndex = 0; rowIndex < this.StrategyInstanceCollection.GetStrategyInstanceCount(); rowIndex++)
            {
                IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(rowIndex);

                // Each instance gets its own cloned array, so only AStop differs from its current
                // settings when the array is submitted.
                StrategyParameterInfo[] StrategyParameters = new StrategyParameterInfo[strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
                for (int i = 0; i < strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; i++)
                    StrategyParameters[i] = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[i].Clone();

                // An exact, case-sensitive match on "AStop". The boxed true written next is what
                // the AStop column reads back as On.
                StrategyParameterInfo sParameterInfo = StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("AStop"));

                sParameterInfo.Value = true;

                //now our strategyInstance is ready to change
                string errorString = string.Empty;

                // Each instance is changed separately, so a refusal from one does not stop AStop
                // reaching the others.
                bool changedStatus = this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, StrategyParameters, ref errorString);

                if (!changedStatus)
                {
                    this.ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Error, string.Format("AStop mode is not activated for Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
                }

            }

        }

        /// <summary>
        /// this method will handle the AStop for Selected Strategy Instance..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void OnToolStripButtonAStopSelectedClicked(object sender, EventArgs e)
        {
            // The same AStop edit as AStop All, applied only to the instances the strategy page
            // reports as selected.
            IStrategyInstanceRuntimePropertyInfo[] selecteStrategyInstances = this.StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();

            foreach (IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo in selecteStrategyInstances)
            {
                StrategyParameterInfo[] StrategyParameters = new StrategyParameterInfo[strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length];
                for (int i = 0; i < strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters.Length; i++)
                    StrategyParameters[i] = strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyParameters[i].Clone();

                StrategyParameterInfo sParameterInfo = StrategyParameters.FirstOrDefault(strategyParameterInfo => strategyParameterInfo.Name.Equals("AStop"));

                sParameterInfo.Value = true;

                //now our strategyInstance is ready to change
                string errorString = string.Empty;

                // A refused change is logged per instance, in the same format as AStop All.
                bool changedStatus = this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.StrategyInstanceID, StrategyParameters, ref errorString);

                if (!changedStatus)
                {
                    this.ApplicationLogger.WriteLine(CYTEVIO.Common.Lib.LogType.Error, string.Format("AStop mode is not activated for Strategy Instance [{0}]. Reason : {1}", strategyInstanceRuntimePropertyInfo.StrategyInstanceInfo.InstanceName, errorString));
                }

            }



        }

        /// <summary>
        /// Reads the display name from the combobox and the typed value from the text box, and
        /// returns silently if either is empty. It then runs UpdateStrategyInstanceParameter on
        /// every instance in the collection. Each instance is parsed and submitted separately, so
        /// an invalid value is logged once per instance.
        /// </summary>
        private void OnToolStripGroupButtonChangeAllClicked(object sender, EventArgs e)
        {
            string strategyParamaterNameToSet = _toolStripButtonGroupSetCombobox.Text;
            string strategyParamaterNameToAssign = _toolStripGropSetTextboxValue.Text;

            if (string.IsNullOrEmpty(strategyParamaterNameToSet)) return;
            if (string.IsNullOrEmpty(strategyParamaterNameToAssign)) return;

            // The count is read on every pass, and rows are addressed by index through the
            // collection.
            for (int rowIndex = 0; rowIndex < this.StrategyInstanceCollection.GetStrategyInstanceCount(); rowIndex++)
            {
                IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(rowIndex);

                this.UpdateStrategyInstanceParameter(strategyParamaterNameToSet, strategyParamaterNameToAssign, strategyInstanceRuntimePropertyInfo);
            }

        }

        /// <summary>
        /// Same as Change To All, but limited to the instances selected on the strategy page.
        /// </summary>
        private void OnToolStripGroupButtonChangeSelectedClicked(object sender, EventArgs e)
        {
            string strategyParamaterNameToSet = _toolStripButtonGroupSetCombobox.Text;
            string strategyParamaterNameToAssign = _toolStripGropSetTextboxValue.Text;

            if (string.IsNullOrEmpty(strategyParamaterNameToSet)) return;
            if (string.IsNullOrEmpty(strategyParamaterNameToAssign)) return;

            // Only the selected instances are edited; the rest of the collection is left
            // unchanged.
            IStrategyInstanceRuntimePropertyInfo[] selecteStrategyInstances = this.StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();

            foreach (IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo in selecteStrategyInstances)
            {
                this.UpdateStrategyInstanceParameter(strategyParamaterNameToSet, strategyParamaterNameToAssign, strategyInstanceRuntimePropertyInfo);
            }

        }

        #endregion


    }
}
