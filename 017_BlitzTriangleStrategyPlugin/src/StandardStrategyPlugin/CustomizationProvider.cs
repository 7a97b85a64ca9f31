/*
 * Adds a strategy toolbar that creates strategy instances in bulk from a comma-separated file and
 * squares off every live instance. Initialize builds the toolbar items once and fills the account
 * combo from the connected user's assigned clients, and StrategyToolbarItems hands those items to
 * the host. The LoadInstances button checks the start and end times and then opens a FileBrowser
 * dialog with this provider. ParseFile loads the file's data rows into _symbolInput and
 * createInstance then walks them, so ParseFile has to run first; createInstance resolves three
 * instruments per row through getIntrumentID and creates one instance per row unless its name
 * already exists. The SquareOffAll button runs the square-off action command on each instance in
 * live mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using QX.Common.Lib;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using System.IO;
using System.Globalization;
using QX.Base.Core;

//This plugin provide option to start strategy for multiple symbols by uploading the sample input csv file .
namespace StandardStrategyPlugin
{
    //PLease Provide unique plugin ID.This plugin ID will connect the provider to provide view exit parameter 
    [StrategyPlugin("{ABFC94A6-D056-4E1B-A3F1-B826515B6D98}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {

        /// <summary>
        /// Matched against each action command's StaticID when squaring off; an instance is squared
        /// off only if one of its action commands carries this ID.
        /// </summary>
        public static Guid SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");
        /// <summary>
        /// Their text is parsed as HH:mm:ss when LoadInstances is clicked and is copied into the
        /// StartTime and EndTime parameters of every instance created.
        /// </summary>
        public ToolStripTextBox _StrategyStartTime = null;
        public ToolStripTextBox _StrategyEndTime = null;

        /// <summary>
        /// The selected text is the account each created instance is created under; it is also
        /// written to the ClientID parameter and appended to the instance name.
        /// </summary>
        ToolStripComboBox _AccountCombo = null;


        ToolStripButton _LoadInstances = null;

        ToolStripButton _squareOffAllButton = null;

        /// <summary>
        /// Positions of symbol, expiry, option type and strike within a leg's group of fields, the
        /// same order getIntrumentID takes; createInstance indexes the row with literal numbers
        /// instead.
        /// </summary>
        const int TOKEN_INDEX_SYMBOL = 0;
        const int TOKEN_INDEX_EXPIRY = 1;
        const int TOKEN_INDEX_OPTIONTYPE = 2;
        const int TOKEN_INDEX_STRIKEPRICE = 3;

        /// <summary>
        /// Initialize this Provider.
        /// </summary>
        public override void Initialize()
        {
            // Must run before the combo is filled, since _AccountCombo is null until it is created
            // here.
            this.createToolStripItems();

            // Populate the allotted client IDs in toolstrip combo box
            var clientList = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;

            // Each assigned client ID becomes one combo entry and the first is preselected; with
            // no assigned clients the combo stays empty and nothing is selected.
            int clientcount = clientList.Count();
            for (int index = 0; index < clientcount; index++)
            {
                string clientid = clientList[index];
                this._AccountCombo.Items.Add(clientid);
            }

            if (clientcount > 0)
            {
                this._AccountCombo.SelectedItem = clientList[0];
            }
        }

        /// <summary>
        /// Create ToolStrip Items
        /// </summary>
        private void createToolStripItems()
        {



            // Each item is created only while its field is still null, so a repeated call reuses
            // the existing items and does not attach a second Click handler.
            if (this._LoadInstances == null)
            {
                this._LoadInstances = new ToolStripButton();
                this._LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._LoadInstances.ImageTransparentColor = Color.Magenta;
                this._LoadInstances.Name = "toolStripLoadInstances";
                this._LoadInstances.Text = "LoadInstances";
                this._LoadInstances.Click += _LoadInstances_Click;
            }


            if (this._squareOffAllButton == null)
            {
                this._squareOffAllButton = new ToolStripButton();
                this._squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._squareOffAllButton.ImageTransparentColor = Color.Magenta;
                this._squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                this._squareOffAllButton.Text = "SquareOffAll";
                this._squareOffAllButton.BackColor = Color.White;
                
                this._squareOffAllButton.Click += this._squareOffAllButton_Click;
            }



            if (this._StrategyStartTime == null)
            {
                this._StrategyStartTime = new ToolStripTextBox();
                this._StrategyStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._StrategyStartTime.ImageTransparentColor = Color.Magenta;
                this._StrategyStartTime.Name = "StartTime";
                this._StrategyStartTime.Text = "09:15:00";
                this._StrategyStartTime.ToolTipText = "StartTime";
            }

            if (this._AccountCombo == null)
            {
                this._AccountCombo = new ToolStripComboBox();
                this._AccountCombo.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._AccountCombo.ImageTransparentColor = Color.Magenta;
                this._AccountCombo.Name = "toolStripComboPeraInPer";
                this._AccountCombo.BackColor = Color.White;
                this._AccountCombo.ToolTipText = "Account";
            }

            if (this._StrategyEndTime == null)
            {
                this._StrategyEndTime = new ToolStripTextBox();
                this._StrategyEndTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._StrategyEndTime.ImageTransparentColor = Color.Magenta;
                this._StrategyEndTime.Name = "EndTime";
                this._StrategyEndTime.Text = "15:25:00";
                this._StrategyEndTime.ToolTipText = "EndTime";
            }

        }

        /// <summary>
        /// This is the place where you can customize Strategy Toolbar.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // A new array is built on each read, listing the two time boxes, the account combo
                // and the two buttons in that order; it holds whatever the fields contain, so
                // Initialize must have created them first.
                List<ToolStripItem> listItems = new List<ToolStripItem>();
                listItems.Add(this._StrategyStartTime);
                listItems.Add(this._StrategyEndTime);
                listItems.Add(this._AccountCombo);
                listItems.Add(this._LoadInstances);
                listItems.Add(this._squareOffAllButton);
                return listItems.ToArray();
            }
        }

        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ApplicationLogger.WriteLine(LogType.Information, "SquareOff Clicked");
                // Nothing is squared off unless the user answers Yes; any other answer only logs
                // the abort.
                DialogResult button = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                //Confirm on direct ordedr square off

                if (button == DialogResult.Yes)
                {
                    this.ApplicationLogger.WriteLine(LogType.Information, "GO Ahead");
                    this.ApplicationLogger.WriteLine(LogType.Information, "SQareOff All ");
                    StrategyInstanceInfo[] strategyInstanceArray = this.StrategyInstanceCollection.GetStrategyInstances();
                    string failedInstances = "";
                    // Each instance is handled in its own try block, so one failure does not stop
                    // the rest; failed names are gathered as "name , " and shown together in one
                    // message after the loop.
                    foreach (StrategyInstanceInfo strategyInstance in strategyInstanceArray)
                    {
                        try
                        {
                        // only Run_LIVE instances will be square off.
                        if (this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).StrategyMode == StrategyMode.Run_LIVE)
                        {
                            // Only the first action command whose StaticID equals SQAURE_OFF is
                            // executed; a live instance without such a command is passed over
                            // silently and is not reported as failed.
                            ActionCommandInfo[] actionCommand = this.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstance.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo action in actionCommand)
                            {
                                if (action.StaticID == SQAURE_OFF)
                                {
                                    this.StrategyInstanceCollection.ExecuteActionCommand(strategyInstance.StrategyInstanceID, action);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instanceEx)
                        {
                            failedInstances += strategyInstance.InstanceName + " , ";
                            this.ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", strategyInstance.InstanceName, instanceEx.Message));
                        }
                    }
                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff failed for " + failedInstances, "ERROR");
                    }
                }
                else
                {
                    this.ApplicationLogger.WriteLine(LogType.Information, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-instance handling stops the square-off. The error is
                // only logged.
                this.ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}",ex.Message));
            }
        }


        /// <summary>
        /// Data rows of the last parsed file, shared state that ParseFile clears and refills and
        /// createInstance reads.
        /// </summary>
        List<string> _symbolInput = new List<string>();
        /// <summary>
        /// Returns an empty string on success, "Empty File" when no line is retained, or "File Not
        /// Found" when opening or reading throws for any reason. The file is opened read-only with
        /// sharing flags that let other processes keep writing to or deleting it meanwhile.
        /// </summary>
        public string ParseFile(string fileName)
        {
            string retValue = string.Empty;
            _symbolInput.Clear();
            try
            {
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (StreamReader reader = new StreamReader(fs))
                {
                    // Each line is added and then removed again unless it contains at least one
                    // digit, so blank lines and lines without digits never stay in _symbolInput.
                    while (!reader.EndOfStream)
                    {
                        _symbolInput.Add(reader.ReadLine());
                        bool isValid = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                        if(!isValid)
                        {
                            _symbolInput.RemoveAt(_symbolInput.Count - 1);
                        }
                    }
                }

                // Counts the non-blank retained lines; since every kept line has a digit, this
                // equals _symbolInput.Count.
                List<string> _symbolInputTemp = _symbolInput.Where(ln => !String.IsNullOrEmpty(ln) && !String.IsNullOrWhiteSpace(ln)).ToList();
                if (_symbolInputTemp.Count == 0)
                {
                    retValue = "Empty File";
                }
                else
                {
                    //remove header
                    _symbolInput.RemoveAt(0);
                    // retValue stays empty, which signals success. With exactly one retained line,
                    // removing it as the header leaves _symbolInput empty, and createInstance then
                    // creates nothing.
                    retValue = retValue;
                }
            }
            catch (Exception ex)
            {
                retValue = "File Not Found";
            }
            return retValue;
        }

        /// <summary>
        /// Creates one strategy instance per row of _symbolInput, with mode written to the
        /// RunnigMode parameter. Every value is set on the single shared
        /// StrategyInfo.StrategyParameters collection, which is then passed to
        /// CreateStrategyInstance, so each row overwrites what the previous row left there. Each
        /// Find looks a parameter up by exact name and returns null when none matches, so the
        /// strategy must define every name used here.
        /// </summary>
        public void createInstance(string mode)
        {
            // One-based number of the data row, used in failure reports and as the start of the
            // instance name; it counts up for failed rows too.
            int _instanceCount = 0;

            // Collects failed rows as "row_symbol , " using the symbol of the leg that failed,
            // e.g. "3_ABC , " for row 3 whose failing symbol field is ABC.
            string _failedInstance = "";
            int _lastInstanceCount = _symbolInput.Count;
            foreach (string inputLine in _symbolInput)
            {
                //Set Values to Input Values for creating Instances
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = this._StrategyStartTime.Text;
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = this._StrategyEndTime.Text;
                // ClientID is set to OWN here and is replaced by the selected account only for
                // rows that get past all three instrument lookups.
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID").Value = "OWN";
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = true;

                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "RunnigMode").Value = mode;

                _instanceCount++;
                // Spaces are removed before splitting, so " ABC , 100" yields "ABC" and "100". A
                // row needs 23 fields: three legs of six fields each (symbol, expiry, option type,
                // strike, lot, execution price) at 0-5, 6-11 and 12-17, then VirtualExit,
                // RealExit, HigherLimitPrice, TimeOut and SideAllowedForSingleLeg at 18-22; extra
                // fields are ignored.
                string[] lineTokens = inputLine.Replace(" ", "").Split(',');
                if (lineTokens.Length < 23)
                {
                    _failedInstance += _instanceCount + "_" + lineTokens[0] + " , ";
                    this.ApplicationLogger.WriteLine(LogType.Error, "Row " + _instanceCount + " has fewer than 23 fields");
                    continue;
                }

                // One slot per leg, pairing a clone of the strategy's IV object for that leg with
                // the resolved instrument ID, so the strategy needs at least three IV objects.
                KeyValuePair<IVObject, long>[] instrumentKeyValuesArray = new KeyValuePair<IVObject, long>[3];

                // The name is built from the row number, each leg's display name, the side and the
                // account, joined by "__"; row 2 with legs A, B, C, side S and account X gives
                // 2__A__B__C__S__X.
                string instanceName = _instanceCount + "";

                // The first leg looks up its instrument with fields 0-3 and takes lot and price
                // from 4-5; a leg that is not found marks the row failed and skips to the next
                // row, so no instance is created for it.
                Instrument instrument = getIntrumentID(lineTokens[0], lineTokens[1], lineTokens[2], lineTokens[3]);
                if (instrument != null)
                {
                    instrumentKeyValuesArray[0] = new KeyValuePair<IVObject, long>(this.StrategyInfo.IVObjects[0].Clone(), instrument.InstrumentID);
                    this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot1").Value = lineTokens[4];
                    this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExecutionPrice1").Value = lineTokens[5];

                    instanceName += "__" + instrument.DisplayName;
                }
                else
                {
                    _failedInstance += _instanceCount + "_" + lineTokens[0] + " , ";
                    this.ApplicationLogger.WriteLine(LogType.Error, lineTokens[0] + " not Available");
                    continue;
                }
                // The second leg follows the same pattern with fields 6-11.
                instrument = getIntrumentID(lineTokens[6], lineTokens[7], lineTokens[8], lineTokens[9]);
                if (instrument != null)
                {
                    instrumentKeyValuesArray[1] = new KeyValuePair<IVObject, long>(this.StrategyInfo.IVObjects[1].Clone(), instrument.InstrumentID);

                    this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot2").Value = lineTokens[10];
                    this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExecutionPrice2").Value = lineTokens[11];
                    instanceName += "__" + instrument.DisplayName;
                }
                else
                {
                    _failedInstance += _instanceCount + "_" + lineTokens[6] + " , ";
                    this.ApplicationLogger.WriteLine(LogType.Error, lineTokens[6] + " not Available");
                    continue;
                }
                // The third leg follows the same pattern with fields 12-17.
                instrument = getIntrumentID(lineTokens[12], lineTokens[13], lineTokens[14], lineTokens[15]);
                if (instrument != null)
                {
                    instrumentKeyValuesArray[2] = new KeyValuePair<IVObject, long>(this.StrategyInfo.IVObjects[2].Clone(), instrument.InstrumentID);

                    this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot3").Value = lineTokens[16];
                    this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ExecutionPrice3").Value = lineTokens[17];
                    instanceName += "__" + instrument.DisplayName;
                }
                else
                {
                    _failedInstance += _instanceCount + "_" + lineTokens[12] + " , ";
                    this.ApplicationLogger.WriteLine(LogType.Error, lineTokens[12] + " not Available");
                    continue;
                }
                
                
                // Row-level settings are stored as the raw strings from the file, without parsing
                // or checking here.
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "VirtualExit").Value = lineTokens[18];
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "RealExit").Value = lineTokens[19];

                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "HigherLimitPrice").Value = lineTokens[20];

                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TimeOut").Value = lineTokens[21];
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SideAllowedForSingleLeg").Value = lineTokens[22];
                this.StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID").Value = this._AccountCombo.Text;

                //Final instance Name
                instanceName += "__" + lineTokens[22];
                instanceName += "__" + this._AccountCombo.Text;

                // Existing instances are compared by name ignoring case under the current culture;
                // a match means the row was loaded before, and it is only logged, neither
                // recreated nor reported as failed.
                bool instanceFound = false;
                foreach (StrategyInstanceInfo strategyInstance in this.StrategyInstanceCollection.GetStrategyInstances())
                {
                    if (strategyInstance.InstanceName.Equals(instanceName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        instanceFound = true;
                    }
                }

                if (!instanceFound)
                {
                    string reason = "";
                    // A creation the collection refuses is logged with the reason it returns but
                    // is not added to the failed-rows message.
                    bool instrumentCreated = this.StrategyInstanceCollection.CreateStrategyInstance(instanceName, this.StrategyInfo.ConstantID, this._AccountCombo.Text,
                           instrumentKeyValuesArray, this.StrategyInfo.StrategyParameters, ref reason);
                    if (!instrumentCreated)
                    {
                        this.ApplicationLogger.WriteLine(LogType.Information, instanceName + " not created:" + reason);
                    }
                }
                else
                {
                    this.ApplicationLogger.WriteLine(LogType.Information, instanceName + ": alredy present");
                }

            }

            // The message appears only when at least one row failed the field count or an
            // instrument lookup.
            if (!_failedInstance.Equals("") && !_failedInstance.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + _failedInstance);
            }
        }


        /// <summary>
        /// Resolves one leg to an instrument from the repository's containers, choosing the
        /// container by which fields hold the literal NA. Returns the first entry of the match's
        /// AvailableInstrument, or null when nothing matches or that array is empty.
        /// </summary>
        Instrument getIntrumentID(string sName, string sExpiry, string sOT, string sSP)
        {
            Instrument[] instrument = null;
            // Expiry NA selects an equity matched by name alone; option type and strike are
            // ignored.
            if (sExpiry.Equals("NA"))
            {
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => (iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase)))?.AvailableInstrument;
            }
            else if (sOT.Equals("NA"))
            {
                // Option type NA selects a future matched by name and expiry. The container's
                // expiry text is parsed as ddMMMyyyy and reformatted as yyyyMMdd, so the file's
                // expiry must be in yyyyMMdd form; the strike is ignored.
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => (iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase)
                && (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase))))?.AvailableInstrument;
            }
            else
            {
                // Option type is parsed ignoring case and the strike as a double; when a parse
                // fails its variable keeps the default value (the enum's zero value or 0) and the
                // search goes on with it.
                OptionType ot;
                Enum.TryParse(sOT, true, out ot);

                double sprice;
                Double.TryParse(sSP, out sprice);
                // Options must match name, expiry (compared as for futures), option type, and
                // strike by exact double equality.
                instrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => (
                iterator.Name.Equals(sName, StringComparison.InvariantCultureIgnoreCase)
                && (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(sExpiry, StringComparison.InvariantCultureIgnoreCase))
                && (iterator.OptionType == ot)
                && (iterator.StrikePrice == sprice)
                ))?.AvailableInstrument;
            }
            if (instrument != null && instrument.Length > 0)
                return instrument[0];
            else
                return null;
        }
        /// <summary>
        /// Checks the toolbar times before any file is chosen: both must parse as HH:mm:ss and the
        /// end must be later than the start. For example, 09:15:00 to 15:25:00 gives 22200 seconds
        /// and passes, while equal times give 0 and are rejected.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime start = DateTime.ParseExact(this._StrategyStartTime.Text, "HH:mm:ss", null);
                DateTime end = DateTime.ParseExact(this._StrategyEndTime.Text, "HH:mm:ss", null);
                int seconds = (int)(end - start).TotalSeconds;
                if (seconds <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }
            }
            catch (FormatException ex)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }

            // The FileBrowser dialog receives this provider and is shown modally, so the handler
            // returns only after the dialog closes.
            FileBrowser browser = new FileBrowser(this);
            browser.StartPosition = FormStartPosition.CenterScreen;
            browser.ShowDialog();
        }
    }
}
