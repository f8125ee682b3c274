/*
 * Drives a modal window for creating or editing one asset inspection log entry. SetDefaultValues
 * puts a fresh log component into CompList under the AssetInspectionLog ID, and InitView copies
 * the incoming keys into it and into state. The tab container and its comments page are then
 * loaded from that component. LogSaveRule later reads the keys back from state and either updates
 * or adds the entry inside a named provider transaction. On success it closes the window; on
 * failure it shows a message box. Changing the log type through the popup or the edit box writes
 * the new code into the component and swaps the tab view.
 */
using System;

using Welririx.Core;
using Welririx.Core.SystemAdministration;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Exceptions;
using Welririx.Exceptions;
using Welririx.Resources;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetInspectionLogEntryApplet.
	/// </summary>
	public class AssetInspectionLogEntryApplet : ChildVisualApplet
	{
		/// <summary>
		/// ID under which the log component is stored in CompList. Every method fetches the entry
		/// with this ID, so SetDefaultValues must have run first.
		/// </summary>
		private const string				bo_LogEntry							= "AssetInspectionLog";	
		private const string				bo_LogEntryCol						= "AssetInspectionLogCollection";

		private const string				m_csDefaultPage						= "/Inspections/CreateInspectionLogEntry.aspx";
	
		protected override string PageUrl
		{
			get { return PagePath + m_csDefaultPage; }
		}

		/// <summary>
		/// Kept in view state under LogType rather than in a field, so the value lasts across
		/// requests.
		/// </summary>
		private string LogType
		{
			get { return GetStateValue<string>("LogType"); }
			set { SaveStateValue("LogType", value); }
		}

		#region Initialisation

		/// <summary>
		/// Replaces whatever CompList held with one new log component. The component is added only
		/// when both the base defaults and the clear succeed.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			result = base.SetDefaultValues();
			if(result.IsSuccess)
				result = CompList.Clear();
			if(result.IsSuccess)
			{
				IAssetInspectionLog logEntry = (IAssetInspectionLog) NewComponent("Welririx.AssetManagement.AssetInspectionLog");
				CompList.Add(logEntry, bo_LogEntry);
			}

			return result;
		}
        #endregion

        #region Public Rules

        public Result OnLogClose()
        {
            return CloseView();
        }

        public override Result InitView()
        {
            return OpenWindow(PageUrl, 300, 3761);
        }

        /// <summary>
        /// Accepts either a log object or an int. For a log object, its log key and common
        /// inspection key are copied and the entry is loaded; an int is taken as the common
        /// inspection key. Both keys are saved to state because the save rules read them back from
        /// there. Any other argument saves nothing, yet the modal window still opens, since result
        /// is never set to a failure before that check.
        /// </summary>
        public override Result InitView(Object objKeys)
        {
            Result result = Result.Success;
            IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
            if (objKeys is IAssetInspectionLog)
            {
                IAssetInspectionLog logEntrykeys = (IAssetInspectionLog)objKeys;
                logEntry.AssetInspLogKey = logEntrykeys.AssetInspLogKey;
                logEntry.AssetInspNum.CommonInspectionKey = logEntrykeys.AssetInspNum.CommonInspectionKey;
                logEntry.LoadByKey();

                if (logEntry.AssetInspLogKey == 1) // Create new log, set logfrom time and logfrom employee
                {
                    logEntry.LogFromDateTime = ServerApplication.GetDateNow();
                    logEntry.LogBy.EmployeeID = CurrentUser.Employee.EmployeeID;
                    logEntry.LogBy.LoadByKey();
                }

                // The keys come from the argument rather than the loaded entry, so state holds
                // exactly what the caller passed.
                SaveStateValue("AssetInspLogKey", logEntrykeys.AssetInspLogKey);
                SaveStateValue("AssetInspCommonKey", logEntrykeys.AssetInspNum.CommonInspectionKey);
            }
            else if (objKeys is int)
            {
                logEntry.AssetInspNum.CommonInspectionKey = (int)objKeys;
                // The log key saved here is whatever the fresh component already holds, since only
                // the common key is set from the argument.
                SaveStateValue("AssetInspLogKey", logEntry.AssetInspLogKey);
                SaveStateValue("AssetInspCommonKey", logEntry.AssetInspNum.CommonInspectionKey);
            }

            if (result.IsSuccess)
            {
                String title = LoadLocalString("LogEntryTitle");

                result += OpenModalWindow(PageUrl, 750, 511, title);
            }

            return result;
        }

        #endregion

        #region Navigation

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("AssetInspLogKey");
            ClearStateValue("AssetInspCommonKey");
        }

        #endregion

        #region View Controllers


        protected override Result InitialLoad()
        {
            return LoadLogEntryTab(true);
        }

        /// <summary>
        /// Outside the view page, the passed type is not applied, and the tab loads with the type
        /// the component already holds.
        /// </summary>
        protected override Result InitialLoad(string logType)
        {
            if(InViewPage)
            {
                IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
                logEntry.LogType.Code = logType;
            }
            else
            {
                logType = "";
            }


            return LoadLogEntryTab(true);
        }

        /// <summary>
        /// With isInitialLoad true, the log type is loaded, the tab container control is loaded,
        /// the comments tab is filled and the tab pane is pointed at the type code. With false, the
        /// same container is only swapped in. A failed log type load is thrown as a ResultException
        /// rather than returned.
        /// </summary>
        private Result LoadLogEntryTab(bool isInitialLoad)
        {
            Result result = Result.Success;
            if (isInitialLoad)
            {
                IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
                result = logEntry.LogType.Load();
                if (!result.IsSuccess) throw new ResultException(result);
                String logtype = logEntry.LogType.Code;
                
                result = LoadUserContol("uccLogEntryTabContainer", PagePath + "/Inspections/CreateInspectionLogEntryTabs.ascx");
                if(result.IsSuccess)
                {
                    result = LoadComments();
                    // Load tab pane depending on type
                    if (result.IsSuccess)
                    {
									      TabPane tpnInfo = (TabPane)FindControl("tpnLogInfo");
                        if (tpnInfo != null)
                        {
                            // The reference value changes only for a non-empty code, so an empty
                            // type keeps the pane's existing reference.
                            if (!String.IsNullOrEmpty(logtype) && tpnInfo != null)
                            {
                                tpnInfo.ReferenceValue = logtype;
                            }
                            LoadDetailPages(logtype);
                        }
                    }
                }
            }
            else
            {
                result = SwapView("uccLogEntryTabContainer", PagePath + "/Inspections/CreateInspectionLogEntryTabs.ascx");
            }
            return result;
        }

        
        
		#endregion

        /// <summary>
        /// Fills the tpgComments page of tpnLogInfo with the comments control and tags the page
        /// with this applet's instance ID. If HTMLComments1 is found after the first load, it is
        /// bound to AssetInspectionLog.Comments, the content is loaded again and the control is
        /// made editable.
        /// </summary>
        private Result LoadComments()
        {
            Result result = Result.Success;

            TabPane tpn = FindControl("tpnLogInfo") as TabPane;

            TabPage tpg = tpn.Pages["tpgComments"];

            if (tpg != null)
            {
                tpg.AppletId = Context.InstanceId;

                result = tpg.LoadContent(PagePath + "/Inspections/InspLogComments.ascx");

                HTMLComments htmlComments = FindControl("HTMLComments1") as HTMLComments;

                if (result.IsSuccess && htmlComments != null)
                {
                    htmlComments.Bind = "AssetInspectionLog.Comments";
                    result = tpg.LoadContent(PagePath + "/Inspections/InspLogComments.ascx");
                    htmlComments.DisabledCanEdit = false;
                    htmlComments.Enabled = true;
                }
            }

            return result;
        }
    
        /// <summary>
        /// Writes the code into the component only when it is non-empty and differs from the
        /// current one. Always returns Success.
        /// </summary>
        private Result LoadDetailPages(string logType)
        {
            Result result = Result.Success;
            IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
            if (!String.IsNullOrEmpty(logType) && logEntry.LogType.Code != logType)  // When the related item changed
            {
                logEntry.LogType.Code = logType;
            }
            return result;
        }

        #region Tab Pane

        /// <summary>
        /// keys[0] is the ID of the tab being shown. Only tpgComments maps to a page, loaded from
        /// Comments.ascx into the tab of the control that raised the event. Any other ID leaves the
        /// result as NoDataFound.
        /// </summary>
        public Result SwapTabPaneRule(params Object[] keys)
        {
            Result result = Result.NoDataFound;
            String strPath = "";
            String pageID = (String)keys[0];
            switch (pageID)
			{
                case "tpgComments":
                    strPath = "/Comments.ascx";
                    break;
                default: break;
            }
            if (strPath.Length > 0 && strPath != null)
            {
				result = FillTab(VContext.SourceID, pageID,PagePath + strPath);      
            }

            if (pageID == "tpgComments")
            {
               HTMLComments htmlComments = (HTMLComments)FindControl("HTMLComments1");
               if (htmlComments != null)
               {
                  htmlComments.DisabledCanEdit = false;
                  htmlComments.Enabled = true; 					
               }
            }

            return result;
        }

         #endregion 

        #region Maintenance

        /// <summary>
        /// Stamps the modifier and time, restores both keys from state, then runs Update inside the
        /// UpdateLog transaction. The keys must already have been saved by InitView, because the
        /// int casts expect values in state.
        /// </summary>
        private Result UpdateLogEntry()
		{
			Result result = Result.Success;
			IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
			logEntry.LastModifiedBy = CurrentUser.UserName;
			logEntry.LastModifiedDateTime = ServerApplication.GetDateNow();
            logEntry.AssetInspLogKey = (int)GetStateValue("AssetInspLogKey"); // set assetInspKey
            logEntry.AssetInspNum.CommonInspectionKey = (int)GetStateValue("AssetInspCommonKey");
            

			// start Transaction
			result += logEntry.GetProvider().BeginTransaction("UpdateLog");

			if (result.IsSuccess)
				result += logEntry.Update();  // Update Log 

			if (result.IsSuccess)
			{
				// Commit and closing the modal view happen only after a successful update. On
				// failure the transaction is rolled back and the window stays open with a message.
				result += logEntry.GetProvider().Commit("UpdateLog");
				result += CloseModalView(true);
			}
			else
			{
				logEntry.GetProvider().Rollback("UpdateLog");
				// English fallback text, passed by reference so LoadLocalString can replace it
				// with the LogUpdateFailed string.
				String strMsg = "Log Update Failed";

				LoadLocalString(ref strMsg, "LogUpdateFailed");
				OpenMessageBox(strMsg);	
			}											   


			return result;
		}

		#endregion

        #region Save
        /// <summary>
        /// Adds the entry only when ValidatePageControls passes. Otherwise nothing is saved,
        /// Success is returned and the window stays open.
        /// </summary>
        private Result CreateLogSaveRule()
		{
			Result result = Result.Success;
			IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);


			if (ValidatePageControls())
			{
				logEntry.AssetInspLogKey = (int)GetStateValue("AssetInspLogKey"); // set assetInspKey
				logEntry.AddedBy = CurrentUser.UserName; 
				logEntry.AddedDateTime = ServerApplication.GetDateNow();
			    logEntry.AssetInspNum.CommonInspectionKey = (int)GetStateValue("AssetInspCommonKey");
			
				   // start Transaction
				result += logEntry.GetProvider().BeginTransaction("AddLog");

				if (result.IsSuccess)
					result += logEntry.Add();	// Add new Log		
				
			
				if (result.IsSuccess)
				{
					result += logEntry.GetProvider().Commit("AddLog");
            		result += CloseModalView(true, "nothing");
				}
				else
				{
					logEntry.GetProvider().Rollback("AddLog");
					String strMsg = "Log Creation Failed";

        	        LoadLocalString(ref strMsg, "LogCreationFailed");
	                OpenMessageBox(strMsg);
				}											   

			}

			return result;
		}

        /// <summary>
        /// A log key above 1 means an existing entry and goes to update. A key of 1 or lower goes
        /// to create, including the 1 that InitView treats as a new log.
        /// </summary>
        public Result LogSaveRule()
        {
            Result result = Result.Success;
            IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
            if (logEntry.AssetInspLogKey > 1)
            {
                result = UpdateLogEntry();
            }
            else
            {
                result = CreateLogSaveRule();
            }
            return result;
        }




        #endregion

        #region Restart Function

        /// <summary>
        /// Resets CompList to a new log component and shows the default page again.
        /// </summary>
        public Result RestartProcess()
		{
			Result result = Result.Success;

			result = SetDefaultValues();
			result = SetViewPage(PagePath + m_csDefaultPage);

			return result;
		}

        /// <summary>
        /// Despite sharing its name with the private save method, this overload saves nothing; it
        /// only shows the default page again.
        /// </summary>
        public Result UpdateLogEntry(params object[] Keys)
        {
            Result result = Result.Success;
            if (result.IsSuccess)
            {
                result = SetViewPage(PagePath + m_csDefaultPage);
            }
            return result;
        }

		#endregion

        #region PopUp

        /// <summary>
        /// Opens the generic search for log type codes; the selection comes back through
        /// ebInspectionLogTypeCode_OnPopupClosed.
        /// </summary>
        public Result ebInspectionLogTypeCode_OnPopup(params object[] keys)
        {
            Result result = Result.Success;

            EventDelegate postPopupDelegate = new EventDelegate(ebInspectionLogTypeCode_OnPopupClosed);

            result = OpenGenericSearchWindow(postPopupDelegate, true, true,
                "Welririx.AssetManagement.AssetInspectionLog", "AssetInspectionLog.LogType.Code", "Asset Inspection Log Type Popup");

            return result;
        }

        public Result ebInspectionLogTypeCode_OnPopupClosed(params object[] values)
        {
            Result result = Result.Success;

            // Only the first cell of the first selected row is used as the code. If the popup
            // closes without a selected row, nothing changes.
            if (values.Length > 0 && values[0] is GridState)
            {
                GridState gridState = values[0] as GridState;
                if (gridState.SelectedRows.Count > 0 && gridState.SelectedRows[0].Cells.Count > 0)
                {
                    String code = gridState.SelectedRows[0].Cells[0].Value.ToString();
                    SetControlValueContaining("ebInspectionLogTypeCode", code);
                    ReLoadDetaiPages(code);
                }
            }

            return result;
        }

        public Result ebLogType_OnTextChanged()
        {
            Result result = Result.Success;

            // An empty code leaves the tabs as they are, but focus always moves to ebFromDate.
            String code = GetControlValueContaining<String>("ebInspectionLogTypeCode");

            if (!String.IsNullOrEmpty(code))
            {
                result = ReLoadDetaiPages(code);
            }

            result += Page.AddCommand(new CmdSetFocus("ebFromDate"));

            return result;
        }

        /// <summary>
        /// Sets the type code on the component, then swaps the tab container view rather than
        /// running the full initial load.
        /// </summary>
        private Result ReLoadDetaiPages(String logType)
        {
            Result result = Result.Success;
            IAssetInspectionLog logEntry = (IAssetInspectionLog)CompList.GetByID(bo_LogEntry);
            logEntry.LogType.Code = logType;
            result = LoadLogEntryTab(false);

            return result;
        }

   

        #endregion
    }
}
