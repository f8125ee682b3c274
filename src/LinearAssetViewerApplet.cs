/*
 * Abstract base for applets that host a linear asset viewer; a subclass names the viewer and
 * container controls and supplies its own viewer setup. InitialLoad runs the map license check
 * once per state lifetime, then calls the subclass InitializeViewer and afterwards applies any
 * pending centre lineage and scale kept in state. RescaleViewer stores those two values and calls
 * RefreshLinearViewer, which hides the map by client script, swaps the container view and shows
 * the map again on success. CleanUpStateSettings clears the state keys used here.
 */
using System.Web;
using System.Web.UI;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Controls.LinearAsset;

namespace Welririx.AssetManagement
{
    public abstract class LinearAssetViewerApplet : UI.Web.ChildVisualApplet
    {
        protected abstract string GetViewerControlId();
        protected abstract string GetContainerControlId();
        protected abstract string GetAssetMoniker();
        protected abstract Result InitializeViewer(UI.Web.Controls.LinearAsset.LinearAssetViewer viewer);

        protected sealed override Core.Result InitialLoad(string parameter)
        {
            // The as-cast gives null when no control has that id or it is not a LinearAssetViewer,
            // and that value is passed on as is.
            var viewer = FindControl(GetViewerControlId()) as UI.Web.Controls.LinearAsset.LinearAssetViewer;
            // put the call to InitializeViewer in InitialLoad so it can be overridden by subclasses.
            var res = Result.Success;

            // MapRegistered is saved whether or not the user holds a map license, so the license
            // check runs only once until CleanUpStateSettings clears the flag.
            if (GetStateValue("MapRegistered") == null)
            {
                if (UI.Web.Controls.Map.HasLicense(CurrentUser))
                {
                    var linearViewerTemp = FindControl<LinearAssetViewer>(GetViewerControlId());
                    if (linearViewerTemp != null)
                    {
                        linearViewerTemp.RenderMap = true;
                    }
                }
                SaveStateValue("MapRegistered", true);
            }
            // res starts as Success, so the subclass hook always runs; a failure from it stops the
            // chain before InitializeViewerInternal.
            if (res.IsSuccess)
            {
                res = InitializeViewer(viewer);
            }
            if (res.IsSuccess)
            {
                res = InitializeViewerInternal(viewer);
            }
            return res;
        }

        private Result InitializeViewerInternal(UI.Web.Controls.LinearAsset.LinearAssetViewer viewer)
        {
            // Each value is cleared before it is applied, so it is used by one load only; later
            // loads keep the viewer defaults unless RescaleViewer saves new values. The casts
            // unbox the doubles that RescaleViewer stored.
            var centerLineage = GetStateValue("CenterLineage");
            if (centerLineage != null)
            {
                ClearStateValue("CenterLineage");
                viewer.ScrollCenterLineage = (double)centerLineage;
            }
            var pixelsPerUnit = GetStateValue("PixelsPerUnit");
            if (pixelsPerUnit != null)
            {
                ClearStateValue("PixelsPerUnit");
                viewer.PixelsPerUnit = (double)pixelsPerUnit;
            }
            return Result.Success;
        }

        /// <summary>
        /// double.Parse uses the current culture and throws on bad input before anything is saved;
        /// for example "12.5" and "4" store a centre of 12.5 and 4 pixels per unit, which a later
        /// InitialLoad applies.
        /// </summary>
        public Result RescaleViewer(string sCenterLineage, string sPixelsPerUnit)
        {
            var centerLineage = double.Parse(sCenterLineage);
            var pixelsPerUnit = double.Parse(sPixelsPerUnit);

            SaveStateValue("CenterLineage", centerLineage);
            SaveStateValue("PixelsPerUnit", pixelsPerUnit);

            return RefreshLinearViewer();

        }

        /// <summary>
        /// Doubled braces are literal braces for string.Format; topic and data are inserted as is
        /// inside single-quoted script strings, so PubSub("showmap", "GisImageContainer") publishes
        /// 'showmap' with 'GisImageContainer'. The cview guard skips the call when that object or
        /// its require function is absent.
        /// </summary>
        private static CmdRenderScript PubSub(string topic, string data = "")
        {
            return new CmdRenderScript(string.Format("cview && cview.require && cview.require(['dojo/topic'], function (topic) {{topic.publish('{0}', '{1}')}});", topic, data));
        }

        public virtual Result RefreshLinearViewer()
        {
            // The map is hidden before the swap and shown again only when SwapView succeeds; on
            // failure it stays hidden.
            Page.AddCommand(PubSub("hidemap"));
            CmdSwapView swap;
            var res = SwapView(GetContainerControlId(), PageUrl, out swap);

            if (res.IsSuccess)
            {
                Page.AddCommand(PubSub("showmap", "GisImageContainer"));
            }

            return res;
        }

        public Result RequestGisMap(params object[] parameters)
        {
            return LinearViewer.RequestGisMap(Page, this, parameters);
        }
        /// <summary>
        /// Default does nothing and reports success; subclasses override it to act on the ruler's
        /// start and end lineage.
        /// </summary>
        public virtual Result CreateWorkOrderFromRuler(string startLineage, string endLineage)
        {

            return Result.Success;
        }

        protected override void CleanUpStateSettings()
        {
            ClearStateValue("CenterLineage");
            ClearStateValue("PixelsPerUnit");
            ClearStateValue("MapRegistered");
            base.CleanUpStateSettings();
        }
    }
}
