/*
 * A modal child applet that lets the user create, edit, pick or unlink a service type's detail
 * page. InitView stores the detail page and service type keys and opens the popup, and both keys
 * persist across requests through the state overrides. InitialLoad preselects the radio option
 * from the detail key and loads the detail page component when a key above 1 is held. OnNext reads
 * the chosen option. It either launches a child applet whose close callback passes a result array
 * back through CloseModalView, or, for removal, closes the popup directly.
 */
using System;
using Welririx.Content.Editor;
using Welririx.Core;
using Welririx.Core.AgencyUtils;
using Welririx.Core.Business;
using Welririx.Search;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetServiceDetailPopApplet : ChildVisualApplet
	{
        #region Consts
        private int serviceTypeKey = 1;
        /// <summary>
        /// A value of 1 or less is treated throughout as "no detail page linked", because every
        /// check uses "&gt; 1".
        /// </summary>
        private int detailPageKey = 1; 
        /// <summary>
        /// ID of the detail page component in CompList, which both InitialLoad and OnNext look up.
        /// </summary>
        protected const string m_CL_SERVINSPDETAIL = "ServiceInspDetail";
        #endregion

       #region Override properties

        protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/"; } }

        // These are passed in by the Custom object
        protected virtual string m_MON_SERVINSPDETAIL { get { return ""; } }
        /// <summary>
        /// Name of the page-selection applet. It is passed to the create wizard and called directly
        /// for option 3.
        /// </summary>
        protected virtual string m_APP_SERVINSPDETAILPAGESEL { get { return ""; } }
        protected virtual string m_APP_SERVINSPCREATEDETAIL { get { return ""; } }

		#endregion

		protected override string PageUrl
		{
            get { return PagePath + m_APPLETPATH + "Inspections/AssetServiceDetailPop.aspx"; }
		}

		#region State Related
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();
			return result;
		}

		protected override Result RetrieveStateSettings()
		{
            Result result = base.RetrieveStateSettings();
            
            serviceTypeKey = (int)GetStateValue("ServiceTypeKey");
            detailPageKey = (int)GetStateValue("DetailPageKey");
			
			return result;
		}

		protected override void SaveStateSettings( Boolean final )
		{
			base.SaveStateSettings(final);

            SaveStateValue("ServiceTypeKey", serviceTypeKey);
            SaveStateValue("DetailPageKey", detailPageKey);
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("ServiceTypeKey");
            ClearStateValue("DetailPageKey");
		}
		#endregion

        /// <summary>
        /// The keys are assigned before the 320 by 236 modal window opens, so they are in the
        /// fields when state is saved.
        /// </summary>
        public Result InitView(int detailKey, int sTypeKey)
        {
            Result result = Result.Success;
            detailPageKey = detailKey;
            serviceTypeKey = sTypeKey;
            result = OpenModalWindow(PagePath + m_APPLETPATH + "Inspections/AssetServiceDetailPop.aspx", 320, 236, "Service Type Details");
            return result;
        }

		#region InitialLoad

		protected override Result InitialLoad()
		{
            Result result = Result.Success;
            IComponent pgDetail = CompList.GetByID(m_CL_SERVINSPDETAIL);
            // For example, key 5 selects option "2" and loads detail page 5, while key 1 or 0
            // selects option "1" and loads nothing.
            if (detailPageKey > 1)
            {
                result = SetControlValue("rbaDetail", "2");
                // The component is cleared before its key is set. If clearing fails, the key and
                // load are skipped and the failure is returned; the SetControlValue result is
                // overwritten here.
                result = pgDetail.Clear();
                if (result.IsSuccess)
                {
                    pgDetail.SetProperty("ServiceInspDetailKey", detailPageKey);
                    result = pgDetail.LoadByKey();
                }
            }
            else
            {
                result = SetControlValue("rbaDetail", "1");
            }
			return result;		
		}       
		#endregion

        #region OnClick events
        public Result OnNext()
        {
            Result result = Result.Success;
            // Passed as the last argument to the create wizard.
            string appletPath = "AssetManagement/AssetManagementApplet/";      // This will be the namespace of the Assembly

            // The radio value is a string from "1" to "4" parsed to int. A non-numeric value makes
            // int.Parse throw, and any other number matches no case and returns Success.
            int option = int.Parse((string)GetControlValue(GetDecoratedName("rbaDetail")));
            switch (option)
            {
                case 1: // Add a new detail page to a Series
                    // The wizard gets a heading, the moniker with every "Detail" removed, the
                    // selection applet name and the path. DetailCreatePageClosed receives its
                    // return values.
                    result = CallChildApplet("Welririx.Core.AgencyUtils.CreateDetailPageWizard", new EventDelegate(DetailCreatePageClosed)
                        , new object[]{"Define a Service Type Detail Page", m_MON_SERVINSPDETAIL.Replace("Detail","")
                        , m_APP_SERVINSPDETAILPAGESEL, appletPath});
                    break;
                case 2: // Details of Selected Detail page
                    IComponent pgDetail = CompList.GetByID(m_CL_SERVINSPDETAIL);
                    // Editing is offered only when the loaded component holds a key above 1;
                    // otherwise nothing happens.
                    if (Converter.CastToInt(pgDetail.GetProperty("ServiceInspDetailKey")) > 1)
                    {
                        string className = pgDetail.GetProperty("ClassName").ToString();
                        string title = pgDetail.GetProperty("ClassDescription").ToString();
                        // The editor receives false, the class name, a heading and the page
                        // description. Its callback does nothing.
                        result = CallChildApplet("Welririx.Content.Editor.PageEditorApplet", new EventDelegate(DetailEditPageClosed)
                            , new object[] { false, className, "Edit a Service Type Detail Page", title });
                    }
                    break;
                case 3: // Select an existing detail page
                    result = CallChildApplet(m_APP_SERVINSPDETAILPAGESEL, new EventDelegate(SelectDetailPageClosed));
                    break;
                case 4: // Remove link between service type and selected Detail page
                    IComponent pgDetailRemove = CompList.GetByID(m_CL_SERVINSPDETAIL);
                    if (Converter.CastToInt(pgDetailRemove.GetProperty("ServiceInspDetailKey")) > 1)
                    {
                        string className = pgDetailRemove.GetProperty("ClassName").ToString();
                        pgDetailRemove.GetProperty("ClassDescription").ToString();
                        if (className.Length > 0)
                        {
                            // The result array has an empty first slot, code 4 and the class name
                            // to unlink.
                            CloseModalView(new object[] { "", 4, className });
                        }
                    }
                    break;
            }
            return result;
        }
		
		#endregion OnClick events

        #region Call back methods

        /// <summary>
        /// Returns Success without closing the popup, so the user stays on it after editing.
        /// </summary>
        public Result DetailEditPageClosed(params object[] val)
        {
            Result result = Result.Success;
            return result;
        }

        // When the User is Searching for an existing Service Type Detail Page and closes the search Applet

        public Result SelectDetailPageClosed(params object[] obj)
        {
            Result result = Result.Success;
            // The second slot is the option code 3, and the first slot is filled with the chosen
            // class name.
            object[] vObjReturn = new object[] { "", 3 };
            // With no arguments, the popup stays open.
            if (obj.Length > 0)
            {
                GridState gridState = (GridState) obj[0];
                // Only the first selected row is read, and its ClassName cell is cast to string.
                vObjReturn[0] = (string) gridState.SelectedRows[0].Cells.GetByInternalColumnID("ClassName").Value; ;
                CloseModalView(vObjReturn);
            }
            return result;
        }

        // When the User has created a new detail page
        public Result DetailCreatePageClosed(params object[] val)
        {
            Result result = Result.Success;
            // Code 1 marks a newly created page.
            object[] vObjReturn = new object[] { "", 1 };
            // The popup closes only when both wizard values are non-empty. For example, "Assets"
            // and "PumpDetail" return "Assets.PumpDetail" with code 1.
            if (val.Length > 1 && val[0].ToString().Length > 0 && val[1].ToString().Length > 0)
            {
                vObjReturn[0] = val[0].ToString() + "." + val[1].ToString();
                CloseModalView(vObjReturn);
            }
            return result;
        }


        #endregion

    }
}
