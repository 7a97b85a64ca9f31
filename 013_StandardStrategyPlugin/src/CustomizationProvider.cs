/*
 * Supplies a strategy plugin's toolbar, which creates strategy instances in bulk from a
 * comma-separated file and squares off live instances on request. Initialize builds the toolbar
 * items once and fills the account list from the connected user's assigned clients. LoadInstances
 * checks the start and end times, then opens a FileBrowser dialog. ParseFile fills the shared
 * _symbolInput list with the file's lines that contain a digit, and createInstance turns each of
 * those lines into one strategy instance, resolving its instrument through getIntrumentID and
 * copying the toolbar values into the strategy parameters. ParseFile must run before
 * createInstance, since createInstance reads only _symbolInput.
 */
using System.Windows.Forms;
using BlitzIxneToStrategyPlugin;
using CYTEVIO.Blitz.Client.Core;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using System.Globalization;
using QX.Base.Core;
using OptionType = QX.Common.Lib.OptionType;
using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;

namespace StandardStrategyPlugin
{
    /// <summary>
    /// Marks the class as a strategy plugin with a fixed GUID string.
    /// </summary>
    [StrategyPluginAttribute("{359ACD35-6C8E-4111-89C9-9DEE5DCC3A6B}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Positions of the instrument fields in a split row; fields 4 to 10 are read by literal
        /// index in createInstance.
        /// </summary>
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXPIRY = 1;
        private const int TOKEN_INDEX_OPTIONTYPE = 2;
        private const int TOKEN_INDEX_STRIKEPRICE = 3;

        /// <summary>
        /// Both times are held as text; _LoadInstances_Click checks them as HH:mm:ss, and
        /// createInstance copies the text unchanged into the StartTime and EndTime parameters.
        /// </summary>
        public ToolStripTextBox _StrategyStartTime = null;
        public ToolStripTextBox _StrategyEndTime = null;
        private ToolStripComboBox _AccountCombo = null;
        private ToolStripButton _LoadInstances = null;
        
        private ToolStripButton _squareOffAllButton = null;
        
        /// <summary>
        /// Static id of the action command that SquareOffAll looks for in each live instance's
        /// action list.
        /// </summary>
        public static Guid SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");
        


        /// <summary>
        /// Fills the account combo with the connected user's assigned clients in their given order
        /// and preselects the first; with no assigned clients the combo stays empty.
        /// </summary>
        public override void Initialize()
        {
            // The items must exist before the combo is filled below.
            createToolStripItems();
            string[] assignedClients = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            var count = assignedClients.Count();
            for (int i = 0; i < count; i++)
            {
                string assignedClient = assignedClients[i];
                _AccountCombo.Items.Add(assignedClient);

            }
            if (count > 0)
            {
                _AccountCombo.SelectedItem = assignedClients[0];
            }
            
            
        }

        /// <summary>
        /// Each item is built only while its field is null, so repeated calls keep the existing
        /// controls and do not attach the Click handlers a second time.
        /// </summary>
        private void createToolStripItems()
        {
            if (_LoadInstances == null)
            {
                _LoadInstances = new ToolStripButton();
                _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _LoadInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                _LoadInstances.Name = "toolStripLoadInstances";
                _LoadInstances.Text = "LoadInstances";
                _LoadInstances.Click += _LoadInstances_Click;
            }

            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.White;
                _squareOffAllButton.Click += _squareOffAllButton_Click;
            }
            
            if (_StrategyStartTime == null)
            {
                _StrategyStartTime = new ToolStripTextBox();
                _StrategyStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyStartTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyStartTime.Name = "StartTime";
                // The default window is 09:15:00 to 15:25:00; the user may edit both before
                // loading.
                _StrategyStartTime.Text = "09:15:00";
                _StrategyStartTime.ToolTipText = "StartTime";
            }

            if (_AccountCombo == null)
            {
                _AccountCombo = new ToolStripComboBox();
                _AccountCombo.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _AccountCombo.ImageTransparentColor = System.Drawing.Color.Magenta;
                _AccountCombo.Name = "toolStripComboPeraInPer";
                _AccountCombo.BackColor = System.Drawing.Color.White;
                _AccountCombo.ToolTipText = "Account";
            }
            

            if (_StrategyEndTime == null)
            {
                _StrategyEndTime = new ToolStripTextBox();
                _StrategyEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyEndTime.Name = "EndTime";
                _StrategyEndTime.Text = "15:25:00";
                _StrategyEndTime.ToolTipText = "EndTime";
            }
            

        }

        
        /// <summary>
        /// Builds a new array on each read, in the order start time, end time, account,
        /// LoadInstances, SquareOffAll. The fields are set by createToolStripItems, so Initialize
        /// must have run before this is read or the entries are null.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> itemCollection = new List<ToolStripItem>();
                itemCollection.Add(_StrategyStartTime);
                itemCollection.Add(_StrategyEndTime);
                itemCollection.Add(_AccountCombo);
                
                itemCollection.Add(_LoadInstances);
                itemCollection.Add(_squareOffAllButton);
                
                return itemCollection.ToArray();
            }
        }

        /// <summary>
        /// Asks for confirmation, then walks every strategy instance. Only instances in Live mode
        /// are touched, and for each of them the first action whose StaticID equals SQAURE_OFF is
        /// executed. Live instances without that action are passed over without a log entry.
        /// </summary>
        void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.Normal, "SquareOff Clicked");
                DialogResult dialogResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "GO Ahead");
                    ApplicationLogger.WriteLine(LogType.Normal, "SQareOff All ");
                    StrategyInstanceInfo[] strategyInstanceInfoCollection = this.StrategyInstanceCollection.GetStrategyInstances();
                    string failedInstances = "";
                    foreach (var strategyInstance in strategyInstanceInfoCollection)
                    {
                        // Failures are caught per instance so one failing instance does not stop
                        // the rest; names collect as "name , " and are shown together after the
                        // loop.
                        try
                        {
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                        {
                            ActionCommandInfo[] strategyActions = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).ActionCommandInfoArray;

                            foreach (var action in strategyActions)
                            {
                                if (action.StaticID == SQAURE_OFF)
                                {
                                    this.StrategyInstanceCollection.ExecuteActionCommand(strategyInstance.StrategyInstanceID, action);
                                    // At most one square-off action runs per instance.
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instanceEx)
                        {
                            failedInstances += strategyInstance.InstanceName + " , ";
                            ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", strategyInstance.InstanceName, instanceEx.Message));
                        }
                    }
                    // A non-empty list means at least one instance threw.
                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff failed for " + failedInstances, "ERROR");
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-instance handling stops the square-off. Only the
                // message is logged.
                ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }
        
        
        /// <summary>
        /// Data lines from the last ParseFile call. createInstance reads this list, so its contents
        /// remain until the next ParseFile clears them.
        /// </summary>
        private List<String> _symbolInput = new List<string>();
        
        /// <summary>
        /// Returns an empty string on success, "Empty File" when no line survives the filter, and
        /// "File Not Found" for any exception during opening or reading, not only a missing file.
        /// </summary>
        public String ParseFile(String fileName)
        {
            String result = String.Empty;
            // Cleared first so lines from an earlier file never mix with this one; after an
            // exception the list may still hold the lines read before it.
            _symbolInput.Clear();
            
            
            try
            {
                // The share flags let the file open while another process has it open for writing
                // or deletion.
                using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
               
                using (var streamReader = new StreamReader(fileStream))
                {
                    while ((!streamReader.EndOfStream))
                    {
                        _symbolInput.Add(streamReader.ReadLine());
                        // A line is kept only if it contains at least one digit, so a header row
                        // made only of column names is dropped.
                        bool isDigit = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                        if (!isDigit)
                        {
                            _symbolInput.RemoveAt(_symbolInput.Count-1);
                        }
                        
                    }
                }
                List<String> lines = null;
                    // The non-blank copy is used only for the count; _symbolInput itself is not
                    // replaced.
                    lines = _symbolInput.Where(ln => { return !String.IsNullOrEmpty(ln) && !String.IsNullOrWhiteSpace(ln);}).ToList();
                
               if (lines.Count == 0)
                {
                    return "Empty File";
                }
                
            }
            catch (Exception)
            {
                return "File Not Found";
            }
            return result;
        }

        
        /// <summary>
        /// Returns a ChangePara form given this provider and the instance collection; the runtime
        /// property info passed in is not forwarded.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
                     
            return new ChangePara(this, strategyInstanceInfo, this.StrategyInstanceCollection);
        }
        
        /// <summary>
        /// Creates one strategy instance per line in _symbolInput. The same
        /// StrategyInfo.StrategyParameters objects are overwritten for every row before the
        /// CreateStrategyInstance call that receives them.
        /// </summary>
        public void createInstance()
        {
            int rowCount = 0;
            string incorrectSymbols = "";
            int totalRows = _symbolInput.Count;
            // Computed once, so all instances from one load share it. Parts are not zero-padded:
            // day of year 45 at 9:05:03 gives (45)9:5:3.
            string timeStamp = "(" + DateTime.Now.DayOfYear.ToString() + ")" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
            String message = null;

            foreach (string csvLine in _symbolInput)
            {
                //Parameters
                StrategyParameterInfo startTime = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime");
                // Each lookup yields null when no parameter has that name, so StartTime, EndTime,
                // ClientID and the other names used below must all exist in
                // StrategyInfo.StrategyParameters.
                startTime.Value = this._StrategyStartTime.Text;
                
                StrategyParameterInfo endTime = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime");
                endTime.Value = this._StrategyEndTime.Text;

                StrategyParameterInfo account = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID");
                account.Value = this._AccountCombo.Text;

                StrategyParameterInfo enableRouting = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled");
                // Routing and profiling are switched on for every created instance, whatever the
                // file says.
                enableRouting.Value = true;
                StrategyParameterInfo profile = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling");
                profile.Value = true;
                // Counted before validation, so row numbers are 1-based over all kept lines,
                // rejected ones included.
                rowCount += 1;

                //Column values in rows
                String[] values = csvLine.Replace(" ", "").Split(',');
                // Spaces are removed and the line is split on commas. Eleven fields are required:
                // 0 symbol, 1 expiry, 2 option type, 3 strike, 4 entry candle size, 5 lots, 6
                // side, 7 trigger price, 8 higher limit percent, 9 trailing candle size, 10 range
                // candle size. Any further fields are ignored.
                if (values.Length < 11)
                {
                    // Errors accumulate as row_symbol followed by " , "; for example, row 3 with
                    // symbol ABC adds "3_ABC , ".
                    incorrectSymbols += rowCount.ToString() + "_" + values[TOKEN_INDEX_SYMBOL] + " , ";
                    this.ApplicationLogger.WriteLine(LogType.Error, "Row " + rowCount.ToString() + " has too few fields");
                    continue;
                }

                // Holds one entry: a clone of the strategy's first IVObject template bound to the
                // resolved instrument id.
                KeyValuePair<IVObject, long>[] ivo = new KeyValuePair<IVObject, long>[1];

                // Numbered one above the current instance count; with 3 instances the full name
                // becomes "4 SRCB__<display name>@(45)9:5:3__<account>".
                String instanceName = (this.StrategyInstanceCollection.GetStrategyInstanceCount() + 1).ToString() + " SRCB";

                //Fetching token according to cash/futures/options
                Instrument instrument = this.getIntrumentID(values[TOKEN_INDEX_SYMBOL], values[TOKEN_INDEX_EXPIRY], values[TOKEN_INDEX_OPTIONTYPE], values[TOKEN_INDEX_STRIKEPRICE]);
                if (instrument != null)
                {
                    // A clone is made per row, so the template IVObjects[0] itself is not handed
                    // to the new instance.
                    ivo[0] = new KeyValuePair<IVObject, long>(this.StrategyInfo.IVObjects[0].Clone(), instrument.InstrumentID);
                    instanceName += "__" + instrument.DisplayName;
                }
                else
                {
                    incorrectSymbols += rowCount.ToString() + "_" + values[TOKEN_INDEX_SYMBOL] + " , ";
                    this.ApplicationLogger.WriteLine(LogType.Error, values[TOKEN_INDEX_SYMBOL] + " not Available");
                    continue;
                }

                StrategyParameterInfo candleSize = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryCandleSize");
                


                // Parameter values are assigned as the raw text of each field.
                candleSize.Value = values[4];
                StrategyParameterInfo lots = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lots");
                
                lots.Value = values[5];

                StrategyParameterInfo side = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Side");
                side.Value = values[6];

                StrategyParameterInfo triggerPrice = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TriggerPrice");
                triggerPrice.Value = values[7];

                StrategyParameterInfo HigherLimitPer = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "HigherLimit_Per");
                HigherLimitPer.Value = values[8];

                StrategyParameterInfo TrailingCandleSize = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TrailingCandleSize");
                TrailingCandleSize.Value = values[9];

                StrategyParameterInfo RangeCandleSize = this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "RangeCandleSize");
                RangeCandleSize.Value = values[10];

                instanceName = instanceName + "@" + timeStamp + "__" + this._AccountCombo.Text ;

                // Names are compared case-insensitively against every existing instance; a match
                // skips creation and only logs.
                bool check = false;
                foreach (var i in this.StrategyInstanceCollection.GetStrategyInstances())
                {
                    if(i.InstanceName.Equals(instanceName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        check = true;
                    }
                }
                if (!check)
                {
                    // message is filled by the collection and logged when creation returns false;
                    // such a failure is not added to incorrectSymbols.
                    bool result = this.StrategyInstanceCollection.CreateStrategyInstance(instanceName, this.StrategyInfo.ConstantID, this._AccountCombo.Text, ivo, this.StrategyInfo.StrategyParameters, ref message);
                    if (!result)
                    {
                        this.ApplicationLogger.WriteLine(LogType.Normal, instanceName + " not created:" + message);
                    }
                }
                else
                {
                    this.ApplicationLogger.WriteLine(LogType.Normal, instanceName + ": alredy present");
                } 
                
            }
            // Shows one dialog listing all rejected rows, whether they had too few fields or no
            // instrument was found.
            if (!incorrectSymbols.Equals("") && !incorrectSymbols.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + incorrectSymbols);
            }
        }

        /// <summary>
        /// Chooses the container from the fields. Expiry "NA" selects equities in segment NSECM;
        /// otherwise option type "NA" selects futures in NSEFO; otherwise options in NSEFO. Both
        /// "NA" tests are case-sensitive. Returns the first available instrument of the match, or
        /// null.
        /// </summary>
        private Instrument getIntrumentID(string sName, string sExpiry,string sOT, string sSP)
        {
            Instrument[] instruments = null;

            if (sExpiry.Equals("NA"))
            {
                instruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals("NSECM", StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
            }
            else if (sOT.Equals("NA"))
            {
                // Contract expiry strings in ddMMMyyyy form are reformatted to yyyyMMdd before
                // comparison, so the file's expiry must be written as eight digits, year then
                // month then day.
                instruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals("NSEFO", StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
            }
            else {
                OptionType optType;
                double strikePrice;
                // Failed parses are not reported. A bad option type leaves optType at its default
                // value and a bad strike leaves 0, and both still take part in the match. The
                // strike must equal the instrument's StrikePrice exactly as a double.
                Enum.TryParse(sOT, true, out optType);
                double.TryParse(sSP, out strikePrice);
                instruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals("NSEFO", StringComparison.InvariantCultureIgnoreCase) &&  DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice)?.AvailableInstrument;
            }

            // A match whose AvailableInstrument array is empty counts as not found.
            if (instruments != null && instruments.Length != 0)
            {
                return instruments[0];
            }
            return null;
        }
        /// <summary>
        /// Checks the toolbar times before opening the file dialog. Both must parse exactly as
        /// HH:mm:ss with the current culture, so the two-digit hour rejects 9:15:00.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        { 
            try
            {
                DateTime.ParseExact(this._StrategyStartTime.Text, "HH:mm:ss", null);
                DateTime.ParseExact(this._StrategyEndTime.Text, "HH:mm:ss", null);
                // Both times parse onto the same day, so the difference is in time-of-day seconds:
                // 09:15:00 to 15:25:00 gives 22200, while equal times give 0 and are rejected.
                int _diff = (int)DateTime.ParseExact(this._StrategyEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(this._StrategyStartTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (!(_diff > 0))
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }

                // The dialog is modal and receives this provider; the click handler returns only
                // after it closes.
                FileBrowser fb = new FileBrowser(this);
                fb.StartPosition = FormStartPosition.CenterScreen;
                fb.ShowDialog();
            
        }
    }
}
