/*
 * Runs a strategy plugin that takes position targets over a TCP socket during a daily time window
 * and turns each one into a strategy instance, either new or updated. Initialize arms a one-shot
 * timer for 09:15. That callback sets _marketOpen, arms a second timer for 23:30 and starts a
 * thread in strartSocket. The thread reads properties.txt, accepts one client and loops while
 * _marketOpen. Each received payload goes through checkAndCreateInstance and then
 * positionFileWriter. Two toolbar buttons reuse setPerametersOnPersistedDataArray: one pushes qty
 * 0 to every instance, and one pushes the static bidding settings while leaving qty alone.
 */
using System;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MiteMex
{
    /// <summary>
    /// Registers the class with the host as a strategy plugin under a fixed identifier.
    /// </summary>
    [StrategyPlugin("{9AA55CF6-D495-449A-89E6-D129B0FAB3E9}")]
    public class MainUIClass : StrategyCustomizationProvider
    {
        /// <summary>
        /// This button when clicked asks for confirmation
        /// and then squares off all strategy instances.
        /// </summary>
        private ToolStripButton _squareOffAllButton = null;
        /// <summary>
        /// Opens ChangePeraView and then pushes the static settings to every instance.
        /// </summary>
        private ToolStripButton _changePeraButton = null;
        /// <summary>
        /// Combo box offering All, BTST and STBT. No selection handler is attached to it in this
        /// class.
        /// </summary>
        private ToolStripComboBox aflSqaureOffButton = null;

        private const string UDERSCORE = "_";
        private const string CM = "CM";
        private const string FO = "FO";

        private List<String> _lackListedInstruments = new List<string>();

        /// <summary>
        /// Built on the socket thread from the address and port in properties.txt.
        /// </summary>
        private TcpListener _listener = null;
        /// <summary>
        /// The single accepted connection. It is replaced whenever the peer is seen to have closed.
        /// </summary>
        private Socket _client = null;

        /// <summary>
        /// Maps instance name (client + "_" + secID) to its info. It is seeded from existing
        /// instances when the socket thread starts and extended on creation. checkAndCreateInstance
        /// uses it to choose between update and create.
        /// </summary>
        Dictionary<string, StrategyInstanceInfo> instanceNameAndDetail = new Dictionary<string, StrategyInstanceInfo>();
        public ChangePeraView _changePeraDialog=null;

        /// <summary>
        /// Static, so every copy of this class and every method shares one value. These three
        /// values feed the biddingTick, timeout and attempt parameters of every instance.
        /// </summary>
        public static int _biddingTick { get; set; }
        public static int _timeOut { get; set; }
        public static int _attempt { get; set; }

        /// <summary>
        /// One-shot timer. Its state string ("StartTime" or "EndTime") tells callBackHandler which
        /// phase has fired.
        /// </summary>
        private System.Threading.Timer _cTimer;
        TimerCallback _cb;
        /// <summary>
        /// Stays null until the socket thread reads PositionFile, so positionFileWriter does
        /// nothing before that.
        /// </summary>
        String _positionFile=null;
        Thread _socketReadingThread;
        /// <summary>
        /// Written by the timer callback and read by the socket loop. The loop ends once it turns
        /// false.
        /// </summary>
        bool _marketOpen = false;

        /// <summary>
        /// Sets the default bidding settings, builds the toolbar, then schedules the start of the
        /// market window.
        /// </summary>
        public override void Initialize()
        {
            _biddingTick = 0;
            _timeOut = 10;
            _attempt = 5;
            createToolStripItems();
            _cb = new TimerCallback(callBackHandler);
            _cTimer = new System.Threading.Timer(_cb, "StartTime", Timeout.Infinite, Timeout.Infinite);


            // ParseExact with only a time part yields today at 09:15. At 08:15 this gives
            // 3,600,000 ms. After 09:15 the value is negative.
            Int32 difTim = (int)DateTime.ParseExact("09:15:00", "HH:mm:ss", null).Subtract(DateTime.Now).TotalMilliseconds;
            if (difTim < 0)
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Strategy candle start immidiate");
                // Due time 1 ms with an infinite period fires the start phase once, almost at
                // once.
                _cTimer.Change(1, Timeout.Infinite);
            }
            else
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Strategy OnStart after " + difTim);
                _cTimer.Change(difTim, Timeout.Infinite);
            }

        }

        /// <summary>
        /// Runs on a thread-pool thread each time a timer fires. The state string picks the phase,
        /// and any other state does nothing.
        /// </summary>
        private void callBackHandler(Object obj)
        {
            if (obj is String)
            {
                if (((String)obj).Equals("StartTime", StringComparison.CurrentCultureIgnoreCase))
                {
                    _marketOpen = true;
                    // A fresh timer carries the "EndTime" state, because the state of an existing
                    // Timer cannot be changed.
                    _cTimer = new System.Threading.Timer(_cb, "EndTime", Timeout.Infinite, Timeout.Infinite);
                    // At exactly 09:15 this is 14h15m, which is 51,300,000 ms and fits in Int32.
                    Int32 difTim = (int)DateTime.ParseExact("23:30:00", "HH:mm:ss", null).Subtract(DateTime.Now).TotalMilliseconds;
                    // If 23:30 has already passed, the end phase fires immediately and the socket
                    // thread is never started for this run.
                    if (difTim < 0)
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Strategy End immediate in time " + difTim);
                        _cTimer.Change(1, Timeout.Infinite);
                    }
                    else
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Strategy End after " + difTim);
                        _cTimer.Change(difTim, Timeout.Infinite);
                        // The listener thread is started only on this branch, that is, only when
                        // the window has time left.
                        _socketReadingThread = new Thread(strartSocket);
                        _socketReadingThread.Start();
                    }
                }
                else if (((String)obj).Equals("EndTime", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Clearing the flag lets the receive loop leave on its next pass.
                    _marketOpen = false;
                    if (_socketReadingThread != null)
                        _socketReadingThread.Abort();
                }
            }

        }
        /// <summary>
        /// Reads settings, caches existing instances, then serves one client until _marketOpen is
        /// false. It reads the file and keys on every run of the start phase.
        /// </summary>
        private void strartSocket()
        {
            var path = Directory.GetCurrentDirectory() + "\\properties.txt";
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Path : " + path);

            Dictionary<string, string> dict = new Dictionary<string, string>();
            string[] readText = File.ReadAllLines(path); 
            // Each line is split at its first '=' and the remainder is rejoined.
            // "PositionFile=a=b" gives the key PositionFile and the value "a=b". A line with no
            // '=' maps to "", and a repeated key makes Add throw.
            foreach (var line in readText)
                dict.Add(line.Split('=')[0], string.Join("=", line.Split('=')
                          .Skip(1)
                          .ToArray())
                          );
            // Key lookups are case-sensitive, so the file must use exactly Serverip, serverport
            // and PositionFile.
            string serverIp = dict["Serverip"];
            Int32 serverPort = Convert.ToInt32(dict["serverport"]);
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, serverIp+"====="+serverPort);
            IPAddress _ip = IPAddress.Parse(serverIp);
            _listener = new TcpListener(_ip, serverPort);
            _positionFile = dict["PositionFile"];

            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Listening....");
            IStrategyInstanceInfo[] iis = StrategyInstanceCollection.GetStrategyInstances();

                // Seeds the cache so records for instances that already exist update them instead
                // of creating them again. Add throws if two instances share a name.
                foreach (StrategyInstanceInfo ii in iis)
                {
                    instanceNameAndDetail.Add(ii.InstanceName, ii);
                }
            
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Info Collected for Instances :" + instanceNameAndDetail.Count);

            _listener.Start();
            // Blocks until a client connects. Only this one socket is served at a time.
            _client = _listener.AcceptSocket();

            while (_marketOpen)
            {
                    Byte[] dataReceived = new Byte[1024 * 1024 * 100];
                    string recv = "";
                    try
                    {
                        // Each Receive is parsed on its own, so the sender must deliver whole
                        // '#'-separated records within a single read.
                        if (_client.Available != 0)
                        {
                            Int32 bytes = _client.Receive(dataReceived);
                            recv = Encoding.UTF8.GetString(dataReceived, 0, bytes);
                            checkAndCreateInstance(recv);

                            // Rewrites the position file after every payload, not on a timer.
                            positionFileWriter();
                        }
                        // A socket that polls readable yet has nothing available means the peer
                        // has closed. The loop then waits for a new connection.
                        bool part1 = _client.Poll(1000, SelectMode.SelectRead);
                        bool part2 = (_client.Available == 0);
                        if (part1 && part2)
                        {
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Recconect====");
                            _listener.Start();
                            _client = _listener.AcceptSocket();
                        }
                    }
                    catch (Exception e)
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "excep====" + e.StackTrace);
                    }

            }

        }

        /// <summary>
        /// Upserts one CSV row per instance with its name parts and trade statistics. The file must
        /// already exist, because a failed read is caught and nothing is written.
        /// </summary>
        private void positionFileWriter()
        {
            if(_positionFile!=null)
            {
                try
                {
                    List<String> writeText = File.ReadAllLines(_positionFile).ToList();
                    foreach (var i in StrategyInstanceCollection.GetStrategyInstances())
                    {
                        // These zeros stay in the row when the platform has no statistics for the
                        // instance.
                        Int32 netPosition = 0;
                        double longPosition = 0;
                        double buyValue = 0;
                        double shortPosition = 0;
                        double sellValue = 0;
                        // Statistics are looked up for the first instrument mapped to the instance
                        // only.
                        if (OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(i.StrategyInstanceID, i.IVObjectToInstrumentIDMap[0].Key) != null)
                        {

                            netPosition = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(i.StrategyInstanceID, i.IVObjectToInstrumentIDMap[0].Key).NetPosition;
                            longPosition = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(i.StrategyInstanceID, i.IVObjectToInstrumentIDMap[0].Key).LongPosition;
                            buyValue = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(i.StrategyInstanceID, i.IVObjectToInstrumentIDMap[0].Key).BuyValue;
                            shortPosition = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(i.StrategyInstanceID, i.IVObjectToInstrumentIDMap[0].Key).ShortPosition;
                            sellValue = OrderBookProvider.StatisticsContainer.GetStrategyInstanceStatistics(i.StrategyInstanceID, i.IVObjectToInstrumentIDMap[0].Key).SellValue;

                        }
                        // Row layout: client, secID, net, long, buy value, short, sell value. A
                        // name without '_' throws here, and the whole write is abandoned in the
                        // catch.
                        var text = i.InstanceName.Split('_')[0] + "," + i.InstanceName.Split('_')[1] + "," + netPosition + "," + longPosition + "," + buyValue + "," + shortPosition + "," + sellValue;

                        foreach (string h in writeText)
                        {
                            // Turning commas into underscores makes a row comparable with the
                            // name. Name "C1_1234" matches the row "C1,1234,5,..." because that
                            // row reads "C1_1234_5_...".
                            if (h.Replace(',', '_').StartsWith(i.InstanceName + "_"))
                            {
                                // The break is needed because removing from the list being
                                // enumerated would throw on the next step. The row is then
                                // re-added at the end, so updated rows move to the bottom.
                                writeText.Remove(h);
                                break;
                            }
                        }
                        writeText.Add(text);
                    }

                    File.WriteAllLines(_positionFile, writeText);
                }
                catch (Exception e)
                {
                   ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Excp:"+e.StackTrace);
                }
            }
        }

        /// <summary>
        /// The payload holds '#'-separated records of user, secID, position, client and type. Each
        /// record is handled in its own try, so one bad record does not stop the rest.
        /// </summary>
        private void checkAndCreateInstance(string dataReceived1)
        {
            String[] stratArr = dataReceived1.Split('#');
            foreach (String x in stratArr)
            {
                // Skips empty or near-empty fragments, such as the one after a trailing '#'.
                if (x.Length < 4)
                    continue;
                String[] dataReceived = x.Split(',');
                try
                {
                    String user = dataReceived[0].Trim();
                    String secID = dataReceived[1].Trim();
                    // The sign sent is discarded, and the type decides it instead.
                    // "u1,1234,-50,C1,S" gives pos -50, and with type "B" it gives +50. The slice
                    // quantity is 50 in both cases.
                    Int32 pos = Math.Abs(Convert.ToInt32(dataReceived[2].Trim()));
                    String client = dataReceived[3].Trim();
                    String posType = dataReceived[4].Trim();
                    Int32 absSliceQty = pos;
                    if (posType.Contains("S"))
                    {
                        pos = pos * -1;
                    }
                    // Known instance: only its parameters are updated. A qty change is pushed to
                    // the platform from inside setPerametersOnPersistedDataArray.
                    if (instanceNameAndDetail.ContainsKey(client + "_" + secID))
                    {
                        setPerametersOnPersistedDataArray(pos, instanceNameAndDetail[client + "_" + secID].StrategyParameters, instanceNameAndDetail[client + "_" + secID]);
                    }
                    else
                    {
                        KeyValuePair<IVObject, Int64>[] ivObjectAndInstrumentIdArray = new KeyValuePair<IVObject, long>[1];
                        // Looks for the exchange instrument ID in futures, then options, then
                        // equities. The match is a case-insensitive string comparison.
                        Instrument[] instruments = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.ExchangeInstrumentID.ToString().Equals(secID, StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                        if (instruments.Length == 0)
                        {
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, secID + " Not found in FO");
                            instruments = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.ExchangeInstrumentID.ToString().Equals(secID, StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                        }
                        if (instruments.Length == 0)
                        {
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, secID + " Not found in OPT");
                            instruments = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.ExchangeInstrumentID.ToString().Equals(secID, StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument;
                        }
                        if (instruments.Length != 0)
                        {
                            // Takes the first match and pairs it with a clone of the strategy's
                            // first IV object.
                            ivObjectAndInstrumentIdArray[0] = new KeyValuePair<IVObject, long>(StrategyInfo.IVObjects[0].Clone(), instruments[0].InstrumentID);
                        }
                        else
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, secID + " Not found in CM");

                        StrategyParameterInfo[] pera = generatePerameterArray(pos, absSliceQty);

                        String resp;
                        // Instance names follow client_secID, which is the key that
                        // positionFileWriter splits apart again.
                        bool created = StrategyInstanceCollection.CreateStrategyInstance(client + "_" + secID, StrategyInfo.ConstantID, user, ivObjectAndInstrumentIdArray, pera, out resp);
                        var instances = StrategyInstanceCollection.GetStrategyInstances();
                        // The cache entry is added only if an instance with this name now exists.
                        // Creation is judged by that lookup, not by the returned flag.
                        foreach (StrategyInstanceInfo instance in instances)
                        {
                            if (instance.InstanceName == client + "_" + secID)
                            {
                                instanceNameAndDetail.Add(client + "_" + secID, instance);
                                break;
                            }
                        }
                        if (instanceNameAndDetail.ContainsKey(client + "_" + secID))
                        {
                            StrategyInstanceInfo instanceInfo = instanceNameAndDetail[client + "_" + secID];
                            // Starts the instance only when it is not already Live and its
                            // published rejectedCount is 0. If that parameter is missing, First
                            // throws and the record is logged as failed.
                            if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).StrategyMode != StrategyMode.Live)
                            {
                                if ((int)StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceInfo.StrategyInstanceID).StrategyPublishParameters.First(iterator => iterator.Name.Equals("rejectedCount", StringComparison.CurrentCultureIgnoreCase)).Value == 0)
                                {
                                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Starting..." + instanceInfo.InstanceName);
                                    StrategyInstanceCollection.StartStrategyInstance(instanceInfo.StrategyInstanceID, out resp);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, " someting wrong with call string:" + x);
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Exception:" + e.StackTrace);
                }


            }
        }
        
        /// <summary>
        /// Writes fixed values into the instance's own parameter objects. Only the qty branch
        /// pushes them to the platform itself. Other callers push the array afterwards.
        /// </summary>
        private void setPerametersOnPersistedDataArray(int positionToMaintain, StrategyParameterInfo[] strategyParametersArray,StrategyInstanceInfo strategyInstance)
        {
            var result1 = string.Empty;
            foreach (StrategyParameterInfo para in strategyParametersArray.ToList())
            {

                if (para.Name.Equals("Order Routing Enabled"))
                {
                    para.Value = true;
                }
                else if (para.Name.Equals("biddingTick"))
                {
                    para.Value = _biddingTick;
                }
                else if (para.Name.Equals("timeout"))
                {
                    para.Value = _timeOut;
                }
                else if (para.Name.Equals("attempt"))
                {
                    para.Value = _attempt;
                }else if (para.Name.Equals("Activate Profiling"))
                {
                    para.Value = false;
                }
                else if (para.Name.Equals("qty") && positionToMaintain != 999999 && (int)para.Value != positionToMaintain)
                {
                    para.Value = positionToMaintain;
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Position Set" + positionToMaintain);
                    // Sends the whole array, so any settings changed earlier in this loop go out
                    // too. Those after qty in the array are sent only if the caller pushes again.
                    if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstance.StrategyInstanceID, strategyInstance.StrategyParameters, out result1))
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information,strategyInstance.InstanceName+ "successfully qty set "+positionToMaintain);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the parameters for a new instance from the strategy template. qty takes the
        /// signed target and slice_Qty the absolute one.
        /// </summary>
        private StrategyParameterInfo[] generatePerameterArray(int positionToMaintain, Int32 sliceQty)
        {
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Generating New Pera Array");
            // This is the template array itself, not a copy. The clones written into it replace
            // the template entries, so later calls start from these values.
            StrategyParameterInfo[] strategyParametersArray = StrategyInfo.StrategyParameters;
            for (int i = 0; i < StrategyInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo param = StrategyInfo.StrategyParameters[i].Clone();
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, param.Name + " Parameters-> " + param.Value);
                if (param.Name.Equals("Order Routing Enabled"))
                {
                    param.Value = "TRUE";
                }
                else if (param.Name.Equals("slice_Qty"))
                {
                    param.Value = sliceQty;
                }
                else if (param.Name.Equals("biddingTick"))
                {
                    param.Value = _biddingTick;
                }
                else if (param.Name.Equals("timeout"))
                {
                    param.Value = _timeOut;
                }
                else if (param.Name.Equals("attempt"))
                {
                    param.Value = _attempt;
                }
                else if (param.Name.Equals("Activate Profiling"))
                {
                    param.Value = "FALSE";
                }
                else if (param.Name.Equals("qty") && positionToMaintain!=999999)
                {
                    param.Value = positionToMaintain;
                }
                strategyParametersArray[i] = param;
            }
            return strategyParametersArray;
        }

        /// <summary>
        /// The host shows these in this order: ChangePerameter, the SquareOffAFL combo and
        /// SquareOff.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolStrip = new List<ToolStripItem>();
                toolStrip.Add(_changePeraButton);
                toolStrip.Add(aflSqaureOffButton);
                toolStrip.Add(_squareOffAllButton);
               
                return toolStrip.ToArray();
            }
        }

        private void createToolStripItems()
        {
            // The null checks make repeated calls reuse the existing items instead of adding new
            // ones or wiring the handlers twice.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOff";
                _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);

            }
            if (_changePeraButton == null)
            {
                _changePeraButton = new ToolStripButton();
                _changePeraButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _changePeraButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _changePeraButton.Name = "toolStripButtonChangePera";
                _changePeraButton.Text = "ChangePerameter";
                _changePeraButton.Click += new EventHandler(_changePeraButton_Click);

            }
            
            if (aflSqaureOffButton == null)
            {
                aflSqaureOffButton = new ToolStripComboBox();
                aflSqaureOffButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                aflSqaureOffButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                aflSqaureOffButton.Name = "toolStripButtonCustumSqaureOff";
                aflSqaureOffButton.Text = "SquareOffAFL";
                aflSqaureOffButton.Items.Add("All");
                aflSqaureOffButton.Items.Add("BTST");
                aflSqaureOffButton.Items.Add("STBT");
            }
        }

        /// <summary>
        /// After a Yes confirmation, sets qty 0 on every instance and pushes the full parameter
        /// set. Any failure is logged as an error.
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "SquareOff Clicked");
                DialogResult result1 = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (result1 == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "GO Ahead");
                    var stratIns = StrategyInstanceCollection.GetStrategyInstances();
                    foreach (var st in stratIns)
                    {
                        // 0 is not the 999999 sentinel, so qty is changed and pushed wherever it
                        // is not already 0.
                        setPerametersOnPersistedDataArray(0, st.StrategyParameters, st);
                        string result;
                        if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(st.StrategyInstanceID, st.StrategyParameters, out result))
                        {
                            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, st.InstanceName + " SquareOff sent ");
                        }
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, String.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
            }
        }

        /// <summary>
        /// The dialog is created once and then reused. ShowDialog blocks until it closes, and the
        /// current static values are pushed after that.
        /// </summary>
        private void _changePeraButton_Click(object sender, EventArgs e)
        {
            if (_changePeraDialog == null)
            {
                _changePeraDialog = new ChangePeraView();
            }
        
            _changePeraDialog.ShowDialog();
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information," BiddingTick Changed To:" + _biddingTick);
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information," TimeOut Changed To:" + _timeOut);
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Information," Attempt Changed To:" + _attempt);
            var stratIns = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var st in stratIns)
            {
                // 999999 leaves qty untouched, so only biddingTick, timeout, attempt and the fixed
                // flags are updated before the push.
                setPerametersOnPersistedDataArray(999999, st.StrategyParameters, st);
                string result;
                if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(st.StrategyInstanceID, st.StrategyParameters, out result))
                {
                }
            }
            
        }
    }
}
