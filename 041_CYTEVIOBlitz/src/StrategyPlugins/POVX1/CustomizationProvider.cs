using System.Windows.Forms;
using CYTEVIO.Blitz.Client.Core;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.Strategy.TWAPX1;

namespace CYTEVIO.Blitz.StrategyPlugins.POVX1
{
    /// <summary>Hosts the POVX1 parameter-change dialog (ChangeParameterUserControl).</summary>
    [StrategyPlugin("{D0B90418-F9EC-45F6-8E52-D0EAA39FAD5A}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        private ChangeParameterUserControl _changeParameterControl = null;

        public override void Initialize()
        {
            // The template list is shared by the TWAP, POV and IS controls and may be filled once only.
            if (TWAPTemplateManager.Instance.GetAvailableTemplates().Length == 0)
                TWAPTemplateManager.Instance.Init();

            _changeParameterControl = new ChangeParameterUserControl();
            _changeParameterControl.Init(StrategyInstanceCollection);
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            _changeParameterControl.ResetActiveStrategyInstance(strategyInstanceRuntimePropertyInfo);
            return _changeParameterControl;
        }
    }
}
