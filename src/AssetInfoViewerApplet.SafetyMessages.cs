/*
 * Handles an asset's safety messages in the info viewer applet: it loads the messages that are
 * still in force into a tab, keeps their SortOrder values gap-free as grid rows are added, deleted
 * or rearranged, and checks the expiry date of an added row. Rule_swpSafetyMessages fills the tab
 * and then calls LoadSafetyMessageCollection. AddGridRows calls CheckExpireDate first and skips
 * the base add when it returns NoDataFound. DeleteGridRows renumbers the later rows before the
 * base delete runs. Each changed row is saved in its own transaction under a named savepoint.
 */
namespace Welririx.AssetManagement
{
	using System;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;
	
	public partial class AssetInfoViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{
		#region Private Methods
		
		/// <summary>
		/// Returns the Load result. unitOfWork is a single space unless Load succeeds and finds a
		/// row, so the caller never receives null.
		/// </summary>
		private Result GetUnitOfWork(IAssetType assetType, string unitType, out string unitOfWork)
		{
			Result result = Result.Success;
			
			unitOfWork = " ";
			AgencyDefined.IAssetTypeUnitType assetTypeUnitTypeComp = this.NewComponent<AgencyDefined.IAssetTypeUnitType>();
			assetTypeUnitTypeComp.AssetType = assetType;
			assetTypeUnitTypeComp.UnitType.Code = unitType;
			result += assetTypeUnitTypeComp.Load();
						
			if(result.IsSuccess && !result.IsNoDataFound)
			{
				unitOfWork = assetTypeUnitTypeComp.UnitOfWork.Code;
			}
			return result;
		}
		
		#endregion
		
		#region Public Methods
		
		public Result OnZoomRule_InspectionActivityAction(int inspectionKey)
		{
			Result result = Result.Success;
			
			// The child applet opens only when the inspection grid has a selected row and a
			// non-empty moniker is found; otherwise the method returns Success without doing
			// anything.
			GridState gridState = (GridState)GetControlValueContaining("lhInspGrid");
			if (gridState != null && gridState.SelectedRows.Count > 0)
			{
				string moniker = null;
				
				//get asset inspection applet moniker
				moniker = BaseClassUtil.GetAssetInspectionAppletMoniker(this.m_AssetCode, "S");
				if (moniker != null && moniker.CompareTo("")!=0)
				{
					// Set before the child applet is called, alongside the OnLifeHistoryRefresh
					// callback it receives.
					m_LifeHistorySummary = "Inspections";
					result += CallChildApplet(moniker, new EventDelegate(this.OnLifeHistoryRefresh), (object)inspectionKey);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Did not provide Rule event in Trans page to handle the grid OnClick event.
		/// Going to process the update safety message just in the Result Status (update the ExpireDate column)
		/// No need to deal with any rules here.
		/// </summary>
		public Result DummyMethod(params object[] val)
		{
			return Result.Success;
		}
		
		public Result Rule_swpSafetyMessages(params object[] keys)
		{
			Result result = Result.Success;
			// keys[0] is the tab identifier. The collection is loaded only after the tab control
			// exists.
			result = FillTab("TPViewer", (string)keys[0], PagePath + "/../AssetManagementApplet/InfoViewer_SafetyMessages.ascx");
			result += LoadSafetyMessageCollection();
			return result;
		}
		
		public Result LoadSafetyMessageCollection()
		{
			Result result = Result.Success;
			IAsset asset = (IAsset)this.CompList.GetByID(BO_Asset);
			
			if (asset != null)
			{
				//just for showing those matched messages: ExpireDate is null or date is the future or today
				DBOperativeCollection expireDBOpColl = new DBOperativeCollection();
				DBOperativeCollection expireDBOpColl2 = new DBOperativeCollection();
				DBOperativeCollection expireDBOpColl3 = new DBOperativeCollection();
				
				System.DateTime dateToday = ServerApplication.GetDateToday();
					
				//only return those safety messages belong to this asset
				expireDBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetSafetyMessages.Asset", ComparisonOperator.Equal, asset.AssetKey));
				// Either an ExpireDate of today or later, or no ExpireDate, lets a message
				// through.
				expireDBOpColl2.Clear();
				expireDBOpColl2.Add(new IDOperativeByCommonID("AssetManagement", "AssetSafetyMessages.ExpireDate", ComparisonOperator.GreaterThanOrEqual, dateToday));
				expireDBOpColl2.Add(new IDOperativeByCommonID("AssetManagement", "AssetSafetyMessages.ExpireDate", ComparisonOperator.IsNull, (string)null));
				
				expireDBOpColl.Add(new IDOpNestCollection(expireDBOpColl2, Concatinator.And, Concatinator.Or ));
				
				// The same test is applied to the expiry date of the message's code. A message
				// with no ExpireDate of its own is still hidden if its code expired yesterday.
				expireDBOpColl3.Clear();
				expireDBOpColl3.Add(new IDOperativeByCommonID("AssetManagement", "AssetSafetyMessages.Code.ExpireDate", ComparisonOperator.GreaterThanOrEqual, dateToday));
				expireDBOpColl3.Add(new IDOperativeByCommonID("AssetManagement", "AssetSafetyMessages.Code.ExpireDate", ComparisonOperator.IsNull, (string)null));
				
				expireDBOpColl.Add(new IDOpNestCollection(expireDBOpColl3, Concatinator.And, Concatinator.Or ));
				
				result += asset.SafetyMessages.Load(expireDBOpColl);
			}
			
			return result;
		}
		
		/// <summary>
		/// Update the SortOrder value in the collection if support add new rows on any safety message grids.
		/// </summary>
		public override Result GridRearrangeClosed(params object[] args)
		{
			Result result = Result.Success;
			IAsset asset = (IAsset)this.CompList.GetByID(BO_Asset);
			
			if (asset != null)
			{
				// UpdateAll(null) writes every row, which saves the SortOrder values set by the
				// rearrange. It commits on success and rolls back otherwise. The base handler runs
				// whether or not an asset is present.
				result = asset.SafetyMessages.BeginTransaction("SafetyMessage");
				//loop process for all of rows in collection
				result = asset.SafetyMessages.UpdateAll(null);
				if (result.IsSuccess)
				{
					result += asset.SafetyMessages.CommitTransaction("SafetyMessage");
				}
				else
				{
					result += asset.SafetyMessages.RollBackTransaction("SafetyMessage");
				}
			}
			
			result += base.GridRearrangeClosed(args);
			
			return result;
		}
		
		protected override Result AddGridRows(GridState grid)
		{
			Result result = Result.Success;
			
			if (grid.ID.IndexOf("gdSafetyMessage") > -1)
			{
				// CheckExpireDate returns NoDataFound both for a refused date and when no row was
				// added, so in either case nothing is added.
				result = CheckExpireDate(grid, "gcExpireDate");
				
				if (!result.IsNoDataFound)
				{
					result = base.AddGridRows(grid);
					
					//After added, need to check the sortorder, because the default sortorder is 0
					IAssetSafetyMessagesCollection safetyMessageColl = (IAssetSafetyMessagesCollection)grid.DataSource;
					if (result.IsSuccess && safetyMessageColl != null)
					{
						//update the sortorder value to the last one.
						foreach (IAssetSafetyMessages safetyMessage in safetyMessageColl)
						{
							// A newly added row arrives with SortOrder 0. Setting it to Count puts
							// it last: with three existing rows, the new row gets 4.
							if (safetyMessage.SortOrder == 0)
							{
								safetyMessage.SortOrder = safetyMessageColl.Count;
								// Each renumbered row is committed or rolled back on its own, so
								// one failed row does not undo the others.
								result = safetyMessage.BeginTransaction("SAVEPT_SAFETY");
								if (result.IsSuccess)
								{
									result += safetyMessage.Update();
									if (result.IsSuccess)
									{
										result += safetyMessage.CommitTransaction("SAVEPT_SAFETY");
									}
									else
									{
										result += safetyMessage.RollBackTransaction("SAVEPT_SAFETY");
									}
								}
							}
						}
					}
				}
			}
			else
			{
				result += base.AddGridRows(grid);
			}
			
			return result;
		}
		
		protected override Result DeleteGridRows(GridState gs)
		{
			Result result = Result.Success;
			
			if (gs.ID.IndexOf("gdSafetyMessage") > -1)
			{
				// If no integer key was deleted, key 0 is used for the Load.
				int safetyMsgKey = 0;
				
				if (gs.DeletedKeys.Count > 0 && gs.DeletedKeys[0] is int)
				{
					safetyMsgKey = (int)gs.DeletedKeys[0];
				}
				
				// The deleted message is loaded from the store to read its SortOrder before the
				// base delete removes it.
				IAssetSafetyMessages safetyMessage = (IAssetSafetyMessages)NewComponent("Welririx.AssetManagement.AssetSafetyMessages");
				safetyMessage.SafetyMessageKey = safetyMsgKey;
				result += safetyMessage.Load();
				
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					IAssetSafetyMessagesCollection safetyMessageColl = (IAssetSafetyMessagesCollection)gs.DataSource;
					if (result.IsSuccess && safetyMessageColl != null)
					{
						//shift the sortorder of the following messages up by one.
						foreach (IAssetSafetyMessages safetyMsg in safetyMessageColl)
						{
							// Closes the gap left by the delete: removing SortOrder 2 from rows 1
							// to 4 turns 3 and 4 into 2 and 3.
							if (safetyMsg.SortOrder > safetyMessage.SortOrder)
							{
								safetyMsg.SortOrder -= 1;
								result = safetyMsg.BeginTransaction("SAVEPT_SAFETY");
								if (result.IsSuccess)
								{
									result += safetyMsg.Update();
									if (result.IsSuccess)
									{
										result += safetyMsg.CommitTransaction("SAVEPT_SAFETY");
									}
									else
									{
										result += safetyMsg.RollBackTransaction("SAVEPT_SAFETY");
									}
								}
							}
						}
					}
				}
			}
			
			// The base delete runs for every grid, including a safety grid whose deleted message
			// could not be loaded.
			result += base.DeleteGridRows(gs);
			
			return result;
		}
		
		public Result CheckExpireDate(GridState grid, string expireColumn)
		{
			Result result = Result.Success;
			
			if(grid != null && grid.AddedRows.Count > 0){
				// Only the first added row is checked.
				string strExpireDate = Converter.CastToString(grid.AddedRows[0].Cells[expireColumn].Value);
				
				DateTime dtExpireDate = NullDefault.DateTimeDefault;
				bool invalidDate = false;
				// Text of one character or less counts as blank and keeps the default, which
				// stands for no expiry date.
				if (strExpireDate.Length > 1)
				{
					invalidDate = !System.DateTime.TryParse(strExpireDate, out dtExpireDate);
				}
				
				// The default value stands for a blank expiry date. It is excluded so that a
				// message without an expiry date is accepted; text that is no date is refused.
				if (invalidDate || (dtExpireDate < ServerApplication.GetDateToday() && dtExpireDate != NullDefault.DateTimeDefault))
				{
					// NoDataFound tells AddGridRows to refuse the row.
					result = Result.NoDataFound;
					
					IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", this.CurrentUser) as IAsset;
					string errorMessage = "AssetInfoViewerApplet_SafetyMessage_InvalidExpireDate";
					// The localized text is loaded by its key into errorMessage, and an Asset
					// component is passed as the lookup context.
					result += ServerApplication.Strings.LoadLocalString(ref errorMessage, asset, errorMessage);
					
					// The message is attached to the expiry cell, addressed as the grid ID, then
					// "!", then the column name.
					result += SetValidationMessage(grid.ID + "!" + expireColumn, errorMessage);
				}
			}
			else
			{
				// With no added rows there is nothing to validate. NoDataFound still stops
				// AddGridRows from calling the base add.
				result = Result.NoDataFound;
			}
				
			return result;
		}
		
		#endregion
	}
}
