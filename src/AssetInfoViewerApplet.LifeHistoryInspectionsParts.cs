/*
 * Fills the life-history area of the asset info viewer. Each OnLH_Load method reads one aspect of
 * an asset (associated parts, contacts, failures, fuel, inspections, inspection schedules,
 * location history) from the asset's collections, a helper or a direct SQL query. It turns the
 * values into text through keyed localized string templates, writes that text into named labels or
 * an inspection grid, and shows or hides text templates through page commands.
 * CreateLifeHistoryRecentInspections builds a recent-inspections tile whose position depends on
 * how many group boxes CountGroupBoxes finds enabled. It attaches the tile and its labels to
 * LH_GroupArea first and only then fills those labels by ID. Every step combines its Result into
 * one value that each method returns.
 */
namespace Welririx.AssetManagement
{
	#region Data Definitions
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.Serialization;

	using Welririx.Core;
	using Welririx.Core.Validation;
	using Welririx.Core.Utils;
	using Welririx.Core.Data;
	using Welririx.Core.Groups;
	using Welririx.Core.Business;
	using IComponent = Welririx.Core.Business.IComponent;
	using Welririx.Core.Routing;
	using Welririx.Core.Rules;
	using Welririx.Core.Search;
	using Welririx.Core.Security;
	using Welririx.Core.Types;

	using Welririx.UI;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Actions;
	using Welririx.UI.Web.Actions.Rules;
	#endregion	


	public partial class AssetInfoViewerApplet : InfoViewerApplet
	{
		#region Public Methods

		/// <summary>
		/// Collects up to four completed service inspections, builds a tile panel with one bulleted
		/// label per inspection, and places it according to the enabled group boxes. Through
		/// position it reports the vertical space the tile takes: 360 by default, or 180 when the
		/// tile sits at the top (one or two boxes).
		/// </summary>
		private Result CreateLifeHistoryRecentInspections(IAsset oAsset, ref int position, bool bWorkStatus, bool bRecentWorkOrders, bool bRecentServiceRequests, bool bRecentInspections)
		{
			Result eResult = Result.Success;

			string sAssetType = "";
			// Upper limit on the inspections listed in the tile.
			int iHowManyToDisplay = 4;
			int iHowManyDisplayed = 0;

			IComponentCollection oRecentlyCompletedInspections = null;
			// Blank asset component used only as the context argument to the localized string
			// lookups below.
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

			IComponentCollection oInspections = null;
			eResult += GetInspections(oAsset.AssetType.AssetType, oAsset.AssetKey, "Service", "CompletedDateTime", out oInspections);
			// The collection type name is derived from the inspection table moniker plus
			// "Collection", so the new collection matches the type of the inspections added to it.
			sAssetType = BaseClassUtil.GetAssetInspectionTableMoniker(oAsset.AssetType.AssetType, "Service");
			oRecentlyCompletedInspections = (IComponentCollection)NewComponent(sAssetType + "Collection");

			// If no inspections are found the loop is skipped and the collection stays empty,
			// which later selects the single "no inspections" label.
			if (eResult.IsSuccess && !eResult.IsNoDataFound)
			{
				foreach (IComponent oInspection in oInspections)
				{
					// An inspection whose CompletedDateTime equals NullDefault.DateTimeDefault is
					// not completed and is skipped. The limit check runs only for completed ones,
					// so the first four completed inspections in collection order are kept.
					if ((DateTime)oInspection.GetProperty("CompletedDateTime") != NullDefault.DateTimeDefault)
					{
						// exit the loop
						if (iHowManyDisplayed == iHowManyToDisplay) break;

						eResult += oRecentlyCompletedInspections.Add(oInspection);
						iHowManyDisplayed ++;

					}
				}
			}

			// create recent inspections
			if (eResult.IsSuccess)
			{
				// Default layout is a 180 x 350 tile at top 216px, left 373px, which uses two
				// 180px rows of vertical space.
				ipsTilePanelItem oPanel = new ipsTilePanelItem();
				oPanel.IconUrl = "event";
				oPanel.Height = 180;
				oPanel.Width = 350;
				oPanel.ScrollBars = ScrollBars.Horizontal;
				oPanel.FollowsRightEdge = true; 
				oPanel.Style.Add("POSITION", "absolute");
				oPanel.Style.Add("TOP", "216px");
				oPanel.Style.Add("LEFT", "373px");
				position = 180 * 2;

				int iNumberOfGroupBoxes = 0;
				// CountGroupBoxes adds to the counter, so it starts at 0 here. One box puts the
				// tile in the top-left corner. Two boxes put it at top 0, left 575, and 205px tall
				// when work status is shown. Three boxes without work status make it a full-width
				// row at left 0. Four boxes keep the default layout.
				eResult += CountGroupBoxes(ref iNumberOfGroupBoxes, bWorkStatus, bRecentWorkOrders, bRecentServiceRequests, bRecentInspections);
				if (iNumberOfGroupBoxes == 1)
				{
					oPanel.Style.Add("TOP", "0px");
					oPanel.Style.Add("LEFT", "0px");
					position = 180;
				}
				else if (iNumberOfGroupBoxes == 3)
				{
					if (bWorkStatus == false)
					{
						oPanel.Style.Add("LEFT", "0px");
						oPanel.FollowsRightEdge = false;
						// 180 * 3 + 9 = 549px, the width of three columns plus gaps, with
						// right-edge following turned off so the width holds.
						oPanel.Width = 180 * 3 + 9;
					}
				}
				else if (iNumberOfGroupBoxes == 2)
				{
					if (bWorkStatus)
					{
						oPanel.Height = 205;
					}

					oPanel.Style.Add("TOP", "0px");
					oPanel.Style.Add("LEFT", "575px");
					position = 180;
				}

				string sLabel = "";
				sLabel = "AssetInfoViewerApplet_LH_RecentInspections_Title";
				// LoadLocalString receives the key and returns the localized title through the
				// same ref variable.
				eResult += ServerApplication.Strings.LoadLocalString(ref sLabel, oBaseAsset, sLabel);
				oPanel.Title = sLabel;

				// Clicking Details runs the OnLHDetailButtonClick rule with the parameter
				// "RecentInspections". The button's ID is also given to HeaderButtonStrings, so
				// the two strings must be changed together.
				Welririx.UI.Web.Controls.Button oDetailsButton = new Welririx.UI.Web.Controls.Button();
				oDetailsButton.ID = "RecentInspectionsButton";
				oDetailsButton.ClickRuleId = "OnLHDetailButtonClick";
				oDetailsButton.ServerRuleParameter = "RecentInspections";
				oDetailsButton.UpImageUrl = "Details.gif";
				oDetailsButton.DownImageUrl = "Details_pressed.gif";
				oDetailsButton.OverImageUrl = "Details_mouseover.gif";
				oDetailsButton.ButtonText = "Details";
				oPanel.HeaderButtonStrings = "RecentInspectionsButton";
				oPanel.Controls.Add(oDetailsButton);

				string[] sEditBoxes = null;
				// With n inspections the labels are LBL_RecentInspections0 through
				// LBL_RecentInspections(n-1). With none, a single LBL_RecentInspections label is
				// created for the empty-state text. These IDs must match the SetLabelText calls
				// further down.
				if (oRecentlyCompletedInspections.Count > 0)
				{
					sEditBoxes = new string[oRecentlyCompletedInspections.Count];

					for (int idx = 0; idx < oRecentlyCompletedInspections.Count; idx++)
						sEditBoxes[idx] = "LBL_RecentInspections" + idx;
				}
				else
				{
					sEditBoxes = new String[] {"LBL_RecentInspections"};
				}

				// Rows start at 10px and step down by 20px, so three labels sit at tops 10px, 30px
				// and 50px.
				int iTextTemplatePosition = 10;

				int iCounter = 0;
				foreach (string sEditBox in sEditBoxes)
				{
					Welririx.UI.Web.Controls.TextTemplate oTextTemplate = new Welririx.UI.Web.Controls.TextTemplate();

					Welririx.UI.Web.Controls.Label lblTemp = new Welririx.UI.Web.Controls.Label();
					lblTemp.Text = "";
					lblTemp.ID = sEditBox;
					lblTemp.Width = m_SHORTLABELWIDTH;
					lblTemp.AllowInternalLineBreak = false;

					oTextTemplate.Labels.Add(lblTemp);
					oTextTemplate.Template = "{img:BulletImage.gif}{0}";
					oTextTemplate.Width = m_TEMPLATEWIDTH;
					oTextTemplate.Style.Add("LEFT", "10px");
					oTextTemplate.AllowInternalLineBreak = false;

					string sPos = iTextTemplatePosition.ToString() + "px";
					oTextTemplate.Style.Add("TOP", sPos);

					// Only the last text template receives the ID "RecentInspections"; earlier
					// ones get no ID here.
					iCounter++;
					if (iCounter == sEditBoxes.Length)
						oTextTemplate.ID = "RecentInspections";

					iTextTemplatePosition = iTextTemplatePosition + 20;
					oPanel.Controls.Add(oTextTemplate);
				}

				// add the group panel to the web page
				GroupArea oLH_GroupArea = (GroupArea)FindControl("LH_GroupArea");
				// Without LH_GroupArea the tile is not added to the page and NoDataFound is
				// combined into the result, but label filling still runs.
				if (oLH_GroupArea != null)
				{
					oLH_GroupArea.Controls.Add(oPanel);
				}
				else
				{
					eResult += Result.NoDataFound;
				}

				#region fill in the inspection types and dates

				// j advances in the same order as the label-creation loop, so the k-th collected
				// inspection fills LBL_RecentInspectionsk.
				int j = 0;
				string sInfo = "";
				if (oRecentlyCompletedInspections.Count > 0)
				{
					foreach (IComponent oInspection in oRecentlyCompletedInspections)
					{
						sInfo = "AssetInfoViewerApplet_LH_RecentInspections_Summary";
						string sOperationType = (string)oInspection.GetProperty("InspectionType.InspectionType");
						DateTime dtCompletedDateTime = (DateTime)oInspection.GetProperty("CompletedDateTime");
						// Summary text takes the inspection type and the short completion date;
						// this lookup's Result is not combined into eResult.
						ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { sOperationType, dtCompletedDateTime.ToShortDateString()} );

						SetLabelText("LBL_RecentInspections" + j, sInfo);
						j++;
					}
				}
				else
				{
					sInfo = "AssetInfoViewerApplet_LH_RecentInspections_Summary2";
					ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[0]);
					SetLabelText("LBL_RecentInspections", sInfo);
				}

				#endregion
			}

			return eResult;
		}


		/// <summary>
		/// Adds one to iHowMany for each true flag and always returns Success. The counter is not
		/// reset, so callers must pass 0 to get a count from 0 to 4.
		/// </summary>
		private Result CountGroupBoxes(ref int iHowMany, bool bWorkStatus, bool bRecentWorkOrders, bool bRecentServiceRequests, bool bRecentInspections)
		{
			Result eResult = Result.Success;

			if (bWorkStatus)
				iHowMany++;
			if (bRecentWorkOrders)
				iHowMany++;
			if (bRecentServiceRequests)
				iHowMany++;
			if (bRecentInspections)
				iHowMany++;

			return eResult;
		}



		/// <summary>
		/// Returns false for asset types 114 through 119 and true for any other value; for example
		/// 118 gives false and 120 gives true.
		/// </summary>
		public bool EquipmentUsageValidation(int iAssetType)
		{
			bool bShowButton = true;

			//Disable the ability to enter unit usage when its one of these types of assets, as the usage has to be entered somewhere else
			switch (iAssetType)
			{
				case 114: // Pending Vehicle
				case 115: // Pending Mobile Equipment
				case 116: // Pending Attachment
				case 117:  // Pending Trailer
				case 118: // Pending Component
				case 119:  // Pending Fixed Equipment
				{
					bShowButton =  false;
					break;
				}
				default:
				{
					bShowButton =  true;
					break;
				}						
			}

			return bShowButton;
		}




		/// <summary>
		/// Writes the associated-part count into LBL_NumAssocParts through the localized count
		/// template.
		/// </summary>
		public Result OnLH_LoadAssociatedParts(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo;
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

			sInfo = "AssetInfoViewerApplet_LH_AssocParts_Count";
			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] {oAsset.AssociatedParts.Count.ToString()});
			eResult += SetLabelText("LBL_NumAssocParts", sInfo);

			return eResult;
		}




		/// <summary>
		/// Writes the asset contact count into LBL_NumContacts through the localized count
		/// template.
		/// </summary>
		public Result OnLH_LoadContacts(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo;
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

			sInfo = "AssetInfoViewerApplet_LH_Contacts_Count";
			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] {oAsset.AssetContacts.Count.ToString()});
			eResult += SetLabelText("LBL_NumContacts", sInfo);

			return eResult;
		}


		/// <summary>
		/// Reports the failure count, the average days between failures since installation, and the
		/// last and projected next failure dates. The dates line is hidden when there are no
		/// failures.
		/// </summary>
		public Result OnLH_LoadFailures(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo;
			int iNumAssetFailures = 0;
			DateTime dtNextFailureDate;
			int iDays = 0;
			TimeSpan ts;
			int iYrUsage = 0;
			DateTime dtLastFailureDate;
			
			// Get info on most recent failure.
			dtLastFailureDate = DateTime.Now.AddYears(-1000);
			
			DBParameterCollection dbPs = new DBParameterCollection();
			DataSet ds = new DataSet();

			// One row holding the number of history records flagged as failures for this asset and
			// the latest InitDtTm among them. The asset key is concatenated into the SQL text.
			string sSQLFComp = "Select Count( HistKey ), Max( InitDtTm )";
			sSQLFComp += " FROM WorkManagement.History";
			sSQLFComp += " WHERE CompKey = " + oAsset.AssetKey;
			sSQLFComp += " AND FailFlag = 'Y'";
			eResult += DataServices.ExecSQL(CurrentUser.GetProvider(), sSQLFComp, dbPs, ref ds);

			if (eResult.IsSuccess  && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				iNumAssetFailures = Converter.CastToInt(ds.Tables[0].Rows[0].ItemArray[0]);
				if (iNumAssetFailures > 0)
				{
					// The latest date is read only when the count is positive and is parsed from
					// its string form, which DateTime.Parse reads with the current culture.
					// Otherwise the sentinel of 1000 years ago remains.
					dtLastFailureDate = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[1].ToString());
				}
			}

			DateTime dtInstalledDate = GetInstalledDate(oAsset.AssetKey, oAsset.AssetType.AssetType);
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

            
			// Both figures use integer division of whole days since installation. Example:
			// installed 1000 days ago with 4 failures gives iYrUsage 2 and iDays 250, and the next
			// failure is projected 250 days after the last.
			ts = DateTime.Now - dtInstalledDate;
			iYrUsage = ts.Days / 365;
			iDays = 0;
			if (iNumAssetFailures > 0)
			{
				iDays = ts.Days / iNumAssetFailures;
			}

			sInfo = "AssetInfoViewerApplet_LH_Failures_Count";
			// This lookup's Result is not combined into eResult.
			ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { iNumAssetFailures.ToString(), iYrUsage.ToString(), iDays.ToString() });
			eResult += SetLabelText("LBL_FailureReport", sInfo);
			
			// With failures, the Failures template is shown and the label gets the last and next
			// dates. With none, it is hidden and LBL_LastNextFailure is cleared.
			if (iNumAssetFailures > 0)
			{
				dtNextFailureDate = dtLastFailureDate.AddDays(iDays);

				sInfo = "AssetInfoViewerApplet_LH_Failures_Summary";
				ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { dtLastFailureDate.ToShortDateString(), dtNextFailureDate.ToShortDateString() });
				eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("Failures"), true));
			}
			else
			{
				eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("Failures"), false));
				sInfo = "";
			}

			eResult += SetLabelText("LBL_LastNextFailure", sInfo);

			return eResult;
		}


		/// <summary>
		/// Shows fuel used in the last 30 days and the last fill date, falling back to the Summary2
		/// text when no fill date is found.
		/// </summary>
		public Result OnLH_LoadFuelUsage(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo;
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
			int iFuelLastMonth = 0;
			string sFuelUnit = "";

			// get fuel used in the past 30 days
			eResult += oAsset.FuelUsages.GetFuelUsageInLast30Days(ref iFuelLastMonth, ref sFuelUnit, oAsset.AssetKey);

			// A NoDataFound result resets the amount to 0 and the unit to empty, so the text reads
			// "0 ".
			if (eResult.IsNoDataFound)
			{
				iFuelLastMonth = 0;
				sFuelUnit = "";
			}
			sInfo = "AssetInfoViewerApplet_LH_FuelUsage_Count";
			// sFuelUnit is reused to hold the amount and unit joined by a space, the single
			// argument of the count template.
			sFuelUnit = iFuelLastMonth + " " + sFuelUnit;
			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] {  sFuelUnit  });
			// The FuelUsage template is always made visible; this command's Result is not
			// combined.
			Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("FuelUsage"), true));
			eResult += SetLabelText("LBL_FuelUsed", sInfo);

			// get last fuel fill date
			DateTime dtLastFuelFillDate = DateTime.Now.AddYears(-1000);
			DBParameterCollection dbPs = new DBParameterCollection();
			DataSet ds = new DataSet();
			string sSQLFComp = "Select MAX( FILLDTTM )";
			sSQLFComp += " FROM AssetManagement.ASSETFUEL";
			sSQLFComp += " WHERE CompKey = " + oAsset.AssetKey;
			// Plain assignment replaces the Result gathered so far, so the returned value reflects
			// only this query and the steps after it.
			eResult = DataServices.ExecSQL(CurrentUser.GetProvider(), sSQLFComp, dbPs, ref ds);
			// MAX over no rows still returns one row holding a database null. DBNull.ToString() is
			// empty, so the blank check sends that case to the Summary2 branch.
			if (eResult.IsSuccess  && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0].ItemArray[0] != null && ds.Tables[0].Rows[0].ItemArray[0].ToString().Trim() != "")
			{
				// we found usage for this asset
				dtLastFuelFillDate = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());

				// set labels
				sInfo = "AssetInfoViewerApplet_LH_FuelUsage_Summary";
				eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { dtLastFuelFillDate.ToShortDateString() } );
			}
			else
			{
				sInfo = "AssetInfoViewerApplet_LH_FuelUsage_Summary2";
				eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo);
			}
			eResult += SetLabelText("LBL_LastFueled", sInfo);

			return eResult;
		}


		/// <summary>
		/// Fills lhInspGrid with up to five inspections. It merges up to three per-type collections
		/// by repeatedly taking the newest head entry, and writes to the grid's state when present,
		/// otherwise to the grid.
		/// </summary>
		public Result OnLH_LoadInspectionActivityGrid(IAsset oAsset)
		{
			Result eResult = Result.Success;

			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
			Grid oGrdLifeHistoryInspections = (Grid)FindControl("lhInspGrid");
			GridState oGridState = (GridState)GetControlValueContaining("lhInspGrid");

			if (oGridState != null || oGrdLifeHistoryInspections != null)
			{
				
				DataTable dtData = new DataTable();
				dtData.Columns.Add("lhGridSchedKey", typeof(int));
				dtData.Columns.Add("lhGridTypeInsp", typeof(string));
				dtData.Columns.Add("lhGridDate", typeof(string));

				// create a collection arrays for each type
				IComponentCollection[] arrColInspectionsPerType = new IComponentCollection[3];
				// Only slot 0 (service) is loaded; slots 1 and 2 stay null and are skipped by the
				// null check in the merge.
				eResult += GetInspections(oAsset.AssetType.AssetType, oAsset.AssetKey, "Service", "CompletedDateTime", out arrColInspectionsPerType[0]);
				string sInfo = "";

				DateTime dtCompletedDateTime;
				DateTime dtOldestTime = DateTime.Now.AddDays(2);
				int iLastInspectionUsedPerType = -1;
				int[] arrIdxPerType = new int[3];
				// Each round looks at the current head of every type and picks the one with the
				// latest CompletedDateTime; the second branch picks the first available head while
				// the sentinel date is still in place. Example: 7 service inspections give 5 rows,
				// and 2 give 2 rows, with the remaining rounds adding nothing.
				for (int i = 0; i < 5; i++) /*5 rows in grid per requirements*/
				{
					iLastInspectionUsedPerType = -1;
					dtOldestTime = DateTime.Now.AddYears(-1000);
					for (int j = 0; j < 3 /*typecount*/; j ++)
					{
						int idx = arrIdxPerType[j];

						if (arrColInspectionsPerType[j] != null && arrColInspectionsPerType[j].Count > 0
							&& idx < arrColInspectionsPerType[j].Count)
						{
							dtCompletedDateTime = (DateTime) arrColInspectionsPerType[j][idx].GetProperty("CompletedDateTime");
							if (dtOldestTime.CompareTo(dtCompletedDateTime) < 0)
							{
								dtOldestTime = dtCompletedDateTime;
								iLastInspectionUsedPerType = j;
							}
							else if (dtOldestTime.CompareTo(DateTime.Now.AddYears(-1000)) <= 0)
							{
								dtOldestTime = dtCompletedDateTime;
								iLastInspectionUsedPerType = j;
							}
						}
					}

					// -1 means no type had an entry left in this round, so no row is added.
					if (iLastInspectionUsedPerType > -1 && iLastInspectionUsedPerType < 3)
					{
						int iLastIdx = arrIdxPerType[iLastInspectionUsedPerType];
						if (iLastIdx >= 0 && iLastIdx < arrColInspectionsPerType[iLastInspectionUsedPerType].Count)
						{
							DateTime dtCompletedTime = (DateTime)arrColInspectionsPerType[iLastInspectionUsedPerType][iLastIdx].GetProperty("CompletedDateTime");
							int iInspectionNum = (int)arrColInspectionsPerType[iLastInspectionUsedPerType][iLastIdx].GetProperty("InspectionNumber");
							string sType = (string)arrColInspectionsPerType[iLastInspectionUsedPerType][iLastIdx].GetProperty("InspectionType.InspectionType");
							string sDate = "";

							// An inspection with the default date gets an empty date cell instead
							// of a printed placeholder date.
							if (dtCompletedTime.CompareTo(NullDefault.DateTimeDefault) != 0)
							{
								sDate = dtCompletedTime.ToShortDateString();
							}

							// Loads the localized label for the chosen slot: 0 service, 1
							// condition, 2 component.
							switch (iLastInspectionUsedPerType)
							{
								case 0:
								{
									sInfo = "AssetInfoViewerApplet_LH_InspectionService";
									eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo);
									break;
								}
								case 1:
								{
									sInfo = "AssetInfoViewerApplet_LH_InspectionCondition";
									eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo);
									break;
								}
								case 2:
								{
									sInfo = "AssetInfoViewerApplet_LH_InspectionComponent";
									eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo);
									break;
								}
							}

							// Row values follow the column order: inspection number into
							// lhGridSchedKey, type, then date text.
							dtData.Rows.Add(new object[] { iInspectionNum, sType, sDate});

							// Advances the chosen type's cursor so the next round compares that
							// type's following inspection.
							arrIdxPerType[iLastInspectionUsedPerType]++;
						}
					}
				}

				// The grid state is cleared before new data is added; the grid itself is only
				// appended to.
				if (oGridState != null)
				{
					eResult += oGridState.ClearData();
					eResult += oGridState.AddData(dtData, false);
				}
				else if (oGrdLifeHistoryInspections != null)
				{
					eResult += oGrdLifeHistoryInspections.AddData(dtData, false);
				}
			}
			return eResult;
		}


		/// <summary>
		/// Shows the open service inspection count and the first completed service inspection in
		/// collection order, or the Summary2 text when none is completed.
		/// </summary>
		public Result OnLH_LoadInspections(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo = "";
			int iCount = 0;
			int iCountAll = 0;
			DateTime dtMinDue = DateTime.Now;
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

			// first get inspections : SERVICE, NOT CANCELLED, NOT COMPLETED
			eResult += GetNumOpenInspectionsAndNextInspectionDate("InfoViewerComponentName", oAsset.AssetKey, "ServiceInspections", out dtMinDue, out iCount);
			iCountAll = iCount;

			sInfo = "AssetInfoViewerApplet_LH_Inspections_Service";
			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { iCountAll.ToString()  });
			eResult += SetLabelText("LBL_NumInspections1", sInfo);

			// see if any inspections are done
			bool bFoundInspection = false;
			IComponentCollection oInspections = null;
			eResult += GetInspections(oAsset.AssetType.AssetType, oAsset.AssetKey, "Service", "CompletedDateTime", out oInspections);
			// The loop stops at the first inspection with a completion date, so only that one is
			// reported.
			if (oInspections.Count > 0)
			{
				foreach (IComponent oInspection in oInspections)
				{
					if ((DateTime) oInspection.GetProperty("CompletedDateTime") != NullDefault.DateTimeDefault)
					{
						bFoundInspection = true;

						if (bFoundInspection)
						{
							DateTime dtCompletedDate = (DateTime)oInspection.GetProperty("CompletedDateTime");
							sInfo = "AssetInfoViewerApplet_LH_Inspections_Summary";
							eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { (string)oInspection.GetProperty("InspectionType.InspectionType"), dtCompletedDate.ToShortDateString() } );
							eResult += SetLabelText("LBL_LastInspection", sInfo);
							break;
						}
					}
				}
			}

			if (!bFoundInspection)
			{
				sInfo = "AssetInfoViewerApplet_LH_Inspections_Summary2";
				eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo);
				eResult += SetLabelText("LBL_LastInspection", sInfo);
			}

			return eResult;
		}


		/// <summary>
		/// Shows counts of active individual and group inspection schedules and, when either is
		/// non-zero, the next scheduled inspection.
		/// </summary>
		public Result OnLH_LoadInspectionSchedules(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo = "";
			int iCountInspSchedEqp = 0;
			int iCountGroupInspSchedEqp = 0;
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

			// gather insp. schedule counts
			iCountInspSchedEqp = oAsset.ActiveInspectionSchedules.Count;
			sInfo = "AssetInfoViewerApplet_LH_InspSched_Service";
			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { iCountInspSchedEqp.ToString() } );
			eResult += SetLabelText("LBL_NumInspectionSchedules1", sInfo);

			iCountGroupInspSchedEqp = oAsset.ActiveGroupInspectionSchedules.Count;
			sInfo = "AssetInfoViewerApplet_LH_GroupInspSched_Service";
			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] {iCountGroupInspSchedEqp.ToString()} );
			eResult += SetLabelText("LBL_NumGroupInspSchedules", sInfo);
			
			if (iCountInspSchedEqp > 0 || iCountGroupInspSchedEqp > 0)
			{
				DateTime dtNextScheduleDate;
				string sOperationType = "";
				eResult += GetNextScheduledInspection(out sOperationType, out dtNextScheduleDate, oAsset);
				// eResult includes every earlier step here, so a failure in the count labels, as
				// well as an empty operation type, selects the Summary2 text.
				if (eResult.IsSuccess && sOperationType != "")
				{
					sInfo = "AssetInfoViewerApplet_LH_InspSched_Summary";
					eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { sOperationType, dtNextScheduleDate.ToShortDateString()});
				}
				else
				{
					sInfo = "AssetInfoViewerApplet_LH_InspSched_Summary2";
					eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo);
				}
				eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("InspectionSchedules"), true));
				eResult += SetLabelText("LBL_NextScheduledInspection", sInfo);
			}
			else
			{
				// With no schedules the InspectionSchedules template is hidden.
				eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("InspectionSchedules"), false));
				eResult += SetLabelText("LBL_NextScheduledInspection", sInfo);
			}

			return eResult;
		}


		/// <summary>
		/// Shows how many location history entries exist and, when there is at least one and
		/// reading the address succeeded, the current address or a "no location" text.
		/// </summary>
		public Result OnLH_LoadLocationHistory(IAsset oAsset)
		{
			Result eResult = Result.Success;

			string sInfo;
			IAsset oBaseAsset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;

			// More than one entry uses the _Count template; zero or one uses _Count2.
			if (oAsset.LocationHistories.Count > 1)
			{
				sInfo = "AssetInfoViewerApplet_LH_LocHist_Count";
			}
			else
			{
				sInfo = "AssetInfoViewerApplet_LH_LocHist_Count2";
			}

			eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { oAsset.LocationHistories.Count.ToString() } );
			eResult += SetLabelText("LBL_NumLocHistories", sInfo);

			string sAdr;
			eResult += oAsset.Address.AsString(out sAdr);
			if (oAsset.LocationHistories.Count > 0)
			{
				if (eResult.IsSuccess)
				{
					// An AddressKey of 0 or 1 is shown as the "no location" text instead of the
					// address string.
					if (oAsset.Address.AddressKey > 1)
					{
						sInfo = "AssetInfoViewerApplet_LH_LocHist_Summary";
						eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[] { sAdr} );
					}
					else
					{
						sInfo = "AssetInfoViewerApplet_LH_LocHist_NoLocation";
						eResult += ServerApplication.Strings.LoadLocalString(ref sInfo, oBaseAsset, sInfo, new string[0]);
					}
					eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("LocationHistory"), true));
				}
				else
				{
					// eResult also carries earlier failures, so any failed earlier step hides the
					// template and clears the label.
					eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("LocationHistory"), false));
					sInfo = "";
				}
			}
			else
			{
				eResult += Page.AddCommand(new CmdSetTextTemplateVisibility(GetDecoratedName("LocationHistory"), false));
				sInfo = "";
			}
			eResult += SetLabelText("LBL_CurrentLocation", sInfo);

			return eResult;
		}

		#endregion
	}
}
