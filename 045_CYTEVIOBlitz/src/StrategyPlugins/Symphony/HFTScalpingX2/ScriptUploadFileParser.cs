/*
 * Loads per-instance strategy settings for this plugin from a CSV script file kept in a
 * "ScriptFile" folder under the plugin configuration directory. A single shared parser is reached
 * through Instance and must receive its customization handler and logger through Init before
 * either public method runs, since both read those fields. GetScriptFileList makes sure the folder
 * exists and lists its CSV files. GetScriptListFromFile reads the fixed file Scripts.csv from that
 * folder, checks the header, then turns each valid data row into an InstanceObjectInfo. Rows that
 * fail a check are skipped, while file-level failures and exceptions make it return null.
 */
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Common.Lib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTScalpingX2
{
    internal class ScriptUploadFileParser
    {
        #region Private Members

        /// <summary>
        /// Supplies StrategyPluginsConfigDirectory, the root under which the script folder is
        /// built. It stays null until Init runs, so path building throws before that.
        /// </summary>
        private  ICustomizationHandler _customizationHandler = null;

        /// <summary>
        /// Receives every info and error message written by this parser. It is set in Init.
        /// </summary>
        private ILogger _logger = null;

        /// <summary>
        /// Subfolder name placed under the plugin configuration directory. Both the folder listing
        /// and the Scripts.csv path are built from it.
        /// </summary>
        private string ScriptFile_FolderName = "ScriptFile";

        #endregion

        #region Constants

        /// <summary>
        /// Expected header field count, one per index constant from 0 to 32. The header check also
        /// accepts one extra field.
        /// </summary>
        private const int TotalColumns = 33;

        private const string FileColumn_InstanceID = "InstanceID";

        private const int FileColumnIndex_InstanceID = 0;

        private const string FileColumn_Segment = "Segment";

        private const int FileColumnIndex_Segment = 1;

        private const string FileColumn_InstType = "InstrumentType";

        private const int FileColumnIndex_InstType = 2;

        private const string FileColumn_Expiry = "Expiry";

        private const int FileColumnIndex_Expiry = 3;

        private const string FileColumn_StrikePrice = "StrikePrice";

        private const int FileColumnIndex_StrikePrice = 4;

        private const string FileColumn_OptionType = "OptionType";

        private const int FileColumnIndex_OptionType = 5;

        private const string FileColumn_SymbolName = "SymbolName";

        private const int FileColumnIndex_SymbolName = 6;

        private const string FileColumn_BuyMaxOpenPosition = "BuyMaxOpenPosition";

        private const int FileColumnIndex_BuyMaxOpenPosition = 7;

        private const string FileColumn_BuyScalpingDiffPer_Entry = "BuyScalpEntryDiffPercentage";

        private const int FileColumnIndex_BuyScalpDiffPer_Entry = 8;

        private const string FileColumn_BuyHedgeJumpDiff = "BuyHedgeJumpDiff";

        private const int FileColumnIndex_BuyHedgeJumpDiff = 9;

        private const string FileColumn_BuyNakedJumpDiff = "BuyNakedJumpDiff";

        private const int FileColumnIndex_BuyNakedJumpDiff = 10;

        private const string FileColumn_BuyJumpTrigger = "BuyJumpTrigger";

        private const int FileColumnIndex_BuyJumpTrigger = 11;

        private const string FileColumn_BuyNakedLastScalpSL = "BuyNakedLastScalpSL";

        private const int FileColumnIndex_BuyNakedLastScalpSL = 12;

        private const string FileColumn_BuyHedgeLastScalpSL = "BuyHedgeLastScalpSL";

        private const int FileColumnIndex_BuyHedgeLastScalpSL = 13;

        private const string FileColumn_BuyFactor = "BuyFactor";

        private const int FileColumnIndex_BuyFactor = 14;

        private const string FileColumn_SellMaxOpenPosition = "SellMaxOpenPosition";

        private const int FileColumnIndex_SellMaxOpenPosition = 15;

        private const string FileColumn_SellScalpingDiffPer_Entry = "SellScalpEntryDiffPercentage";

        private const int FileColumnIndex_SellScalpDiffPer_Entry = 16;

        private const string FileColumn_Sell1JumpDiff = "Sell1JumpDiff";

        private const int FileColumnIndex_Sell1JumpDiff = 17;

        private const string FileColumn_Sell2JumpDiff = "Sell2JumpDiff";

        private const int FileColumnIndex_Sell2JumpDiff = 18;

        private const string FileColumn_SellJumpTrigger = "SellJumpTrigger";

        private const int FileColumnIndex_SellJumpTrigger = 19;

        private const string FileColumn_Sell1LastScalpSL = "Sell1LastScalpSL";

        private const int FileColumnIndex_Sell1LastScalpSL = 20;

        private const string FileColumn_Sell2LastScalpSL = "Sell2LastScalpSL";

        private const int FileColumnIndex_Sell2LastScalpSL = 21;

        private const string FileColumn_SellFactor = "SellFactor";

        private const int FileColumnIndex_SellFactor = 22;

        private const string FileColumn_StartTime = "StartTime";

        private const int FileColumnIndex_StartTime = 23;

        private const string FileColumn_SquareOffTime = "SquareOffTime";

        private const int FileColumnIndex_SquareOffTime = 24;

        private const string FileColumn_ClientID = "ClientID";

        private const int FileColumnIndex_ClientID = 25;

        private const string FileColumn_TriggerDecision = "TriggerDecision";

        private const int FileColumnIndex_TriggerDecision = 26;

        private const string FileColumn_Capping = "Capping";

        private const int FileColumnIndex_Capping = 27;

        private const string FileColumn_MaxModification = "MaxModification";

        private const int FileColumnIndex_MaxModification = 28;

        private const string FileColumn_BuyRule = "BuyRule";

        private const int FileColumnIndex_BuyRule = 29;

        private const string FileColumn_PairID = "PairID";

        private const int FileColumnIndex_PairID = 30;

        private const string FileColumn_SLThresholdYellowRule = "SLThresholdYellowRule";

        private const int FileColumnIndex_SLThresholdYellowRule = 31;

        private const string FileColumn_SLThresholdGreenRule = "SLThresholdGreenRule";

        private const int FileColumnIndex_SLThresholdGreenRule = 32;
        #endregion

        #region Public Properties

        /// <summary>
        /// Backing field for Instance. It is created on first access and reused afterwards.
        /// </summary>
        private static ScriptUploadFileParser _instance = null;

        /// <summary>
        /// Gives the one shared parser. Its handler and logger are the ones passed by the most
        /// recent Init call.
        /// </summary>
        public static ScriptUploadFileParser Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScriptUploadFileParser();
                }

                return _instance;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the dependencies the other methods need. A later call replaces both for every
        /// user of the shared instance.
        /// </summary>
        public void Init(ICustomizationHandler customizationHandler, ILogger logger)
        {
            _customizationHandler = customizationHandler;

            _logger = logger;
        }

        /// <summary>
        /// Returns the CSV files in the script folder, creating the folder first if needed, so
        /// callers get an empty array rather than a missing-directory error. Only the top level of
        /// the folder is searched.
        /// </summary>
        public FileInfo[] GetScriptFileList()
        {
            string directoryToImport = _customizationHandler.StrategyPluginsConfigDirectory.FullName + Path.DirectorySeparatorChar + ScriptFile_FolderName;

            DirectoryInfo diSourceDir = new DirectoryInfo(directoryToImport);

            // Refresh after Create updates the DirectoryInfo's cached state before the folder is
            // listed.
            if (!diSourceDir.Exists)
            {
                diSourceDir.Create();
                diSourceDir.Refresh();
            }

            FileInfo[] scriptFileCollection = diSourceDir.GetFiles("*.csv");

            // An empty result is logged as Info, not as an error, and the empty array is still
            // returned.
            if (scriptFileCollection.Length == 0)
            {
                _logger.WriteLine(LogType.Info, "No Script Files Exists. Source Directory : " + diSourceDir.FullName);
            }

            return scriptFileCollection;
        }

        /// <summary>
        /// Parses Scripts.csv into instance settings. It returns null when the file is missing,
        /// empty, has a bad header or throws anywhere, and returns a possibly empty list when only
        /// individual rows are rejected. The first line must be the header and every later line is
        /// a data row.
        /// </summary>
        public List<InstanceObjectInfo> GetScriptListFromFile()
        {
            try
            {
                string fileName = _customizationHandler.StrategyPluginsConfigDirectory.FullName + Path.DirectorySeparatorChar + ScriptFile_FolderName + Path.DirectorySeparatorChar + "Scripts.csv";

                FileInfo fileInfo = new FileInfo(fileName);

                if (!fileInfo.Exists)
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Does Not Exists!");
                    return null;
                }

                // The whole file is read into memory. The list is needed because the header is
                // removed with RemoveAt after validation.
                List<string> scriptFileContent = File.ReadAllLines(fileInfo.FullName).ToList();

                if (scriptFileContent.Count <= 0)
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Is Empty!");
                    return null;
                }

                // RemoveEmptyEntries drops empty header fields, so a trailing comma does not add
                // to the count. Fields are trimmed only in the order check below, not here.
                string[] scriptHeader = scriptFileContent[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // Both 33 and 34 header fields are accepted. Any other count rejects the whole
                // file.
                if (scriptHeader.Length != TotalColumns)
                {
                    if(scriptHeader.Length != TotalColumns + 1)
                    {
                        _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Has Invalid Columns!");
                        return null;
                    }                   
                }

                // Because the two mismatches are joined with &&, the file is rejected only when
                // the ClientID field at index 25 and the SymbolName field at index 6 both fail to
                // match. A header with either name in place passes. Matching is case-sensitive
                // after trimming.
                if (!scriptHeader[FileColumnIndex_ClientID].Trim().Equals(FileColumn_ClientID) && !scriptHeader[FileColumnIndex_SymbolName].Trim().Equals(FileColumn_SymbolName))
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Has Invalid Column Order!");
                    return null;
                }

                // The header is dropped so the loop sees data rows only.
                scriptFileContent.RemoveAt(0);

                List<InstanceObjectInfo> scriptInfoColl = new List<InstanceObjectInfo>();

                foreach (var line in scriptFileContent)
                {
                    // Data rows are split without removing empty entries so every field keeps its
                    // column index. A row with fewer fields than a referenced index throws here or
                    // later, and the outer catch then discards the whole result.
                    string[] lineValues = line.Split(',');

                    // A failed Enum.TryParse leaves the enum's default value. Segment is not
                    // checked directly and only affects the segment-specific checks below.
                    ExchangeSegment segment;
                    Enum.TryParse(lineValues[FileColumnIndex_Segment], out segment);

                    InstrumentType instType;
                    Enum.TryParse(lineValues[FileColumnIndex_InstType], out instType);

                    if (instType == InstrumentType.None)
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Instrument Type");
                        continue;
                    }

                    int instanceID = -1;
                    // int.TryParse writes 0 on failure, replacing the -1 start value, so a
                    // non-numeric ID also fails the <= 0 check.
                    int.TryParse(lineValues[FileColumnIndex_InstanceID], out instanceID);

                    if (instanceID <= 0)
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Instance ID");
                        continue;
                    }

                    string symbol = lineValues[FileColumnIndex_SymbolName];

                    string expiry = string.Empty;

                    // Expiry is expected as three dash-separated parts. Any parts after the third
                    // are ignored.
                    var inputDate = lineValues[FileColumnIndex_Expiry].Split('-');

                    // A non-empty expiry with fewer than three parts skips the row without
                    // logging. An empty expiry leaves expiry as an empty string, which the segment
                    // check below handles.
                    if (inputDate.Count() < 3 && !string.IsNullOrEmpty(lineValues[FileColumnIndex_Expiry]))
                        continue;
                    else if (!string.IsNullOrEmpty(lineValues[FileColumnIndex_Expiry]))
                        expiry = inputDate[0] + inputDate[1] + "20" + inputDate[2];

                    // Rows in the NFO, BFO and MCX segments need an expiry. Other segments may
                    // leave it empty.
                    if ((segment == ExchangeSegment.NFO || segment == ExchangeSegment.BFO || segment == ExchangeSegment.MCX) && string.IsNullOrEmpty(expiry))
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Expiry Date Provided.");
                        continue;
                    }

                    double strkPrice = double.NaN;
                    // On failure TryParse sets 0 rather than keeping NaN, so an unparsable strike
                    // is caught by the <= 0.0 test.
                    double.TryParse(lineValues[FileColumnIndex_StrikePrice], out strkPrice);

                    // Strike price is required only for options in NFO, BFO or MCX. Other rows
                    // keep whatever was parsed, including 0.
                    if ((segment == ExchangeSegment.NFO || segment == ExchangeSegment.BFO || segment == ExchangeSegment.MCX) && instType == InstrumentType.Option && (double.IsNaN(strkPrice) || strkPrice <= 0.0))
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Strike Price Provided.");
                        continue;
                    }

                    OptionType optType;
                    Enum.TryParse(lineValues[FileColumnIndex_OptionType], out optType);

                    // Option type is required under the same conditions as the strike price.
                    if ((segment == ExchangeSegment.NFO || segment == ExchangeSegment.BFO || segment == ExchangeSegment.MCX) && instType == InstrumentType.Option && (optType == OptionType.None))
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Option Type Provided.");
                        continue;
                    }

                    // As with every int and double TryParse below, a missing or invalid value ends
                    // up as 0, not the -1 or NaN start value. These fields are passed on without
                    // range checks.
                    int buyMaxOpenPosition = -1;
                    int.TryParse(lineValues[FileColumnIndex_BuyMaxOpenPosition], out buyMaxOpenPosition);

                    double buyScalpDiffPer_Entry = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_BuyScalpDiffPer_Entry], out buyScalpDiffPer_Entry);

                    double buyHedgeJumpDiff = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_BuyHedgeJumpDiff], out buyHedgeJumpDiff);


                    double buyNakedJumpDiff = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_BuyNakedJumpDiff], out buyNakedJumpDiff);

                    double buyJumpTriger = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_BuyJumpTrigger], out buyJumpTriger);

                    double buyNakedLastScalpSL = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_BuyNakedLastScalpSL], out buyNakedLastScalpSL);

                    double buyHedgeLastScalpSL = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_BuyHedgeLastScalpSL], out buyHedgeLastScalpSL);

                    int buyFactor = -1;
                    int.TryParse(lineValues[FileColumnIndex_BuyFactor], out buyFactor);

                    int sellMaxOpenPosition = -1;
                    int.TryParse(lineValues[FileColumnIndex_SellMaxOpenPosition], out sellMaxOpenPosition);

                    double sellScalpDiffPer_Entry = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_SellScalpDiffPer_Entry], out sellScalpDiffPer_Entry);

                    double sell1JumpDiff = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_Sell1JumpDiff], out sell1JumpDiff);

                    double sell2JumpDiff = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_Sell2JumpDiff], out sell2JumpDiff);

                    double sellJumpTriger = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_SellJumpTrigger], out sellJumpTriger);

                    double sell1LastScalpSL = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_Sell1LastScalpSL], out sell1LastScalpSL);

                    double sell2LastScalpSL = double.NaN;
                    double.TryParse(lineValues[FileColumnIndex_Sell2LastScalpSL], out sell2LastScalpSL);

                    int sellFactor = -1;
                    int.TryParse(lineValues[FileColumnIndex_SellFactor], out sellFactor);

                    // Client ID, start time and square-off time are kept as raw strings without
                    // trimming or validation.
                    string clientID = lineValues[FileColumnIndex_ClientID];

                    string startTime = lineValues[FileColumnIndex_StartTime];
                    string sqrOffTime = lineValues[FileColumnIndex_SquareOffTime];

                    // Only exact, case-sensitive matches count: "A" gives 2 and "B" gives 1.
                    // Anything else, including lowercase or padded text, gives -1.
                    int triggerDecision = lineValues[FileColumnIndex_TriggerDecision] == "A" ? 2 : lineValues[FileColumnIndex_TriggerDecision] == "B" ? 1 : -1;
                    // "YES" maps to 1 and "NO" maps to 0. Any other text maps to -1, using the
                    // same exact matching.
                    int capping = lineValues[FileColumnIndex_Capping] == "YES" ? 1 : lineValues[FileColumnIndex_Capping] == "NO" ? 0 : -1;

                    int maxmod = -1;
                    int.TryParse(lineValues[FileColumnIndex_MaxModification], out maxmod);

                    int buyRule = -1;
                    int.TryParse(lineValues[FileColumnIndex_BuyRule], out buyRule);

                    int pairID = -1;
                    int.TryParse(lineValues[FileColumnIndex_PairID], out pairID);

                    int tgt = -1;

                    // The yellow and green thresholds are parsed through the temporaries tgt and
                    // sl and then copied, so each takes 0 when unparsable.
                    int.TryParse(lineValues[FileColumnIndex_SLThresholdYellowRule], out tgt);
                    int slthresholdYellow = tgt;

                    int sl = -1;
                    int.TryParse(lineValues[FileColumnIndex_SLThresholdGreenRule], out sl);
                    int slthresholdGreen = sl;

                    // Constructor arguments follow a different order from the file columns.
                    // Trigger decision and capping come before the rule fields, and start time,
                    // square-off time and client ID come last. Any column change has to be
                    // mirrored here by parameter position.
                    InstanceObjectInfo instObjInfo = new InstanceObjectInfo(segment, instType, instanceID, symbol, expiry, strkPrice, optType, buyMaxOpenPosition, buyScalpDiffPer_Entry,
                                                                      buyHedgeJumpDiff, buyNakedJumpDiff, buyJumpTriger, buyNakedLastScalpSL, buyHedgeLastScalpSL, buyFactor, sellMaxOpenPosition,
                                                                      sellScalpDiffPer_Entry, sell1JumpDiff, sell2JumpDiff, sellJumpTriger, sell1LastScalpSL, sell2LastScalpSL, sellFactor, triggerDecision,
                                                                      capping, maxmod, buyRule, pairID, slthresholdYellow, slthresholdGreen, startTime, sqrOffTime, clientID);

                    scriptInfoColl.Add(instObjInfo);
                }

                // Rows are kept in file order. Duplicate instance IDs are not detected, so each
                // passing row is added.
                return scriptInfoColl;
            }
            catch (Exception exp)
            {
                // Any exception, including a short row or a read failure, is logged with its
                // message only, and any rows already parsed are discarded.
                string errRecon = string.Format("Exception occured in GetScriptListFromFile. Reason : {0}", exp.Message);
                _logger.WriteLine(LogType.Error, errRecon);
                return null;
            }
        }
        #endregion
    }
}
