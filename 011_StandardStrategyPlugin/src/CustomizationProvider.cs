/*
 * Adds toolbar controls to a strategy plugin, creates one strategy instance per row of a
 * comma-separated symbol file, and passes trading signals that arrive over a local TCP connection
 * to matching instances as manual-signal action commands. Per-AFL limits are kept in
 * _AFLParaListwiseDetail. Initialize rebuilds it from existing instances and parseAflInputFile
 * adds to it from a file. createInstance skips any row whose AFL column has no entry there, so the
 * AFL data must be loaded before instances are created. parseSymbolInputFile fills _symbolInput;
 * createInstance then walks it, writing each row's values into the shared
 * StrategyInfo.StrategyParameters before creating the instance. Incoming bytes are split into
 * newline-terminated messages, and any unterminated tail is held in partial until the next chunk
 * arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.ComponentModel;
using QX.Base.Common;
using QX.Common.Lib;
using QX.Common.Helper;
using QX.Base.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;
using BlitzLornefenIStrategyPlugin;

namespace StandardStrategyPlugin
{
    /// <summary>
    /// The GUID in the attribute identifies this provider. The overrides Initialize,
    /// StrategyToolbarItems and GetStrategyParameterChangeDialog are its members that come from the
    /// base class.
    /// </summary>
    [StrategyPlugin("{8CD10866-FE3E-4E90-9E18-6ED5EC0AD029}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// StaticID of the action command that sendSignalToStrategy looks for on each instance. Its
        /// "ManualSignal" input field receives the translated signal text before the command is
        /// executed.
        /// </summary>
        public static Guid _manualSignalId = new Guid("741D24E0-B0B1-4E71-881A-8190899A599A");
        /// <summary>
        /// StaticID of the action command that the SquareOffAll button executes on every instance
        /// in Live mode.
        /// </summary>
        public static Guid SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");
        /// <summary>
        /// Id of the most recently registered one-time reconnect callback, or 0 before any has been
        /// registered. Each new registration first unregisters the previous id, so that only one
        /// tryNow callback is pending at a time.
        /// </summary>
        private long _reconectcallbck = 0;
        /// <summary>
        /// Toolbar text boxes that hold the start, cut-off and end times as HH:mm:ss.
        /// _LoadInstances_Click validates them, and generatePerameterArray copies them into the
        /// StartTime, CutOffTime and EndTime parameters of each new instance.
        /// </summary>
        public ToolStripTextBox _StrategyStartTime = null;
        public ToolStripTextBox _StrategyCutTime = null;
        public ToolStripTextBox _StrategyEndTime = null;
        private ToolStripButton _LoadInstances = null;
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _deleteInstances = null;
        private ToolStripButton _ShowPositionAFLWise = null;
        /// <summary>
        /// Rows of the last symbol file read. Only rows that contain at least one digit are kept.
        /// createInstance consumes this list.
        /// </summary>
        private List<String> _symbolInput = new List<String>();
        /// <summary>
        /// Maps an AFL name to its limits. The keys are matched against column 9 of each symbol
        /// row, and they are joined into the login message sent to the TCP server.
        /// </summary>
        private Dictionary<string,AFLParameter> _AFLParaListwiseDetail = new Dictionary<string, AFLParameter>();
        
        /// <summary>
        /// Connection to the local signal server. connectNow replaces it when it is null or
        /// disconnected; otherwise connectNow reuses it.
        /// </summary>
        private InteractiveTCPConnection _blitzclientConnection;

        /// <summary>
        /// ASCII text received after the last newline of a chunk. OnTCPServerRecieveData prepends
        /// it to the next complete message and then clears it.
        /// </summary>
        private string partial = "";

        /// <summary>
        /// Column positions in a symbol-file row. The columns after the account are read by offset
        /// from TOKEN_INDEX_ACCOUNT: columns 5 to 12 are NoOfticks, TimeOut, Attempts, FinalAction,
        /// AFL_Name, MaxRange, MaxProfit and MaxLoss, so a row needs at least 13 fields.
        /// </summary>
        private const int TOKEN_INDEX_SYMBOL = 0;
        private const int TOKEN_INDEX_EXPIRY = 1;
        private const int TOKEN_INDEX_OPTIONTYPE = 2;
        private const int TOKEN_INDEX_STRIKEPRICE = 3;
        private const int TOKEN_INDEX_ACCOUNT = 4;

        /// <summary>
        /// Risk settings shared by every instance that uses one AFL. They come from an AFL file row
        /// "name,maxOpenPosition,maxLoss,trailingSLQualifier,trailingSL" or from an existing
        /// instance's parameters.
        /// </summary>
        public class AFLParameter
        {
            public int maxOpenPosition {get; set; }
            public double maxLoss {get; set; }
            public double trailingSLQualifier {get; set;}
            public double trailingSL {get; set;}

            public AFLParameter(int maxOpenPosition, double maxLoss, double trailingSLQualifier, double trailingSL)
            {
                this.maxOpenPosition = maxOpenPosition;
                this.maxLoss = maxLoss;
                this.trailingSLQualifier = trailingSLQualifier;
                this.trailingSL = trailingSL;
            }
        }
       
        /// <summary>
        /// Builds the toolbar controls first, so that StrategyToolbarItems does not return nulls.
        /// It then restores the AFL limits from the instances that already exist and starts the
        /// server connection.
        /// </summary>
        public override void Initialize()
        {
            createToolStripItems();

            ApplicationLogger.WriteLine(LogType.Normal, "Already Created Instance:" + StrategyInstanceCollection.GetStrategyInstances().Length);
            foreach (StrategyInstanceInfo instance in StrategyInstanceCollection.GetStrategyInstances())
            {
                // Every existing instance must carry the AFL_Name parameter and the four AFL-wide
                // parameters read below. When several instances share an AFL name, the first one
                // found supplies that AFL's values.
                var AFLName = (instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFL_Name").Value).ToString();
                if ( ! _AFLParaListwiseDetail.ContainsKey(AFLName))
                {
                    _AFLParaListwiseDetail[AFLName] = new AFLParameter(Int32.Parse((instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLWiseMaxOpenPosition").Value).ToString()),
                                                                        Double.Parse((instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLwiseMaxLoss").Value).ToString()),
                                                                        Double.Parse((instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSLQualifier").Value).ToString()),
                                                                        Double.Parse((instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSL").Value).ToString()));
                }
            }
                ApplicationLogger.WriteLine(LogType.Normal, "ESB connection Initiated...");
            // Connecting runs on its own thread, so Initialize returns without waiting for the TCP
            // start.
            var connectThread = new Thread(connectNow);
            connectThread.Start();
        }
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // The dialog receives both the instance and the whole instance collection.
            ManualSignal form = new ManualSignal();
            form.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return form;
        }
        /// <summary>
        /// Each control is created only when its field is still null, so repeated calls keep the
        /// existing controls and their entered text. The three time boxes start with default values
        /// that already pass the checks in _LoadInstances_Click.
        /// </summary>
        void createToolStripItems()
        {
            if (_LoadInstances==null)
            {
                _LoadInstances = new ToolStripButton();
                _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _LoadInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                _LoadInstances.Name = "toolStripLoadInstances";
                _LoadInstances.Text = "LoadInstances";
                _LoadInstances.Click += new EventHandler(_LoadInstances_Click);
            }
            if(_squareOffAllButton ==null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = System.Drawing.Color.White;
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }
            if (_deleteInstances == null)
            {
                _deleteInstances = new ToolStripButton();
                _deleteInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _deleteInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                _deleteInstances.Name = "toolStripButtonDeleteAll";
                _deleteInstances.Text = "DeleteAll";
                _deleteInstances.BackColor = System.Drawing.Color.White;
                _deleteInstances.Click += new EventHandler(_deleteAllButton_Click); 
            }
            if (_ShowPositionAFLWise == null)
            {
                _ShowPositionAFLWise = new ToolStripButton();
                _ShowPositionAFLWise.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _ShowPositionAFLWise.ImageTransparentColor = System.Drawing.Color.Magenta;
                _ShowPositionAFLWise.Name = "ShowPosition(AFL)";
                _ShowPositionAFLWise.Text = "ShowPosition(AFL)";
                _ShowPositionAFLWise.Click += new EventHandler(_ShowPosition_Click);
            }


            if (_StrategyStartTime == null)
            {
                _StrategyStartTime = new ToolStripTextBox();
                _StrategyStartTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _StrategyStartTime.ImageTransparentColor = System.Drawing.Color.Magenta;
                _StrategyStartTime.Name = "StartTime";
                _StrategyStartTime.Text = "09:15:00";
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
        /// Collects distinct values from the names of this strategy's instances, each list headed
        /// by "ALL". Names from createInstance look like "3_Strat_SYM_ACC1#AFL1". Splitting on '_'
        /// gives "Strat" at [1], which is compared with StrategyInfo.Name, and "SYM" at [2].
        /// Splitting on '#' gives "AFL1" at [1].
        /// </summary>
        private void _ShowPosition_Click(object sender, EventArgs e)
        {
            List<String> distinctClientID = new List<string>();
            distinctClientID.Add("ALL");
            List<String> distinctAFLName = new List<string>();
            distinctAFLName.Add("ALL");
            var instanceArray = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var item in instanceArray)
            {
                if (item.InstanceName.Split('_')[1] == StrategyInfo.Name)
                {
                    if (!distinctClientID.Contains(item.InstanceName.Split('#')[1]))
                    {
                        distinctClientID.Add(item.InstanceName.Split('#')[1]);
                    }
                    if (!distinctAFLName.Contains(item.InstanceName.Split('_')[2]))
                    {
                        distinctAFLName.Add(item.InstanceName.Split('_')[2]);
                    }
                }
            }
            // The view receives this provider along with the two lists and is shown modally.
            AFLPositionView view = new AFLPositionView(distinctClientID, distinctAFLName, this);
            view.ShowDialog();
        }


        /// <summary>
        /// After a Yes confirmation, deletes every instance in the collection, whatever strategy it
        /// belongs to. errorMsg is passed by reference and reused for each call.
        /// </summary>
        void _deleteAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.Normal, "DeleteAll Clicked");
                DialogResult dialogResult = MessageBox.Show("Are you sure to Delete All instances??", "Confirm Delete!!", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "GO Ahead");
                    ApplicationLogger.WriteLine(LogType.Normal, "Delete All ");
                    string errorMsg = default(string);
                    var instanceArray = StrategyInstanceCollection.GetStrategyInstances();
                    foreach (var instance in instanceArray)
                    {
                        StrategyInstanceCollection.DeleteStrategyInstance(instance.StrategyInstanceID, ref errorMsg);
                    }
                }
                else if (dialogResult == DialogResult.No)
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "Aborted");
                }
            }
            catch (Exception ex)
            {
            }
        }
       
        /// <summary>
        /// Returns the controls in display order: the three time boxes, then the four buttons.
        /// Initialize must have run createToolStripItems first, or the array holds nulls.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get { 
                var ToolStrip = new List<ToolStripItem>();
                    ToolStrip.Add(_StrategyStartTime);
                    ToolStrip.Add(_StrategyCutTime);
                    ToolStrip.Add(_StrategyEndTime);
                    ToolStrip.Add(_LoadInstances);
                    ToolStrip.Add(_squareOffAllButton);
                    ToolStrip.Add(_deleteInstances);
                    ToolStrip.Add(_ShowPositionAFLWise);
                    return ToolStrip.ToArray();
            }
        }
        /// <summary>
        /// After a Yes confirmation, runs the SQAURE_OFF command on every instance in Live mode. An
        /// instance that has no such command is skipped without notice.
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
                    var instanceArray = StrategyInstanceCollection.GetStrategyInstances();
                    string failedInstances = "";
                    foreach (var instance1 in instanceArray)
                     {
                         // A failure on one instance is caught here, so the loop goes on to the
                         // others. The names of failed instances are collected and shown in one
                         // message at the end.
                         try
                         {
                         if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance1.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                         {
                             ActionCommandInfo[] actionArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance1.StrategyInstanceID).ActionCommandInfoArray;
                             foreach (ActionCommandInfo action in actionArray)
                             {
                                 if (action.StaticID == SQAURE_OFF)
                                 {
                                     StrategyInstanceCollection.ExecuteActionCommand(instance1.StrategyInstanceID, action);
                                     break;
                                 }
                             }
                         }
                         }
                         catch (Exception instanceEx)
                         {
                             failedInstances += instance1.InstanceName + " , ";
                             ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", instance1.InstanceName, instanceEx.Message));
                         }
                     }
                    if (failedInstances.Length > 0)
                    {
                        MessageBox.Show("SquareOff failed for " + failedInstances, "ERROR");
                    }
                }
                else if (dialogResult == DialogResult.No)
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.Error, String.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }
        /// <summary>
        /// Replaces _symbolInput with the file's rows that contain a digit. It returns an empty
        /// string on success, "Empty File" when no rows are kept, and the not-found text for any
        /// exception raised while reading.
        /// </summary>
        public string parseSymbolInputFile(String fileName)
        {
            String errMsg = string.Empty;

                _symbolInput.Clear();
                
                try
                {
                    // The share flags allow the file to be opened even while another process has
                    // it open for writing. Disposing the StreamReader also closes this stream.
                    var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Write | FileShare.Delete | FileShare.Inheritable);
                   using (StreamReader sr = new StreamReader(fs))
                    {


                        while (!sr.EndOfStream)
                        {
                            _symbolInput.Add(sr.ReadLine());
                            // A row without any digit, such as a header or a blank line, is
                            // removed straight after being added.
                            var number = _symbolInput[_symbolInput.Count - 1].Any(c => Char.IsDigit(c));
                            if (!number)
                            {
                                _symbolInput.RemoveAt(_symbolInput.Count - 1);
                            }
                        }

                    }
                   // Every kept row contains a digit and so is never blank. This count is
                   // therefore zero only when no row was kept.
                   var Dark = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();
                   if (Dark.Count == 0)
                   {
                       return "Empty File";
                   }
                }
                catch (Exception ex)
                {
                    return " Symbol Input File Not Found";
                }

            return errMsg;

            
        }

        /// <summary>
        /// Creates one instance for each row in _symbolInput. lineNo counts the kept rows from 1,
        /// and it becomes the prefix of the instance name. Rows whose instrument cannot be found
        /// are reported together at the end. Afterwards a reconnect is scheduled, so that the login
        /// message is resent with the current AFL names.
        /// </summary>
        public void createInstance()
        {
            int lineNo = 0;
            string error = "";
            QX.Base.Common.InstrumentInfo.Instrument[] instrumentArray;
        foreach (string symbol in _symbolInput)
            {
                lineNo++;
                // All spaces are removed before splitting, so "SYM, NA" and "SYM,NA" give the same
                // tokens.
                string[] symbolFileToken = symbol.Replace(" ", "").Split(',');


                 instrumentArray = null;
                // An expiry of "NA" selects an equity, looked up by name only. Otherwise an option
                // type of "NA" selects a future, and any other value selects an option.
                if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                {
                    instrumentArray = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                }
                else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                {
                    // The container's expiry string is parsed as ddMMMyyyy and reformatted as
                    // yyyyMMdd, so the file's expiry column must be in yyyyMMdd form to match.
                    instrumentArray = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => (iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) &&
                     DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase)))?.AvailableInstrument;
                }
                else
                {
                    OptionType optType;
                    double strikePrice;
                    // When parsing fails, these leave optType at its default and strikePrice at 0,
                    // and the search uses those values. The strike must equal the container's
                    // StrikePrice exactly.
                    Enum.TryParse<OptionType>(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType);
                    double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);
                    instrumentArray = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => (iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) &&
                     (DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY], StringComparison.InvariantCultureIgnoreCase) &&
                        iterator.OptionType == optType && iterator.StrikePrice == strikePrice)))?.AvailableInstrument;
                }

                // The first available instrument of the matched entry is used. A missing entry or
                // an empty array counts as a row error.
                if (instrumentArray != null && instrumentArray.Length!=0)
                {
                    KeyValuePair<IVObject, long>[] ivObjectsArray = new KeyValuePair<IVObject, long>[1];
                    // Each instance receives its own clone of the strategy's first IV object,
                    // paired with the chosen instrument's id.
                    ivObjectsArray[0] = new KeyValuePair<IVObject, long>(StrategyInfo.IVObjects[0].Clone(), instrumentArray[0].InstrumentID);
                    // Column 9 (TOKEN_INDEX_ACCOUNT + 5) holds the AFL name. Rows whose AFL has no
                    // loaded limits are logged and skipped without being counted as errors. This
                    // check also ensures that generatePerameterArray finds the key.
                    if (!_AFLParaListwiseDetail.ContainsKey(symbolFileToken[TOKEN_INDEX_ACCOUNT + 5]))
                    {
                        ApplicationLogger.WriteLine(LogType.Normal, symbolFileToken[TOKEN_INDEX_ACCOUNT + 5] + " Afl Detail not available");
                        continue;
                    }
                    // The returned array is StrategyInfo.StrategyParameters itself, with this
                    // row's values written into it.
                    StrategyParameterInfo[] parameterList = generatePerameterArray(symbolFileToken, _AFLParaListwiseDetail);

                    // For example, row 3 with display name "SYM", account "ACC1" and AFL "AFL1"
                    // gives "3_<strategy name>_SYM_ACC1#AFL1". _ShowPosition_Click depends on this
                    // layout.
                    String instanceName = lineNo + "_" + StrategyInfo.Name + "_" + instrumentArray[0].DisplayName + "_" + symbolFileToken[TOKEN_INDEX_ACCOUNT] + "#" + symbolFileToken[TOKEN_INDEX_ACCOUNT + 5];
                    bool flagInstance = false;
                    // The duplicate check ignores case. When a same-named instance exists, the row
                    // is only logged.
                    foreach (var item in StrategyInstanceCollection.GetStrategyInstances())
                    {
                        if (item.InstanceName.Equals(instanceName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            flagInstance = true;
                        }
                    }
                    ((StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID")).Value) = (Convert.ToInt32(instrumentArray[0].ExchangeInstrumentID));
                    // The SecurityID parameter was set just before this check to the instrument's
                    // ExchangeInstrumentID. sendSignalToStrategy later compares that value with
                    // the field "48" of an incoming signal.
                    if (!flagInstance)
                    {
                       
                        string errorMsg = default(string);
                        bool flag= StrategyInstanceCollection.CreateStrategyInstance(instanceName, StrategyInfo.ConstantID, symbolFileToken[TOKEN_INDEX_ACCOUNT], ivObjectsArray, parameterList, ref errorMsg);
                           if (!flag)
                        {
                            ApplicationLogger.WriteLine(LogType.Normal, instanceName + " not created:" + errorMsg);
                        }
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.Normal, instanceName + ": alredy present");
                    }
                }
                else
                {
                    // Each unresolved row is added as "lineNo_symbol , " to the error text shown
                    // below.
                    error += lineNo + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                }
            }
            if (!error.Equals("")&&!error.Equals(" "))
            {
                MessageBox.Show("Error occure While reading rows " + error);
            }

            // Replaces any pending reconnect with one that fires after 2 seconds. If the
            // connection is already up at that time, connectNow sends the login again with the AFL
            // names now loaded.
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.NumberOfSeconds, 2);

        }

       

        /// <summary>
        /// Writes one row into the strategy-level parameters: the three toolbar times, the client
        /// id, two flags forced to "TRUE", columns 5 to 12 in order, and the four AFL-wide limits
        /// looked up by column 9. For a row "SYM,NA,NA,0,ACC1,t,o,a,f,AFL1,r,p,l", NoOfticks gets
        /// t, AFL_Name gets AFL1, MaxLoss gets l, and AFLwiseMaxLoss gets the maxLoss stored under
        /// AFL1.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray(String[] symbolFileToken, Dictionary<String, AFLParameter> AFLParaListwiseDetail)
        {
           
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "StartTime")).Value=(_StrategyStartTime.Text);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "CutOffTime")).Value = (_StrategyCutTime.Text);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "EndTime")).Value= (_StrategyEndTime.Text);
            

            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "ClientID")).Value = (symbolFileToken[TOKEN_INDEX_ACCOUNT]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled")).Value = ("TRUE");
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling")).Value = ("TRUE");
            // The row-specific columns start just after the account column and are read in
            // sequence through index++. The order of the lines below must therefore match the
            // file's column order.
            int index = TOKEN_INDEX_ACCOUNT + 1;
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "NoOfticks")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TimeOut")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Attempts")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "FinalAction")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFL_Name")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxRange")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxProfit")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MaxLoss")).Value = (symbolFileToken[index++]);
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLwiseMaxLoss")).Value = AFLParaListwiseDetail[symbolFileToken[TOKEN_INDEX_ACCOUNT + 5]].maxLoss;
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSLQualifier")).Value = AFLParaListwiseDetail[symbolFileToken[TOKEN_INDEX_ACCOUNT + 5]].trailingSLQualifier;
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AflTrailingSL")).Value = AFLParaListwiseDetail[symbolFileToken[TOKEN_INDEX_ACCOUNT + 5]].trailingSL;
            (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLWiseMaxOpenPosition")).Value = AFLParaListwiseDetail[symbolFileToken[TOKEN_INDEX_ACCOUNT + 5]].maxOpenPosition;
            
            
            // The same parameter array is returned for every row, and each call overwrites it.
            return StrategyInfo.StrategyParameters;
        }
        /// <summary>
        /// Checks the toolbar times before opening the file browser. The end time must be strictly
        /// later than both the start time and the cut-off time. For example, 09:15:00 to 15:25:00
        /// gives 22200 seconds, which passes. The cut-off time is not compared with the start time.
        /// </summary>
        void _LoadInstances_Click(object sender, EventArgs e)
        {
            try
            {
                // A null provider means the current culture. Any text that is not HH:mm:ss raises
                // FormatException, which is handled below.
                DateTime firstDt = DateTime.ParseExact(_StrategyStartTime.Text, "HH:mm:ss", null);
                DateTime cutTime = DateTime.ParseExact(_StrategyCutTime.Text, "HH:mm:ss", null);
                DateTime lastDt = DateTime.ParseExact(_StrategyEndTime.Text, "HH:mm:ss", null);

                int timeDifference = (int)(lastDt.Subtract(firstDt).TotalSeconds);
                if (timeDifference <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }
                timeDifference = (int)(lastDt.Subtract(cutTime).TotalSeconds);
                if (timeDifference <= 0)
                {
                    MessageBox.Show("End Time Should be greater than CutOff time", "ERROR");
                    return;
                }
            }
            catch (FormatException fe)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            // The browser receives this provider and is shown modally, centred on the screen.
            FileBrowser filebrowser = new FileBrowser(this);
            filebrowser.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            filebrowser.ShowDialog();
        }
       
        /// <summary>
        /// Adds or overwrites one dictionary entry for each row that contains a digit, in the form
        /// "name,maxOpenPosition,maxLoss,trailingSLQualifier,trailingSL". The dictionary is not
        /// cleared first, so entries from Initialize or from earlier files remain. A later row with
        /// the same name replaces the earlier one.
        /// </summary>
        internal string parseAflInputFile(String fileName)
        {
            try
            {
                String errMsg = string.Empty;
                String line;
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (StreamReader file = new StreamReader(fs))
                {
                    while (!file.EndOfStream)
                    {
                        line = file.ReadLine();
                        var number = line.Any(c => Char.IsDigit(c));
                        if (number)
                        {
                            try
                            {
                                // A row with too few fields or a value that does not parse is
                                // logged and skipped. The remaining rows are still read.
                                _AFLParaListwiseDetail[line.Split(',')[0]] = new AFLParameter (int.Parse(line.Split(',')[1]), Double.Parse(line.Split(',')[2]), Double.Parse(line.Split(',')[3]), Double.Parse(line.Split(',')[4]));
                            }
                            catch (Exception e)
                            {
                                ApplicationLogger.WriteLine(LogType.Error, "Error with:" + line);
                            }
                        }
                    }
                }
                // The check is on the whole dictionary, so a file with no valid rows still passes
                // if earlier entries exist.
                if (_AFLParaListwiseDetail.Count == 0)
                {
                    return " AFL detail is Empty File";
                }
                return errMsg;
            }
            catch (Exception)
            {
                // Any failure to open or read the file, not only a missing file, returns this
                // text.
                return "File Not Found";
            }
        }

        public void connectNow()
        {
            if (null == _blitzclientConnection || !_blitzclientConnection.Connected)
            {
                ApplicationLogger.WriteLine(LogType.Normal, " P1 _connectToServer_ Attempt");

                _blitzclientConnection = new InteractiveTCPConnection("ClientSocket_" + StrategyInfo.Name, 10, new IPEndPoint(IPAddress.Parse("127.0.0.1"), int.Parse("1234")), IPAddress.Any, 512);


                // Both the closed event and the error event lead to handlers that schedule a retry
                // after 20 seconds. The two handlers differ only in the text they log.
                _blitzclientConnection.InteractiveTCPConnectEvent += OnTCPServerConnect;
                _blitzclientConnection.InteractiveTCPRecieveDataEvent += OnTCPServerRecieveData;
                _blitzclientConnection.InteractiveTCPConnectionClosedEvent += OnTCPServerError;
                _blitzclientConnection.InteractiveTCPErrorEvent += OnTCPServerConnectionClosed;

                _blitzclientConnection.Start();
            }
            else
            {

                ApplicationLogger.WriteLine(LogType.Normal, "P1 already _connectedToServer");
                if (_AFLParaListwiseDetail.Keys.Count != 0)
                {
                    // Calling the connect handler directly resends the login with the current AFL
                    // list and cancels the pending reconnect.
                    OnTCPServerConnect();
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Normal, "But No AFL List available check after 5 sec");
                    _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.NumberOfSeconds, 5);
                }
                
            }
        }
        private void OnTCPServerConnect()
        {
            string AFLList="";
            foreach (string strAflName in (_AFLParaListwiseDetail.Keys.ToList()))
            {
                AFLList += strAflName+";";
            }
            if (AFLList.Length > 0)
                AFLList = AFLList.Substring(0, AFLList.Length - 1);
            ApplicationLogger.WriteLine(LogType.Normal, "Connected Client...");
            byte[] initialMessageAsByteArray = Encoding.ASCII.GetBytes("LOGIN|127.0.0.1|" + StrategyInfo.Name + "|"+AFLList);
            ApplicationLogger.WriteLine(LogType.Normal, "Login Msg: " + "LOGIN|127.0.0.1|" + StrategyInfo.Name + "|" + AFLList);
            _blitzclientConnection.SendData(initialMessageAsByteArray);
            // A successful login cancels the pending reconnect callback, which ends the retry loop
            // until a close or error event starts it again.
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
                ApplicationLogger.WriteLine(LogType.Normal, "Holding reconncet loop");
            }
        }

        private void OnTCPServerConnectionClosed(string closeConnectionDetail)
        {
            ApplicationLogger.WriteLine(LogType.Normal, "CONNECTION CLOSED...!!! Please Check Signal_Fuse");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);

            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.NumberOfSeconds, 20);
        }

        private void OnTCPServerError(string errorDescription)
        {
            ApplicationLogger.WriteLine(LogType.Normal, "SERVER CLOSED...!!! Please Check Server");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);

            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.NumberOfSeconds, 20);
        }
        /// <summary>
        /// Adapts the one-time callback signature to connectNow. The callback id and the state
        /// object are not used.
        /// </summary>
        private void tryNow(long callbackID, object stateObject)
        {
            connectNow();
        }
        /// <summary>
        /// Splits each received chunk on line feeds (byte 10). Each complete piece is decoded as
        /// ASCII and passed to sendSignalToStrategy. marker is set to the separator's own index, so
        /// later pieces are read from that separator onward, and newline characters are removed
        /// before dispatch.
        /// </summary>
        private void OnTCPServerRecieveData(byte[] data)
        {

            ApplicationLogger.WriteLine(LogType.Normal, " P1 Msg Recevied..." + data.ToString());
            ByteBuffer buf = new ByteBuffer(data);
            DateTime current = DateTime.Now;
            int bytesParsed = 0;
            long marker = 0;
            for (bytesParsed = 0; bytesParsed < data.Length; bytesParsed++)
            {
                // When the chunk does not end with a line feed, the bytes from marker to the end
                // are stored in partial and processing stops. The next chunk then completes that
                // message.
                if (bytesParsed == data.Length - 1)
                {
                    if (data[bytesParsed] != 10)
                    {
                        byte[] lastLine = buf.GetBytes((int)marker, bytesParsed + 1);
                        partial += Encoding.ASCII.GetString(lastLine);
                        return;
                    }
                }
                if (data[bytesParsed] == 10)
                {
                    if (bytesParsed < data.Length)
                    {
                        byte[] temp = buf.GetBytes((int)marker, bytesParsed);
                        marker = bytesParsed;
                        string fixMessage = Encoding.ASCII.GetString(temp);
                        // When a tail is pending, the bytes from the start of this chunk up to the
                        // line feed are decoded instead, appended to the stored tail, and partial
                        // is cleared.
                        if(partial.Equals(""))
                        {
                        }
                        else
                        {
                            byte[] messageBytes = buf.GetBytes(0, bytesParsed);
                            marker = bytesParsed;
                            fixMessage = Encoding.ASCII.GetString(messageBytes);
                            fixMessage = partial+fixMessage;
                            partial = "";
                        }
                        if (!fixMessage.Equals(""))
                        {
                            fixMessage = fixMessage.Replace("\n", string.Empty);

                            sendSignalToStrategy(fixMessage);
                        }
                        
                    }
                }
            }
        }


        /// <summary>
        /// Reads a JSON object with an "id" and a "result" array and builds one signal from the
        /// array's fields. It then executes the manual-signal command on every instance whose
        /// SecurityID equals field "48" and whose AFL_Name equals field "20001". A message that is
        /// not valid JSON, or whose signal lacks the expected tokens, is dropped by the outer
        /// catch.
        /// </summary>
        public void sendSignalToStrategy(string inputdata)
        {
            ApplicationLogger.WriteLine(LogType.Normal,"***************************************( Data Recived V1)***************************************");
            ApplicationLogger.WriteLine(LogType.Normal, inputdata); 
            string c = inputdata;
            string signal = "";
            string username;
            string brokerId;
            string price = "0";
            string quantity = "0";
            string side, orderType; string AFLName = "";
            string symbol, orderId;
            string tag; string signalTag = "";
            string instrumentField;
            try
            {


                JObject jObj = JObject.Parse(c);
                string token = jObj["id"].ToString();




                JArray idArray = JArray.Parse(jObj["result"].ToString());

                // Each field is read in its own try, so a missing field keeps the value it had
                // before, such as "0" for price and quantity. When the array has several elements,
                // the last element that contains a field supplies its value.
                foreach (JObject content in idArray)
                {

                    try
                    {
                        username = content["username"].ToString();

                    }
                    catch (Exception e) { }
                    try
                    {
                        brokerId = content["brokerID"].ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        price = content["price"].ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        quantity = content["quantity"].ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        side = content["side"].ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        orderType = content["orderType"].ToString();
                    }
                    catch (Exception e) { }
                    try
                     {
                         // Field "48" of customFieldMap is compared below with each instance's
                         // SecurityID parameter, which createInstance sets to the exchange
                         // instrument id.
                         AFLName = ((JToken)content["customFieldMap"]["48"]).ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        tag = ((JToken)content["customFieldMap"]).ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        symbol = content["symbol"].ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        orderId = content["orderid"].ToString();
                    }
                    catch (Exception e) { }

                    try
                    {
                        // Field "20023" carries the raw signal as '|'-separated "key#value"
                        // tokens. Token 0 gives the type and token 1 the side; for a trail, token
                        // 4 gives the value.
                        signal = ((JToken)content["customFieldMap"]["20023"]).ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                        // Field "20001" must equal an instance's AFL_Name parameter for that
                        // instance to receive the signal.
                        signalTag = ((JToken)content["customFieldMap"]["20001"]).ToString();
                    }
                    catch (Exception e) { }
                    try
                    {
                         instrumentField = ((JToken)content["customFieldMap"]["167"]).ToString();
                    }
                    catch (Exception e) { }

                }

                ApplicationLogger.WriteLine(LogType.Normal, "Current Signal:" + signal);
                var instanceArray = StrategyInstanceCollection.GetStrategyInstances();

                String[] tokenSignal = signal.Split('|');
                // Only the text after '#' counts, and type and side are compared without regard to
                // case. A token without '#' throws and ends processing of this message.
                String signalType = tokenSignal[0].Split('#')[1];//Entry|Exit|SLTrail
                String signalSide = tokenSignal[1].Split('#')[1];// Long|Short					
                String transformedSignal = "None";
                // Entry becomes "LE" or "SE" followed by price and quantity; for example, Long
                // with price 100 and quantity 50 gives "LE&100&50". Exit carries only the price,
                // such as "SX&100". BUY is treated like LONG and SELL like SHORT. Any other type
                // or side leaves "None".
                if (signalType.ToUpper().Equals(@"ENTRY"))
                {
                    if (signalSide.ToUpper().Equals("LONG") || signalSide.ToUpper().Equals("BUY"))
                    {
                        transformedSignal = "LE&" + price + "&" + quantity;
                        ApplicationLogger.WriteLine(LogType.Normal, "-------------Long Entry signal recevied");
                    }
                    else if (signalSide.ToUpper().Equals("SHORT") || signalSide.ToUpper().Equals(@"SELL"))
                    {
                        transformedSignal = "SE&" + price + "&" + quantity;
                        ApplicationLogger.WriteLine(LogType.Normal, "-------------Short Entry signal recevied");
                    }

                }
                else if (signalType.ToUpper().Equals("EXIT"))
                {
                    if (signalSide.ToUpper().Equals("LONG") || signalSide.ToUpper().Equals(@"BUY"))
                    {
                        transformedSignal = "LX&"+ price;
                        ApplicationLogger.WriteLine(LogType.Normal, "-------------Long Exit signal recevied");
                    }
                    else if (signalSide.ToUpper().Equals("SHORT") || signalSide.ToUpper().Equals("SELL"))
                    {
                        transformedSignal = "SX&" + price;
                        ApplicationLogger.WriteLine(LogType.Normal, "-------------Short Exit signal recevied");
                    }
                }
                else if (signalType.ToUpper().Equals("SLTRAIL"))
                {
                    if (signalSide.ToUpper().Equals("LONG") || signalSide.ToUpper().Equals("BUY"))
                    {
                        // A trail carries the value after '#' in token 4, joined with '$'. For
                        // example, "x#95" with side Long gives "LT$95".
                        transformedSignal = "LT$"+tokenSignal[4].Split('#')[1];
                        ApplicationLogger.WriteLine(LogType.Normal, "-------------Long Trail signal recevied");
                    }
                    else if (signalSide.ToUpper().Equals("SHORT") || signalSide.ToUpper().Equals("SELL"))
                    {
                        transformedSignal = "ST$"+tokenSignal[4].Split('#')[1];
                        ApplicationLogger.WriteLine(LogType.Normal, "-------------Short Trail signal recevied");
                    }
                }

                ApplicationLogger.WriteLine(LogType.Normal, "-------------signal :" + transformedSignal);
                // Every instance is checked, so one signal can drive several instances that share
                // the same security and AFL name.
                foreach (StrategyInstanceInfo instance in instanceArray)
                {
                    string securityId = ((instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID")).Value).ToString();
                    string AFLInstanceName = ((instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFL_Name")).Value).ToString();
                    if (securityId == AFLName && AFLInstanceName==signalTag)
                    {

                        // Only the first action with the manual-signal id is used. Its
                        // "ManualSignal" field is set when present, and the command is executed
                        // either way.
                        ActionCommandInfo[] actionArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).ActionCommandInfoArray;

                        if (actionArray.Length != 0)
                        {
                            foreach (ActionCommandInfo action in actionArray)
                            {
                                if (action.StaticID == _manualSignalId)
                                {
                                    
                                    ActionCommandFieldInfo inputField = action.InputFields.FirstOrDefault(iterator => iterator.Name == "ManualSignal");
                                    if (inputField != null)
                                        inputField.SetValue(transformedSignal);

                                    StrategyInstanceCollection.ExecuteActionCommand(instance.StrategyInstanceID, action);

                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }
    }
}
