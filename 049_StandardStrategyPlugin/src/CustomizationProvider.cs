/*
 * Adds four items to a strategy toolbar: an end-time box, an account combo, a load button and a
 * square-off button. Initialize builds the items and fills the combo from the connected user's
 * assigned clients. The load button checks the end time and then opens a FileBrowser dialog.
 * ParseFile fills the shared _symbolInput list with the lines of a chosen file, and createInstance
 * later reads that list, so ParseFile must run first for the current file. For each valid row,
 * createInstance writes values into the shared StrategyInfo.StrategyParameters and creates one
 * strategy instance. The square-off button runs the action command matching SQAURE_OFF on every
 * instance in Analysis mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QX.Base.Common;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using QX.Common.Lib;
using CYTEVIO.Blitz.ClientRepository;
using System.Linq;
using System.IO;
using QX.Base.Core;
using BlitzIxneToStrategyPlugin;
using System.Globalization;

namespace StandardStrategyPlugin
{
    [StrategyPluginAttribute("{26A1EA80-EE2F-4E9F-AD85-B08F029A2D3D}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        #region Strategy Specific

        /// <summary>
        /// Holds the end time as HH:mm:ss text. It defaults to 15:25:00, is checked when the load
        /// button is clicked, and is copied into the EndTime parameter of every instance that
        /// createInstance builds.
        /// </summary>
        public ToolStripTextBox _StrategyEndTime = null;
        /// <summary>
        /// Its text becomes the ClientID parameter, the account argument of CreateStrategyInstance
        /// and the suffix of every new instance name.
        /// </summary>
        private ToolStripComboBox _AccountCombo = null;
        private ToolStripButton _LoadInstances = null;
        private ToolStripButton _squareOffAllButton = null;
        /// <summary>
        /// Holds the rows kept by ParseFile, which clears it on each call; createInstance reads
        /// this list.
        /// </summary>
        private List<string> _symbolInput = new List<string>();

        #endregion Strategy Specific

        #region Strategy plugin members
        #region Strategy  members
        /// <summary>
        /// Matched against ActionCommandInfo.StaticID to find the square-off command of each
        /// strategy instance.
        /// </summary>
        public static Guid SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}"); 

        #endregion Strategy If members

        /// <summary>
        /// Method to Initialize the strategy specific members
        /// </summary>
        public override void Initialize()
        {
            // Must run before the combo is filled, because _AccountCombo stays null until
            // createToolStripItems builds it.
            createToolStripItems();

            // If the user has no assigned clients, the combo has no selection and its Text is
            // empty, so instances would get an empty ClientID.
            string[] userList = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
            int Usercount = userList.Count();

            for (int i = 0; i < Usercount; i++)
            {
                string user = userList[i];

                _AccountCombo.Items.Add(user);
            }
            // Selects the first client so the account combo has a value before any instance is
            // created.
            if (Usercount > 0)
            {
                _AccountCombo.SelectedItem = userList[0];
            }
        }

        /// <summary>
        /// Strategy specific toolstrip items.
        /// </summary>
        private void createToolStripItems()
        {
            // Each item is built only while its field is null, so repeated calls reuse the
            // existing controls and their event handlers.
            if (this._LoadInstances == null)
            {
                this._LoadInstances = new System.Windows.Forms.ToolStripButton();
                this._LoadInstances.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._LoadInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._LoadInstances.Name = "toolStripLoadInstances";
                this._LoadInstances.Text = "LoadInstances";
                this._LoadInstances.Click += new System.EventHandler(_LoadInstances_Click);
            }

            if (this._squareOffAllButton == null)
            {
                this._squareOffAllButton = new System.Windows.Forms.ToolStripButton();
                this._squareOffAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                this._squareOffAllButton.Text = "SquareOffAll";
                this._squareOffAllButton.BackColor = System.Drawing.Color.White;
                this._squareOffAllButton.Click += new System.EventHandler(this._squareOffAllButton_Click);
            }

            if (this._AccountCombo == null)
            {
                this._AccountCombo = new System.Windows.Forms.ToolStripComboBox();
                this._AccountCombo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._AccountCombo.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._AccountCombo.Name = "toolStripComboPeraInPer";
                this._AccountCombo.BackColor = System.Drawing.Color.White;
                this._AccountCombo.ToolTipText = "Account";
            }

            if (this._StrategyEndTime == null)
            {
                this._StrategyEndTime = new System.Windows.Forms.ToolStripTextBox();
                this._StrategyEndTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._StrategyEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._StrategyEndTime.Name = "EndTime";
                // This default must satisfy the HH:mm:ss check in _LoadInstances_Click.
                this._StrategyEndTime.Text = "15:25:00";
                this._StrategyEndTime.ToolTipText = "EndTime";
            }

        }

        #endregion Strategy plugin members

        #region Strategy Specific

        /// <summary>
        /// Toolstrip Items developer wants to show on the Strategy toolstrip.
        /// Creator of the tool strip items are responsible for save and retrieval
        /// of user settings of the tool strip items
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // Sets the toolbar order: end time, account, load, square-off. The fields are null
                // until Initialize has called createToolStripItems.
                List<ToolStripItem> toolStripItemEntries = new List<ToolStripItem>();
                toolStripItemEntries.Add(this._StrategyEndTime);
                toolStripItemEntries.Add(this._AccountCombo);
                toolStripItemEntries.Add(this._LoadInstances);
                toolStripItemEntries.Add(this._squareOffAllButton);
                return toolStripItemEntries.ToArray();
            }
        }

        /// <summary>
        /// method to Squareoff all Strtegies
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ApplicationLogger.WriteLine(LogType.Alert, "SquareOff Clicked");
                // Nothing is sent unless the user answers Yes; any other answer only logs
                // "Aborted".
                DialogResult dialog = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dialog == System.Windows.Forms.DialogResult.Yes)
                {
                    this.ApplicationLogger.WriteLine(LogType.Alert, "GO Ahead");
                    this.ApplicationLogger.WriteLine(LogType.Alert, "SQareOff All ");
                    // Takes a snapshot of the instances at click time, and the loop walks over
                    // that array.
                    StrategyInstanceInfo[] strategyInstances = this.StrategyInstanceCollection.GetStrategyInstances();
                    string failedInstances = "";
                    foreach (StrategyInstanceInfo strategyInst in strategyInstances)
                    {
                        // Each instance has its own try, so one failure is logged and added to
                        // failedInstances while the remaining instances are still processed.
                        try
                        {
                        // Instances not in Analysis mode are skipped with no message. The runtime
                        // property info is fetched again on the next line.
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInst.StrategyInstanceID).StrategyMode == StrategyMode.Analysis)
                        {
                            ActionCommandInfo[] ActionCommandInfoList = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInst.StrategyInstanceID).ActionCommandInfoArray;
                            // Only the first command whose StaticID equals SQAURE_OFF is executed,
                            // and then the search stops.
                            foreach (ActionCommandInfo item in ActionCommandInfoList)
                            {
                                if (item.StaticID == SQAURE_OFF)
                                {
                                    this.StrategyInstanceCollection.ExecuteActionCommand(strategyInst.StrategyInstanceID, item);
                                    break;
                                }                                
                            }
                        }
                        }
                        catch (Exception instanceEx)
                        {
                            failedInstances += strategyInst.InstanceName + " , ";
                            this.ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", strategyInst.InstanceName, instanceEx.Message));
                        }
                    }
                    // Shows one summary of the failures, with each name followed by " , ", for
                    // example "A , B , ".
                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff failed for " + failedInstances, "ERROR");
                    }
                }
                else
                {
                    this.ApplicationLogger.WriteLine(LogType.Alert, "Aborted");
                }
            }
            catch (Exception exc)
            {
                this.ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", exc.Message));
            }
        }

        /// <summary>
        /// Method to read the symbols from the given file name
        /// </summary>
        public string ParseFile(string fileName)
        {
            // str is never changed, so a successful read returns an empty string. "Empty File" and
            // "File Not Found" are the only other results, and every exception, whatever its
            // cause, maps to "File Not Found".
            string str = string.Empty;
            _symbolInput.Clear();
            try
            {
                // These share flags let the file be read while another process has it open for
                // writing or deleting.
                using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (StreamReader streamreader = new StreamReader(fs))
                {
                    while (!streamreader.EndOfStream)
                    {
                        _symbolInput.Add(streamreader.ReadLine());
                        // True when the line contains a digit anywhere, not only at the end. A
                        // line such as "Symbol,Side" with no digits is removed at once, while any
                        // data row with a number is kept.
                        bool endsWithNumber = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                        if (!endsWithNumber)
                        {
                            _symbolInput.RemoveAt(_symbolInput.Count - 1);
                        }
                    }
                }

                // A line that contains a digit is never null or blank, so this count equals
                // _symbolInput.Count. "Empty File" therefore means no line held a digit.
                List<string> Rowtomodify = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                if (Rowtomodify.Count == 0)
                {
                    return "Empty File";
                }
                else
                {
                    return str;
                }
            }
            catch (Exception)
            {
                return "File Not Found";
            }
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // The dialog gets this provider and the instance collection along with the instance
            // being changed.
            return new ChangePara(this ,strategyInstanceInfo, StrategyInstanceCollection);
        }

        public void createInstance()
        {
            // A 1-based row number, used only to label rows in the error summary.
            int counter = 0;
            string numberRows = "";
            // Built once per call, so every instance in one load shares the stamp. Parts are not
            // zero-padded: day 45 at 9:05:07 gives "(45)9:5:7".
            string dayandTime = "("+ DateTime.Now.DayOfYear.ToString() + ")"+ DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString();
            int totalRows = _symbolInput.Count;
            int iatmOtm;
            foreach (string symbolInput in _symbolInput)
            {
                // Fixed parameters are written on every row, before validation, into the shared
                // StrategyInfo.StrategyParameters. Values from the last created row stay there for
                // the next one.
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = _StrategyEndTime.Text;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID").Value = _AccountCombo.Text;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;
                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = true;
                counter++;
                // Spaces are removed and the row is split on commas. A row needs at least nine
                // fields: symbol, start time, side, option selection and five integers.
                string[] symbolFileToken = symbolInput.Replace(" ", "").Split(',');
                // The prefix uses the current instance count plus one. With 3 existing instances
                // and symbol NIFTY, it gives "4 VGS_NIFTY".
                string strNewInstanceName = (StrategyInstanceCollection.GetStrategyInstanceCount() + 1).ToString() + " VGS_" + symbolFileToken[0];

                // The symbol must match an options container name, ignoring case. If there is no
                // match, the array is empty and the row is rejected as not a valid symbol.
                var optionsEntry = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer
                    .Find(iterator => iterator.Name.Equals(symbolFileToken[0], StringComparison.InvariantCultureIgnoreCase));
                InstrumentInfo.Options[] instruments = optionsEntry != null ? optionsEntry.AvailableInstrument : new InstrumentInfo.Options[0];

                if (instruments.Length == 0)
                {
                    numberRows = numberRows + counter+"_"+symbolFileToken[0]+" Not Valid Symbol , ";
                    
                }
                else if (!int.TryParse(symbolFileToken[4], out iatmOtm) || !int.TryParse(symbolFileToken[5], out iatmOtm) || !int.TryParse(symbolFileToken[6], out iatmOtm) || !int.TryParse(symbolFileToken[7], out iatmOtm) || !int.TryParse(symbolFileToken[8], out iatmOtm))
                {
                    numberRows = numberRows + counter + "_" + symbolFileToken[0] + " Not Valid Ineger Value , ";
                }
                else if (symbolFileToken[3].Length != 4 && symbolFileToken[3].Length != 3)
                {
                    numberRows = numberRows + counter + "_" + symbolFileToken[3] + " Not Valid Option_Selection , ";
                }
                else if (symbolFileToken[3].Substring(0, 3) != "ATM" && symbolFileToken[3].Substring(0, 3) != "ITM" && symbolFileToken[3].Substring(0, 3) != "OTM")
                {
                    numberRows = numberRows + counter + "_" + symbolFileToken[3] + " Not Valid Option_Selection , ";
                }
                else if (symbolFileToken[3].Length == 4 && !int.TryParse(symbolFileToken[3].Substring(3, 1), out iatmOtm))
                {
                    numberRows = numberRows + counter + "_" + symbolFileToken[3] + " Not Valid Option_Selection , ";
                }
                else if (symbolFileToken[2].ToUpper() != "BUY" && symbolFileToken[2].ToUpper() != "SELL")
                {
                    numberRows = numberRows + counter + "_" + symbolFileToken[2] + " Not Valid Side , ";
                }
                else
                {
                    // The start time must be 8 characters, with underscores at positions 2 and 5
                    // and numeric two-character parts. For example, "09_20_00" passes and is
                    // stored as "09:20:00".
                    if (symbolFileToken[1].Length != 8 || symbolFileToken[1].LastIndexOf('_') != 5 || symbolFileToken[1].IndexOf('_') != 2 ||
                        !int.TryParse(symbolFileToken[1].Substring(0, 2), out iatmOtm) || !int.TryParse(symbolFileToken[1].Substring(3, 2), out iatmOtm) || !int.TryParse(symbolFileToken[1].Substring(6, 2), out iatmOtm))
                    {
                        numberRows = numberRows + counter + "_" + symbolFileToken[1] + " Not Valid startTime , ";
                    }
                    else
                    {

                        // Only rows that pass every check reach here. Each field is written as
                        // text into the same shared parameter list, and the whole list is then
                        // passed to CreateStrategyInstance.
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Underlying_Symbol").Value = symbolFileToken[0];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = symbolFileToken[1].Replace("_", ":");
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Side").Value = symbolFileToken[2];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Option_Selection").Value = symbolFileToken[3];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Entry_Lot").Value = symbolFileToken[4];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Individual_Profit").Value = symbolFileToken[5];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Individual_Loss").Value = symbolFileToken[6];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Combine_Profit").Value = symbolFileToken[7];
                        StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Combine_Loss").Value = symbolFileToken[8];

                        // Produces a full name such as "4 VGS_NIFTY@(45)9:5:7__ACC1".
                        strNewInstanceName = strNewInstanceName + "@" + dayandTime + "__" + _AccountCombo.Text;

                        bool alreadyExist = false;
                        // Compares the name with existing instance names, ignoring case. A match
                        // means the row is only logged and no instance is created.
                        foreach (StrategyInstanceInfo iterator in StrategyInstanceCollection.GetStrategyInstances())
                        {
                            if (iterator.InstanceName.Equals(strNewInstanceName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                alreadyExist = true;
                            }
                        }

                        if (!alreadyExist)
                        {
                            string errorMsg = null;
                            // Passes an empty instrument-pair array. On failure, errorMsg is
                            // filled through ref and only logged, not added to the row errors.
                            bool result = StrategyInstanceCollection.CreateStrategyInstance(strNewInstanceName, StrategyInfo.ConstantID, _AccountCombo.Text, new KeyValuePair<IVObject, long>[] { }, StrategyInfo.StrategyParameters, ref errorMsg);
                            if (!result)
                            {
                                ApplicationLogger.WriteLine(LogType.Alert, strNewInstanceName + " not created:" + errorMsg);
                            }
                        }
                        else
                        {
                            ApplicationLogger.WriteLine(LogType.Alert, strNewInstanceName + ": alredy present");
                        }
                    }
                }
            }
            // Row errors are collected during the loop and shown once in a single message after
            // all rows are processed.
            if (!numberRows.Equals("") && !numberRows.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + numberRows);
            }
        }     

        /// <summary>
        /// Method to get the instrument by the name, exchange, expiry, option type and strike price
        /// </summary>
        private InstrumentInfo.Instrument getIntrumentID(string sName,string sExchange, string sExpiry,string sOT, string sSP)
        {
            InstrumentInfo.Instrument[] instruments = null;
            // The lookup picks a container by the inputs: "NA" as the expiry selects equities,
            // "NA" as the option type selects futures, and anything else selects options.
            if (sExpiry.Equals("NA"))
            {
                instruments = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer
                        .Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase) 
                        && iterator.ExchangeSegment.ToString().Equals(sExchange,StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
            }
            else if (sOT.Equals("NA"))
            {
                // Each contract's ddMMMyyyy expiry string is reformatted as yyyyMMdd before
                // comparison, so sExpiry must use the yyyyMMdd form.
                instruments = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer
                        .Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase)
                        && iterator.ExchangeSegment.ToString().Equals(sExchange, StringComparison.InvariantCultureIgnoreCase)
                        && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy",CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
            }
            else
            {
                OptionType optType;
                double strikePrice;
                // If parsing fails, optType keeps its enum default and strikePrice keeps 0, and
                // those values are then used in the match.
                Enum.TryParse(sOT, true, out optType);
                double.TryParse(sSP, out strikePrice);
                instruments = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer
                        .Find(iterator => iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase)
                        && iterator.ExchangeSegment.ToString().Equals(sExchange, StringComparison.InvariantCultureIgnoreCase)
                        && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase)
                        && iterator.OptionType == optType && iterator.StrikePrice == strikePrice).AvailableInstrument;
            }
            // Returns the first available instrument, or null when the matched entry has none.
            if (instruments.Length != 0)
            {
                return instruments[0];
            }
            return null;
        }

        /// <summary>
        /// Create strategy instance for the loaded instruments
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            // Checks the end time before anything else. A FormatException shows an error and
            // returns without opening the dialog. The null provider means the current culture is
            // used.
            try//To Check Endtime is propetr or not
            {
                DateTime parsedDate = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
            }
            catch (FormatException)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }

            // Passes this provider to the file dialog and opens it as a modal window in the centre
            // of the screen.
            FileBrowser fb = new FileBrowser(this);
            fb.StartPosition = FormStartPosition.CenterScreen;
            fb.ShowDialog();
        }

        #endregion Strategy Specific
    }
}
