using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Common.Lib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SmartExecutorUI
{
    /// <summary>
    /// Loads a CSV of instruments and creates one strategy instance per data row. Columns used: 0
    /// symbol, 1 exchange segment, 2 expiry as yyyyMMdd or NA, 3 option type or NA, 4 strike, 5
    /// account, 6 product type, 7 AFL name, 8 AFL symbol name, 9 lots.
    /// </summary>
    public class FileBrowser : Form
    {
        public StrategyInfo _strategyInfo = null;
        public MainUIClass _customizationProviderObj = null;
        public string fileName = "";
        public IStrategyInstanceCollection _strategyInstanceCollection;
        /// <summary>
        /// Static, so it outlives the form. A load replaces it only with the rows of a file that has
        /// some; a failed or empty load stops.
        /// </summary>
        private static List<string> _symbolListFromFile;
        #region Token
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXCHANGE = 1;
        private const int TOKEN_INDEX_EXPIRY = 2;
        private const int TOKEN_INDEX_OPTIONTYPE = 3;
        private const int TOKEN_INDEX_STRIKEPRICE = 4;
        #endregion

        private Button startBtn;
        private Button browseBtn;
        private IContainer components = null;

        public FileBrowser()
        {
            InitializeComponent();
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog = new OpenFileDialog();
            OpenFileDialog.Title = "C# Corner Open File Dialog";
            OpenFileDialog.InitialDirectory = @"c:\";
            OpenFileDialog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            OpenFileDialog.FilterIndex = 2;
            OpenFileDialog.RestoreDirectory = true;
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = OpenFileDialog.FileName;
                browseBtn.Text = "File Browsed";
            }
        }

        /// <summary>
        /// Method to parse file.
        /// </summary>
        /// <returns></returns>
        private List<string> ParseFile()
        {
            List<string> _symbolList = new List<string>(), filteredSymbolList;
            try
            {
                _symbolList = new List<string>();
                // The wide share mode lets the file be read while another program still has it
                // open for writing.
                using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        int headerLnIndex = 0;
                        while (!reader.EndOfStream)
                        {
                            _symbolList.Add(reader.ReadLine());
                            // Only the first line is dropped, as the header. A file holding just a
                            // header gives an empty list.
                            if(headerLnIndex == 0)
                            {
                                _symbolList.RemoveAt(_symbolList.Count - 1); // Removed header line.
                                headerLnIndex++; 
                            }
                        }
                    }
                }
                // Blank rows are dropped here so they never reach the column split.
                filteredSymbolList = _symbolList.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();  // Remove empty row & empty whitespace row.
                if (filteredSymbolList.Count == 0)
                {
                    // The empty list is still returned, and the caller stops the load.
                    MessageBox.Show("Empty File");
                }
            }
            catch (Exception)
            {
                // Every failure lands here, including a locked or unreadable file, not just a
                // missing one.
                MessageBox.Show("File Not Found");
                return new List<string>();
            }
            return filteredSymbolList;
        }

        /// <summary>
        /// To generate strategy Parameter
        /// </summary>
        /// <param name="tokens"></param>
        /// <returns></returns>
        private StrategyParameterInfo[] generatePerameterArray(string[] tokens)
        {
            // Overwrites values on the shared StrategyParameters array and returns that same
            // array, so each row replaces the previous row's values. List.Find returns null for an
            // absent name, so the strategy must define every name set here.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProductType").Value = tokens[6];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = "TRUE";
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = "TRUE";
            // Setting extra parameter added as per below.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_startTime").Value = _customizationProviderObj._startTime.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_endTime").Value = _customizationProviderObj._endTime.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "biddingTick").Value = MainUIClass._biddingTick;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "timeout").Value = MainUIClass._timeOut;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "attempt").Value = MainUIClass._attempt;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLName").Value = tokens[7];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLSymbolName").Value = tokens[8];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "finalAction").Value = MainUIClass._finalAction;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "isPositional").Value = _customizationProviderObj._isPositional.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_maxloss").Value = _customizationProviderObj._maxLoss.Text;
            return _strategyInfo.StrategyParameters;
        }

        /// <summary>
        /// Parses the chosen file, looks up each row's instrument, and creates the instances. The
        /// form is disposed when done.
        /// </summary>
        private void startBtn_Click(object sender, EventArgs e)
        {
            // Read the CSV file to get selected symbols.
            if (fileName.Length > 4)
            {
                // The extension check is case-sensitive, so ".CSV" is rejected.
                if (fileName.Substring(fileName.Length - 4) == ".csv")
                {
                    var filteredSymbolList = ParseFile();
                    // An empty or unreadable file has shown its message and stops the load.
                    if (filteredSymbolList.Count == 0)
                        return;
                    _symbolListFromFile = filteredSymbolList;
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

            int j = 0;
            String missedSymbolCollection = "";
            string reason = null;
            foreach (var ln in _symbolListFromFile)
            {
                j++; 
                // A plain comma split with no quote handling. Each row needs at least ten fields,
                // or the indexing below throws.
                string[] symbolFileToken = ln.Split(',');
                // Added for every row, including rows whose instrument is not found or whose
                // instance already exists.
                MainUIClass.alfList.Add(symbolFileToken[6]);
                Instrument[] symbolsArray = null;
                // Get the instrument object list for the earlier symbol objects.
                if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                {
                    symbolsArray = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(
                    iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL]
                    , StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(
                        symbolFileToken[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                }
                else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                {
                    // Stored expiry is reformatted from ddMMMyyyy to yyyyMMdd before comparing, so
                    // column 2 must be eight digits.
                    symbolsArray = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(
                        iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL]
                            , StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(
                                symbolFileToken[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase) &&
                        DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                }
                else
                {
                    OptionType optType; double strikePrice;
                    // On a parse failure optType keeps its enum default and strikePrice is 0, and
                    // the lookup still runs with those values. The strike is matched with exact
                    // double equality.
                    Enum.TryParse(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);
                    double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);
                    symbolsArray = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(
                        iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL]
                            , StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(
                                symbolFileToken[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase) &&
                        iterator.OptionType == optType && iterator.StrikePrice == strikePrice).AvailableInstrument;
                }
                // If valid symbol is found then create the strategy instance for trading.
                if (symbolsArray.Length != 0)
                {
                    // Creating the symbol object and also get the strategy instances object collection.
                    var symbols = new KeyValuePair<IVObject, long>[1];
                    _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLSymbolName").Value = symbolFileToken[8];
                    // Quantity is lots times lot size, e.g. 2 lots with lot size 50 gives 100.
                    // int.Parse throws on a non-integer, which ends the whole load.
                    _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "qty").Value = int.Parse(symbolFileToken[9]) * symbolsArray[0].LotSize;
                    var strategyParametersArray = generatePerameterArray(symbolFileToken);
                    Console.WriteLine("strategyParametersArray length:" + strategyParametersArray.Length);
                    symbols[0] = new KeyValuePair<IVObject, long>(_strategyInfo.IVObjects[0].Clone(), symbolsArray[0].InstrumentID);
                    MainUIClass._strategyName = _strategyInfo.Name;
                    string strategyInstanceName;
                    // Example: AFL "X1", display name "ABC" and account "C01" give "SE
                    // $X1$ABC$C01".
                    strategyInstanceName = "SE $" + symbolFileToken[7] + "$" + symbolsArray[0].DisplayName + "$" + symbolFileToken[5];
                    bool strategyInstanceDuplicationStatus = false;
                    // Names compare case-insensitively. A row whose name already exists is skipped
                    // without appearing in the error message.
                    foreach (var instance in _strategyInstanceCollection.GetStrategyInstances())
                    {
                        if (instance.InstanceName.Equals(strategyInstanceName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            strategyInstanceDuplicationStatus = true; 
                        }
                    }
                    // If strategy instance name is not duplicated then create a strategy instance.
                    if (!strategyInstanceDuplicationStatus)
                    {
                        var flagIsSymbolInstanceCreationSuccess = _strategyInstanceCollection.CreateStrategyInstance(
                        strategyInstanceName, _strategyInfo.ConstantID, symbolFileToken[5], symbols
                        , strategyParametersArray, ref reason);
                        if (flagIsSymbolInstanceCreationSuccess) // If success to create then insert the AFL name to gui afl name list
                        {
                            // Keeps each AFL name once in the main form's list.
                            if (!_customizationProviderObj._AFLNameList.Contains(symbolFileToken[7]))
                            {
                                _customizationProviderObj._AFLNameList.Add(symbolFileToken[7]);
                            }
                        }
                    }
                }
                else
                {
                    // j counts non-blank data rows from 1 after the header, not file lines, e.g.
                    // "3_ABC , ".
                    missedSymbolCollection = missedSymbolCollection + j + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                }
            }   // End of 1st foreach.
            if (!missedSymbolCollection.Equals("") && !missedSymbolCollection.Equals(" "))
            {

                MessageBox.Show("Error occure While reading rows " + missedSymbolCollection);
            }
            Dispose();
        }

        /// <summary>
        /// Must run before Load is pressed, because the start handler dereferences all three
        /// fields.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, MainUIClass mainUIClass)
        {
            _strategyInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProviderObj = mainUIClass;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.startBtn = new Button();
            this.browseBtn = new Button();
            this.SuspendLayout();
            // 
            // startBtn
            // 
            this.startBtn.BackColor = Color.White;
            this.startBtn.ForeColor = SystemColors.ActiveCaptionText;
            this.startBtn.Location = new Point(257, 32);
            this.startBtn.Margin = new Padding(3, 4, 3, 4);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new Size(100, 31);
            this.startBtn.TabIndex = 25;
            this.startBtn.Text = "LOAD";
            this.startBtn.UseVisualStyleBackColor = false;
            this.startBtn.Click += new EventHandler(this.startBtn_Click);
            // 
            // browseBtn
            // 
            this.browseBtn.BackColor = Color.White;
            this.browseBtn.ForeColor = SystemColors.ActiveCaptionText;
            this.browseBtn.Location = new Point(12, 32);
            this.browseBtn.Margin = new Padding(3, 4, 3, 4);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new Size(229, 31);
            this.browseBtn.TabIndex = 24;
            this.browseBtn.Text = "BrowseFile";
            this.browseBtn.UseVisualStyleBackColor = false;
            this.browseBtn.Click += new EventHandler(this.browseBtn_Click);
            // 
            // FileBrowser
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(369, 96);
            this.Controls.Add(this.startBtn);
            this.Controls.Add(this.browseBtn);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FileBrowser";
            this.Text = "File Browser";
            this.ResumeLayout(false);
        }
    }
}
