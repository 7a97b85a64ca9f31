/*
 * Edits the execution parameters of one strategy instance. Init must be called first: it stores
 * the instance and its collection and copies the five editable values into the controls. Save
 * builds a cloned parameter array with the edited values and sends it through
 * ChangeStrategyInstanceParameter. It then runs the instance's change-parameters action command if
 * it offers one and closes the form.
 */
using System;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using QX.Base.Core;
using CYTEVIO.Blitz.ClientRepository;

namespace SmartExecutorUI
{
    class ActionCommandGUID
    {
        /// <summary>
        /// Compared against each runtime action command's StaticID to pick the one that applies
        /// changed parameters.
        /// </summary>
        public static Guid CHANGE_PARAMETERS = new Guid("9E411F1E-7E28-4995-98E6-B32406044C52");
    }

    public partial class ChangePara : Form
    {
        public ChangePara()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancel disposes the form without sending anything.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Dispose();
            
        }

        StrategyInstanceInfo _strategyInstanceInfo = null;

        IStrategyInstanceCollection _strategyInstanceCollection = null;
        internal void Init(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceCollection StrategyInstanceCollection)
        {
            
            _strategyInstanceInfo = strategyInstanceInfo;
            _strategyInstanceCollection = StrategyInstanceCollection;
            ShowIcon = false;
            

            this.StartPosition = FormStartPosition.CenterScreen;

            
            // Only the five names below are shown; other parameters are left alone. Names are
            // matched exactly, so an absent one keeps the designer default (e.g. attempt stays 3).
            foreach (StrategyParameterInfo sParaInfo in _strategyInstanceInfo.StrategyParameters)
            {
                switch (sParaInfo.Name)
                {
                    case "exitQty":
                        textExitQty.Text = sParaInfo.Value.ToString();
                        break;
                    case "attempt":
                        textAttempt.Text = sParaInfo.Value.ToString();
                        break;
                    case "biddingTick":
                        textBiddingTick.Text = sParaInfo.Value.ToString();
                        break;
                    case "finalAction":
                        comboBoxFinalAction.Text = sParaInfo.Value.ToString();
                        break;
                    case "timeout":
                        textTimeOut.Text = sParaInfo.Value.ToString();
                        break;

                }
            }
            
        }
        
        private void saveBtn_Click(object sender, EventArgs e)
        {
            StrategyParameterInfo[] ParaMAArray = new StrategyParameterInfo[_strategyInstanceInfo.StrategyParameters.Length];
            for (int i = 0; i < _strategyInstanceInfo.StrategyParameters.Length; i++)
            {
                
               
                // Cloning keeps _strategyInstanceInfo's own parameters unchanged if the change is
                // rejected; the new array has the same length and order.
                StrategyParameterInfo sInfo = _strategyInstanceInfo.StrategyParameters[i].Clone();
                ParaMAArray[i] = sInfo;

                switch (sInfo.Name)
                {
                    case "exitQty":

                        // Values are sent as the raw control text, with no parsing or range check
                        // here.
                        ParaMAArray[i].Value = textExitQty.Text;
                        break;
                    case "attempt":
                        ParaMAArray[i].Value = textAttempt.Text;
                        break;
                    case "biddingTick":
                        ParaMAArray[i].Value = textBiddingTick.Text;
                        break;
                    case "finalAction":
                        ParaMAArray[i].Value = comboBoxFinalAction.Text;
                        break;
                    case "timeout":
                        ParaMAArray[i].Value = textTimeOut.Text;
                        break;
                    // These three are reset on every save, so a pending square-off or manual-entry
                    // flag is cleared, e.g. _sqOff goes back to "0".
                    case "manualEntry":
                        ParaMAArray[i].Value = "NA";
                        break;
                    case "_sqOff":
                        ParaMAArray[i].Value = "0";
                        break;
                    case "_DummysignalType":
                        ParaMAArray[i].Value = "0";
                        break;

                }
            }
            
            
            string outErrorMsg;
            _strategyInstanceCollection.ChangeStrategyInstanceParameter(_strategyInstanceInfo.StrategyInstanceID, ParaMAArray, out outErrorMsg);
            // Success is judged by the error message being null or empty rather than by the call's
            // return value; on an error the form stays open.
            if (!string.IsNullOrEmpty(outErrorMsg))
            {
                MessageBox.Show(outErrorMsg);
                return;
            }
            
             ActionCommandInfo[] actionCommandsInfo = _strategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(_strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;
             if (actionCommandsInfo.Length != 0)
             {
                
                 foreach (var actioncommand in actionCommandsInfo)
                 {
                     // Only the first command with the matching ID runs; if none matches, the
                     // parameters are still saved and the form closes.
                     if (actioncommand.StaticID == ActionCommandGUID.CHANGE_PARAMETERS)
                     {
                         _strategyInstanceCollection.ExecuteActionCommand(_strategyInstanceInfo.StrategyInstanceID, actioncommand);
                         break;
                     }
                 }

             }
            


             // The form is disposed after every successful save.
             this.Dispose();

        }

        private void sendBtn_Click(object sender, EventArgs e)
        {
            // Opens a separate, non-modal manual order window that is given the same instance,
            // collection and this form through Int.
            ManualOrder cM = new ManualOrder();

            cM.Int(_strategyInstanceInfo, _strategyInstanceCollection, this);
            cM.Show();
        }


       
    }
}
