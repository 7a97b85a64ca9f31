/*
 * Adds a toolbar to a trading strategy plugin: start and end time boxes, an account picker, a
 * button that loads instances from a file, and a button that squares off every automatic instance.
 * The load button checks the two times and then opens a FileBrowser dialog with this provider.
 * ParseFile fills the shared _symbolInput list with the file's rows, and createInstance later
 * reads that list, so ParseFile has to run first. For each row, createInstance finds the
 * instrument, checks the level values, writes the values into the shared StrategyInfo parameters
 * and creates a named instance unless one with that name already exists.
 */
using System;
using CYTEVIO.Blitz.Client.Core;
using QX.Base.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using CYTEVIO.Blitz.ClientRepository;
using System.Linq;
using System.IO;

namespace StandardStrategyPlugin
{
    [StrategyPlugin("{52C59EF9-A519-452A-A7BA-B69800776DBC}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// Static ID of the action command that the square-off button runs on each automatic
        /// instance.
        /// </summary>
        public static Guid SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");

        /// <summary>
        /// Field positions in a comma-split input row. Fields 5 to 16 are read further down by
        /// number: quantity and level pairs, then the near-by percentage at 15 and the exit level
        /// at 16.
        /// </summary>
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXCHANGE = 1;
        private const int TOKEN_INDEX_EXPIRY = 2;
        private const int TOKEN_INDEX_OPTIONTYPE = 3;
        private const int TOKEN_INDEX_STRIKEPRICE = 4;

        public ToolStripTextBox _StrategyStartTime = null; 
        public ToolStripTextBox _StrategyEndTime = null; 
        ToolStripComboBox _AccountCombo = null;
        ToolStripButton _LoadInstances = null;
        ToolStripButton _squareOffAllButton = null;

        /// <summary>
        /// Rows kept by ParseFile, one string per line. createInstance reads them from this list.
        /// </summary>
        List<string> _symbolInput = new List<string>();

        /// <summary>
        /// Builds the toolbar items, then lists every client assigned to the connected user in the
        /// account combo and selects the first one. If no clients are assigned, nothing is selected
        /// and the combo text stays empty.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();

            string[] clients = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            int clientcount = clients.Count();

            for (int i = 0; i < clientcount; i++)
            {
                string client = clients[i];
                _AccountCombo.Items.Add(client);
            }

            if (clientcount > 0)
            {
                _AccountCombo.SelectedItem = clients[0];
            }
        }

        /// <summary>
        /// Each control is built only while its field is null, so a second call keeps the existing
        /// controls and does not attach the click handlers twice.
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
                _LoadInstances.Click += new EventHandler(_LoadInstances_Click);
            }

            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.White;
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }

            if (_StrategyStartTime == null)
            {
                _StrategyStartTime = new ToolStripTextBox();
                _StrategyStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyStartTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyStartTime.Name = "StartTime";
                // Default session window. _LoadInstances_Click checks these values against the
                // HH:mm:ss format.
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
        /// Gives the items in this order: start time, end time, account, load, square off.
        /// Initialize must run first, or every entry is null.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> items = new List<ToolStripItem>();
                items.Add(_StrategyStartTime);
                items.Add(_StrategyEndTime);
                items.Add(_AccountCombo);
                items.Add(_LoadInstances);
                items.Add(_squareOffAllButton);
                return items.ToArray();
            }
        }

        /// <summary>
        /// Asks for confirmation. Then, for each instance in Automatic mode, runs the first action
        /// command whose StaticID matches SQAURE_OFF. Instances in any other mode are skipped.
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.Normal, "SquareOff Clicked");
                DialogResult dResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dResult == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "GO Ahead");
                    ApplicationLogger.WriteLine(LogType.Normal, "SQareOff All ");
                    StrategyInstanceInfo[] strategyInstances = StrategyInstanceCollection.GetStrategyInstances();
                    string failedInstances = String.Empty;
                    foreach (var strategyInstance in strategyInstances)
                    {
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).StrategyMode == StrategyMode.Automatic)
                        {
                            QX.Base.Core.ActionCommandInfo[] actionCommandInfos = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).ActionCommandInfoArray;

                            foreach (var actionCommandInfo in actionCommandInfos)
                            {

                                if (actionCommandInfo.StaticID == SQAURE_OFF)
                                {
                                    try
                                    {
                                        StrategyInstanceCollection.ExecuteActionCommand(strategyInstance.StrategyInstanceID, actionCommandInfo);
                                    }
                                    catch (Exception exInstance)
                                    {
                                        // The names of instances whose command threw are collected
                                        // as "name , " and shown together in one box after the
                                        // loop. The other instances keep going.
                                        failedInstances = failedInstances + strategyInstance.InstanceName + " , ";
                                        ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", strategyInstance.InstanceName, exInstance.Message));
                                    }
                                    // Only the first matching command of each instance is run,
                                    // whether it succeeded or threw.
                                    break;
                                }

                            }
                        }
                    }

                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff could not be completed for : " + failedInstances, "ERROR");
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // An exception outside a single instance's square-off command ends the whole loop,
                // so instances after it are not squared off.
                ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }

        }

        /// <summary>
        /// Returns an empty string on success, "Empty File" when no row was kept, and "File Not
        /// Found" for any exception while opening or reading.
        /// </summary>
        public string ParseFile(string fileName)
        {

            string retMesg = String.Empty;
            // Cleared first, so rows from an earlier file never mix with this one. If reading
            // fails partway through, the rows read so far stay in the list.
            _symbolInput.Clear();

            try
            {
                // Opened read-only with wide sharing, so the file can still be read while another
                // program has it open for writing, or even deleting it.
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (!sr.EndOfStream)
                        {
                            _symbolInput.Add(sr.ReadLine());
                            // Any line with no digit is dropped as soon as it is read. This covers
                            // headers, blank lines and whitespace-only lines, since every real row
                            // holds numbers.
                            bool anyDigits = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                            if (!anyDigits)
                                _symbolInput.RemoveAt(_symbolInput.Count - 1);
                        }
                    }
                }

                //remove empty line
                List<string> lines = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                // An empty file reaches this check with zero lines and returns "Empty File".
                if (lines.Count == 0)
                    return "Empty File";
            }
            catch (Exception)
            {
                return "File Not Found";
            }
            return retMesg;
        }

        /// <summary>
        /// Opens the parameter editor with this provider and the instance collection. The runtime
        /// property info argument is not passed on.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            return new BlitzIxneToStrategyPlugin.ChangePara(this, strategyInstanceInfo, StrategyInstanceCollection);
        }

        /// <summary>
        /// Each row of _symbolInput becomes one instance. A rejected row is added as
        /// "rowNumber_symbol , " to one message shown at the end. Row numbers start at 1 and count
        /// only the rows ParseFile kept, not lines in the file.
        /// </summary>
        public void createInstance()
        {
            int iCount = 0;
            string colmnsName = String.Empty;
            // Time stamp shared by every label in this batch, with no zero padding. For example,
            // day 45 at 9:05:07 gives "(45)9:5:7".
            string strategyTime = String.Format("({0}){1}:{2}:{3}", DateTime.Now.DayOfYear.ToString(), DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString(), DateTime.Now.Second.ToString());
            int count = _symbolInput.Count;
            string error = null;

            foreach (var _line in _symbolInput)
            {
                // The same StrategyInfo parameter objects are rewritten for every row, so each
                // instance gets the values set just before its own CreateStrategyInstance call.
                // Each named parameter must exist, or Find returns null and setting Value throws.
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = _StrategyStartTime.Text;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = _StrategyEndTime.Text;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID").Value = _AccountCombo.Text;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = true;
                iCount++;
                // Every space is removed before splitting on commas, so "NIFTY, NSE" gives "NIFTY"
                // and "NSE". A row needs at least 17 fields (indexes 0 to 16), or it is rejected.
                string[] line = _line.Replace(" ", "").Split(',');
                if (line.Length < 17)
                {
                    // Split always returns at least one element, so the symbol field can be read
                    // even when a row is short.
                    colmnsName = colmnsName + iCount + "_" + line[TOKEN_INDEX_SYMBOL] + " , ";
                    ApplicationLogger.WriteLine(LogType.Error, line[TOKEN_INDEX_SYMBOL] + " has too few fields");
                    continue;
                }

                // Holds a single leg: a clone of the strategy's first IVObject paired with the
                // instrument ID, so each instance gets its own object.
                KeyValuePair<IVObject, long>[] m_SpreadMembers = new KeyValuePair<IVObject, long>[1];
                // The label begins with the current instance count plus one. That count grows as
                // instances are created, so later rows get higher numbers.
                string strategyInstanceCustomLabel = (StrategyInstanceCollection.GetStrategyInstanceCount() + 1).ToString() + " SGTT";


                InstrumentInfo.Instrument info = getIntrumentID(line[TOKEN_INDEX_SYMBOL], line[TOKEN_INDEX_EXCHANGE], line[TOKEN_INDEX_EXPIRY], line[TOKEN_INDEX_OPTIONTYPE], line[TOKEN_INDEX_STRIKEPRICE]);

                if (info != null)
                {
                    m_SpreadMembers[0] = new KeyValuePair<IVObject, long>(StrategyInfo.IVObjects[0].Clone(), info.InstrumentID);

                    strategyInstanceCustomLabel += "__" + info.DisplayName;

                    double level6, level8, level10, level12, level14, level16;
                    // Fields 6, 8, 10, 12 and 14 hold entry levels 1 to 5 and field 16 holds the
                    // exit level. A row is rejected if any of them does not parse as a double.
                    if (!double.TryParse(line[6], out level6) || !double.TryParse(line[8], out level8) ||
                        !double.TryParse(line[10], out level10) || !double.TryParse(line[12], out level12) ||
                        !double.TryParse(line[14], out level14) || !double.TryParse(line[16], out level16))
                    {
                        colmnsName = colmnsName + iCount + "_" + line[TOKEN_INDEX_SYMBOL] + " , ";
                        ApplicationLogger.WriteLine(LogType.Error, line[TOKEN_INDEX_SYMBOL] + " invalid level value");
                        continue;
                    }
                    double firstLevels = Math.Max(level6, level8);
                    double middleLevels = Math.Max(level10, level12);
                    double outerLevels = Math.Max(firstLevels, level14);

                    // The exit level must be strictly above every entry level. For example, with
                    // entries 100, 98, 96, 94, 92: an exit of 110 passes, but an exit of 100 is
                    // rejected because 100 >= 100.
                    if (Math.Max(outerLevels, middleLevels) >= level16)
                    {
                        colmnsName = colmnsName + iCount + "_" + line[TOKEN_INDEX_SYMBOL] + " Profit Above Entry , ";
                        ApplicationLogger.WriteLine(LogType.Error, line[TOKEN_INDEX_SYMBOL] + " Profit Above Entry");
                        continue;
                    }
                }
                else
                {
                    colmnsName = colmnsName + iCount + "_" + line[TOKEN_INDEX_SYMBOL] + " , ";
                    ApplicationLogger.WriteLine(LogType.Error, line[TOKEN_INDEX_SYMBOL] + " not Available");
                    continue;
                }

                // Reads fields 5 through 16 in pairs: EntryLevelQTY_n then EntryLevel_n for n =
                // 1..5, then field 15 as the near-by percentage and field 16 as the exit level.
                // Fields after 16 are ignored.
                int index = 5;

                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelQTY_1").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevel_1").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelQTY_2").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevel_2").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelQTY_3").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevel_3").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelQTY_4").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevel_4").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevelQTY_5").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EntryLevel_5").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "OrderPlaceWhileMarketNearBy_Per").Value = line[index++];
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExitLevel").Value = line[index];

                // The full label looks like "4 SGTT__<instrument>@(45)9:5:7__<account>".
                strategyInstanceCustomLabel += "@" + strategyTime + "__" + _AccountCombo.Text;
                bool alreadyPresent = false;

                foreach (var strategyInstanceInfoFromCollection in StrategyInstanceCollection.GetStrategyInstances())
                {
                    // Names are compared ignoring case. A match skips creation and is only logged;
                    // it is not added to the error message.
                    if (strategyInstanceInfoFromCollection.InstanceName.Equals(strategyInstanceCustomLabel, StringComparison.CurrentCultureIgnoreCase))
                    {
                        alreadyPresent = true;
                    }
                }

                if (!alreadyPresent)
                {
                    bool success = StrategyInstanceCollection.CreateStrategyInstance(strategyInstanceCustomLabel, StrategyInfo.ConstantID, _AccountCombo.Text, m_SpreadMembers, StrategyInfo.StrategyParameters, ref error);

                    // A failed creation is logged with the error text from the collection, but it
                    // is not added to the rows listed in the message box.
                    if (!success)
                        ApplicationLogger.WriteLine(LogType.Normal, strategyInstanceCustomLabel + " not created:" + error);
                }
                else
                    ApplicationLogger.WriteLine(LogType.Normal, strategyInstanceCustomLabel + ": alredy present");
            }

            // colmnsName gets text only from rejected rows, so the box appears only when at least
            // one row was rejected.
            if (!colmnsName.Equals("") && !colmnsName.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + colmnsName);
            }
        }

        /// <summary>
        /// Chooses the instrument container from the row. An expiry of "NA" means an equity, an
        /// option type of "NA" means a future, and anything else means an option. Returns the first
        /// available instrument, or null when there is no match or the match has none.
        /// </summary>
        private InstrumentInfo.Instrument getIntrumentID(string sName, string sExchange, String sExpiry, String sOT, String sSP)
        {
            InstrumentInfo.Instrument[] infoInst = null;

            if (sExpiry.Equals("NA"))
            {
                // Name and exchange segment are compared ignoring case.
                infoInst = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) &&
                                                                                                               iterator.ExchangeSegment.ToString().Equals(sExchange, StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
            }
            else if (sOT.Equals("NA"))
            {
                // The contract's ddMMMyyyy expiry is turned into yyyyMMdd before comparing, so the
                // file must give the expiry as eight digits in year, month, day order.
                infoInst = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) &&
                                                                                                                iterator.ExchangeSegment.ToString().Equals(sExchange, StringComparison.InvariantCultureIgnoreCase) &&
                                                                                                                 (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture)).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
            }
            else
            {
                OptionType optType;
                double strikePrice = 0;

                // If parsing fails, TryParse leaves the default option type and a strike of 0. The
                // lookup then only matches instruments that have those exact values.
                Enum.TryParse<OptionType>(sOT, true, out optType);
                double.TryParse(sSP, out strikePrice);

                // Strike prices are compared with exact double equality, so the file's strike must
                // match the stored value exactly.
                infoInst = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(((iterator) => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(sExchange, StringComparison.InvariantCultureIgnoreCase) &&
                                                                                                (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture)).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase)
                                             && iterator.OptionType == optType && iterator.StrikePrice == strikePrice))?.AvailableInstrument;
            }

            if (infoInst != null && infoInst.Length != 0)
            {
                return infoInst[0];
            }
            return null;
        }

        /// <summary>
        /// Both times must parse as HH:mm:ss and the end must come after the start before the file
        /// dialog opens. For example, 09:15:00 to 15:25:00 gives 22200 seconds, which is accepted.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            DateTime startTime;

            DateTime endTime;            

            try
            {
                // A null format provider means the current culture. Both times fall on today's
                // date, so subtracting them gives the gap within one day.
                startTime = DateTime.ParseExact(_StrategyStartTime.Text, "HH:mm:ss", null);
                endTime = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);

                TimeSpan ts = endTime.Subtract(startTime);
                int diff = (int)ts.TotalSeconds;

                if (diff <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }


            }

            catch (FormatException)//Not Correct Format

            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
               
                return;
            }
            

            // Shown modally with this provider, so the dialog can use the provider's methods and
            // toolbar values until it closes.
            FileBrowser fbp = new FileBrowser(this);
            fbp.StartPosition = FormStartPosition.CenterScreen;
            fbp.ShowDialog();

        }

    }
}
