/*
 * Supplies a trading client with strategy customization: two touchline context commands,
 * "BuyCommandTrend" and "SellCommandTrend", bound to Alt+F1 and Alt+F2, each open a modal
 * ScalpingInstPlugin for the selected instrument on the matching order side. The class also hands
 * out the strategy creation dialog and the parameter change dialog. The otcUI field is shared
 * between the touchline commands and GetStrategyCreationDialog, so whichever path set it last
 * decides what the creation dialog reuses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Client.Core;
using QX.Common.Lib;
using TTInstPlugin.Forms;
using TTInstPluginN.Forms;


namespace TTInstPluginN
{
    [StrategyPluginAttribute("{61A320D4-A405-4160-B251-62E1CBAC2F6F}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        public static List<long> _startedStrategyInstanceIDList;
        public static int _instanceNum = 1;
        public static string _cId = null;
        /// <summary>
        /// Replaced on every touchline command; GetStrategyCreationDialog builds a fresh one only
        /// when this is null or disposed.
        /// </summary>
        private TTInstPluginN.Forms.ScalpingInstPlugin otcUI = null;

        public CustomizationProvider()
        {
        }

        public override string[] TouchlineContextCommands
        {
            get
            {

                // These names must match the case labels in GetKeysForTouchlineContextCommand and
                // ExecuteTouchlineContextCommand; otherwise the shortcut resolves to Keys.None and
                // execution returns false.
                List<string> strList = new List<string> { "BuyCommandTrend", 
    "SellCommandTrend" };
                return strList.ToArray();
            }
        }
        public override Keys GetKeysForTouchlineContextCommand(string contextCommand)
        {
            switch (contextCommand)
            {
                case "BuyCommandTrend": return Keys.F1 | Keys.Alt;

                case "SellCommandTrend": return Keys.F2 | Keys.Alt;

                default: return Keys.None;
            }
        }
        public override bool ExecuteTouchlineContextCommand(string contextCommandName, Instrument selectedInstrumentOnTouchline)
        {
          
            switch (contextCommandName)
            {
                // buy
                case "BuyCommandTrend":

                    // The instrument is looked up again by InstrumentID in the repository
                    // container instead of passing the touchline object; ShowDialog blocks until
                    // the form closes, and only then does the method return true.
                    otcUI = new TTInstPluginN.Forms.ScalpingInstPlugin(this, OrderSide.Buy, ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(selectedInstrumentOnTouchline.InstrumentID));
                    otcUI.StartPosition = FormStartPosition.CenterScreen;
                    otcUI.ShowDialog();

                    return true;
                //sell
                case "SellCommandTrend":
                    otcUI = new TTInstPluginN.Forms.ScalpingInstPlugin(this, OrderSide.Sell, ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(selectedInstrumentOnTouchline.InstrumentID));
                    otcUI.StartPosition = FormStartPosition.CenterScreen;
                    otcUI.ShowDialog();

                    return true;

                default:
                    return false;
            }
        }

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // A live form left by an earlier call is returned as is, without Init or being shown
            // again.
            if (otcUI == null || (otcUI != null && otcUI.IsDisposed))
            {
                otcUI = new TTInstPluginN.Forms.ScalpingInstPlugin();
                otcUI.Init(strategyInfo, this.StrategyInstanceCollection, this);
                otcUI.ShowDialog();
            }

            // The list is static, so this resets it for every instance on each creation-dialog
            // request.
            _startedStrategyInstanceIDList = new List<long>();
           
            return otcUI;
        }
        private TTInstPlugin.Forms.ChangePara _strategyParameterFormObj = null;
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // A new form is built on each request and is returned for the caller to display.
            _strategyParameterFormObj = new TTInstPlugin.Forms.ChangePara(this, strategyInstanceInfo);
            _strategyParameterFormObj.Init(strategyInstanceInfo, this.StrategyInstanceCollection);

            return _strategyParameterFormObj;
        }

        /// <summary>
        /// Ignores tokens and always reports success with a pair holding two nulls.
        /// </summary>
        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            return true;
        }

        public override void Initialize()
        {
        }
    }
}
