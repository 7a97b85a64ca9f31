/*
 * Runs as a strategy plugin that builds strategy instances from two comma-separated input files.
 * It also turns JSON order signals from a TCP server into manual-signal commands on matching
 * instances. A parameter table keyed by AFL name is filled first from existing instances in
 * Initialize and then from the AFL file, and it supplies the AFL-wise values that
 * generatePerameterArray writes into each new instance. Rows read by parseSymbolInputFile wait in
 * _symbolInput until createInstance resolves each one to an instrument and creates an instance. A
 * background thread opens the connection, and the connect, close and error paths share
 * _reconectcallbck, the single retry that calls connectNow again after 20 seconds. Received bytes
 * are cut into newline-delimited messages, and sendSignalToStrategy routes each one by SecurityID
 * and AFL_Name.
 */
using CYTEVIO.Blitz.ClientRepository;
using System;
using CYTEVIO.Blitz.Client.Core;
using System.Net;
using System.Net.Sockets;
using QX.Base.Core;
using QX.Common.Lib;
using QX.Common.Helper;
using CYTEVIO.Blitz.Core;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using QX.Base.Common;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;

namespace StandardStrategyPlugin
{
    /// <summary>
    /// The toolbar fields are created once and read again on every load. The times typed into the
    /// toolbar when instances are loaded become the StartTime, CutOffTime and EndTime of each new
    /// instance.
    /// </summary>
    [StrategyPlugin("{91A7E3BC-778E-4363-8F3A-85ADD00C0744}")]

    public class CustomizationProvider : StrategyCustomizationProvider
    {

        /// <summary>
        /// connectNow replaces this object whenever it is null or not connected, and each
        /// replacement gets its own handler subscriptions.
        /// </summary>
        InteractiveTCPConnection _blitzclientConnection;

        /// <summary>
        /// These are column positions in a symbol-file row after spaces are removed and the row is
        /// split on commas. Columns 5 to 12 are read by position in generatePerameterArray, and
        /// column 9 is the AFL name used as the key into _AFLParaListwiseDetail, so a usable row
        /// has at least 13 columns.
        /// </summary>
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXPIRY = 1;
        private const int TOKEN_INDEX_OPTIONTYPE = 2;
        private const int TOKEN_INDEX_STRIKEPRICE = 3;
        private const int TOKEN_INDEX_ACCOUNT = 4;

        /// <summary>
        /// Holds the id of the pending retry registration, and 0 means none has been registered
        /// yet. Each scheduling site unregisters the stored id before registering a new one, so
        /// this class tracks at most one retry. The field is not set back to 0 after unregistering.
        /// </summary>
        private long _reconectcallbck = 0;
        /// <summary>
        /// Holds the tail of a received buffer that did not end in a newline until the next buffer
        /// supplies the rest of that line.
        /// </summary>
        private String prepend = "";
        /// <summary>
        /// _LoadInstances_Click parses the text of these boxes as HH:mm:ss, and
        /// generatePerameterArray copies it as typed into each new instance's time parameters.
        /// </summary>
        public ToolStripTextBox _StrategyStartTime = null;
        public ToolStripTextBox _StrategyCutTime = null;
        public ToolStripTextBox _StrategyEndTime = null;
        private ToolStripButton _LoadInstances = null;
        private ToolStripButton _squareOffAllButton = null;
        /// <summary>
        /// Holds only the lines that contained at least one digit, and createInstance walks them in
        /// file order.
        /// </summary>
        private List<string> _symbolInput = new List<string>();
        /// <summary>
        /// Keyed by AFL name. Initialize adds the first value seen per name, the AFL file
        /// overwrites with its later lines, and the whole key set is sent in the login message.
        /// </summary>
        private Dictionary<string, AFLParameter> _AFLParaListwiseDetail = new Dictionary<string, AFLParameter>();
        /// <summary>
        /// Holds the per-AFL limits that are copied into an instance's AFLWiseMaxOpenPosition,
        /// AFLwiseMaxLoss, AflTrailingSLQualifier and AflTrailingSL parameters.
        /// </summary>
        public class AFLParameter
        {
            public int maxOpenPosition { get; set; }
            public double maxLoss { get; set; }
            public double trailingSLQualifier { get; set; }
            public double trailingSL { get; set; }
            public AFLParameter(int maxOpenPosition, double maxLoss, double trailingSLQualifier, double trailingSL)
            {
                this.maxOpenPosition = maxOpenPosition;
                this.maxLoss = maxLoss;
                this.trailingSLQualifier = trailingSLQualifier;
                this.trailingSL = trailingSL;
            }
        }

        /// <summary>
        /// Builds the toolbar items, seeds the AFL table from existing instances, and then starts
        /// connectNow on a new thread. Every existing instance needs AFL_Name and the four AFL-wise
        /// parameters, with values that int.Parse and double.Parse accept. Otherwise Find yields
        /// null or Parse throws, and Initialize stops before the thread starts.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();
            ApplicationLogger.WriteLine(LogType.DEBUG, "Already Created Instance:" + StrategyInstanceCollection.GetStrategyInstances().Length);
            foreach (StrategyInstanceInfo inst in StrategyInstanceCollection.GetStrategyInstances())
            {
                string AF = inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFL_Name").Value.ToString();

                // Only the first instance seen for each AFL name supplies that name's values, so
                // later instances with the same name are ignored even when their values differ.
                if (!_AFLParaListwiseDetail.ContainsKey(AF))
                {
                    _AFLParaListwiseDetail[AF] = new AFLParameter
                        (
                        int.Parse(inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLWiseMaxOpenPosition").Value.ToString()),
                        double.Parse(inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLwiseMaxLoss").Value.ToString()),
                        double.Parse(inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSLQualifier").Value.ToString()),
                        double.Parse(inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSL").Value.ToString())
                        );
                }


            }

            ApplicationLogger.WriteLine(LogType.DEBUG, "ESB connection Initiated...");

            // connectNow runs once on this thread, and later attempts come from the retry callback
            // it registers.
            Thread th = new Thread(this.connectNow);


            th.Start();
        }

        /// <summary>
        /// This is the action command id that sendSignalToStrategy looks up on each matching
        /// instance before filling it with the ManualSignal text.
        /// </summary>
        public static Guid _manualSignalId = new Guid("741D24E0-B0B1-4E71-881A-8190899A599A");

        /// <summary>
        /// Returns a ManualSignal form set up with the chosen instance and the instance collection,
        /// and the runtime-property argument is not passed on.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            BlitzLornefenIStrategyPlugin.ManualSignal msignal = new BlitzLornefenIStrategyPlugin.ManualSignal();
            msignal.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return msignal;
        }

        /// <summary>
        /// This is the action command id that the SquareOffAll button executes on each LIVE
        /// instance.
        /// </summary>
        public static Guid SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");

        /// <summary>
        /// Each item is created only while its field is still null, so repeated calls keep the
        /// existing items along with their handlers and any edited text.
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
                _StrategyStartTime.Text = "09:25:00";
                _StrategyStartTime.ToolTipText = "StartTime";
            }

            if (_StrategyCutTime == null)
            {
                _StrategyCutTime = new ToolStripTextBox();
                _StrategyCutTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyCutTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyCutTime.Name = "CutTime";
                _StrategyCutTime.Text = "14:00:00";
                _StrategyCutTime.ToolTipText = "CutTime";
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
        /// Returns the three time boxes followed by the two buttons. The entries are null until
        /// createToolStripItems has run, which Initialize does first.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> strategyToolbarItems = new List<ToolStripItem>();
                strategyToolbarItems.Add(_StrategyStartTime);
                strategyToolbarItems.Add(_StrategyCutTime);
                strategyToolbarItems.Add(_StrategyEndTime);
                strategyToolbarItems.Add(_LoadInstances);
                strategyToolbarItems.Add(_squareOffAllButton);
                return strategyToolbarItems.ToArray();
            }
        }

        /// <summary>
        /// Asks for confirmation, then executes the square-off command on every instance whose
        /// runtime mode is LIVE and skips instances in any other mode.
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.DEBUG, "SquareOff Clicked");
                DialogResult msg = MessageBox.Show("Are you sure to SquareOff All ??",
                      "Confirm SquareOff!!",
                      MessageBoxButtons.YesNo);
                if (msg == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "GO Ahead");
                    ApplicationLogger.WriteLine(LogType.DEBUG, "SQareOff All ");

                    StrategyInstanceInfo[] sti = StrategyInstanceCollection.GetStrategyInstances();
                    string failedInstances = "";
                    foreach (StrategyInstanceInfo iinfo in sti)
                    {
                        // The try around each instance lets a failure be recorded while the loop
                        // carries on. Failed names are joined with " , " and shown in one message
                        // after the loop.
                        try
                        {
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(iinfo.StrategyInstanceID).StrategyMode == StrategyMode.LIVE)
                        {
                            ActionCommandInfo[] command = StrategyInstanceCollection
                            .GetStrategyInstanceRuntimePropertyInfo(iinfo.StrategyInstanceID).ActionCommandInfoArray;

                            foreach (ActionCommandInfo actionCommand in command)
                            {
                                // Only the first command carrying the square-off id runs, because
                                // break stops any later match.
                                if (actionCommand.StaticID == SQAURE_OFF)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(iinfo.StrategyInstanceID, actionCommand);
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception instanceEx)
                        {
                            failedInstances += iinfo.InstanceName + " , ";
                            ApplicationLogger.WriteLine(LogType.ERROR, string.Format("SquareOff failed for {0}. Reason : {1}", iinfo.InstanceName, instanceEx.Message));
                        }
                    }
                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff failed for " + failedInstances, "ERROR");
                    }

                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.DEBUG, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-instance loop, such as from GetStrategyInstances, are
                // only logged and no message is shown.
                ApplicationLogger.WriteLine(LogType.ERROR, "Exception Occured in _squareOffAllButton_Click. Reason : " + ex.Message);
            }

        }

        /// <summary>
        /// Returns "" on success, "Empty File" when no line was kept, and " Symbol Input File Not
        /// Found" for any exception. _symbolInput is cleared first, so a read that fails partway
        /// leaves only the lines read before the failure.
        /// </summary>
        public String parseSymbolInputFile(string fileName)
        {

            string openErr = string.Empty;
            _symbolInput.Clear();

            try {
                // The share flags let the file be opened while another process holds it open for
                // writing or deleting.
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable)){

                using (StreamReader sr = new StreamReader(fs))
                {
                    while (!sr.EndOfStream)
                    {
                        _symbolInput.Add(sr.ReadLine());

                        // A line with no digit, such as a header or blank line, is removed right
                        // after being added, so the list keeps only rows with at least one digit.
                        var flag = _symbolInput[_symbolInput.Count - 1].Any(c => char.IsDigit(c));
                        if (!flag)
                        {
                            _symbolInput.RemoveAt(_symbolInput.Count - 1);
                        }
                    }
                }
            }
            // Every kept line holds a digit and so is never blank, which means this returns "Empty
            // File" exactly when no line had a digit.
            List<string> emptyLineCheck = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();

                if (emptyLineCheck.Count == 0)
                {
                    return "Empty File";
                }

                return openErr;
                }
            catch (Exception e) { return " Symbol Input File Not Found"; }
        }

        /// <summary>
        /// Expects parseSymbolInputFile to have filled _symbolInput and StrategyInfo.IVObjects[0]
        /// to be an IVObject. Rows whose instrument is not found go into one error message, and
        /// rows whose instance name already exists are logged and skipped. An expiry string that
        /// fails ParseExact throws out of this method.
        /// </summary>
        public void createInstance()
        {
            System.Diagnostics.Debug.WriteLine("start running***********");
            int count = 0;
            string error = "";
            for (int p = 0; p < _symbolInput.Count; p++)
            {
                // count rises before any skip, so it is the 1-based row position and stays aligned
                // with the rows even when earlier rows fail. It feeds both the instance name and
                // the error list.
                count++;
                // Spaces are removed before splitting, so "ABC, NA, NA, 0, ACC1" gives the tokens
                // ABC, NA, NA, 0 and ACC1. Expiry tokens are compared as yyyyMMdd with the
                // contract's ddMMMyyyy expiry reformatted.
                string[] symbolFileToken = _symbolInput[p].Replace(" ", "").Split(',');
                InstrumentInfo.Instrument[] instCollection = null;


                // Logic to check whether a stock symbol or a futures instrument
               
                if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                {
                    // Equity when the expiry is NA, future when only the option type is NA,
                    // otherwise option. If Find returns no match, the instrument set stays null
                    // and the row is listed as an error.
                    instCollection = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                }
                else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                {
                    instCollection = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase)
                                                                                                                           && ((DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture)).ToString("yyyyMMdd"))
                                                                                                                              .Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                }
                else
                {
                    OptionType optType;
                    double strikePrice;
                    // The TryParse results are ignored. A bad option type leaves optType at its
                    // default enum value and a bad strike leaves strikePrice at 0, and the search
                    // then matches on those values. The strike is compared with exact double
                    // equality, so "100" matches a strike of 100.0.
                    Enum.TryParse<OptionType>(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);
                    double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);
                    instCollection = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) &&
                                                                                                                    (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture)).ToString("yyyyMMdd")
                                                                                                                        .Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)
                                                                                                                    && iterator.OptionType == optType
                                                                                                                    && iterator.StrikePrice == strikePrice)?.AvailableInstrument;



                }

                // Only the first entry of AvailableInstrument is used, both for the IV object
                // mapping and for the instance name.
                if (instCollection != null && instCollection.Length != 0)
                {

                    KeyValuePair<IVObject, long>[] ivObjects = new KeyValuePair<IVObject, long>[1];
                    // Clones the strategy's first IV object for each instance and pairs it with
                    // the chosen instrument's InstrumentID.
                    ivObjects[0] = new KeyValuePair<IVObject, long>(((StrategyInfo.IVObjects[0] as IVObject)).Clone() as IVObject, instCollection[0].InstrumentID);
                    // A row whose AFL name in column 9 is missing from the AFL table is logged and
                    // skipped, and it does not appear in the error list.
                    if (!_AFLParaListwiseDetail.ContainsKey(symbolFileToken[9]))
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, symbolFileToken[9] + " Afl Detail not available");
                        continue;
                    }
                    // Writes the toolbar times, the row's columns and the AFL-wise values into
                    // StrategyInfo's parameters.
                    StrategyParameterInfo[] strategyParameters = generatePerameterArray(symbolFileToken, _AFLParaListwiseDetail);


                    // For example, row 3 with display name ABC, account ACC1 and AFL name AF1
                    // gives "3_ABC_ACC1#AF1". The row number is part of the name, so the same row
                    // placed at another position in the file is not recognised as already present.
                    string instanceNames = (count + "_" + instCollection[0].DisplayName + "_" + symbolFileToken[TOKEN_INDEX_ACCOUNT] + "#" + symbolFileToken[9]);
                    Boolean instanceExist = false;
                    foreach (StrategyInstanceInfo sinfo in StrategyInstanceCollection.GetStrategyInstances())
                    {
                        if (sinfo.InstanceName.Equals(instanceNames, StringComparison.CurrentCultureIgnoreCase))
                        {
                            instanceExist = true;
                        }
                    }
                    // SecurityID is set after generatePerameterArray and before the create call,
                    // as the int form of the instrument's ExchangeInstrumentID.
                    // sendSignalToStrategy later compares its text with the security id carried in
                    // a message.
                    StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID").Value = Convert.ToInt32(instCollection[0].ExchangeInstrumentID);


                    if (!instanceExist)
                    {
                        string response = string.Empty;
                        // A failed create is only logged with the response text and does not reach
                        // the error message box.
                        Boolean created = StrategyInstanceCollection.CreateStrategyInstance(instanceNames, StrategyInfo.ConstantID, symbolFileToken[TOKEN_INDEX_ACCOUNT], ivObjects, strategyParameters, ref response);
                        if (!created)
                        {
                            ApplicationLogger.WriteLine(LogType.DEBUG, instanceNames + " not created:" + response);
                        }

                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, instanceNames + ": alredy present");
                    }
                }
                else
                {
                    error = error + count + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                }

            }

            // Rows whose instrument was not found appear as "row_symbol , " entries and are shown
            // together once the loop ends.
            if (!error.Equals("") && !error.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + error);
            }
            // Schedules connectNow for 20 seconds later, replacing any pending retry. When the
            // connection is up and the AFL table has names, that call sends the login again with
            // the current name list.
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(this._reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.SECONDS, 20);
        }



        /// <summary>
        /// Sets named parameters on StrategyInfo.StrategyParameters and returns that array. index
        /// starts at 5 and post-increments, so columns 5 to 12 fill NoOfticks through MaxLoss, and
        /// AFL_Name gets column 9, the same column used as the table key. Row columns are stored as
        /// strings, while the AFL-wise values are numbers from the table. A parameter name that is
        /// absent makes Find return null and the assignment throw.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray(string[] symbolFileToken, Dictionary<string, AFLParameter> AFLParaListwiseDetail)
        {
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime").Value = _StrategyStartTime.Text;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "CutOffTime").Value = _StrategyCutTime.Text;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime").Value = _StrategyEndTime.Text;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID").Value = symbolFileToken[TOKEN_INDEX_ACCOUNT];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = "TRUE";
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = "TRUE";
            int index = 5;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "NoOfticks").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TimeOut").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Attempts").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "FinalAction").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFL_Name").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxRange").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss").Value = symbolFileToken[index++];
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLwiseMaxLoss").Value = AFLParaListwiseDetail[symbolFileToken[9]].maxLoss;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSLQualifier").Value = AFLParaListwiseDetail[symbolFileToken[9]].trailingSLQualifier;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSL").Value = AFLParaListwiseDetail[symbolFileToken[9]].trailingSL;
            StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLWiseMaxOpenPosition").Value = AFLParaListwiseDetail[symbolFileToken[9]].maxOpenPosition;

            return StrategyInfo.StrategyParameters;
        }

        /// <summary>
        /// Checks the toolbar times before opening the FileBrowser dialog. A bad format or a bad
        /// order shows a message and returns without opening the dialog.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dtStart = DateTime.ParseExact(_StrategyStartTime.Text, "HH:mm:ss", null);
                DateTime dtcut = DateTime.ParseExact(_StrategyCutTime.Text, "HH:mm:ss", null);
                DateTime dtEnd = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);
                // For example, a start of 09:25:00 and an end of 15:25:00 give 21600 seconds,
                // which passes, while equal times give 0 and are rejected. Both values parse onto
                // today's date, so only the time of day counts.
                int timediff = (int)(DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_StrategyStartTime.Text, "HH:mm:ss", null))).TotalSeconds;
                if (timediff <= 0) { MessageBox.Show("End Time Should be greater than strat time", "ERROR"); return; }
                timediff = (int)(DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_StrategyCutTime.Text, "HH:mm:ss", null))).TotalSeconds;
                if (timediff <= 0) { MessageBox.Show("End Time Should be greater than CutOff time", "ERROR"); return; }
            }
            catch (FormatException fe)
            {

                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }

            // The dialog is modal, so this handler returns only after the dialog closes.
            FileBrowser fb = new FileBrowser(this);
            fb.StartPosition = FormStartPosition.CenterScreen;
            fb.ShowDialog();
        }


        /// <summary>
        /// Reads lines of the form name,maxOpenPosition,maxLoss,trailingSLQualifier,trailingSL into
        /// the AFL table. For example, "AF1,3,5000,2000,500" stores AF1 with 3 open positions, a
        /// max loss of 5000, a qualifier of 2000 and a trailing SL of 500. It returns "" on success
        /// and "File Not Found" for any exception.
        /// </summary>
        internal string parseAflInputFile(string fileName)
        {
            string openErr = string.Empty;

            try { 
            using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable)){

                using (StreamReader sr = new StreamReader(fs))
                {
                    while (!sr.EndOfStream)
                    {
                        string input = sr.ReadLine();

                        // Lines without a digit are skipped. A line that fails to split or parse
                        // is logged and skipped, and entries already stored are kept.
                        var flag = input.Any(c => char.IsDigit(c));
                        if (flag)
                        {
                            try
                            {
                            // The indexer overwrites, so a name repeated in the file, or one
                            // already loaded from an existing instance, takes the values of the
                            // latest line.
                            _AFLParaListwiseDetail[input.Split(',')[0]] = new AFLParameter(int.Parse(input.Split(',')[1]), double.Parse(input.Split(',')[2]), double.Parse(input.Split(',')[3]), double.Parse(input.Split(',')[4]));
                            }
                            catch(Exception e) { ApplicationLogger.WriteLine(LogType.ERROR, "Error with:" + input); }
                        }
                    }
                }
            }

            // The count includes entries from Initialize and from earlier loads, so this message
            // appears only when the whole table is empty.
            if (_AFLParaListwiseDetail.Count == 0)
            {
                return " AFL detail is Empty File";
            }

            return openErr;
            
            }
            catch (Exception e) { return "File Not Found"; }
        }


        /// <summary>
        /// Opens a new connection when none exists or the current one is not connected. Otherwise
        /// it sends the login again if the AFL table has names. Both branches end by scheduling
        /// tryNow for 20 seconds later.
        /// </summary>
        public void connectNow()
        {
            
            if (_blitzclientConnection == null || (!_blitzclientConnection.Connected))
            {
                ApplicationLogger.WriteLine(LogType.DEBUG, "_connectToServer_ Attempt");
               
                _blitzclientConnection = new InteractiveTCPConnection("ClientSocket", 10,
                                                                    new IPEndPoint(IPAddress.Parse("127.0.0.1"), int.Parse("1234")),
                                                                    IPAddress.Any, 512);

                // Handlers are attached to each new connection object, and both the close event
                // and the error event lead to a rescheduled retry.
                _blitzclientConnection.InteractiveTCPConnectEvent += OnTCPServerConnect;
                _blitzclientConnection.InteractiveTCPRecieveDataEvent += OnTCPServerRecieveData;
                _blitzclientConnection.InteractiveTCPConnectionClosedEvent += OnTCPServerError;
                _blitzclientConnection.InteractiveTCPErrorEvent += OnTCPServerConnectionClosed;
                _blitzclientConnection.Start();

            }
            else
            {
                ApplicationLogger.WriteLine(LogType.DEBUG, "already _connectedToServer");

                // While connected with an empty AFL table, no login is sent on this path.
                if (_AFLParaListwiseDetail.Keys.Count != 0)
                {
                    OnTCPServerConnect();
                }
            }

            // OnTCPServerConnect only unregisters, so on the connected path this re-registers
            // right after it. As a result, the login is sent again every 20 seconds while
            // connected with names loaded.
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(this._reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.SECONDS, 20);
        }

        /// <summary>
        /// Builds the login message as LOGIN, the local address, the strategy name and the AFL
        /// names joined by ';', separated by '|'. For example, the names AF1 and AF2 end the
        /// message with "|AF1;AF2", and an empty table leaves it ending in "|". ASCII encoding
        /// turns any non-ASCII character into '?'.
        /// </summary>
        private void OnTCPServerConnect()
        {
            string indexes = "";
            foreach (string AF in _AFLParaListwiseDetail.Keys.ToList())
            {
                indexes = indexes + AF + ";";
            }
            // The trailing ';' is removed when at least one name is listed.
            if (indexes.Length > 0)
                indexes = indexes.Substring(0, indexes.Length - 1);
            ApplicationLogger.WriteLine(LogType.DEBUG, "Connected Client...");
            byte[] dataToSend = Encoding.ASCII.GetBytes("LOGIN|127.0.0.1|" + StrategyInfo.Name + "|" + indexes);
            ApplicationLogger.WriteLine(LogType.DEBUG, "Login Msg: LOGIN|127.0.0.1|" + StrategyInfo.Name + "|" + indexes);
            _blitzclientConnection.SendData(dataToSend);

            // Cancels the pending retry. When this is reached from connectNow's connected branch,
            // connectNow registers a new retry right afterwards.
            if (this._reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(this._reconectcallbck);
                ApplicationLogger.WriteLine(LogType.DEBUG, "Holding reconncet loop");
            }

        }

        /// <summary>
        /// Logs the event and schedules connectNow for 20 seconds later, replacing any pending
        /// retry.
        /// </summary>
        private void OnTCPServerConnectionClosed(string closeConnectionDetail)
        {
            ApplicationLogger.WriteLine(LogType.DEBUG, "CONNECTION CLOSED...!!! Please Check Ammy_Fuse");

            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(this._reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.SECONDS, 20);
        }

        /// <summary>
        /// Does the same rescheduling as OnTCPServerConnectionClosed. Because both are attached in
        /// connectNow, either event restarts the retry cycle.
        /// </summary>
        private void OnTCPServerError(string errorDescription)
        {
            ApplicationLogger.WriteLine(LogType.DEBUG, "SERVER CLOSED...!!! Please Check Server");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(this._reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.SECONDS, 20);
        }

        /// <summary>
        /// Acts as the retry callback and ignores its id and state. connectNow decides whether to
        /// reconnect or to send the login again.
        /// </summary>
        private void tryNow(long callbackID, object stateObject)
        {
            connectNow();
        }






        private void OnTCPServerRecieveData(byte[] data)
        {
            // Calling ToString on a byte array logs its type name rather than its content.
            ApplicationLogger.WriteLine(LogType.DEBUG, "Msg Recevied..." + data.ToString());
            ByteBuffer buffer = new ByteBuffer(data);
            DateTime timeNow = DateTime.Now;
            int startPos = 0;
            // Marks where the next segment starts, and it is set to the index of each newline
            // found.
            long end = 0;

            // Splits the buffer on byte 10 (newline); each complete line is one JSON signal. A
            // trailing fragment with no newline is kept in the prepend field and the method
            // returns, so the next call joins it to its first line.
            for (startPos = 0; startPos < data.Length; startPos++)
            {
                //Handling Last Byte
                if (startPos == data.Length - 1)
                {

                        if (data[startPos] != 10)
                    {

                        // The kept tail starts at end, the index of the last newline, so it can
                        // begin with that newline. The later Replace removes it once the line is
                        // completed.
                        byte[] arry = buffer.GetBytes((int)end, startPos + 1);
                        prepend = prepend + Encoding.ASCII.GetString(arry);
                        return;
                    }
                }

                if (data[startPos] == 10)
                {


                    if (startPos < data.Length)
                    {
                        byte[] arry = buffer.GetBytes((int)end, startPos);
                        end = startPos;

                        string aa = Encoding.ASCII.GetString(arry);

                        // When a tail from an earlier buffer is waiting, the first complete line
                        // is rebuilt from the buffer start up to this newline and prefixed with
                        // that tail. The tail is then cleared so it is used only once.
                        if (!prepend.Equals(""))
                        {
                            byte[] messageBytes = buffer.GetBytes(0, startPos);
                            end = startPos;

                            aa = Encoding.ASCII.GetString(messageBytes);
                            aa = prepend + aa;
                            prepend = "";
                        }

                        // Empty segments are skipped. Replace removes the newline a segment can
                        // carry, because end points at the previous newline rather than past it.
                        if (!aa.Equals(""))
                        {
                            aa = aa.Replace("\n", string.Empty);
                            sendSignalToStrategy(aa);
                        }

                    }

                }

            }

        }


        /// <summary>
        /// For each result item, derives a ManualSignal string and executes it on matching
        /// instances. For example, notes "A#ENTRY|B#BUY" with price 101.5 and quantity 50 give
        /// "LE&amp;101.5&amp;50", "A#EXIT|B#SELL" gives "SX&amp;101.5", and SLTRAIL LONG with a
        /// fifth part "C#12" gives "LT$12". Action and side are compared in upper case. Any other
        /// pair leaves "None", which is still sent to matching instances.
        /// </summary>
        public void sendSignalToStrategy(String inputdata)
        {

            ApplicationLogger.WriteLine(LogType.DEBUG, "***************************************( Data Recived V1)***************************************");
            ApplicationLogger.WriteLine(LogType.DEBUG, inputdata);

            String temp = inputdata;
            String aflName = "";
            String user;
            string brokerID;
            // price, quantity, notes, secid and aflName are declared outside the loop. An item
            // missing one of them therefore reuses the previous item's value, or the initial "0"
            // or "" for the first item.
            String price = "0";
            String quantity = "0";
            String side;
            String orderType;
            string secid = "";
            string symbol;
            string id;
            string notes = "";
            string usercomment;
            try
            {
                // The message must be a JSON object with an "id" and a "result" array; a missing
                // key throws and the catch at the bottom logs it and drops the rest of the
                // message.
                JObject json = JObject.Parse(temp);
                string messageId = json["id"].ToString();



                // Each result item is read into the same locals and routed before the next item
                // is read.
                foreach (var result in JArray.Parse(((JObject)json)["result"].ToString()))
                {
                    JObject TD = (JObject)result;

                    // In Newtonsoft.Json, the JObject indexer returns null for a missing key, so
                    // ToString throws. Each read has its own try so that one missing field leaves
                    // only that local unchanged.
                    try { user = TD["username"].ToString(); }
                    catch (Exception e) { }
                    try { brokerID = TD["brokerID"].ToString(); }
                    catch (Exception e) { ApplicationLogger.WriteLine(LogType.DEBUG, "xcp:--BID" + e.StackTrace); }
                    try { price = TD["price"].ToString(); }
                    catch (Exception e) { }
                    try { quantity = TD["quantity"].ToString(); }
                    catch (Exception e) { }
                    try { side = TD["side"].ToString(); }
                    catch (Exception e) { }
                    try { orderType = TD["orderType"].ToString(); }
                    catch (Exception e) { }
                    // secid and aflName come from customFieldMap and are the values matched
                    // against each instance's SecurityID and AFL_Name.
                    try { secid = TD["customFieldMap"]["48"].ToString(); }
                    catch (Exception e) { }
                    try { String cstF = TD["customFieldMap"].ToString(); }
                    catch (Exception e) { }
                    try { symbol = TD["symbol"].ToString(); }
                    catch (Exception e) { }
                    try { id = TD["orderid"].ToString(); }
                    catch (Exception e) { }
                    try { notes = TD["customFieldMap"]["20023"].ToString(); }
                    catch (Exception e) { }
                    try { aflName = TD["customFieldMap"]["20001"].ToString(); }
                    catch (Exception e) { }
                    try {
                        string custom9999 = TD["customFieldMap"]["167"].ToString();
                    } catch (Exception e) { }
                    

                ApplicationLogger.WriteLine(LogType.DEBUG, "Current Signal:" + notes);

                StrategyInstanceInfo[] allInstance = StrategyInstanceCollection.GetStrategyInstances();

                // notes needs at least two '|'-separated parts, each containing '#', and SLTRAIL
                // also needs a fifth part. Otherwise the indexing throws, and the outer catch
                // drops this item and every later one.
                string[] ss = notes.Split('|');

                string orderAction = ss[0].Split('#')[1];
                string side2 = ss[1].Split('#')[1];

                string ManualSignal = "None";
                if (orderAction.ToUpper().Equals("ENTRY"))
                {
                    if (side2.ToUpper().Equals("LONG") || side2.ToUpper().Equals("BUY"))
                    {
                        ManualSignal = "LE" + "&" + price + "&" + quantity;

                        ApplicationLogger.WriteLine(LogType.DEBUG, "-------------Long Entry signal recevied");


                    }
                    else if (side2.ToUpper().Equals("SHORT") || side2.ToUpper().Equals("SELL"))
                    {
                        ManualSignal = "SE" + "&" + price + "&" + quantity;
                        ApplicationLogger.WriteLine(LogType.DEBUG, "-------------Short Entry signal recevied");


                    }
                }
                else if (orderAction.ToUpper().Equals("EXIT"))
                {
                    if (side2.ToUpper().Equals("LONG") || side2.ToUpper().Equals("BUY"))
                    {
                        ManualSignal = "LX" + "&" + price;
                        ApplicationLogger.WriteLine(LogType.DEBUG, "-------------Long Exit signal recevied");

                    }
                    else if (side2.ToUpper().Equals("SHORT") || side2.ToUpper().Equals("SELL"))
                    {
                        ManualSignal = "SX" + "&" + price;
                        ApplicationLogger.WriteLine(LogType.DEBUG, "-------------Short Exit signal recevied");


                    }



                }
                else if (orderAction.ToUpper().Equals("SLTRAIL"))
                {
                    if (side2.ToUpper().Equals("LONG") || side2.ToUpper().Equals("BUY"))
                    {
                        ManualSignal = "LT$" + ss[4].Split('#')[1];
                        ApplicationLogger.WriteLine(LogType.DEBUG, "-------------Long Trail signal recevied");

                    }
                    else if (side2.ToUpper().Equals("SHORT") || side2.ToUpper().Equals("SELL"))
                    {
                        ManualSignal = "ST$" + ss[4].Split('#')[1];
                        ApplicationLogger.WriteLine(LogType.DEBUG, "-------------Short Trail signal recevied");


                    }
                }

                ApplicationLogger.WriteLine(LogType.DEBUG, "-------------signal :" + ManualSignal);
                foreach (StrategyInstanceInfo inst in allInstance)
                {
                    // Every instance must carry SecurityID and AFL_Name parameters. Both
                    // comparisons are exact string equality, so a SecurityID stored as an int
                    // matches only when its text equals secid.
                    string strategySecID = inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID").Value.ToString();
                    string strategyaflName = inst.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFL_Name").Value.ToString();

                    ApplicationLogger.WriteLine(LogType.DEBUG, " Running SecID:" + strategySecID + "AFL_Name" + strategyaflName);
                    if (strategySecID == secid && strategyaflName == aflName)
                    {

                        ActionCommandInfo[] command = StrategyInstanceCollection
                                                    .GetStrategyInstanceRuntimePropertyInfo(inst.StrategyInstanceID).ActionCommandInfoArray;

                        // Only the first command with _manualSignalId runs. If it has no
                        // ManualSignal field, it runs without a value being set.
                        if (command.Length != 0)
                        {
                            foreach (ActionCommandInfo actionCommand in command)
                            {
                                if (actionCommand.StaticID == _manualSignalId)
                                {
                                    ActionCommandFieldInfo actionCommandFieldInfo = actionCommand.InputFields.FirstOrDefault(iterator => iterator.Name == "ManualSignal");
                                    if (actionCommandFieldInfo != null)
                                    {
                                        actionCommandFieldInfo.SetValue(ManualSignal);
                                    }
                                    StrategyInstanceCollection.ExecuteActionCommand(inst.StrategyInstanceID, actionCommand);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.DEBUG, "SecID" + secid + "AFLName:" + aflName + " Not running for strategy");

                    }
                }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere ends processing of the whole message, so result items after
                // the failing one are not routed.
                ApplicationLogger.WriteLine(LogType.ERROR, "Exception Occured in sendSignalToStrategy. Reason : " + ex.Message);
            }
        }



    }
}
