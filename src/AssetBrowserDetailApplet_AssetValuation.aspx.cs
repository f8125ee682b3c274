using System;
using Welririx.Core;
using Welririx.Exceptions;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.AssetManagement.AssetValuation;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetBrowserDetailApplet_AssetValuation.
	/// </summary>
	public class AssetBrowserDetailApplet_AssetValuation : BrowserDetailApplet
	{
		#region Protected Properties
		//Provide the URL of the user control to load.
		protected override string PageUrl
		{
			get
			{
				// Relative to PagePath; the user control must exist at this path or the detail
				// panel cannot load.
				return (PagePath + "/AssetBrowser/AssetBrowserDetail_AssetValuation.ascx");
			}
		}
		#endregion
		#region Protected Methods

		/// <summary>
		/// Set any default values used throughout the system
		/// </summary>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();
			// The component is registered only when the base defaults succeed, so a later GetByID
			// can return null.
			if (result.IsSuccess)
			{
				CompList.Add("Welririx.AssetManagement.AssetValuation.AssetValuation", "AssetValuation");
			}
			return result;
		}
		#endregion
		#region Public Methods
		
		public Result InitViewEx(object key, string strUccControl, string AssetKey)
		{
			Result result=Result.Success;
			IAssetValuation assetValue = (IAssetValuation)CompList.GetByID("AssetValuation");

			if(assetValue!=null)
			{
				// The AssetKey string is used as the ValuationKey to load the valuation.
				assetValue.ValuationKey=Converter.CastToInt(AssetKey);
				result=assetValue.LoadByKey();
			}

			// This overwrites the load result, so a failed valuation load is not reported to the
			// caller.
			result=base.InitViewEx(AssetKey, strUccControl);

			return result;
		}
		#endregion
	}
}
