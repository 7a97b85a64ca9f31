/*
 * A strategy plugin that gives the host platform two dialogs: one to create a multi-leg strategy
 * and one to change an existing instance's parameters. Creation builds a MultiLegStrategy form,
 * initializes it with the strategy info, the instance collection and this provider, shows it
 * modally, and returns it once it has closed. The parameter dialog is a ChangePera form, built and
 * initialized but returned without being shown. Static fields hold one set of selections for each
 * of up to four legs, and every instance in the process shares them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using MultiLegStrategy.Forms;
using System.Collections.Concurrent;

namespace MultiLegStrategy
{
    /// <summary>
    /// The attribute registers the class as a strategy plugin under this fixed identifier string.
    /// </summary>
    [StrategyPlugin("{1F9AEB1C-F6AC-4252-8D85-A60FBDC23445}")]

    public class CustomizationProvider : StrategyCustomizationProvider
    {

        public static string  _clientID = "";
        
        /// <summary>
        /// Static, so it holds only the most recently created creation form, shared by all provider
        /// instances.
        /// </summary>
        private static MultiLegStrategy strategyUI = null;
        /// <summary>
        /// Replaced on every parameter-change request, so it refers only to the latest dialog.
        /// </summary>
        private ChangePera _strategyParameterFormObj = null;
        public double orderPriceMaxLevel = 0;
        public CustomizationProvider()
        {

        }

        /// <summary>
        /// The unsuffixed field and the fields ending in 2 to 4 give one value per leg; being
        /// static, they persist between dialogs.
        /// </summary>
        public static string comboBoxExchange = null;
        public static string comboBoxExchange2 = null;
        public static string comboBoxExchange3 = null;
        public static string comboBoxExchange4 = null;
        public static string comboBoxSegment = null;
        public static string comboBoxSegment2 = null;
        public static string comboBoxSegment3 = null;
        public static string comboBoxSegment4 = null;
        public static string comboBoxSymbol = null;
        public static string comboBoxSymbol2 = null;
        public static string comboBoxSymbol3 = null;
        public static string comboBoxSymbol4 = null;
        public static string comboBoxExpiry = null;
        public static string comboBoxExpiry2 = null;
        public static string comboBoxExpiry3 = null;
        public static string comboBoxExpiry4 = null;
        public static string comboBoxOptionType = null;
        public static string comboBoxOptionType2 = null;
        public static string comboBoxOptionType3 = null;
        public static string comboBoxOptionType4 = null;
        public static string comboBoxStrikePrice = null;
        public static string comboBoxStrikePrice2 = null;
        public static string comboBoxStrikePrice3 = null;
        public static string comboBoxStrikePrice4 = null;
        public static string comboBoxSide = null;
        public static string comboBoxSide2 = null;
        public static string comboBoxSide3 = null;
        public static string comboBoxSide4 = null;
        public static decimal numericUpDownLot = 0;
        public static decimal numericUpDownLot2 = 0;
        public static decimal numericUpDownLot3 = 0;
        public static decimal numericUpDownLot4 = 0;
        public static String selectedLeg = null;

        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // A new form is built on every call, replacing the previous one in the static field.
            strategyUI = new MultiLegStrategy();
            strategyUI.Init(strategyInfo, StrategyInstanceCollection, this);
            // ShowDialog blocks until the user closes the form, so the form returned below has
            // already closed.
            strategyUI.ShowDialog();
            return strategyUI;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            _strategyParameterFormObj = new ChangePera(this, strategyInstanceInfo);
            _strategyParameterFormObj.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }

        

        public override void Initialize()
        {
        }

        /// <summary>
        /// Returns true for any tokens and always sets both the key and the value of the pair to
        /// null, so callers get no instrument from it.
        /// </summary>
        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            return true;
        }
        
    }
}
