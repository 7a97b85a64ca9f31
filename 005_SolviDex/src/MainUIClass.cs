/*
 * Hosts a strategy plugin's toolbar and dialogs, and relays trade signals that arrive over a local
 * TCP socket into the running strategy instances. Initialize builds the toolbar and collects the
 * distinct AFLName parameter values of existing instances. It then connects on a background
 * thread, and once connected it sends a LOGIN line carrying the strategy name and those names.
 * Incoming bytes are cut into newline-terminated JSON messages; sendSignalToStrategy writes a
 * compact signal string into each matching instance and runs an action command on it. Reconnection
 * relies on a 20-second one-time callback whose id is kept so the previous one is unregistered
 * before a new one is armed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Runtime;
using System.Windows.Forms;

using QX.Base.Common;
using QX.Base.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Client.Core;
using QX.Common.Lib;
using QX.Common.Helper;
using BlitzSolviDex;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace SolviDex
{
    /// <summary>
    /// The GUID in this attribute is the identity the StrategyPlugin attribute gives this provider,
    /// so it should stay fixed.
    /// </summary>
    [StrategyPlugin("{B304F49D-A9AE-42C6-9281-B4B0EAAF20BF}")]

    public class MainUIClass : StrategyCustomizationProvider
    {
        /// <summary>
        /// These toolbar buttons stay null until createToolStripItems runs from Initialize.
        /// </summary>
        private ToolStripButton _LoadInstances = null;
        private ToolStripButton _AddInstances = null;
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _strategyPara = null;
        /// <summary>
        /// The time boxes are public and start as 09:15:00, 14:45:00 and 15:08:00. This class only
        /// creates and shows them and never reads their text back.
        /// </summary>
        public ToolStripTextBox _startTime = null;
        public ToolStripTextBox _cutTime = null;
        public ToolStripTextBox _endTime = null;

        /// <summary>
        /// Holds distinct AFL names gathered from the instances present at Initialize. They are
        /// joined with ';' into the LOGIN message, and connectNow resends that login on an existing
        /// connection only while the list is non-empty.
        /// </summary>
        public List<string> _AFLNameList = new List<string>();

        /// <summary>
        /// Built on first use by the Parameters button and reused for every later click.
        /// </summary>
        public ChangePara _changePeraDialog = null;

        /// <summary>
        /// Replaced with a new view each time the creation dialog or AddSymbol opens.
        /// </summary>
        public StrategyParameterView otcUI = null;
        
        private FileBrowser _instanceFormObj = null;
        /// <summary>
        /// Process-wide static settings that this class only initializes. For example, the loss
        /// limit starts at 45000.00, and _MaxOpen, _MaxBuyOpen and _MaxSellOpen each start at 6.
        /// </summary>
        public static double _maxLoss = 45000.00;
        public static double _triggExDiff = 0.00;
        public static int _discardTimime = 2640;
        public static bool _RTMOSD = false;
        public static bool _PIP = false;
        public static bool _EORS = false;
        public static bool _MOAbbb = false;
        public static bool _IPositional = false;
        public static bool _QTYFMSIG = true;
        public static bool _PTFMSIG = true;
        public static bool _SLFMSIG = true;
        public static string _esbHost = "127.0.0.1";
        public static string _esbPort = "1234";
        public static int _MaxOpen = 6;
        public static int _MaxBuyOpen = 6;
        public static int _MaxSellOpen = 6;
        public static string _esbClient = "";
        public static string _aflName = "";
        public static string _strategyName = "";
        public static string _filePath = "";
        /// <summary>
        /// Starts as the text "NA"; nothing in this class changes it.
        /// </summary>
        public static string _isEndTimeSq = "NA";

        private long connect = 0;
        /// <summary>
        /// Id of the pending reconnect callback, where 0 means none has been registered yet. Each
        /// new registration unregisters the stored id first.
        /// </summary>
        private long _reconectcallbck = 0;
        /// <summary>
        /// Text of a line whose newline has not arrived yet. It carries over from one receive chunk
        /// to the next.
        /// </summary>
        private string partial = "";
        private const string UDERSCORE = "_";
        /// <summary>
        /// The parsed signal fields live on the instance rather than per call. Only price,
        /// quantity, security id and AFL name are cleared per message, so username, broker, side,
        /// order type, symbol, order id, custom map and segment keep earlier values when a message
        /// omits them.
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
        private const string CM = "CM";
        private const string FO = "FO";

        /// <summary>
        /// Set by the creation dialog and by AddSymbol before the parameter view is initialized.
        /// </summary>
        public StrategyInfo _strategyInfo;

        /// <summary>
        /// The order matters here. The toolbar must exist before the host asks for
        /// StrategyToolbarItems, and the AFL name list must be filled before the connect thread
        /// starts, because the login message is built from it.
        /// </summary>
        public override void Initialize()
        {           
            createToolStripItems();
            ApplicationLogger.WriteLine(LogType.Information, "Already Created Instance:" + base.StrategyInstanceCollection.GetStrategyInstances().Length);
            foreach (StrategyInstanceInfo strategyInstanceInfo in base.StrategyInstanceCollection.GetStrategyInstances())
            {
                // Find returns null when an instance has no AFLName parameter. Reading .Value then
                // throws, which ends Initialize before the connect thread is started.
                var sPara = strategyInstanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLName").Value;
                string instanceAflName = sPara.ToString();
                // Duplicates are skipped so each name appears once in the login message.
                if (!_AFLNameList.Contains(instanceAflName))
                {
                    _AFLNameList.Add(instanceAflName);
                }
            }
            // Connecting on a separate thread lets Initialize return without waiting on the
            // socket.
            Thread connectThread = new Thread(connectNow);
            connectThread.Start();
        }

        /// <summary>
        /// Gives the host a ChangeParameter form that holds this provider and the instance
        /// collection, so it can reach the shared settings.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            return new BlitzSolviDex.ChangeParameter(this, strategyInstanceInfo, base.StrategyInstanceCollection);
        }

        /// <summary>
        /// The view is shown modally, so all creation work happens inside ShowDialog. The form
        /// handed back to the host has already been disposed by the time it is returned.
        /// </summary>
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            otcUI = new StrategyParameterView();
            _strategyInfo = strategyInfo;
            otcUI.Init(strategyInfo, base.StrategyInstanceCollection, this);
            otcUI.ShowDialog();
            otcUI.Dispose();
            return otcUI;
        }

        private void checkAndCreateInstance(string dataReceived1)
        {
            string[] splitMsg = dataReceived1.Split('#');
            foreach (string str in splitMsg)
            {
                if (str.Length < 4)
                {

                }
                else
                {
                    string[] strSettings = str.Split(',');
                }
                
            }
        }

        /// <summary>
        /// Items appear in this order: the three time boxes, then Parameters, LoadFromCSV,
        /// AddSymbol and SquareOffAll. If createToolStripItems has not run, the array holds nulls.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                return new List<ToolStripItem>()
                {
                  _startTime,
                  _cutTime,
                  _endTime,
                  _strategyPara,
                  _LoadInstances,
                  _AddInstances,
                  _squareOffAllButton,
                }.ToArray();
            }
        }
		
        /// <summary>
        /// Each item is built only while its field is null. A repeated call therefore keeps the
        /// existing items and does not attach a second Click handler.
        /// </summary>
        private void createToolStripItems()
        {
            if (_startTime == null) 
            {
                _startTime = new ToolStripTextBox();
                _startTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _startTime.ImageTransparentColor = Color.LimeGreen;
                _startTime.Name = "_startTime";
                _startTime.Text = "09:15:00";
                _startTime.ToolTipText = "StartTime";
            }
            if (_cutTime == null) 
            {
                _cutTime = new ToolStripTextBox();
                _cutTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _cutTime.ImageTransparentColor = Color.LimeGreen;
                _cutTime.Name = "_CutTime";
                _cutTime.Text = "14:45:00";
                _cutTime.ToolTipText = "CutOffTime";
            }
            if (_endTime == null)                                       
            {
                _endTime = new ToolStripTextBox();
                _endTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _endTime.ImageTransparentColor = Color.LimeGreen;
                _endTime.Name = "_endTime";
                _endTime.Text = "15:08:00";
                _endTime.ToolTipText = "EndTime";
            }
            if (_LoadInstances == null)
            {
                _LoadInstances = new ToolStripButton();
                _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _LoadInstances.ImageTransparentColor = Color.Magenta;
                _LoadInstances.Name = "toolStripLoadInstances";
                _LoadInstances.Text = "LoadFromCSV";
                _LoadInstances.Click += new System.EventHandler(_LoadInstances_Click);
            }
            if (_AddInstances == null)
            {
                _AddInstances = new ToolStripButton();
                _AddInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _AddInstances.ImageTransparentColor = Color.Magenta;
                _AddInstances.Name = "toolStripAddInstances";
                _AddInstances.Text = "AddSymbol";
                _AddInstances.Click += new System.EventHandler(_AddInstances_Click);
            }
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.Click += new System.EventHandler(_squareOffAllButton_Click);
            }
            if (_strategyPara == null)
            {
                _strategyPara = new ToolStripButton();
                _strategyPara.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _strategyPara.ImageTransparentColor = Color.Magenta;
                _strategyPara.Name = "toolStripButtonChangePera";
                _strategyPara.Text = "Parameters";
                _strategyPara.Click += new System.EventHandler(_changePeraButton_Click);
            }
        }
		
        /// <summary>
        /// Works like GetStrategyCreationDialog but takes the strategy from the base class, so
        /// symbols can be added from the toolbar without the host's creation call.
        /// </summary>
        private void _AddInstances_Click(object sender, EventArgs e)
        {
            otcUI = new StrategyParameterView();
            _strategyInfo = base.StrategyInfo;
            otcUI.Init(_strategyInfo, base.StrategyInstanceCollection, this);
            otcUI.ShowDialog();
            otcUI.Dispose();
        }

        private void _isOTC_Click(object sender, EventArgs e)
        {

        }

        #region ManageConnection
        public void connectNow()
        {
            if ((_blitzclientConnection == null || !_blitzclientConnection.Connected))
            {
                ApplicationLogger.WriteLine(LogType.Information, "_connectToServer_ Attempt");
                _blitzclientConnection = new InteractiveTCPConnection("ClientSocket", 10, new IPEndPoint(IPAddress.Parse("127.0.0.1"), int.Parse("1234")), IPAddress.Any, 512);
                // Handlers are attached to the new connection object on every attempt, since the
                // previous object is replaced in the field.
                _blitzclientConnection.InteractiveTCPConnectEvent += new InteractiveTCPConnectEventHandler(OnTCPServerConnect);
                _blitzclientConnection.InteractiveTCPRecieveDataEvent += new InteractiveTCPRecieveDataEventHandler(OnTCPServerRecieveData);
                // The closed and error events each reach a handler that logs and re-arms the
                // 20-second retry. The two handlers differ only in their log text.
                _blitzclientConnection.InteractiveTCPConnectionClosedEvent += new InteractiveTCPConnectionClosedEventHandler(OnTCPServerError);
                _blitzclientConnection.InteractiveTCPErrorEvent += new InteractiveTCPErrorEventHandler(OnTCPServerConnectionClosed);
                _blitzclientConnection.Start();
                if (_reconectcallbck != 0)
                {
                    OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
                }
                // The previous registration is removed first, so a repeat call does not leave two
                // retries pending.
                _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Seconds, 20);
            }
            else
            {
                ApplicationLogger.WriteLine(LogType.Information, "already _connectedToServer");
                if (_AFLNameList.Count != 0)
                {
                    // Calling the connect handler directly resends the LOGIN line on the existing
                    // socket.
                    OnTCPServerConnect();
                }
            }
        }

        /// <summary>
        /// Holds the current connection; each reconnect attempt overwrites it.
        /// </summary>
        private InteractiveTCPConnection _blitzclientConnection = null;

        private InteractiveTCPConnection blitzclientConnection;

        private void OnTCPServerConnect()
        {
            // Builds a ';'-separated list from the AFL names. For example, names A and B give
            // "A;B", and an empty list gives an empty last field.
            string tempAFL = "";
            foreach (string af in _AFLNameList)
                tempAFL = tempAFL + af + ";";
            // The trailing ';' is removed when at least one name is listed.
            if (tempAFL.Length > 0)
                tempAFL = tempAFL.Substring(0, tempAFL.Length - 1);
            ApplicationLogger.WriteLine(LogType.Information, "Connected Client...");
            byte[] _sendMsg = Encoding.ASCII.GetBytes("LOGIN|127.0.0.1|"+ base.StrategyInfo.Name + "|" + tempAFL);
			ApplicationLogger.WriteLine(LogType.Information, "Login Msg: LOGIN|127.0.0.1|"+ base.StrategyInfo.Name + "|" + tempAFL);
            _blitzclientConnection.SendData(_sendMsg);
            // After the login is sent, the pending reconnect callback is cancelled so no new
            // connection replaces this one.
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
                ApplicationLogger.WriteLine(LogType.Information, "Holding reconncet loop");
            }
        }

        /// <summary>
        /// Logs the failure and arms a fresh 20-second retry in place of any pending one.
        /// </summary>
        private void OnTCPServerConnectionClosed(string closeConnectionDetail)
        {
            ApplicationLogger.WriteLine(LogType.Information, "CONNECTION CLOSED...!!! Please Check Ammy_Fuse");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Seconds, 20);
        }

        /// <summary>
        /// Does the same re-arm as the other close handler; only the log text differs.
        /// </summary>
        private void OnTCPServerError(string errorDescription)
        {
            ApplicationLogger.WriteLine(LogType.Information, "SERVER CLOSED...!!! Please Check Server");
            if (_reconectcallbck != 0)
            {
                OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_reconectcallbck);
            }
            _reconectcallbck = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(tryNow, null, OneTimeCallbackIntervalType.Seconds, 20);
        }

        /// <summary>
        /// Adapts the one-time callback signature to connectNow; the id and state arguments are not
        /// used.
        /// </summary>
        private void tryNow(long callbackID, object stateObject)
        {
            connectNow();
        }

        #endregion ManageConnection

        /// <summary>
        /// Runs on the connection's receive callback. Each chunk may hold several lines or part of
        /// one, which is why the partial buffer exists.
        /// </summary>
        private void OnTCPServerRecieveData(byte[] data)
        {
            ApplicationLogger.WriteLine(LogType.Information, "Msg Recevied..." + data.ToString());
            ByteBuffer byteBuffer = new ByteBuffer(data);
            DateTime dateTime1 = DateTime.Now;
            int index = 0;
            long start = 0;
            // Scans byte by byte for newline (10). Each complete line is passed on as one signal;
            // bytes after the last newline are kept in the partial field and prefixed to the next
            // chunk's first line.
            for (index = 0; index < data.Length; ++index)
            {
                // When the chunk ends without a newline, everything from the current start to the
                // end is appended to partial, and the method returns before that text is parsed.
                if (index == data.Length - 1)
                {
                    if ((int)data[index] != 10)
                    {
                        byte[] @bytes = byteBuffer.GetBytes((int)start, index + 1);
                        partial += Encoding.ASCII.GetString(@bytes);
                        return;
                    }
                }
                // Byte 10 is '\n', the message separator. Start is moved to the newline's own
                // index, so the next slice begins with that newline and the later Replace removes
                // it.
                if ((int)data[index] == 10)
                {
                    if (index < data.Length)
                    {
                        byte[] bytes = byteBuffer.GetBytes((int)start, index);
                        start = (long)index;
                        string brdMessageReceived = Encoding.ASCII.GetString(bytes);
                        // When text is carried over from the previous chunk, the slice is taken
                        // from offset 0 instead, and the carried text is prefixed once and then
                        // cleared.
                        if (!partial.Equals(""))
                        {
                            byte[] bytes1 = byteBuffer.GetBytes(0, index);
                            start = (long)index;
                            brdMessageReceived = Encoding.ASCII.GetString(bytes1);
                            brdMessageReceived = partial + brdMessageReceived;
                            partial = "";
                        }
                        // Empty slices are skipped. Embedded newlines are stripped before the text
                        // is parsed as JSON.
                        if (!brdMessageReceived.Equals(""))
                        {
                            brdMessageReceived = brdMessageReceived.Replace("\n", string.Empty);
                            sendSignalToStrategy(brdMessageReceived);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Parses one JSON signal, builds a compact signal string and pushes it to every instance
        /// whose SecurityID and AFLName both match. Any failure from parsing onward, such as a
        /// missing field or a short custom field 20023, is logged and nothing is sent.
        /// </summary>
        public void sendSignalToStrategy(string inputdata)
        {
            ApplicationLogger.WriteLine(LogType.Information, "***************************************( Data Recived V1)***************************************");
            ApplicationLogger.WriteLine(LogType.Information, inputdata);
            string dataRec = inputdata;
            // Starts as "NA". That value has no '|' or '#', so when key 20023 is missing the later
            // index [1] throws, and the catch below logs it.
            string customFld48 = "NA";
            try
            {
                // The message must be a JSON object with "id" and "result" keys, and result must
                // be an array. A missing key gives null, and ToString on it throws into the outer
                // catch.
                var jsobj = JObject.Parse(dataRec);
	            string id = ((object)jsobj["id"]).ToString();
	            JArray resultArry = JArray.Parse(((object)jsobj["result"]).ToString());
                JObject resultIn;
                price = "";
                quantity = "";
                secID = "";
                aflName = "";
                // Each field is read in its own try so a missing key leaves the previous value in
                // place instead of aborting. Values are instance fields; price, quantity, security
                // id and AFL name are cleared first so a signal lacking one of them does not reuse
                // the last message's value, and with several results only the last one's
                // values survive the loop.
                foreach (JToken result in resultArry)
                {
                    resultIn = (JObject)result;
                    try
                    {
                        username = ((object)resultIn["username"]).ToString();
                    }
                    catch (Exception ex)
                    { 
                    
                    }
                    try
                    {
                        brokerID = ((object)resultIn["brokerID"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        price = ((object)resultIn["price"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        quantity = ((object)resultIn["quantity"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        sideAFL = ((object)resultIn["side"]).ToString();
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        orderType = ((object)resultIn["orderType"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The security id is read from custom field key "48". Together with the
                        // AFL name from key 20001, it selects the target instances.
                        secID = ((object)resultIn["customFieldMap"]["48"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        customFieldMap = ((object)resultIn["customFieldMap"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        symbol = ((object)resultIn["symbol"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                       orderid = ((object)resultIn["orderid"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // Despite its name, customFld48 is filled from custom field key 20023.
                        // That field carries the pipe-separated event, trade type, profit, stop
                        // and trail values.
                        customFld48 = ((object)resultIn["customFieldMap"]["20023"]).ToString();
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    try
                    {
                        aflName = ((object)resultIn["customFieldMap"]["20001"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                   try
                    {
                       segment = ((object)resultIn["customFieldMap"]["167"]).ToString();
                    }
                    catch (Exception ex)
                    {

                    }
                }
                ApplicationLogger.WriteLine(LogType.Information, "Current Signal:" + customFld48);
                var strategyInstanceInfos = base.StrategyInstanceCollection.GetStrategyInstances();
                // Segments are read by position for the first two and by key for the rest. For
                // example, "event#Entry|type#Buy|profitprice#110|stoploss#95|trail#2" gives event
                // Entry and type Buy, whatever keys those first two segments use.
                string temp = customFld48.Split('|')[0];
                string eventVar = temp.Split('#')[1];
                temp = customFld48.Split('|')[1];
                string tradeType = temp.Split('#')[1];
                double profitPrice = 0;
                double stopLoss = 0;
                foreach (string parm in customFld48.Split('|'))
                {
                    if (parm.Split('#')[0] == "profitprice")
                    {
                        profitPrice = Convert.ToDouble(parm.Split('#')[1]);
                    }
                    else if (parm.Split('#')[0] == "stoploss")
                    {
                        stopLoss = Convert.ToDouble(parm.Split('#')[1]);
                    }
                }
                // "None" stays when the event or trade type is unrecognized, and it is still
                // written to the matching instances.
                signal = "None";
                if (eventVar.ToUpper().Equals("ENTRY"))
                {
                    if (tradeType.ToUpper().Equals("LONG") || tradeType.ToUpper().Equals("BUY"))
                    {
                        // With price 100, quantity 50 and the sample field above, this gives
                        // "Buy&100&110&95&50". Doubles are formatted with the default ToString, so
                        // 110.0 prints as "110".
                        signal = "Buy&" + price + "&" + profitPrice + "&" + stopLoss + "&" + quantity;
                        ApplicationLogger.WriteLine(LogType.Information, "-------------Long Entry signal recevied");
                    }
                    else if (tradeType.ToUpper().Equals("SHORT") || tradeType.ToUpper().Equals("SELL"))
                    {
                        signal = "Sell&" + price + "&" + profitPrice + "&" + stopLoss + "&" + quantity;
                        ApplicationLogger.WriteLine(LogType.Information, "-------------Short Entry signal recevied");
                    }
                }
                else if (eventVar.ToUpper().Equals("EXIT"))
                {
                    if (tradeType.ToUpper().Equals("LONG") || tradeType.ToUpper().Equals("BUY"))
                    {
                        // Exit signals carry no values; LX closes the long side and SX the short
                        // side.
                        signal = "LX";
                        ApplicationLogger.WriteLine(LogType.Information, "-------------Long Exit signal recevied");
                    }
                    else if (tradeType.ToUpper().Equals("SHORT") || tradeType.ToUpper().Equals("SELL"))
                    {
                        signal = "SX";
                        ApplicationLogger.WriteLine(LogType.Information, "-------------Short Exit signal recevied");
                    }
                }
                else if (eventVar.ToUpper().Equals("SLTRAIL"))
                {
                    if (tradeType.ToUpper().Equals("LONG") || tradeType.ToUpper().Equals("BUY"))
                    {
                        // The trail signal takes the value after '#' in the fifth segment, which
                        // gives "LT$2" for the sample. A field with fewer than five segments
                        // throws here.
                        signal = "LT$" + customFld48.Split('|')[4].Split('#')[1];
                        ApplicationLogger.WriteLine(LogType.Information, "-------------Long Trail signal recevied");
                    }
                    else if (tradeType.ToUpper().Equals("SHORT") || tradeType.ToUpper().Equals("SELL"))
                    {
                        signal = "ST$" + customFld48.Split('|')[4].Split('#')[1];
                        ApplicationLogger.WriteLine(LogType.Information, "-------------Short Trail signal recevied");
                    }
                }
                // Every instance is checked. An instance lacking a SecurityID or AFLName parameter
                // makes Find return null, and the exception ends delivery to all later instances.
                foreach (StrategyInstanceInfo instanceInfo in strategyInstanceInfos)
                {
                    var sPara = instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID").Value;
                    string instanceSecurityID = sPara.ToString();
                    var sPara1 = instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLName").Value;
                    string instanceAflName = sPara1.ToString();
                    ApplicationLogger.WriteLine(LogType.Information, " Running SecID:" + instanceSecurityID + "AFLName" + instanceAflName);
                    // Both parameters must equal the message's values as exact, case-sensitive
                    // strings.
                    if ((instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SecurityID").Value.ToString() == secID) && (instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "AFLName").Value.ToString() == aflName))
                    {
                        // The signal goes into the SignalRecived parameter, and the whole
                        // parameter array is resubmitted through the collection so the change
                        // reaches the instance.
                        instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "SignalRecived").Value = signal;
                        string errorMessage = "";
                        if (base.StrategyInstanceCollection.ChangeStrategyInstanceParameter(instanceInfo.StrategyInstanceID, instanceInfo.StrategyParameters, ref errorMessage))
                        {
                            ApplicationLogger.WriteLine(LogType.Information," signal recevied SET: " + signal);
                        }
                        else
                        {
                            ApplicationLogger.WriteLine(LogType.Error, " signal SET failed for " + instanceInfo.InstanceName + ": " + errorMessage);
                            // When the parameter change is rejected, the action command is skipped
                            // so the instance is not triggered without the new signal.
                            continue;
                        }
                        ActionCommandInfo[] actionCommandInfoArray = base.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                        if (actionCommandInfoArray.Length > 0)
                        {
                            foreach (ActionCommandInfo actionCommandInfo in actionCommandInfoArray)
                            {
                                // Only the first command with this fixed static id is executed;
                                // instances that do not expose it receive the parameter change
                                // alone.
                                if (actionCommandInfo.StaticID == new Guid("741D24E0-B0B1-4E71-881A-8190899A599A"))
                                {
                                    base.StrategyInstanceCollection.ExecuteActionCommand(instanceInfo.StrategyInstanceID, actionCommandInfo);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(LogType.Information, "SecID"+secID+"AFLName:" + aflName + " Not running for strategy");
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in sendSignalToStrategy. Reason : {0}", ex.Message));
            }
        }
        /// <summary>
        /// Opens the CSV loader modally with this provider and the instance collection, so loaded
        /// instances go through the same collection.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.Information, "_LoadInstances_ Clicked");
            _instanceFormObj = new FileBrowser();
            _instanceFormObj.Init(base.StrategyInfo, base.StrategyInstanceCollection, this);
            _instanceFormObj.ShowDialog();
        }

        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.Information, "SquareOff Clicked");
                // Nothing is sent unless the user answers Yes.
                DialogResult result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Information, "GO Ahead");
                    // Each instance has its command list checked for the square-off command id,
                    // and the first match is run. An exception from any instance stops the loop
                    // for the rest and is logged.
                    foreach (var item in base.StrategyInstanceCollection.GetStrategyInstances())
                    {
                        ActionCommandInfo[] actionCommandInfoArray = base.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(item.StrategyInstanceID).ActionCommandInfoArray;
                        if (actionCommandInfoArray.Length > 0)
                        {
                            foreach (ActionCommandInfo actionCommandInfo in actionCommandInfoArray)
                            {
                                if (actionCommandInfo.StaticID == new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD"))
                                {
                                    base.StrategyInstanceCollection.ExecuteActionCommand(item.StrategyInstanceID, actionCommandInfo);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Information, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }

        /// <summary>
        /// The dialog object is kept between clicks, so values entered earlier stay in it.
        /// </summary>
        private void _changePeraButton_Click(object sender, EventArgs e)
        {
            if (_changePeraDialog == null)
            {
                _changePeraDialog = new ChangePara();
            }
            _changePeraDialog.ShowDialog();
            // After the dialog closes, each instance's existing parameter array is resubmitted
            // through ChangeStrategyInstanceParameter. The return value and errMsg are not
            // inspected.
            var tempArr = base.StrategyInstanceCollection.GetStrategyInstances();
            string errMsg = null;
            foreach (StrategyInstanceInfo instanceInfo in tempArr)
            {
                base.StrategyInstanceCollection.ChangeStrategyInstanceParameter(instanceInfo.StrategyInstanceID, instanceInfo.StrategyParameters, ref errMsg);
            }
        }
    }
}
