/*
 * Drives a batch of strategy instances through a timed daily cycle built from a symbol list. Each
 * list line is checked against the instrument repository and becomes one instance per client. The
 * instances are then started, cut off, and squared off or stopped by clock. Initialize shows a
 * setup dialog, creates instances from SymbolListFromFile, turns the HH:mm cut-off and end times
 * into moments today, and starts a one-second timer. Each timer stage, once its time condition
 * holds, stops and closes the shared static _timer and hands on to the next stage, which assigns a
 * fresh timer: start, then cut-off, then square-off or stop according to SquareOff. The times,
 * timer, instance counter, started IDs and client lot table are static, so every provider object
 * shares them, and the toolbar buttons break into the chain by stopping the timer first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYTEVIO.Blitz.Client;
using CallExecutorStrategyPlugin.Forms;
using QX.Common.Lib;
using System.Timers;
using QX.Base.Core;
using CYTEVIO.Blitz.Core;
using QX.Base.Common;
using QX.Base.Common.InstrumentInfo;
using AppConstants = CallExecutorStrategyPlugin.Constants;
using CYTEVIO.Blitz.ClientRepository;
using System.IO;
using CYTEVIO.Blitz.Client.Core;


namespace CallExecutorStrategyPlugin
{
    /// <summary>
    /// The overridden members are the StrategyCustomizationProvider hooks for dialogs, toolbar
    /// items and Initialize. The remaining members handle the timer stages and the building of
    /// instances from the symbol list.
    /// </summary>
    [StrategyPlugin("{2626F1AB-A71C-40E5-A9F4-4DE38BE9742B}")]
    public class CustomizationProvider : StrategyCustomizationProvider
    {
        #region Private Members

        private InitializeForm _initalizeFormObj = null;
        private InstanceForm _instanceFormObj = null;
        private StrategyParameterForm _strategyParameterFormObj = null;
        private ToolStripButton _toolStripButtonSquareOffAll = null;
        private ToolStripButton _toolStripButtonInitialize = null;
        private ToolStripLabel _ReEntrtLbl=null;
        /// <summary>
        /// Public, and its text, TRUE or FALSE, is copied into each new instance's ReEntry
        /// parameter by CreateStrategyInstance.
        /// </summary>
        public ToolStripComboBox _ReEntrtCombo = null;
        /// <summary>
        /// Column positions in a comma-separated symbol-list line. A line must split into exactly
        /// TOKEN_TOTALNUMBER (17) columns, indices 0 to 16, or CreateStrategyInstances rejects it.
        /// </summary>
        const int TOKEN_INDEX_CLIENTID = 0;
        const int TOKEN_INDEX_PRODUCTTYPE = 1;
        const int TOKEN_INDEX_EXCHANGE = 2;
        const int TOKEN_INDEX_SEGMENT = 3;
        const int TOKEN_INDEX_SYMBOL = 4;
        const int TOKEN_INDEX_EXPIRY = 5;
        const int TOKEN_INDEX_OPTIONTYPE = 6;
        const int TOKEN_INDEX_STRIKEPRICE = 7;
        const int TOKEN_INDEX_ORDERSIDE = 8;
        const int TOKEN_INDEX_ORDERTYPE = 9;
        const int TOKEN_INDEX_QTY = 10;
        const int TOKEN_INDEX_PRICE = 11;
        const int TOKEN_INDEX_TRIGGERPRICE = 12;
        const int TOKEN_INDEX_TARGETPRICE = 13;
        const int TOKEN_INDEX_STOPLOSS = 14;
        const int TOKEN_INDEX_TRAILING = 15;
        const int TOKEN_INDEX_UserName = 16;
        const int TOKEN_TOTALNUMBER = 17;
        /// <summary>
        /// Tick period of every scheduling timer, so each stage re-checks its clock condition once
        /// per second.
        /// </summary>
        const double INTERVAL_IN_MILLIS = 1000; // 1 seconds
        /// <summary>
        /// The one timer shared by all stages. Each stage stops and closes it and then assigns a
        /// new one, so the toolbar handlers only need to stop whatever it currently holds.
        /// </summary>
        static System.Timers.Timer _timer             = null;
        static DateTime _startTimeDateTime;
        /// <summary>
        /// Cut-off and end moments for today's date, built in Initialize from the HH:mm strings.
        /// </summary>
        static DateTime _cutOffTimeDateTime;
        static DateTime _endTimeDateTime;
        /// <summary>
        /// Next number used in instance display names. It is kept at least one above the current
        /// instance count, so new names carry numbers after the existing ones.
        /// </summary>
        public static int _instanceNum  = 1;
        /// <summary>
        /// IDs of instances that are already started or that existed at Initialize, so
        /// StartStrategyInstances does not start them again. The list is recreated on every
        /// Initialize.
        /// </summary>
        public static List<long> _startedStrategyInstanceIDList;
        /// <summary>
        /// Held as HH:mm text. The property setters accept a value only while these fields are
        /// null.
        /// </summary>
        static string _cutOffTime       = null;
        static string _endTime          = null;
        static bool _squareOff          = false;
        /// <summary>
        /// Raw lines of the symbol list, one instance definition per line. When it is null,
        /// Initialize creates no instances.
        /// </summary>
        static List<string> _symbolListFromFile = null;
        /// <summary>
        /// Maps a client ID to its lot multiplier, stored as text. A line's client must be a key
        /// here, and the value scales the quantity in CreateStrategyInstance.
        /// </summary>
        public static Dictionary<string, string> _clientLot = new Dictionary<string, string>();
        #endregion Private Members

        #region Init
        /// <summary>
        /// Disposes any creation form that is still open before building a new one, so each call
        /// returns a freshly initialised form bound to this provider.
        /// </summary>
        public override System.Windows.Forms.Form GetStrategyCreationDialog(CYTEVIO.Blitz.Core.StrategyInfo strategyInfo)
        {
            if (_instanceFormObj != null && !_instanceFormObj.IsDisposed)
                _instanceFormObj.Dispose();
            _instanceFormObj = new InstanceForm();
            _instanceFormObj.Init(strategyInfo, StrategyInstanceCollection, this);
            return _instanceFormObj;
        }

        /// <summary>
        /// Follows the same pattern as the creation dialog: the previous parameter form is
        /// disposed, and a new one is bound to this provider and the chosen instance.
        /// </summary>
        public override Form GetStrategyParameterChangeDialog(CYTEVIO.Blitz.Core.StrategyInstanceInfo strategyInstanceInfo, CYTEVIO.Blitz.ClientRepository.IStrategyInstanceRuntimePropertyInfo strategyInstanceRuntimePropertyInfo)
        {
            if (_strategyParameterFormObj != null && !_strategyParameterFormObj.IsDisposed)
                _strategyParameterFormObj.Dispose();
            _strategyParameterFormObj = new StrategyParameterForm();
            _strategyParameterFormObj.Init(this, strategyInstanceInfo, StrategyInstanceCollection);
            return _strategyParameterFormObj;
        }
        #endregion Init

        #region StrategyToolBar

        /// <summary>
        /// Returns the re-entry label, the re-entry combo, the square-off button and the
        /// reinitialize button, in that order. CreateToolStripItems builds them during Initialize,
        /// so a read before that gives an array of four nulls.
        /// </summary>
        public override ToolStripItem[] StrategyToolbarItems
        {
            get {
                List<ToolStripItem> toolStripItemList = new List<ToolStripItem>();
                toolStripItemList.Add(_ReEntrtLbl);
                toolStripItemList.Add(_ReEntrtCombo);
                toolStripItemList.Add(_toolStripButtonSquareOffAll);
                toolStripItemList.Add(_toolStripButtonInitialize);
                return toolStripItemList.ToArray();
            }
        }

        /// <summary>
        /// Creates each toolbar item only while it is still null. Repeated Initialize calls from
        /// Reinitialize therefore reuse the same items and do not attach their Click handlers a
        /// second time.
        /// </summary>
        private void CreateToolStripItems()
        {
            if (_toolStripButtonSquareOffAll == null)
            {
                _toolStripButtonSquareOffAll = new ToolStripButton();
                _toolStripButtonSquareOffAll.ForeColor = System.Drawing.Color.Black;
                _toolStripButtonSquareOffAll.BackColor = System.Drawing.Color.Red;
                _toolStripButtonSquareOffAll.Name = "btnTSBSqureOff";
                _toolStripButtonSquareOffAll.Text = "SquareOffAll";
                _toolStripButtonSquareOffAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripButtonSquareOffAll.Click += new EventHandler(_toolStripButtonSquareOffAll_Click);
            }
            if(_ReEntrtLbl==null)
            {
                _ReEntrtLbl=new ToolStripLabel();
                _ReEntrtLbl.ForeColor = System.Drawing.Color.Black;
                _ReEntrtLbl.BackColor = System.Drawing.Color.Red;
                _ReEntrtLbl.Name="ReEntry";
                _ReEntrtLbl.Text="ReEntry";
                _ReEntrtLbl.ToolTipText="ReEntry";
                _ReEntrtLbl.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            if(_ReEntrtCombo==null)
            {
                _ReEntrtCombo=new ToolStripComboBox();
                _ReEntrtCombo.ForeColor = System.Drawing.Color.Black;
                _ReEntrtCombo.BackColor = System.Drawing.Color.Red;
                _ReEntrtCombo.Name="ReEntry";
                _ReEntrtCombo.Text="ReEntry";
                _ReEntrtCombo.Items.Add("TRUE");
                _ReEntrtCombo.Items.Add("FALSE");
                _ReEntrtCombo.ToolTipText="ReEntry";
                _ReEntrtCombo.DisplayStyle=ToolStripItemDisplayStyle.Text;
                // Index 1 is FALSE, so re-entry stays off until the user picks TRUE.
                _ReEntrtCombo.SelectedIndex= 1;
            }

            if (_toolStripButtonInitialize == null)
            {
                _toolStripButtonInitialize = new ToolStripButton();
                _toolStripButtonInitialize.ForeColor = System.Drawing.Color.White;
                _toolStripButtonInitialize.BackColor = System.Drawing.Color.Blue;
                _toolStripButtonInitialize.Name = "btnInitalize";
                _toolStripButtonInitialize.Text = "Reinitialize";
                _toolStripButtonInitialize.DisplayStyle = ToolStripItemDisplayStyle.Text;
                _toolStripButtonInitialize.Click += new EventHandler(toolStripButtonInitialize_Click);
            }
        }

        /// <summary>
        /// Stops the pending stage first, so the timer chain cannot later fire a start, cut-off or
        /// end action after the manual square-off. The chain is not re-armed here.
        /// </summary>
        private void _toolStripButtonSquareOffAll_Click(object sender, EventArgs e)
        {
            if (_timer!=null)
            {
                _timer.Stop();
                _timer.Close();
            }

            SquareOffStrategyInstances();
        }

        private void toolStripButtonInitialize_Click(object sender, EventArgs e)
        {
            // Running instances are closed out and setup is repeated only on Yes. No leaves the
            // current timer chain untouched.
            DialogResult dialogResult = MessageBox.Show("All strategies will be stopped! Continue?", "Reinitalize", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.Close();
                }

                // Closes out according to the SquareOff flag, the same choice
                // CutOffStrategyInstances makes when it arms the end-of-day stage.
                if (SquareOff)
                    SquareOffStrategyInstances();
                else
                    StopStrategyInstances();

                // The CutOffTime and EndTime setters ignore writes while a value is held, so both
                // are cleared here to let the new Initialize accept fresh times.
                _cutOffTime = null;
                _endTime = null;
                Initialize();
            }
        }
        #endregion Toolbar

        #region Strategy Logic

        /// <summary>
        /// Runs the setup dialog and then arms the first timer stage. The dialog is modal, so the
        /// code below runs only after it closes. If either time is still null, only the started-ID
        /// list is reset and nothing is scheduled.
        /// </summary>
        public override void Initialize()
        {
            CreateToolStripItems();
            _initalizeFormObj = new InitializeForm(this);
            _initalizeFormObj.ShowDialog();
            _startedStrategyInstanceIDList = new List<long>();
            if (CutOffTime == null || EndTime == null)
                return;

            // Instances that already exist are recorded as started, so the start stage skips them,
            // and numbering continues after them. For example, with 3 instances _instanceNum
            // becomes 4.
            if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
            {
                _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;

                foreach (var instance in StrategyInstanceCollection.GetStrategyInstances())
                    _startedStrategyInstanceIDList.Add(instance.StrategyInstanceID);
            }
            
            if (_symbolListFromFile != null)
                CreateStrategyInstances();

            // Numbering is refreshed again because CreateStrategyInstances may have added
            // instances.
            if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;

            // The current time is read once, so both moments fall on the same date.
            DateTime now = DateTime.Now;

            // Parsing is exact HH:mm, so "15:20" gives 15:20:00, which is then placed on today's
            // date. Text in any other form throws FormatException here, after the instances have
            // already been created.
            DateTime StartTime = DateTime.ParseExact(CutOffTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            
            _cutOffTimeDateTime = new DateTime(now.Year, now.Month, now.Day, StartTime.Hour, StartTime.Minute, StartTime.Second);
            
            StartTime = DateTime.ParseExact(EndTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture);

            _endTimeDateTime = new DateTime(now.Year, now.Month, now.Day, StartTime.Hour, StartTime.Minute, StartTime.Second);

            // First stage: polls once a second until the start window is reached.
            _timer = new System.Timers.Timer(INTERVAL_IN_MILLIS);
            _timer.Elapsed += new ElapsedEventHandler(StartStrategyInstancesTimerElapsed);
            _timer.Enabled = true;
            _timer.AutoReset = true;
            _timer.Start();
        }

        /// <summary>
        /// Acts once the current time lies between _startTimeDateTime and _cutOffTimeDateTime. Stop
        /// runs before StartStrategyInstances, so Enabled is false and that method arms the cut-off
        /// stage. If the current time is already past cut-off, this check never passes and the
        /// timer keeps ticking.
        /// </summary>
        private void StartStrategyInstancesTimerElapsed(object sender, ElapsedEventArgs e)
        {
            DateTime now = DateTime.Now;
            if (_startTimeDateTime <= now && _cutOffTimeDateTime >= now)
            {
                _timer.Stop();
                _timer.Close();

                // With no instances the timer is already closed and no later stage is armed, so
                // the schedule ends here.
                if (StrategyInstanceCollection.GetStrategyInstanceCount() > 0)
                    StartStrategyInstances();
            }
        }

        /// <summary>
        /// Second stage: once the cut-off moment is reached, closes the timer and runs the cut-off
        /// step, which arms the final stage.
        /// </summary>
        public void CutOffStrategyInstancesTimerElapsed(object sender, ElapsedEventArgs e)
        {
            DateTime now = DateTime.Now;
            if (_cutOffTimeDateTime <= now)
            {
                _timer.Stop();
                _timer.Close();
                CutOffStrategyInstances();
            }
        }

        /// <summary>
        /// Final stage when SquareOff is true: at or after the end time, runs the square-off
        /// command on live instances.
        /// </summary>
        private void SquareOffStrategyInstancesTimerElapsed(object sender, ElapsedEventArgs e)
        {
            DateTime now = DateTime.Now;
            if (_endTimeDateTime <= now)
            {
                _timer.Stop();
                _timer.Close();
                SquareOffStrategyInstances();
            }
        }

        /// <summary>
        /// Final stage when SquareOff is false: at or after the end time, stops the live instances
        /// instead of sending a square-off command.
        /// </summary>
        private void StopStrategyInstancesTimerElapsed(object sender, ElapsedEventArgs e)
        {
            DateTime now = DateTime.Now;
            if (_endTimeDateTime <= now)
            {
                _timer.Stop();
                _timer.Close();
                StopStrategyInstances();
            }
        }

        /// <summary>
        /// Starts every instance that is not yet Live and not in _startedStrategyInstanceIDList,
        /// and sends its entry command. Afterwards it arms the cut-off stage, unless an enabled
        /// timer already exists.
        /// </summary>
        public void StartStrategyInstances()
        {
            string message = string.Empty;
            
            // Started now...Wait till cutoff time
            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            
            foreach (var instance in instances)
            {
                // Live instances are skipped, so a repeated call does not restart running
                // instances or send them a second entry order.
                if(StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).StrategyMode != StrategyMode.Live)
                {
                    if (_startedStrategyInstanceIDList.Count > 0)
                    {
                        if (_startedStrategyInstanceIDList.Contains(instance.StrategyInstanceID))
                        {
                            //  Already started at Initialize()
                            continue;
                        }
                    }   
                 
                    // The ID is recorded only after a successful start, so an instance that failed
                    // to start is tried again on a later call.
                    if (StrategyInstanceCollection.StartStrategyInstance(instance.StrategyInstanceID, ref message))
                    {
                        _startedStrategyInstanceIDList.Add(instance.StrategyInstanceID);
                        ApplicationLogger.WriteLine(LogType.INFORMATORY, string.Format("Started Strategy {0}", instance.InstanceName));

                        // Place Entry Order
                        ActionCommandInfo[] actionCommandArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).ActionCommandInfoArray;
                        // The entry order is the first command whose StaticID equals
                        // PLACE_ENTRY_ORDER. If commands exist but none match, the instance stays
                        // started and no entry order is sent.
                        if (actionCommandArray.Length != 0)
                        {
                            foreach (ActionCommandInfo actionCommandInfo in actionCommandArray)
                            {
                                if (actionCommandInfo.StaticID == AppConstants.ActionCommandGUID.PLACE_ENTRY_ORDER)
                                {
                                    StrategyInstanceCollection.ExecuteActionCommand(instance.StrategyInstanceID, actionCommandInfo);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // An instance with no action commands cannot place its entry, so it is
                            // stopped again right after starting. Its ID stays in the started
                            // list.
                            ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to Fetch Action Commands {0}", instance.InstanceName));

                            // Stop
                            if (!StrategyInstanceCollection.StopStrategyInstance(instance.StrategyInstanceID, ref message))
                                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to stop Strategy {0}. Reason : {1}", instance.InstanceName, message));
                        }
                    }
                    else
                        ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to start Strategy {0}. Reason : {1}", instance.InstanceName, message));
                }
            }

            // An enabled timer means a stage is already running, so no second cut-off timer is
            // created. After the start stage's Stop, Enabled is false, and the cut-off timer is
            // armed.
            if(_timer != null)
            {
                if (_timer.Enabled)
                {
                    return;
                }
            }

            _timer = new System.Timers.Timer(INTERVAL_IN_MILLIS);
            _timer.Elapsed += new ElapsedEventHandler(CutOffStrategyInstancesTimerElapsed);
            _timer.Enabled = true;
            _timer.AutoReset = true;
            _timer.Start();
        }

        /// <summary>
        /// Sends the CUT_OFF command to each Live instance, then arms the end-of-day stage that
        /// SquareOff selects.
        /// </summary>
        private void CutOffStrategyInstances()
        {
            ActionCommandInfo placeOrders = null;

            // The command is looked up on the first instance only and reused for all, so every
            // instance must expose the same commands. With no instances there is none to look up.
            ActionCommandInfo[] actionCommandArray = StrategyInstanceCollection.GetStrategyInstanceCount() == 0 ? new ActionCommandInfo[0] : StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(StrategyInstanceCollection.GetStrategyInstances()[0].StrategyInstanceID).ActionCommandInfoArray;

            if (actionCommandArray.Length != 0)
            {
                foreach (ActionCommandInfo iterator in actionCommandArray)
                {
                    if (iterator.StaticID == AppConstants.ActionCommandGUID.CUT_OFF)
                    {
                        placeOrders = iterator;
                        break;
                    }
                }
            }

            string message = string.Empty;

            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();

            foreach (var instanceIterator in instances)
            {
                // Only Live instances receive the command; stopped or never-started instances are
                // left as they are.
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instanceIterator.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                {
                    StrategyInstanceCollection.ExecuteActionCommand(instanceIterator.StrategyInstanceID, placeOrders);
                }

            }

            // Both branches create a new one-second timer. Only the Elapsed handler differs:
            // square-off in one, stop in the other.
            if (SquareOff)
            {
                _timer = new System.Timers.Timer(INTERVAL_IN_MILLIS);
                _timer.Elapsed += new ElapsedEventHandler(SquareOffStrategyInstancesTimerElapsed);

            }
            else
            {
                _timer = new System.Timers.Timer(INTERVAL_IN_MILLIS);
                _timer.Elapsed += new ElapsedEventHandler(StopStrategyInstancesTimerElapsed);

            }
            _timer.Enabled = true;
            _timer.AutoReset = true;
            _timer.Start();
        }

        /// <summary>
        /// Sends the SQAURE_OFF command, looked up on the first instance as in
        /// CutOffStrategyInstances, to each Live instance. With no instances it returns before the
        /// first element is read.
        /// </summary>
        private void SquareOffStrategyInstances()
        {
            if (StrategyInstanceCollection.GetStrategyInstanceCount() == 0)
                return;

            ActionCommandInfo placeOrders = null;

            ActionCommandInfo[] actionCommandArray = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(StrategyInstanceCollection.GetStrategyInstances()[0].StrategyInstanceID).ActionCommandInfoArray;

            if (actionCommandArray.Length != 0)
            {
                foreach (ActionCommandInfo iterator in actionCommandArray)
                {
                    if (iterator.StaticID == AppConstants.ActionCommandGUID.SQAURE_OFF)
                    {
                        placeOrders = iterator;
                        break;
                    }
                }
            }

            string message = string.Empty;

            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();

            foreach (var instance in instances)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                {
                        StrategyInstanceCollection.ExecuteActionCommand(instance.StrategyInstanceID, placeOrders);
                }

            }
        }

        /// <summary>
        /// Stops each Live instance and logs the outcome, including the reason text returned on
        /// failure. Instances that are not live are not touched.
        /// </summary>
        private void StopStrategyInstances()
        {
            string message = string.Empty;

            StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
            
            foreach (var instance in instances)
            {
                if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).StrategyMode == StrategyMode.Live)
                {
                if (StrategyInstanceCollection.StopStrategyInstance(instance.StrategyInstanceID, ref message))
                    ApplicationLogger.WriteLine(LogType.INFORMATORY, string.Format("Stopped Strategy {0}", instance.InstanceName));
                else
                    ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to stop Strategy {0}. Reason : {1}", instance.InstanceName, message));
                }
            }
        }

        /// <summary>
        /// Turns each line of _symbolListFromFile into one or more instances. In order, a line must
        /// pass the 17-column count, the symbol lookup, the order-parameter checks and the client
        /// checks. A failure at any of these is logged with the line number, and the loop moves on
        /// to the next line.
        /// </summary>
        public  void CreateStrategyInstances()
        {
            int lineCount = 1;
            foreach (var line in _symbolListFromFile)
            {

                // Keeps _instanceNum above the instance count. For example, with 5 instances and
                // _instanceNum at 3, it becomes 6.
                if (!(StrategyInstanceCollection.GetStrategyInstanceCount() < _instanceNum))
                    _instanceNum = StrategyInstanceCollection.GetStrategyInstanceCount() + 1;
                lineCount++;
                // All spaces are removed before splitting, so "C1, P ,E" gives C1, P and E. An
                // empty column stays an empty string, which the validators reject wherever that
                // column is required.
                string[] tokens = line.Replace(" ", "").Split(',');

                // A valid line has 17 fields in this order: client, product, exchange, segment,
                // symbol, expiry, option type, strike, side, order type, quantity, price, trigger,
                // target, stop loss, trailing, user name. A line with 16 or 18 fields is rejected.
                if (tokens.Length == TOKEN_TOTALNUMBER)
                {
                    KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap;
                    if (ValidateSymbol(tokens, out instrumentToIVObjectMap))
                    {
                        if (instrumentToIVObjectMap.Key != null && instrumentToIVObjectMap.Value != null)
                        {
                            if (ValidateOrderParameters(tokens))
                            {
                                // Client ID A stands for every client assigned to the connected
                                // user. Any other ID must be a key in _clientLot.
                                if (_clientLot.Keys.Contains(tokens[TOKEN_INDEX_CLIENTID])||tokens[TOKEN_INDEX_CLIENTID].Equals("A"))
                                {
                                    if (tokens[TOKEN_INDEX_CLIENTID].Equals("A"))
                                    {
                                        // Each assigned client that has a lot entry gets its own
                                        // instance from this line, with its own multiplier.
                                        // Assigned clients without an entry are logged and
                                        // skipped.
                                        string[] assignedClient = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;

                                        for (int i = 0; i < assignedClient.Length; i++)
                                        {
                                            if (_clientLot.Keys.Contains(assignedClient.ElementAt(i)))
                                            {
                                                ApplicationLogger.WriteLine(LogType.INFORMATORY, "Creating Instance for Client ID " + assignedClient.ElementAt(i));
                                                // STOP and MARKET lines pass ValidateOrderParameters
                                                // but are refused here, so only LIMIT, STOPMARKET
                                                // and STOPLIMIT lines become instances.
                                                if (tokens[TOKEN_INDEX_ORDERTYPE].ToUpper() == "STOP" || tokens[TOKEN_INDEX_ORDERTYPE].ToUpper() == "MARKET")
                                                {
                                                    ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to Create Instance  As Market Order Not allowed for {0} at File Line Number {1}", instrumentToIVObjectMap.Value.DisplayName, lineCount));
                                                }
                                                else 
                                                    if (CreateStrategyInstance(tokens, instrumentToIVObjectMap, assignedClient.ElementAt(i), _clientLot[assignedClient.ElementAt(i)]))
                                                    ApplicationLogger.WriteLine(LogType.INFORMATORY, string.Format("Sucessfuly Created/Modified Instance for {0}", instrumentToIVObjectMap.Value.DisplayName));
                                                else
                                                    ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to Create Instance for {0} at File Line Number {1}", instrumentToIVObjectMap.Value.DisplayName, lineCount));
                                            }
                                            else
                                                { ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Client Not Found in Clint Matrix File {0}", assignedClient.ElementAt(i))); }
                                        
                                           
                                        }
                                    }
                                    else
                                    {
                                        // A specific client must also be assigned to the connected
                                        // user, not only be present in the lot table.
                                        string[] assignedClient = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
                                        if (assignedClient.Contains(tokens[TOKEN_INDEX_CLIENTID]))
                                        {
                                             if (_clientLot.Keys.Contains(tokens[TOKEN_INDEX_CLIENTID]))
                                             {   
                                                if (tokens[TOKEN_INDEX_ORDERTYPE].ToUpper() == "STOP" || tokens[TOKEN_INDEX_ORDERTYPE].ToUpper() == "MARKET")
                                                { ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to Create Instance  As Market Order Not allowed for {0} at File Line Number {1}", instrumentToIVObjectMap.Value.DisplayName, lineCount)); }
                                                else
                                                    if (CreateStrategyInstance(tokens, instrumentToIVObjectMap, tokens[TOKEN_INDEX_CLIENTID], _clientLot[tokens[TOKEN_INDEX_CLIENTID]]))
                                                    ApplicationLogger.WriteLine(LogType.INFORMATORY, string.Format("Sucessfuly Created/Modified Instance for {0}", instrumentToIVObjectMap.Value.DisplayName));

                                                else
                                                    {
                                                     ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to Create Instance for {0} at File Line Number {1}", instrumentToIVObjectMap.Value.DisplayName, lineCount));
                                                    }
                                            }
                                             else { 
                                                 
                                                 ApplicationLogger.WriteLine(LogType.ERROR, tokens[TOKEN_INDEX_CLIENTID] + " ClientId not in Input"); 
                                             }
                                        }
                                        else
                                        {
                                            ApplicationLogger.WriteLine(LogType.ERROR, " Client ID Not Found at Registered Client File");
                                            ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Client Id:{0} at File Line Number {1}", tokens[TOKEN_INDEX_CLIENTID], lineCount));
                                        }
                                    }
                                   
                                   
                                }
                                else

                                {
                                    
                                        // Reached when the client is neither A nor a key in
                                        // _clientLot. The log includes the lot table's entry
                                        // count, which is 0 if no lot entries were loaded.
                                        ApplicationLogger.WriteLine(LogType.ERROR, string.Format("@@@-->Client ID Not Found in Client Matrix File{0} at Line No.{1} And Size Of Client Matrix File:{2}", tokens[TOKEN_INDEX_CLIENTID], lineCount,_clientLot.Count));                                    
                                }
                            }
                            else
                                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Order Parameters for {0} at File Line Number {1}", instrumentToIVObjectMap.Value.DisplayName, lineCount));
                        }
                        else
                            ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Symbol Details for {0} at File Line Number {1}", tokens[TOKEN_INDEX_SYMBOL], lineCount));
                    }
                    else
                        ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Symbol Details for {0} at File Line Number {1}", tokens[TOKEN_INDEX_SYMBOL], lineCount));
                }
                else
                    ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Number of Columns for {0} at File Line Number {1}", tokens.Length > TOKEN_INDEX_SYMBOL ? tokens[TOKEN_INDEX_SYMBOL] : line, lineCount));
            }
        }

        /// <summary>
        /// Builds a parameter set for one client and instrument. It then either updates an existing
        /// instance with the same display name or creates a new one. It returns false when
        /// validation or creation fails, and true when an instance is created or a same-named one
        /// is found.
        /// </summary>
        private bool CreateStrategyInstance(string[] tokens, KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap, string clientID, string multipler)
        {
            string message = default(string);
            // Each of the strategy's parameter definitions is cloned, so the changes below go into
            // the copies in strategyParameterInfoArray. Parameters not named in the loop keep
            // their cloned value.
            StrategyParameterInfo[] strategyParameterInfoArray = new StrategyParameterInfo[StrategyInfo.StrategyParameters.Length];

            for (int i = 0; i < StrategyInfo.StrategyParameters.Length; i++)
            {
                StrategyParameterInfo strategyParameterInfo = StrategyInfo.StrategyParameters[i].Clone();
                strategyParameterInfoArray[i] = strategyParameterInfo;

                // Values are matched by exact parameter name. Product, side and order type are
                // upper-cased. A numeric column that fails to parse leaves the clone's value
                // unchanged.
                if (strategyParameterInfo.Name == "Order Routing Enabled")
                    strategyParameterInfoArray[i].Value = true;
                else if (strategyParameterInfo.Name == "UserGivenName")
                    strategyParameterInfoArray[i].Value = tokens[TOKEN_INDEX_UserName];
                else if (strategyParameterInfo.Name == "ProductType")
                    strategyParameterInfoArray[i].Value = tokens[TOKEN_INDEX_PRODUCTTYPE].ToUpper();
                else if (strategyParameterInfo.Name == "OrderSideObj")
                    strategyParameterInfoArray[i].Value = tokens[TOKEN_INDEX_ORDERSIDE].ToUpper();
                else if (strategyParameterInfo.Name == "SymbolName")
                    strategyParameterInfoArray[i].Value = tokens[TOKEN_INDEX_SYMBOL];
                else if (strategyParameterInfo.Name == "OrderTypeObj")
                    strategyParameterInfoArray[i].Value = tokens[TOKEN_INDEX_ORDERTYPE].ToUpper();
                else if (strategyParameterInfo.Name == "ReEntry")
                    strategyParameterInfoArray[i].Value = (_ReEntrtCombo.Text == "TRUE")?true:false;
                else if (strategyParameterInfo.Name == "Quantity")
                {
                    // Quantity is the line's quantity times the client's lot multiplier, rounded
                    // up. For example, 10 × 1.5 = 15, and 7 × 1.5 = 10.5, which becomes 11. If
                    // either value fails to parse, the default is kept.
                    double txtQty;
                    if (double.TryParse(tokens[TOKEN_INDEX_QTY], out txtQty))
                    {
                        double multi;
                        if (double.TryParse(multipler, out multi))
                            strategyParameterInfoArray[i].Value = Math.Ceiling(txtQty * multi);
                    }
                }
                else if (strategyParameterInfo.Name == "Price")
                {
                    double price;
                    if (double.TryParse(tokens[TOKEN_INDEX_PRICE], out price))
                        strategyParameterInfoArray[i].Value = price;
                }
                else if (strategyParameterInfo.Name == "TriggerPrice")
                {
                    double triggerPrice;
                    if (double.TryParse(tokens[TOKEN_INDEX_TRIGGERPRICE], out triggerPrice))
                        strategyParameterInfoArray[i].Value = triggerPrice;
                }
                else if (strategyParameterInfo.Name == "TargetPrice")
                {
                    double targetPrice;
                    if (double.TryParse(tokens[TOKEN_INDEX_TARGETPRICE], out targetPrice))
                        strategyParameterInfoArray[i].Value = targetPrice;
                }
                else if (strategyParameterInfo.Name == "StopLoss")
                {
                    double stoploss;
                    if (double.TryParse(tokens[TOKEN_INDEX_STOPLOSS], out stoploss))
                        strategyParameterInfoArray[i].Value = stoploss;
                }
                else if (strategyParameterInfo.Name == "Trailing")
                {
                    double trailSlab;
                    if (double.TryParse(tokens[TOKEN_INDEX_TRAILING], out trailSlab))
                        strategyParameterInfoArray[i].Value = trailSlab;
                }
            }

            // Reads OrderTypeObj and TriggerPrice from StrategyInfo.StrategyParameters. It returns
            // false when the type text contains STOP and the trigger converts to 0.
            if (StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "OrderTypeObj").Value.ToString().Contains("STOP") &&
                Convert.ToDecimal(StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "TriggerPrice").Value) == 0)
            {
                return false;
            }


            // The name has the form client:instrument:InstN_H:M:S. Spaces in the display name
            // become colons, and the time is not zero-padded. For example, client C1, display name
            // "ABC EQ", _instanceNum 4 at 9:05:07 gives C1:ABC:EQ:Inst4_9:5:7.
            string instanceDisplayName = string.Format("{0}:{1}:Inst{2}", clientID, instrumentToIVObjectMap.Value.DisplayName.Replace(" ", ":"), _instanceNum);
            // Incremented before the time suffix is added, so the log line reports the number the
            // next instance will use.
            _instanceNum++;
            ApplicationLogger.WriteLine(LogType.INFORMATORY, "Instance count:"+_instanceNum);
            instanceDisplayName += "_" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;

            // A same-named instance gets its parameters replaced instead of a duplicate being
            // created. The method returns true even when that change fails, logging only a
            // warning.
            StrategyInstanceInfo[] existingInstances = StrategyInstanceCollection.GetStrategyInstances();
            foreach (var existingInstance in existingInstances)
            {
                if (existingInstance.InstanceName == instanceDisplayName)
                {
                    if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(existingInstance.StrategyInstanceID, strategyParameterInfoArray, ref message))
                    {
                        ApplicationLogger.WriteLine(LogType.INFORMATORY, string.Format("Instance Already Exists for {0}. Parameters Modified", instrumentToIVObjectMap.Value.DisplayName));
                    }
                    else
                        ApplicationLogger.WriteLine(LogType.WARNING, string.Format("Instance Already Exists for {0}. Unable to Modify Parameters", instrumentToIVObjectMap.Value.DisplayName));

                    return true;
                }
            }

            // One instrument per instance. The instrument pair goes to
            // ValidateAssignedInstruments. The same IVObject, paired with the instrument's ID,
            // goes to CreateStrategyInstance.
            List<KeyValuePair<IVObject, Instrument>> ivObjectInstrumentInfoList = new List<KeyValuePair<IVObject, Instrument>>() { instrumentToIVObjectMap };
            List<KeyValuePair<IVObject, long>> ivObjectInstrumentIDList = new List<KeyValuePair<IVObject, long>>() { new KeyValuePair<IVObject, long>(instrumentToIVObjectMap.Key, instrumentToIVObjectMap.Value.InstrumentID) };

            // If the assigned instrument is rejected, nothing is created and the caller logs the
            // line as failed.
            if (!ValidateAssignedInstruments(ivObjectInstrumentInfoList.ToArray(),ref message))
            {
                return false;
            }

            if (StrategyInstanceCollection.CreateStrategyInstance(instanceDisplayName, StrategyInfo.ConstantID, clientID, ivObjectInstrumentIDList.ToArray(), strategyParameterInfoArray, ref message))
                return true;

            return false;
        }

        /// <summary>
        /// Checks the identifying columns and resolves them to a single repository instrument plus
        /// its IVObject. The segment text picks the lookup case-insensitively, for example "eq",
        /// "FUT" or "Option". Unknown segments and missing required columns return false with the
        /// null pair.
        /// </summary>
        private bool ValidateSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);

            if ((string.IsNullOrEmpty(tokens[TOKEN_INDEX_CLIENTID]) ||
                string.IsNullOrEmpty(tokens[TOKEN_INDEX_EXCHANGE]) ||
                string.IsNullOrEmpty(tokens[TOKEN_INDEX_SEGMENT])) ||
                string.IsNullOrEmpty(tokens[TOKEN_INDEX_SYMBOL]))
                return false;

            switch (tokens[TOKEN_INDEX_SEGMENT].ToUpper())
            {
                // Cash lookups need no expiry, option type or strike, so those columns may be
                // empty.
                case "CASH":
                case "CM":
                case "EQUITY":
                case "EQ":
                    if (!ValidateCashSymbol(tokens, out instrumentToIVObjectMap))
                        return false;
                    break;
                case "FUTURES":
                case "FUTURE":
                case "FUT":
                    if (string.IsNullOrEmpty(tokens[TOKEN_INDEX_EXPIRY]))
                        return false;

                    if (!ValidateFutureSymbol(tokens, out instrumentToIVObjectMap))
                        return false;

                    break;
                case "OPTIONS":
                case "OPTION":
                case "OPT":
                    // Options need expiry, option type and strike all present before the lookup is
                    // attempted.
                    if (string.IsNullOrEmpty(tokens[TOKEN_INDEX_EXPIRY]) ||
                        string.IsNullOrEmpty(tokens[TOKEN_INDEX_OPTIONTYPE]) ||
                        string.IsNullOrEmpty(tokens[TOKEN_INDEX_STRIKEPRICE]))
                        return false;

                    if (!ValidateOptionSymbol(tokens, out instrumentToIVObjectMap))
                        return false;

                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the equity by name and exchange, both compared case-insensitively; the exchange
        /// token is matched against ExchangeSegment's text. Anything other than exactly one result
        /// fails, so an ambiguous symbol is rejected.
        /// </summary>
        private bool ValidateCashSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            List<Equity> equityInstrument = ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(tokens[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && iterator.ExchangeSegment.ToString().Equals(tokens[TOKEN_INDEX_EXCHANGE], StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument.ToList();

            if (equityInstrument.Count != 1)
                return false;

            var instrument = equityInstrument[0];
            IVObject ivObject = new IVObject(instrument.Name, instrument.Description, true, InstrumentType.EQ, MarketDataType.TOUCHLINE, OrderEventType.ALL);

            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(ivObject, instrument);
            return true;
        }

        private bool ValidateFutureSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            DateTime expiryDate;

            if (!ValidateExpiryDate(tokens[TOKEN_INDEX_EXPIRY], out expiryDate))
                return false;

            // The parsed expiry is re-formatted as ddMMMyyyy to compare with the contract's expiry
            // string, so every accepted input format maps to the same contract. The month
            // abbreviation comes from the current culture.
            List<Futures> futureInstrument = ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(tokens[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(expiryDate.ToString("ddMMMyyyy"), StringComparison.InvariantCultureIgnoreCase)).AvailableInstrument.ToList();

            if (futureInstrument.Count != 1)
                return false;

            var instrument = futureInstrument[0];
            IVObject ivObject = new IVObject(instrument.Name, instrument.Description, true, InstrumentType.FUTURE, MarketDataType.TOUCHLINE, OrderEventType.ALL);

            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(ivObject, instrument);
            return true;
        }

        /// <summary>
        /// Options must also match the option type, parsed case-insensitively into OptionType, and
        /// the strike, compared for exact double equality with the parsed strike column.
        /// </summary>
        private bool ValidateOptionSymbol(string[] tokens, out KeyValuePair<IVObject, Instrument> instrumentToIVObjectMap)
        {
            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(null, null);
            DateTime expiryDate;
            OptionType optType;
            double strikePrice;

            if (!ValidateExpiryDate(tokens[TOKEN_INDEX_EXPIRY], out expiryDate))
                return false;

            if (!Enum.TryParse<OptionType>(tokens[TOKEN_INDEX_OPTIONTYPE], true, out optType))
                return false;

            if (!double.TryParse(tokens[TOKEN_INDEX_STRIKEPRICE], out strikePrice))
                return false;

            List<Options> optionInstrument = ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(tokens[TOKEN_INDEX_SYMBOL], StringComparison.InvariantCultureIgnoreCase) && iterator.ContractExpirationString.Equals(expiryDate.ToString("ddMMMyyyy"), StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice).AvailableInstrument.ToList();

            if (optionInstrument.Count != 1)
                return false;

            var instrument = optionInstrument[0];
            IVObject ivObject = new IVObject(instrument.Name, instrument.Description, true, InstrumentType.FUTOPT, MarketDataType.TOUCHLINE, OrderEventType.ALL);

            instrumentToIVObjectMap = new KeyValuePair<IVObject, Instrument>(ivObject, instrument);
            return true;
        }

        /// <summary>
        /// Accepts only the nine listed layouts, parsed with the invariant culture, so month names
        /// in the MMM forms must be English abbreviations. Any other text returns false with
        /// expiryDate left at its default.
        /// </summary>
        private bool ValidateExpiryDate(string token, out DateTime expiryDate)
        {
            expiryDate = default(DateTime);
            string[] dateFormats = { "dd/MM/yyyy", "dd-MM-yyyy", "ddMMyyyy", "dd-MMM-yyyy", "yyyy/MM/dd", "yyyyMMdd", "yyyy-MM-dd", "yyyy-MMM-dd", "ddMMMyyyy" };

            if (!DateTime.TryParseExact(token, dateFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out expiryDate))
                return false;

            return true;
        }

        /// <summary>
        /// Checks the order columns in a fixed order and returns false at the first failure. The
        /// checks are: client, side, type and quantity present; target or stop loss present; no
        /// STOP-family order with trigger "0"; side BUY or SELL; target or stop loss numeric;
        /// whole-number quantity; then the per-type price and trigger rules.
        /// </summary>
        private bool ValidateOrderParameters(string[] tokens)
        {
            if ((string.IsNullOrEmpty(tokens[TOKEN_INDEX_CLIENTID]) ||
                string.IsNullOrEmpty(tokens[TOKEN_INDEX_ORDERSIDE]) ||
                string.IsNullOrEmpty(tokens[TOKEN_INDEX_ORDERTYPE])) ||
                string.IsNullOrEmpty(tokens[TOKEN_INDEX_QTY]))
            {
                // Logs all four values, so the empty one can be seen in the message.
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Order Parameters Client ID:{0},Order Side:{1},Order Type:{2}, Quantity:{3}",tokens[TOKEN_INDEX_CLIENTID], tokens[TOKEN_INDEX_ORDERSIDE], tokens[TOKEN_INDEX_ORDERTYPE], tokens[TOKEN_INDEX_QTY]));
                return false;
            }
            else if(string.IsNullOrEmpty(tokens[TOKEN_INDEX_TARGETPRICE])&&string.IsNullOrEmpty(tokens[TOKEN_INDEX_STOPLOSS]))
            {
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Order Parameters Target Price:{0},Stoploss:{1}", tokens[TOKEN_INDEX_TARGETPRICE], tokens[TOKEN_INDEX_STOPLOSS]));
                return false;
            }
            else if (tokens[TOKEN_INDEX_ORDERTYPE].ToUpper().Contains("STOP") && tokens[TOKEN_INDEX_TRIGGERPRICE].ToUpper() == "0")
            {
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Unable to Create Instance  Trig P 0"));
                return false;
            }

            else if(!(tokens[TOKEN_INDEX_ORDERSIDE].ToUpper()=="BUY")&&!(tokens[TOKEN_INDEX_ORDERSIDE].ToUpper()=="SELL"))
            {
                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Invalid Order Parameters Side:{0}", tokens[TOKEN_INDEX_ORDERSIDE]));
                return false;
            }

            double txtStopLossPrice = 0.0, txtTargetPrice = 0.0;
            // Fails only when neither value parses. For example, target "x" with stop loss "95"
            // passes. The parsed numbers are not kept; CreateStrategyInstance parses them again.
            if (!double.TryParse(tokens[TOKEN_INDEX_TARGETPRICE], out txtTargetPrice) && !double.TryParse(tokens[TOKEN_INDEX_STOPLOSS], out txtStopLossPrice))
            {

                ApplicationLogger.WriteLine(LogType.ERROR, string.Format("Target and Stoploss conversion Failed"));
                return false;
            }

            ulong txtQty;
            // Quantity must be a non-negative whole number: "10" passes, while "10.5" and "-1"
            // fail.
            if (!ulong.TryParse(tokens[TOKEN_INDEX_QTY], out txtQty))
                return false;

            // MARKET needs nothing further. LIMIT needs a numeric price, STOP and STOPMARKET need
            // a numeric trigger, and STOPLIMIT needs both. Any other type, such as SL, returns
            // false.
            switch (tokens[TOKEN_INDEX_ORDERTYPE].ToUpper())
            {
                case "MARKET":
                    break;
                case "LIMIT":
                    if (string.IsNullOrEmpty(tokens[TOKEN_INDEX_PRICE]))
                        return false;

                    double price;
                    if (!double.TryParse(tokens[TOKEN_INDEX_PRICE], out price))
                        return false;

                    break;
                case "STOP":
                case "STOPMARKET":
                    if (string.IsNullOrEmpty(tokens[TOKEN_INDEX_TRIGGERPRICE]))
                        return false;

                    double triggerPrice;
                    if (!double.TryParse(tokens[TOKEN_INDEX_TRIGGERPRICE], out triggerPrice))
                        return false;

                    break;
                case "STOPLIMIT":
                    if (string.IsNullOrEmpty(tokens[TOKEN_INDEX_PRICE]) ||
                        string.IsNullOrEmpty(tokens[TOKEN_INDEX_TRIGGERPRICE]))
                        return false;

                    double price2, triggerPrice2;
                    if (!double.TryParse(tokens[TOKEN_INDEX_PRICE], out price2) ||
                        !double.TryParse(tokens[TOKEN_INDEX_TRIGGERPRICE], out triggerPrice2))
                        return false;

                    break;
                default:
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Assigned from outside this class. Initialize builds instances from it only when it is
        /// non-null.
        /// </summary>
        public static List<string> SymbolListFromFile
        {
            get { return _symbolListFromFile; }
            set { _symbolListFromFile = value; }
        }

        /// <summary>
        /// The first write wins: once a value is stored, further sets are ignored until
        /// Reinitialize clears it to null.
        /// </summary>
        public static string CutOffTime
        {
            get { return _cutOffTime; }
            set
            {
                if (_cutOffTime == null)
                    _cutOffTime = value;
            }
        }

        public static string EndTime
        {
            get { return _endTime; }
            set
            {
                if (_endTime == null)
                    _endTime = value;
            }
        }

        /// <summary>
        /// Chooses the end-of-day action: true sends the square-off command, false stops the live
        /// instances. Reinitialize reads it too.
        /// </summary>
        public static bool SquareOff
        {
            get { return _squareOff; }
            set { _squareOff = value; }
        }

        #endregion Strategy Logic
    }
}
