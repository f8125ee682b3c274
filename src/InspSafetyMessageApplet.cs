namespace Welririx.AssetManagement
{
	using System;
	using System.Security;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Logging;
	using Welririx.ExceptionManagement;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// Applet for maintaining inspection safety messages.
	/// </summary>
	public class InspSafetyMessageApplet : BrowserDetailApplet
	{
		protected string m_AssetType = "";
		protected string m_InspectionType = "";
		private const string bo_InspectionSafetyMessages = "InspectionSafetyMessages";

		protected override string PageUrl
		{
			// The path is relative to PagePath, stepping up one folder before entering the applet
			// folder.
			get{return this.PagePath + "/../AssetManagementApplet/Inspections/InspSafetyMessage.ascx";}
		}

		#region RetrieveStateSettings
		/// <summary>
		/// in order to retrieve some saved arguments from the InspectionCode applet
		/// </summary>
		/// <returns></returns>
		protected override Result RetrieveStateSettings()
		{
			// Keys must match those in SaveStateSettings and CleanUpStateSettings; the inspection
			// type is stored under "m_InspType", not its field name.
			this.m_AssetType = (string)this.GetStateValue("m_AssetType");
			this.m_InspectionType = (string)this.GetStateValue("m_InspType");
			return base.RetrieveStateSettings();
		}
		#endregion

		#region SaveStateSettings
		/// <summary>
		/// save the asset type no. and Inspection type no. in order to consistent
		/// the data displayed in the page.
		/// </summary>
		/// <param name="final"></param>
		protected override void SaveStateSettings(bool final)
		{
			this.SaveStateValue("m_AssetType", this.m_AssetType);
			this.SaveStateValue("m_InspType", this.m_InspectionType);
			base.SaveStateSettings (final);
		}
		#endregion

		#region CleanUpStateSettings
		protected override void CleanUpStateSettings()
		{
			this.ClearStateValue("m_AssetType");
			this.ClearStateValue("m_InspType");
			base.CleanUpStateSettings();
		}
		#endregion
		
		#region SetDefaultValues
		/// <summary>
		/// set new component Inspection Safety Messages
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result res = base.SetDefaultValues();
			// A null result from NewComponent is skipped, and the later lookups by
			// bo_InspectionSafetyMessages then find nothing and do no work.
			IInspectionSafetyMessageCollection collect =  (IInspectionSafetyMessageCollection)NewComponent("Welririx.AssetManagement.InspectionSafetyMessageCollection");			
			if(collect != null)
				this.CompList.Add((IComponent)collect, bo_InspectionSafetyMessages);

			return res;
		}
		#endregion

		#region InitialLoad
		protected override Result InitialLoad()
		{
			Grid grid = (Grid) this.FindControl("gdSafetyMessage");
			if(grid != null)
			{
				// Indexes 5 and 6 are positional; reordering grid columns moves these defaults
				// onto other columns.
				grid.Columns[5].DefaultValue = m_AssetType;
				grid.Columns[6].DefaultValue = m_InspectionType;
			}
			return base.InitialLoad();
		}
		#endregion

		#region InitViewEx
		/// <summary>
		/// This is to initialize the data that needed before loading view.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="id"></param>
		/// <param name="keys"></param>
		/// <returns></returns>
		public Result InitViewEx(object key, string id, params object[] keys)
		{
			Result result = Result.Success;
			// The asset and inspection types are taken and the list loaded only when exactly two
			// keys are passed; otherwise the previous state values stay in use.
			if (keys.Length == 2)
			{
				this.m_AssetType = Converter.CastToString(keys[0]);
				this.m_InspectionType = Converter.CastToString(keys[1]);
				result += LoadSafetyMessageCollection();
			}
			result += base.InitViewEx(key, id);
			return result;
		}
		#endregion

		#region AddGridRows
		/// <summary>
		/// This function is to detect the data what is inputted before it is inserted
		/// Also it is to calculate the sort order of records.
		/// </summary>
		/// <param name="grid"></param>
		/// <returns></returns>
		protected override Result AddGridRows(Welririx.UI.Web.Controls.GridState grid)
		{
			// A NoDataFound result blocks the insert, whether from a past expiry date or from no
			// added rows.
			Result res = CheckExpireDate(grid);
			if(!res.IsNoDataFound)
			{
				res = base.AddGridRows(grid);
				// reorder sort order of all records
				IInspectionSafetyMessageCollection collect = (IInspectionSafetyMessageCollection)grid.DataSource;
				if(res.IsSuccess && collect  != null)
				{
					foreach(IInspectionSafetyMessage item in collect)
					{
						// A sort order of zero marks a new row, which is placed last by giving it
						// the collection count; with three items the new one gets 3.
						if (item.SortOrder == 0)
						{
							item.SortOrder = collect.Count;
							// Each new item is saved under its own savepoint, so a failed update
							// rolls back only that item.
							res = item.BeginTransaction("SAVEPT_SAFETY");
							if (res.IsSuccess)
							{
								res += item.Update();
								if (res.IsSuccess)
									res += item.CommitTransaction("SAVEPT_SAFETY");
								else
									res += item.RollBackTransaction("SAVEPT_SAFETY");
							}//if baginTransaction
						}//if sortOrder == 0
					}// foreach
				}//if success
			}
			return res;
		}
		#endregion

		#region GridRearrangeClosed
		/// <summary>
		/// This function is to update all records' sort order after they is rearranged
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		public override Result GridRearrangeClosed(params object[] args)
		{
			Result res = Result.Success;
			IInspectionSafetyMessageCollection collect = (IInspectionSafetyMessageCollection)this.CompList.GetByID(bo_InspectionSafetyMessages);
			if (collect != null)
			{
				// This result is overwritten on the next line, so UpdateAll runs and its outcome
				// decides commit or rollback even when opening the transaction failed.
				res = collect.BeginTransaction("SafetyMessage");
				res = collect.UpdateAll();	
				if (res.IsSuccess)
					res += collect.CommitTransaction("SafetyMessage");
				else 
					res += collect.RollBackTransaction("SafetyMessage");
			}// if collect != null
			// The base handler runs whether or not the save succeeded.
			res += base.GridRearrangeClosed (args);
			return res;
		}
		#endregion
		
		#region LoadSafetyMessageCollection
		/// <summary>
		/// This function is to get what collection should be loaded
		/// </summary>
		/// <returns></returns>
		public Result LoadSafetyMessageCollection()
		{
			Result res = Result.Success; 
			string appName =  "AssetManagement";
			IInspectionSafetyMessageCollection collection = (IInspectionSafetyMessageCollection)this.CompList.GetByID(bo_InspectionSafetyMessages);
			if (collection != null)
			{
				DBOperativeCollection ops = new DBOperativeCollection();
				DBOperativeCollection ops1 = new DBOperativeCollection();
				DBOperativeCollection ops2 = new DBOperativeCollection();
				DateTime expireDate = ServerApplication.GetDateToday();

				// Only messages for this asset type, this inspection type and source "S" are
				// loaded.
				ops.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.AssetType.AssetType", ComparisonOperator.Equal, this.m_AssetType)); 
				ops.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.InspectionType", ComparisonOperator.Equal, this.m_InspectionType)); 
				ops.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.InspectionSource", ComparisonOperator.Equal, "S")); 
				ops1.Clear();
				// Each nested group is ORed inside and ANDed to the rest, so a message shows when
				// its own expiry date is today or later or empty, and likewise for its code's
				// expiry date.
				ops1.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.ExpireDate", ComparisonOperator.MoreThanOrEqual, expireDate)); 
				ops1.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.ExpireDate", ComparisonOperator.IsNull, null)); 
				ops.Add(new IDOpNestCollection(ops1,Concatinator.And,Concatinator.Or));
				ops2.Clear();
				ops2.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.Code.ExpireDate", ComparisonOperator.MoreThanOrEqual, expireDate)); 
				ops2.Add(new IDOperativeByCommonID(appName, "InspectionSafetyMessage.Code.ExpireDate", ComparisonOperator.IsNull, null)); 
				ops.Add(new IDOpNestCollection(ops2,Concatinator.And,Concatinator.Or));
					
				res += collection.Load(ops);

			}

			return res;
		}
		#endregion
		
		#region CheckExpireDate
		public Result CheckExpireDate(GridState grid)
		{
			Result res = Result.Success;
			if (grid != null  && grid.AddedRows.Count >0)
			{
				// Only the first added row is checked; any further rows added in the same pass are
				// not validated here.
				string expireDateStr = Converter.CastToString(grid.AddedRows[0].Cells["gcExpireDate"].Value);
				DateTime expireDate = NullDefault.DateTimeDefault;

				// A string of one character or less counts as no date; a longer string that is not
				// a valid date is rejected.
				bool invalidDate = false;
				if (expireDateStr.Length>1 && !DateTime.TryParse(expireDateStr, out expireDate)) invalidDate = true;
				// An empty date is left at the null default and allowed; only unreadable text or a
				// real date before today is rejected.
				if (invalidDate || (expireDate <  ServerApplication.GetDateToday() && expireDate != NullDefault.DateTimeDefault))
				{
					res = Result.NoDataFound;
					// The asset component is passed only so that the localized message can be
					// looked up, with the key itself as the fallback text.
					IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser) as IAsset;
					string tmp = "InspSafetyMessageApplet_InvalidExpireDate";
					res += ServerApplication.Strings.LoadLocalString(ref tmp, asset, tmp);
					res += this.SetValidationMessage(grid.ID + "!gcExpireDate", tmp);

				}
			}
			else
				res = Result.NoDataFound;

			return res;
		}
		#endregion
	}
}
