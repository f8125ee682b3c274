/*
 * Chooses among eight user-control layouts from three flags (linear distance, roadway features,
 * description) and builds the matching list of control names for linear asset entry. EBNames does
 * not read the linear-distance flag: every list contains the ID, the from and to boxes, and both
 * unit drop-downs, and the feature and description flags add ddbFeature and ebDesc. The two Format
 * methods then reposition these controls for the render mode. Vertical mode stacks the from and to
 * rows at fixed 24px and 48px tops. Phillips mode shifts parsed left offsets by 30 pixels and
 * narrows the ID box. Horizontal mode leaves the controls as they are.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Configuration;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public abstract class AssetControl_LinearApplet : AssetControl_BaseApplet
    {
        protected override Result OnAssetIDLostFocus(string pAssetID)
        {
            // Defers to the shared base handler, as the building/floor/room applet does.
            return this.OnAssetIDLostFocusBase(pAssetID);
        }

        protected override string PageUrl
        {
            get
            {
                // The flags are tested in the order linear distance, features, description. For
                // example, with no distance, no features and description on, the code falls
                // through to the generic AssetControl_SingleFieldWithDesc.ascx.
                if (this.m_HasLinearDist)
                {
                    if (this.m_HasFeaturesIfRoadway)
                    {
                        if (this.m_HasDescriptionDisplay)
                        {
                            return this.PagePath + "/AssetControl/AssetControl_LinearWithFeatureAndDesc.ascx";
                        }
                        else
                        {
                            return this.PagePath + "/AssetControl/AssetControl_LinearWithFeature.ascx";
                        }
                    }
                    else
                    {
                        if (this.m_HasDescriptionDisplay)
                        {
                            return this.PagePath + "/AssetControl/AssetControl_LinearWithDesc.ascx";
                        }
                        else
                        {
                            return this.PagePath + "/AssetControl/AssetControl_Linear.ascx";
                        }
                    }
                }
                else
                {
                    if (this.m_HasFeaturesIfRoadway)
                    {
                        if (this.m_HasDescriptionDisplay)
                        {
                            return this.PagePath + "/AssetControl/AssetControl_LinearSingleFieldWithFeatureAndDesc.ascx";
                        }
                        else
                        {
                            return this.PagePath + "/AssetControl/AssetControl_LinearSingleFieldWithFeature.ascx";
                        }
                    }
                    else
                    {
                        if (this.m_HasDescriptionDisplay)
                        {
                            return this.PagePath + "/AssetControl/AssetControl_SingleFieldWithDesc.ascx";
                        }
                        else
                        {
                            return this.PagePath + "/AssetControl/AssetControl_SingleField.ascx";
                        }
                    }
                }
            }
        }

        protected override string CustomSearchControl
        {
            get
            {
                // One linear lookup control serves every flag combination.
                return this.PagePath + "/AssetControl/AssetControlLookup_Linear.ascx";
            }
        }

        protected override string EBNames
        {
            get
            {
                // Manual search uses bare names. Otherwise the ID and from/to boxes take the
                // SearchEdit_ prefix, while the unit drop-downs, ddbFeature and ebDesc stay bare.
                // For example, search mode with features and no description gives
                // "SearchEdit_ebID,SearchEdit_ebRWFrom,SearchEdit_ebRWTo,ddbFromUom,ddbToUom,ddbFeature".
                if (this.m_ManualSearch)
                {
                    if (this.m_HasDescriptionDisplay && this.m_HasFeaturesIfRoadway)
                    {
                        return "ebID,ebRWFrom,ebRWTo,ddbFromUom,ddbToUom,ddbFeature,ebDesc";
                    }
                    else if (this.m_HasFeaturesIfRoadway && !this.m_HasDescriptionDisplay)
                    {
                        return "ebID,ebRWFrom,ebRWTo,ddbFromUom,ddbToUom,ddbFeature";
                    }
                    else if (!this.m_HasFeaturesIfRoadway && this.m_HasDescriptionDisplay)
                    {
                        return "ebID,ebRWFrom,ebRWTo,ddbFromUom,ddbToUom,ebDesc";
                    }
                    else
                    {
                        return "ebID,ebRWFrom,ebRWTo,ddbFromUom,ddbToUom";
                    }
                }
                else
                {
                    if (this.m_HasDescriptionDisplay && this.m_HasFeaturesIfRoadway)
                    {
                        return "SearchEdit_ebID,SearchEdit_ebRWFrom,SearchEdit_ebRWTo,ddbFromUom,ddbToUom,ddbFeature,ebDesc";
                    }
                    else if (this.m_HasFeaturesIfRoadway && !this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebID,SearchEdit_ebRWFrom,SearchEdit_ebRWTo,ddbFromUom,ddbToUom,ddbFeature";
                    }
                    else if (!this.m_HasFeaturesIfRoadway && this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebID,SearchEdit_ebRWFrom,SearchEdit_ebRWTo,ddbFromUom,ddbToUom,ebDesc";
                    }
                    else
                    {
                        return "SearchEdit_ebID,SearchEdit_ebRWFrom,SearchEdit_ebRWTo,ddbFromUom,ddbToUom";
                    }
                }
            }
        }

        protected override void FormatEditBoxForDisplay(EditBox eb)
        {
            // Horizontal mode is skipped outright; any mode other than Vertical or Phillips also
            // passes through unchanged.
            if (this.RenderMode != AssetControlRenderMode.Horizontal)
            {
                if (this.RenderMode == AssetControlRenderMode.Vertical)
                {
                    #region Vertical Format

                    // Gap to the left of a drop-down-wide column at the right edge; for example, a
                    // render width of 300 and a DropDownListWidth of 150 give 150.
                    int wOffset = AssetControlRenderWidth - AssetControl.DropDownListWidth;

                    // Lower-cased substring tests, so the bare and SearchEdit_ forms of each name
                    // both match; a box matching none of the three keeps its styles.
                    if (eb.ClientID.ToLower().Contains("ebid"))
                    {
                        eb.Style["left"] = wOffset.ToString() + "px";
                        eb.LabelOffset = Unit.Pixel(0);
                        eb.Width = Unit.Pixel(AssetControl.DropDownListWidth);
                    }
                    else if (eb.ClientID.ToLower().Contains("ebrwfrom"))
                    {
                        // The from and to boxes move to their own rows at 24px and 48px, starting
                        // at the left edge with the label pushed out to wOffset. Their width is
                        // the render width minus 45, so 300 gives 255.
                        eb.Style["top"] = "24px";
                        eb.Style["left"] = "0px";
                        eb.LabelOffset = Unit.Pixel(wOffset);
                        eb.Width = Unit.Pixel(AssetControlRenderWidth - 45);
                    }
                    else if (eb.ClientID.ToLower().Contains("ebrwto"))
                    {
                        eb.Style["top"] = "48px";
                        eb.Style["left"] = "0px";
                        eb.LabelOffset = Unit.Pixel(wOffset);
                        eb.Width = Unit.Pixel(AssetControlRenderWidth - 45);
                    }

                    #endregion
                }
                else if (this.RenderMode == AssetControlRenderMode.Phillips)
                {
                    #region Phillips Format

                    if (eb.ClientID.ToLower().Contains("ebid"))
                    {
                        // The ID box is narrowed by 30 pixels and returns early, so the left shift
                        // below never applies to it. The cast to int drops any fraction of the
                        // width.
                        eb.Width = Unit.Pixel((int)eb.Width.Value - 30);
                        return;
                    }

                    // Reads the left style, strips "px" and parses the rest as an integer. A
                    // missing, empty or non-integer value, such as a percentage, leaves the style
                    // unchanged, while "120px" becomes "90px".
                    string sValue = eb.Style["left"] != null ? eb.Style["left"].ToLower().Replace("px", "") : string.Empty;
                    int newOffset = 0;

                    if (!string.IsNullOrEmpty(sValue) && int.TryParse(sValue, out newOffset))
                    {
                        eb.Style["left"] = (newOffset - 30).ToString() + "px";
                    }

                    #endregion
                }
            }
        }

        protected override void FormatDropDownBoxForDisplay(DropDownBox ddb)
        {
            // Base formatting runs first, so the styles set below win over any the base sets for
            // the same keys.
            base.FormatDropDownBoxForDisplay(ddb);

            if (this.RenderMode != AssetControlRenderMode.Horizontal)
            {
                if (this.RenderMode == AssetControlRenderMode.Vertical)
                {
                    // In vertical mode the unit drop-downs line up with the from and to rows.
                    // Every drop-down, ddbFeature included, then gets left equal to the render
                    // width minus 33, so 300 gives 267px.
                    if (ddb.ClientID.ToLower().Contains("fromuom"))
                    {
                        ddb.Style["top"] = "24px";
                    }
                    else if (ddb.ClientID.ToLower().Contains("touom"))
                    {
                        ddb.Style["top"] = "48px";
                    }

                    ddb.Style["left"] = (AssetControlRenderWidth - 33).ToString() + "px";
                }
                else if (this.RenderMode == AssetControlRenderMode.Phillips)
                {
                    // Same parse-and-shift-by-30 as the edit boxes, with no exception for any
                    // drop-down.
                    string sValue = ddb.Style["left"] != null ? ddb.Style["left"].ToLower().Replace("px", "") : string.Empty;
                    int newOffset = 0;

                    if (!string.IsNullOrEmpty(sValue) && int.TryParse(sValue, out newOffset))
                    {
                        ddb.Style["left"] = (newOffset - 30).ToString() + "px";
                    }
                }
            }
        }
    }
}
