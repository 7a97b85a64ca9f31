/*
 * Supplies this strategy plugin's UI hooks: a creation dialog, a parameter-change dialog, and a
 * toolbar button that squares off running instances. Initialize builds the button, and
 * StrategyToolbarItems hands it to the host, so Initialize must run first or the toolbar array
 * holds null. Clicking the button asks for confirmation, then walks every Real-mode instance and
 * executes its action command whose StaticID matches the square-off GUID. The static fields are
 * shared by all provider objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.Core;
using CYTEVIO.Blitz.SimpleGateway.Interface;
using CYTEVIO.Blitz.Client.Core;

using CYTEVIO.Blitz.ClientRepository;
using QX.Base.Core;
using System.Drawing;
using QX.Common.Lib;


using TTInstPluginN.Forms;


namespace ScaplingInstPluginN
{
    [StrategyPlugin("{0CABE334-9082-4FF7-8DD5-65B45BA909E7}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        #region GlobalVariables
        public StrategyInstanceInfo _strategyInstanceInfo = null;


        /// <summary>
        /// Cached so that later creation requests reuse the same form until it has been disposed.
        /// </summary>
        ScalpingInstPlugin otcUI = null;
        /// <summary>
        /// Replaced with a new form on every parameter-change request.
        /// </summary>
        TTInstPlugin.Forms.ChangePara _strategyParameterFormObj = null;


        /// <summary>
        /// Static, so one value is shared by every provider object.
        /// </summary>
        public static string _clientID = "";
        public static int   _instanceNum = 1;
        /// <summary>
        /// Re-created empty on every call to GetStrategyCreationDialog.
        /// </summary>
        public static List<long> _startedStrategyInstanceIDList;


        #region toolbarGlobals
        ToolStripButton _squareOffAllButton = null;

        #endregion
        /// <summary>
        /// Matched against each action command's StaticID to find the square-off command of an
        /// instance.
        /// </summary>
        private static Guid _SQAURE_OFF = new Guid("{28E69529-8A51-4C7F-B57A-153AFFD330D5}");
        #endregion
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            // A form is built and shown only when none exists or the last one was disposed;
            // otherwise the cached form is returned without being shown again.
            if (otcUI == null || (otcUI != null && otcUI.IsDisposed))
            {
                otcUI = new TTInstPluginN.Forms.ScalpingInstPlugin();
                otcUI.Init(strategyInfo, base.StrategyInstanceCollection, this);
                // ShowDialog blocks until the user closes the form, so the form is returned only
                // after that.
                otcUI.ShowDialog();

            }


            // Runs on every call, so reusing the cached form still clears the shared list.
            _startedStrategyInstanceIDList  = new List<long>();

            return otcUI;
        }

        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
           _strategyParameterFormObj = new TTInstPlugin.Forms.ChangePara(this,strategyInstanceInfo);
           _strategyParameterFormObj.Init(strategyInstanceInfo, base.StrategyInstanceCollection);
           return _strategyParameterFormObj;
        }



        public override void Initialize()
        {
  #region _squareOffAllButton
            // The null check keeps repeated Initialize calls from creating a second button or
            // attaching the click handler twice.
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.White;
                this._squareOffAllButton.Click += new System.EventHandler(this._squareOffAllButton_Click);
            }
            #endregion
        }


        public override ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                // Always holds exactly one item, the square-off button.
                List<ToolStripItem> items = new List<ToolStripItem>();
                items.Add(_squareOffAllButton);

                return items.ToArray();
            }
        }




        private void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationLogger.WriteLine(LogType.Info, "SquareOff Clicked");

                DialogResult result1 = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);

                // Any answer other than Yes only logs and returns.
                if (result1 == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.Info, "SQareOff All ");
                    StrategyInstanceInfo[] instances = base.StrategyInstanceCollection.GetStrategyInstances();

                    foreach (StrategyInstanceInfo instance in instances)
                    {
                        // Instances in any mode other than Real are skipped.
                        if (base.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).StrategyMode == StrategyMode.Real)
                        {
                            ActionCommandInfo[] actionList = base.StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).ActionCommandInfoArray;

                            foreach (ActionCommandInfo actionInfo in actionList)
                            {
                                // The break stops at the first match, so each instance gets at
                                // most one square-off command per click.
                                if (actionInfo.StaticID == _SQAURE_OFF)
                                {
                                    base.StrategyInstanceCollection.ExecuteActionCommand(instance.StrategyInstanceID, actionInfo);
                                    break;
                                }
                            }

                        }
                    }
                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.Info, "Aborted");
                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole loop: instances already squared off stay so, and the
                // remaining ones are not reached.
                ApplicationLogger.WriteLine(LogType.Error, "SquareOff All failed: " + ex.ToString());
                MessageBox.Show("SquareOff All failed: " + ex.Message, "SquareOff");
            }

        }



        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            bool isValidSymbol = false;
            isValidSymbol = true;

            return isValidSymbol;
        }
    }


}
