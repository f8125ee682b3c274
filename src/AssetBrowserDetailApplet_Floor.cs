/*
 * Detail applet for a building floor. It registers a BuildingFloor component, loads it by the
 * floor key passed to InitViewEx, and after the base load sets the floor's ID as the title of the
 * gbAssetInfo group box. It derives directly from BrowserDetailApplet, so it keeps no cost state.
 */
using System;
using Welririx.Core.Business;
using Welririx.Core;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Core.User;
using Welririx.Core.Configuration;
using Welririx.AssetManagement.Building;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Handles the querying and processing of information pertaining to defined asset
    /// </summary>
    public class AssetBrowserDetailApplet_Floor : BrowserDetailApplet
    {
        protected override string PageUrl
        {
            get { return PagePath + "/AssetBrowser/AssetBrowserDetail_Floor.ascx"; }
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            // "BuildingFloor" is the ID that InitViewEx and InitialLoad use to look the component
            // up.
            if (result.IsSuccess)
                this.CompList.Add("Welririx.AssetManagement.Building.BuildingFloor", "BuildingFloor");

            return result;
        }

        public Result InitViewEx(
            object key,
            string strUccControl,
            string FloorKey
        )
        {
            Result result = Result.Success;

            IBuildingFloor asset = (IBuildingFloor)CompList.GetByID("BuildingFloor") as IBuildingFloor;

            if (asset != null)
            {
                // The string key is converted to an int and set as FloorDetailKey before LoadByKey
                // reads the floor.
                int FloorDetailKey = Converter.CastToInt(FloorKey);
                asset.FloorDetailKey = FloorDetailKey;

                result = asset.LoadByKey();
            }


            result = InitViewEx(key, strUccControl);
            
            return result;
        }

        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            // Base loading runs first. The title is set only when that load succeeded, the
            // component exists and the group box is found.
            result += base.InitialLoad();

            if (result.IsSuccess)
            {
                IBuildingFloor asset = (IBuildingFloor)CompList.GetByID("BuildingFloor") as IBuildingFloor;

                if (asset != null)
                {
                    Welririx.UI.Web.Controls.GroupBox gbAssetInfo =
                        (Welririx.UI.Web.Controls.GroupBox)this.FindControl("gbAssetInfo");

                    if (gbAssetInfo != null)
                        gbAssetInfo.GroupBoxTitle = asset.FloorID;
                }
            }

            return result;

        
        }
    }
}
