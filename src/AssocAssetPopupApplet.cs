/*
 * A modal popup for searching assets: it limits which asset types the user may search and closes
 * with the grid selection or a cancel code. InitView(TypeCode) saves a parent type code in state.
 * InitialLoad then offers either that type's children with edit access or all purchased types,
 * caches that list under "ASSETLIST" and fills the acAssocAsset drop-down with it. PerformSearch
 * reads the cached list back to limit the query by type and by expiry status. CleanUpStateSettings
 * removes both state keys.
 */
namespace Welririx.AssetManagement{
	using System;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Util;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Entity;
	using Welririx.Core.Data.Paging;
	using CoreUtility = Welririx.Core.Utility.Utility;
	using Welririx.UI.Web.Events;

	/// <summary>
	/// Summary description for AssocAssetPopupApplet.
	/// </summary>
	public class AssocAssetPopupApplet:Welririx.Search.SearchApplet{
		/// <summary>
		/// The Asset component is registered under the ID "Asset" only when the base defaults
		/// succeed; ClearForm fetches it by that ID.
		/// </summary>
		protected override Result SetDefaultValues(){
			Result r   = base.SetDefaultValues();
			if(r.IsSuccess){
				base.CompList.Add("Welririx.AssetManagement.Asset","Asset");
			}
			return r;

		}//SetDefaultValues
		/// <summary>
		/// The code is stored as text, and InitialLoad parses it back to a number.
		/// </summary>
		public Result InitView(object TypeCode){
			SaveStateValue("PARENTTYPECODE", TypeCode.ToString());
			return base.InitView(true,false,PagePath + "/AssocAssetPopup.ascx");
		}
		/// <summary>
		/// This overload saves no parent code, so a code saved earlier still applies until
		/// CleanUpStateSettings clears it.
		/// </summary>
		public override Result InitView()	{
			return base.InitView(true,false,PagePath + "/AssocAssetPopup.ascx");
		}//InitView
		public Result InitView(bool modal)	{
			return base.InitView(modal,false,PagePath + "/AssocAssetPopup.ascx");
		}//InitView
	

		protected override Result InitialLoad(){
			Result r = Result.Success;
			string assetList = "";
			IEnumerable<IAssetType> assetTypes = new List<IAssetType>();
			string TypeCode = (string)GetStateValue("PARENTTYPECODE");
			if(TypeCode != null){
				var at = ServerApplication.NewComponent<IAssetType>();
				// The stored text must be a whole number, because Int32.Parse throws otherwise.
				at.AssetType = Int32.Parse(TypeCode);
				r += at.Load();
				if (r.IsSuccess){
					assetTypes = at.GetChildren().PurchasedAssetTypesWithEditAccess;
				}
			}
			else{
				IAssetTypeCollection _assetTypes = ServerApplication.NewComponent<IAssetTypeCollection>();
				r += _assetTypes.Load();
				if (r.IsSuccess){
					assetTypes = _assetTypes.PurchasedAssetTypes;
				}
			}
			// If a load failed, an empty list is cached here and no type is offered below.
			SaveStateValue("ASSETLIST",assetTypes);

			//get the asset types with editAccess, which returns asset types and subtypes with edit access
			if (assetTypes.Count() > 0){
				// The drop-down gets a comma-separated list; for example, types 3, 7 and 12 give
				// "3,7,12".
				foreach (IAssetType assetType in assetTypes){
					if (assetList.Length > 0 )
						assetList += ",";
					assetList += assetType.AssetType;
				}
				// If the control is not found, the list is not applied, but the base load still
				// runs.
				AssetControl m_DDAssetTypes = (AssetControl)FindControl("acAssocAsset");
				if (m_DDAssetTypes != null){
					m_DDAssetTypes.AssetTypeList = assetList;
					r += m_DDAssetTypes.CreateDropDownList();
				}
			}
			r += base.InitialLoad();
			return r;
		}//InitialLoad

		protected override Result PerformSearch(DBOperativeCollection wheres, bool substitute){
			Result r = Result.Success;

			if (wheres == null)
				wheres = new DBOperativeCollection();

			// When the cached list is null or empty, no type or status condition is added and the
			// search runs with only the conditions passed in.
			var assetTypes = (IEnumerable<IAssetType>)GetStateValue("ASSETLIST");
			if (assetTypes != null && assetTypes.Count() > 0) {
				// Each type is one OR term, so types 3 and 7 give (type = 3 OR type = 7), and this
				// group is joined by AND to the other conditions.
				DBOperativeCollection nested = new DBOperativeCollection();
				foreach (IAssetType assetType in assetTypes){
					nested.Add(new IDOperativeByCommonID("AssetManagement",
						"Asset.AssetType.AssetType",
						ComparisonOperator.Equal,
						assetType.AssetType));
				}
				wheres.Add(new IDOpNestCollection(nested, Concatinator.OR, Concatinator.AND));
				string stat = GetControlValContaining<string>("ddbAssetStatus");
				{
					DBOperativeCollection inList = new DBOperativeCollection();
					// A null or unrecognized status reaches default and gets the same filter as
					// "Active"; "All" adds no expiry condition.
					switch(stat) {
						case "All":
							break;
						case "Expired":
							// An asset counts as expired when its expire date is before today.
							wheres.Add(new IDOperativeByCommonID("AssetManagement",
								"Asset.ExpireDate",
								ComparisonOperator.Less,
								DateTime.Today));
							break;
						case "Active":
						// Active means no expire date or an expire date from today on, combined
						// with OR inside one nested group.
						default:
							inList.Add(new IDOperativeByCommonID("AssetManagement",
								"Asset.ExpireDate",
								ComparisonOperator.IsNull,
								"null"));
							inList.Add(new IDOperativeByCommonID("AssetManagement",
								"Asset.ExpireDate",
								ComparisonOperator.GreaterOrEqual,
								DateTime.Today));
							wheres.Add(new IDOpNestCollection(inList, Concatinator.OR, Concatinator.AND));
							break;
					}
				}
			}//assetTypes
			r += base.PerformSearch(wheres, substitute);
			return r;
		}//PerformSearch

		protected override void CleanUpStateSettings ()
		{
			base.CleanUpStateSettings ();
			ClearStateValue ("PARENTTYPECODE");
			ClearStateValue ("ASSETLIST");
		}
	
		public Result Rule_CancelSearch	(){
			// The value -1 is passed to the modal close as the cancel result.
			return CloseModalView(-1);
		}//Rule_CancelSearch

		public override Result ClearForm(){
			Result r = Result.Success;
			r = base.ClearForm();
			// This returns the asset-type drop-down to its NULL item.
			SetControlValueContaining("acAssocAsset_ddl","Welririx.AssetManagement.AssetControl_NULLApplet");
			IAsset objAsset = ((IAsset)base.CompList.GetByID("Asset"));
			objAsset.Clear();
			return r;
		}

		/// <summary>
		/// Search Results - select
		/// </summary>
		public Result Rule_SelectInGrid(){
			Result r = Result.Success;
			String gridName = this.GetDecoratedName("gAssetPopup");
		
			// The grid state is keyed by the grid's decorated name. The view closes only when at
			// least one row is selected; otherwise the method returns success and does nothing.
			object o = VContext.ControlValues[gridName];

			if(o is GridState){
				if(((GridState)o).SelectedRows.Count > 0){
					r += this.CloseModalView(false,(GridState)o);
				}
			}
			return r;
		}
	}//AssocAssetPopupApplet
}
