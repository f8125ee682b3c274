/*
 * Builds the Life History tab's tile panels for an asset viewer: a read-only inspection grid, a
 * work status pie chart, and lists of recent work orders and service requests. Each builder
 * creates an ipsTilePanelItem, fills in localized titles and a "Details" header button, and
 * attaches the panel to the control found as "LH_GroupArea". If that parent is missing, the
 * builder adds NoDataFound to its Result. The work status, work order and service request builders
 * ask CountGroupBoxes how many boxes are shown. They use that count and the four visibility flags
 * to pick absolute pixel offsets, so their positions depend on each other.
 */
using System;
using System.Data;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.AssetManagement;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.WorkManagement;
using Welririx.CRM;
using Unit = System.Web.UI.WebControls.Unit;
using ScrollBars = System.Web.UI.WebControls.ScrollBars;

namespace Welririx.AssetManagement
{
	public partial class AssetInfoViewerApplet : InfoViewerApplet
	{
        #region Create inspection activity grid for Life History
        /// <summary>
        /// Builds the inspection activity panel and attaches it to LH_GroupArea; WorkStatusGroupBox
        /// tells it whether the work status box sits to its left.
        /// </summary>
        private Result CreateLifeHistoryInspectionActivityGrid(bool WorkStatusGroupBox)
        {
            // Each later step folds its outcome into result with the Result += operator, so the
            // value returned carries every localization and lookup outcome, not only the last one.
            Result result = Result.Success;

            //Get a reference to the asset component
            IAsset oAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

            //Get Inspection Key title
            string NewString = "AssetInfoViewerApplet_LH_InspectionKey";
            // The key is passed both as the ref target and as an argument, and the loaded text
            // replaces it in place, which is why NewString is reset to the next key before every
            // later load.
            result += ServerApplication.Strings.LoadLocalString(ref NewString, oAsset, NewString);

            // The grid only defines columns here; binding rows to the lhGrid* column keys is left
            // to other code.
            Grid oInspectionGrid = new Grid();

            //Add Inspection Key and on click zoom rule
            GridColumn oInspections = new GridColumn("lhGridSchedKey",NewString);
            // The key column doubles as its own zoom column, so clicking an inspection key fires
            // OnZoomRule_InspectionActivityAction with that key.
            oInspections.ZoomColumn = "lhGridSchedKey";
            oInspections.ZoomRule = "OnZoomRule_InspectionActivityAction";
            oInspections.DataType = DataType.Numeric;
            oInspectionGrid.Columns.Add(oInspections);

            //Add inspection type column
            NewString = "AssetInfoViewerApplet_LH_InspectionType";
            result += ServerApplication.Strings.LoadLocalString(ref NewString, oAsset, NewString);
            oInspections = new GridColumn("lhGridTypeInsp", NewString);
            oInspections.DataType = DataType.Text;
            oInspections.Width = Unit.Pixel(150);
            oInspectionGrid.Columns.Add(oInspections);

            //Add inspection completed date column
            NewString = "AssetInfoViewerApplet_LH_InspectionCompletedDate";
            result += ServerApplication.Strings.LoadLocalString(ref NewString, oAsset, NewString); 
            oInspections = new GridColumn("lhGridDate", NewString);
            oInspections.DataType = DataType.Text;
            oInspectionGrid.Columns.Add(oInspections);
            // With SendSelectedRow set, the selected row is sent along with grid events, which the
            // zoom rule can use to identify the inspection.
            oInspectionGrid.SendSelectedRow = true;

            // The panel supplies the visible title, and the grid is view-only: adding, deleting
            // and editing are all switched off while it stays enabled for selection.
            oInspectionGrid.Title = null;
            oInspectionGrid.CanAdd = false;
            oInspectionGrid.CanDelete = false;
            oInspectionGrid.CanEdit = false;
            oInspectionGrid.Enabled = true;
            oInspectionGrid.ID = "lhInspGrid";

            //Create group area for activity grid
            ipsTilePanelItem oInspectionsGroupArea = new ipsTilePanelItem();
            // The panel is pinned at the top of the tab with absolute positioning and stretches to
            // the right edge.
            oInspectionsGroupArea.IconUrl = "notes";
            oInspectionsGroupArea.Height = Unit.Pixel(200);
            oInspectionsGroupArea.FollowsRightEdge = true;
            oInspectionsGroupArea.Style.Add("POSITION","absolute");
            oInspectionsGroupArea.Style.Add("TOP","0px");
            // When the work status box is shown it occupies the left side, so this panel is pushed
            // 312px right; otherwise no LEFT style is added and the panel keeps its default
            // horizontal position.
            if (WorkStatusGroupBox) 
            {
                oInspectionsGroupArea.Style.Add("LEFT","312px");
            }
            
            //Get title for Inspection Activity
            NewString = "AssetInfoViewerApplet_LH_InspectionActivityTitle";
            // The localized title is loaded after the layout styles and before the grid is added,
            // so it is set on the panel regardless of layout branch.
            result += ServerApplication.Strings.LoadLocalString(ref NewString, oAsset, NewString);
            oInspectionsGroupArea.Title = NewString;


            //Add Inspection grid to group area
            oInspectionsGroupArea.Controls.Add(oInspectionGrid);
            
            //Add button for details page
            Button DetailWindowButton = new Button();
            // Every Life History Details button shares the OnLHDetailButtonClick rule;
            // ServerRuleParameter ("Inspections" here) is what tells the handler which details
            // page to open.
            DetailWindowButton.ID = "InspectionsActivityButton";
            DetailWindowButton.ClickRuleId = "OnLHDetailButtonClick";
            DetailWindowButton.ServerRuleParameter = "Inspections";
            DetailWindowButton.UpImageUrl = "Details.gif";
            DetailWindowButton.DownImageUrl = "Details_pressed.gif";
            DetailWindowButton.OverImageUrl = "Details_mouseover.gif";
            DetailWindowButton.ButtonText = "Details";

            // HeaderButtonStrings refers to the button by the same ID assigned above, so the two
            // strings must stay identical.
            oInspectionsGroupArea.HeaderButtonStrings = "InspectionsActivityButton";
            oInspectionsGroupArea.Controls.Add(DetailWindowButton);

            //Find the parent control for the life history tab
            GroupArea oGroup = (GroupArea)(this.FindControl("LH_GroupArea"));
            // If the tab's parent area cannot be found, the panel is built but never attached, and
            // the caller sees NoDataFound in the result.
            if (oGroup != null)
                oGroup.Controls.Add(oInspectionsGroupArea);
            else
                result += Result.NoDataFound;

            return result;
        }
        #endregion

        #region Create work status group box for Life History Tab
        /// <summary>
        /// Builds the work status pie chart panel and reports through position the vertical extent
        /// the layout needs, 180 or 360 pixels depending on how many boxes are shown.
        /// </summary>
        private Result CreateLifeHistoryWorkStatusGB(IAsset oAsset,ref int position, bool bWorkStatus, bool bRecentWorkOrders, bool bRecentServiceRequests, bool bRecentInspections)
        {
            Result result = Result.Success;

            //Get a reference to the asset component
            IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset",CurrentUser) as IAsset;

            int iCounter = 0;
            // This assignment replaces the Success start value with the CountGroupBoxes outcome
            // rather than folding it in; iCounter then drives every size and edge choice below.
            result = CountGroupBoxes(ref iCounter, bWorkStatus, bRecentWorkOrders, bRecentServiceRequests, bRecentInspections);
            
            //Create the Work Status Group Area
            ipsTilePanelItem oWorkStatusGroupArea = new ipsTilePanelItem();
            // Defaults are 360x180px with no right-edge stretch and position 180; with one or two
            // boxes the panel stretches right, and with three it becomes 395px tall and position
            // becomes 360.
            oWorkStatusGroupArea.Height = Unit.Pixel(180);
            oWorkStatusGroupArea.Width = Unit.Pixel(360);
            oWorkStatusGroupArea.IconUrl = "chart";
            position = 180;
            oWorkStatusGroupArea.FollowsRightEdge = false;

            if (iCounter == 1)
            {
                oWorkStatusGroupArea.FollowsRightEdge = true;
            }
            else if (iCounter == 2)
            {
                oWorkStatusGroupArea.FollowsRightEdge = true;
            }
            else if (iCounter == 3)
            {
                oWorkStatusGroupArea.Height = Unit.Pixel(395);
                position = 360;
            }

            oWorkStatusGroupArea.Style.Add("POSITION","absolute");
            oWorkStatusGroupArea.Style.Add("TOP","0px");
            oWorkStatusGroupArea.Style.Add("LEFT","0px");

            string NewString = "AssetInfoViewerApplet_LH_WorkStatusTitle";
            result += ServerApplication.Strings.LoadLocalString(ref NewString, asset, NewString);
            oWorkStatusGroupArea.Title = NewString;
            // The ID is derived from the localized title with spaces stripped, so it varies by
            // language; for example a title of "Work Status" gives "WorkStatus_ID".
            oWorkStatusGroupArea.ID = NewString.Replace(" ","") + "_ID";

            //Add button for details page
            Button DetailWindowButton = new Button();
            DetailWindowButton.ID = "WorkStatusButton";
            DetailWindowButton.ClickRuleId = "OnLHDetailButtonClick";
            DetailWindowButton.ServerRuleParameter = "WorkOrders";
            DetailWindowButton.UpImageUrl = "Details.gif";
            DetailWindowButton.DownImageUrl = "Details_pressed.gif";
            DetailWindowButton.OverImageUrl = "Details_mouseover.gif";
            DetailWindowButton.ButtonText = "Details";

            oWorkStatusGroupArea.HeaderButtonStrings = "WorkStatusButton";
            oWorkStatusGroupArea.Controls.Add(DetailWindowButton);


            // The chart is sized 350x150px so it fits inside the 360x180px panel with a 10px top
            // offset.
            ChartControl oChart = new ChartControl();
            oChart.ID = "chartHistory";

            oChart.PixelHeight = 150;
            oChart.PixelWidth = 350;
            oChart.Style.Add("TOP", "10px");

            // Create a new pie chart instance, and add two slices.
            Welririx.UI.Web.Controls.Charts.PieChart oPieChart = new Welririx.UI.Web.Controls.Charts.PieChart();
            // Both counts start at zero, so a failed or empty query produces zero-sized slices
            // instead of an exception.
            double dblTotal = 0;
            double dblScheduled = 0;
            DataSet oData = new DataSet();
            
            //Set query to get total number of WOs
            string SQuery = "Select Count(*) from WorkManagement.HISTORY where COMPKEY = " + m_AssetKey.ToString();

            // The first query counts all history rows for this asset's key (m_AssetKey) on the
            // user's default provider.
            result += DataServices.ExecSQL(CurrentUser.UserInfo.UsersDefaultProvider, SQuery, null, ref oData);
            // The guard tests the accumulated result, not just this query, and reads the single
            // Count(*) cell from the first table.
            if (result.IsSuccess && oData.Tables[0].Rows.Count > 0)
            {
                dblTotal = Converter.CastToDouble(oData.Tables[0].Rows[0][0]);
            }

            //Set query to get schedule WOs
            SQuery = "Select Count(*) from WorkManagement.HISTORY where COMPKEY = " + m_AssetKey.ToString();
            // Scheduled work orders are the history rows where either MAINTSCHED or GRPMAINTSCHD
            // is greater than 1.
            SQuery += " AND ( MAINTSCHED > 1 OR GRPMAINTSCHD > 1 )";
            result += DataServices.ExecSQL(CurrentUser.UserInfo.UsersDefaultProvider, SQuery, null, ref oData);
            if (result.IsSuccess && oData.Tables[0].Rows.Count > 0)
            {
                dblScheduled = Converter.CastToDouble(oData.Tables[0].Rows[0][0]); ;
            }

            //Get Schedule WO title
            NewString = "AssetInfoViewerApplet_LH_ScheduleWO";
            result += ServerApplication.Strings.LoadLocalString(ref NewString, asset, NewString);

            // The scheduled slice is added first and the unscheduled slice second, so legend order
            // follows this insertion order.
            oPieChart.Items.Add(new Welririx.UI.Web.Controls.Charts.PieChart.PieChartItem(NewString, dblScheduled));

            //Get Unschedule WO title            
            NewString = "AssetInfoViewerApplet_LH_UnscheduleWO";
            result += ServerApplication.Strings.LoadLocalString(ref NewString, asset, NewString);
            // The unscheduled slice is derived rather than queried: for example 12 total and 5
            // scheduled gives 12 - 5 = 7.
            oPieChart.Items.Add(new Welririx.UI.Web.Controls.Charts.PieChart.PieChartItem(NewString, dblTotal - dblScheduled));

            oChart.Chart = oPieChart;
            oWorkStatusGroupArea.Controls.Add(oChart);
            
            // The panel is wrapped in its own GroupArea before it goes into LH_GroupArea, and the
            // wrapper carries the count-dependent sizing.
            GroupArea oGroup = (GroupArea)(this.FindControl("LH_GroupArea"));

            GroupArea group;
            if (oGroup != null)
            {
                // The wrapper copies the panel's 360px width, and position is reset to 180 here,
                // so this branch determines the final value reported to the caller.
                group = new GroupArea();
                group.Width = oWorkStatusGroupArea.Width;
                group.FollowsRightEdge = false;
                position = 180;
                if (iCounter == 1)
                {
                    group.FollowsRightEdge = true;
                }
                else if (iCounter == 3)
                {
                    position = 360;
                }
                else if (iCounter == 2)
                {
                    // With two boxes the wrapper widens to 575px and fixes its height at 180px,
                    // leaving room beside it for the second box.
                    group.Width = Unit.Pixel(575);
                    group.Height = Unit.Pixel(180);
                }
                        
                group.Style.Add("POSITION","absolute");
                group.Style.Add("TOP","0px");

                group.Controls.Add(oWorkStatusGroupArea);
                // The wrapper is attached only when the parent exists; otherwise the chart and
                // wrapper are dropped and NoDataFound is added.
                oGroup.Controls.Add(group);
            }
            else
                result += Result.NoDataFound;

            return result;

        }
        #endregion

        #region Create work orders group box for Life History
        /// <summary>
        /// Builds the recent completed work orders panel, one bulleted label per order, placed
        /// according to whether work status is shown and how many boxes there are.
        /// </summary>
        private Result CreateLifeHistoryRecentWorkOrders(IAsset oAsset,ref int position, bool bWorkStatus, bool bRecentWorkOrders, bool bRecentServiceRequests, bool bRecentInspections)
        {
            Result result = Result.Success;
            
            //Get a reference to the asset component
            IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
                        
            //Get a reference to the workOrder component
            IWorkOrderCollection oWorkOrders = (IWorkOrderCollection)NewComponent("Welririx.WorkManagement.WorkOrderCollection");
            // Asks for at most 4 recent completed work orders for the passed asset; every UI step
            // below runs only if this call succeeds.
            result += oWorkOrders.GetRecentCompletedWorkOrders(oAsset, 4);

            if (result.IsSuccess)
            {
                //Create the Recent WorkOrders Group Area
                ipsTilePanelItem oRecentWorkOrdersGroupArea = new ipsTilePanelItem();
                oRecentWorkOrdersGroupArea.IconUrl = "event";

                // Default layout is a 350x180px panel at LEFT 373px, to the right of the work
                // status box, stretching to the right edge, with position 180.
                oRecentWorkOrdersGroupArea.Height = Unit.Pixel(180);
                oRecentWorkOrdersGroupArea.Width = Unit.Pixel(350);
                oRecentWorkOrdersGroupArea.ScrollBars = ScrollBars.Horizontal;
                oRecentWorkOrdersGroupArea.FollowsRightEdge = true;
                oRecentWorkOrdersGroupArea.Style.Add("POSITION","absolute");
                oRecentWorkOrdersGroupArea.Style.Add("TOP","0px");
                oRecentWorkOrdersGroupArea.Style.Add("LEFT","373px");
                position = 180;

                int iCounter = 0;
                result += CountGroupBoxes(ref iCounter, bWorkStatus, bRecentWorkOrders, bRecentServiceRequests, bRecentInspections);

                // Without the work status box the panel moves to LEFT 0 and widens to 549px; it
                // stops stretching right only when other boxes share the row.
                if (!bWorkStatus)
                {
                    oRecentWorkOrdersGroupArea.Style.Add("LEFT", "0px");
                    oRecentWorkOrdersGroupArea.Width = Unit.Pixel(549);

                    if (iCounter > 1)
                    {
                        oRecentWorkOrdersGroupArea.FollowsRightEdge = false;
                    }
                }
                else if (bWorkStatus)
                {
                    // With work status shown, two or four boxes make the panel 205px tall; with
                    // two it is also moved to LEFT 575px, past the 575px work status wrapper.
                    if (iCounter == 2)
                    {
                        oRecentWorkOrdersGroupArea.Height = Unit.Pixel(205);
                        oRecentWorkOrdersGroupArea.Style.Add("LEFT", "575px");
                    }
                    else if (iCounter == 4)
                    {
                        oRecentWorkOrdersGroupArea.Height = Unit.Pixel(205);
                    }
                }

                string NewString = "";
                
                //Create title
                NewString = "AssetInfoViewerApplet_LH_RecentWorkOrdersTitle";
                result += ServerApplication.Strings.LoadLocalString(ref NewString, asset,NewString);
                oRecentWorkOrdersGroupArea.Title = NewString;

                //Add button for details page
                Button DetailWindowButton = new Button();
                DetailWindowButton.ID = "RecentWorkOrdersButton";
                DetailWindowButton.ClickRuleId = "OnLHDetailButtonClick";
                DetailWindowButton.ServerRuleParameter = "RecentWorkOrders";
                DetailWindowButton.UpImageUrl = "Details.gif";
                DetailWindowButton.DownImageUrl = "Details_pressed.gif";
                DetailWindowButton.OverImageUrl = "Details_mouseover.gif";
                DetailWindowButton.ButtonText = "Details";

                oRecentWorkOrdersGroupArea.HeaderButtonStrings = "RecentWorkOrdersButton";               
                oRecentWorkOrdersGroupArea.Controls.Add(DetailWindowButton);

                string[] arrayLabels = null;

                // When the fetch reported NoDataFound, a single unnumbered label is made to hold a
                // fallback message; otherwise each work order gets a numbered label ID such as
                // LBL_RecentWorkOrders0.
                if (!result.IsNoDataFound)
                {
                    arrayLabels = new string[oWorkOrders.Count];
                    for (int i = 0; i < oWorkOrders.Count; i++)
                    {
                        arrayLabels[i] = "LBL_RecentWorkOrders" + i;
                    }
                }
                else
                {
                    arrayLabels = new string[1] { "LBL_RecentWorkOrders" };
                }

                // Labels stack 20px apart from a 10px top offset; with 4 orders their TOP values
                // are 10px, 30px, 50px and 70px.
                int iPixel = 10;
                int iCounter2 = 0;

                foreach (string strName in arrayLabels)
                {
                    //Create Label
                    TextTemplate oTextTemp = new TextTemplate();
                    Label oLabel = new Label();
                    oLabel.Text = "";
                    oLabel.ID = strName;
                    oLabel.Width = Unit.Pixel(m_SHORTLABELWIDTH);
                    oLabel.AllowInternalLineBreak = false;
                    oTextTemp.Labels.Add(oLabel);
                    oTextTemp.Template = "{img:BulletImage.gif}{0}";
                    oTextTemp.Width = Unit.Pixel(m_TEMPLATEWIDTH);
                    oTextTemp.Style.Add("LEFT", "10px");
                    oTextTemp.AllowInternalLineBreak = false;
                    
                    string strPixel = iPixel.ToString() + "px";
                    oTextTemp.Style.Add("TOP", strPixel);
                    iCounter2++;

                    // Only the last template in the stack receives the fixed ID
                    // "RecentWorkOrders"; the earlier ones keep their default IDs.
                    if (iCounter2 == arrayLabels.Length)
                    {
                        oTextTemp.ID = "RecentWorkOrders";
                    }
                    
                    iPixel += 20;
                    oRecentWorkOrdersGroupArea.Controls.Add(oTextTemp);

                }            
               
                
                //Find the parent control for the life history tab
                GroupArea oGroup = (GroupArea)(this.FindControl("LH_GroupArea"));
                // The panel is attached directly to LH_GroupArea without a wrapper, unlike the
                // work status and service request panels.
                if (oGroup != null)
                    oGroup.Controls.Add(oRecentWorkOrdersGroupArea);
                else
                    result += Result.NoDataFound;


                //set text of labels
                int iCounter3 = 0;
                string strText = "";


                // Label text is set only after the labels are in the control tree, because
                // SetLabelText locates them by the IDs assigned above, and the numbering here must
                // match that loop's order.
                if (!result.IsNoDataFound)
                {
                    foreach (IWorkOrder workOrder in oWorkOrders)
                    {
                        strText = "AssetInfoViewerApplet_LH_RecentWorkOrdersSummary";
                        // The summary text is built from the order's activity code and its
                        // completed date in short date format.
                        ServerApplication.Strings.LoadLocalString(ref strText, asset, strText, workOrder.Activity.ActivityCode, workOrder.CompletedDateTime.ToShortDateString());
                        SetLabelText("LBL_RecentWorkOrders" + iCounter3, strText);
                        iCounter3++;
                    }
                }
                else
                {
                    // In the no-data case the fallback message goes into the single unnumbered
                    // label created for that case.
                    strText = "AssetInfoViewerApplet_LH_RecentWorkOrdersSummary2";
                    ServerApplication.Strings.LoadLocalString(ref strText, asset, strText);
                    SetLabelText("LBL_RecentWorkOrders", strText);
                }   
            
            }

            return result;

        }
        #endregion

        #region Create service request group box for Life History
        /// <summary>
        /// Builds the recent service requests panel, one label per request, and chooses its offsets
        /// and wrapper from the box count and from which other boxes are visible.
        /// </summary>
        private Result CreateLifeHistoryRecentServiceRequests(IAsset oAsset, ref int position, bool bWorkStatus, bool bRecentWorkOrders, bool bRecentServiceRequests, bool bRecentInspections)
        {
            Result result = Result.Success;
            
            //Get a reference to the asset component
            IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

            //Get a reference to the serviceRequest component
            IServiceRequestCollection oServiceRequests = (IServiceRequestCollection)NewComponent("Welririx.CRM.ServiceRequestCollection");
            // This assignment replaces result with the fetch outcome for at most 4 recent
            // requests, and the panel is only built on success.
            result = oServiceRequests.GetRecentServiceRequests(oAsset, 4);

            int iCounter = 0;

            // iCounter is declared outside this block because both the panel layout and the
            // wrapper layout below read it.
            if (result.IsSuccess)
            {
                //Create the Recent Service Requests Group Area
                ipsTilePanelItem oRecentServiceRequestsGroupArea = new ipsTilePanelItem();
                oRecentServiceRequestsGroupArea.IconUrl = "event";
                oRecentServiceRequestsGroupArea.Height = Unit.Pixel(180);
                oRecentServiceRequestsGroupArea.Width = Unit.Pixel(360);
                oRecentServiceRequestsGroupArea.ScrollBars = ScrollBars.Horizontal;
                oRecentServiceRequestsGroupArea.FollowsRightEdge = false;
                oRecentServiceRequestsGroupArea.Style.Add("POSITION","absolute");
                // The default places the panel on a second row at TOP 216px with position 360; the
                // count branches below move it back to the top row when fewer boxes are shown.
                oRecentServiceRequestsGroupArea.Style.Add("TOP","216px");
                oRecentServiceRequestsGroupArea.Style.Add("LEFT","0px");
                position = 360;

                result += CountGroupBoxes(ref iCounter, bWorkStatus, bRecentWorkOrders, bRecentServiceRequests, bRecentInspections);
                // A single visible box puts the panel at the top and stretches it right, with
                // position 180.
                if (iCounter == 1)
                {
                    oRecentServiceRequestsGroupArea.Style.Add("TOP", "0px");
                    oRecentServiceRequestsGroupArea.FollowsRightEdge = true;
                    position = 180;
                }
                else if (iCounter == 3)
                {
                    // With three boxes: if inspections are hidden the panel goes to LEFT 350px;
                    // otherwise, if work orders or work status is hidden, it goes to the top row
                    // at LEFT 220px.
                    if (!bRecentInspections)
                    {
                        oRecentServiceRequestsGroupArea.Style.Add("LEFT", "350px");
                        oRecentServiceRequestsGroupArea.FollowsRightEdge = true;
                    }
                    else if (!bRecentWorkOrders || !bWorkStatus)
                    {
                        oRecentServiceRequestsGroupArea.Style.Add("TOP", "0px");
                        oRecentServiceRequestsGroupArea.Style.Add("LEFT", "220px");
                        oRecentServiceRequestsGroupArea.FollowsRightEdge = true;
                    }
                }
                else if (iCounter == 2)
                {
                    // With two boxes the panel always ends on the top row with position 180; it
                    // sits at LEFT 0 when neither work status nor work orders is shown, and at
                    // LEFT 350px when just one of them is.
                    if ((!bWorkStatus && !bRecentWorkOrders))
                    {
                        oRecentServiceRequestsGroupArea.Style.Add("TOP", "0px");
                        oRecentServiceRequestsGroupArea.Style.Add("LEFT", "0px");
                        oRecentServiceRequestsGroupArea.FollowsRightEdge = true;
                    }
                    else if ((!bWorkStatus || !bRecentWorkOrders))
                    {
                        oRecentServiceRequestsGroupArea.Style.Add("TOP", "0px");
                        oRecentServiceRequestsGroupArea.Style.Add("LEFT", "350px");
                        oRecentServiceRequestsGroupArea.FollowsRightEdge = true;
                    }
                    // Set after both inner branches, so two boxes always report 180 even when
                    // neither inner condition matched.
                    position = 180;
                }
                string NewString = "";
                            
                //Create title
                NewString = "AssetInfoViewerApplet_LH_RecentServiceRequests_Title";
                result += ServerApplication.Strings.LoadLocalString(ref NewString, asset, NewString);
                oRecentServiceRequestsGroupArea.Title = NewString;

                //Add button for details page
                Button DetailWindowButton = new Button();
                DetailWindowButton.ID = "RecentServiceRequestsButton";
                DetailWindowButton.ClickRuleId = "OnLHDetailButtonClick";
                DetailWindowButton.ServerRuleParameter = "RecentServiceRequests";
                DetailWindowButton.UpImageUrl = "Details.gif";
                DetailWindowButton.DownImageUrl = "Details_pressed.gif";
                DetailWindowButton.OverImageUrl = "Details_mouseover.gif";
                DetailWindowButton.ButtonText = "Details";

                oRecentServiceRequestsGroupArea.HeaderButtonStrings = "RecentServiceRequestsButton";
                oRecentServiceRequestsGroupArea.Controls.Add(DetailWindowButton);

                string[] arrayLabels = null;

                // As with work orders, NoDataFound yields one fallback label; otherwise each
                // request gets a numbered LBL_RecentServiceRequests label.
                if (!result.IsNoDataFound)
                {
                    arrayLabels = new string[oServiceRequests.Count];
                    for (int i = 0; i < oServiceRequests.Count; i++)
                    {
                        arrayLabels[i] = "LBL_RecentServiceRequests" + i;
                    }
                }
                else
                {
                    arrayLabels = new string[1] { "LBL_RecentServiceRequests" };
                }

                // Same stacking as the work order list: 10px start, 20px step, and the fixed ID
                // "RecentServiceRequests" goes on the last template only.
                int iPixel = 10;
                int iCounter2 = 0;

                foreach (string strName in arrayLabels)
                {
                    //Create Label
                    TextTemplate oTextTemp = new TextTemplate();
                    Label oLabel = new Label();
                    oLabel.Text = "";
                    oLabel.ID = strName;
                    oLabel.Width = Unit.Pixel(m_SHORTLABELWIDTH);
                    oLabel.AllowInternalLineBreak = false;
                    oTextTemp.Labels.Add(oLabel);
                    oTextTemp.Template = "{img:BulletImage.gif}{0}";
                    oTextTemp.Width = Unit.Pixel(m_TEMPLATEWIDTH);
                    oTextTemp.Style.Add("LEFT", "10px");
                    oTextTemp.AllowInternalLineBreak = false;
                    
                    string strPixel = iPixel.ToString() + "px";
                    oTextTemp.Style.Add("TOP", strPixel);
                    iCounter2++;

                    if (iCounter2 == arrayLabels.Length)
                    {
                        oTextTemp.ID = "RecentServiceRequests";
                    }
                    
                    iPixel += 20;
                    oRecentServiceRequestsGroupArea.Controls.Add(oTextTemp);
                }

                //Find the parent control for the life history tab
                GroupArea oGroup = (GroupArea)(this.FindControl("LH_GroupArea"));

                GroupArea group;
                // The wrapper mirrors the panel's count-driven cases but uses its own offsets, and
                // position is set again here, so this branch determines the value finally
                // reported.
                if (oGroup != null)
                {
                    group = new GroupArea();
                    group.Width = oRecentServiceRequestsGroupArea.Width;
                    group.FollowsRightEdge = false;
                    group.Style.Add("POSITION","absolute");
                    group.Style.Add("TOP","0px");
                    group.Style.Add("LEFT","0px");
                    // Three boxes with inspections hidden put the wrapper at LEFT 25px; with
                    // inspections shown but work orders or work status hidden, it goes to LEFT
                    // 350px.
                    position = 360;
                                            
                    if (iCounter == 1)
                    {
                        group.Style.Add("TOP", "0px");
                        group.FollowsRightEdge = true;
                        position = 180;
                    }
                    else if (iCounter == 3)
                    {
                        if (!bRecentInspections)
                        {
                            group.Style.Add("LEFT", "25px");
                            group.FollowsRightEdge = true;
                        }
                        else if (!bRecentWorkOrders || !bWorkStatus)
                        {
                            group.Style.Add("TOP", "0px");
                            group.Style.Add("LEFT", "350px");
                            group.FollowsRightEdge = true;

                            // In that second three-box case the panel inside the wrapper is also
                            // shifted to LEFT 25px when work status is shown, so both offsets add
                            // up.
                            if (bWorkStatus)
                            {
                                oRecentServiceRequestsGroupArea.Style.Add("LEFT", "25px");
                            }
                        }
                    }
                    else if (iCounter == 2)
                    {
                        if ((!bWorkStatus && !bRecentWorkOrders))
                        {
                            group.Style.Add("TOP", "0px");
                            group.Style.Add("LEFT", "0px");
                            group.Width = Unit.Pixel(575);
                            group.FollowsRightEdge = false;
                        }
                        else if ((!bWorkStatus || !bRecentWorkOrders))
                        {
                            group.Style.Add("TOP", "0px");
                            group.Style.Add("LEFT", "225px");
                            group.FollowsRightEdge = true;

                            // With two boxes where exactly one of work status and recent work
                            // orders is shown, the panel is made 205px tall when work status is
                            // the one shown.
                            if (bWorkStatus)
                            {
                                oRecentServiceRequestsGroupArea.Height = Unit.Pixel(205);
                            }
                        }
                        position = 180;
                    }


                    group.Controls.Add(oRecentServiceRequestsGroupArea);
                    oGroup.Controls.Add(group);
                }
                else
                    result += Result.NoDataFound;

                //set text of labels
                int iCounter3 = 0;
                string strText = "";

                // Text is filled in only after attachment, so SetLabelText can find the labels;
                // each summary combines the request type and the initiated date.
                if (!result.IsNoDataFound)
                {
                    foreach (IServiceRequest serviceRequest in oServiceRequests)
                    {
                        strText = "AssetInfoViewerApplet_LH_RecentServiceRequests_Summary";
                        ServerApplication.Strings.LoadLocalString(ref strText, asset, strText, serviceRequest.RequestType.RequestType, serviceRequest.InitiatedDateTime.ToShortDateString());
                        SetLabelText("LBL_RecentServiceRequests" + iCounter3, strText);
                        iCounter3++;
                    }
                }
                else
                {
                    // The fallback message fills the single unnumbered label created for the
                    // no-data case.
                    strText = "AssetInfoViewerApplet_LH_RecentServiceRequests_Summary2";
                    ServerApplication.Strings.LoadLocalString(ref strText, asset, strText);
                    SetLabelText("LBL_RecentServiceRequests", strText);
                }  
            }

            // The returned Result combines the fetch, box count, localization and parent lookup
            // outcomes; position holds the height chosen in the wrapper branch.
            return result;
        }
        #endregion        
        
    }
}
