using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BlitzCSVExecutorStrategyPlugin;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;
using QX.Common.Lib;

namespace SmartExecutorUI
{
    /// <summary>
    /// The provider of the SmartExecutor forms: its toolbar loads instances from a CSV file, sets the
    /// bidding settings of the next load, shows positions per AFL, the gateway settings and sends
    /// manual signals. ChangePara is its parameter-change dialog.
    /// </summary>
    [StrategyPlugin("{5C7E2A41-9B3D-4F6A-8E15-2D4C6B8A9F03}")]
    public class MainUIClass : StrategyCustomizationProvider
    {
        #region Settings shared with the forms

        /// <summary>Every AFL name read from the loaded files; connectNow registers them with the gateway.</summary>
        public static List<string> alfList = new List<string>();
        public static string _strategyName = "";
        public static string _esbClient = "";

        // Set by ChangePeraView, written into each instance of the next load.
        public static int _biddingTick = 1;
        public static int _timeOut = 5;
        public static int _attempt = 3;
        public static string _finalAction = "Market";

        #endregion

        /// <summary>StaticID of the strategy's action that reads a manual signal.</summary>
        public static Guid MANUAL_SIGNAL = new Guid("741D24E0-B0B1-4E71-881A-8190899A599A");

        private const string _configFileName = "SmartExecutorConfig.ini";

        public ToolStripTextBox _startTime = null;
        public ToolStripTextBox _endTime = null;
        public ToolStripTextBox _isPositional = null;
        public ToolStripTextBox _maxLoss = null;

        private ToolStripButton _loadInstances = null;
        private ToolStripButton _strategyPara = null;
        private ToolStripButton _aflPosition = null;
        private ToolStripButton _esbSetting = null;
        private ToolStripButton _sendManualSignal = null;

        public List<string> _AFLNameList = new List<string>();

        /// <summary>The port the gateway gave at the last registration.</summary>
        public string _esbPort = "";

        public override void Initialize()
        {
            ReadEsbSetting();
            _esbClient = ClientRepositoryManager.Instance.ConnectedUserInfo.UserID;
            createToolStripItems();
        }

        /// <summary>Gateway host and port from the plugins' config folder (StaticValues, shown by MessagePopUp).</summary>
        private void ReadEsbSetting()
        {
            string path = Path.Combine(StrategyPluginsConfigDirectory.FullName, _configFileName);
            if (!File.Exists(path))
            {
                ApplicationLogger.WriteLine(LogType.Error, "SmartExecutor: " + path + " not found, the gateway is not set");
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (pair.Length != 2) continue;
                if (pair[0].Trim() == "EsbHost") StaticValues.ip = pair[1].Trim();
                if (pair[0].Trim() == "EsbPort") StaticValues.port = pair[1].Trim();
            }
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            ChangePara changePara = new ChangePara();
            changePara.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return changePara;
        }

        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolstripItems = new List<ToolStripItem>();
                toolstripItems.Add(_startTime);
                toolstripItems.Add(_endTime);
                toolstripItems.Add(_isPositional);
                toolstripItems.Add(_maxLoss);
                toolstripItems.Add(_strategyPara);
                toolstripItems.Add(_loadInstances);
                toolstripItems.Add(_aflPosition);
                toolstripItems.Add(_sendManualSignal);
                toolstripItems.Add(_esbSetting);
                return toolstripItems.ToArray();
            }
        }

        private ToolStripTextBox createTextBox(string name, string text, string toolTip)
        {
            ToolStripTextBox textBox = new ToolStripTextBox();
            textBox.Name = name;
            textBox.Text = text;
            textBox.ToolTipText = toolTip;
            return textBox;
        }

        private ToolStripButton createButton(string name, string text, Color backColor, EventHandler onClick)
        {
            ToolStripButton button = new ToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Name = name;
            button.Text = text;
            button.BackColor = backColor;
            button.Click += onClick;
            return button;
        }

        private void createToolStripItems()
        {
            _startTime = createTextBox("_startTime", "09:15:00", "StartTime");
            _endTime = createTextBox("_endTime", "15:15:00", "EndTime");
            _isPositional = createTextBox("_isPositional", "FALSE", "IsPositional");
            _maxLoss = createTextBox("_maxLoss", "50000", "MaxLoss");
            _strategyPara = createButton("toolStripButtonChangePera", "Parameters", Color.LightSteelBlue, _strategyPara_Click);
            _loadInstances = createButton("toolStripLoadInstances", "LoadFromCSV", Color.LightSkyBlue, _loadInstances_Click);
            _aflPosition = createButton("toolStripAFLPosition", "AFLPosition", Color.LightBlue, _aflPosition_Click);
            _sendManualSignal = createButton("ManualSignal", "ManualSignal", Color.LimeGreen, _sendManualSignal_Click);
            _esbSetting = createButton("toolStripEsbSetting", "EsbSetting", Color.LightGray, _esbSetting_Click);
        }

        private void _loadInstances_Click(object sender, EventArgs e)
        {
            ApplicationLogger.WriteLine(LogType.Trace, "LoadFromCSV Clicked");
            FileBrowser fileBrowser = new FileBrowser();
            fileBrowser.Init(StrategyInfo, StrategyInstanceCollection, this);
            fileBrowser.ShowDialog();
        }

        private void _strategyPara_Click(object sender, EventArgs e)
        {
            using (ChangePeraView changePeraView = new ChangePeraView())
            {
                changePeraView.ShowDialog();
            }
        }

        private void _aflPosition_Click(object sender, EventArgs e)
        {
            List<string> aflList = new List<string>();
            aflList.Add("ALL");
            aflList.AddRange(_AFLNameList);
            AFLPositionView aflPositionView = new AFLPositionView(aflList, this);
            aflPositionView.Show();
        }

        private void _esbSetting_Click(object sender, EventArgs e)
        {
            MessagePopUp messagePopUp = new MessagePopUp();
            messagePopUp.Init(this);
            messagePopUp.Show();
        }

        private void _sendManualSignal_Click(object sender, EventArgs e)
        {
            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            if (instances.Length == 0)
            {
                MessageBox.Show("No instance loaded", "Manual Signal");
                return;
            }
            List<string> symbols = instances.Select(si => si.InstanceName.Split('$')[2]).Distinct().ToList();
            List<string> afls = instances.Select(si => si.InstanceName.Split('$')[1]).Distinct().ToList();
            List<string> clients = instances.Select(si => si.ClientID).Distinct().ToList();
            ManualSignalStrategyLevel manualSignal = new ManualSignalStrategyLevel(this, symbols, afls, clients);
            manualSignal.Show();
        }

        /// <summary>
        /// Registers the loaded AFL names with the signal gateway set in the config folder and keeps the
        /// port it answers with; a failure is logged and leaves the port empty.
        /// </summary>
        public void connectNow()
        {
            try
            {
                _esbPort = new EsbConnection1().getPort(StaticValues.ip, StaticValues.port);
                ApplicationLogger.WriteLine(LogType.Trace, "ESB connected, signal port: " + _esbPort);
            }
            catch (Exception ex)
            {
                // Logged only: FileBrowser calls this from its LOAD click after disposing itself, and a
                // message box there keeps its dialog loop from ending under Mono.
                ApplicationLogger.WriteLine(LogType.Error, "ESB connection failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the signal to every instance of the symbol whose AFL and account match ("All" matches
        /// any).
        /// </summary>
        internal void sendManualSignalAcrossInstances(string symbolName, string aflName, string accountName, string signal, string lot)
        {
            foreach (StrategyInstanceInfo si in StrategyInstanceCollection.GetStrategyInstances())
            {
                string[] nameParts = si.InstanceName.Split('$');
                if (nameParts[2] == symbolName && (aflName == "All" || nameParts[1] == aflName) && (accountName == "All" || si.ClientID == accountName))
                {
                    sendManualSignal(StrategyInstanceCollection, si, signal, lot);
                    ApplicationLogger.WriteLine(LogType.Trace, si.InstanceName + " manual signal " + signal + " sent");
                }
            }
        }

        /// <summary>
        /// Sets the manual signal and its quantity (lots times the instrument's lot size) on one instance
        /// and runs the strategy's manual-signal action.
        /// </summary>
        internal static bool sendManualSignal(IStrategyInstanceCollection collection, StrategyInstanceInfo si, string signal, string lot)
        {
            Instrument instrument = ClientRepositoryManager.Instance.InstrumentContainer.GetInstrumentFromID(si.IVObjectToInstrumentIDMap[0].Value);
            StrategyParameterInfo[] parameters = si.StrategyParameters.Select(p => p.Clone()).ToArray();
            parameters.First(p => p.Name == StrategyParameters.manualEntry).Value = signal;
            parameters.First(p => p.Name == StrategyParameters.qty).Value = Convert.ToInt32(lot) * instrument.LotSize;
            string outErrorMsg;
            if (!collection.ChangeStrategyInstanceParameter(si.StrategyInstanceID, parameters, out outErrorMsg))
                return false;
            ActionCommandInfo action = collection.GetStrategyInstanceRuntimePropertyInfo(si.StrategyInstanceID).ActionCommandInfoArray.FirstOrDefault(a => a.StaticID == MANUAL_SIGNAL);
            return action != null && collection.ExecuteActionCommand(si.StrategyInstanceID, action);
        }
    }
}
