#region

using System;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core;
using Welririx.DBHelper;
using Welririx.Common;
using Welririx.UI.Web;

#endregion

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetControl_SegmentParApplet.
    /// </summary>
    public abstract class AssetControl_SegmentParApplet : Welririx.AssetManagement.AssetControl_BaseApplet
    {
        #region Events

        /// <summary>
        /// When an Asset ID loses focus no auto population is done for this asset type
        /// </summary>
        /// <param name="pAssetID"></param>
        /// <returns></returns>
        protected override Result OnAssetIDLostFocus(string pAssetID)
        {
            // Returns success without auto-populating on lost focus, the same as the main and
            // parallel control.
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
                if (m_HasDescriptionDisplay)
                {
                    return PagePath + "/AssetControl/AssetControl_SegmentParWithDesc.ascx";
                }
                else
                {
                    return PagePath + "/AssetControl/AssetControl_SegmentPar.ascx";
                }
            }
        }

        /// <summary>
        /// Return the name of the custom search control
        /// </summary>
        protected override string CustomSearchControl
        {
            get { return PagePath + "/AssetControl/AssetControlLookup_SegmentPar.ascx"; }
        }

        /// <summary>
        /// Return the set of names of all the editboxes in the custom search area
        /// </summary>
        protected override string EBNames
        {
            get
            {
                // The names must match the IDs in the .ascx chosen by PageUrl. ebDesc never takes
                // the SearchEdit_ prefix.
                if (m_ManualSearch)
                {
                    if (m_HasDescriptionDisplay)
                    {
                        return "ebSegmentID,ebSegmentID2,ebParallelLineNumber,ebDesc";
                    }
                    else
                    {
                        return "ebSegmentID,ebSegmentID2,ebParallelLineNumber";
                    }

                }
                else
                {
                    if (m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebSegmentID,SearchEdit_ebSegmentID2,SearchEdit_ebParallelLineNumber,ebDesc";
                    }
                    else
                    {
                        return "SearchEdit_ebSegmentID,SearchEdit_ebSegmentID2,SearchEdit_ebParallelLineNumber";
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
            // Vertical adjustments are applied on top of the base layout, and other modes keep it
            // unchanged.
            base.FormatEditBoxForDisplay(eb);

            if (RenderMode == AssetControlRenderMode.Vertical)
            {
                int dropDownWidth = AssetControlRenderWidth - AssetControl.DropDownListWidth;
                // The parallel line box goes at the right of the second row. A render width of 300
                // gives left 267px.
                if (eb.ClientID.ToLower().Contains("parallelline"))
                {
                    eb.Style["top"] = "24px";
                    eb.Style["left"] = (AssetControlRenderWidth - 33).ToString() + "px";
                }
                else if (eb.ClientID.ToLower().EndsWith("segmentid"))
                {
                    // The first segment box is drawn without a label, under the drop-down. For
                    // example, 300 minus 100 gives left 200px.
                    eb.Width = AssetControl.DropDownListWidth;
                    eb.LabelOffset = 0;
                    eb.Style["left"] = dropDownWidth + "px";
                }
                else if (eb.ClientID.ToLower().Contains("segmentid2"))
                {
                    // Subtracting the label offset lines this input up under the first box on the
                    // second row, while its label stays to the left. The 30px taken off the width
                    // makes room for the button.
                    eb.Style["left"] = (dropDownWidth - eb.LabelOffset.Value) + "px";
                    eb.Style["top"] = "24px";
                    eb.Width = AssetControl.DropDownListWidth - 30;//BUTTONWIDTH
                }
            }
        }

        #endregion
    }
}
