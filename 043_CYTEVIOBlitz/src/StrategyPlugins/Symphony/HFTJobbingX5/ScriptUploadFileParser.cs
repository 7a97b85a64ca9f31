/*
 * Turns each data row of a comma-separated file into an InstanceObjectInfo, validating only the
 * instrument columns. The one shared parser is created lazily by Instance and keeps the handler
 * and logger that Init stores. Rows are split on plain commas. Every problem is reported through
 * the logger, and any exception, including the short-row FormatException, makes the whole call
 * return null.
 */
using CYTEVIO.Base.Common;
using CYTEVIO.Common.Lib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CYTEVIO.Blitz.StrategyPlugins.Symphony.HFTJobbingX5
{
    /// <summary>
    /// Reads the instances to create from ScriptFile/Scripts.csv under the plugin config folder: a
    /// header row, then one row per instance with one column per InstanceObjectInfo property, in the
    /// order of the constructor. Init must run before GetScriptListFromFile.
    /// </summary>
    internal class ScriptUploadFileParser
    {
        #region Private Members

        private ICustomizationHandler _customizationHandler = null;

        private ILogger _logger = null;

        private const string ScriptFile_FolderName = "ScriptFile";

        private const string ScriptFile_Name = "Scripts.csv";

        #endregion

        #region Constants

        /// <summary>
        /// Column indices below run from 0 to 22, so a row needs at least this many cells. Cells
        /// past index 22 are ignored.
        /// </summary>
        private const int TotalColumns = 23;

        private const int FileColumnIndex_Segment = 0;
        private const string FileColumn_SymbolName = "SymbolName";
        private const int FileColumnIndex_SymbolName = 1;
        private const int FileColumnIndex_InstType = 2;
        private const int FileColumnIndex_Expiry = 3;
        private const int FileColumnIndex_OptionType = 4;
        private const int FileColumnIndex_StrikePrice = 5;
        private const int FileColumnIndex_OrderSide = 6;
        private const int FileColumnIndex_PairID = 7;
        private const string FileColumn_ClientID = "ClientID";
        private const int FileColumnIndex_ClientID = 8;
        private const int FileColumnIndex_FailureCount = 9;
        private const int FileColumnIndex_MaxOpenPosition = 10;
        private const int FileColumnIndex_ScalpEntryDiffPer = 11;
        private const int FileColumnIndex_ScalpSLDiffPer = 12;
        private const int FileColumnIndex_ScalpLastSL = 13;
        private const int FileColumnIndex_JobbingWithoutScalping = 14;
        private const int FileColumnIndex_JobbingEntryDiffPer = 15;
        private const int FileColumnIndex_JobbingEntryVirtualTrigger = 16;
        private const int FileColumnIndex_JobbingSLPer = 17;
        private const int FileColumnIndex_JobbingProfitPer = 18;
        private const int FileColumnIndex_StartTime = 19;
        private const int FileColumnIndex_SquareOffTime = 20;
        private const int FileColumnIndex_JumpDifference = 21;
        private const int FileColumnIndex_JumpTrigger = 22;

        #endregion

        #region Public Properties

        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process. The fields
        /// set by Init persist on it between calls.
        /// </summary>
        private static ScriptUploadFileParser _instance = null;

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

        public void Init(ICustomizationHandler customizationHandler, ILogger logger)
        {
            _customizationHandler = customizationHandler;

            _logger = logger;
        }

        /// <summary>
        /// The rows of Scripts.csv. A missing or empty file, a bad header or a short row refuses the
        /// whole file (null, with a log entry); rows with a bad instrument are skipped with a log entry.
        /// </summary>
        public List<InstanceObjectInfo> GetScriptListFromFile()
        {
            try
            {
                FileInfo fileInfo = new FileInfo(Path.Combine(_customizationHandler.StrategyPluginsConfigDirectory.FullName, ScriptFile_FolderName, ScriptFile_Name));

                if (!fileInfo.Exists)
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Does Not Exists!");
                    return null;
                }

                // All lines are read into memory at once. The list is changed below when the
                // header is removed.
                List<string> scriptFileContent = File.ReadAllLines(fileInfo.FullName).ToList();

                if (scriptFileContent.Count <= 0)
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Is Empty!");
                    return null;
                }

                // As in the other script files, one extra header cell is accepted and never read.
                string[] scriptHeader = scriptFileContent[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // Empty header cells are dropped before counting, so a trailing or doubled comma
                // does not change the count. A header with 23 named cells passes.
                if (scriptHeader.Length != TotalColumns && scriptHeader.Length != TotalColumns + 1)
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Has Invalid Columns!");
                    return null;
                }

                if (!scriptHeader[FileColumnIndex_ClientID].Trim().Equals(FileColumn_ClientID) && !scriptHeader[FileColumnIndex_SymbolName].Trim().Equals(FileColumn_SymbolName))
                {
                    _logger.WriteLine(LogType.Error, "Supplied Script File [" + fileInfo.FullName + "] Has Invalid Column Order!");
                    return null;
                }

                // Once the header is removed only data rows remain, so every remaining line, blank
                // ones included, goes through the column-count check below.
                scriptFileContent.RemoveAt(0);

                List<InstanceObjectInfo> scriptInfoColl = new List<InstanceObjectInfo>();

                foreach (var line in scriptFileContent)
                {
                    string[] lineValues = line.Split(',');
                    // A short row (a blank line too) refuses the whole file.
                    if (lineValues.Length < TotalColumns)
                        throw new FormatException("Row [" + line + "] has " + lineValues.Length + " of " + TotalColumns + " columns");

                    ExchangeSegment segment;
                    // TryParse's result is ignored, so a cell that does not parse leaves the
                    // enum's default value. The segment is not checked on its own; it only decides
                    // below whether expiry, strike and option type are required.
                    Enum.TryParse(lineValues[FileColumnIndex_Segment], out segment);

                    InstrumentType instType;
                    Enum.TryParse(lineValues[FileColumnIndex_InstType], out instType);

                    // Only an instrument type that ends up as None skips the row, and the loop
                    // moves on to the next row.
                    if (instType == InstrumentType.None)
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Instrument Type");
                        continue;
                    }

                    // Expiry is given as day-month-two-digit-year, e.g. "31-Dec-26" becomes "31Dec2026".
                    string expiry = string.Empty;
                    // An empty cell leaves expiry empty, which only derivative segments reject. A
                    // cell with fewer than three parts, such as "31-Dec" or "31Dec2026", skips the
                    // row. With more than three parts, only the first three are used.
                    string[] inputDate = lineValues[FileColumnIndex_Expiry].Split('-');

                    if (inputDate.Length < 3 && !string.IsNullOrEmpty(lineValues[FileColumnIndex_Expiry]))
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Expiry Date Provided.");
                        continue;
                    }
                    else if (!string.IsNullOrEmpty(lineValues[FileColumnIndex_Expiry]))
                        expiry = inputDate[0] + inputDate[1] + "20" + inputDate[2];

                    // Rows in NSEFO, BSEFO and MCXFO must carry an expiry; rows in other segments
                    // may leave it empty.
                    bool derivativeSegment = segment == ExchangeSegment.NSEFO || segment == ExchangeSegment.BSEFO || segment == ExchangeSegment.MCXFO;

                    if (derivativeSegment && string.IsNullOrEmpty(expiry))
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Expiry Date Provided.");
                        continue;
                    }

                    double strikePrice;
                    double.TryParse(lineValues[FileColumnIndex_StrikePrice], out strikePrice);

                    // The strike and option type checks apply to options only, so a future in a
                    // derivative segment passes with strike 0 and any option type.
                    if (derivativeSegment && instType == InstrumentType.Option && strikePrice <= 0.0)
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Strike Price Provided.");
                        continue;
                    }

                    OptionType optType;
                    Enum.TryParse(lineValues[FileColumnIndex_OptionType], out optType);

                    if (derivativeSegment && instType == InstrumentType.Option && optType == OptionType.None)
                    {
                        _logger.WriteLine(LogType.Error, "Invalid Option Type Provided.");
                        continue;
                    }

                    // The settings are not validated: a blank or bad cell becomes 0 (false).
                    bool jobbingWithoutScalping;
                    // bool.TryParse accepts only true or false, in any letter case and with
                    // surrounding spaces. Any other text, such as 1 or yes, gives false.
                    bool.TryParse(lineValues[FileColumnIndex_JobbingWithoutScalping], out jobbingWithoutScalping);

                    scriptInfoColl.Add(new InstanceObjectInfo(segment, lineValues[FileColumnIndex_SymbolName], instType, expiry, optType, strikePrice,
                        ToInt(lineValues[FileColumnIndex_OrderSide]), ToInt(lineValues[FileColumnIndex_PairID]), lineValues[FileColumnIndex_ClientID],
                        ToInt(lineValues[FileColumnIndex_FailureCount]), ToInt(lineValues[FileColumnIndex_MaxOpenPosition]),
                        ToDouble(lineValues[FileColumnIndex_ScalpEntryDiffPer]), ToDouble(lineValues[FileColumnIndex_ScalpSLDiffPer]), ToDouble(lineValues[FileColumnIndex_ScalpLastSL]),
                        jobbingWithoutScalping, ToDouble(lineValues[FileColumnIndex_JobbingEntryDiffPer]), ToDouble(lineValues[FileColumnIndex_JobbingEntryVirtualTrigger]),
                        ToDouble(lineValues[FileColumnIndex_JobbingSLPer]), ToDouble(lineValues[FileColumnIndex_JobbingProfitPer]),
                        lineValues[FileColumnIndex_StartTime], lineValues[FileColumnIndex_SquareOffTime],
                        ToDouble(lineValues[FileColumnIndex_JumpDifference]), ToDouble(lineValues[FileColumnIndex_JumpTrigger])));
                }

                // Skipped rows are absent, so the list may be shorter than the file, or empty, but
                // it is never null here.
                return scriptInfoColl;
            }
            catch (Exception exp)
            {
                // Any exception ends up here, including a short row or a file that cannot be read.
                // Rows already parsed are discarded and null is returned.
                _logger.WriteLine(LogType.Error, string.Format("Exception occured in GetScriptListFromFile. Reason : {0}", exp.Message));
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Parses with int.TryParse under the current culture. Blank, decimal (such as 2.5) or
        /// out-of-range text gives 0.
        /// </summary>
        private static int ToInt(string cell)
        {
            int value;
            int.TryParse(cell, out value);
            return value;
        }

        /// <summary>
        /// Parses with double.TryParse under the current culture, so the decimal separator follows
        /// the machine's settings. Text that fails to parse gives 0.
        /// </summary>
        private static double ToDouble(string cell)
        {
            double value;
            double.TryParse(cell, out value);
            return value;
        }
    }
}
