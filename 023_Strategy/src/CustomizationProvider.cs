/*
 * Supplies the host with the dialog for creating strategy instances, registered through the plugin
 * GUID attribute. One Zenbevio form is cached per provider and initialized with the strategy info,
 * this provider's instance collection and the provider itself. Every dialog request also replaces
 * the static list of started instance IDs, which all providers share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CYTEVIO.Blitz.Core;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.Client.Core;
using QX.Common.Lib;
using CYTEVIO.Blitz.ClientRepository;

namespace Strategy
{
    [StrategyPlugin("{C58DB955-5CC7-457E-AD1C-0035196AD74A}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        public static int _instanceNum = 1;

        // Index in Strategy Instance
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_SEGMENT = 1;
        private const int TOKEN_INDEX_EXPIRY = 2;
        private const int TOKEN_INDEX_EXCHANGE = 3;
        private const int TOKEN_INDEX_OPTIONTYPE = 4;
        private const int TOKEN_INDEX_STRIKEPRICE = 5;
        private const int TOKEN_INDEX_QTY = 6; 
        private const int TOKEN_MAXLOSS = 7;
        /// <summary>
        /// Count of the fields indexed 0 through 7 above, so a complete token array holds eight
        /// entries.
        /// </summary>
        private const int TOKEN_TOTALNUMBER = 8;
        private static List<string> _symbolListFromFile = null;
        public static List<long> _startedStrategyInstanceIDList;
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        /// <summary>
        /// Cached dialog; it stays null until the first GetStrategyCreationDialog call.
        /// </summary>
        private Zenbevio _instanceFormObj = null;

        public static string stoplossfromUI = "00";

        public override void Initialize()
        {
           
        }
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // dont create a new instance if its already open
            if (_instanceFormObj == null || _instanceFormObj.IsDisposed || !_instanceFormObj.Visible)
            {
                // Init runs only on a newly created form, so a reused visible form keeps the
                // strategy info it was first given, even if a different one is passed now.
                _instanceFormObj = new Zenbevio();
                _instanceFormObj.Init((StrategyInfo)strategyInfo, this.StrategyInstanceCollection, this);
                // The caller shows the returned form; a closed (hidden) form is replaced
                // by a new instance on the next call.
            }
            // Runs on every call, including when the open form is reused, so any IDs recorded
            // earlier are dropped.
            _startedStrategyInstanceIDList = new List<long>();
            return _instanceFormObj;
        }

        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            return true;
        }
    }
}
