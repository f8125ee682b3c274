/*
 * Detail applet for a building room. It registers a BuildingRoom component, loads it by the room
 * key passed to InitViewEx, and after the base load sets the room's ID as the title of the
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
    public class AssetBrowserDetailApplet_Room : BrowserDetailApplet
    {
        protected override string PageUrl
        {
            get { return PagePath + "/AssetBrowser/AssetBrowserDetail_Room.ascx"; }
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            // "BuildingRoom" is the ID that InitViewEx and InitialLoad use to fetch the component.
            if (result.IsSuccess)
                this.CompList.Add("Welririx.AssetManagement.Building.BuildingRoom", "BuildingRoom");

            return result;
        }

        public Result InitViewEx(
            object key,
            string strUccControl,
            string RoomKey
        )
        {
            Result result = Result.Success;

            IBuildingRoom asset = (IBuildingRoom)CompList.GetByID("BuildingRoom") as IBuildingRoom;

            if (asset != null)
            {
                // The string key is converted to an int and set as RoomDetailKey before LoadByKey
                // reads the room.
                int RoomDetailKey = Converter.CastToInt(RoomKey);
                asset.RoomDetailKey = RoomDetailKey;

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
                IBuildingRoom asset = (IBuildingRoom)CompList.GetByID("BuildingRoom") as IBuildingRoom;

                if (asset != null)
                {
                    Welririx.UI.Web.Controls.GroupBox gbAssetInfo =
                        (Welririx.UI.Web.Controls.GroupBox)this.FindControl("gbAssetInfo");

                    if (gbAssetInfo != null)
                        gbAssetInfo.GroupBoxTitle = asset.RoomID;
                }
            }

            return result;

        
        }
    }
}
