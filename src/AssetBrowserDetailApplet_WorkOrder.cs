/*
 * Detail applet for a work order. InitViewEx loads the WorkOrder component by number and saves its
 * completed flag under "COMPFLAG". PageUrl reads that flag to choose between the closed and the
 * open work order user control, so it depends on InitViewEx having saved the flag first.
 * CleanUpStateSettings clears the flag.
 */
using System;
using Welririx.Core.Business;
using Welririx.Core;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;
using Welririx.WorkManagement.OpenWorkOrder;

namespace Welririx.AssetManagement
{
    public class AssetBrowserDetailApplet_WorkOrder : BrowserDetailApplet
    {
        protected override string PageUrl
        {
            get 
            {
                // True selects the WorkOrderClosed control and false selects the WorkOrderOpen
                // control.
                bool IsCompleted = (bool)GetStateValue("COMPFLAG");

                if (IsCompleted)
                    return PagePath + "/AssetBrowser/AssetBrowserDetail_WorkOrderClosed.ascx"; 
                else     
                    return PagePath + "/AssetBrowser/AssetBrowserDetail_WorkOrderOpen.ascx"; 
            }
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            if (result.IsSuccess)
                this.CompList.Add("Welririx.WorkManagement.WorkOrder", "WorkOrder");

            return result;
        }


        #region Initilization

        public Result InitViewEx(
            object key,
            string strUccControl,
            string AssetKey
        )
        {
            // Forwards to the four-argument overload with a uom of 0.
            return InitViewEx(key, strUccControl, AssetKey, 0);
        }


        public Result InitViewEx(
            object key,
            string strUccControl,
            string AssetKey, double uom
        )
        {
            Result result = Result.Success;

            IWorkOrder workorder = (IWorkOrder)CompList.GetByID("WorkOrder") as IWorkOrder;

            
            if (workorder != null)
            {
                // The string key is converted to an int and used as the work order number for
                // LoadByKey.
                int workOrderKey = Converter.CastToInt(AssetKey);
                workorder.WorkOrderNumber = workOrderKey;

                result = workorder.LoadByKey();

                // The flag is saved only when the component was found, and it is what PageUrl
                // reads to choose the view.
                SaveStateValue("COMPFLAG", workorder.IsCompleted);
            }


            result = InitViewEx(AssetKey, strUccControl);
            
            return result;
        }
        #endregion

        protected override void CleanUpStateSettings()
        {
            // Base cleanup runs first, and then the completed flag that PageUrl depends on is
            // cleared.
            base.CleanUpStateSettings();

            ClearStateValue("COMPFLAG");
        }
    }
}
