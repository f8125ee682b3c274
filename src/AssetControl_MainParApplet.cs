#region

using System;
using System.Web.UI.WebControls;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core;
using Welririx.DBHelper;
using Welririx.Common;
using Welririx.UI.Web;
using Welririx.AddressManagement;

#endregion

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetControl_MainParApplet.
    /// </summary>
    public abstract class AssetControl_MainParApplet : AssetControl_BaseApplet
    {
        #region Events

        /// <summary>
        /// When an Asset ID loses focus no auto population is done for this asset type
        /// </summary>
        /// <param name="pAssetID"></param>
        /// <returns></returns>
        protected override Result OnAssetIDLostFocus(string pAssetID)
        {
            // Returns success without auto-populating, unlike the single-field control, which runs
            // the base lost-focus handling.
            return Result.Success;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Method to get the custom PageURL for this asset type
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                // The control with the description field is a separate .ascx, so the EBNames list
                // below must match the file chosen here.
                if (m_HasDescriptionDisplay)
                {
                    return PagePath + "/AssetControl/AssetControl_MainParWithDesc.ascx";
                }
                else
                {
                    return PagePath + "/AssetControl/AssetControl_MainPar.ascx";
                }
            }
        }
        
        /// <summary>
        /// Return the name of the custom search control
        /// </summary>
        protected override string CustomSearchControl
        {
            get { return PagePath + "/AssetControl/AssetControlLookup_MainPar.ascx"; }
        }

        /// <summary>
        /// Return the set of names of all the editboxes in the custom search area
        /// </summary>
        protected override string EBNames
        {
            get
            {
                // Manual search uses the bare edit box IDs. Otherwise the IDs carry the
                // SearchEdit_ prefix. ebDesc never takes the prefix in either mode.
                if (m_ManualSearch)
                {
                    if (m_HasDescriptionDisplay)
                    {
                        // The names must match the edit box IDs in the loaded .ascx, or those
                        // boxes are left out of the custom search area.
                        return "ebMainType1,ebMainType2,ebMainAsset1,ebMainAsset2,ebParallelLineNumber,ebDesc";
                    }
                    else
                    {
                        return "ebMainType1,ebMainType2,ebMainAsset1,ebMainAsset2,ebParallelLineNumber";
                    }

                }
                else
                {
                    if (m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebMainType1,SearchEdit_ebMainType2,SearchEdit_ebMainAsset1,SearchEdit_ebMainAsset2,SearchEdit_ebParallelLineNumber,ebDesc";
                    }
                    else
                    {
                        return "SearchEdit_ebMainType1,SearchEdit_ebMainType2,SearchEdit_ebMainAsset1,SearchEdit_ebMainAsset2,SearchEdit_ebParallelLineNumber";
                    }
                }
            }
        }
        /// <summary>
        /// Responsible for repositioning/moving the labels from default position
        /// depending upon what the rendering mode and display options have been selected.
        /// </summary>
        /// <param name="eb"></param>
        protected override void FormatEditBoxForDisplay(EditBox eb)
        {
            // The base layout runs first, and every change below is applied on top of it.
            base.FormatEditBoxForDisplay(eb);
            //if the mode is stacked, change the label width to fit the render width specified
            int dropDownWidth;
            // Regular mode keeps the base layout unchanged.
            if (RenderMode != AssetControlRenderMode.Regular)
            {
                if (RenderMode == AssetControlRenderMode.Vertical)
                {
                    // This is the space left for the label beside the drop-down. For example, a
                    // render width of 300 with a drop-down width of 100 gives a label offset of
                    // 200.
                    dropDownWidth = AssetControlRenderWidth - AssetControl.DropDownListWidth;
                    // The parallel line box is placed at the right of the fourth row, so it is
                    // tested before the stacked fields. With a render width of 300 its left is
                    // 267px.
                    if (eb.ClientID.ToLower().Contains("parallelline"))
                    {
                        eb.Style["top"] = "72px";
                        eb.Style["left"] = (AssetControlRenderWidth - 33).ToString() + "px";
                    }
                    else
                    {
                        // The other fields span the full render width and are stacked 24px apart.
                        // A box that matches none of the names below stays at the base top.
                        eb.Style["left"] = "0px";
                        eb.Width = AssetControlRenderWidth;
                        eb.LabelOffset = dropDownWidth;
                        if (eb.ClientID.ToLower().Contains("ebmainasset1"))
                        {
                            eb.Style["top"] = "24px";
                        }
                        else if (eb.ClientID.ToLower().Contains("ebmaintype2"))
                        {
                            eb.Style["top"] = "48px";
                        }
                        else if (eb.ClientID.ToLower().Contains("ebmainasset2"))
                        {
                            eb.Style["top"] = "72px";
                            //buttons get rendered around here so compensating
                            eb.Width = Unit.Pixel((int)eb.Width.Value - 37);
                        }
                    }
                }
                else if (RenderMode == AssetControlRenderMode.Sideways)
                {
                    //starts from the regular mode itself,
                    //just changes compared to the regular mode
                    if (eb.ClientID.ToLower().Contains("ebmaintype1"))
                    {
                        eb.Width = Unit.Pixel((int)eb.Width.Value - 20);
                    }
                    else if (eb.ClientID.ToLower().Contains("ebmainasset1"))
                    {
                        eb.Width = Unit.Pixel((int)eb.Width.Value - 60);
                        eb.Style["left"] = "110px";
                    }
                    else if (eb.ClientID.ToLower().Contains("ebmaintype2"))
                    {
                        eb.Width = Unit.Pixel((int)eb.Width.Value - 20);
                        eb.Style["left"] = "245px";
                    }
                    else if (eb.ClientID.ToLower().Contains("ebmainasset2"))
                    {
                        eb.Width = Unit.Pixel((int)eb.Width.Value - 80);
                        eb.Style["left"] = "355px";
                    }
                    else if (eb.ClientID.ToLower().Contains("parallelline"))
                    {
                        eb.Width = Unit.Pixel((int)eb.Width.Value - 5);
                        eb.Style["left"] = "475px";

                    }
                }
            }
        }

        #endregion
    }
}
