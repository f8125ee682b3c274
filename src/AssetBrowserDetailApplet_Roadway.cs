/*
 * Detail applet for a roadway asset. InitViewEx loads the Roadway component by key and saves a
 * unit multiplier, the two costs and a show-costs flag in state. InitialLoad then loads the
 * roadway type and direction lists into the component list and fills the ddbUOM drop-down with the
 * length units named in AssetManagement.config. It selects the saved multiplier, shows the roadway
 * length converted to that unit, and shows or hides the costs. Base loading runs last here, and
 * CleanUpStateSettings removes every state key that InitViewEx saved.
 */
using System;
using Welririx.Core.Business;
using Welririx.Core;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Core.User;
using System.Xml;
using Welririx.Core.Configuration;
using Welririx.AssetManagement.Roadway;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Handles the querying and processing of information pertaining to defined asset
    /// </summary>
    public class AssetBrowserDetailApplet_Roadway : BrowserDetailApplet
    {
        /// <summary>
        /// Appended to ServerApplication.Path to locate the XML file that InitialLoad reads the
        /// units of measure from.
        /// </summary>
        protected const string CONFIGFILENAME = "/AssetManagement.config"; 

        protected override string PageUrl
        {
            get { return PagePath + "/AssetBrowser/AssetBrowserDetail_Roadway.ascx"; }
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            if (result.IsSuccess)
                this.CompList.Add("Welririx.AssetManagement.Roadway.Roadway", "Roadway");

            return result;
        }

        public Result InitViewEx(
            object key,
            string strUccControl,
            string AssetKey,
            bool ViewCosts,
            double UOMMultiplier,
            double AssetCost,
            double AggCost
        )
        {
            Result result = Result.Success;
            // The multiplier is stored under "UOMID". InitialLoad divides the length in feet by it
            // and selects the drop-down entry whose text matches it.
            SaveStateValue("UOMID", UOMMultiplier);


            // Looked up by the "Roadway" ID that SetDefaultValues registers.
            IRoadway asset = (IRoadway)CompList.GetByID("Roadway") as IRoadway;

            if (asset != null)
            {
                int assetKey = Converter.CastToInt(AssetKey);
                asset.AssetKey = assetKey;

                result = asset.LoadByKey();

            }

            SaveStateValue("_AssetCost", AssetCost);
            SaveStateValue("_AggCost", AggCost);
            SaveStateValue("_ViewCost", ViewCosts);

            result = InitViewEx(AssetKey, strUccControl);

            return result;
        }

        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            IRoadway asset = (IRoadway)CompList.GetByID("Roadway") as IRoadway;
            // Everything below, including the unit list and the cost display, runs only when the
            // Roadway component exists.
            if (asset != null)
            {
                //Load roadway type and direction lists.
                IRoadwayTypeCollection roadwayTypes = (IRoadwayTypeCollection)NewComponent("Welririx.AssetManagement.Roadway.RoadwayTypeCollection");
                if (roadwayTypes != null)
                {
                    // The load result is folded into result, and the list is added to CompList
                    // only while result is still a success.
                    result += roadwayTypes.Load();
                    if (result.IsSuccess)
                        this.CompList.Add(roadwayTypes, "RoadwayTypes");
                }

                IDirectionCollection directions = (IDirectionCollection)NewComponent("Welririx.AssetManagement.Roadway.DirectionCollection");
                if (directions != null)
                {
                    result += directions.Load();
                    if (result.IsSuccess)
                        this.CompList.Add(directions, "Directions");
                }

                DropDownBox ddbUOM = (DropDownBox)FindControl("ddbUOM");
                // Clearing first keeps a repeated load from adding the same units twice.
                ddbUOM.Items.Clear();

                //Load Configuration file.
                XmlDocument xmlDom = null;
                result += Welririx.Core.XmlUtils.LoadXMLDomFromFile
                                (ServerApplication.Path + CONFIGFILENAME, ref xmlDom);

                if (result.IsSuccess)
                {

                    // Each UOM element under ROADWAY/UNITSOFMEASURE gives a name attribute, which
                    // is resolved as a LENGTH unit. Names that resolve to null are left out of the
                    // list.
                    XmlNodeList uomConfigs = xmlDom.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM");
                    foreach (XmlNode uomConfig in uomConfigs)
                    {
                        UnitOfMeasure unitOfMeasure = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", uomConfig.Attributes["name"].Value);

                        if (unitOfMeasure != null)
                        {
                            // The unit is cast to LinearUnit, and its FootMultiplier, as text,
                            // becomes the item value.
                            double uomLength = ((LinearUnit)unitOfMeasure).FootMultiplier;
                            string value = uomLength.ToString();
                            ddbUOM.Items.Add(new DropDownItem(unitOfMeasure.UnitName, value, ""));
                        }
                    }
                }
                {
                    //Display values.
                    double UOMMultiplier = (double)GetStateValue("UOMID");
                    
                    // The selection matches by string, so the stored double must format the same
                    // way as the FootMultiplier text built above.
                    ddbUOM.SelectedValue = UOMMultiplier.ToString();

                    // Gives the length in the chosen unit: 900 feet with a multiplier of 3 shows
                    // 300. Because this is double division, a multiplier of zero yields Infinity,
                    // or NaN when the length is also zero.
                    double Length = asset.RoadwayLengthInFeet / UOMMultiplier;

                    EditBox ebLength =
                        (EditBox)this.FindControl("ebLength");

                    if (ebLength != null)
                        ebLength.Text = Length.ToString();

                    double AssetCost = Converter.CastToDouble(GetStateValue("_AssetCost"));

                    double AggCost = Converter.CastToDouble(GetStateValue("_AggCost"));

                    bool ViewCosts = (bool)GetStateValue("_ViewCost");

                    EditBox ebAssetCost =
                        (EditBox)this.FindControl("ebAssetCost");

                    if (ebAssetCost != null)
                    {
                        // Costs are rounded to two places, so 12.345678 shows as 12.35. With
                        // ViewCosts false both cost boxes are hidden instead.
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
            // Base loading runs after the roadway-specific setup, and its result is added to the
            // combined result.
            result += base.InitialLoad();

            return result;
        }

        protected override void CleanUpStateSettings()
        {
            // Base cleanup runs first here, and then the four keys that InitViewEx saved are
            // cleared.
            base.CleanUpStateSettings();

            ClearStateValue("UOMID");

            ClearStateValue("_AssetCost");
            ClearStateValue("_AggCost");
            ClearStateValue("_ViewCost");
        }
    }
}
