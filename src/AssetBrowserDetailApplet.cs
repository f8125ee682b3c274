/*
 * Base applet for the single-asset detail views. It registers an Asset component, loads it by key,
 * keeps the cost figures and a show-costs flag in state, and later writes the rounded costs into
 * the page's cost boxes or hides them. InitialLoad reads the three state values that InitViewEx
 * saves, and CleanUpStateSettings removes them. The Main, MainPar, Segment, SegmentPar and Single
 * applets derive from it and add only a PageUrl.
 */
using System;
using Welririx.Core.Business;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Core.User;
using Welririx.Core.Configuration;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Handles the querying and processing of information pertaining to defined asset
    /// </summary>
    public abstract class AssetBrowserDetailApplet : BrowserDetailApplet
    {
        /// <summary>
        /// Registers the Asset business component under the ID "Asset", which InitViewEx and
        /// InitialLoad later fetch with CompList.GetByID. Registration is skipped when the base
        /// setup failed.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            if (result.IsSuccess)
                this.CompList.Add("Welririx.AssetManagement.Asset", "Asset");

            return result;
        }

        public Result InitViewEx(
            object key,
            string strUccControl,
            string AssetKey,
            bool ViewCosts,
            double AssetCost,
            double AggCost
        )
        {
            Result result = Result.Success;

            // The component is looked up by the ID registered in SetDefaultValues. When it is
            // missing, loading is skipped but the cost values are still saved.
            IAsset asset = (IAsset)CompList.GetByID("Asset") as IAsset;

            if (asset != null)
            {
                // Converter.CastToInt turns the string key into the integer key that the asset
                // loads by.
                int assetKey = Converter.CastToInt(AssetKey);
                asset.AssetKey = assetKey;

                result = asset.LoadByKey();
            }

            // These are kept in state for InitialLoad to read back, and CleanUpStateSettings
            // removes the same three keys.
            SaveStateValue("_AssetCost", AssetCost);
            SaveStateValue("_AggCost", AggCost);
            SaveStateValue("_ViewCost", ViewCosts);

            result = InitViewEx(AssetKey, strUccControl);

            return result;
        }

        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            // Base loading runs first, and the asset-specific display below runs only if it
            // succeeded.
            result += base.InitialLoad();

            if (result.IsSuccess)
            {
                IAsset asset = (IAsset)CompList.GetByID("Asset") as IAsset;

                if (asset != null)
                {
                    Welririx.UI.Web.Controls.GroupBox gbAssetInfo =
                        (Welririx.UI.Web.Controls.GroupBox)this.FindControl("gbAssetInfo");

                    // The group box title becomes the description of the loaded asset's type.
                    if (gbAssetInfo != null)
                        gbAssetInfo.GroupBoxTitle = asset.AssetType.Description;

                    double AssetCost = Converter.CastToDouble(GetStateValue("_AssetCost"));
                    double AggCost = Converter.CastToDouble(GetStateValue("_AggCost"));
                    bool ViewCosts = (bool)GetStateValue("_ViewCost");

                    EditBox ebAssetCost =
                        (EditBox)this.FindControl("ebAssetCost");

                    if (ebAssetCost != null)
                    {
                        // Costs are shown rounded to two places, so 1234.5678 becomes 1234.57.
                        // When ViewCosts is false the box is hidden instead.
                        if (ViewCosts)
                            ebAssetCost.Text = Math.Round(AssetCost, 2).ToString();
                        else
                            ebAssetCost.Visible = false;
                    }

                    EditBox ebAggCost =
                        (EditBox)this.FindControl("ebAggCost");

                    if (ebAggCost != null)
                    {
                        if (ViewCosts)
                            ebAggCost.Text = Math.Round(AggCost, 2).ToString();
                        else
                            ebAggCost.Visible = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the three cost-related state keys before the base cleanup runs.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            ClearStateValue("_AssetCost");
            ClearStateValue("_AggCost");
            ClearStateValue("_ViewCost");

            base.CleanUpStateSettings();
        }

    }
}
