/*
 * Keeps a single shared registry of named preset parameter sets for a staged order strategy and
 * answers single-parameter lookups from them. Init must run once before any lookup, because it is
 * the only code that fills the registry. GetValue upper-cases the template name and falls back to
 * DEFAULT when the name is unknown. It then returns the stored value for the parameter, or an
 * empty string when that key is absent. Each preset holds the same eighteen keys: six per stage
 * for three stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#region Using class
using CYTEVIO.Blitz.GridDataProvider;
using CYTEVIO.Blitz.Controls;
using CYTEVIO.Blitz.ClientCore;
#endregion

namespace CYTEVIO.Blitz.Strategy.TWAPX1
{
    internal class TWAPTemplateManager
    {
        private static TWAPTemplateManager _instance = null;
        /// <summary>
        /// Maps a template name to its parameter table. Callers only read the tables, through
        /// GetValue and GetAvailableTemplates.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> _availableTemplates = new
            Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// The private constructor means the only instance is the one created by Instance.
        /// </summary>
        private TWAPTemplateManager() { }

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static TWAPTemplateManager Instance 
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new TWAPTemplateManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so a second call to Init
        /// throws when it tries to add DEFAULT again.
        /// </summary>
        public void Init()
        {
            _availableTemplates.Add("DEFAULT", GetDefaultTemplate());
            _availableTemplates.Add("NORMAL", GetNormalTemplate());
            _availableTemplates.Add("PASSIVE", GetPassiveTemplate());
            // The key is spelled "AGRRESIVE", so a caller must pass that spelling, in any letter
            // case, to reach this preset rather than the DEFAULT fallback.
            _availableTemplates.Add("AGRRESIVE", GetAgrresiveTemplate());
        }

        /// <summary>
        /// Returns a snapshot array of the keys, so later changes to the registry do not alter it.
        /// </summary>
        public string[] GetAvailableTemplates()
        {
            return _availableTemplates.Keys.ToArray();
        }

        /// <summary>
        /// The value's runtime type varies by parameter and preset, so callers must convert it
        /// themselves. For example, ("passive", "Stage3 Market Protection Percntage") upper-cases
        /// to PASSIVE and returns the int 5. The same key in DEFAULT returns the double 0.5.
        /// </summary>
        public object GetValue( string templateName, string parameter)
        {
            Dictionary<string, object> templateValues;
            // Only the template name is upper-cased. An unknown name reads DEFAULT, and if Init
            // has not run, templateValues stays null and the next lookup throws.
            if ( !_availableTemplates.TryGetValue(templateName.ToUpper(), out templateValues))
                _availableTemplates.TryGetValue("DEFAULT", out templateValues);

            object val;
            // Parameter keys are matched exactly and case-sensitively. Callers must use the stored
            // spellings such as "Percntage" and "Seccond" or they receive string.Empty.
            if (!templateValues.TryGetValue(parameter, out val))
                val = string.Empty;

            return val;
        }

        /// <summary>
        /// Stage 1 prices from LTP with 5 modifies every 2 seconds. Stages 2 and 3 price from MID
        /// with 10 modifies every second, and their offsets are 1 and 2 ticks.
        /// </summary>
        private Dictionary<string, object> GetDefaultTemplate()
        {
            return new Dictionary<string, object>
            {
                { "Stage1 Price Type", PriceType.LTP.ToString()}, 
                { "Stage1 Offset Tick", 1}, 
                { "Stage1 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage1 Market Protection Percntage", 0.5}, 
                { "Stage1 Modify Count", 5}, 
                { "Stage1 Seccond To Modify", 2}, 
                
                { "Stage2 Price Type", PriceType.MID.ToString()}, 
                { "Stage2 Offset Tick", 1}, 
                { "Stage2 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage2 Market Protection Percntage", 0.5}, 
                { "Stage2 Modify Count", 10}, 
                { "Stage2 Seccond To Modify", 1}, 

                { "Stage3 Price Type", PriceType.MID.ToString()}, 
                { "Stage3 Offset Tick", 2}, 
                { "Stage3 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage3 Market Protection Percntage", 0.5},
                { "Stage3 Modify Count", 10}, 
                { "Stage3 Seccond To Modify", 1} 
            };
        }

        /// <summary>
        /// Holds exactly the same values as the DEFAULT table.
        /// </summary>
        private Dictionary<string, object> GetNormalTemplate()
        {
            return new Dictionary<string, object>
            {
                { "Stage1 Price Type", PriceType.LTP.ToString()}, 
                { "Stage1 Offset Tick", 1}, 
                { "Stage1 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage1 Market Protection Percntage", 0.5}, 
                { "Stage1 Modify Count", 5}, 
                { "Stage1 Seccond To Modify", 2}, 
                
                { "Stage2 Price Type", PriceType.MID.ToString()}, 
                { "Stage2 Offset Tick", 1}, 
                { "Stage2 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage2 Market Protection Percntage", 0.5}, 
                { "Stage2 Modify Count", 10}, 
                { "Stage2 Seccond To Modify", 1}, 

                { "Stage3 Price Type", PriceType.MID.ToString()}, 
                { "Stage3 Offset Tick", 2}, 
                { "Stage3 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage3 Market Protection Percntage", 0.5},
                { "Stage3 Modify Count", 10}, 
                { "Stage3 Seccond To Modify", 1} 
            };
        }

        /// <summary>
        /// Uses TL pricing with a 1-tick offset in every stage. Market protection is 2 for stages 1
        /// and 2 and 5 for stage 3, all stored as ints.
        /// </summary>
        private Dictionary<string, object> GetPassiveTemplate()
        {
            return new Dictionary<string, object>
            {
                { "Stage1 Price Type", PriceType.TL.ToString()}, 
                { "Stage1 Offset Tick", 1}, 
                { "Stage1 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage1 Market Protection Percntage", 2}, 
                { "Stage1 Modify Count", 5}, 
                { "Stage1 Seccond To Modify", 2}, 
                
                { "Stage2 Price Type", PriceType.TL.ToString()}, 
                { "Stage2 Offset Tick", 1}, 
                { "Stage2 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage2 Market Protection Percntage", 2}, 
                { "Stage2 Modify Count", 10}, 
                { "Stage2 Seccond To Modify", 1}, 

                { "Stage3 Price Type", PriceType.TL.ToString()}, 
                { "Stage3 Offset Tick", 1}, 
                { "Stage3 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage3 Market Protection Percntage", 5},
                { "Stage3 Modify Count", 10}, 
                { "Stage3 Seccond To Modify", 1} 
            };
        }

        /// <summary>
        /// Uses CTL pricing with a 5-tick offset in every stage. Its protection and modify settings
        /// match the PASSIVE table.
        /// </summary>
        private Dictionary<string, object> GetAgrresiveTemplate()
        {
            return new Dictionary<string, object>
            {
                { "Stage1 Price Type", PriceType.CTL.ToString()}, 
                { "Stage1 Offset Tick", 5}, 
                { "Stage1 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage1 Market Protection Percntage", 2}, 
                { "Stage1 Modify Count", 5}, 
                { "Stage1 Seccond To Modify", 2}, 
                
                { "Stage2 Price Type", PriceType.CTL.ToString()}, 
                { "Stage2 Offset Tick", 5}, 
                { "Stage2 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage2 Market Protection Percntage", 2}, 
                { "Stage2 Modify Count", 10}, 
                { "Stage2 Seccond To Modify", 1}, 

                { "Stage3 Price Type", PriceType.CTL.ToString()}, 
                { "Stage3 Offset Tick", 5}, 
                { "Stage3 Order Type", SlicedOrderType.Limit.ToString() }, 
                { "Stage3 Market Protection Percntage", 5},
                { "Stage3 Modify Count", 10}, 
                { "Stage3 Seccond To Modify", 1} 
            };
        }

    }
}
