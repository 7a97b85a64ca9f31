using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.ClientRepository;

namespace CandleBreakoutStrategyPlugin.Forms
{
    /// <summary>
    /// Creation dialog: the strategy's parameters, a client and a start time. The new instance is
    /// queued in CustomizationProvider.instanceStartTimes, where StartInstances starts it once the
    /// time has passed on the same day.
    /// </summary>
    public partial class InstanceForm : ParameterForm
    {
        private StrategyInfo _strategyInfo;
        private IStrategyInstanceCollection _strategyInstanceCollection;
        private CustomizationProvider _customizationProviderObj;

        public InstanceForm() : base("Create", 72)
        {
            InitializeComponent();
        }

        internal void Init(StrategyInfo strategyInfo, IStrategyInstanceCollection strategyInstanceCollection, CustomizationProvider customizationProviderObj)
        {
            _strategyInfo = strategyInfo;
            _strategyInstanceCollection = strategyInstanceCollection;
            _customizationProviderObj = customizationProviderObj;
            cBxClient.Items.AddRange(ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients);
            // Defaults to now, so unless changed the instance is already due when it is queued.
            dateTimePickerStart.Value = DateTime.Now;
            FillParameters(_strategyInfo.StrategyParameters);
        }

        protected override void buttonOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cBxClient.Text))
            {
                MessageBox.Show("Please select a client", "ERROR");
                return;
            }
            // Null ends here with nothing created.
            StrategyParameterInfo[] parameters = ReadParameters(_strategyInfo.StrategyParameters);
            if (parameters == null)
                return;

            // E.g. "Breakout_3". The counter only advances after a successful create, so a failed
            // attempt reuses the number. The name must not match an existing instance, since the
            // lookup below takes the first with this name.
            string instanceName = string.Format("{0}_{1}", _strategyInfo.Name, CustomizationProvider._instanceNum);
            // Empty map: the instance is created with no IVObject bound.
            KeyValuePair<IVObject, long>[] ivObjectMap = new KeyValuePair<IVObject, long>[0];
            string message = string.Empty;
            if (!_strategyInstanceCollection.CreateStrategyInstance(instanceName, _strategyInfo.ConstantID, cBxClient.Text.Trim(), ivObjectMap, parameters, ref message))
            {
                MessageBox.Show(string.Format("Unable to create {0}. Reason : {1}", instanceName, message), "ERROR");
                return;
            }
            CustomizationProvider._instanceNum++;

            // CreateStrategyInstance gives no id, so the new instance is found by its name.
            StrategyInstanceInfo created = _strategyInstanceCollection.GetStrategyInstances().First(instance => instance.InstanceName == instanceName);
            CustomizationProvider.instanceStartTimes[created.StrategyInstanceID] = dateTimePickerStart.Value;
            // Signalled only after the start time is stored, so whatever waits on the event finds
            // the entry.
            _customizationProviderObj._newInstanceAddedEvent.Set();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
