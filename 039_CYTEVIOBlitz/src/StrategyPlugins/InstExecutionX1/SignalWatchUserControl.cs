/*
 * Shows incoming signal messages in a virtual grid that is filled on demand from an in-memory
 * list, newest first. AddNewMessage stamps each message with the local time, parses it into a
 * SignalInfo and re-sorts the list. The grid is never given rows directly: it asks for a row count
 * and for each cell's value through its query events, and both handlers read that list. A 300 ms
 * UI timer refreshes the grid so new entries appear. Init must be called after construction,
 * because it stores the logger, configures the columns and handlers, and only then starts the
 * timer.
 */
using Syncfusion.Windows.Forms.Grid;
using CYTEVIO.Base.Common;
using CYTEVIO.Blitz.Controls.SyncGrid;
using CYTEVIO.Blitz.StrategyPlugins.TWAPX1;
using CYTEVIO.Common.Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace CYTEVIO.Blitz.StrategyPlugins.InstExecutionX1
{
    public partial class SignalWatchUserControl : UserControl
    {
        #region Variables

        /// <summary>
        /// The string values are column keys, not captions: each key is given to a SyncGridColumn
        /// and matched again in the cell query switch. Captions are passed separately in
        /// InitializeSyncGrid, except for Execution Type and Symbol, whose key is also the caption.
        /// </summary>
        private const string Column_SignalMessage = "SignalMessage";
        private const string Column_DateTime = "DataTime";
        private const string Column_ClientOrderID = "ClientOrderID";
        private const string Column_SenderCompID = "SenderCompID";
        private const string Column_ExecutionType = "Execution Type";
        private const string Column_Symbol = "Symbol";
        private const string Column_CeilingPrice = "CeilingPrice";
        private const string Column_ClientID = "ClientID";
        private const string Column_StartTime = "StartTime";
        private const string Column_EndTime = "EndTime";
        private const string Column_EntryOrderQty = "EntryOrderQty";
        private const string Column_EntryOrderSide = "EntryOrderSide";
        private const string Column_IncludeFullDayVolume = "IncludeFullDayVolume";
        private const string Column_IncludeOwnVolume = "IncludeOwnVolume";
        private const string Column_InitialPOVPer = "InitialPOVPer";
        private const string Column_MaxOpenSlice = "MaxOpenSlice";
        private const string Column_MaxPOVPer = "MaxPOVPer";
        private const string Column_MinPOVPer = "MinPOVPer";
        private const string Column_PercentageOfVolume = "PercentageOfVolume";
        private const string Column_NegativeModifyVolPer = "NegativeModifyPer";
        private const string Column_NegativePriceChgPer = "NegativePriceChgPer";
        private const string Column_PositiveModifyVolPer = "PositiveModifyVolPer";
        private const string Column_PositivePriceChgPer = "PositivePriceChgPer";
        private const string Column_SliceTimeOutSeconds = "SliceTimeOutSeconds";
        /// <summary>
        /// Holds the grid's data, newest ReceivedTimeDT first. AddNewMessage replaces this
        /// reference with a freshly sorted list on every add, so grid row n always reads element n
        /// of the current list.
        /// </summary>
        List<SignalData> _listCustomMsgs = new List<SignalData>();
        /// <summary>
        /// Passed to the grid's own Init. It stays null until Init is called.
        /// </summary>
        ILogger _loggerObj = null;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. It is created here but not started
        /// until Init.
        /// </summary>
        System.Windows.Forms.Timer timerRefreshGrid = new System.Windows.Forms.Timer();
        private CYTEVIO.Blitz.Controls.SyncGrid.SyncGridControl syncGridSignalWatch;
        #endregion Variables

        #region Constructor

        /// <summary>
        /// Builds the designer layout and sets the timer interval only. The timer is not started
        /// and no columns are set up, so the control shows nothing useful until Init is called.
        /// </summary>
        public SignalWatchUserControl()
        {
            InitializeComponent();
            ////
            // Added to refresh grid every 300ms.
            ////
            timerRefreshGrid.Interval = 300;
            // The Tick handler is hooked once here. Repeated Init calls restart the same timer
            // without adding more handlers.
            timerRefreshGrid.Tick += this.timerRefreshGrid_Tick;
        }

        /// <summary>
        /// Must be called once after construction. The logger is stored first because
        /// InitializeSyncGrid passes it to the grid.
        /// </summary>
        public void Init(ILogger loggerObject)
        {
            _loggerObj = loggerObject;

            this.InitializeSyncGrid();

            // The timer starts last, so the first refresh runs against a grid that already has its
            // columns and query handlers.
            timerRefreshGrid.Start();
        }
        #endregion Constructor

        #region Grid related initialization and functionalities.

        /// <summary>
        /// Public, and each call subscribes the mouse, double-click and query handlers again, so a
        /// second call would run each handler twice per event. An exception anywhere in the body is
        /// caught and dropped, and the settings after the failing line are then not applied.
        /// </summary>
        public void InitializeSyncGrid()
        {
            try
            {
                //
                // Set custom file to do the customization
                //
                this.syncGridSignalWatch.Name = "SignalWatch";
                // The relative "AppSetting" directory resolves against the process's current
                // working directory, not the assembly folder.
                this.syncGridSignalWatch.Init(_loggerObj, new DirectoryInfo("AppSetting"), true, true, true);
                this.syncGridSignalWatch.ApplySelectedRowColor = false;
                this.syncGridSignalWatch.NumberedRowHeaders = false;
                this.syncGridSignalWatch.ShowRowHeaders = false;
                // Column 0 is hidden before the data columns are added.
                this.syncGridSignalWatch.HideCols[0] = true;

                // This sets the model option to MultiExtended. Further down, AllowMultiSelect is
                // set to false and the control's own ListBoxSelectionMode is set to One.
                this.syncGridSignalWatch.Model.Options.ListBoxSelectionMode = SelectionMode.MultiExtended;

                // The order of entries in this list sets the left-to-right display order.
                // PercentageOfVolume sits between NegativePriceChgPer and PositiveModifyVolPer.
                List<SyncGridColumn> cols = new List<SyncGridColumn>();
                //
                // Initialize the Grid with columns.
                //

                cols.Add(new SyncGridColumn(Column_DateTime, 120, "Date Time"));
                cols.Add(new SyncGridColumn(Column_SenderCompID, 120, "Sender Comp ID"));
                cols.Add(new SyncGridColumn(Column_ClientOrderID, 120, "Client Order ID"));
                cols.Add(new SyncGridColumn(Column_ExecutionType, 120, Column_ExecutionType));
                cols.Add(new SyncGridColumn(Column_Symbol, 120, Column_Symbol));
                cols.Add(new SyncGridColumn(Column_CeilingPrice, 80, "Ceiling Price"));
                cols.Add(new SyncGridColumn(Column_ClientID, 160, "Client ID"));
                cols.Add(new SyncGridColumn(Column_StartTime, 200, "Start Time"));
                cols.Add(new SyncGridColumn(Column_EndTime, 200, "End Time"));
                cols.Add(new SyncGridColumn(Column_EntryOrderQty, 80, "Entry Order Qty"));
                cols.Add(new SyncGridColumn(Column_EntryOrderSide, 100, "Entry Order Side"));
                cols.Add(new SyncGridColumn(Column_IncludeFullDayVolume, 80, "Include Full Day Volume"));
                cols.Add(new SyncGridColumn(Column_IncludeOwnVolume, 80, "Include Own Volume"));
                cols.Add(new SyncGridColumn(Column_InitialPOVPer, 60, "Initial POV Per"));
                cols.Add(new SyncGridColumn(Column_MaxOpenSlice, 60, "Max Open Slice"));
                cols.Add(new SyncGridColumn(Column_MaxPOVPer, 60, "Max POV Per"));
                cols.Add(new SyncGridColumn(Column_MinPOVPer, 60, "Min POV Per"));
                cols.Add(new SyncGridColumn(Column_NegativeModifyVolPer, 60, "Negative Modify Vol Per"));
                cols.Add(new SyncGridColumn(Column_NegativePriceChgPer, 60, "Negative Price Chg Per"));
                cols.Add(new SyncGridColumn(Column_PercentageOfVolume, 60, "Percentage Of Volume"));
                cols.Add(new SyncGridColumn(Column_PositiveModifyVolPer, 60, "Positive Modify Vol Per"));
                cols.Add(new SyncGridColumn(Column_PositivePriceChgPer, 60, "Positive Price Chg Per"));
                cols.Add(new SyncGridColumn(Column_SliceTimeOutSeconds, 60, "Slice Time Out Seconds"));

                // All columns are registered in one call once the list is complete. The cell
                // handler later finds them by the keys given here.
                this.syncGridSignalWatch.AddColumns(cols.ToArray());
                this.syncGridSignalWatch.AllowMultiSelect = false;
                this.syncGridSignalWatch.AllowSort = false;
                this.syncGridSignalWatch.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2007Blue;

                this.syncGridSignalWatch.HeaderStyle = null;
                this.syncGridSignalWatch.HeaderTextColor = Color.FromArgb(0, 0, 0);
                this.syncGridSignalWatch.ListBoxSelectionMode = SelectionMode.One;
                this.syncGridSignalWatch.Properties.BackgroundColor = Color.White;
                this.syncGridSignalWatch.RowColor = Color.White;
                this.syncGridSignalWatch.SelectedRowColor = Color.Blue;
                this.syncGridSignalWatch.TabIndex = 1;
                // Scrolls the view back to the first column after the columns are added.
                this.syncGridSignalWatch.SetLeftCol(0);
                this.syncGridSignalWatch.NumberedColHeaders = false;

                //
                // Added mouse up and mouse double click events on the grid.
                //
                this.syncGridSignalWatch.MouseUp += OnMouseUp;
                this.syncGridSignalWatch.CellDoubleClick += new GridCellClickEventHandler(OnCellDoubleClick);
                //
                // This property helps dynamically get the row count in grid.
                //
                this.syncGridSignalWatch.QueryRowCount += this.OnQueryRowCount;
                //
                // This event fills the cell values and colors the row by the order request type.
                //
                this.syncGridSignalWatch.QueryUpdateCellStyleAndValue += this.OnQueryUpdateCellStyleAndValue;

                this.syncGridSignalWatch.Font = new Font("Tahoma", 9F, FontStyle.Regular);
                // Sets three frozen columns again now that columns exist. ScrollFrozen is set to
                // false below.
                this.syncGridSignalWatch.FrozenColumnCount = 3;

                this.syncGridSignalWatch.BackColor = Color.White;
                this.syncGridSignalWatch.ForeColor = Color.Black;

                this.syncGridSignalWatch.AutoScrolling = ScrollBars.Both;
                this.syncGridSignalWatch.ScrollFrozen = false;
                this.syncGridSignalWatch.HScroll = true;
                this.syncGridSignalWatch.HScrollBehavior = GridScrollbarMode.Automatic;
                this.syncGridSignalWatch.HScrollIncrement = 2;
                this.syncGridSignalWatch.VScroll = true;
                this.syncGridSignalWatch.VScrollBehavior = GridScrollbarMode.Automatic;
                this.syncGridSignalWatch.VScrollIncrement = 2;
                this.syncGridSignalWatch.Dock = DockStyle.Fill;
                this.syncGridSignalWatch.AutoScrolling = ScrollBars.Both;
                
            }
            catch (Exception ex)
            {
            }
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Reacts only to the left button. It resolves the mouse point itself instead of using the
        /// event's cell, and raises OnDoubleClicked only when there are subscribers, the list is
        /// not empty and the chosen entry parsed. Any exception, such as an index outside the list,
        /// is caught and no event is raised.
        /// </summary>
        void OnCellDoubleClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                if (e.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    int row;
                    int col;
                    // PointToRowCol returns false when the point does not fall on a cell, and then
                    // nothing happens.
                    bool valueRecieved = this.syncGridSignalWatch.PointToRowCol(e.MouseEventArgs.Location, out row, out col);
                    if (!valueRecieved)
                    {
                        return;
                    }

                    if (row < 0)
                        return;

                    if (_onDoubleClickHandler != null)
                    {
                        // The grid row is shifted down by one before indexing the list. For
                        // example, a double-click on grid row 1 picks element 0, the newest entry.
                        if (_listCustomMsgs.Count > 0)
                        {
                            //
                            // Added as while adding new messages the list sort orders by the latest input signal(message).
                            //
                            SignalData orderEntryData = _listCustomMsgs[row-1];

                            // Messages that failed to parse carry no SignalInfo, so
                            // double-clicking them raises nothing.
                            if (orderEntryData.SignalInfoObj != null)
                            {
                                SignalInfo info = orderEntryData.SignalInfoObj;
                                DoubleClickEventArgs args = new DoubleClickEventArgs(info);
                                // Subscribers run synchronously inside the grid's double-click
                                // event on the UI thread.
                                _onDoubleClickHandler(args);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// This is the grid's virtual row count. Setting Handled makes the list length the count
        /// the grid uses, so an empty list shows zero rows.
        /// </summary>
        private void OnQueryRowCount(object sender, GridRowColCountEventArgs e)
        {
            try
            {
                int count = _listCustomMsgs.Count;
                e.Count = count;
                e.Handled = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Called for each visible cell with a row index and the SyncGridColumn. The row index maps
        /// straight to the list index, so row 0 shows the newest message. Negative rows are left to
        /// the grid, because StyleSettingHandled is not set for them.
        /// </summary>
        void OnQueryUpdateCellStyleAndValue(object sender, SyncGridQueryCellValueEventArgs e)
        {
            try
            {
                SignalData data = null;

                var row = e.RowIndex;

                if (row >= 0)
                {
                    data = _listCustomMsgs[row];
                    // A message that did not parse shows only its receive time. Every other column
                    // keeps the grid default, and the handled flag is still set before returning.
                    if (data.SignalInfoObj == null)
                    {
                        if (e.SyncGridColumn.ColumnName == Column_DateTime)
                        {
                            // A message received at 14:05:09.123 shows as 14:05:09:123, a 24-hour
                            // time with a colon before the milliseconds.
                            e.CellValue = data.ReceivedTimeDT.ToString("HH:mm:ss:fff");
                            e.CellStyle.TextColor = Color.Black;
                        }
                        e.StyleSettingHandled = true;
                        return;
                    }
                    // RowColor belongs to the whole grid and is reassigned on every cell query
                    // from this row's request type: Modify gives LightPink, Cancel LightGray and
                    // New LightGreen. Any other type leaves whatever the previous query set.
                    if(data.SignalInfoObj.FIX_OrderRequestType == FIXOrderRequestType.Modify)
                        syncGridSignalWatch.RowColor = System.Drawing.Color.LightPink; 
                    else if (data.SignalInfoObj.FIX_OrderRequestType == FIXOrderRequestType.Cancel)
                        syncGridSignalWatch.RowColor = System.Drawing.Color.LightGray;
                    else if (data.SignalInfoObj.FIX_OrderRequestType == FIXOrderRequestType.New)
                        syncGridSignalWatch.RowColor = System.Drawing.Color.LightGreen;

                    var col = e.SyncGridColumn.ColumnName;

                    // Matching uses the column key. A column whose key has no case gets no value
                    // but is still marked handled below.
                    switch (col)
                    {

                        case Column_ExecutionType:
                            {
                                e.CellValue = data.SignalInfoObj.FIX_OrderRequestType.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_SenderCompID:
                            {
                                // When SenderCompID or ClientOrderID is null, the cell value is
                                // left unset. The other string columns, such as Symbol and
                                // ClientID, are assigned without a null test.
                                var senderCompId = data.SignalInfoObj.FIX_SenderCompID;

                                if (senderCompId != null)
                                {
                                    e.CellValue = senderCompId;
                                    e.CellStyle.TextColor = Color.Black;
                                }
                            }
                            break;

                        case Column_ClientOrderID:
                            {   
                                var clientOrderId = data.SignalInfoObj.FIX_ClientOrderID;

                                if (clientOrderId != null)
                                {
                                    e.CellValue = clientOrderId;
                                    e.CellStyle.TextColor = Color.Black;
                                }
                            }
                            break;

                        case Column_Symbol:
                            {
                                e.CellValue = data.SignalInfoObj.Symbol;
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_DateTime:
                            {
                                // Uses the same format as the unparsed path, so the time column
                                // reads the same for both kinds of row.
                                e.CellValue = data.ReceivedTimeDT.ToString("HH:mm:ss:fff");
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_CeilingPrice:
                            {
                                e.CellValue = data.SignalInfoObj.CeilingPrice.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_ClientID:
                            {
                                e.CellValue = data.SignalInfoObj.ClientID;
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_StartTime:
                            {
                                // Start and end times show only to the second, for example
                                // 09:30:00. The date part is dropped.
                                e.CellValue = data.SignalInfoObj.StartTime.ToString("HH:mm:ss");
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_EndTime:
                            {
                                e.CellValue = data.SignalInfoObj.EndTime.ToString("HH:mm:ss");
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_EntryOrderQty:
                            {
                                e.CellValue = data.SignalInfoObj.EntryOrderQty.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_EntryOrderSide:
                            {
                                e.CellValue = data.SignalInfoObj.EntryOrderside.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_IncludeFullDayVolume:
                            {
                                e.CellValue = data.SignalInfoObj.IncludeFullDayVolume.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_IncludeOwnVolume:
                            {
                                e.CellValue = data.SignalInfoObj.IncludeOwnVolume.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_InitialPOVPer:
                            {
                                e.CellValue = data.SignalInfoObj.InitialPOVPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_MaxOpenSlice:
                            {
                                e.CellValue = data.SignalInfoObj.MaxOpenSlice.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_MaxPOVPer:
                            {
                                e.CellValue = data.SignalInfoObj.MaxPOVPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_MinPOVPer:
                            {
                                e.CellValue = data.SignalInfoObj.MinPOVPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_PercentageOfVolume:
                            {
                                e.CellValue = data.SignalInfoObj.PercentageOfVolume.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_NegativeModifyVolPer:
                            {
                                e.CellValue = data.SignalInfoObj.NegativeModifyVolPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_NegativePriceChgPer:
                            {
                                e.CellValue = data.SignalInfoObj.NegativePriceChgPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_PositiveModifyVolPer:
                            {
                                e.CellValue = data.SignalInfoObj.PositiveModifyVolPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_PositivePriceChgPer:
                            {
                                e.CellValue = data.SignalInfoObj.PositivePriceChgPer.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;

                        case Column_SliceTimeOutSeconds:
                            {
                                e.CellValue = data.SignalInfoObj.SliceTimeOutSeconds.ToString();
                                e.CellStyle.TextColor = Color.Black;
                            }
                            break;
                    }

                    // Set for every parsed row, whether or not a case matched.
                    e.StyleSettingHandled = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The timestamp is the local clock at the moment of the call, not any time carried in the
        /// message.
        /// </summary>
        public void AddNewMessage(string customMsg)
        {
            SignalData data = new SignalData();
            data.ReceivedTimeDT = DateTime.Now;
            data.Msg = customMsg;
            // The parse result is stored as it comes. The cell handler and the double-click path
            // both test SignalInfoObj for null before reading it.
            data.SignalInfoObj = SignalInfo.GetSignalInfoObject(data.Msg);

            // Appending first and sorting afterwards keeps the new entry's position decided only
            // by its timestamp.
            _listCustomMsgs.Add(data);
            // OrderByDescending is stable. Entries at 10:00:01 and 10:00:03 plus a new one at
            // 10:00:02 come out as 03, 02, 01, and entries with equal times keep their insertion
            // order.
            _listCustomMsgs = _listCustomMsgs.OrderByDescending(iterator => iterator.ReceivedTimeDT).ToList();
        }

        /// <summary>
        /// Stopping the timer first means the next 300 ms interval counts from the end of this
        /// refresh. The finally block restarts it even if RefreshGrid throws.
        /// </summary>
        private void timerRefreshGrid_Tick(object sender, EventArgs e)
        {
            this.timerRefreshGrid.Stop();
            try
            {
                this.syncGridSignalWatch.RefreshGrid();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                this.timerRefreshGrid.Start();
            }
        }
        #endregion Grid related initialization and functionalities.


        #region OnDoubleClick Event    
        /// <summary>
        /// Explicit accessors forward subscriptions to the private event below, which only
        /// OnCellDoubleClick raises.
        /// </summary>
        public event CustomizationProvider.DoubleClickEventHandler OnDoubleClicked
        {
            add
            {
                _onDoubleClickHandler += value;
            }

            remove
            {
                _onDoubleClickHandler -= value;
            }
        }

        /// <summary>
        /// Null until someone subscribes. OnCellDoubleClick tests it for null before invoking it.
        /// </summary>
        private event CustomizationProvider.DoubleClickEventHandler _onDoubleClickHandler = null;
        #endregion OnDoubleClick Event    
        
    }
}
