/*
 * Connects a multi-leg strategy to the host's strategy framework. It opens the creation and
 * parameter-change dialogs and supplies two toolbar buttons: Initialize builds them once, and
 * StrategyToolbarItems hands them out. After a Yes/No prompt, the square-off button goes through
 * every strategy instance and, for each one in LIVE mode, runs the action command whose StaticID
 * equals a fixed Guid. A block of public static fields holds the leg selections and shared limits,
 * so every form and provider object reads and writes one common set of values.
 */
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using QX.Base.Core;
using QX.Common.Lib;
using CYTEVIO.Blitz.Client.Core;
using MultiLegStrategy.Forms;


namespace MultiLegStrategy
{
    [StrategyPlugin("{5291821F-0AD1-4D4E-A66E-6EC36AB71ACE}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        /// <summary>
        /// One static slot for the creation form; each call to GetStrategyCreationDialog replaces
        /// it, so it only ever refers to the most recently opened form.
        /// </summary>
        private static MultiLegStrategy strategyUI = null;
        /// <summary>
        /// Holds the latest parameter-change form; each call to GetStrategyParameterChangeDialog
        /// overwrites it.
        /// </summary>
        private ChangePera _strategyParameterFormObj = null;
        public static string _clientID = "";
        /// <summary>
        /// In the square-off handler, a command is executed only when its StaticID equals this
        /// value; commands with any other ID are skipped.
        /// </summary>
        private static Guid _SQAURE_OFF = new Guid("{B1770CD9-9520-47EF-AB3F-4315D46A680D}");


        public double orderPriceMaxLevel = 0;

        #region strategy parameter storage
        /// <summary>
        /// Each setting comes as four fields, one without a suffix and three suffixed 2, 3 and 4.
        /// They are static, so their values are shared process-wide rather than held per strategy
        /// instance.
        /// </summary>
        public static string comboBoxExchange = null;
        public static string comboBoxExchange2 = null;
        public static string comboBoxExchange3 = null;
        public static string comboBoxExchange4 = null;

        public static string comboBoxSegment = null;
        public static string comboBoxSegment2 = null;
        public static string comboBoxSegment3 = null;
        public static string comboBoxSegment4 = null;

        public static string comboBoxSymbol = null;
        public static string comboBoxSymbol2 = null;
        public static string comboBoxSymbol3 = null;
        public static string comboBoxSymbol4 = null;

        public static string comboBoxExpiry = null;
        public static string comboBoxExpiry2 = null;
        public static string comboBoxExpiry3 = null;
        public static string comboBoxExpiry4 = null;

        public static string comboBoxOptionType = null;
        public static string comboBoxOptionType2 = null;
        public static string comboBoxOptionType3 = null;
        public static string comboBoxOptionType4 = null;

        public static string comboBoxStrikePrice = null;
        public static string comboBoxStrikePrice2 = null;
        public static string comboBoxStrikePrice3 = null;
        public static string comboBoxStrikePrice4 = null;

        public static string comboBoxSide = null;
        public static string comboBoxSide2 = null;
        public static string comboBoxSide3 = null;
        public static string comboBoxSide4 = null;

        public static decimal numericUpDownLot = 0;
        public static decimal numericUpDownLot2 = 0;
        public static decimal numericUpDownLot3 = 0;
        public static decimal numericUpDownLot4 = 0;
        public static decimal entryDiff = 0;
        public static decimal exitDiff = 0;
        public static decimal maxProfit = 0;
        public static decimal maxLoss = 0;
        /// <summary>
        /// cycle starts at 3, while every other numeric setting here starts at 0 and every string
        /// starts as null.
        /// </summary>
        public static decimal cycle = 3;
        public static string comboBoxProdType = null;
        public static string cycleContinue = null;
        public static string selectedLeg = null;
        #endregion

        /// <summary>
        /// ShowDialog blocks until the user closes the form, so the form returned to the host has
        /// already been dismissed. Init receives this provider so the form can call back into it.
        /// </summary>
        public override Form GetStrategyCreationDialog(StrategyInfo strategyInfo)
        {
            strategyUI = new MultiLegStrategy();
            strategyUI.Init(strategyInfo, StrategyInstanceCollection, this);
            strategyUI.ShowDialog();
            return strategyUI;
        }
        /// <summary>
        /// Unlike the creation dialog, this form is initialised but not shown here; displaying it
        /// is left to the caller.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(StrategyInstanceInfo strategyInstanceInfo, IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {

            _strategyParameterFormObj = new ChangePera(this, strategyInstanceInfo);
            _strategyParameterFormObj.Init(strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }
        private ToolStripButton _squareOffAllButton = null;
        private ToolStripButton _ChangeParaButton = null;
        /// <summary>
        /// The null check means the buttons and their Click handlers are created only on the first
        /// call; later calls keep the same objects, so handlers are not attached twice.
        /// </summary>
        public override void Initialize()
        {
            if (_squareOffAllButton == null)
            {
                _squareOffAllButton = new ToolStripButton();
                _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                _squareOffAllButton.Text = "SquareOffAll";
                _squareOffAllButton.BackColor = Color.White;
                _squareOffAllButton.Click += _squareOffAllButton_Click;
                // AccrossChangePara applies the parameters to every instance or to one client's.
                _ChangeParaButton = new ToolStripButton("ChangeParaAll", null, (s, e) => { if (StrategyInstanceCollection.GetStrategyInstanceCount() == 0) MessageBox.Show("No instance to change"); else new AccrossChangePara(this).ShowDialog(); }) { Name = "toolStripButtonChangeParaAll" };
            }

        }
        /// <summary>
        /// Each read builds a new two-element array with square-off first and change-parameters
        /// second.
        /// </summary>
        public override System.Windows.Forms.ToolStripItem[] StrategyToolbarItems
        {
            get
            {
                List<ToolStripItem> toolstripButtonsList = new List<ToolStripItem>();
                // If StrategyToolbarItems is read before Initialize has run, the array holds a
                // null entry for each button.
                toolstripButtonsList.Add(_squareOffAllButton);
                toolstripButtonsList.Add(_ChangeParaButton);
                return toolstripButtonsList.ToArray();
            }

        }

        /// <summary>
        /// Errors are caught at two levels: the outer catch covers the prompt and fetching the
        /// instance list, while the inner one covers each instance on its own. If one instance
        /// fails, the handler logs its ID and moves on to the rest.
        /// </summary>
        void _squareOffAllButton_Click(object sender, EventArgs e)
        {
            DialogResult Result;
            StrategyInstanceInfo[] strategyInstanceInfoArray;
            try
            {
                ApplicationLogger.WriteLine(LogType.ILOG, "SquareOff Clicked");

                Result = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);
                if (Result == DialogResult.Yes)
                {
                    ApplicationLogger.WriteLine(LogType.ILOG, "SQareOff All ");

                    strategyInstanceInfoArray = StrategyInstanceCollection.GetStrategyInstances();

                    foreach (StrategyInstanceInfo strategyInstanceInfo in strategyInstanceInfoArray)
                    {
                        try
                        {
                        // Instances in any mode other than LIVE are left untouched. The runtime
                        // property info is looked up again on the next line rather than reused.
                        if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).StrategyMode == StrategyMode.LIVE)
                        {
                            ActionCommandInfo[] actionCommandInfoArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(strategyInstanceInfo.StrategyInstanceID).ActionCommandInfoArray;
                            foreach (ActionCommandInfo actionCommandInfoObj in actionCommandInfoArray)
                            {
                                if (actionCommandInfoObj.StaticID == _SQAURE_OFF)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(strategyInstanceInfo.StrategyInstanceID, actionCommandInfoObj);
                                    // Stopping at the first match means the square-off command
                                    // runs at most once per instance, even if several commands
                                    // share the ID.
                                    break;
                                }
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            // The exception message is written to the log; nothing is shown to the
                            // user for a failed instance.
                            ApplicationLogger.WriteLine(LogType.ILOG, "SquareOff failed for " + strategyInstanceInfo.StrategyInstanceID + ": " + ex.Message);
                        }
                    }

                }
                else
                {
                    ApplicationLogger.WriteLine(LogType.ILOG, "Aborted");
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLine(LogType.ILOG, "SquareOff All failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Ignores tokens entirely: it always returns true and sets the out pair to a null key and
        /// a null value, so a caller gets no instrument from it.
        /// </summary>
        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null,null);
            return true;
        }


    }
}
