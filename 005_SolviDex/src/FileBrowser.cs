using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using QX.Common.Lib;

namespace SolviDex
{
    public partial class FileBrowser : Form
    {   //Function is use to import csv file. 
        public IStrategyInstanceCollection _strategyInstanceCollection;
        public StrategyInfo _strategyInfo = null;
        public MainUIClass _customizationProviderObj = null;
        /// <summary>
        /// Static, so a list loaded by an earlier dialog stays set; when this run's file is
        /// rejected or empty, the start handler stops.
        /// </summary>
        static List<string> _symbolListFromFile = null;
        /// <summary>
        /// Row layout: 0 symbol, 1 expiry as yyyyMMdd or NA, 2 option type or NA, 3 strike, 4
        /// client ID, 5 product type, 6 AFL name, 7 to 19 lot, coefficient, coverage, four profit
        /// lot and price pairs, stop loss and trailing.
        /// </summary>
        const int TOKEN_INDEX_SYMBOL = 0;
        const int TOKEN_INDEX_EXPIRY = 1;
        const int TOKEN_INDEX_OPTIONTYPE = 2;
        const int TOKEN_INDEX_STRIKEPRICE = 3;

        public FileBrowser()
        {
            InitializeComponent();
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {

            try
            {
                // The esb.txt path is rebuilt from the current directory each time and the file
                // created if absent; any failure here is ignored.
                MainUIClass._filePath = Directory.GetCurrentDirectory() + "\\esb.txt";

                if (!File.Exists(MainUIClass._filePath))
                {
                    try
                    {
                        File.Create(MainUIClass._filePath);
                    }
                    catch (Exception) {  }
                }
            }
            catch (Exception) { }
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Title = "C# Corner Open File Dialog";
            dlg.InitialDirectory = @"c:\";
            dlg.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            dlg.FilterIndex = 2;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SelectFileText.Text = dlg.FileName;
            }
        }

        private List<string> ParseFile()
        {
            try
            {
                var linesInFile = new List<string>();

                // Shared access lets the file be read while another program still has it open for
                // writing or deletion.
                using (var textFileStream = File.Open(SelectFileText.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (var streamReader = new StreamReader(textFileStream))
                {
                    int loop = 0;
                    while (!streamReader.EndOfStream)
                    {
                        linesInFile.Add(streamReader.ReadLine());
                        // The first line is read and discarded as a header; the counter only
                        // serves to skip it.
                        if (loop == 0)
                        {
                            linesInFile.RemoveAt(linesInFile.Count - 1);
                            loop++;
                        }
                    }
                }

                // Blank and whitespace-only lines are dropped, so an empty file or one with only a
                // header shows the empty message and returns nothing.
                List<string> symbolList = linesInFile.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();

                if (symbolList.Count == 0)
                {
                    MessageBox.Show("Empty File");
                }

                return symbolList;
            }
            catch (Exception)
            {
                // Every failure while opening or reading, not only a missing file, lands here and
                // yields an empty list.
                MessageBox.Show("File Not Found");
               
                return new List<string>();
            }
        }

        private void startBtn_Click(object sender, EventArgs e)
        {
            if (SelectFileText.Text.Length > 4)
            {
                // The extension check is case-sensitive, so ".CSV" is rejected, and at least one
                // character must precede ".csv".
                if (SelectFileText.Text.Substring(SelectFileText.Text.Length - 4) == ".csv")
                {
                    var symbolList = ParseFile();
                    // An empty or unreadable file has shown its message and stops the load.
                    if (symbolList.Count == 0)
                        return;
                    _symbolListFromFile = symbolList;
                }
                else
                {
                    MessageBox.Show("File Not Loaded");
                    return;
                }
            }
            else
            {
                MessageBox.Show("File Not Loaded");
                return;
            }

            int loop = 0;
            String _ErrorRows = "";
            int _TotalCount = _symbolListFromFile.Count;

            foreach (var item in _symbolListFromFile)
            {
                loop++;
                // All spaces are stripped before splitting, so a symbol containing spaces is
                // matched with them removed, and commas inside a field are not treated specially.
                string[] symbolFileToken = item.Replace(" ", "").Split(',');
                Instrument[] instrument = null;                
                // Expiry NA means an equity, otherwise option type NA means a future, otherwise an
                // option, so an equity row needs only the first two columns.
                if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                {
                    instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                }


                else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                {
                    // Contract expiries are held as ddMMMyyyy and are reformatted to yyyyMMdd, so
                    // the file's expiry column must use yyyyMMdd.
                    instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase)
                        && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                }


                else
                {
                    OptionType optType;
                    // A failed parse leaves the enum's default value and a strike of zero, and the
                    // strike must equal the instrument's exactly as a double.
                    Enum.TryParse(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);

                    double strikePrice;
                    double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);
                    instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase)
                        && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)
                        && iterator.OptionType == optType && iterator.StrikePrice == strikePrice).AvailableInstrument;
                }


                if (instrument.Length != 0)
                {

                    var instrumentsIdPair = new KeyValuePair<IVObject, long>[1];
                    // This writes the row's values into the shared strategy parameters and returns
                    // that same array, so each row overwrites the previous row's settings.
                    StrategyParameterInfo[] strategyParametersArray = generatePerameterArray(symbolFileToken);

                    Console.WriteLine("strategyParametersArray length:" + strategyParametersArray.Length);
                    // Only the first matching instrument is used.
                    instrumentsIdPair[0] = new KeyValuePair<IVObject, long>(new IVObject("Symbol", "FenlaVikSymbol", true, InstrumentType.ALL, MarketDataType.ALL, OrderEventType.ALL), instrument[0].InstrumentID);
                    MainUIClass._strategyName = _strategyInfo.Name;
                    _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID").Value = Convert.ToInt32(instrument[0].ExchangeInstrumentID);
                    string instanceAlias = "FenlaVik " + instrument[0].DisplayName + " " + symbolFileToken[6] + "  $" + symbolFileToken[4] + "$ " + DateTime.Now.ToLocalTime();

                    string response = null;
                    // Column 4, the client ID, is passed alongside the alias built from the
                    // display name, AFL name, client ID and current time.
                    bool success = _strategyInstanceCollection.CreateStrategyInstance(instanceAlias, _strategyInfo.ConstantID, symbolFileToken[4], instrumentsIdPair, strategyParametersArray, ref response);
                    if (success)
                    {
                        // The AFL name is recorded once, and only when the instance was created.
                        if (!_customizationProviderObj._AFLNameList.Contains(symbolFileToken[6]))
                        {
                            _customizationProviderObj._AFLNameList.Add(symbolFileToken[6]);
                        }
                    }
                }    else
                    _ErrorRows += loop + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";        
            }
            if(!_ErrorRows.Equals("") && !_ErrorRows.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + _ErrorRows);
            }
            // The dialog closes after a single load, whether or not some rows failed.
            this.Dispose();
            
        }

        //Function use for generating strategy Params array for hole Grid. 
        private StrategyParameterInfo[] generatePerameterArray(string[] tokens)
        {
            // Rows need at least 20 columns, and every parameter named here must exist in the
            // strategy, since Find's result is used directly.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID").Value = tokens[4];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProductType").Value = tokens[5];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = true;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLName").Value = tokens[6];

            // Time parameters are taken as raw text from the main panel's boxes.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = _customizationProviderObj._startTime.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "CutTime").Value = _customizationProviderObj._cutTime.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = _customizationProviderObj._endTime.Text;

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot").Value = tokens[7];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Coeff").Value = tokens[8];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Coverage").Value = tokens[9];

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit1_Lot").Value = tokens[10];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit1_Price").Value = tokens[11];

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit2_Lot").Value = tokens[12];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit2_Price").Value = tokens[13];

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit3_Lot").Value = tokens[14];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit3_Price").Value = tokens[15];

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit4_Lot").Value = tokens[16];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Profit4_Price").Value = tokens[17];

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StopLoss").Value = tokens[18];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Trailing").Value = tokens[19];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value = MainUIClass._maxLoss;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "IsPositional").Value = MainUIClass._IPositional;


            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TriggAndExeDiff").Value = MainUIClass._triggExDiff;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxOpen").Value = MainUIClass._MaxOpen;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxBuyOpen").Value = MainUIClass._MaxBuyOpen;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxSellOpen").Value = MainUIClass._MaxSellOpen;

            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SignalDiscardTime").Value = MainUIClass._discardTimime;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ReplaceToMarketOnSDT").Value = MainUIClass._RTMOSD;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ParaInPer").Value = MainUIClass._PIP;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryOnReverseSignal").Value = MainUIClass._EORS;
            // Market orders are always disabled and order routing and profiling always enabled,
            // whatever the file or panel says.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MarketOrderAllowed").Value = false;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "QtyFromSignal").Value = MainUIClass._QTYFMSIG;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "PTFromSignal").Value = MainUIClass._PTFMSIG;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SLnTrailFromSignal").Value = MainUIClass._SLFMSIG;

            return _strategyInfo.StrategyParameters;
        }

        /// <summary>
        /// Must run before loading, since the start handler uses the strategy, collection and main
        /// panel set here.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, MainUIClass mainUIClass)
        {
            this._strategyInfo = strategyInfo;
            this._strategyInstanceCollection = strategyInstanceCollection;
            this._customizationProviderObj = mainUIClass;
            ShowIcon = false;

            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
