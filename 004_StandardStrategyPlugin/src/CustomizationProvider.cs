   /*
    * Supplies a strategy plugin's toolbar and creates or updates strategy instances in bulk from a
    * comma-separated text file. Initialize sets default bidding values, builds the toolbar items
    * and fills the account combo; the buttons then open dialogs, stop polling, square off
    * real-time instances or push parameter changes. StartFileWatcher registers a one-time callback
    * that DropBoxReader re-registers on every run, and each run calls createOrupdateInstance. That
    * method rereads _dropBoxFile through ParseFile into _symbolInput, resolves each row to an
    * instrument, then adjusts an existing instance's lot or creates a new instance. _callBackID
    * holds the latest registration, so disconnect and square-off can cancel polling.
    */
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.IO;
   using System.Windows.Forms;
   using System.Data;
   using CYTEVIO.Blitz.Client.Core;
   using CYTEVIO.Blitz.ClientRepository;
   using CYTEVIO.Blitz.Core;
   using QX.Common.Lib;
   using QX.Base.Common.Communication;
   using QX.Base.Common;
   using QX.Base.Core;
   using System.Drawing;
   using QX.Base.Common.InstrumentInfo;
   using System.Globalization;
   namespace StandardStrategyPlugin
   {
       [StrategyPlugin("{24774319-7EAD-4C73-B241-7D20FD3DF720}")]
       public class CustomizationProvider : StrategyCustomizationProvider
       {
           #region members
           /// <summary>
           /// Identifies the action command that the square-off button looks for in each real-time
           /// instance's ActionCommandInfoArray and executes.
           /// </summary>
           static public Guid _SQAURE_OFF = new Guid("{444B7FE1-4EBD-4FE7-852F-52D2BD6CDB68}");
           /// <summary>
           /// Path of the input file that createOrupdateInstance passes to ParseFile on every
           /// polling run; it is static and public, so it is set from outside this class.
           /// </summary>
           public static string _dropBoxFile = null;
           private ToolStripButton _LoadInstances = null;
           private ToolStripButton _DropBoxDisconnect = null;
           private ToolStripButton _squareOffAllButton = null;
           private ToolStripComboBox _AccountCombo = null;
           private ToolStripButton _AFLPositionViewButton = null;
           private ToolStripButton _changePeraButton = null;
           /// <summary>
           /// Created on the first click of the change-parameter button and reused for later
           /// clicks.
           /// </summary>
           public DropBoxCallExecutorPlugin.ChangeParameter _changePeraDialog = null;
           private bool dropboxConnect = true;
           /// <summary>
           /// Lines from the most recent ParseFile call, kept between ParseFile and
           /// createOrupdateInstance; ParseFile clears it at the start of each read.
           /// </summary>
           private List<string> _symbolInput = new List<string>();
           /// <summary>
           /// Zero means no callback is registered; otherwise it holds the ID of the most recent
           /// one-time registration, which DropBoxReader replaces on every run.
           /// </summary>
           private long _callBackID = 0;


           /// <summary>
           /// These four static values are copied into every new instance by generatePerameterArray
           /// and into every existing instance by the change-parameter button, so they are shared
           /// by all provider objects.
           /// </summary>
           public static int _biddingTick { get; set; }
           public static int _timeOut { get; set; }
           public static int _Biddingattempt { get; set; }
           public static int _Midattempt { get; set; }
           #endregion


           /// <summary>
           /// Must run before StrategyToolbarItems is read, because the toolbar items are only
           /// created here.
           /// </summary>
           public override void Initialize()
           {
               _biddingTick = 0;
               _timeOut =10;
               _Biddingattempt = 5;
               _Midattempt = 5;

               createToolStripItems();
               // The combo's text later becomes the account passed to CreateStrategyInstance, so
               // the first assigned client is preselected; with no clients nothing is selected and
               // the text stays empty.
               string[] myclient = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
               int count = myclient.Count();
               for (int i = 0; i < count; i++)
               {
                   string client = myclient[i];
                   _AccountCombo.Items.Add(client);
               }
               if (count > 0)
               {
                   _AccountCombo.SelectedItem = myclient[0];
               }


           }

           /// <summary>
           /// To Create Tool Strip Items
           /// </summary>
           private void createToolStripItems()
           {

               // Each item is built only when its field is null, so repeated calls neither create
               // duplicates nor attach a Click handler twice.
               if (_LoadInstances == null)
               {
                   _LoadInstances = new ToolStripButton();
                   _LoadInstances.DisplayStyle = ToolStripItemDisplayStyle.Text;
                   _LoadInstances.ImageTransparentColor = Color.Magenta;
                   _LoadInstances.Name = "toolStripLoadInstances";
                   _LoadInstances.Text = "DropBoxConnect";
                   // Gray marks file polling as idle; StartFileWatcher turns this button green and
                   // Disconnect returns it to gray.
                   _LoadInstances.BackColor = System.Drawing.Color.Gray;
                   _LoadInstances.Click += new EventHandler(_LoadInstances_Click);

               }

               if (_DropBoxDisconnect == null)
               {
                   _DropBoxDisconnect = new ToolStripButton();
                   _DropBoxDisconnect.DisplayStyle = ToolStripItemDisplayStyle.Text;
                   _DropBoxDisconnect.ImageTransparentColor = Color.Magenta;
                   _DropBoxDisconnect.Name = "Disconnect";
                   _DropBoxDisconnect.Text = "Disconnect";
                   _DropBoxDisconnect.BackColor = System.Drawing.Color.Red;
                   _DropBoxDisconnect.Click += new EventHandler(_Disconnect_Click);


               }

               if (_squareOffAllButton == null)
               {
                   _squareOffAllButton = new ToolStripButton();
                   _squareOffAllButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                   _squareOffAllButton.ImageTransparentColor = Color.Magenta;
                   _squareOffAllButton.Name = "toolStripButtonSquareOffAll";
                   _squareOffAllButton.Text = "SquareOffAll";
                   _squareOffAllButton.BackColor = System.Drawing.Color.White;
                   _squareOffAllButton.Click += new EventHandler(_squareOffAllButton_Click);
               }

               if (_AFLPositionViewButton == null)
               {
                   _AFLPositionViewButton = new ToolStripButton();
                   _AFLPositionViewButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                   _AFLPositionViewButton.ImageTransparentColor = Color.Magenta;
                   _AFLPositionViewButton.Name = "AFLPositionView";
                   _AFLPositionViewButton.Text = "AFLPositionView";
                   _AFLPositionViewButton.ToolTipText = "show AFL wise Position";
                   _AFLPositionViewButton.BackColor = System.Drawing.Color.White;
                   _AFLPositionViewButton.Click += new EventHandler(aflPositonView_Click);
               }

               if (_AccountCombo == null)
               {
                   _AccountCombo = new ToolStripComboBox();
                   _AccountCombo.DisplayStyle = ToolStripItemDisplayStyle.Text;
                   _AccountCombo.ImageTransparentColor = Color.Magenta;
                   _AccountCombo.Name = "toolStripComboPeraInPer";
                   _AccountCombo.BackColor = System.Drawing.Color.White;
                   _AccountCombo.ToolTipText = "Account";
               }

               if (_changePeraButton == null)
               {
                   _changePeraButton = new ToolStripButton();
                   _changePeraButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                   _changePeraButton.ImageTransparentColor = Color.Magenta;
                   _changePeraButton.Name = "toolStripButtonChangePera";
                   _changePeraButton.Text = "ChangePerameter";
                   _changePeraButton.Click += new EventHandler(_changePeraButton_Click);
               }
           }

           /// <summary>
           /// Asks for confirmation, then cancels the pending polling callback so
           /// createOrupdateInstance stops running; instances already created are left as they are.
           /// </summary>
           private void _Disconnect_Click(object sender, EventArgs e)
           {
               ApplicationLogger.WriteLine(LogType.Normal, "Disconnect Clicked");
               DialogResult res = MessageBox.Show("Are you sure to Disconnect DropBox Reading ??", "Confirm Disconnect!!", MessageBoxButtons.YesNo);

               if (res == DialogResult.Yes)
               {
                   // The ID is not reset to zero after unregistering, so a later disconnect or
                   // square-off unregisters the same ID again.
                   if (_callBackID != 0)
                       OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_callBackID);

                   _LoadInstances.BackColor = System.Drawing.Color.Gray;
                   dropboxConnect = false;
                   ApplicationLogger.WriteLine(LogType.Normal, "DropBx Disconnected");
               }
           }


           /// <summary>
           /// Collects the distinct tags from instance names plus an "ALL" entry and shows them in
           /// a modal position view.
           /// </summary>
           private void aflPositonView_Click(object sender, EventArgs e)
           {

               List<String> afl = new List<string>();
               afl.Add("ALL");
               var ins = StrategyInstanceCollection.GetStrategyInstances();
               foreach (var i in ins)
               {
                   
                   // Instance names are built as "$tag$DisplayName$", so Split('$') gives an empty
                   // first element and index 1 is the tag; for "$A1$XYZ$" it yields "A1". A name
                   // without any '$' makes this index throw.
                   if (!afl.Contains(i.InstanceName.Split('$')[1]))
                   {
                       afl.Add(i.InstanceName.Split('$')[1]);
                   }

               }

               BlitzCSVExecutorStrategyPlugin.AFLPositionView _view = new BlitzCSVExecutorStrategyPlugin.AFLPositionView(afl,this);
               _view.ShowDialog();

             

           }

           /// <summary>
           /// The list order is the toolbar order; every item comes from a field that Initialize
           /// creates, so before Initialize the array holds nulls.
           /// </summary>
           public override System.Windows.Forms.ToolStripItem[] StrategyToolbarItems
           {
               get
               {
                   List<ToolStripItem> strategyToolbarItemArray = new List<ToolStripItem>();
                   strategyToolbarItemArray.Add(_changePeraButton);
                   strategyToolbarItemArray.Add(_AccountCombo);
                   strategyToolbarItemArray.Add(_LoadInstances);
                   strategyToolbarItemArray.Add(_DropBoxDisconnect);
                   strategyToolbarItemArray.Add(_squareOffAllButton);
                   strategyToolbarItemArray.Add(_AFLPositionViewButton);

                   return strategyToolbarItemArray.ToArray();
               }
           }

           /// <summary>
           /// After confirmation, stops file polling and then executes the square-off command on
           /// every instance running in real-time mode.
           /// </summary>
           void _squareOffAllButton_Click(object sender, EventArgs e)
           {
               try
               {
                   ApplicationLogger.WriteLine(LogType.Normal, "SquareOff Clicked");
                   DialogResult res = MessageBox.Show("Are you sure to SquareOff All ??", "Confirm SquareOff!!", MessageBoxButtons.YesNo);

                   if (res == DialogResult.Yes)
                   {
                       ApplicationLogger.WriteLine(LogType.Normal, "SQareOff All ");
                       // Polling is cancelled first so that later runs cannot create instances or
                       // change lots from the file while and after positions are closed.
                       if (_callBackID != 0) OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_callBackID);

                       StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
                       foreach (var instance in instances)
                       {
                           // Each instance has its own try block, so one failure is logged and
                           // shown in a message box while the loop carries on with the next
                           // instance.
                           try
                           {
                           // Instances in any mode other than RealTime are skipped.
                           if (StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).StrategyMode == StrategyMode.RealTime)
                           {
                               ActionCommandInfo[] info = StrategyInstanceCollection.GetStrategyInstanceRuntimePropertyInfo(instance.StrategyInstanceID).ActionCommandInfoArray;

                               foreach (ActionCommandInfo acinfo in info)
                               {

                                   // Only the first command whose StaticID matches is executed;
                                   // break ends the command search for this instance.
                                   if (acinfo.StaticID == _SQAURE_OFF)
                                   {
                                          StrategyInstanceCollection.ExecuteActionCommand(instance.StrategyInstanceID, acinfo);
                                           break;
                                   }
                               }
                           }
                           }
                           catch (Exception instEx)
                           {
                               ApplicationLogger.WriteLine(LogType.Error, string.Format("SquareOff failed for {0}. Reason : {1}", instance.InstanceName, instEx.Message));
                               MessageBox.Show("SquareOff failed for " + instance.InstanceName + " : " + instEx.Message);
                           }
                       }
                   }
                   else
                       ApplicationLogger.WriteLine(LogType.Normal, "Aborted");
               }
               catch (Exception ex)
               {
                   // Reached only by failures outside the per-instance block, such as the
                   // confirmation dialog or fetching the instance list.
                   ApplicationLogger.WriteLine(LogType.Error, string.Format("Exception Occured in _squareOffAllButton_Click. Reason : {0}", ex.Message));
               }
           }


           #region "Reading of Input File"

           /// <summary>
           /// Reads all lines of the given file into the symbol input list.
           /// Returns an empty string on success, otherwise the reason of failure.
           /// </summary>
           /// <param name="fileName"></param>
           public string ParseFile(string fileName)
           {
               // Stays empty unless a failure message replaces it, so the caller gets an empty
               // string on success.
               string result = string.Empty;
               _symbolInput.Clear();
               try
               {
                   // The share flags let the file be opened even while another process has it open
                   // for writing or deletion.
                   using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                   using (StreamReader sr = new StreamReader(fs))
                   {
                       while (!sr.EndOfStream)
                       {
                           _symbolInput.Add(sr.ReadLine());
                       }
                   }
                   // Eliminating zero length string.
                   List<string> nonBlankLines = _symbolInput.Where(ln => !string.IsNullOrEmpty(ln)
                                                                           && !string.IsNullOrWhiteSpace(ln)).ToList();
                   // A file containing only blank or whitespace lines reports "Empty File", but
                   // those lines remain in _symbolInput; createOrupdateInstance skips them.
                   if (nonBlankLines.Count == 0)
                       return "Empty File";
               }
               catch (Exception)
               {
                   // Any exception from opening or reading the file is reported with this same
                   // message.
                   return "File Not Found";
               }

               return result;
           }

           /// <summary>
           /// Starts reading the input file repeatedly at the given interval
           /// </summary>
           /// <param name="interval"></param>
           public void StartFileWatcher(int interval)
           {

               // Green marks polling as active, and any earlier registration is removed first, so
               // only one chain of callbacks runs at a time.
               _LoadInstances.BackColor = Color.Green;
               dropboxConnect = true;
               if (_callBackID != 0) OneTimeCallbackInvoker.Instance.UnRegisterOneTimeCallback(_callBackID);
               // The final argument is the state object: DropBoxReader casts it back to int and
               // uses it as the interval when it registers the next callback.
               _callBackID = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(DropBoxReader), interval, OneTimeCallbackIntervalType.SameIntervalFromLastCallTime, interval);

               // The file is processed once right away, without waiting for the first interval to
               // pass.
               createOrupdateInstance();

           }

           /// <summary>
           /// Each callback fires once, so the handler re-registers itself before doing any work;
           /// the next run is therefore scheduled even if createOrupdateInstance throws, and
           /// _callBackID always points at the pending registration.
           /// </summary>
           private void DropBoxReader(long callbackID, object stateObject)
           {
               _callBackID = OneTimeCallbackInvoker.Instance.RegisterOneTimeCallback(new OneTimeCallbackHandler(DropBoxReader), (int)stateObject, OneTimeCallbackIntervalType.SameIntervalFromLastCallTime, (int)stateObject);
               createOrupdateInstance();
           } 



           /// <summary>
           /// Field positions in a comma-separated row; index 4 is the tag used in the instance
           /// name and index 6 is the slice lot, both read by literal index.
           /// </summary>
           private const int TOKEN_INDEX_SYMBOL = 0;
           private const int TOKEN_INDEX_EXPIRY = 1;
           private const int TOKEN_INDEX_OPTIONTYPE = 2;
           private const int TOKEN_INDEX_STRIKEPRICE = 3;
           private const int TOKEN_INDEX_LOT = 5;

           /// <summary>
           /// Processes every line of the input file: it finds the matching instrument, then
           /// updates the lot of the instance with the same name or creates a new instance, and
           /// finally reports the rows that failed in one message box.
           /// </summary>
           public void createOrupdateInstance()
           {
               string DropBoxOut = ParseFile(_dropBoxFile);
               int symbolCount = 0;
               string wrongRow = "";
               int count = _symbolInput.Count;
               foreach (var symbol in _symbolInput.ToList())
               {
                   // The row number is counted before blank lines are skipped, so reported row
                   // numbers match the file's physical line numbers.
                   symbolCount++;
                   if (string.IsNullOrWhiteSpace(symbol))
                       continue;

                   // Spaces are removed before splitting, so "ABC, NA" becomes the tokens "ABC"
                   // and "NA".
                   string[] symbolFileToken = symbol.ToString().Replace(" ", "").Split(',');
                   #region "Input File Validation"
                   Instrument[] insArray = null;
                   // An expiry of "NA" selects an equity lookup by name alone; otherwise an option
                   // type of "NA" selects futures, and any other value selects options.
                   if (symbolFileToken[TOKEN_INDEX_EXPIRY].Equals("NA"))
                   {
                       insArray = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.EquityInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL],StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                   }
                   else if (symbolFileToken[TOKEN_INDEX_OPTIONTYPE].Equals("NA"))
                   {
                       // Contract expiry strings are converted from ddMMMyyyy to yyyyMMdd, so the
                       // expiry field must be written as an eight-digit yyyyMMdd string to match.
                       insArray = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.FutureInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL],StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY],StringComparison.InvariantCultureIgnoreCase))?.AvailableInstrument;
                   }
                   else
                   {
                       // If a parse fails, the variable keeps its default value, so an unreadable
                       // strike is compared as 0.
                       OptionType optType; double strikePrice; Enum.TryParse(symbolFileToken[TOKEN_INDEX_OPTIONTYPE], true, out optType); double.TryParse(symbolFileToken[TOKEN_INDEX_STRIKEPRICE], out strikePrice);
                       insArray = CYTEVIO.Blitz.ClientRepository.ClientRepositoryManager.Instance.InstrumentContainer.OptionsInstrumentContainer.Find(iterator => iterator.Name.Equals(symbolFileToken[TOKEN_INDEX_SYMBOL],StringComparison.InvariantCultureIgnoreCase) && DateTime.ParseExact(iterator.ContractExpirationString, "ddMMMyyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd").Equals(symbolFileToken[TOKEN_INDEX_EXPIRY],StringComparison.InvariantCultureIgnoreCase) && iterator.OptionType == optType && iterator.StrikePrice == strikePrice)?.AvailableInstrument;
                   }

                   if (insArray != null && insArray.Length > 0)
                   {
                       try
                       {
                       // For a row with tag "A1" whose instrument has display name "XYZ", the
                       // instance name becomes "$A1$XYZ$"; the same name is used to find the
                       // instance on later runs.
                       string symboluniq = "$" + symbolFileToken[4] + "$" + insArray[0].DisplayName + "$";

                       bool institutefound = false;
                       foreach (StrategyInstanceInfo instanceInfo in StrategyInstanceCollection.GetStrategyInstances())
                       {
                           // Name matching ignores case, so at most one existing instance is
                           // handled per row because of the break.
                           if (instanceInfo.InstanceName.Equals(symboluniq, StringComparison.CurrentCultureIgnoreCase))
                           {
                               institutefound = true;
                               int oldLot = int.Parse(instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot").Value.ToString());
                               int newLot = int.Parse(symbolFileToken[TOKEN_INDEX_LOT]);
                              
                               // Lot and Slice_Lot are only written when the lot differs, so a row
                               // that changes only the slice lot has no effect on an existing
                               // instance.
                               if ((oldLot != newLot))
                               {
                                   ApplicationLogger.WriteLine(LogType.Normal, symboluniq + ": symbolFileToken -->"+symbol);
                                   instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot").Value = newLot;
                                   instanceInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Slice_Lot").Value = int.Parse(symbolFileToken[6]);
                                   string statusMessage = "";
                                   StrategyInstanceCollection.ChangeStrategyInstanceParameter(instanceInfo.StrategyInstanceID, instanceInfo.StrategyParameters, ref statusMessage);
                                   ApplicationLogger.WriteLine(LogType.Normal, symboluniq + ": Lot changed to -->" + newLot);

                               }
                               // The loop stops at the first instance with a matching name,
                               // whether or not its lot changed.
                               break;
                           }
                       }
                       if (institutefound == false)
                       {
                           KeyValuePair<IVObject, long>[] objectDescriptionIDCollection = new KeyValuePair<IVObject, long>[1];
                           // The new instance is built from a clone of the strategy's first IV
                           // object, paired with the first matching instrument's ID.
                           objectDescriptionIDCollection[0] = new KeyValuePair<IVObject, long>(StrategyInfo.IVObjects[0].Clone(), insArray[0].InstrumentID);
                           StrategyParameterInfo[] parameterCollection = generatePerameterArray(symbolFileToken);
                         
                             string _errorMessage = null;
                             // The account is whatever text the account combo shows at the time of
                             // the run.
                             bool insertStatus = StrategyInstanceCollection.CreateStrategyInstance(symboluniq, StrategyInfo.ConstantID, _AccountCombo.Text, objectDescriptionIDCollection, parameterCollection, ref _errorMessage);
                        
                           if (!insertStatus)
                           {
                               ApplicationLogger.WriteLine(LogType.Normal, symboluniq+" not created:"+_errorMessage);
                           }
                           else
                           {
                               foreach (StrategyInstanceInfo instanceInfo in StrategyInstanceCollection.GetStrategyInstances())
                               {
                                   if (instanceInfo.InstanceName.Equals(symboluniq, StringComparison.CurrentCultureIgnoreCase))
                                   {
                                   }
                               }
                           }

                       }
                       }
                       catch (Exception rowEx)
                       {
                           // Parse errors, a missing parameter or a failed create for this row are
                           // logged and recorded; the remaining rows are still processed.
                           ApplicationLogger.WriteLine(LogType.Error, "Row " + symbolCount + " not processed: " + rowEx.Message);
                           wrongRow = wrongRow + symbolCount + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                       }
                   }
                   else
                   {
                       // Rows whose instrument is not found are recorded as "rowNumber_symbol , ",
                       // so an unmatched third row "XYZ" adds "3_XYZ , ".
                       wrongRow = wrongRow + symbolCount + "_" + symbolFileToken[TOKEN_INDEX_SYMBOL] + " , ";
                   }
                   #endregion
               }

               // All failed rows of one pass are shown together in a single message box.
               if (!wrongRow.Equals("") && !wrongRow.Equals(" "))
               {
                   MessageBox.Show("Error occure While reading rows " + wrongRow);
               }

           }
           #endregion

           /// <summary>
           /// Fills the strategy-level parameter array with a row's lot values and the shared
           /// bidding settings, then returns that same array. The values therefore stay in
           /// StrategyInfo.StrategyParameters until the next call overwrites them.
           /// </summary>
           private StrategyParameterInfo[] generatePerameterArray(String[] symbolFileToken)
           {

                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Order Routing Enabled").Value = true;

                StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Activate Profiling").Value = true;

                // index starts at 5, so the two post-increments read token 5 as Lot and token 6 as
                // Slice_Lot.
                int index = TOKEN_INDEX_LOT;

               StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Lot").Value = symbolFileToken[index++];
               StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "Slice_Lot").Value = symbolFileToken[index++];
              
               StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "biddingTick").Value = _biddingTick;
               StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "timeout").Value = _timeOut;
               StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "BiddingAttempt").Value = _Biddingattempt;
               StrategyInfo.StrategyParameters.ToList().Find(iterator => iterator.Name == "MidAttempt").Value = _Midattempt;
               return StrategyInfo.StrategyParameters;
           }


           /// <summary>
           /// After the modal dialog closes, the current values of the four static settings are
           /// written to every instance in any mode, and each change is logged.
           /// </summary>
           private void _changePeraButton_Click(object sender, EventArgs e)
           {
               if (_changePeraDialog == null)
               {
                   _changePeraDialog = new DropBoxCallExecutorPlugin.ChangeParameter();
               }
               _changePeraDialog.ShowDialog();
               StrategyInstanceInfo[] instances = StrategyInstanceCollection.GetStrategyInstances();
               foreach (StrategyInstanceInfo instance in instances)
               {
                  
                       instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "biddingTick").Value = _biddingTick;
                       instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "timeout").Value = _timeOut;
                       instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "BiddingAttempt").Value = _Biddingattempt;
                       instance.StrategyParameters.ToList().Find(iterator => iterator.Name == "MidAttempt").Value = _Midattempt;
                       string message = "";
                       // The outcome is handled per instance, so a failure logs "Change error" for
                       // that instance and the loop goes on with the next one.
                       if (StrategyInstanceCollection.ChangeStrategyInstanceParameter(instance.StrategyInstanceID, instance.StrategyParameters, ref message))
                       {
                           ApplicationLogger.WriteLine(LogType.Normal, " BiddingTick Changed To:" + _biddingTick);
                           ApplicationLogger.WriteLine(LogType.Normal, " TimeOut Changed To:" + _timeOut);
                           ApplicationLogger.WriteLine(LogType.Normal, " BiddingAttempt Changed To:" + _Biddingattempt);
                           ApplicationLogger.WriteLine(LogType.Normal, " MidAttempt Changed To:" + _Midattempt);
                       }
                       else
                       {
                           ApplicationLogger.WriteLine(LogType.Normal, " Change error");
                       }
               }
           }

           /// <summary>
           /// Opens the file browser as a modal dialog centred on screen and passes it this
           /// provider.
           /// </summary>
           private void _LoadInstances_Click(object sender, EventArgs e)
           {
               FileBrowser browser = new FileBrowser(this);
               browser.StartPosition = FormStartPosition.CenterScreen;

               browser.ShowDialog();
           }

       }

   }
