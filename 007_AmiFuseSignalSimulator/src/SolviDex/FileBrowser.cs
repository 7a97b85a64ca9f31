/*
 * Loads a comma-separated file of instruments and creates one strategy instance per row through a
 * small window. The path comes from the browse dialog or is typed into the text box; LOAD checks
 * the suffix and reads the file with ParseFile, which drops the first line and every blank line.
 * Each row is split on commas, matched to an equity, future or option in the client repository,
 * and turned into a parameter set by filling the shared strategy parameters from the row and from
 * values held by MainUIClass. Init must hand over the strategy info, the instance collection and
 * the main UI object before LOAD is pressed, because both steps read them. Rows whose instrument
 * is not found are gathered into one message, and the form is disposed when the load ends.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Common.Helper;
using QX.Common.Lib;

namespace SolviDex
{
    public class FileBrowser : Form
    {
        /// <summary>
        /// Column positions within a split row. Expiry "NA" marks an equity row, and option type
        /// "NA" marks a future row; every other row is read as an option.
        /// </summary>
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXCHANGE = 1;
        private const int TOKEN_INDEX_EXPIRY = 2;
        private const int TOKEN_INDEX_OPTIONTYPE = 3;
        private const int TOKEN_INDEX_STRIKEPRICE = 4;

        #region Variable Declaration

        private Label label1;
        /// <summary>
        /// Template strategy whose parameter objects are filled per row and whose name, constant ID
        /// and first IVObject are used for each instance; set by Init.
        /// </summary>
        public StrategyInfo _strategyInfo = null;
        /// <summary>
        /// Rows of the last file that parsed to at least one line. It is static, so every
        /// FileBrowser shares it, and it is replaced only when a parse yields rows.
        /// </summary>
        private static List<string> _symbolListFromFile;
        private Button startBtn;
        public IStrategyInstanceCollection _strategyInstanceCollection;
        private TextBox SelectFileText;
        private Button browseBtn;
        /// <summary>
        /// Main UI object that supplies the start, cut and end time boxes and the list of AFL names
        /// that gains one entry per created instance.
        /// </summary>
        public MainUIClass _customizationProviderObj = null;
        #endregion
        public FileBrowser()
        {
            this.InitializeComponent();
        }

        #region UI Component------------------------------------------------------------------------------------------------

        private void browseBtn_Click(object sender, EventArgs e)
        {
            var open_FileDialog = new OpenFileDialog();
            {

                open_FileDialog.Title = "C# Corner Open File Dialog";
                open_FileDialog.InitialDirectory = @"c:\";
                open_FileDialog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
                open_FileDialog.FilterIndex = 2;
                open_FileDialog.RestoreDirectory = true;

                // Only a confirmed choice changes the path box; cancelling keeps whatever was
                // typed there before.
                if (open_FileDialog.ShowDialog() == DialogResult.OK)
                {
                    SelectFileText.Text = open_FileDialog.FileName;
                    //Get the path of specified file
                }
            }
        }

        #endregion

        #region ParseFile---------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the data rows of the file named in the path box, or an empty list after a
        /// message box when the file has no data rows or cannot be opened or read.
        /// </summary>
        private List<string> ParseFile()
        {
            try
            {
                var textList = new List<string>();
                // The share flags let the file be read while another process holds it open for
                // writing or deletion.
                using (var fs = File.Open(SelectFileText.Text, FileMode.Open, FileAccess.Read,
                            FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (var sr = new StreamReader(fs))
                {
                    int tmp = 0;
                    while (!sr.EndOfStream)
                    {
                        textList.Add(sr.ReadLine());
                        // The counter is 0 only for the first line read, so that line (the header)
                        // is removed straight after being added and never reaches the caller.
                        if (tmp == 0)
                        {
                            textList.RemoveAt(textList.Count - 1);
                            tmp++;
                        }
                    }
                }

                // Lines that are empty or only whitespace are dropped, so the row numbers used
                // later count only the remaining data rows.
                var text2 = textList.Where(ln => !(string.IsNullOrEmpty(ln) || string.IsNullOrWhiteSpace(ln))).ToList();
                if (text2.Count == 0)
                {
                    MessageBox.Show(@"Empty File");
                    return new List<string>();
                }
                else
                {
                    return text2;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(@"File Not Found");
                return new List<string>();
            }
        }
        #endregion

        #region Gen_Parameter---------------------------------------------------------------------------------------

        /// <summary>
        /// Writes one row's values into the parameter objects of _strategyInfo by name and returns
        /// its StrategyParameters array. Each call writes into the same objects and returns that
        /// same array, so the values of the previous row are overwritten. A row needs at least 23
        /// fields, index 0 to 22.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray(string[] tokens)
        {
            // ToList is only used to search by name; the Value set lands on the element Find
            // returns.
            _strategyInfo.StrategyParameters.ToList()
                        .Find(iterator => iterator.Name == "Order Routing Enabled")
                        .Value = true;

            _strategyInfo.StrategyParameters.ToList()
                        .Find(iterator => iterator.Name == "Activate Profiling")
                        .Value = true;

            // The three time parameters take the current text of the main UI boxes, so every row
            // in one load gets the same times.
            _strategyInfo.StrategyParameters.ToList()
                        .Find(iterator => iterator.Name == "StartTime")
                        .Value = _customizationProviderObj._startTime.Text;

            _strategyInfo.StrategyParameters.ToList()
            .Find(iterator => iterator.Name == "CutTime")
            .Value = _customizationProviderObj._cutTime.Text;

            _strategyInfo.StrategyParameters.ToList()
            .Find(iterator => iterator.Name == "EndTime")
            .Value = _customizationProviderObj._endTime.Text;

            // Row fields from index 5 onward are consumed in order: 5 ClientID, 6 ProductType, 7
            // AFLName, 8 Lot, 9 Coeff, 10 Coverage, 11 to 18 the four Lot/Price profit pairs, 19
            // StopLoss, 20 TrailingB, 21 TrailingS, 22 AFLSymbolName. Reordering these assignments
            // shifts which column feeds which parameter.
            var tokenindex = 5;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "ClientID")
             .Value = tokens[tokenindex++];

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "ProductType")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "AFLName")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Lot")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Coeff")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Coverage")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit1_Lot")
             .Value = tokens[tokenindex++];

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit1_Price")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit2_Lot")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit2_Price")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit3_Lot")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit3_Price")
             .Value = tokens[tokenindex++];

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit4_Lot")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "Profit4_Price")
             .Value = tokens[tokenindex++];

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "StopLoss")
             .Value = tokens[tokenindex++];

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "TrailingB")
             .Value = tokens[tokenindex++];

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "TrailingS")
             .Value = tokens[tokenindex++];


            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "AFLSymbolName")
             .Value = tokens[tokenindex++];


            // From here the values come from static fields of MainUIClass rather than the row, so
            // they are the same for all rows.
            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "MaxLoss")
             .Value = MainUIClass._maxLoss;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "IsPositional")
             .Value = MainUIClass._IPositional;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "TriggAndExeDiff")
             .Value = MainUIClass._triggExDiff;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "SignalDiscardTime")
             .Value = MainUIClass._discardTimime;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "ReplaceToMarketOnSDT")
             .Value = MainUIClass._RTMOSD;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "ParaInPer")
             .Value = MainUIClass._PIP;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "EntryOnReverseSignal")
             .Value = MainUIClass._EORS;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "MarketOrderAllowed")
             .Value = false;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "QtyFromSignal")
             .Value = MainUIClass._QTYFMSIG;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "PTFromSignal")
             .Value = MainUIClass._PTFMSIG;

            _strategyInfo.StrategyParameters.ToList()
             .Find(iterator => iterator.Name == "SLnTrailFromSignal")
             .Value = MainUIClass._SLFMSIG;

            // The parameters set from the row are stored as raw strings.
            return _strategyInfo.StrategyParameters;

        }

        #endregion
        #region Execute-------------------------------------------------------------------------
        /// <summary>
        /// Handles LOAD: validates the path, parses the file, then creates instances row by row and
        /// finally disposes the form.
        /// </summary>
        private void startBtn_Click(object sender, EventArgs e)
        {
            // A path must be longer than four characters and end in ".csv" exactly; the comparison
            // is case-sensitive, so "DATA.CSV" is rejected with "File Not Loaded".
            if (SelectFileText.Text.Length > 4)
            {
                if (SelectFileText.Text.Substring(SelectFileText.Text.Length - 4) == ".csv")
                {
                    List<string> tmplst = ParseFile();
                    // An empty or unreadable file has shown its message and stops the load.
                    if (tmplst.Count == 0) return;
                    _symbolListFromFile = tmplst;
                }
                else { MessageBox.Show(@"File Not Loaded"); return; }
            }
            else { MessageBox.Show(@"File Not Loaded"); return; }

            bool tmp = true;
            // Data row number starting at 1, used only to label rows that found no instrument.
            int row_cnt = 0;
            string row_read_Error = "";
            var symbolCount = _symbolListFromFile.Count;
            string errorMessage = null;

            foreach (var symbol in _symbolListFromFile)
            {
                row_cnt++;

                var symbolFileToken = symbol.Split(',');

                // The AFL name column is recorded for every row, before the instrument lookup, so
                // rows that later fail are also added.
                MainUIClass.alfList.Add(symbolFileToken[7]);
                Instrument[] symbolInstrumentObj = null;
                if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                {
                    // Equity lookup compares name and exchange segment ignoring case; the first
                    // match's AvailableInstrument is used, and no match leaves the result null.
                    var Obj = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(symbolFileToken[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                    symbolInstrumentObj = Obj;
                }
                else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                {
                    // Futures match also on expiry: the contract's ddMMMyyyy string is parsed and
                    // reformatted as yyyyMMdd, so the row must give the expiry as an eight-digit
                    // yyyyMMdd value.
                    var Obj = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(symbolFileToken[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                    symbolInstrumentObj = Obj;
                }
                else
                {
                    OptionType optType;
                    double strikePrice;
                    // The TryParse results are ignored; an unreadable option type or strike leaves
                    // the default enum value or 0, and the search then compares against those.
                    Enum.TryParse(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);
                    // The strike is parsed with the current culture and must equal the contract's
                    // strike exactly, so a row value of 100.5 matches only a strike of 100.5.
                    double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);

                    var Obj = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer
                               .Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(symbolFileToken[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice)
                               ?.AvailableInstrument;
                    symbolInstrumentObj = Obj;
                }
                // Only the first available instrument is used when the match holds several.
                if (symbolInstrumentObj != null && symbolInstrumentObj.Length > 0)
                {

                    var symbols = new KeyValuePair<IVObject, long>[1];
                    // The parameter array is filled before the duplicate check, so the shared
                    // parameter objects hold this row's values even when no instance is created.
                    var strategyParametersArray = generatePerameterArray(symbolFileToken);
                    Console.WriteLine("strategyParametersArray length:" + strategyParametersArray.Length);
                    symbols[0] = new KeyValuePair<IVObject, long>(_strategyInfo.IVObjects[0].Clone(), symbolInstrumentObj[0].InstrumentID);
                    MainUIClass._strategyName = _strategyInfo.Name;
                    // The instance name joins the instrument display name, the AFL name (field 7),
                    // the client ID (field 5) and the current local time, each between dollar
                    // signs, so a name repeats only when those parts and the time text match.
                    var strategyInstanceName = "FenlaVik $" + symbolInstrumentObj[0].DisplayName + "$ $" + symbolFileToken[7] + "$ $" + symbolFileToken[5] + "$ " + DateTime.Now.ToLocalTime();
                    bool flag = false;

                    // Any existing instance with the same name, compared ignoring case, blocks
                    // creation; the loop does not stop at the first hit.
                    foreach (var iterator in _strategyInstanceCollection.GetStrategyInstances())
                    {
                        if (iterator.InstanceName.Equals(strategyInstanceName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            flag = true;
                        }
                    }

                    if (!flag)
                    {

                        // Field 5 is also passed separately as the client ID; a failed creation
                        // leaves its reason in errorMessage, which is not shown here.
                        var isInstanceCreated = _strategyInstanceCollection.CreateStrategyInstance(strategyInstanceName, _strategyInfo.ConstantID, symbolFileToken[5], symbols, strategyParametersArray, ref errorMessage);
                        if (isInstanceCreated)
                        {
                            // The AFL name is added to the main UI list once, and only after an
                            // instance was actually created.
                            if (!_customizationProviderObj._AFLNameList.Contains(symbolFileToken[7]))
                            {
                                _customizationProviderObj._AFLNameList.Add(symbolFileToken[7]);
                            }
                        }
                    }

                }
                else
                {
                    // Unmatched rows are appended as number, underscore and symbol; for example
                    // the third data row with symbol ABC adds "3_ABC , ".
                    row_read_Error = row_read_Error + row_cnt + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                }

            }
            // The string is either empty or ends with " , ", so any non-empty value means at least
            // one row found no instrument.
            if (!row_read_Error.Equals("") && !row_read_Error.Equals(" "))
            {
                MessageBox.Show(@"Error occure While reading rows " + row_read_Error);
            }
            // The form closes after every load that got past file validation, whether or not any
            // instance was created.
            this.Dispose();
        }
        #endregion

        #region Pre_Init

        /// <summary>
        /// Stores the objects that the LOAD handler and generatePerameterArray read; it has to run
        /// before LOAD is pressed, otherwise those fields are still null.
        /// </summary>
        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, MainUIClass mainUIClass)
        {
            this._strategyInfo = strategyInfo;
            this._strategyInstanceCollection = strategyInstanceCollection;
            this._customizationProviderObj = mainUIClass;


            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion
        #region Auto-Generated
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container when disposing, then lets the Form base release the
        /// window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label, path box and two buttons and wires BrowseFile and LOAD to their click
        /// handlers; layout is suspended while the controls are set up.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.startBtn = new System.Windows.Forms.Button();
            this.SelectFileText = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(45, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 17);
            this.label1.TabIndex = 26;
            this.label1.Text = "Symbol Input File:-";
            // 
            // startBtn
            // 
            this.startBtn.BackColor = System.Drawing.Color.White;
            this.startBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.startBtn.Location = new System.Drawing.Point(442, 26);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(89, 25);
            this.startBtn.TabIndex = 25;
            this.startBtn.Text = "LOAD";
            this.startBtn.UseVisualStyleBackColor = false;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            // 
            // SelectFileText
            // 
            this.SelectFileText.BackColor = System.Drawing.Color.AliceBlue;
            this.SelectFileText.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.SelectFileText.Location = new System.Drawing.Point(175, 24);
            this.SelectFileText.Name = "SelectFileText";
            this.SelectFileText.Size = new System.Drawing.Size(122, 22);
            this.SelectFileText.TabIndex = 23;
            // 
            // browseBtn
            // 
            this.browseBtn.BackColor = System.Drawing.Color.White;
            this.browseBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.browseBtn.Location = new System.Drawing.Point(319, 23);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(89, 25);
            this.browseBtn.TabIndex = 24;
            this.browseBtn.Text = "BrowseFile";
            this.browseBtn.UseVisualStyleBackColor = false;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // FileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 77);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.startBtn);
            this.Controls.Add(this.SelectFileText);
            this.Controls.Add(this.browseBtn);
            this.Name = "JobbingForm";
            this.Text = "File Browser";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
