/*
 * Runs a modal dialog that creates or edits one asset log entry. The entry is a single IAssetLog
 * component that SetDefaultValues registers in CompList under the "AssetLog" ID. InitView(objKeys)
 * fills the entry from the passed key, stores the log key in state and opens the CreateLogEntry
 * page. InitialLoad then builds the tab container and the comments tab. Choosing a log type, from
 * the popup or the edit box, writes the code onto the entry and swaps the tab view. LogSaveRule
 * updates or adds the entry inside a named provider transaction, and CleanUpStateSettings drops
 * the stored key.
 */
using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Rules;
using Welririx.Resources;
using Welririx.UI.Web;
using Welririx.UI.Web.Commands;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Validators;


namespace Welririx.AssetManagement
{
    /// <summary>
    /// Class definiton for the AssetLogEntryApplet
    /// </summary>
    /// <UMLName></UMLName>
	public class AssetLogEntryApplet: ChildVisualApplet
    {
        #region constants

        /// <summary>
        /// ID under which SetDefaultValues registers the log entry; every other method fetches it
        /// with CompList.GetByID and casts it to IAssetLog. The bind paths "AssetLog.Comments" and
        /// "AssetLog.LogType.Code" start with the same text.
        /// </summary>
        private const string bo_LogEntry = "AssetLog";
        private const string bo_LogEntryCol = "AssetLogCollection";
        
        /// <summary>
        /// Appended to PagePath for PageUrl, and also for the page that RestartProcess and the
        /// public UpdateLogEntry return to.
        /// </summary>
        private const string m_csDefaultPage = "/CreateLogEntry.aspx";

        #endregion

        public AssetLogEntryApplet()
        {
        }

        #region properties

        protected override string PageUrl
        {
            get
            {
                return base.PagePath + m_csDefaultPage;
            }
        }

        private string LogType
        {
            get { return base.GetStateValue<string>("LogType"); }
            set { this.SaveStateValue("LogType", value); }
        }
        #endregion properties

        #region overrides

        /// <summary>
        /// <para>Sets the default values to make the app open in sthe default mode</para>
        /// </summary>
        /// <UMLName></UMLName>
        protected override Result SetDefaultValues()
        {
            // Local Variable Declarations
            Result rreturn = Result.Success;
            // The base defaults run first; if they fail, the component list is not touched and
            // that failure is returned.
            rreturn = base.SetDefaultValues();

            // Main Body
            if (rreturn.IsSuccess)
            {
                // Clearing first makes the new AssetLog the only component, so
                // GetByID(bo_LogEntry) cannot return an entry left from earlier use; if Clear
                // fails, no entry is added.
                rreturn = CompList.Clear();

                if (rreturn.IsSuccess)
                {
                    IAssetLog LogEntry = (IAssetLog)NewComponent("Welririx.AssetManagement.AssetLog");

                    CompList.Add(LogEntry, bo_LogEntry);
                }
            }
            return rreturn;
        }
        #endregion overrides

        #region public methods

        public Result OnLogClose()
        {
            return base.CloseView();
        }

        /// <summary>
        /// <para>default method for opening the app</para>
        /// </summary>
        /// <UMLName></UMLName>
        public override Result InitView()
        {
            // Opens the log page centered and cancelled by Escape or lost focus; unlike
            // InitView(objKeys), it loads no key.
            return base.OpenWindow(PageUrl, PagePosition.Center,
                        ModalWindowBehaviours.CancelOnLostFocus | ModalWindowStates.ShowHeader | ModalWindowStates.ShowStatus | ModalWindowBehaviours.CancelOnEscape | ModalWindowBehaviours.CenterWindow);
        }

        /// <param name="objKeys">The arguments that were passed to this method.</param>
        /// <returns>A Result that indicates whether this action completed successfully.</returns>
        /// <UMLName></UMLName>
        public override Result InitView(object objKeys)
        {
            // Local Variable Declarations
            Result rreturn = Result.Success;
            // Needs the entry that SetDefaultValues registered. Only an IAssetLog or an Int32 key
            // is handled; any other objKeys leaves the entry and the stored key unchanged, and the
            // window still opens.
            IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);
            if (objKeys is IAssetLog)
            {
                IAssetLog LogEntryKey = (IAssetLog)objKeys;

                // Both keys are copied onto the registered component before LoadByKey, so the
                // loaded values land in the object that the rest of the applet reads.
                LogEntry.AssetLogKey = LogEntryKey.AssetLogKey;
                LogEntry.AssetKey.AssetKey = LogEntryKey.AssetKey.AssetKey;
                LogEntry.LoadByKey();

                //defalut value for new log entry
                if (LogEntry.AssetLogKey == 1)
                {
                    // LogSaveRule treats key 1 as a new entry. Only then does the entry get the
                    // server's current time as its start and the current user's employee as its
                    // author, which is loaded to fill its other fields.
                    LogEntry.LogFromDateTime = ServerApplication.GetDateNow();
                    LogEntry.LogBy.EmployeeID = CurrentUser.Employee.EmployeeID;
                    LogEntry.LogBy.LoadByKey();
                }

                // The stored key comes from the passed object; UpdateLogEntry later restores it
                // from state before saving.
                SaveStateValue("AssetLogKey", LogEntryKey.AssetLogKey);

            }
            else if (objKeys is Int32)
            {
                // An integer is taken as an asset key. The component's current log key is stored,
                // and CreateLogSaveRule copies it back before adding.
                LogEntry.AssetKey.AssetKey = (Int32)objKeys;
                SaveStateValue("AssetLogKey", LogEntry.AssetLogKey);
            }


            if (rreturn.IsSuccess)
            {
                String lcsOpenLogEntryTitle =
                    LoadLocalString("LogEntryTitle");

                // The title comes from the local resource "LogEntryTitle". The window is 750 by
                // 511, and its result is added to rreturn.
                rreturn += OpenModalWindow(PageUrl,
                                750, 511,
                                lcsOpenLogEntryTitle);
            }

            return rreturn;
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // With the key removed, a later CreateLogSaveRule finds null and keeps the component's
            // own key.
            this.ClearStateValue("AssetLogKey");
        }

        /// <summary>
        /// <para>loads the tab applet</para>
        /// </summary>
        /// <UMLName></UMLName>
        protected override Result InitialLoad()
        {
            return LoadLogEntryTab(true);
        }

        protected override Result InitialLoad(string logType)
        {
            if (InViewPage)
            {
                IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);

                // The passed type is written onto the entry only while the view page is showing;
                // otherwise the tabs load with the entry's current type.
                LogEntry.LogType.Code = logType;
            }
            else
            {
                logType = "";
            }

            return LoadLogEntryTab(true);
        }

        private Result LoadLogEntryTab(bool isInitialLoad)
        {
            // Local Variable Declarations
            Result rreturn = Result.Success;
            if (isInitialLoad)
            {
                IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);

                // A failed log type load throws a ResultException instead of returning a failed
                // Result.
                rreturn = LogEntry.LogType.Load();
                if (!rreturn.IsSuccess)
                {
                    throw new ResultException(rreturn);
                }
                String lcsAppletLocalPath =
                   PagePath + "/CreateLogEntryTabs.ascx";

                // This is read after the type load, so the reference value and LoadDetailPages
                // both see the loaded code.
                String lcLogType = LogEntry.LogType.Code;

                rreturn = LoadUserContol("uccLogEntryTabContainer",
                    lcsAppletLocalPath);

                // Load the ending Tab pages
                if (rreturn.IsSuccess)
                {
                    rreturn = LoadComments();
                    if (rreturn.IsSuccess)
                    {
                        TabPane tpnLogInfo = (TabPane)
                        FindControl("tpnLogInfo");

                        if (tpnLogInfo != null)
                        {
                            // With a non-empty code, the tab pane's ReferenceValue becomes that
                            // code; with an empty one, it keeps its previous value. The result of
                            // LoadDetailPages is not kept.
                            if (!String.IsNullOrEmpty(lcLogType)
                                && tpnLogInfo != null)
                            {
                                tpnLogInfo.ReferenceValue = lcLogType;
                            }
                            LoadDetailPages(lcLogType);

                        }
                    }
                }
            }
            else
            {
                // A reload swaps the existing container to the same tabs control and skips the
                // type load and comments; ReLoadDetaiPages takes this path.
                rreturn = SwapView("uccLogEntryTabContainer",
                        PagePath + "/CreateLogEntryTabs.ascx");
            }
            return rreturn;
        }

        private Result LoadComments()
        {
            Result lrResult = Result.Success;

            TabPane tpnLogInfo =
                FindControl("tpnLogInfo") as TabPane;

            // If there is no comments page, nothing is loaded and Success is returned.
            TabPage tpgComments = tpnLogInfo.Pages["tpgComments"];

            if (tpgComments != null)
            {
                tpgComments.AppletId =
                    Context.InstanceId;

                lrResult = tpgComments.LoadContent(
                    PagePath + "/Comments.ascx");

                HTMLComments HTMLComments1 =
                    FindControl("HTMLComments1") as HTMLComments;

                if (lrResult.IsSuccess && HTMLComments1 != null)
                {
                    // Bind to the property of the backing bo
                    HTMLComments1.Bind = "AssetLog.Comments";

                    // The content is loaded a second time after Bind is set. This happens only
                    // when the first load succeeded and the comments control was found, and the
                    // control is then left enabled and editable.
                    lrResult = tpgComments.LoadContent(
                        PagePath + "/Comments.ascx");

                    HTMLComments1.DisabledCanEdit = false;
                    HTMLComments1.Enabled = true;
                }
            }

            return lrResult;
        }

        private Result LoadDetailPages(string logType)
        {
            Result lrResult = Result.Success;
            IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);

            // Writes the code only when it is non-empty and differs from the current one; the
            // result is always Success.
            if (!string.IsNullOrEmpty(logType) 
                && LogEntry.LogType.Code != logType)
            {
                LogEntry.LogType.Code = logType;
            }

            return lrResult;
        }

        public Result SwapTabPaneRule(params object[] keys)
        {
            // Local Variable Declarations
            Result lreturn = Result.NoDataFound;

            String lcsAppletLocalPath = "";

            // keys[0] must be the tab name as a string. Only "tpgComments" maps to a control; any
            // other name returns NoDataFound and fills no tab.
            String lcsTabName = (String)keys[0];

            switch (lcsTabName)
            {
                // Comment page
                case "tpgComments":
                    lcsAppletLocalPath = "/Comments.ascx";
                    break;
            }
            
            if (lcsAppletLocalPath.Length > 0)
            {
                // VContext.SourceID gives the tab pane that raised the event.
                lreturn = FillTab(VContext.SourceID, 
                    lcsTabName, 
                    PagePath + lcsAppletLocalPath);
                    
            }

            if (lcsTabName == "tpgComments")
            {
                HTMLComments html = (HTMLComments)FindControl("HTMLComments1");

                if (html != null)
                {
                    html.DisabledCanEdit = false;
                    html.Enabled = true;
                }
            }

            return lreturn;
        }
        #endregion public methods

        #region rules

        /// <summary>
        /// This rule will update the log entry
        /// </summary>
        /// <UMLName></UMLName>
        private Result UpdateLogEntry()
        {
            Result lrReturn = Result.Success;
            
            // Open state
            IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);

            // The audit fields are set first. InitView must already have stored the key, because
            // the cast needs an integer in state.
            LogEntry.LastModifiedBy = CurrentUser.UserName;
            LogEntry.LastModifiedDateTime = ServerApplication.GetDateNow();
            
            LogEntry.AssetLogKey = (Int32)GetStateValue("AssetLogKey");
            
            // Begin, Commit and Rollback all use the name "UpdateLog". The commit happens only if
            // both begin and update succeed, and each result is added to lrReturn.
            lrReturn += LogEntry.GetProvider().BeginTransaction("UpdateLog");
            
            if (lrReturn.IsSuccess)
            {
                lrReturn += LogEntry.Update();
                if (lrReturn.IsSuccess)
                {
                    lrReturn += LogEntry.GetProvider().Commit("UpdateLog");
                }
            }
            
            // close if the add succeeded
            if (lrReturn.IsSuccess)
            {
                // On success the modal view closes. On any failure the transaction is rolled back
                // and a localized message is shown, with English text as the default.
                lrReturn += CloseModalView(true);
            }
            else
            {
                LogEntry.GetProvider().Rollback("UpdateLog");
                
                string lcsUpdateFailed = "Log Update Failed";
                LoadLocalString(ref lcsUpdateFailed, "LogUpdateFailed");

                OpenMessageBox(lcsUpdateFailed);

            }

            return lrReturn;
        }

        /// <summary>
        /// This sets up the log entry for creation
        /// </summary>
        /// <UMLName></UMLName>
        private Result CreateLogSaveRule()
        {
            Result lrReturn = Result.Success;
            IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);
            // If page validation fails, nothing is saved, the window stays open and Success is
            // returned.
            if (ValidatePageControls())
            {

                // A stored key replaces the component's key; without one, the component keeps its
                // own key.
                object loLogKey = GetStateValue("AssetLogKey");
                if (loLogKey != null)
                {
                    LogEntry.AssetLogKey = (Int32)loLogKey;
                }
                LogEntry.AddedBy = CurrentUser.UserName;
                LogEntry.AddedDateTime = ServerApplication.GetDateNow();
                
                // Uses the same begin, save, commit and rollback steps as UpdateLogEntry, under
                // the name "AddLog".
                lrReturn += LogEntry.GetProvider().BeginTransaction("AddLog");
                
                if (lrReturn.IsSuccess)
                {
                    lrReturn += LogEntry.Add();
                    if (lrReturn.IsSuccess)
                    {
                        lrReturn += LogEntry.GetProvider().Commit("AddLog");
                    }
                }
                
                // close if the add succeeded
                if (lrReturn.IsSuccess)
                {
                    lrReturn += CloseModalView(true, new object[] { "nothing" });
                }
                else
                {
                    LogEntry.GetProvider().Rollback("AddLog");
                    string lcsLogCreationFail = "Log Creation Failed";
                    LoadLocalString(ref lcsLogCreationFail, "LogCreationFailed");
                    OpenMessageBox(lcsLogCreationFail);
                }
            }

            // Return the final results
            return lrReturn;
        }
        /// <summary>
        /// This rule will save the input log
        /// </summary>
        /// <UMLName></UMLName>
        public Result LogSaveRule()
        {
            Result lrReturn = Result.Success;
            IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);

            // For example, key 5 goes to UpdateLogEntry, while key 1 or 0 goes to
            // CreateLogSaveRule.
            if (LogEntry.AssetLogKey > 1) // start with 2
            {
                lrReturn = UpdateLogEntry();

            }
            else
            {
                lrReturn = CreateLogSaveRule();
            }

            return lrReturn;
        }

        public Result RestartProcess()
        {
            Result lrReturn = Result.Success;
            // This calls the base defaults, not this class's override, so the registered entry
            // stays in CompList. Only the SetViewPage result is returned.
            lrReturn = base.SetDefaultValues();

            lrReturn = base.SetViewPage(PagePath + m_csDefaultPage);
            return lrReturn;
        }


        /// <summary>
        /// This rule will update the existing work item description
        /// </summary>
        /// <UMLName></UMLName>
        public Result UpdateLogEntry(params object[] Keys)
        {
            Result lrReturn = Result.Success;

            if (lrReturn.IsSuccess)
            {
                // The keys are not read; this only returns the view to the default log page.
                lrReturn = SetViewPage(PagePath + m_csDefaultPage);
            }
            return lrReturn;
        }

        #endregion rules

        #region buttons and events

        public Result ebLogTypeCode_OnPopup(params object[] keys)
        {
            Result lrReturn = Result.Success;

            EventDelegate delPopupClose = new
                   EventDelegate(ebLogTypeCode_OnPopupClosed);

            // Searches over AssetLog for "AssetLog.LogType.Code"; the rows the user picks are
            // passed to ebLogTypeCode_OnPopupClosed.
            lrReturn = OpenGenericSearchWindow(
                delPopupClose,
                true,
                true,
                "Welririx.AssetManagement.AssetLog",
                "AssetLog.LogType.Code",
                "Asset Log Type Popup");

            return lrReturn;
        }

        public Result ebLogTypeCode_OnPopupClosed(params object[] values)
        {
            Result lrReturn = Result.Success;

            // Only a GridState with a selected row that has cells is used, and its first cell
            // becomes the type code. Otherwise nothing changes, and Success is returned either
            // way.
            if (values.Length > 0 && values[0] is GridState)
            {
                GridState gsRows = values[0] as GridState;

                if (gsRows.SelectedRows.Count > 0)
                {
                    if (gsRows.SelectedRows[0].Cells.Count > 0)
                    {
                        string lcLogTypeCode = gsRows.SelectedRows[0].Cells[0].Value.ToString();

                        this.SetControlValueContaining("ebLogTypeCode", lcLogTypeCode);

                        ReLoadDetaiPages(lcLogTypeCode);
                    }
                }
            }

            return lrReturn;
        }

        public Result ebLogType_OnTextChanged()
        {
            Result lrReturn = Result.Success;

            String logType = GetControlValueContaining<String>("ebLogTypeCode");

            // Empty text leaves the entry's type unchanged; in both cases focus moves to
            // ebFromDate.
            if (!String.IsNullOrEmpty(logType))
            {
                lrReturn = ReLoadDetaiPages(logType);
            }
            lrReturn += Page.AddCommand(new CmdSetFocus("ebFromDate"));
            return lrReturn;
        }

        private Result ReLoadDetaiPages(string logType)
        {
            Result lrReturn = Result.Success;

            IAssetLog LogEntry = (IAssetLog)CompList.GetByID(bo_LogEntry);

            // The code is written onto the entry before LoadLogEntryTab(false) swaps the tab
            // container.
            LogEntry.LogType.Code = logType;
            
            lrReturn = LoadLogEntryTab(false);

            return lrReturn;
        }

        #endregion buttons and events
    }
}
