/*
 * Shows an asset's location history in a grid and lets the user add or edit one record in a modal
 * popup. InitView takes the asset key, asset type code and component moniker, and then opens the
 * history page. The state overrides persist these fields across requests under the m_ constants.
 * The add and update handlers set m_AddOrUpdate and open the popup, and OnLocationHistoryClosed
 * uses that mode to pick the matching close handler. Both close handlers validate dates and
 * position, write the shared "LocationHistory" component inside its transaction, copy address and
 * position onto the asset, commit, and close the popup naming ReloadLocHistGrid.
 */
using System;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
	public class AssetLocationHistoryApplet : ChildVisualApplet
	{
		/// <summary>
		/// Key of the asset whose history is shown; it filters every collection load in this class
		/// and is written onto each saved record.
		/// </summary>
		protected int m_AssetKey = NullDefault.IntDefault;
		/// <summary>
		/// Holds "ADD" or "UPDATE" from the open handlers; any other value makes
		/// OnLocationHistoryClosed do nothing.
		/// </summary>
		protected string m_AddOrUpdate = NullDefault.StringDefault;		
		/// <summary>
		/// Key of the record being edited, or the int default when adding or after a successful
		/// commit; IsValidDate skips the record with this key.
		/// </summary>
		protected int m_LocationHistoryKey = NullDefault.IntDefault;
		protected int m_AssetTypeCode = NullDefault.IntDefault;
		/// <summary>
		/// Used as a component name in UpdateAssetLocation, and with "Collection" appended in
		/// IsValidPosition.
		/// </summary>
		protected string m_ComponentMoniker = NullDefault.StringDefault;
		/// <summary>
		/// The three-argument InitView keeps whatever value this already holds; it is stored under
		/// "_HasEditRights" by InitView, not by SaveStateSettings.
		/// </summary>
		protected bool m_HasEditRights = true;

		private const string m_LOCHIST = "AssetLocationHistories";
		private const string m_ASSETKEY = "_assetkey";
		private const string m_COMPASSET = "_ComponentMoniker";
		private const string m_ADDORUPDATE = "_addOrUpdate";
		private const string m_LOCATIONHISTKEY = "_LocationHistkey";
		private const string m_ASSETTYPECODE = "_AssetTypeCode";
		/// <summary>
		/// Reads back the same five keys SaveStateSettings writes; the (int) casts need a boxed int
		/// stored under each key.
		/// </summary>
		protected override Result RetrieveStateSettings() 
		{
			Result res = base.RetrieveStateSettings();

			m_AssetKey = (int)GetStateValue(m_ASSETKEY);
			m_AddOrUpdate = (string)GetStateValue(m_ADDORUPDATE);
			m_LocationHistoryKey = (int)GetStateValue(m_LOCATIONHISTKEY);
			m_AssetTypeCode = (int)GetStateValue(m_ASSETTYPECODE);
			m_ComponentMoniker = (string)GetStateValue(m_COMPASSET);
			
			return res;
		}

		protected override void SaveStateSettings(bool final) 
		{
			base.SaveStateSettings(final);

			SaveStateValue(m_ASSETKEY, m_AssetKey);
			SaveStateValue(m_ADDORUPDATE, m_AddOrUpdate);
			SaveStateValue(m_LOCATIONHISTKEY, m_LocationHistoryKey);
			SaveStateValue(m_ASSETTYPECODE, m_AssetTypeCode);
			SaveStateValue(m_COMPASSET, m_ComponentMoniker);
			
		}

		/// <summary>
		/// Also clears "_HasEditRights", which InitView saves separately from the other fields.
		/// </summary>
		protected override void CleanUpStateSettings() 
		{
			base.CleanUpStateSettings();

			ClearStateValue(m_ASSETKEY);
			ClearStateValue(m_ADDORUPDATE);
			ClearStateValue(m_LOCATIONHISTKEY);
			ClearStateValue(m_ASSETTYPECODE);
			ClearStateValue(m_COMPASSET);
			ClearStateValue("_HasEditRights");
		}

		/// <summary>
		/// Registers the grid's collection under m_LOCHIST and the single record edited in the
		/// popup under "LocationHistory"; the validators and save handlers all fetch that record by
		/// this id. Exceptions are shown in an error box and res keeps the base result.
		/// </summary>
		protected override Result SetDefaultValues() 
		{
			Result res = Result.Success;

			try
			{
				res = base.SetDefaultValues ();

				if (CompList != null)
					CompList.Clear();

				CompList.Add(NewComponent("Welririx.AssetManagement.LocationHistoryCollection", Context.CurrentUser), m_LOCHIST);
				CompList.Add(NewComponent("Welririx.AssetManagement.LocationHistory", Context.CurrentUser), "LocationHistory");
			}
			catch (Exception error)
			{
				OpenErrorBox(error);
			}
			return res;
		}

		public Result InitView (object AssetKey, object AssetType, object CompMoniker, bool HasEditRights)
		{
			m_HasEditRights = HasEditRights;
			return InitView(AssetKey, AssetType, CompMoniker);
		}
		/// <summary>
		/// Results are combined with +, so a failure from OpenWindow is carried in the returned
		/// result.
		/// </summary>
		public Result InitView (object AssetKey, object AssetType, object CompMoniker)
		{
			Result res = Result.Success;

			m_AssetKey = Converter.CastToInt(AssetKey);
			m_AssetTypeCode = Converter.CastToInt(AssetType);
			m_ComponentMoniker = Converter.CastToString(CompMoniker);

			res = res + OpenWindow(PagePath + "/AssetLocationHistoryPage.aspx", 800,586);

			SaveStateValue("_HasEditRights", m_HasEditRights);
			return res;
		}

		/// <summary>
		/// Loads the history for m_AssetKey into the grid's collection, and turns off add, edit and
		/// delete on gLocHistory when the stored edit-rights flag is false.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result res = base.InitialLoad();
			ILocationHistoryCollection c = CompList.GetByID(m_LOCHIST) as ILocationHistoryCollection;
			if(c != null)
			{
				c.Asset = m_AssetKey;
				res = res + c.Load();
			}

			Grid myGrid = FindControl("gLocHistory") as Grid;
			if(myGrid != null && ! (bool)GetStateValue("_HasEditRights"))
			{
				myGrid.CanAdd = false;
				myGrid.CanEdit = false;
				myGrid.CanDelete = false;
			}	
	
			return res;
		}

		public Result OnLocationHistoryClosed()
		{
			Result res = Result.Success;

			if (m_AddOrUpdate == "ADD")
			{
				res = OnAddLocationHistoryClosed();
			}
			else if (m_AddOrUpdate == "UPDATE")
			{
				res = OnUpdateLocationHistoryClosed();
			}

			return res;
		}

		/// <summary>
		/// Resetting the key makes IsValidDate compare the new record with every existing record.
		/// Clearing the shared record makes the popup open empty. LoadLocalString may replace the
		/// title text through ref.
		/// </summary>
		public Result OnAddLocationHistory()
		{
			Result res = Result.Success;

			m_AddOrUpdate = "ADD";
			m_LocationHistoryKey = NullDefault.IntDefault;
			string title = "AddLocHistTitle";
			LoadLocalString(ref title, "AddLocHistTitle");

			ILocationHistory l = CompList.GetByID("LocationHistory") as ILocationHistory;
			if(l != null)
				l.Clear();	

			// Opening a popup window
			res = res + OpenModalWindow(PagePath + "/../AssetManagementApplet/LocationHistoryPopup.aspx", 750, 511, title);

			return res;
		}

		/// <summary>
		/// Saving needs ValidateChildApplets to succeed with Information severity, then the page
		/// controls, the dates and the position to pass. After that, the open location is closed,
		/// the record is added and the asset is updated in one transaction. The transaction is
		/// committed only if all of these steps succeed; otherwise it is rolled back.
		/// </summary>
		public Result OnAddLocationHistoryClosed()
		{
			Result res = Result.Success;
			res = ValidateChildApplets();

			if (res.IsSuccess && res.Severity == ResultSeverity.Information && ValidatePageControls())
			{
				ILocationHistory l = CompList.GetByID("LocationHistory") as ILocationHistory;
				if (l != null && IsValidDate() && IsValidPosition())
				{
					l.Asset.AssetKey = m_AssetKey;

					res = l.BeginTransaction ();

					// The current open record is closed at the new install date before the Add, so
					// the asset keeps no more than one open record.
					res += RemoveCurrentLocation ();

					if (res.IsSuccess)
					{
						res = res + l.Add ();

						res = res + UpdateAssetLocation();

						if (res.IsSuccess)
						{
							res = res + l.CommitTransaction ();
							m_LocationHistoryKey = NullDefault.IntDefault;
							CloseModalView("ReloadLocHistGrid");
						}
						else
							res = res + l.RollBackTransaction ();
					}
					else
						res = res + l.RollBackTransaction ();
					
				}
			}
			return res;
		}

		
		/// <summary>
		/// Loads the chosen record into the shared component so the popup shows it, and keeps its
		/// key for the close handler and the overlap check.
		/// </summary>
		public Result OnUpdateLocationHistory(int key)
		{
			Result res = Result.Success;
			m_LocationHistoryKey = key;

			m_AddOrUpdate = "UPDATE";
			
			ILocationHistory l = CompList.GetByID("LocationHistory") as ILocationHistory;
			if(l != null)
			{
				l.LocationKey = key;
				res = res + l.LoadByKey();
			}

			string title = "UpdateLocHistTitle";
			res = res + LoadLocalString(ref title, "UpdateLocHistTitle");

			// Opening a popup window
			res = OpenModalWindow(PagePath + "/../AssetManagementApplet/LocationHistoryPopup.aspx", 750, 511, title);

			return res;
		}

		/// <summary>
		/// Same flow as the add handler, except that no open location is closed and LocationKey is
		/// set back to the edited key before Update.
		/// </summary>
		public Result OnUpdateLocationHistoryClosed()
		{
			Result res = Result.Success;
			res = ValidateChildApplets();

			if (res.IsSuccess && res.Severity == ResultSeverity.Information && ValidatePageControls())
			{
				ILocationHistory l = CompList.GetByID("LocationHistory") as ILocationHistory;
				if (l != null && IsValidDate() && IsValidPosition())
				{
					l.Asset.AssetKey = m_AssetKey;
					l.LocationKey = m_LocationHistoryKey;
					res = l.BeginTransaction ();

					if (res.IsSuccess)
					{
						res = res + l.Update ();

						res = res + UpdateAssetLocation();

						if (res.IsSuccess)
						{
							res = res + l.CommitTransaction ();
							m_LocationHistoryKey = NullDefault.IntDefault;
							CloseModalView("ReloadLocHistGrid");
						}
						else
							res = res + l.RollBackTransaction ();
					}
					
				}
			}
			return res;
		}


		/// <summary>
		/// Closes without saving, but still names ReloadLocHistGrid as the callback.
		/// </summary>
		public Result OnLocationHistoryCancel()
		{
			Result res = Result.Success;
			res = CloseModalView("ReloadLocHistGrid");
			return res;
		}

		/// <summary>
		/// The first rule that fails sets a message on EBInstalled or EBRemoved. The rules, in
		/// order: an install date is required, it can't be in the future, the removed date can't be
		/// in the future, and the removed date can't be earlier than the install date unless it is
		/// empty. Only then are the dates checked for overlap with the asset's other records.
		/// </summary>
		public bool IsValidDate()
		{
			bool valid = true;
			Result res = Result.Success;

			ILocationHistory l = CompList.GetByID("LocationHistory") as ILocationHistory;
			if (l != null)
			{
				DateTime installedDate = l.InstalledDate.Date;
				DateTime removedDate = l.RemovedDate.Date;

				if (installedDate <= NullDefault.DateTimeDefault)
				{
					valid = false;
					string setMsg = "Install Date Required";
					res = res + this.LoadLocalString(ref setMsg, "Install Date Req");
					SetValidationMessage("EBInstalled", setMsg);
				}
				else if (installedDate > ServerApplication.GetDateToday().Date)
				{
					valid = false;
					string setMsg = "Install Date Today Earlier";
					res = res + this.LoadLocalString(ref setMsg, "Install Date Today Earlier");
					SetValidationMessage("EBInstalled", setMsg);
				}
				else if (removedDate > ServerApplication.GetDateToday().Date)
				{
					valid = false;
					string setMsg = "Remove Date Today Earlier";
					res = res + this.LoadLocalString(ref setMsg, "Remove Date Today Earlier");
					SetValidationMessage("EBRemoved", setMsg);
				}
				else if (removedDate < installedDate && removedDate != NullDefault.DateTimeDefault)
				{
					valid = false;
					string setMsg = "Remove Date Earlier Install Date";
					res = res + this.LoadLocalString(ref setMsg, "Remove Date Earlier Install Date");
					SetValidationMessage("EBRemoved", setMsg);
				}
				else if (installedDate != removedDate)
				{
					ILocationHistoryCollection lc = NewComponent("Welririx.AssetManagement.LocationHistoryCollection") as ILocationHistoryCollection;
					if (lc != null)
					{
						lc.Asset = m_AssetKey;
						res = lc.Load();
						if (!res.IsNoDataFound)
						{
							foreach (ILocationHistory i in lc)
							{
								if (i.LocationKey != m_LocationHistoryKey)
								{
									// Periods are half-open. With an existing record from 1 Mar to
									// 1 Jun, an install date of 15 Apr fails, but an install date
									// of 1 Jun passes this test.
									if (installedDate >= i.InstalledDate.Date && installedDate < i.RemovedDate.Date)
									{
										valid = false;
										string setMsg = "Install Date Overlaps";
										res = res + this.LoadLocalString(ref setMsg, "Install Date Overlaps");
										SetValidationMessage("EBInstalled", setMsg);
										break;
									}
									else if (removedDate > i.InstalledDate.Date && removedDate <= i.RemovedDate.Date)
									{
										valid = false;
										string setMsg = "Remove Date Overlaps";
										res = res + this.LoadLocalString(ref setMsg, "Remove Date Overlaps");
										SetValidationMessage("EBRemoved", setMsg);
										break;
									}
									else if (installedDate < i.InstalledDate.Date && (removedDate > i.InstalledDate.Date || removedDate == NullDefault.DateTimeDefault))
									{
										valid = false;
										string setMsg = "Dates Overlap";
										res = res + this.LoadLocalString(ref setMsg, "Dates Overlap");
										SetValidationMessage("EBRemoved", setMsg);
										break;
									}
								}
							}
						}
					}
				}
			}
			return valid;
		}


		/// <summary>
		/// Only a record with no removed date is checked. The AssetLocation loaded for this asset
		/// type and address gives the highest allowed position; for example, if it is 4, position 5
		/// fails. If no AssetLocation exists, only position 0 passes. Otherwise the moniker's
		/// collection at that address is scanned for a clash.
		/// </summary>
		public bool IsValidPosition()
		{
			bool valid = true;
			Result res = Result.Success;

			ILocationHistory l = CompList.GetByID("LocationHistory") as ILocationHistory;
			if (l != null)
			{
				DateTime removedDate = l.RemovedDate.Date;

				if (removedDate == NullDefault.DateTimeDefault)
				{
					IAssetLocation assetLocation = NewComponent("Welririx.AssetManagement.AssetLocation") as IAssetLocation;
					assetLocation.AssetType.AssetType = m_AssetTypeCode;
					assetLocation.Address.AddressKey = l.Address.AddressKey;
					res = assetLocation.LoadByID();
					if (!res.IsNoDataFound)
					{
						if (l.Position > assetLocation.Position)
						{
							valid = false;
							string setMsg = "Position Exceeds Max";
							res = res + this.LoadLocalString(ref setMsg, "Position Exceeds Max");
							SetValidationMessage("EBPosition", setMsg);
						}
						else
						{
							IComponentCollection cc = NewComponent(m_ComponentMoniker + "Collection") as IComponentCollection;
							if (cc != null)
							{
								cc.SetProperty("Address", l.Address.AddressKey);
								res = cc.Load();

								if (!res.IsNoDataFound)
								{
									foreach(IComponent c in cc)
									{
										// A clash means the same position and asset type, but a
										// different asset key.
										if ((int)c.GetProperty("Position") == l.Position
											&& Converter.CastToInt(c.GetProperty("AssetKey")) != l.Asset.AssetKey
											&& m_AssetTypeCode == (int)c.GetProperty("Asset.AssetType.AssetType"))
										{
											valid = false;
											string setMsg = "Position Is Occupied";
											res = res + this.LoadLocalString(ref setMsg, "Position Is Occupied");
											SetValidationMessage("EBPosition", setMsg);
											break;
										}
									}
								}
							}
						}
					}
					else
					{
						if (l.Position != 0)
						{
							valid = false;
							string setMsg = "Position Exceeds Max";
							res = res + this.LoadLocalString(ref setMsg, "Position Exceeds Max");
							SetValidationMessage("EBPosition", setMsg);
						}
					}
				}
			}
			return valid;
		}


		/// <summary>
		/// Reloads the collection from storage, then refreshes the grid state; the popup's close
		/// calls name this method.
		/// </summary>
		public Result ReloadLocHistGrid()
		{
			Result res = Result.Success;
			GridState grid = GetControlValueContaining("gLocHistory") as GridState;
			if (grid != null)
			{
				ILocationHistoryCollection l = CompList.GetByID(m_LOCHIST) as ILocationHistoryCollection;
				if (l != null)
				{
					res = res + l.Load();
					res = res + grid.Refresh(true);
				}
			}
			return res;
		}

		/// <summary>
		/// Only a record with no removed date is current, so only then are its address and position
		/// copied onto the asset, which is loaded by m_AssetKey. UpdateAssetOnly runs only if the
		/// load and the property sets succeeded.
		/// </summary>
		public Result UpdateAssetLocation()
		{
			Result res = Result.Success;
			ILocationHistory hist = CompList.GetByID("LocationHistory") as ILocationHistory;
			if (hist != null)
			{
				if (hist.RemovedDate.Date == NullDefault.DateTimeDefault)
				{
					IComponent asset = NewComponent(m_ComponentMoniker);
					if (asset != null)
					{
						res = res + asset.SetProperty("AssetKey", m_AssetKey);
						res = res + asset.LoadByKey();
						res = res + asset.SetProperty("Address.AddressKey", hist.Address.AddressKey);
						res = res + asset.SetProperty("Position", hist.Position);
						asset.SetDirty();
						if (res.IsSuccess)
							res = res + ((IEquipmentAsset)asset).UpdateAssetOnly();
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Finds the first record with no removed date and sets its removed date to the new install
		/// date, then updates it. For example, a record open since 1 Jan gets removed 1 Mar when
		/// the new record is installed 1 Mar. The open record is left unchanged if the new install
		/// date is earlier than its own.
		/// </summary>
		private Result RemoveCurrentLocation()
		{
			Result res = Result.Success;
			ILocationHistory newLoc = CompList.GetByID("LocationHistory") as ILocationHistory;
			if (newLoc != null)
			{
				DateTime newDate = newLoc.InstalledDate.Date;
				ILocationHistoryCollection lc = NewComponent("Welririx.AssetManagement.LocationHistoryCollection") as ILocationHistoryCollection;
				if (lc != null)
				{
					lc.Asset = m_AssetKey;
					res = lc.Load();

					if (!res.IsNoDataFound)
					{
						foreach (ILocationHistory loc in lc)
						{
							if (loc.RemovedDate == NullDefault.DateTimeDefault)
							{
								if (newDate < loc.InstalledDate)
								{
									break;
								}
								loc.RemovedDate = newDate;
								res = res + loc.Update();
								break;
							}
						}
					}
				}
			}

			return res;
		}
	}
}
