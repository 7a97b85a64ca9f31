/*
 * Turns rows of a CSV file into strategy instances. Init must run first to supply the strategy
 * template, the instance collection and the main UI object. After the user picks a path,
 * startBtn_Click reads it through ParseFile and resolves each row to an instrument. It then fills
 * the shared template parameters via generatePerameterArray and creates a named instance unless
 * that name already exists. Rows with no instrument are reported together at the end, then the
 * form is disposed and connectNow is called on the main UI.
 */
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using QX.Base.Common.InstrumentInfo;
using QX.Base.Common;
using System.Globalization;

namespace SmartExecutorUI
{
    public partial class FileBrowser : Form
    {
        #region Fields


        /// <summary>
        /// Static, so rows outlive this form. A load replaces them only with the rows of a file that has some.
        /// </summary>
        private static List<string> _symbolListFromFile = null;

        /// <summary>
        /// These are the column positions in each split row. Columns 4, 5 and 6 are read by literal
        /// index: 4 goes into the instance name and the create call, 5 sets ProductType, and 6 sets
        /// AFLName.
        /// </summary>
        const int TOKEN_INDEX_SYMBOL = 0;
        const int TOKEN_INDEX_EXPIRY = 1;
        const int TOKEN_INDEX_OPTIONTYPE = 2;
        const int TOKEN_INDEX_STRIKEPRICE = 3;

        #endregion



        /// <summary>
        /// Init sets these three, and startBtn_Click and generatePerameterArray read them, so Init
        /// must run before LOAD is clicked.
        /// </summary>
        public IStrategyInstanceCollection _strategyInstanceCollection;

        public StrategyInfo _strategyInfo = null;

        public MainUIClass _customizationProviderObj = null;

        /// <summary>
        /// Stays empty until a file is picked; startBtn_Click treats a path of four characters or
        /// fewer as not loaded.
        /// </summary>
        public string fileName = "";



        public FileBrowser()
        {
            InitializeComponent();
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            OpenFileDialog1.Title = "C# Corner Open File Dialog";
            OpenFileDialog1.InitialDirectory = @"c:\";
            OpenFileDialog1.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            OpenFileDialog1.FilterIndex = 2;
            OpenFileDialog1.RestoreDirectory = true;
            if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Get the path of specified file
                fileName = OpenFileDialog1.FileName;
                browseBtn.Text = "File Browsed";

            }

        }
        private List<string> ParseFile()
        {
            List<string> readLine;
            try
            {
                readLine = new List<string>();

                // The broad share flags let the file be read while another program still has it
                // open for writing.
                using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, System.IO.FileShare.Inheritable | System.IO.FileShare.Delete | System.IO.FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fileStream))
                    {
                        // counter drops only the first line read, as a header. After that it stays
                        // at 1, so every later line is kept. A file holding only a header yields
                        // no rows.
                        int counter = 0;
                        while (!(sr.EndOfStream))
                        {
                            readLine.Add(sr.ReadLine());
                            if (counter == 0)
                            {
                                readLine.RemoveAt((readLine.Count - 1));
                                counter++;
                            }
                        }
                    }
                }
                // Blank and whitespace-only lines are removed; for a header, two data rows and an
                // empty line, two rows are returned.
                var fileRows = readLine.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                if (fileRows.Count == 0)
                {
                    MessageBox.Show("Empty File");
                }
                return fileRows;
            }
            catch (Exception)
            {
                // Any failure while opening or reading ends here with an empty list, which makes
                // startBtn_Click stop.
                MessageBox.Show("File Not Found");
                return new List<string>();
            }
        }

        private StrategyParameterInfo[] generatePerameterArray(string[] tokens)
        {
            // ToList copies only the list; Find returns the template's own parameter objects, so
            // each assignment changes _strategyInfo.StrategyParameters in place. A name that is
            // absent makes Find return null and the assignment throw.
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ProductType").Value = tokens[5];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = "TRUE";
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = "TRUE";
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_startTime").Value = _customizationProviderObj._startTime.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_endTime").Value = _customizationProviderObj._endTime.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "biddingTick").Value = MainUIClass._biddingTick;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "timeout").Value = MainUIClass._timeOut;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "attempt").Value = MainUIClass._attempt;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLName").Value = tokens[6];
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "finalAction").Value = MainUIClass._finalAction;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "isPositional").Value = _customizationProviderObj._isPositional.Text;
            _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "_maxloss").Value = _customizationProviderObj._maxLoss.Text;

            // The same array comes back for every row, so each row overwrites the values of the
            // row before it.
            return _strategyInfo.StrategyParameters;
        }

        private void startBtn_Click(object sender, EventArgs e)
        {
            // The length test guards Substring; the extension match is case-sensitive, so a name
            // ending in .CSV is refused.
            if(fileName.Length > 4)
            { 
                if (fileName.Substring(fileName.Length - 4) == ".csv")
                {
                    var txtData = ParseFile();
                    // An empty or unreadable file has shown its message and stops the load.
                    if (txtData.Count == 0)
                        return;
                    _symbolListFromFile = txtData;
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

            int rowNum = 0;
            string errorOcuuredRowNumberStr = "";
            string message = "";

            foreach (var row in _symbolListFromFile)
            {
                rowNum++;
                // Spaces are stripped before splitting, so "ABC, NA" yields ABC and NA. A row with
                // fewer than seven columns throws at index 6.
                string[] symbolFileToken = row.Replace(" ", "").Split(',');
                // Column 6 is added before the lookup, so even rows with no instrument add a
                // signalName to the getPort request.
                MainUIClass.alfList.Add(symbolFileToken[6]);
                InstrumentInfo.Instrument[] instrument = null;

                // An expiry of NA selects an equity, matched by name alone. Otherwise an option
                // type of NA selects a future, matched by name and expiry. Anything else is an
                // option. Each container expiry is parsed as ddMMMyyyy and rewritten as yyyyMMdd
                // before it is compared with the row's column.
                if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                {
                    var equityInstrumentList = (ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase))).AvailableInstrument;
                    instrument = equityInstrumentList;
                }
                else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                {
                    var futureInstrumentList = (ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase))).AvailableInstrument;
                    instrument = futureInstrumentList;
                }
                else
                {
                    OptionType optType;
                    double strikePrice;
                    // The parse results are ignored; an unparsed value leaves the enum default and
                    // a strike of 0, which still take part in the match.
                    Enum.TryParse(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);
                    double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);
                    var optionInstrumentList = (ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice))).AvailableInstrument;
                    instrument = optionInstrumentList;
                }

                // An empty result appends the row number and symbol, such as "3_ABC , ", to the
                // summary instead of creating an instance.
                if (instrument.Length != 0)
                {
                    KeyValuePair<IVObject, long>[] objectIDPairArray = (new KeyValuePair<IVObject, long>[1]);

                    StrategyParameterInfo[] strategyParametersArray = generatePerameterArray(symbolFileToken);

                    Console.WriteLine("strategyParametersArray length:" + strategyParametersArray.Length);

                    // Each instance is bound to one object: a clone of the template's first
                    // IVObject paired with the first matching instrument's ID.
                    objectIDPairArray[0] = new KeyValuePair<IVObject, long>(_strategyInfo.IVObjects[0].Clone(), instrument[0].InstrumentID);
                    

                    // getPort sends this name as both instanceId and strategyName.
                    MainUIClass._strategyName = _strategyInfo.Name;

                    // Value Assignment
                    _strategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID").Value = Convert.ToInt32(instrument[0].ExchangeInstrumentID);

                    // The name joins column 6, the display name, column 4 and the current time
                    // with $ separators. Time parts are not zero-padded, so 9:05:07 becomes 9:5:7.
                    string instancenameTokenSymbolTime = "SE $" + symbolFileToken[6] + "$" + instrument[0].DisplayName + "$" + symbolFileToken[4] + "$" + DateTime.Now.Hour + ":" + DateTime.Now.Minute +
                                               ":" + DateTime.Now.Second;

                    bool isExist = false;
                    // Existing names are compared ignoring case. A match skips creation, so a row
                    // repeated within the same second makes only one instance.
                    foreach (StrategyInstanceInfo instInfo in _strategyInstanceCollection.GetStrategyInstances())
                    {
                        if (instInfo.InstanceName.Equals(instancenameTokenSymbolTime, StringComparison.CurrentCultureIgnoreCase))
                        {
                            isExist = true;
                        }
                    }

                    if (!isExist)
                    {
                        // message is passed by ref and reused across rows. On success, column 6 is
                        // added to _AFLNameList only if it is not already there.
                        bool status = _strategyInstanceCollection.CreateStrategyInstance(instancenameTokenSymbolTime, _strategyInfo.ConstantID, symbolFileToken[4], objectIDPairArray, strategyParametersArray, ref message);
                        if (status)
                        {
                            if (!_customizationProviderObj._AFLNameList.Contains(symbolFileToken[6]))
                            {
                                _customizationProviderObj._AFLNameList.Add(symbolFileToken[6]);
                            }
                        }
                    }
                }
                else
                {
                    errorOcuuredRowNumberStr = errorOcuuredRowNumberStr + (rowNum) + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                }
            }
            if (!errorOcuuredRowNumberStr.Equals("") && !errorOcuuredRowNumberStr.Equals(" "))
            {
                //To display the rows that could not be read.
                MessageBox.Show("Error occure While reading rows " + errorOcuuredRowNumberStr);
            }

            // The form is disposed before connectNow, so the main UI carries on after this window
            // is gone.
            this.Dispose();

            _customizationProviderObj.connectNow();
        }

        /// <summary>
        /// Call this after construction and before LOAD; it stores the references and shows the
        /// form centred without an icon.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, MainUIClass mainUIClass)
        {
            _strategyInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProviderObj = mainUIClass;

            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
