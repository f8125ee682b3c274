#region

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
    /// Applet class for the asset control user control.
    /// </summary>
    public abstract class AssetControl_SingleFieldApplet : Welririx.AssetManagement.AssetControl_BaseApplet
    {
        #region Events

        /// <summary>
        /// When an Asset ID is lost focus then we need to check for auto populate or not
        /// </summary>
        /// <param name="pAssetID"></param>
        /// <returns></returns>
        protected override Result OnAssetIDLostFocus(string pAssetID)
        {
            // Unlike the multi-field controls, leaving the ID field triggers the base
            // auto-populate handling.
            return OnAssetIDLostFocusBase(pAssetID);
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
                    return PagePath + "/AssetControl/AssetControl_SingleFieldWithDesc.ascx";
                }
                else
                {
                    return PagePath + "/AssetControl/AssetControl_SingleField.ascx";
                }
            }
        }

        /// <summary>
        /// Return the name of the custom search control
        /// </summary>
        protected override string CustomSearchControl
        {
            get { return PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx"; }
        }

        /// <summary>
        /// Return the set of names of all the editboxes in the custom search area
        /// </summary>
        protected override string EBNames
        {
            get
            {
                // The SearchEdit_ prefix applies only outside manual search, and ebDesc never
                // takes it. These names must match the IDs in the .ascx chosen by PageUrl.
                if (m_ManualSearch)
                {
                    if (m_HasDescriptionDisplay)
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
                    if (m_HasDescriptionDisplay)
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
        /// <summary>
        /// Responsible for repositioning/moving the editbox without lable by calculating a proper width and position startig 
        /// exactly the same place as regular editbox would have with a label.
        /// </summary>
        /// <param name="eb"></param>
        protected override void FormatEditBoxForDisplay(EditBox eb)
        {
            // The base layout is not called here, so only Vertical mode changes anything. The box
            // is drawn without a label and is right-aligned under the drop-down.
            if (RenderMode == AssetControlRenderMode.Vertical)
            {
                // For example, a render width of 300 with a drop-down width of 100 puts the box at
                // left 200 with a width of 100.
                eb.Style["left"] = (AssetControlRenderWidth - AssetControl.DropDownListWidth).ToString() + "px";
                eb.LabelOffset = 0;
                eb.Width = AssetControl.DropDownListWidth;
            }
        }

        #endregion
    }
}
