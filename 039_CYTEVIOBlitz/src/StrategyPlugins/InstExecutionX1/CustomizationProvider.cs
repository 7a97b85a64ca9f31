/*
 * Builds one parameter-change dialog, one signal watch and one toolbar button when the host calls
 * Initialize. It then routes host messages into the watch and double-clicked signals into the
 * dialog. GetStrategyParameterChangeDialog records the runtime info it is handed, and
 * OnSignalDoubleClicked reads that record, so a double-click does nothing until the dialog has
 * been requested once. The watch control is lent to a fresh window each time it is shown and taken
 * back on close. Initialize must run first, because every other member uses the fields it sets.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.TWAPX1;

namespace CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1
{
    /// <summary>
    /// Hosts the InstExecutionX1 controls: the parameter-change dialog (ChangeParameterUserControl)
    /// and the signal watch, whose double-clicked signal is loaded into that dialog.
    /// </summary>
    [StrategyPlugin("{4BD1A844-E1CA-406C-9CD6-9638C9DB7D84}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        public delegate void DoubleClickEventHandler(DoubleClickEventArgs e);

        private ChangeParameterUserControl _changeParameterControl = null;
        private SignalWatchUserControl _signalWatch = null;
        private ToolStripButton _signalWatchButton = null;
        /// <summary>
        /// Runtime info from the latest GetStrategyParameterChangeDialog call. It is null until
        /// then and is never cleared, so double-clicks keep loading into that instance after its
        /// dialog closes.
        /// </summary>
        private IStrategyInstanceRuntimePropertyInfo _activeInstance = null;

        public override void Initialize()
        {
            // The template list is shared by the TWAP, POV and IS controls and may be filled once only.
            if (TWAPTemplateManager.Instance.GetAvailableTemplates().Length == 0)
                TWAPTemplateManager.Instance.Init();

            // A single dialog object serves every instance, and each request re-fills it for the
            // instance asked about.
            _changeParameterControl = new ChangeParameterUserControl();
            _changeParameterControl.Init(StrategyInstanceCollection);

            _signalWatch = new SignalWatchUserControl();
            _signalWatch.Init(ApplicationLogger);
            _signalWatch.OnDoubleClicked += OnSignalDoubleClicked;

            _signalWatchButton = new ToolStripButton("Signal Watch");
            _signalWatchButton.Click += (sender, e) => ShowSignalWatch();
        }

        public override ToolStripItem[] StrategyToolbarItems
        {
            // A new array each call, holding the same button created in Initialize.
            get { return new ToolStripItem[] { _signalWatchButton }; }
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            // Recorded before the dialog is filled, so signal double-clicks load into the instance
            // now shown.
            _activeInstance = strategyInstanceRuntimePropertyInfo;
            _changeParameterControl.ResetActiveStrategyInstance(strategyInstanceRuntimePropertyInfo);
            return _changeParameterControl;
        }

        /// <summary>A signal text the host delivers for this strategy's instances.</summary>
        public override void OnHostMessage(string message)
        {
            _signalWatch.AddNewMessage(message);
        }

        private void ShowSignalWatch()
        {
            // A non-null Parent means the watch already sits in an open window. That window is
            // brought forward instead, so at most one watch window exists.
            if (_signalWatch.Parent != null)
            {
                _signalWatch.FindForm().Activate();
                return;
            }
            Form window = new Form { Text = "Signal Watch", Width = 850, Height = 500 };
            window.Controls.Add(_signalWatch);
            // Taking the watch out before the closing window is disposed keeps the control alive
            // with its messages. It also sets Parent back to null, so the next click builds a new
            // window.
            window.FormClosing += (sender, e) => window.Controls.Remove(_signalWatch);
            window.Show();
        }

        /// <summary>
        /// Loads the double-clicked signal's values into the parameter dialog of the instance last
        /// opened with Change; with none opened there is nothing to load into.
        /// </summary>
        private void OnSignalDoubleClicked(DoubleClickEventArgs e)
        {
            if (_activeInstance == null) return;
            SignalInfo signal = e.SignalInfo;
            // Clones keep the instance's own values unchanged. Names not matched below keep their
            // current values. A signal parsed by GetSignalInfoObject carries 0 or false for tags
            // its text lacks, and those values are written too.
            StrategyParameterInfo[] parameters = _activeInstance.StrategyInstanceInfo.StrategyParameters.Select(p => p.Clone()).ToArray();
            foreach (StrategyParameterInfo parameter in parameters)
            {
                switch (parameter.Name)
                {
                    case StrategyParameter.CeilingPrice: parameter.Value = signal.CeilingPrice; break;
                    case StrategyParameter.MaxOpenSlice: parameter.Value = signal.MaxOpenSlice; break;
                    case StrategyParameter.IncludeOwnVolume: parameter.Value = signal.IncludeOwnVolume; break;
                    case StrategyParameter.IncludeFullDayVolume: parameter.Value = signal.IncludeFullDayVolume; break;
                    case StrategyParameter.PercentageOfVolume: parameter.Value = signal.PercentageOfVolume; break;
                    case StrategyParameter.InitialPOVPer: parameter.Value = signal.InitialPOVPer; break;
                    case StrategyParameter.MinPOVPer: parameter.Value = signal.MinPOVPer; break;
                    case StrategyParameter.MaxPOVPer: parameter.Value = signal.MaxPOVPer; break;
                    case StrategyParameter.PositivePriceChgPer: parameter.Value = signal.PositivePriceChgPer; break;
                    case StrategyParameter.NegativeModifyVolPer: parameter.Value = signal.NegativeModifyVolPer; break;
                    case StrategyParameter.NegativePriceChgPer: parameter.Value = signal.NegativePriceChgPer; break;
                    case StrategyParameter.PositiveModifyVolPer: parameter.Value = signal.PositiveModifyVolPer; break;
                }
            }
            _changeParameterControl.UpdateUIFromSignalWatch(parameters, _activeInstance.StrategyInstanceInfo);
            // Show opens the dialog without blocking, so the watch window stays usable.
            _changeParameterControl.Show();
        }
    }
}
