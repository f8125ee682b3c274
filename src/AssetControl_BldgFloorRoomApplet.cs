/*
 * Chooses one of four user-control layouts from the building and description flags, and builds the
 * comma-separated list of edit-box names that goes with that layout. It also sets the ID box's
 * position in vertical render mode. The building flag adds floor and room boxes, and the
 * description flag adds a description box. When manual search is off, the ID, floor and room names
 * take a SearchEdit_ prefix, while ebDesc keeps its bare name in every case. PageUrl and EBNames
 * test the same flags, so the names list matches the controls in the chosen layout.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Configuration;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Abstract; AssetControl_BuildingApplet derives from it and adds only the asset type and info
    /// viewer monikers.
    /// </summary>
    public abstract class AssetControl_BldgFloorRoomApplet : AssetControl_BaseApplet
    {
        protected override string PageUrl
        {
            get
            {
                // Each of the four flag combinations maps to exactly one layout. For example,
                // building on and description off gives AssetControl_Building.ascx, and without
                // the building flag the generic single-field layouts are used.
                if (this.m_HasBuilding && this.m_HasDescriptionDisplay)
                {
                    return this.PagePath + "/AssetControl/AssetControl_BuildingWithDesc.ascx";
                }
                else if (this.m_HasBuilding && !this.m_HasDescriptionDisplay)
                {
                    return this.PagePath + "/AssetControl/AssetControl_Building.ascx";
                }
                else if (!this.m_HasBuilding && this.m_HasDescriptionDisplay)
                {
                    return this.PagePath + "/AssetControl/AssetControl_SingleFieldWithDesc.ascx";
                }
                else
                {
                    return this.PagePath + "/AssetControl/AssetControl_SingleField.ascx";
                }
            }
        }

        protected override Welririx.Core.Result OnAssetIDLostFocus(string pAssetID)
        {
            // Defers to the shared base handler, where the main and segment applets return
            // Result.Success without it.
            return this.OnAssetIDLostFocusBase(pAssetID);
        }

        protected override string CustomSearchControl
        {
            get
            {
                // The same single-field lookup control is returned whatever the building and
                // description flags say.
                return this.PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx";
            }
        }

        protected override string EBNames
        {
            get
            {
                // Names keep the order ID, floor, room, description. For example, manual search
                // with both flags gives "ebID,ebFloor,ebRoom,ebDesc", and with neither flag gives
                // just "ebID".
                if (this.m_ManualSearch)
                {
                    if (this.m_HasBuilding && this.m_HasDescriptionDisplay)
                    {
                        return "ebID,ebFloor,ebRoom,ebDesc";
                    }
                    else if (this.m_HasBuilding && !this.m_HasDescriptionDisplay)
                    {
                        return "ebID,ebFloor,ebRoom";
                    }
                    else if (!this.m_HasBuilding && this.m_HasDescriptionDisplay)
                    {
                        return "ebID,ebDesc";
                    }
                    else
                    {
                        return "ebID";
                    }
                }
                else
                {
                    if (this.m_HasBuilding && this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebID,SearchEdit_ebFloor,SearchEdit_ebRoom,ebDesc";
                    }
                    else if (this.m_HasBuilding && !this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebID,SearchEdit_ebFloor,SearchEdit_ebRoom";
                    }
                    else if (!this.m_HasBuilding && this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebID,ebDesc";
                    }
                    else
                    {
                        return "SearchEdit_ebID";
                    }
                }
            }
        }

        protected override void FormatEditBoxForDisplay(EditBox eb)
        {
            // Only vertical mode is adjusted; every other mode keeps the positions the layout
            // gives the box.
            if (this.RenderMode == AssetControlRenderMode.Vertical)
            {
                // A lower-cased substring test, so both ebID and SearchEdit_ebID match.
                if (eb.ClientID.ToLower().Contains("ebid"))
                {
                    // This value carries a "px" unit, like the other left offsets in these applets.
                    eb.Style["left"] = (AssetControlRenderWidth - AssetControl.DropDownListWidth).ToString() + "px";
                    // The label offset is zeroed and the width set to the drop-down width, so the
                    // box ends at the render width. For example, a render width of 300 and a
                    // DropDownListWidth of 150 give left 150px and width 150.
                    eb.LabelOffset = Unit.Pixel(0);
                    eb.Width = Unit.Pixel(AssetControl.DropDownListWidth);
                }
            }
        }
    }
}
