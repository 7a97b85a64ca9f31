using QX.Base.Common;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Strategy
{
    public partial class JobbingForm : Form
    {
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXPIRY = 1;
        private const int TOKEN_INDEX_EXCHANGE = 2;
        private const int TOKEN_INDEX_OPTIONTYPE = 3;
        private const int TOKEN_INDEX_STRIKEPRICE = 4;
        private string CSVFilePathName = "";
        public StrategyInfo _strategyInfo = null;
        public StrategyInstanceInfo _strategyInstanceInfo = null;
        public CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection _strategyInstanceCollection = null;
        public static List<long> _startedStrategyInstanceIDList;
        public CustomizationProvider _customizationProviderObj = null;
        public string basketName = "";
      
        public  JobbingForm(CustomizationProvider customizationHandler)
        {
            _customizationProviderObj = customizationHandler;
        }
        public void Init()
        {
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += InitializeForm_FormClosing;
        }
        private void InitializeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        public void Init(StrategyInstanceInfo strategyinstanceInfo, CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection strategyInstanceCollection)
        {
            this._strategyInstanceInfo = strategyinstanceInfo;
            this._strategyInstanceCollection = strategyInstanceCollection;        
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        internal void Init(StrategyInfo strategyInfo, CYTEVIO.Blitz.ClientRepository.IStrategyInstanceCollection StrategyInstanceCollection, CustomizationProvider customizationProvider)
        {
            this._strategyInfo = strategyInfo;
            // Only this overload builds the controls, so the form must be set up through it before
            // it is shown.
            InitializeComponent();
            this._strategyInstanceCollection = StrategyInstanceCollection;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "C# Corner Open File Dialog";
            openFileDialog1.InitialDirectory = @"c:\";
            openFileDialog1.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CSVFilePathName = openFileDialog1.FileName;
                SelectFileText.Text = openFileDialog1.FileName;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void ScriptHolder_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        static List<string> _symbolListFromFile = null;
        private List<string> ParseFile()
        {
            try
            {
                List<string> _symbolList = new List<string>();
                // The sharing flags let the file be read while another program still has it open
                // for writing or deletion.
                using (FileStream fs = File.Open(SelectFileText.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Write | FileShare.Delete | FileShare.Inheritable))
                {
                    using (StreamReader reader = new StreamReader(fs))
                    {
                        while (!reader.EndOfStream)
                        {
                            _symbolList.Add(reader.ReadLine());
                        }
                    }
                }
                List<string> _symbolListFromFileSource = _symbolList.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                if (_symbolListFromFileSource.Count == 0)
                {
                    MessageBox.Show("Empty File");
                }
                else
                    _symbolListFromFileSource.RemoveAt(0);
                return _symbolListFromFileSource;
            }
            catch (Exception)
            {
                // Any failure while opening or reading, not only a missing file, ends up here and
                // yields an empty list.
                MessageBox.Show("File Not Found");
                return new List<string>();
            }
        }
        public static int _instanceNum = 1;
        public bool validate()
        {
            // The check is case-sensitive and looks at the whole path text, including folder
            // names.
            if (!SelectFileText.Text.Contains("Symbol"))
            {
                MessageBox.Show("Please provide SymbolInput file properly", "ERROR");
                return false;
            }
            try
            {
                DateTime d1 = DateTime.ParseExact(_customizationProviderObj._StrategyEndTime.Text, "HH:mm:ss", null);
                DateTime d2 = DateTime.ParseExact(_customizationProviderObj._CandleEndTime.Text, "HH:mm:ss", null);
                // ParseExact with only a time puts both values on the same date, so this is a
                // same-day gap. Fractions are cut off, so the end must be at least one whole
                // second later. For example, 15:20:00 minus 09:30:00 gives 20400.
                int diff = (int)(DateTime.ParseExact(_customizationProviderObj._StrategyEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_customizationProviderObj._CandleEndTime.Text, "HH:mm:ss", null))).TotalSeconds;
                if (diff < 1)
                {
                    MessageBox.Show("End Time Should be greater than cancle close time", "ERROR");
                    return false;
                }

                // The candle end must still be at least one second ahead of the clock when the
                // user presses LOAD.
                diff = (int)(DateTime.ParseExact(_customizationProviderObj._CandleEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.Now)).TotalSeconds;
                if (diff < 1)
                {
                    MessageBox.Show("CandleEnd Time Should be greater than Current time", "ERROR");
                    return false;
                }

                if (comboBoxProductType.Text == "" || comboBoxProductType.Text == " ")
                {
                    MessageBox.Show("Select ProductType", "ERROR");
                    return false;
                }
            }
            catch (System.FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return false;
            }
           
            return true;
        }
        private void start_Click(object sender, EventArgs e)
        {
            if (SelectFileText.Text.Length > 4)
            {
                // The extension check is case-sensitive, so ".CSV" is rejected.
                if (SelectFileText.Text.Substring(SelectFileText.Text.Length - 4) == ".csv")
                {
                    _symbolListFromFile = ParseFile();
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
          
            if (validate())
            {
                int lineNum = 1;
                string errorInstrumentLines = "";
                int counter = _symbolListFromFile.Count;
                foreach (string line in _symbolListFromFile)
                {
                    lineNum++;
                    // All spaces are removed before splitting on commas. Field layout: 0 symbol, 1
                    // expiry as yyyyMMdd or NA, 2 exchange, 3 option type or NA, 4 strike, 5 entry
                    // quantity, 6 profit %, 7 stop-loss %, 8 re-entry count, 9 coeff tick. A row
                    // that lacks a field or whose quantity is not a whole number is listed among
                    // the error rows.
                    string[] symbolFileToken = line.Replace(" ", "").Split(',');
                    if (symbolFileToken.Length < 5)
                    {
                        errorInstrumentLines = errorInstrumentLines + lineNum + " , ";
                        continue;
                    }
                    // Rows whose strike field has one character or fewer are skipped without being
                    // listed among the error rows.
                    if (symbolFileToken[4].Length <= 1)
                        continue;
                    QX.Base.Common.InstrumentInfo.Instrument[] instruments = null;

                    // An expiry of NA selects cash. Otherwise an option type of NA selects
                    // futures, and anything else selects options.
                    if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                    {
                        instruments = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                        basketName = " CASH";
                    }
                    else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                    {
                        // Container expiries are ddMMMyyyy in invariant culture. They are
                        // rewritten as yyyyMMdd so they can be compared as text with the file's
                        // expiry field.
                        instruments = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && System.DateTime.ParseExact(iterator.ContractExpirationString,
                                "ddMMMyyyy",
                                System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd")
                                .Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                        basketName = symbolFileToken[TOKEN_INDEX_EXPIRY] + " FUT";
                    }
                    else
                    { // option

                        OptionType optType;
                        // The parse results are ignored. An unparsable option type leaves the enum
                        // default, and an unparsable strike leaves 0, which then take part in the
                        // match.
                        Enum.TryParse(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);
                        double strikePrice;
                        Double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);

                        instruments = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase)
                            &&
                            System.DateTime.ParseExact(iterator.ContractExpirationString,
                                "ddMMMyyyy",
                                System.Globalization.CultureInfo.InvariantCulture).ToString("yyyyMMdd")
                                .Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)
                                && iterator.OptionType == optType
                                && iterator.StrikePrice == strikePrice).AvailableInstrument;
                        basketName = symbolFileToken[TOKEN_INDEX_EXPIRY] + " OPT";
                    }
                    if (instruments != null && instruments.Length != 0)
                    {
                        // The name includes the current time text, so the duplicate check below
                        // matches only a name built with the same time text. The check ignores
                        // case in the current culture.
                        string instanceName = "Lordato " + instruments[0].DisplayName +"_"+symbolFileToken[4]+"_"+DateTime.Now.ToLocalTime().ToString();
                        bool flag = false;
                        foreach (StrategyInstanceInfo singleStrategyInstance in _strategyInstanceCollection.GetStrategyInstances())
                        {
                            if (singleStrategyInstance.InstanceName.Equals(instanceName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                flag = true;
                            }
                        }
                        if(flag==false)
                        {
                            var ivobject = new KeyValuePair<IVObject, long>[1];
                            StrategyParameterInfo[] strategyParametersArray;
                            try
                            {
                                strategyParametersArray = generatePerameterArray(symbolFileToken);
                            }
                            catch (Exception)
                            {
                                errorInstrumentLines = errorInstrumentLines + lineNum + " , ";
                                continue;
                            }
                            Console.WriteLine("strategyParametersArray length:" + strategyParametersArray.Length);
                            // Exactly one pair is built: the strategy's first IV object mapped to
                            // the first matched instrument.
                            ivobject[0] = new KeyValuePair<IVObject, long>(_customizationProviderObj.StrategyInfo.IVObjects[0],
                                                                       instruments[0].InstrumentID);

                            string message = "";
                            bool created = _strategyInstanceCollection.CreateStrategyInstance(
                                                          instanceName,
                                                         _strategyInfo.ConstantID,
                                                          symbolFileToken[4],
                                                         ivobject,strategyParametersArray,
                                                          ref message);
                            if (!created)
                            {
                                _customizationProviderObj.ApplicationLogger.WriteLine(LogType.ERROR, instanceName + " " + message);
                                errorInstrumentLines = errorInstrumentLines + lineNum + " , ";
                            }
                        }
                        else
                        {
                            _customizationProviderObj.ApplicationLogger.WriteLine(LogType.ERROR, instanceName + " Alredy Exist cand creat new...");
                        }
                    }
                    else
                    {
                        errorInstrumentLines = errorInstrumentLines + lineNum + " , ";
                        
                    }
                }
                if(!errorInstrumentLines.Equals("") && !errorInstrumentLines.Equals(" "))
                    {
                    MessageBox.Show("Error occure While reading rows "+errorInstrumentLines);
                }
                // The form is disposed only after validation passes and every row has been
                // processed.
                this.Dispose();
            }
        }
        private StrategyParameterInfo[] generatePerameterArray(string[] tokens)
        {

            // Parameters are matched by exact, case-sensitive name. Any parameter not named here
            // keeps its cloned value.
            StrategyParameterInfo[] paraArray = _strategyInfo.StrategyParameters;
            for(int i = 0; i < _strategyInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo newPara = _strategyInfo.StrategyParameters[i].Clone();
                Console.WriteLine(newPara.Name + " Parameters-> " + newPara.Value);
                if (newPara.Name.Equals("clientID"))
                {
                    // clientID joins the strike field and the product type. A strike of 100 with
                    // MIS gives "100&MIS".
                    newPara.Value = tokens[4] + "&" + comboBoxProductType.Text;
                }
                else if (newPara.Name.Equals("Activate Profiling"))
                {
                    newPara.Value = true;
                }
                else if (newPara.Name.Equals("Order Routing Enabled"))
                {
                    newPara.Value = true;
                }
                else if (newPara.Name.Equals("StartTime"))
                {
                    newPara.Value = _customizationProviderObj._StrategyStartTime.Text;
                }
                else if (newPara.Name.Equals("candleCloseTime"))
                {
                    newPara.Value = _customizationProviderObj._CandleEndTime.Text;
                }
                else if (newPara.Name.Equals("EndTime"))
                {
                    newPara.Value = _customizationProviderObj._StrategyEndTime.Text;
                }
                else if (newPara.Name.Equals("EntryQty"))
                {
                    // int.Parse throws on a non-integer quantity; the click handler lists the row
                    // among the error rows.
                    newPara.Value = int.Parse(tokens[5]);
                }
                else if (newPara.Name.Equals("Profit%"))
                {
                    newPara.Value =tokens[6];
                }
                else if (newPara.Name.Equals("StopLoss%"))
                {
                    newPara.Value = tokens[7];
                }
                else if (newPara.Name.Equals("ReEntryCount"))
                {
                    newPara.Value = (tokens[8]);
                }
                else if (newPara.Name.Equals("CoeffTick"))
                {
                    newPara.Value = (tokens[9]);
                }
                paraArray[i] = newPara;
            }
            return paraArray;
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            
        }

        private void sqTime_TextChanged(object sender, EventArgs e)
        {

        }

        private void endTime_TextChanged(object sender, EventArgs e)
        {
        }

        private void startT_TextChanged(object sender, EventArgs e)
        {

        }

        private void firstSL_TextChanged(object sender, EventArgs e)
        {

        }

        

        private void stoplossUI_TextChanged(object sender, EventArgs e)
        {

        }

        private void startTime_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void qtyTxt_TextChanged(object sender, EventArgs e)
        {

        }
               private void mxLossTxt_TextChanged(object sender, EventArgs e)
        {
        }

        private void stoplossL_Click(object sender, EventArgs e)
        {

        }

        private void btnClientFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "C# Corner Open File Dialog";
            openFileDialog1.InitialDirectory = @"c:\";
            openFileDialog1.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CSVFilePathName = openFileDialog1.FileName;
            }
        }
    }
}
