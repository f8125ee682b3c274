/*
 * Shows and edits the asset groups an asset belongs to through the gridAssetGroups grid. InitView
 * stores the asset key and edit-rights flag in state and opens the page. InitialLoad and LoadGrid
 * then load that asset's group items into the collection that SetDefaultValues registers in
 * CompList. Adding goes through a lookup child applet, whose close callback creates one group
 * item, in its own transaction, for each selected group the asset does not hold yet. Deleting
 * removes the item behind the first key the grid marks deleted, and each change ends with a reload
 * and grid refresh.
 */
using System ;

using Welririx.UI.Web.Controls ;
using Welririx.UI.Web.Events;

using Welririx.Core ;
using Welririx.Core.Data;
using Welririx.UI.Web ;

using Welririx.AssetManagement.Roadway ;

namespace Welririx.AssetManagement
{
	/// <summary>
	///	WebApplet for Asset Groups Information
	/// </summary>
	public class LHAssetGroupsDetailsApplet : ChildVisualApplet
	{
		#region Applet Constants
		//component keys
        private const string m_AssetGroupItems = "AssetGroupItems";

        /// <summary>
        /// Defaults to true, and only the two-argument InitView changes it; InitView copies it into
        /// state as _HasEditRights for RefreshGrid.
        /// </summary>
        protected bool m_HasEditRights = true;

		#endregion

		#region Applet Components
		#endregion

		#region Constructors
		//empty constructor
		#endregion
	
		#region LocalizedStrings
		#endregion

		#region Private Methods

		protected override Result SetDefaultValues()
		{
			Result result = Result.Success ;

			// The collection replaces whatever CompList held, and every other method finds it
			// again through the m_AssetGroupItems id.
			IAssetGroupItemCollection AssetGroupItems = NewComponent ("Welririx.AssetManagement.AssetGroupItemCollection") as IAssetGroupItemCollection;

			try
			{
				result = base.SetDefaultValues();

				if (result.IsSuccess)
				{
					if (CompList != null)
						CompList.Clear();

					CompList.Add (AssetGroupItems, m_AssetGroupItems);
				}
			}
			catch (Exception e)
			{
				OpenErrorBox(e);
			}
			return result;
		}
		#endregion

		public Result InitView(object AssetKey, bool HasEditRights)
		{
			m_HasEditRights = HasEditRights;
			return InitView(AssetKey);
		}

		public override Result InitView(object AssetKey)
		{
			Result result = Result.Success;
			// Only an int key is stored; otherwise ASSETKEY keeps any earlier value, and LoadGrid
			// loads nothing while it is absent.
			if(AssetKey != null && AssetKey is int)
				SaveStateValue("ASSETKEY", (int)AssetKey);

			result = OpenWindow (PagePath + "/LHAssetGroupsDetails.aspx", 650, 486) ;
			// RefreshGrid unboxes this value to bool, so it has to be saved before any grid
			// refresh.
			SaveStateValue("_HasEditRights", m_HasEditRights) ;
			return result;
		}

		#region Overriden Methods
		protected override Result InitialLoad()
		{
			Result result = base.InitialLoad();
			result += LoadGrid();
			return result;
		}

		protected override void CleanUpStateSettings ()
		{
			//call base class
			base.CleanUpStateSettings ();
			ClearStateValue("ASSETKEY");
			ClearStateValue("_HasEditRights") ;
		}
		#endregion

		#region Public Button Event Handler

		public Result AddAssetGroups()
		{
			Result result = Result.Success ;
			result = CallChildApplet ("Welririx.AssetManagement.AssetGroupLookupApplet", new EventDelegate (this.AddAssetGroupsClosed), true, true);
			return result;
		}
		/// <summary>
		/// Each element of val is converted to a group key, and nothing happens without elements or
		/// a saved ASSETKEY. The asset is loaded first so that its GroupAssets show which groups
		/// are already linked.
		/// </summary>
		public Result AddAssetGroupsClosed (params object[] val)
		{
			Result result = Result.Success;
			IAssetGroupItemCollection AssetGroupItems = CompList.GetByID (m_AssetGroupItems) as IAssetGroupItemCollection;
			int iAssetKey;
			if (val != null && val.Length > 0 && GetStateValue("ASSETKEY") != null)
			{				
				iAssetKey = (int)GetStateValue("ASSETKEY");
				
				IAsset oAsset = NewComponent ("Welririx.AssetManagement.Asset") as IAsset;
				oAsset.AssetKey = iAssetKey;
				result = oAsset.LoadByKey();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					int iGroupKey;
					foreach (object val1 in val)
					{
						iGroupKey = Converter.CastToInt(val1);
						// CheckDuplicate returns true only when no item of the asset has this
						// group key, so groups that are already linked are skipped.
						if (CheckDuplicate(oAsset, iGroupKey))
						{
							DBOperativeCollection FinalDbCollection = new DBOperativeCollection();

							IDOperativeByCommonID IDOperation = new IDOperativeByCommonID ("AssetManagement"
								, "AssetGroupItem.AssetGroup"
								, ComparisonOperator.EqualsTo
								, iGroupKey);

							FinalDbCollection.Add(IDOperation);

							result = AssetGroupItems.Load(FinalDbCollection);
							int iCount = 0;
							result = result + AssetGroupItems.GetDatabaseCount(ref iCount);

							IAssetGroupItem oAssetGroupItem = (IAssetGroupItem) oAsset.GroupAssets.NewChild();
							if (oAssetGroupItem != null && oAssetGroupItem.AssetGroup != null)
							{
								oAssetGroupItem.AssetGroup.GroupKey = iGroupKey;
								oAssetGroupItem.Asset.AssetKey = iAssetKey;
								// The collection was loaded with this group's items, so the new
								// item goes after them: 3 counted items give ComponentOrder 4.
								oAssetGroupItem.ComponentOrder = ++iCount;
								// The branch the code marks Roadway spans from 0 to the roadway's
								// length in feet, while other assets get 0 to 0.
								if (oAsset.AssetType.AssetType == 100)//Roadway
								{
									IRoadway oRoadway = NewComponent("Welririx.AssetManagement.Roadway.Roadway") as IRoadway;
									oRoadway.AssetKey = iAssetKey;
									result += oRoadway.LoadByKey();
									oAssetGroupItem.FeetFromEntity = 0;
									oAssetGroupItem.FeetToEntity = oRoadway.RoadwayLengthInFeet;
									oAssetGroupItem.RoadwayFeature = 1;
									oAssetGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.Center;
									oAssetGroupItem.RightOfWayPosition = " ";
								}
								else
								{
									oAssetGroupItem.FeetFromEntity = 0;
									oAssetGroupItem.FeetToEntity = 0;
									oAssetGroupItem.RoadwayFeature = 1;
									oAssetGroupItem.RoadwayFeatureType = RoadwayFeatureTypeInAssetGroup.Center;
									oAssetGroupItem.RightOfWayPosition = " ";
								}
								// Each group item has its own transaction, rolled back if begin or
								// add fails, so a failing group does not undo groups already
								// committed.
								result += oAssetGroupItem.BeginTransaction();
								if (result.IsSuccess)
									result += oAssetGroupItem.Add();
								if (result.IsSuccess)
									result += oAssetGroupItem.CommitTransaction();
								else
									result += oAssetGroupItem.RollBackTransaction();
							}
						}
					}
				}
				// The collection is pointed back at the asset and reloaded, replacing the
				// per-group load used for counting, before the grid refreshes.
				if (result.IsSuccess)
				{
					AssetGroupItems.Asset = iAssetKey;
					result = AssetGroupItems.Load();
					GridState gs = (GridState) GetControlValue("gridAssetGroups");
					if (gs != null)
					{
						gs.Refresh(true);
					}
				}
			}
			return result;
		}
		private bool CheckDuplicate(IAsset oAsset, int iGroupKey)
		{
			bool bValue = true;
			foreach (IAssetGroupItem childAsset in oAsset.GroupAssets)
			{
				if (childAsset.AssetGroup.GroupKey == iGroupKey)
				{
					bValue = false;
					break;
				}
			}
			return bValue;
		}
		/// <summary>
		/// Only the first key in the grid's DeletedKeys is handled. It is a group key, which
		/// GetAssetGroupItemKey maps to the item to delete; zero means the asset has no such item.
		/// </summary>
		public Result DeleteAssetGroups()
		{
			Result result = Result.Success;
			IAssetGroupItemCollection AssetGroupItems = CompList.GetByID (m_AssetGroupItems) as IAssetGroupItemCollection;
			int iAssetKey = Converter.CastToInt(GetStateValue("ASSETKEY"));
			GridState gs;
			gs = (GridState)GetControlValue("gridAssetGroups");
			if (gs!= null && gs.DeletedKeys.Count > 0)
			{
				IAsset oAsset = NewComponent ("Welririx.AssetManagement.Asset") as IAsset;
				oAsset.AssetKey = iAssetKey;
				result = oAsset.LoadByKey();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					int iGroupKey = Converter.CastToInt(gs.DeletedKeys[0]);
					int iAssetGroupItemKey = 0;

					GetAssetGroupItemKey(oAsset, iGroupKey, ref iAssetGroupItemKey);
					if (iAssetGroupItemKey != 0)
					{
						IAssetGroupItem oAssetGroupItem = NewComponent ("Welririx.AssetManagement.AssetGroupItem") as IAssetGroupItem;
						oAssetGroupItem.GroupItemKey = iAssetGroupItemKey;
						result = oAssetGroupItem.LoadByKey();
						if (result.IsSuccess && !result.IsNoDataFound)
						{
							result = oAssetGroupItem.BeginTransaction();
							if (result.IsSuccess)
								result = oAssetGroupItem.Delete();
							if (result.IsSuccess)
								result = oAssetGroupItem.CommitTransaction();
							else
								result = oAssetGroupItem.RollBackTransaction();

							if (result.IsSuccess)
							{
								AssetGroupItems.Asset = iAssetKey;
								result = AssetGroupItems.Load();
								if (result.IsSuccess)
								{
									gs.Refresh(true);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sets the key from the first matching item and leaves it unchanged when none matches; the
		/// returned result is always Success.
		/// </summary>
		private Result GetAssetGroupItemKey(IAsset oAsset, int iGroupKey, ref int iAssetGroupItemKey)
		{
			Result result = Result.Success;
			foreach (IAssetGroupItem childAsset in oAsset.GroupAssets)
			{
				if (childAsset.AssetGroup.GroupKey == iGroupKey)
				{
					iAssetGroupItemKey = childAsset.GroupItemKey;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// The first element is the group key; with no elements, no viewer opens.
		/// </summary>
		public Result ZoomAssetGroupViewer(params object[] val)
		{
			Result	result = Result.Success;
			if ((null != val) && (0 < val.Length))
			{
				int groupKey = Converter.CastToInt(val[0]);

				result = CallChildApplet ("Welririx.AssetManagement.AssetGroupViewerApplet", new EventDelegate (this.ZoomAssetGroupViewerClosed), groupKey) ;
			}
			return result ;

		}
		public Result ZoomAssetGroupViewerClosed (params object[] val)
		{
			Result result = Result.Success;
			result = LoadGrid();
			
			return result ;
		}

		#region public Methods
		/// <summary>
		/// Loads only when the collection is registered and ASSETKEY is in state, then refreshes
		/// the grid whatever the load returned; otherwise it returns Success.
		/// </summary>
		public Result LoadGrid()
		{
			Result result = Result.Success;
			IAssetGroupItemCollection AssetGroupItems = CompList.GetByID (m_AssetGroupItems) as IAssetGroupItemCollection;
			int iAssetKey = 0;
			
			if (AssetGroupItems != null && GetStateValue("ASSETKEY") != null)
			{
				iAssetKey = (int)GetStateValue("ASSETKEY");
				AssetGroupItems.Asset = iAssetKey;
				result = AssetGroupItems.Load();

				RefreshGrid();
			}
			
			return result;
		}
		public void RefreshGrid()
		{
			// Without edit rights, add, delete and edit are switched off before the grid state
			// refreshes.
			Grid g = (Grid)FindControl("gridAssetGroups");
			if (g != null)
			{
				if (!(bool)this.GetStateValue("_HasEditRights"))
				{
					g.CanAdd = false;
					g.CanDelete = false;
					g.CanEdit = false;
				}
				g.State.Refresh(true);
			}
		}
		#endregion
		#endregion

	}
}
