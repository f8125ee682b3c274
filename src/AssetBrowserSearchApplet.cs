/*
 * Supplies the search panel for the asset browser and turns its input into a query filter. After
 * the base defaults succeed, an Asset component is registered under the ID "Asset".
 * GetSearchParams then reads that component back and adds a condition on the asset's UnitDesc.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;


namespace Welririx.AssetManagement
{
	public class AssetBrowserSearchApplet : Welririx.UI.Web.ContainedVisualApplet
	{
		#region Properties

		protected override string PageUrl
		{
			get
			{
				return PagePath+"/AssetBrowser/AssetBrowserSearchPanel.ascx";
			}
		}


		#endregion

		#region Override Methods

		protected override Result SetDefaultValues()
		{
			Result res = base.SetDefaultValues();

			// The "Asset" entry is added only when the base defaults succeed, and GetSearchParams
			// depends on that ID being registered.
			if (res.IsSuccess)
				CompList.Add("Welririx.AssetManagement.Asset", "Asset");

			return res;
		}

		protected override Result RetrieveStateSettings()
		{
			Result res = base.RetrieveStateSettings();

			if (res.IsSuccess)
			{
   
			}
			return res;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
		}

		#endregion

		#region Constructor
		public AssetBrowserSearchApplet()
		{
		}
		#endregion

		#region public methods
		public override Result GetSearchParams(DBOperativeCollection oSelect, DBOperativeCollection oWhere, DBOperativeCollection oOrder, bool bKeysOnly)
		{
			Result res = Result.Success;
		
			IAsset asset = (IAsset) CompList.GetByID("Asset");

			// A null or empty UnitDesc adds no condition. The select list, order list and
			// bKeysOnly are never touched.
			if (asset.UnitDesc != null && asset.UnitDesc.Length > 0)
				oWhere.Add(new IDOperativeByCommonID("AssetManagement","Asset.UnitDesc",ComparisonOperator.Equal,asset.UnitDesc));

			return res;
		}

		public Result ChangeSearchFields(bool bEnable)
		{
			Result res = Result.Success;

			return res;
		}
		#endregion

	}
}
