using AmiFuseSignalSimulator;
using BlitzSolviDex;
using SolviDex.Class;
using SolviDex.ManualXT;
using Newtonsoft.Json;
using QX.Base.Common;
using QX.Base.Core;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.StrategyPlugin.Calnenix.SignalExecutorX1;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using XTS.Common.Lib;
using System.Linq;
using XTS.Enums;
using QX.Common.Lib;
using XTS.Common.Lib.Persistence;

namespace SolviDex
{
    /// <summary>
    /// Tags the class with a fixed plugin GUID through the host's StrategyPlugin attribute. The
    /// class is both the UI customization provider and the handler and logger object that
    /// StartRestServer hands to the signal processor and the REST server.
    /// </summary>
    [CYTEVIO.Blitz.Client.Core.StrategyPlugin("{F3CA0DF2-6589-4E49-9F43-9BAA10F821E3}")]
    public class MainUIClass : CYTEVIO.Blitz.Client.Core.StrategyCustomizationProvider,
        CYTEVIO.Blitz.StrategyPlugin.Calnenix.SignalExecutorX1.ICustomizationHandler, XTS.Common.Lib.ILogger
    {
        /// <summary>
        /// Set from the argument of GetStrategyCreationDialog just before the parameter view is
        /// initialised; it stays null until that dialog has been opened once.
        /// </summary>
        public CYTEVIO.Blitz.Core.StrategyInfo _strategyInfo;
        private const string UDERSCORE = "_";
        private const string CM = "CM";
        private const string FO = "FO";

        #region BlitzFuse Variables
        private long _reconectcallbck = 0;


        #region Button

        private ToolStripButton _LoadInstances = null;
        private ToolStripButton _squareOffPartButton = null;
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _strategyPara = null;
        private ToolStripButton _sendManualSignal = null;


        #endregion
        /// <summary>
        /// Session times as HH:mm:ss text, created in createToolStripItems with defaults 09:00:00,
        /// 15:15:00 and 15:30:00. Both instance creation and CSV loading require start &lt; cut
        /// &lt; end before going on.
        /// </summary>
        public ToolStripTextBox _startTime = null;
        public ToolStripTextBox _cutTime = null;
        public ToolStripTextBox _endTime = null;

        private ToolStripButton _ChangeParaButton = null;

        List<string> _lackListedInstruments = new List<string>();

        /// <summary>
        /// Created on the first Parameters click and reused after that, so the same dialog object
        /// is shown on every later click.
        /// </summary>
        public ChangePara _changePeraDialog = null;
        /// <summary>
        /// Replaced by a new parameter view each time the creation dialog is requested.
        /// </summary>
        public StrategyParameterView otcUI = null;

        /// <summary>
        /// A new FileBrowser is created on each LoadFromCSV click that passes the time checks.
        /// </summary>
        private FileBrowser _instanceFormObj = null;
        /// <summary>
        /// Distinct AFLName parameter values, gathered only from the instances that already exist
        /// when Initialize runs.
        /// </summary>
        public List<string> _AFLNameList = new List<string>();
        /// <summary>
        /// Created in InitializeRest and bound to the signal processor singleton in
        /// StartRestServer.
        /// </summary>
        private XTS.RestLib.RestServer _nodeRestServer = null;
        private string _restServerIP = string.Empty;
        private string _restServerPort = string.Empty;
        /// <summary>
        /// Stays null until Initialize finds the config file. Any call to GetKeyValue before that
        /// throws NullReferenceException.
        /// </summary>
        private QX.Common.Helper.INIFileReader _iniFileReader = null;
        /// <summary>
        /// Set only after StartServer reports success, so a second StartRestServer call returns
        /// false instead of binding the server twice.
        /// </summary>
        private bool _isRestServerStarted = false;

        #endregion
        public MainUIClass()
        {

        }

        /// <summary>
        /// Static fields, so one value is shared by every MainUIClass object and by any code that
        /// reads them through the class.
        /// </summary>
        public static double _maxLoss = 50000d;
        public static double _triggExDiff = 1d;
        public static int _discardTimime = 60;
        public static bool _RTMOSD = true;
        public static bool _PIP = false;
        public static bool _EORS = true;
        public static bool _MOAbbb = false;
        public static bool _IPositional = false;
        public static bool _QTYFMSIG = false;
        public static bool _PTFMSIG = false;
        public static bool _SLFMSIG = false;
        public static string _aflName = "";
        public static string _strategyName = "";
        public static string _isEndTimeSq = "NA";
        public static List<string> alfList = new List<string>();

        #region QAssemblyData
        #region Const
        private const string _fileName = "FileName";
        /// <summary>
        /// Prepended to the REST-related log lines so they can be told apart in the shared
        /// application log.
        /// </summary>
        private const string _blitzFuseLogFormatterPrefix = "BlitzFuse : ";
        #endregion

        #region Inner Classes
        /// <summary>
        /// Section and key names used to read the REST server address from BlitzFuseConfig.ini.
        /// </summary>
        public static class ConfigSection
        {
            public const string BlitzFuseSetting = "BlitzFuseSetting";
        }
        public static class ConfigKey
        {
            public static class BlitzFuseSetting
            {
                public const string ServerIP = "ServerIP";
                public const string ServerPort = "ServerPort";
            }
        }
        #endregion
        /// <summary>
        /// Returns defaultValue when the key is missing or empty. For example, an empty ServerPort
        /// with the default "" gives "", and InitializeRest then logs it as invalid.
        /// </summary>
        public string GetStringValue(string sectionName, string keyName, string defaultValue = "")
        {
            string keyValue = GetKeyValue(sectionName, keyName);
            return !string.IsNullOrEmpty(keyValue) ? keyValue : defaultValue;
        }

        /// <summary>
        /// Reads straight through the INI reader and needs Initialize to have created it.
        /// </summary>
        public string GetKeyValue(string sectionName, string keyName)
        {
            return this._iniFileReader.GetKeyValue(sectionName, keyName);
        }
        /// <summary>
        /// The order matters: the INI reader must exist before InitializeRest reads IP and port,
        /// and the toolbar is built only after the REST server start has been tried. If the config
        /// file is missing, the method returns early. The REST server, the toolbar fields and
        /// _AFLNameList are then left unset, and StrategyToolbarItems returns an array of nulls.
        /// </summary>
        public override void Initialize()
        {
            // The file is expected directly inside the plugin config directory, under the fixed
            // name BlitzFuseConfig.ini.
            System.IO.FileInfo pathToConfigFile = new System.IO.FileInfo(this.StrategyPluginsConfigDirectory.FullName + System.IO.Path.DirectorySeparatorChar + "BlitzFuseConfig.ini");
            if (pathToConfigFile.Exists == false)
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, string.Format("Blitz Fuse Configuration File Not Provided.", "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error));
                return;
            }
            // Must come before InitializeRest, because GetStringValue reads through this reader.
            this._iniFileReader = new QX.Common.Helper.INIFileReader(pathToConfigFile.FullName);
            InitializeRest();
            createToolStripItems();

            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "Already Created Instance:" + StrategyInstanceCollection.GetStrategyInstances().Length.ToString());
            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var si in instances)
            {
                // Find returns null when an instance has no AFLName parameter, and reading .Value
                // then throws NullReferenceException. Nothing in Initialize catches it, so the
                // exception leaves Initialize.
                string n = ((System.Linq.Enumerable.ToList(si.StrategyParameters).Find(iterator => iterator.Name == "AFLName")).Value).ToString();
                // Keeps the list free of duplicates. Three instances with AFL names A, A and B
                // give the list [A, B].
                if (!_AFLNameList.Contains(n))
                {
                    _AFLNameList.Add(n);
                }

            }
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "ESB connection Initiated...");
        }
        /// <summary>
        /// An empty IP or port is only logged at trace level, and the start is still attempted. Any
        /// exception, including one from a malformed URL, is logged rather than thrown, so
        /// Initialize always goes on to build the toolbar.
        /// </summary>
        private void InitializeRest()
        {
            try
            {
                this._nodeRestServer = new XTS.RestLib.RestServer();
                string logValue = string.Empty;
                string errorString = string.Empty;
                string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                path = System.IO.Path.GetDirectoryName(path);
                this._restServerIP = GetStringValue(ConfigSection.BlitzFuseSetting, ConfigKey.BlitzFuseSetting.ServerIP);
                this._restServerPort = GetStringValue(ConfigSection.BlitzFuseSetting, ConfigKey.BlitzFuseSetting.ServerPort);
                if (string.IsNullOrEmpty(this._restServerIP))
                {
                    logValue = string.Format("{0} Supplied Server IP is not valid.", _blitzFuseLogFormatterPrefix);
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, logValue);
                }
                if (string.IsNullOrEmpty(this._restServerPort))
                {
                    logValue = string.Format("{0} Supplied Port is not valid.", _blitzFuseLogFormatterPrefix);
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, logValue);
                }

                // A failed start is only logged. The plugin keeps running without a signal
                // endpoint.
                if (!StartRestServer(out errorString))
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, "Rest Server not started: " + errorString);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, "Exception Occured in PortfolioListUserControl -> InitializeRest. Error : " + ex.Message);
            }
        }
        /// <summary>
        /// Returns true only when the server actually started. Otherwise it returns false with the
        /// reason in errorString: already started, a failure reported by StartServer, or an
        /// exception message.
        /// </summary>
        private bool StartRestServer(out string errorString)
        {
            try
            {
                errorString = string.Empty;
                if (this._isRestServerStarted)
                {
                    errorString = "BlitzFuse server already started.";
                    return false;
                }
                string url = $"http://{this._restServerIP }:{this._restServerPort}/AmiFuse/";
                // The processor's type name is passed to the REST server as its name.
                string name = nameof(SmartExecutorUI.BlitzFuseSignalProcessor);
                Uri serBaseAddress = new Uri(url);

                // The singleton is initialised before the server is bound to it. This object is
                // passed twice, as the ICustomizationHandler and as the ILogger it implements,
                // together with the URL.
                SmartExecutorUI.BlitzFuseSignalProcessor.Instance.Init(this, this, url);
                _nodeRestServer.Init(SmartExecutorUI.BlitzFuseSignalProcessor.Instance, this, name, serBaseAddress);

                string internalErrorString = string.Empty;
                // Exceptions from StartServer land in the inner catch, which returns the message
                // without logging it and leaves _isRestServerStarted false.
                try
                {
                    if (_nodeRestServer.StartServer(out internalErrorString))
                    {
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, $"{_blitzFuseLogFormatterPrefix} XTFuse Server Started Successfully...IP : {_restServerIP}, Port : {_restServerPort}");
                        this._isRestServerStarted = true;
                        return true;
                    }
                    string logg = $"{_blitzFuseLogFormatterPrefix} XTFuse Server Start failed...Reason : {internalErrorString}";
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, logg);
                    // Left false after a failed start, so a later call may try again.
                    this._isRestServerStarted = false;
                    errorString = logg;
                    return false;
                }
                catch (Exception ex)
                {
                    errorString = ex.Message;
                    return false;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, "Exception Occured in PortfolioListUserControl -> StartRestServer. Error : " + ex.Message);
                errorString = ex.Message;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// The single instance is wrapped in a list so that the same ChangeParameter form serves
        /// both this host request and the multi-selection ChangePara button.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(CYTEVIO.Blitz.Core.StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            List<CYTEVIO.Blitz.Core.StrategyInstanceInfo> strategyInstanceInfos = new List<CYTEVIO.Blitz.Core.StrategyInstanceInfo>();
            strategyInstanceInfos.Add(strategyInstanceInfo);


            return new ChangeParameter(this, strategyInstanceInfos, StrategyInstanceCollection);
        }
        /// <summary>
        /// Checks the three toolbar times before opening the creation view. With the defaults
        /// 09:00:00, 15:15:00 and 15:30:00 the gaps are 22500 s, 23400 s and 900 s, all positive,
        /// so it passes. If cut equals start, the gap is 0 and the method returns null without
        /// showing the view.
        /// </summary>
        public override Form GetStrategyCreationDialog(CYTEVIO.Blitz.Core.StrategyInfo strategyInfo)
        {


            try
            {


                // A null provider means the current culture is used. Text that is not exactly
                // two-digit 24-hour HH:mm:ss throws FormatException, which is caught below. All
                // three times parse onto the same date, so a session that crosses midnight can
                // never pass these checks.
                var CutTime = DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null);
                var EndTime = DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null);
                var StarTime = DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null);
                int sec = (int)(DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null)
                    .Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (sec <= 0)
                {
                    MessageBox.Show("CUT Time Should be greater than strat time", "ERROR");
                    return null;
                }
                sec = (int)(DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null)
                    .Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (sec <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return null;
                }
                sec = (int)(DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null)
                    .Subtract(DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (sec <= 0)
                {
                    MessageBox.Show("End Time Should be greater than Cut time", "ERROR");
                    return null;
                }





            }
            catch (FormatException ex)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return null;

            }


            // The view is shown modally and receives this object, so its code can reach the public
            // fields such as the time boxes. _strategyInfo is stored before Init.
            otcUI = new StrategyParameterView();
            _strategyInfo = strategyInfo;
            otcUI.Init(strategyInfo, StrategyInstanceCollection, this);
            otcUI.ShowDialog();
            otcUI.Dispose();

            return otcUI;
        }

        /// <summary>
        /// Builds a new array on every read, in a fixed order with the manual-signal button first.
        /// Entries are null if Initialize returned before createToolStripItems ran.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolstripItems = new List<ToolStripItem>();
                toolstripItems.Add(_sendManualSignal);
                toolstripItems.Add(_startTime);
                toolstripItems.Add(_cutTime);
                toolstripItems.Add(_endTime);
                toolstripItems.Add(_strategyPara);
                toolstripItems.Add(_LoadInstances);
                toolstripItems.Add(_ChangeParaButton);
                toolstripItems.Add(_squareOffPartButton);
                toolstripItems.Add(_squareOffAllButton);
                return toolstripItems.ToArray();
            }
        }

        /// <summary>
        /// Each item is created only while its field is null, so repeated calls neither replace the
        /// controls nor attach a second Click handler.
        /// </summary>
        private void createToolStripItems()
        {
            #region startTime 
            if (_startTime == null)
            {
                _startTime = new ToolStripTextBox();
                _startTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _startTime.ImageTransparentColor = System.Drawing.Color.LimeGreen;
                _startTime.Name = "_startTime";
                _startTime.Text = "09:00:00";
                _startTime.ToolTipText = "StartTime";

            }
            #endregion
            #region CutTime
            if (_cutTime == null)
            {
                _cutTime = new ToolStripTextBox();
                _cutTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _cutTime.ImageTransparentColor = System.Drawing.Color.LimeGreen;
                _cutTime.Name = "_CutTime";
                _cutTime.Text = "15:15:00";
                _cutTime.ToolTipText = "CutOffTime";
            }


            #endregion
            if (_endTime == null)
            {
                _endTime = new ToolStripTextBox();
                _endTime.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _endTime.ImageTransparentColor = System.Drawing.Color.LimeGreen;
                _endTime.Name = "_endTime";
                _endTime.Text = "15:30:00";
                _endTime.ToolTipText = "EndTime";
            }
            if (_ChangeParaButton == null)
            {
                _ChangeParaButton = new ToolStripButton();
                _ChangeParaButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _ChangeParaButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _ChangeParaButton.Name = "toolStripChangeParameters";
                _ChangeParaButton.Text = "ChangePara";
                _ChangeParaButton.BackColor = Color.LightBlue;
                // Every button is wired to its handler here, once, at creation.
                _ChangeParaButton.Click += new EventHandler(this._changeParaButton_Click);
            }
            if (_LoadInstances == null)
            {
                _LoadInstances = new ToolStripButton();
                _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _LoadInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
                _LoadInstances.Name = "toolStripLoadInstances";
                _LoadInstances.Text = "LoadFromCSV";
                _LoadInstances.BackColor = Color.LightSkyBlue;
                _LoadInstances.Click += new EventHandler(this._LoadInstances_Click);
            }
            if (_squareOffPartButton == null)
            {
                _squareOffPartButton = new ToolStripButton();
                _squareOffPartButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffPartButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffPartButton.Name = "toolStripAddInstances";
                _squareOffPartButton.Text = "SquareOff(Part)";
                _squareOffPartButton.BackColor = Color.LightSteelBlue;
                _squareOffPartButton.Click += new EventHandler(this._SqaureOffPart_Click);
            }
            if (_sendManualSignal == null)
            {
                _sendManualSignal = new ToolStripButton();
                _sendManualSignal.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _sendManualSignal.ImageTransparentColor = System.Drawing.Color.Magenta;
                _sendManualSignal.Name = "ManualSignal";
                _sendManualSignal.Text = "ManualSignal";
                _sendManualSignal.BackColor = Color.LimeGreen;
                _sendManualSignal.Click += new EventHandler(this._ManualSignal_Click);
            }
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOff(All)";
                _squareOffAllButton.BackColor = Color.LightSlateGray;
                _squareOffAllButton.Click += new EventHandler(this._squareOffAllButton_Click);
            }
            if (_strategyPara == null)
            {
                _strategyPara = new ToolStripButton();
                _strategyPara.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _strategyPara.ImageTransparentColor = System.Drawing.Color.Magenta;
                _strategyPara.Name = "toolStripButtonChangePera";
                _strategyPara.Text = "Parameters";
                _strategyPara.Click += new EventHandler(this._changePeraButton_Click);

            }
        }
        /// <summary>
        /// Opens ChangeParameter for all instances selected on the instance page. With nothing
        /// selected it shows an error and opens nothing.
        /// </summary>
        private void _changeParaButton_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "ChangePara Clicked");
            IStrategyInstanceRuntimePropertyInfo[] infos = StrategyInstancePageAccesor.GetMultipleSelectedStrategyInstances();
            if (infos.Length == 0)
            {
                MessageBox.Show("Select atlest one instance", "ERROR");

            }
            else
            {
                List<CYTEVIO.Blitz.Core.StrategyInstanceInfo> s = new List<CYTEVIO.Blitz.Core.StrategyInstanceInfo>();
                foreach (var stratInst in infos)
                {
                    s.Add(stratInst.StrategyInstanceInfo);

                }
                ChangeParameter editParameterFormObj = new ChangeParameter(this, s, StrategyInstanceCollection);
                editParameterFormObj.ShowDialog();

            }

        }
        /// <summary>
        /// Builds distinct symbol and AFL lists from InstanceName split on '$', taking segment 1 as
        /// the symbol and segment 3 as the AFL name. For "X$NIFTY$Y$Trend" that gives NIFTY and
        /// Trend. A name with fewer than four segments throws IndexOutOfRangeException, which this
        /// handler does not catch. Sorting by ID first makes the lists follow first appearance in
        /// instance ID order.
        /// </summary>
        private void _SqaureOffPart_Click(object sender, EventArgs e)
        {

            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, (i1, i2) =>
            i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));
            List<string> SymbolNameList = new List<string>();
            List<string> AflNameList = new List<string>();
            foreach (var si in instances)
            {
                if (!SymbolNameList.Contains(si.InstanceName.Split('$')[1]))
                    SymbolNameList.Add(si.InstanceName.Split('$')[1]);
                if (!AflNameList.Contains(si.InstanceName.Split('$')[3]))
                    AflNameList.Add(si.InstanceName.Split('$')[3]);

            }
            // Shown modelessly and given this object, so the toolbar stays usable while the form
            // is open.
            SquareOffStrategyLevel sq = new SquareOffStrategyLevel(this, SymbolNameList, AflNameList);
            sq.Show();

        }
        /// <summary>
        /// Builds the same symbol and AFL lists as the partial square-off handler, with the same
        /// '$' segment rules, and passes them to the manual-signal form.
        /// </summary>
        private void _ManualSignal_Click(object sender, EventArgs e)
        {
            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, (i1, i2) =>
            i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));
            List<string> SymbolNameList = new List<string>();
            List<string> AflNameList = new List<string>();
            foreach (var si in instances)
            {
                if (!SymbolNameList.Contains(si.InstanceName.Split('$')[1]))
                    SymbolNameList.Add(si.InstanceName.Split('$')[1]);
                if (!AflNameList.Contains(si.InstanceName.Split('$')[3]))
                    AflNameList.Add(si.InstanceName.Split('$')[3]);

            }
            ManualSignalStrategyLevel sq = new ManualSignalStrategyLevel(this, SymbolNameList, AflNameList);
            sq.Show();

        }
        /// <summary>
        /// Called for each incoming order. Modes are compared case-insensitively. For Buy with
        /// price 100.5, profit 2, stop-loss 1 and quantity 50 the signal is
        /// "Buy&amp;100.5&amp;2&amp;1&amp;50". Short produces the same format with "Sell". Sell
        /// maps to "LX" and Cover to "SX". Any other mode is logged and ignored, and errorString2
        /// stays empty.
        /// </summary>
        public void ProcessSignal(OrderInfo orderInfo, out string errorString2)
        {
            errorString2 = string.Empty;
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "***************************************( Data Recived V1)***************************************");
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "Current Signal:" + orderInfo.OrderMode.ToString() + " " +
                orderInfo.LimitPrice.ToString() + " " + orderInfo.Profit.ToString() + " " + orderInfo.StopLoss.ToString());
            // This call sits outside the try, so an exception here reaches the caller instead of
            // errorString2.
            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            string mode = orderInfo.OrderMode.ToString();
            string aflName = orderInfo.StrategyID;
            string symbolName = orderInfo.Symbol;
            string lot = orderInfo.Quantity.ToString();
            try
            {
                // Signals go to matching instances in ascending instance ID order. If an exception
                // occurs partway, instances earlier in that order have already received the
                // signal.
                Array.Sort(instances, (i1, i2) =>
                        i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));

                string price = orderInfo.LimitPrice.ToString();
                double profit = orderInfo.Profit;
                double stoploss = orderInfo.StopLoss;
                string buySell = "None";
                if (mode.ToUpper().Equals("BUY"))
                {
                    // Numbers are turned into text with the current culture, so the decimal
                    // separator in the signal string follows the machine's culture settings.
                    buySell = "Buy" + "&" + price + "&" + profit.ToString() + "&" + stoploss.ToString() + "&" + lot;
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "-------------Long Entry signal recevied");
                }
                else if (mode.ToUpper().Equals("SHORT"))
                {
                    buySell = "Sell" + "&" + price + "&" + profit.ToString() + "&" + stoploss.ToString() + "&" + lot;
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "-------------Short Entry signal recevied");
                }
                else if (mode.ToUpper().Equals("SELL"))
                {
                    buySell = "LX";
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "-------------Long Exit signal recevied");
                }
                else if (mode.ToUpper().Equals("COVER"))
                {
                    buySell = "SX";
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "-------------Short Exit signal recevied");
                }
                else
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "-------------Not a valid Signal");
                    return;
                }



                foreach (var si in instances)
                {
                    CYTEVIO.Blitz.Core.StrategyInstanceInfo strategyInstanceInfo = si;
                    #region Check If same symbol name exist
                    // r and r2 are used only for the trace line. A missing parameter throws
                    // NullReferenceException here, which the outer catch turns into errorString2
                    // and which ends the loop.
                    string r = ((System.Linq.Enumerable.ToList(si.StrategyParameters).Find(iterator => iterator.Name == "AFLSymbolName")).Value).ToString();
                    string r2 = ((System.Linq.Enumerable.ToList(si.StrategyParameters).Find(iterator => iterator.Name == "AFLName")).Value).ToString();
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, " Running AFLSymbolName:" + r + "AFLName" + r2);
                    // Both tests are exact, case-sensitive string comparisons: the order's Symbol
                    // against AFLSymbolName and its StrategyID against AFLName. Every instance
                    // that matches gets the signal.
                    if (
                        ((System.Linq.Enumerable.ToList(si.StrategyParameters).Find(iterator => iterator.Name == "AFLSymbolName")).Value).ToString() == symbolName
                        &&
                        ((System.Linq.Enumerable.ToList(si.StrategyParameters).Find(iterator => iterator.Name == "AFLName")).Value).ToString() == aflName


                        )
                    {
                        // The runtime info lists the action commands the instance currently
                        // offers. An instance with none is passed over silently.
                        ActionCommandInfo[] actionCommandInfos = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                        if (actionCommandInfos.Length != 0)
                        {
                            foreach (ActionCommandInfo actionCommandInfo in actionCommandInfos)
                            {
                                // Only the first command with this StaticID is used. Its
                                // CurrentSignal input is set and then the command is run. If the
                                // command has no such field, it still runs with its existing input
                                // values.
                                if (actionCommandInfo.StaticID == new Guid("741D24E0-B0B1-4E71-881A-8190899A599A")//Strategy Function CallBack
                                )
                                {
                                    foreach (ActionCommandFieldInfo actionCommandField in actionCommandInfo.InputFields)
                                    {
                                        if (actionCommandField.Name == "CurrentSignal")
                                        {
                                            actionCommandField.SetValue(buySell);
                                            break;
                                        }

                                    }
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo.StrategyInstanceID, actionCommandInfo);
                                    break;
                                }
                            }

                        }
                    }
                    else
                    {
                        // Logged once for every instance that does not match, so each signal
                        // writes one line per non-matching instance.
                        ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "SecID" + symbolName + "AFLName:" + aflName + " Not running for strategy");
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                // The message goes back to the REST caller through the out parameter. The method
                // itself never throws from inside the try.
                errorString2 = ex.Message;
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, "Exception Occured in ProcessSignal. Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same start/cut/end checks as the creation dialog, then opens the CSV file
        /// browser modally. The browser gets the StrategyInfo property, not the _strategyInfo
        /// field, together with this object.
        /// </summary>
        private void _LoadInstances_Click(object sender, EventArgs e)
        {
            #region StratTime
            try
            {
                var CutTime = DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null);
                var EndTime = DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null);
                var StarTime = DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null);
                int sec = (int)(DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null)
                    .Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (sec <= 0)
                {
                    MessageBox.Show("Cut Time Should be greater than strat time", "ERROR");
                    return;
                }
                sec = (int)(DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null)
                    .Subtract(DateTime.ParseExact(_startTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (sec <= 0)
                {
                    MessageBox.Show("End Time Should be greater than strat time", "ERROR");
                    return;
                }
                sec = (int)(DateTime.ParseExact(_endTime.Text, "HH:mm:ss", null)
                    .Subtract(DateTime.ParseExact(_cutTime.Text, "HH:mm:ss", null)).TotalSeconds);

                if (sec <= 0)
                {
                    MessageBox.Show("End Time Should be greater than Cut time", "ERROR");
                    return;
                }





            }
            catch (FormatException ex)
            {
                MessageBox.Show("Provide Proper Time format HH:mm:ss", "ERROR");
                return;

            }
            ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "_LoadInstances_ Clicked");
            _instanceFormObj = new FileBrowser();
            _instanceFormObj.Init(StrategyInfo, StrategyInstanceCollection, this);
            _instanceFormObj.ShowDialog();
            #endregion
        }
        /// <summary>
        /// Asks for confirmation first. It then runs, for each instance in ascending ID order, the
        /// first action command with the square-off StaticID. An exception stops the loop, so later
        /// instances are left as they are and the error is only logged.
        /// </summary>
        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "SquareOff Clicked");
                DialogResult dialogResult = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "GO Ahead");
                    CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
                    Array.Sort(instances, (i1, i2) =>
                    i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));

                    foreach (var strategyInstanceInfo1 in instances)
                    {
                        ActionCommandInfo[] actionCommandInfos = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo1.StrategyInstanceID).ActionCommandInfoArray;
                        if (actionCommandInfos.Length != 0)
                        {
                            foreach (ActionCommandInfo actionCommandInfo in actionCommandInfos)
                            {
                                if (actionCommandInfo.StaticID == new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD") //SquareOff
                                )
                                {
                                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "sqrOff Now Instance: " + strategyInstanceInfo1.InstanceName);
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo1.StrategyInstanceID, actionCommandInfo);
                                    // The pause runs on the UI thread between instances. Twenty
                                    // instances with that command keep the UI blocked for about
                                    // ten seconds.
                                    Thread.Sleep(500);
                                    break;
                                }
                            }
                        }

                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Trace, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(QX.Common.Lib.LogType.Error, $"Exception Occured in _squareOffAllButton_Click. Reason : {ex.Message}");
            }


        }
        /// <summary>
        /// Shows the shared ChangePara dialog modally. After it closes, it submits every instance's
        /// current parameter set to ChangeStrategyInstanceParameter in ID order; each call's result
        /// and xmlMessage are ignored.
        /// </summary>
        private void _changePeraButton_Click(object sender, EventArgs e)
        {


            if (_changePeraDialog == null)
            {
                _changePeraDialog = new ChangePara();
            }
            _changePeraDialog.ShowDialog();

            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances2 = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances2, (i1, i2) =>
            i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));
            string xmlMessage;

            foreach (var strategyInstanceInfo2 in instances2)
            {

                if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(strategyInstanceInfo2.StrategyInstanceID, strategyInstanceInfo2.StrategyParameters, out xmlMessage))
                {
                        ;
                }




            }



        }




        /// <summary>
        /// Unlike the toolbar handlers, this matches by substring: the name must contain "$symbol$"
        /// and "$afl$". For "X$NIFTY$Y$Trend$Z", symbol NIFTY and AFL Trend match. A value in the
        /// last segment, with no '$' after it, does not. Commands run without delay, and nothing
        /// here catches exceptions.
        /// </summary>
        internal void partSquareOffAcrossInstances(string symbolName, string aflName)
        {
            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, (i1, i2) =>
            i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));

            foreach (var si in instances)
            {
                if (si.InstanceName.Contains("$" + symbolName + "$") && si.InstanceName.Contains("$" + aflName + "$"))
                {
                    ActionCommandInfo[] actionCommandInfos = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(si.StrategyInstanceID).ActionCommandInfoArray;
                    if (actionCommandInfos.Length != 0)
                    {
                        foreach (ActionCommandInfo actionCommandInfo in actionCommandInfos)
                        {
                            // Only the first command with this StaticID on each matching instance
                            // is run.
                            if (actionCommandInfo.StaticID == new Guid("698DDE9C-87D2-4907-AAD7-51E05130AFCD") //SquareOff
                            )
                            {


                                StrategyInstanceCollection.ExecuteActionCommand(si.StrategyInstanceID, actionCommandInfo);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a signal in the same price&amp;profit&amp;stoploss&amp;lot format that
        /// ProcessSignal builds, with oSide placed as given. Decimals are formatted with the
        /// current culture. Instances are chosen by the same "$symbol$" and "$afl$" substring rule
        /// as partSquareOffAcrossInstances.
        /// </summary>
        internal void sendManualSignalAcrossInstances(string symbolName, string aflName, string oSide, decimal price, decimal profit, decimal stoploss, decimal lot)
        {
            CYTEVIO.Blitz.Core.StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            Array.Sort(instances, (i1, i2) =>
            i1.StrategyInstanceID.CompareTo(i2.StrategyInstanceID));

            foreach (var si in instances)
            {
                if (si.InstanceName.Contains("$" + symbolName + "$") && si.InstanceName.Contains("$" + aflName + "$"))
                {
                    // Rebuilt for each matching instance from the same arguments, so every match
                    // receives an identical string.
                    string signal = oSide + "&" + price.ToString() + "&" + profit.ToString() + "&" + stoploss.ToString() + "&" + lot.ToString();

                    ActionCommandInfo[] actionCommandInfos = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(si.StrategyInstanceID).ActionCommandInfoArray;
                    if (actionCommandInfos.Length != 0)
                    {
                        foreach (ActionCommandInfo actionCommandInfo in actionCommandInfos)
                        {
                            // As in ProcessSignal, the CurrentSignal input of the first command
                            // with this StaticID is set and the command is run; any other input
                            // fields keep their values.
                            if (actionCommandInfo.StaticID == new Guid("741D24E0-B0B1-4E71-881A-8190899A599A")//Strategy Function CallBack
                            )
                            {
                                foreach (ActionCommandFieldInfo actionCommandField in actionCommandInfo.InputFields)
                                {
                                    if (actionCommandField.Name == "CurrentSignal")
                                    {
                                        actionCommandField.SetValue(signal);
                                        break;
                                    }

                                }
                                StrategyInstanceCollection.ExecuteActionCommand(si.StrategyInstanceID, actionCommandInfo);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The ILogger members are implemented explicitly with empty bodies. Anything logged
        /// through this object's ILogger interface, such as by the REST server or the signal
        /// processor it was passed to, is dropped.
        /// </summary>
        void XTS.Common.Lib.ILogger.WriteLine(XTS.Enums.LogType logType, MessageFetcher messageFetcher)
        {
        }

        void XTS.Common.Lib.ILogger.WriteLine(Exception exp)
        {
        }

        void XTS.Common.Lib.ILogger.TraceFunctionEntry(string className, string functionName)
        {
        }

        void XTS.Common.Lib.ILogger.TraceFunctionExit(string className, string functionName)
        {
        }
    }
}
