using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Property;
using Welririx.AssetManagement.Water;
using Welririx.AssetManagement.AgencyDefined;
using System.Web.UI.HtmlControls;


namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetInfoViewerApplet.
	/// </summary>
	public partial class AssetInfoViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{
		public AssetInfoViewerApplet() {}

		#region error codes
		public struct AssetInfoviewerCodes 
		{
			public static long ComponentIsNull;
		}
		#endregion

		#region Variable Declaration Section
		protected string f_AssetViewerMonker = "";

		protected int m_LocationHistoryKey = Welririx.Core.Business.NullDefault.IntDefault;
		
		protected string m_AddOrUpdate		= Welririx.Core.Business.NullDefault.StringDefault;

		#endregion


		/// <summary>
		/// Populates the water main from and to collection with the relevant information
		/// </summary>
		/// <param name="waterMainFromAndToCollection">The water main from and to collection.</param>
		/// <param name="assetKey">The asset key.</param>
		/// <returns>Result object</returns>
		Result GetWaterMainFromToCollection(IWaterMainCollection waterMainFromAndToCollection, int assetKey)
		{
			Result result = Result.Success;
			// The temporary collection holds mains that end at the asset; they are appended to the
			// caller's collection after both loads.
			IWaterMainCollection waterMainFromAndToCollectionTemp = null;

			waterMainFromAndToCollectionTemp = (IWaterMainCollection) NewComponent("Welririx.AssetManagement.Water.WaterMainCollection");

			DBOperativeCollection fromDBOpCollection = new DBOperativeCollection();
			DBOperativeCollection fromDBOpNextCollection = new DBOperativeCollection();

			// Mains that start at the asset are matched on UnitID2Asset, mains that end at it on
			// UnitIDAsset.
			fromDBOpCollection.Add(new IDOperativeByCommonID("AssetManagement.Water", "WaterMain.UnitID2Asset", ComparisonOperator.Equal, assetKey));
			// Filter historical data
			fromDBOpNextCollection.Add(new IDOperativeByCommonID("AssetManagement.Water", "WaterMain.ExpireDate", ComparisonOperator.IS, "null"));
			fromDBOpNextCollection.Add(new IDOperativeByCommonID("AssetManagement.Water", "WaterMain.ExpireDate", ComparisonOperator.GreaterThan, ServerApplication.GetDateToday()));
			// The nested pair is joined into the outer filter with And, so only mains with no
			// expiry date or one later than today are returned.
			fromDBOpCollection.Add(new IDOpNestCollection(fromDBOpNextCollection, Concatinator.And, Concatinator.NULL));
			result += waterMainFromAndToCollection.Load(fromDBOpCollection);

			DBOperativeCollection toDBOpCollection = new DBOperativeCollection();
			DBOperativeCollection toDBOpNextCollection = new DBOperativeCollection();

			toDBOpCollection.Add(new IDOperativeByCommonID("AssetManagement.Water", "WaterMain.UnitIDAsset", ComparisonOperator.Equal, assetKey));
			// Filter historical data
			toDBOpNextCollection.Add(new IDOperativeByCommonID("AssetManagement.Water", "WaterMain.ExpireDate", ComparisonOperator.IS, "null"));
			toDBOpNextCollection.Add(new IDOperativeByCommonID("AssetManagement.Water", "WaterMain.ExpireDate", ComparisonOperator.GreaterThan, ServerApplication.GetDateToday()));
			toDBOpCollection.Add(new IDOpNestCollection(toDBOpNextCollection, Concatinator.And, Concatinator.NULL));

			// Both loads run and their results are summed even if the first load failed.
			result += waterMainFromAndToCollectionTemp.Load(toDBOpCollection);
			
			// Mains that both start and end at this asset are loaded by both queries.
			result += waterMainFromAndToCollection.CopyFrom(waterMainFromAndToCollectionTemp);
			
			// Done
			return result;

		}//End Method GetWaterMainFromToCollection


		/// <summary>
		/// Populates the network asset from and to collection with the relevant information
		/// </summary>
		/// <param name="networkFromAndToCollection">The network asset from and to collection.</param>
		/// <param name="assetKey">The asset key.</param>
		/// <returns>Result object</returns>
		Result GetNetworkFromToCollection(INetworkAgencyAssetCollection networkFromAndToCollection, int assetKey)
		{
			Result result = Result.Success;
			INetworkAgencyAssetCollection networkCollectionTemp = null;

			// Unlike water mains, network links are not filtered on an expiry date.
			networkCollectionTemp = (INetworkAgencyAssetCollection) NewComponent("Welririx.AssetManagement.AgencyDefined.NetworkAgencyAssetCollection");

			DBOperativeCollection fromDBOpCollection = new DBOperativeCollection();

			fromDBOpCollection.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined", "NetworkAgencyAsset.UnitID2Asset", ComparisonOperator.Equal, assetKey));
			
			result += networkFromAndToCollection.Load(fromDBOpCollection);

			// The second load and the merge run only if the first load succeeded, so on failure
			// the caller's collection holds whatever the first load left in it.
			if (result.IsSuccess)
			{

				DBOperativeCollection toDBOpCollection = new DBOperativeCollection();

				toDBOpCollection.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined", "NetworkAgencyAsset.UnitIDAsset", ComparisonOperator.Equal, assetKey));

				result += networkCollectionTemp.Load(toDBOpCollection);
				
				result += networkFromAndToCollection.CopyFrom(networkCollectionTemp);
			}


			// Done
			return result;

		}//End Method GetNetworkFromToCollection


		#region Address Popup

		/// <summary>
		/// Called when the address popup is closed.
		/// </summary>
		/// <param name="key">The selected address key.</param>
		/// <returns>Result object</returns>
		public Result OnAddressPopupClosed(int key)
		{
			Result result = Result.Success;

			return result;

		}//End Method OnAddressPopupClosed

		/// <summary>
		/// Sets the address or parcel of the current asset from the component picked on the map.
		/// </summary>
		/// <param name="SelectedComp">The address or parcel picked on the map.</param>
		/// <returns>Result object</returns>
		public Result OnMapDrawerSetLocation(IComponent SelectedComp)
		{
			Result result  = Result.Success;

			// Every exit returns success; a missing asset or missing rights is reported to the
			// user only through a message box.
			IAsset asset = (IAsset) this.CompList.GetByID(BO_Asset);
			if (asset == null)
			{
				OpenMessageBox("Unable to get Asset from the CompList.");
				return result;
			}
			
			// Access checking
			if (!AccessHelper.HasAccess(CurrentUser, asset.AssetType.AssetType, "EDIT"))
			{
				OpenMessageBox("You do not have update rights on this asset type.");
				return result;
			}

			// The picked component must be loaded and have an int primary key above 1; anything
			// else is ignored without a message.
			if (SelectedComp != null && SelectedComp.IsLoaded && SelectedComp.PrimaryKey is int && Converter.CastToInt(SelectedComp.PrimaryKey) > 1)
			{
				if (SelectedComp is IAddress)
				{
					asset.Detail.SetProperty("Address.AddressKey", ((IAddress)SelectedComp).AddressKey);
					VisualDelegate addr = this.FindChild("Welririx.Property.AddressFullApplet");
					// The address child applet is refreshed with the key just set, and this result
					// replaces the running result rather than adding to it.
					result = this.CallChildApplet(addr, "OnAddrPopupClose", new object[]{asset.Address.AddressKey});
				}
				else if(SelectedComp is IParcel)
				{
					asset.Detail.SetProperty("Parcel.ParcelKey", ((IParcel)SelectedComp).ParcelKey);
					// A parcel updates the edit box directly rather than going through a child
					// applet.
					this.SetControlValue(this.GetDecoratedName("EBParcel"), asset.Parcel.ParcelID);
				}
				
				// Outside edit mode the change is saved at once and the view is reloaded for the
				// same asset; in edit mode it waits for the user's own save.
				if (!m_infoviewerEditMode)
				{
					result += asset.Detail.Update();
					result += InfoNextButtonClicked(asset.AssetKey, false);
				}
			}

			return result;

		}//End Method OnMapDrawerSetLocation

		/// <summary>
		/// Description : This method loads the attribute type codes of an Asset Type into a list
		/// which can be checked during load and event methods to ensure that the relevant applet modifications 
		/// take place only if a valid attribute is present
		/// </summary>
		/// <param name="assetType"></param>
		/// <returns></returns>
		public Result LoadAssetTypeAttributes(IAssetType assetType)
		{
			Result result = Result.Success;
			// The list is rebuilt on each call, so codes from a previously loaded asset type do
			// not carry over.
			this._assetTypeAttributes = new List<string>();
			foreach (IAssetTypeAttribute assetTypeAttribute in assetType.Attributes)
			{
				this._assetTypeAttributes.Add(assetTypeAttribute.Attribute.AttributeType.Code);
			}
			return result;
		}

		/// <summary>
		/// Method determines if particular attribute type is available for the current asset type
		/// </summary>
		/// <param name="attributeType"></param>
		/// <returns></returns>
		private bool HasAttribute(string attributeType, IAsset objAsset)
		{
			//NOTE - Since the ‘System’ asset type does not have attributes, it always returns false
			bool result = false;
			// A System asset type or an empty code always gives false, without looking at the
			// list.
			if (!objAsset.AssetType.IsSystemType() && !string.IsNullOrEmpty(attributeType))
			{
				result = AssetTypeAttributes.Contains(attributeType);
			}
			return result;

		}//End method HasAttribute
		
		#endregion
	}
}
