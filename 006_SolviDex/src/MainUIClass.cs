/*
 * Implements the trading-platform strategy UI as a StrategyCustomizationProvider: it builds the
 * toolbar, validates the start, cut and end times, and opens the creation, CSV-load, square-off
 * and manual-signal dialogs. Initialize collects the distinct AFLName values of existing instances
 * and starts a background connection to a local TCP server. On connect it sends a LOGIN line
 * listing those names, and a one-time 20-second callback retries the connection until a connect
 * handler cancels it. Incoming bytes are split into newline-terminated JSON messages, each turned
 * into a compact signal string, written into the matching instances' SignalRecived parameter and
 * followed by an action command on those instances.
 */
using BlitzSolviDex;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;
using QX.Base.Common;
using QX.Common.Helper;
using QX.Common.Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolviDex
{
    // StrategyPluginAttribute attribute is needed to identify a strategy customization UI.
    [StrategyPluginAttribute("{E30D11FF-9559-4DF3-8D09-C0D191AD9980}")]
    public class MainUIClass : StrategyCustomizationProvider
    {

        /// <summary>
        /// Id of the pending one-time reconnect callback; 0 means none has been registered yet.
        /// Every register call first unregisters the id held here, so only one retry is queued at a
        /// time.
        /// </summary>
        private long _reconectcallbck = 0;

        #region ToolBar Buttons

        private ToolStripButton _LoadInstances= null;
        private ToolStripButton _squareOffPartButton = null;
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _strategyPara = null;
        private ToolStripButton _sendManualSignal = null;

        /// <summary>
        /// The three HH:mm:ss text boxes read by GetStrategyCreationDialog and
        /// _LoadInstances_Click; they are public so other forms can read the same values.
        /// </summary>
        public ToolStripTextBox _startTime = null;
        public ToolStripTextBox _cutTime = null;
        public ToolStripTextBox _endTime = null;

        #endregion

        private List<string> _lackListedInstruments = new List<string>();

        public ChangePara _changePeraDialog = null;
        public StrategyParameterView otcUI = null;
        private FileBrowser _instanceFormObj = null;

        private InteractiveTCPConnection _blitzclientConnection;

        /// <summary>
        /// Set from the StrategyInfo passed to GetStrategyCreationDialog, before the parameter view
        /// is opened.
        /// </summary>
        public StrategyInfo _strategyInfo;

        /// <summary>
        /// Static defaults, so one value is shared by every MainUIClass object and by any code that
        /// reads them through the type.
        /// </summary>
        public static double _maxLoss = 50000.00;
        public static double _triggExDiff = 1.00;
        public static int _discardTimime = 60;
        public static Boolean _RTMOSD = true;
        public static Boolean _PIP = false;
        public static Boolean _EORS = true;
        public static Boolean _MOAbbb = false;
        public static Boolean _IPositional = false;
        public static Boolean _QTYFMSIG = false;
        public static Boolean _PTFMSIG = false;
        public static Boolean _SLFMSIG = false;


        #region IP
        public static string _esbClient = "";
        #endregion

        #region SIP

        /// <summary>
        /// Static SIP values shared across the class; they start empty and nothing in this class
        /// assigns them.
        /// </summary>
        public static string _aflName = "";
        public static string _strategyName = "";
        public static string _filePath = "";

        /// <summary>
        /// Distinct AFL names gathered in Initialize; connectNow and OnTCPServerConnect send them
        /// to the server as a ';'-joined list.
        /// </summary>
        public List<string> _AFLNameList = new List<string>();
        /// <summary>
        /// Starts as "NA" and is not reassigned here.
        /// </summary>
        public static string _isEndTimeSq = "NA";

        #endregion

        #region Macros
        private const string UDERSCORE = "_";
        private const string CM = "CM";
        private const string FO = "FO";
        #endregion

        public static List<string> alfList = new List<string>();

        /// <summary>
        /// Called by the host once: the toolbar items must exist before StrategyToolbarItems is
        /// read, and the AFL list must be filled before the connection thread sends its login.
        /// </summary>
        public override void Initialize()
        {

            createToolStripItems();
            ApplicationLogger.WriteLine(LogType.INFO, "Already Created Instance:" + StrategyInstanceCollection.GetStrategyInstances().Length);
            // Each existing instance contributes its AFLName once, so two instances that share an
            // AFL add a single entry.
            foreach (StrategyInstanceInfo _instanceinfo in StrategyInstanceCollection.GetStrategyInstances())
            {
                // Find returns null when an instance has no AFLName parameter, and reading .Value
                // then throws out of Initialize before the connection thread is started.
                string _aflName = (_instanceinfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "AFLName"; }).Value).ToString();
                if (!_AFLNameList.Contains(_aflName))
                {
                    _AFLNameList.Add(_aflName);
                }
            }
            ApplicationLogger.WriteLine(LogType.INFO, "ESB connection Initiated...");
            // The connection is made on a separate thread so that Initialize returns without
            // waiting for the socket.
            Thread thread1 = new Thread(connectNow);
            thread1.Start();


        }

        /// <summary>
        /// Hands the host a ChangeParameter form bound to this provider, the chosen instance and
        /// the instance collection.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            return new ChangeParameter(this, strategyInstanceInfo, this.StrategyInstanceCollection);
        }

        /// <summary>
        /// Validates the toolbar times before any dialog opens; on a bad format or a bad order it
        /// shows a message and returns null, so no creation form is produced.
        /// </summary>
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            try
            {
                // These parses only check the format: ParseExact throws FormatException for text
                // such as "9:00", which the catch below turns into a message.
                DateTime startTime = DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null);
                DateTime cutTime = DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null);
                DateTime endTime = DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null);
                // Each time parses to today's date, so the gap is a plain same-day difference:
                // 09:00:00 to 15:15:00 gives 22500 seconds, which passes; equal times give 0 and
                // are rejected.
                int seconds = (int)DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (0 >= seconds)
                {
                    MessageBox.Show("CUT Time Should be greater than strat time", "ERROR");
                    return null;
                }
                // End must follow start; with the defaults, 09:00:00 to 15:30:00 is 23400 seconds.
                seconds = (int)DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (0 >= seconds)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return null;
                }
                // End must also follow cut; the defaults give 15:15:00 to 15:30:00, which is 900
                // seconds.
                seconds = (int)DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (0 >= seconds)
                {
                    MessageBox.Show("End Time Should be greater than Cut time", "ERROR");
                    return null;
                }
            }
            catch (FormatException fEx)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return null;
            }

            // The view keeps a reference back to this provider, so it can use the shared fields
            // and lists.
            otcUI = new StrategyParameterView();
            _strategyInfo = strategyInfo;
            otcUI.Init(strategyInfo, this.StrategyInstanceCollection, this);
            // ShowDialog blocks until the view closes; the same object is then disposed and
            // returned to the host.
            otcUI.ShowDialog();
            otcUI.Dispose();
            return otcUI;
        }

        #region ToolBar Buttons

        /// <summary>
        /// Builds a fresh array on every read, in a fixed left-to-right order; the entries are null
        /// until createToolStripItems has run.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolbarItems = new List<ToolStripItem>();
                toolbarItems.Add(this._sendManualSignal);
                toolbarItems.Add(this._startTime);
                toolbarItems.Add(this._cutTime);
                toolbarItems.Add(this._endTime);
                toolbarItems.Add(this._strategyPara);
                toolbarItems.Add(this._LoadInstances);
                toolbarItems.Add(this._squareOffPartButton);
                toolbarItems.Add(this._squareOffAllButton);
                return toolbarItems.ToArray();
            }
        }

        /// <summary>
        /// Each control is created only when its field is still null, so repeat calls keep the
        /// existing controls and do not attach a second Click handler.
        /// </summary>
        private void createToolStripItems()
        {
            if (_startTime == null)
            {
                this._startTime = new System.Windows.Forms.ToolStripTextBox();
                this._startTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._startTime.ImageTransparentColor = System.Drawing.Color.LimeGreen;
                this._startTime.Name = "_startTime";
                // Default times are 09:00:00 start, 15:15:00 cut and 15:30:00 end; they pass every
                // ordering check in the dialogs.
                this._startTime.Text = "09:00:00";
                this._startTime.ToolTipText = "StartTime";
            }

            if(_cutTime == null)
            {
                this._cutTime = new System.Windows.Forms.ToolStripTextBox();
                this._cutTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._cutTime.ImageTransparentColor = System.Drawing.Color.LimeGreen;
                this._cutTime.Name = "_CutTime";
                this._cutTime.Text = "15:15:00";
                this._cutTime.ToolTipText = "CutOffTime";
            }

            if(_endTime == null)
            {
                this._endTime = new System.Windows.Forms.ToolStripTextBox();
                this._endTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this._endTime.ImageTransparentColor = System.Drawing.Color.LimeGreen;
                this._endTime.Name = "_endTime";
                this._endTime.Text = "15:30:00";
                this._endTime.ToolTipText = "EndTime";
            }

            if (_LoadInstances == null)
            {
                this._LoadInstances = new ToolStripButton();
                this._LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._LoadInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._LoadInstances.Name = "toolStripLoadInstances";
                this._LoadInstances.Text = "LoadFromCSV";
                this._LoadInstances.BackColor = System.Drawing.Color.LightSkyBlue;
                this._LoadInstances.Click += new EventHandler(_LoadInstances_Click);
            }

            if (_squareOffPartButton == null)
            {
                this._squareOffPartButton = new ToolStripButton();
                this._squareOffPartButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._squareOffPartButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._squareOffPartButton.Name = "toolStripAddInstances";
                this._squareOffPartButton.Text = "SquareOff(Part)";
                this._squareOffPartButton.BackColor = System.Drawing.Color.LightSteelBlue;
                this._squareOffPartButton.Click += new EventHandler(_SqaureOffPart_Click);
            }

            if (_sendManualSignal == null)
            {
                this._sendManualSignal = new ToolStripButton();
                this._sendManualSignal.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._sendManualSignal.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._sendManualSignal.Name = "ManualSignal";
                this._sendManualSignal.Text = "ManualSignal";
                this._sendManualSignal.BackColor = System.Drawing.Color.LimeGreen;
                this._sendManualSignal.Click += new EventHandler(_ManualSignal_Click);
            }

            if (_squareOffAllButton == null)
            {
                this._squareOffAllButton = new ToolStripButton();
                this._squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                this._squareOffAllButton.Text = "SquareOff(All)";
                this._squareOffAllButton.BackColor = System.Drawing.Color.LightSlateGray;
                this._squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
            }

            if (_strategyPara == null)
            {
                this._strategyPara = new ToolStripButton();
                this._strategyPara.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this._strategyPara.ImageTransparentColor = System.Drawing.Color.Magenta;
                this._strategyPara.Name = "toolStripButtonChangePera";
                this._strategyPara.Text = "Parameters";
                this._strategyPara.Click += new EventHandler(_changePeraButton_Click);
            }
        }


        #endregion

        /// <summary>
        /// Opens the part square-off form with the distinct symbols and AFL names taken from the
        /// instance names.
        /// </summary>
        private void _SqaureOffPart_Click(Object sender, EventArgs e)
        {
            StrategyInstanceInfo[] _instances = StrategyInstanceCollection.GetStrategyInstances();
            // Sorting by instance id makes the list order, and therefore the order of first
            // appearance, follow instance ids.
            Array.Sort(_instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });
            List<string> symbolList = new List<string>();
            List<string> aflList = new List<string>();
            foreach (StrategyInstanceInfo _instanceinfo in _instances)
            {
                // Instance names are split on '$': part 1 is the symbol and part 3 the AFL name,
                // so "X$SYM$Y$AFL1" adds SYM and AFL1. Any name with fewer than four parts throws
                // here, and nothing in the handler catches it.
                if (!symbolList.Contains(_instanceinfo.InstanceName.Split(new char[] { '$' })[1]))
                    symbolList.Add(_instanceinfo.InstanceName.Split(new char[] { '$' })[1]);

                if (!aflList.Contains(_instanceinfo.InstanceName.Split(new char[] { '$' })[3]))
                    aflList.Add(_instanceinfo.InstanceName.Split(new char[] { '$' })[3]);
            }

            // The form is shown modelessly and later calls partSquareOffAcrossInstances on this
            // provider.
            SquareOffStrategyLevel sqr = new SquareOffStrategyLevel(this,symbolList,aflList);
            sqr.Show();
        }

        /// <summary>
        /// Builds the same symbol and AFL lists as the part square-off button, in the same way, and
        /// passes them to the manual-signal form.
        /// </summary>
        private void _ManualSignal_Click(Object sender, EventArgs e)
        {
            StrategyInstanceInfo[] _instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(_instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });
            List<string> symbolList = new List<string>();
            List<string> aflList = new List<string>();
            foreach (StrategyInstanceInfo _instanceinfo in _instances)
            {
                if (!symbolList.Contains(_instanceinfo.InstanceName.Split(new char[] { '$' })[1]))
                    symbolList.Add(_instanceinfo.InstanceName.Split(new char[] { '$' })[1]);

                if (!aflList.Contains(_instanceinfo.InstanceName.Split(new char[] { '$' })[3]))
                    aflList.Add(_instanceinfo.InstanceName.Split(new char[] { '$' })[3]);
            }

            // The form is modeless; it later calls sendManualSignalAcrossInstances with the user's
            // choices.
            ManualSignalStrategyLevel sig = new ManualSignalStrategyLevel(this, symbolList, aflList);
            sig.Show();
        }

        //---------------------------Esb connection--------------------
        public void connectNow()
        {
            // A new connection is built only when none exists or the old one has dropped;
            // otherwise the login is simply sent again.
            if (_blitzclientConnection == null || !_blitzclientConnection.Connected)
            {
                ApplicationLogger.WriteLine(LogType.INFO, "_connectToServer_ Attempt");
                string port = "1234";
                string ip = "127.0.0.1";
                // A client-to-server connection to a fixed local endpoint, with 512 passed as the
                // last argument.
                _blitzclientConnection = new InteractiveTCPConnection("ClientSocket", ConnectionDirection.ClientToServer, new IPEndPoint(IPAddress.Parse(ip), Int32.Parse(port)), IPAddress.Any, 512);
                _blitzclientConnection.InteractiveTCPConnectEvent += OnTCPServerConnect;
                _blitzclientConnection.InteractiveTCPRecieveDataEvent += OnTCPServerRecieveData;
                // The closed event goes to OnTCPServerError and the error event to
                // OnTCPServerConnectionClosed; both handlers queue the same 20-second retry, so
                // either event leads to another connectNow.
                _blitzclientConnection.InteractiveTCPConnectionClosedEvent += OnTCPServerError;
                _blitzclientConnection.InteractiveTCPErrorEvent += OnTCPServerConnectionClosed;
                _blitzclientConnection.Start();
                // Any earlier retry is cancelled before a new one is queued, so a pending callback
                // cannot fire a second connect.
                if (_reconectcallbck != 0)
                {
                    OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
                }
                // This 20-second retry acts as a timeout: OnTCPServerConnect unregisters it on
                // success, and if no connect comes it fires tryNow and connectNow tries again.
                _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Second, 20);
            }
            else
            {
                ApplicationLogger.WriteLine(LogType.INFO, "already _connectedToServer");
                
                // With AFL names present, the login is sent again over the live connection.
                if (_AFLNameList.Count != 0)
                {
                    OnTCPServerConnect();
                }
                else
                {
                    // An empty AFL list would produce a login with nothing after the last '|', so
                    // the check is repeated in 5 seconds instead.
                    ApplicationLogger.WriteLine(LogType.INFO, "But No AFL List available check after 5 sec");
                    _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Second, 5);
                }

            }
        }

        /// <summary>
        /// Sends the login line and then cancels the pending retry. It runs both as the connect
        /// event handler and directly from connectNow when the link is already up.
        /// </summary>
        private void OnTCPServerConnect()
        {
            string _afllistStr = "";

            // Joins the names with ';' and then drops the final one, so the list A, B becomes
            // "A;B" and an empty list stays "".
            foreach (string item in _AFLNameList)
            {
                _afllistStr = _afllistStr + item +";";
            }
            // The trailing ';' is removed when at least one name is listed.
            if (_afllistStr.Length > 0)
                _afllistStr = _afllistStr.Substring(0, (_afllistStr.Length - 1));

            ApplicationLogger.WriteLine(LogType.INFO, "Connected Client...");

            // The login line is ASCII text with four '|'-separated fields: LOGIN, a fixed address,
            // the strategy name and the AFL list.
            byte[] _tcpData = System.Text.Encoding.ASCII.GetBytes("LOGIN|127.0.0.1|"+this.StrategyInfo.Name+"|"+_afllistStr);
            ApplicationLogger.WriteLine(LogType.INFO, "Login Msg: LOGIN|127.0.0.1|" + this.StrategyInfo.Name + "|" + _afllistStr);
            _blitzclientConnection.SendData(_tcpData);

            // Cancels the retry queued by connectNow or a close or error handler, so a live
            // connection is not reopened.
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
                ApplicationLogger.WriteLine(LogType.INFO, "Holding reconncet loop");
            }
        }

        /// <summary>
        /// Queues a new connection attempt 20 seconds later, replacing any retry already pending.
        /// </summary>
        private void OnTCPServerConnectionClosed(string closeConnectionDetail)
        {
            ApplicationLogger.WriteLine(LogType.INFO, "CONNECTION CLOSED...!!! Please Check Ammy_Fuse");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Second, 20);
        }

        /// <summary>
        /// Same rescheduling as OnTCPServerConnectionClosed, with a different log text.
        /// </summary>
        private void OnTCPServerError(string errorDescription)
        {
            ApplicationLogger.WriteLine(LogType.INFO, "SERVER CLOSED...!!! Please Check Server");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Second, 20);
        }

        /// <summary>
        /// One-time callback target; the id and state arguments are ignored and connectNow decides
        /// whether to rebuild or re-login.
        /// </summary>
        private void tryNow(long callbackID, object stateObject)
        {
            connectNow();
        }

        /// <summary>
        /// Holds the text after the last newline of the previous chunk until the next chunk
        /// completes it.
        /// </summary>
        private string partial = "";

        /// <summary>
        /// Splits a received chunk into newline-terminated messages and passes each one, with the
        /// newline removed, to sendSignalToStrategy. A chunk that does not end in byte 10 stops at
        /// its final byte: the bytes after the last newline are stored in the partial field and the
        /// method returns. That tail is prefixed to the first message of the next call.
        /// </summary>
        private void OnTCPServerRecieveData(byte[] data)
        {

            // Calling ToString on a byte array gives its type name, so this line logs the arrival
            // and not the content.
            ApplicationLogger.WriteLine(LogType.INFO, "Msg Recevied..."+data.ToString());
            ByteBuffer buffer1 = new ByteBuffer(data);

            DateTime ltime1 = DateTime.Now;

            int i;
            long prevpos = 0;
            // The carried tail is taken and the field cleared, so a tail is used by at most one
            // later message.
            string leftoverdata = partial;
            partial = "";
            for (i = 0; i < data.Length; i++)
            {
                // A chunk that ends without a newline keeps everything from the last newline
                // position to the end as the new tail and stops, so no incomplete message reaches
                // sendSignalToStrategy.
                if (i == data.Length - 1)
                {
                    if (data[i] != 10)
                    {
                        byte[] retdata = buffer1.GetBytes((int)prevpos, (i + 1));
                        partial = leftoverdata + System.Text.Encoding.ASCII.GetString(retdata);
                        return;
                    }
                }
                // Each byte 10 ends one message; prevpos moves to this newline, so the next slice
                // starts on it and the Replace below strips it.
                if (data[i] == 10)
                {
                    if (i < data.Length)
                    {
                        // The slice runs from the previous newline position to this one and is
                        // read as ASCII.
                        byte[] retdata = buffer1.GetBytes((int)prevpos, (int)(i));
                        prevpos = i;
                        string inputdata = System.Text.Encoding.ASCII.GetString(retdata);
                        if (!leftoverdata.Equals(""))
                        {
                            // When leftoverdata is set, the message is rebuilt from offset 0 of
                            // this buffer. leftoverdata holds the tail carried over from the
                            // previous chunk.
                            byte[] targetStringBytes = buffer1.GetBytes((int)0, (int)(i));
                            prevpos = i;
                            inputdata = System.Text.Encoding.ASCII.GetString(targetStringBytes);
                            inputdata = leftoverdata + inputdata;
                            leftoverdata = "";
                        }
                        // Slices that are empty after decoding are dropped; the one that remains
                        // has every newline removed before it is passed on.
                        if (!inputdata.Equals(""))
                        {
                            inputdata = inputdata.Replace("\n", string.Empty);
                            sendSignalToStrategy(inputdata);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parsed message fields, kept as instance fields; sendSignalToStrategy clears most of them
        /// at the start of each message, but symbol and signal are not in that reset.
        /// </summary>
        private string username = "";
        private string brokerID = "";
        private string price = "";
        private string quantity = "";
        private string sideAFL = "";
        private string symbol = " ";
        private string orderType = "";
        private string orderid = "";
        private string customFieldMap = "";
        private string secID = "";
        private string signal = " ";
        private string aflName = "";
        private string segment = "";

        /// <summary>
        /// Parses one JSON message of the form {"id":..., "result":[...]}, builds an instance
        /// signal from it, and hands that signal to every instance whose SecurityID and AFLName
        /// parameters match. Each field read is wrapped in its own try. The fields are reset at the
        /// start of each message, so a missing key leaves a field empty unless an earlier result
        /// item of the same message set it. If "result" holds several objects, only the
        /// values from the last one survive the loop.
        /// </summary>
        public void sendSignalToStrategy(string inputdata)
        {
            ApplicationLogger.WriteLine(LogType.INFO, "***************************************( Data Recived V1)***************************************");
            ApplicationLogger.WriteLine(LogType.INFO, inputdata);
            // Every exception thrown inside the try, whether from parsing, a missing key or a
            // missing parameter, is caught by the single outer catch, which logs it and drops the
            // rest of this message.
            string _recvData = inputdata;
            // Starts at "NA" for each message. If key 20023 is missing, the later Split on '|'
            // yields a single element, so sigValues[1] throws. The outer catch then drops the
            // message and logs the reason.
            string customFieldMapval = "NA";
            try
            {
                // The root must be a JSON object; its "id" is read, and a missing "id" throws into
                // the outer catch.
                var jsonObj_OrderInfo = JObject.Parse(_recvData);
                var msgID = (jsonObj_OrderInfo["id"]).ToString();
                username = brokerID = price = quantity = sideAFL = orderType = orderid = customFieldMap = secID = aflName = segment = "";
                // "result" is re-parsed as an array, and each element must be an object. Each
                // field is read in its own try, so a missing key only leaves that field as it was.
                foreach (JObject obj in JArray.Parse(jsonObj_OrderInfo["result"].ToString()))
                {
                    try
                    {
                        username = (obj["username"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        brokerID = (obj["brokerID"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        price = (obj["price"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        quantity = (obj["quantity"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        sideAFL = (obj["side"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        orderType = (obj["orderType"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // The security id comes from key "48" inside customFieldMap and is later
                        // compared with each instance's SecurityID parameter.
                        secID = (obj["customFieldMap"]["48"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        customFieldMap = (obj["customFieldMap"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        symbol = (obj["symbol"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        orderid = (obj["orderid"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        // Key "20023" carries the signal text; when it is absent the value stays
                        // "NA" from above.
                        customFieldMapval = (obj["customFieldMap"]["20023"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        // Key "20001" is the AFL name compared with each instance's AFLName
                        // parameter.
                        aflName = (obj["customFieldMap"]["20001"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        // Key "167" is the segment; only the exact value "NC" skips the rewrite
                        // below.
                        segment = (obj["customFieldMap"]["167"]).ToString();
                    }
                    catch (Exception Ex)
                    {
                    }
                }
                //get string before underscore from signal
                if (segment.Equals("NC"))
                {
                    // For segment "NC" the signal text is used exactly as received.
                    customFieldMapval = customFieldMapval;
                }
                else
                {
                    // Otherwise the part before the first '_' is found; when there is no '_', the
                    // whole text counts as that part.
                    string[] words = customFieldMapval.Split(new char[] { '_' });
                    var firstWord = words[0];
                    // Replace removes every "first_" occurrence, not only the leading one; "AB_CD"
                    // gives "CD".
                    var newCustomValue = customFieldMapval.Replace((firstWord + "_"), "");
                    // Example: "AB_CD" becomes "AB_CD" + "_AB_" + "CD", which is "AB_CD_AB_CD".
                    customFieldMapval = customFieldMapval + "_" + firstWord + "_" + newCustomValue;
                    newCustomValue = null;
                }
                    // Combines signal text, order id and AFL name with '~'; for example "S~O1~A1".
                    signal = customFieldMapval + "~" + orderid + "~" + aflName;
              
                ApplicationLogger.WriteLine(LogType.INFO, "Current Signal:" + customFieldMapval);
                StrategyInstanceInfo[] _instances = StrategyInstanceCollection.GetStrategyInstances();
                Array.Sort(_instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });
                // The signal text is a '|'-separated list of "key#value" pairs: part 0 gives the
                // entry type and part 1 the side, so "x#ENTRY|y#BUY" yields ENTRY and BUY. Text
                // with no '|' or no '#' throws here.
                string[] sigValues = customFieldMapval.Split(new char[] { '|' });
                string entryType = sigValues[0].Split(new char[] { '#' })[1];
                string orderSide = sigValues[1].Split(new char[] { '#' })[1];
                int qty = 1;
                double profitprice=0;
                double stopLoss = 0;
                // Pairs named profitprice or stoploss are parsed with the current culture;
                // "profitprice#105.5" gives 105.5, and when a pair is missing its value stays 0.
                foreach (String sig in sigValues)
                {
                    if (sig.Split(new char[] { '#' })[0] == "profitprice")
                    {
                        profitprice = Convert.ToDouble(sig.Split(new char[] { '#' })[1]);
                    }else
                    if (sig.Split(new char[] { '#' })[0] == "stoploss")
                    {
                        stopLoss = Convert.ToDouble(sig.Split(new char[] { '#' })[1]);
                    }

                }

                // Stays "None" when no branch below matches, for example an entry with orderType
                // "5" or a side other than LONG, BUY, SHORT or SELL, and "None" is still written
                // to the matching instances.
                string recSig = "None";

                //------Signal entry straregy
                if (entryType.ToUpper().Equals("ENTRY"))
                {
                    // Entry signals are built as "Side&price&profit&stop&quantity"; with price
                    // "100", profit 110, stop 95 and quantity "2", a buy gives "Buy&100&110&95&2".
                    string _orderEntryType = orderType;
                    ApplicationLogger.WriteLine(LogType.INFO, "OrderType:" + _orderEntryType);
                    // Order types "3" and "4" always give a plain Buy or Sell.
                    if (_orderEntryType.Equals("3") || _orderEntryType.Equals("4"))
                    {
                        if (orderSide.ToUpper().Equals("LONG") || orderSide.ToUpper().Equals("BUY"))
                        {
                            recSig = "Buy&" + price + "&" + profitprice + "&" + stopLoss + "&" + quantity;
                            ApplicationLogger.WriteLine(LogType.INFO, "-------------Long Entry signal recevied");
                        }
                        else if (orderSide.ToUpper().Equals("SHORT") || orderSide.ToUpper().Equals("SELL"))
                        {
                            recSig = "Sell&" + price + "&" + profitprice + "&" + stopLoss + "&" + quantity;
                            ApplicationLogger.WriteLine(LogType.INFO, "-------------Short Entry signal recevied");
                        }
                    }else if (_orderEntryType.Equals("1") || _orderEntryType.Equals("2") )
                    {
                        if (orderSide.ToUpper().Equals("LONG") || orderSide.ToUpper().Equals("BUY"))
                        {
                            // For types "1" and "2" the prefix depends on OnE: once its init is
                            // complete, the elapsed flag is set and the signal is "MBuy"; before
                            // that it is a plain "Buy".
                            if (OnE.Instance._onEInitComplete)
                            {
                                OnE.Instance._isValidElapsedLimit = true;
                                recSig = "MBuy&" + price + "&" + profitprice + "&" + stopLoss + "&" + quantity;
                                ApplicationLogger.WriteLine(LogType.INFO, "-------------Long Entry signal recevied :Assign signal");
                            }
                            else
                            {
                                recSig = "Buy&" + price + "&" + profitprice + "&" + stopLoss + "&" + quantity;
                                ApplicationLogger.WriteLine(LogType.INFO, "-------------Long Entry signal recevied :Buffer signal");
                            }
                        }
                        else if (orderSide.ToUpper().Equals("SHORT") || orderSide.ToUpper().Equals("SELL"))
                        {
                            // The same rule as the long side: an "MSell" signal once OnE's init is
                            // complete, a plain "Sell" before.
                            if (OnE.Instance._onEInitComplete)
                            {
                                OnE.Instance._isValidElapsedLimit = true;
                                recSig = "MSell&" + price + "&" + profitprice + "&" + stopLoss + "&" + quantity;
                                ApplicationLogger.WriteLine(LogType.INFO, "-------------Short Entry signal recevied :Assign signal");
                            }
                            else
                            {
                                recSig = "Sell&" + price + "&" + profitprice + "&" + stopLoss + "&" + quantity;
                                ApplicationLogger.WriteLine(LogType.INFO, "-------------Short Entry signal recevied :Buffer signal");
                            }
                        }
                    }

                }
                else if (entryType.ToUpper().Equals("EXIT"))
                {
                    // Exit signals carry only the direction: "LX" for a long exit, "SX" for a
                    // short exit.
                    if (orderSide.ToUpper().Equals("LONG") || orderSide.ToUpper().Equals("BUY"))
                    {
                        recSig = "LX";
                        ApplicationLogger.WriteLine(LogType.INFO, "-------------Long Exit signal recevied");
                    }
                    else if (orderSide.ToUpper().Equals("SHORT") || orderSide.ToUpper().Equals("SELL"))
                    {
                        recSig = "SX";
                        ApplicationLogger.WriteLine(LogType.INFO, "-------------Short Exit signal recevied");
                    }
                }
                else if (entryType.ToUpper().Equals("SLTRAIL"))
                {
                    if (orderSide.ToUpper().Equals("LONG") || orderSide.ToUpper().Equals("BUY"))
                    {
                        // Trail signals take the value of the fifth '|' part; with "...|t#12.5" at
                        // index 4 the signal is "LT$12.5". Fewer than five parts throws into the
                        // outer catch.
                        recSig = "LT$" + sigValues[4].Split(new char[] { '#' })[1];
                        ApplicationLogger.WriteLine(LogType.INFO, "-------------Long Trail signal recevied");
                    }
                    else if (orderSide.ToUpper().Equals("SHORT") || orderSide.ToUpper().Equals("SELL"))
                    {
                        recSig = "ST$" + sigValues[4].Split(new char[] { '#' })[1];
                        ApplicationLogger.WriteLine(LogType.INFO, "-------------Short Trail signal recevied");
                    }
                }

                // Instances are visited in id order, and every instance whose SecurityID and
                // AFLName both equal the message's values receives the signal, so one message can
                // reach several instances.
                foreach (StrategyInstanceInfo _instanceinfo in _instances)
                {
                    // A missing SecurityID or AFLName parameter makes Find return null, which
                    // throws and stops the loop for all remaining instances.
                    string _secID = (_instanceinfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "SecurityID"; }).Value).ToString();
                    string _aflName = (_instanceinfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "AFLName"; }).Value).ToString();
                    ApplicationLogger.WriteLine(LogType.INFO, " Running SecID:" + _secID + "AFLName" + _aflName);
                    if ((_instanceinfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "SecurityID"; }).Value).ToString() == secID &&
                        (_instanceinfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "AFLName"; }).Value).ToString() == aflName)
                    {
                        (_instanceinfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "SignalRecived"; })).Value = recSig;
                        
                        // The signal is written into the SignalRecived parameter and saved through
                        // the collection before any command runs, so the command sees the new
                        // value.
                        string _errorString = "";
                        // When the parameter change fails, the error is logged and the action
                        // command is not executed for this instance.
                        if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(_instanceinfo.StrategyInstanceID, _instanceinfo.StrategyParameters, out _errorString))
                        {
                            ApplicationLogger.WriteLine(LogType.INFO, " signal recevied SET: "+ recSig);
                        }
                        else
                        {
                            ApplicationLogger.WriteLine(LogType.ERROR, " signal SET failed for " + _instanceinfo.InstanceName + ": " + _errorString);
                            continue;
                        }
                        // Only the first action command with this StaticID is executed; an
                        // instance without it just keeps the stored signal.
                        ActionCommandInfo[] actionCommands = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_instanceinfo.StrategyInstanceID).ActionCommandInfoArray;
                        if (actionCommands.Length != 0)
                        {
                            foreach (ActionCommandInfo actionCommand in actionCommands)
                            {
                                if (actionCommand.StaticID == new System.Guid("741D24E0-B0B1-4E71-881A-8190899A599A"))
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(_instanceinfo.StrategyInstanceID,actionCommand);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.INFO, "SecID" + secID + "AFLName:" + aflName + " Not running for strategy");
                    }

                }
            }
            catch (Exception ex)
            {
                // Logs only the exception message; the message that caused it is not retried.
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Exception Occured in sendSignalToStrategy. Reason : {0}", ex.Message));
            }
        }


        /// <summary>
        /// Applies the same time checks as GetStrategyCreationDialog, then opens the CSV loader
        /// modally; any failed check returns before the loader is created.
        /// </summary>
        private void _LoadInstances_Click(Object sender, EventArgs e)
        {
            try
            {
                DateTime startTime = DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null);
                DateTime cutTime = DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null);
                DateTime endTime = DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null);
                int seconds = (int)DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (0 >= seconds)
                {
                    MessageBox.Show("Cut Time Should be greater than strat time", "ERROR");
                    return;
                }
                seconds = (int)DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (0 >= seconds)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }
                seconds = (int)DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null).Subtract(DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null)).TotalSeconds;
                if (0 >= seconds)
                {
                    MessageBox.Show("End Time Should be greater than Cut time", "ERROR");
                    return;
                }
            }
            catch (FormatException fEx)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;
            }
            // A new FileBrowser is created on each click and given this provider, the strategy and
            // the instance collection.
            ApplicationLogger.WriteLine(LogType.INFO, "_LoadInstances_ Clicked");
            _instanceFormObj = new FileBrowser();
            _instanceFormObj.Init(this.StrategyInfo, this.StrategyInstanceCollection,this);
            _instanceFormObj.ShowDialog();

        }

        /// <summary>
        /// Asks for confirmation, then runs the square-off command on every instance that offers
        /// it.
        /// </summary>
        private void _squareOffAllButton_Click(Object sender, EventArgs e)
        {
            try
            {

                ApplicationLogger.WriteLine(LogType.INFO, "SquareOff Clicked");
                DialogResult result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.INFO, "GO Ahead");
                    StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
                    Array.Sort(instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });
                    // Instances are handled in id order, and each one runs at most one matching
                    // command.
                    foreach (StrategyInstanceInfo instanceInfo in instances)
                    {
                        ActionCommandInfo[] acis = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                        if (acis.Length != 0)
                        {
                            foreach (ActionCommandInfo aci in acis)
                            {
                                // The same StaticID that partSquareOffAcrossInstances looks for.
                                if (aci.StaticID == new System.Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD"))
                                {
                                    ApplicationLogger.WriteLine(LogType.INFO, "sqrOff Now Instance: " + instanceInfo.InstanceName);
                                    StrategyInstanceCollection.ExecuteActionCommand(instanceInfo.StrategyInstanceID, aci);
                                    // Pauses half a second after each instance's command before
                                    // moving to the next one.
                                    Thread.Sleep(500);
                                    break;
                                }
                            }
                        }
                    }                    
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.INFO, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
            
        }

       
        /// <summary>
        /// Reuses one ChangePara dialog across clicks and shows it modally; after it closes, every
        /// instance's current parameters are submitted again through the collection.
        /// </summary>
        private void _changePeraButton_Click(Object sender, EventArgs e)
        {
            if (_changePeraDialog == null)
            {
                _changePeraDialog = new ChangePara();
            }
            _changePeraDialog.ShowDialog();
            // The success result of each change is not checked, and _errorString is not read.
            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });
            string _errorString;
            foreach (StrategyInstanceInfo _instanceinfo in instances)
            {
                if (this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(_instanceinfo.StrategyInstanceID, _instanceinfo.StrategyParameters, out _errorString))
                {
                }
            }
        }

        /// <summary>
        /// Called from the part square-off form: runs the square-off command on each instance whose
        /// name holds both the symbol and the AFL name as '$'-delimited parts.
        /// </summary>
        internal void partSquareOffAcrossInstances(string symbolName, string aflName)
        {
            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });

            foreach (StrategyInstanceInfo instanceInfo in instances)
            {
                // Requires '$' on both sides of each value, so "$SYM$" does not match "$SYM2$" and
                // a value at the very end of a name does not match.
                if (instanceInfo.InstanceName.Contains("$" + symbolName + "$") && instanceInfo.InstanceName.Contains("$" + aflName + "$"))
                {
                    ActionCommandInfo[] acis = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                    if (acis.Length != 0)
                    {
                        foreach (ActionCommandInfo aci in acis)
                        {
                            // At most one command runs per instance; instances without it are
                            // passed over.
                            if (aci.StaticID == new System.Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD"))
                            {
                                StrategyInstanceCollection.ExecuteActionCommand(instanceInfo.StrategyInstanceID, aci);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called from the manual-signal form: writes a signal into each matching instance and runs
        /// the same signal command that sendSignalToStrategy uses.
        /// </summary>
        internal void sendManualSignalAcrossInstances(string symbolName, string aflName, string oSide, decimal price, decimal profit, decimal stoploss, decimal lot)
        {
            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, delegate (StrategyInstanceInfo i1, StrategyInstanceInfo i2) { return i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID); });
            string _errorString;
            foreach (StrategyInstanceInfo instanceInfo in instances)
            {
                // Matching follows partSquareOffAcrossInstances: both values must appear enclosed
                // by '$'.
                if (instanceInfo.InstanceName.Contains("$" + symbolName + "$") && instanceInfo.InstanceName.Contains("$" + aflName + "$"))
                {
                    (instanceInfo.StrategyParameters.ToList<StrategyParameterInfo>().Find(delegate (StrategyParameterInfo iterator) { return iterator.Name == "SignalRecived"; })).Value = oSide + "&" + price + "&" + profit + "&" + stoploss + "&" + lot;
                    // The text stored has the shape "oSide&price&profit&stoploss&lot", for example
                    // "Buy&100&110&95&1". Unlike sendSignalToStrategy, the command below runs
                    // whatever the parameter change returns.
                    if (this.StrategyInstanceCollection.ChangeStrategyInstanceParameter(instanceInfo.StrategyInstanceID, instanceInfo.StrategyParameters, out _errorString))
                    {
                    }
                    ActionCommandInfo[] acis = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                    if (acis.Length != 0)
                    {
                        foreach (ActionCommandInfo aci in acis)
                        {
                            // This is the same StaticID that sendSignalToStrategy executes after
                            // storing a signal.
                            if (aci.StaticID == new System.Guid("741D24E0-B0B1-4E71-881A-8190899A599A"))
                            {
                                StrategyInstanceCollection.ExecuteActionCommand(instanceInfo.StrategyInstanceID, aci);
                                break;
                            }
                        }
                    }
                }
            }
        }

    }
}
