/*
 * Selects one of two segment layouts and the names of two segment-ID boxes plus an optional
 * description box, and accepts any value on lost focus. In vertical mode it places the segment
 * boxes on two rows. The description flag alone picks the layout. When manual search is off, the
 * two segment boxes take the SearchEdit_ prefix and ebDesc stays bare.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Configuration;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public abstract class AssetControl_SegmentApplet : AssetControl_BaseApplet
    {
        protected override Welririx.Core.Result OnAssetIDLostFocus(string pAssetID)
        {
            return Result.Success;
        }

        protected override string PageUrl
        {
            get
            {
                if (m_HasDescriptionDisplay)
                {
                    return this.PagePath + "/AssetControl/AssetControl_SegmentWithDesc.ascx";
                }
                else
                {
                    return this.PagePath + "/AssetControl/AssetControl_Segment.ascx";
                }
            }
        }

        protected override string CustomSearchControl
        {
            get
            {
                return this.PagePath + "/AssetControl/AssetControlLookup_Segment.ascx";
            }
        }

        protected override string EBNames
        {
            get
            {
                if (this.m_ManualSearch)
                {
                    if (this.m_HasDescriptionDisplay)
                    {
                        return "ebSegmentID,ebSegmentID2,ebDesc";
                    }
                    else
                    {
                        return "ebSegmentID,ebSegmentID2";
                    }
                }
                else
                {
                    if (this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebSegmentID,SearchEdit_ebSegmentID2,ebDesc";
                    }
                    else
                    {
                        return "SearchEdit_ebSegmentID,SearchEdit_ebSegmentID2";
                    }
                }
            }
        }

        protected override void FormatEditBoxForDisplay(EditBox eb)
        {
            // Base formatting runs first; the vertical branch below then overwrites left, top,
            // width or label offset for the boxes it matches.
            base.FormatEditBoxForDisplay(eb);

            if (this.RenderMode == AssetControlRenderMode.Vertical)
            {
                int wOffset = this.AssetControlRenderWidth - AssetControl.DropDownListWidth;

                // The tests run in order and the first match wins. The first ID uses EndsWith, so
                // SearchEdit_ebSegmentID matches there, while SearchEdit_ebSegmentID2 does not end
                // with "segmentid" and falls through to the Contains test below.
                if (eb.ClientID.ToLower().Contains("parallelline"))
                {
                    eb.Style["top"] = "24px";
                    // The parallel-line box goes on the second row just past the render width; a
                    // width of 300 gives left 310px.
                    eb.Style["left"] = (this.AssetControlRenderWidth + 10).ToString() + "px";
                }
                else if (eb.ClientID.ToLower().EndsWith("segmentid"))
                {
                    eb.LabelOffset = Unit.Pixel(0);
                    eb.Width = Unit.Pixel(AssetControl.DropDownListWidth);
                    eb.Style["left"] = wOffset.ToString() + "px";
                }
                else if (eb.ClientID.ToLower().Contains("segmentid2"))
                {
                    // The left offset is wOffset minus this box's current label offset. For
                    // example, 150 and 60 give 90px. LabelOffset.Value is a double, so a
                    // fractional offset yields a fractional pixel string.
                    eb.Style["left"] = (wOffset - eb.LabelOffset.Value).ToString() + "px";
                    eb.Style["top"] = "24px";
                    eb.Width = Unit.Pixel(AssetControl.DropDownListWidth + 8);
                }
            }
        }
    }
}
