/*
 * Runs a modal popup where the user chooses how an inspection type's detail page is set: create
 * one, edit the current one, select one, or keep it. InitView records the current page name and
 * opens the popup, and the name survives postbacks through the "DetailPageName" state key.
 * InitialLoad preselects the "rbaDetail" radio from that name, and OnNext dispatches on the chosen
 * value to a child applet. Each close callback ends the modal with an array holding a page name
 * and an AssetServFrmEnum code.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Wizards;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Presentation;
using Welririx.Privilege;
using Welririx.Document;
using Welririx.FormBuilder;
using Welririx.Content.Editor;

namespace Welririx.AssetManagement
{
	public class AssetServiceObsDetailPopApplet : ChildVisualApplet
	{
		#region Applet settings
		/// <summary>
		/// Subclasses override these. The three empty monikers here are the ones handed to the
		/// create wizard and to the page-selection child applet.
		/// </summary>
		protected virtual string m_APPLETPATH{ get{ return "/../AssetManagementApplet/";} }
		protected virtual string m_MON_SERVINSPOBS{ get{ return "";} }
		protected virtual string m_APP_SERVINSPDETAILPAGESEL{ get{ return "";} }
		protected virtual string m_APP_SERVINSPCREATEDETAIL{ get{ return "";} }

		#endregion

		string detailPageName = "";

		protected override string PageUrl
		{
			get
			{
				return PagePath + m_APPLETPATH + "Inspections/AssetServiceDetailPop.aspx";
			}
		}

	    protected override Result SetDefaultValues()
	    {
	        Result result = base.SetDefaultValues();
			
	        return result;
	    }

		/// <summary>
		/// RetrieveStateSettings
		/// </summary>
		/// <returns></returns>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();
			
			detailPageName = GetStateValue("DetailPageName").ToString();
			
			return result;
		}
		
		/// <summary>
		/// SaveStateSettings
		/// </summary>
		/// <param name="final"></param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings (final);
			
			SaveStateValue("DetailPageName", detailPageName);
		}
		
		/// <summary>
		/// CleanUpStateSettings
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			
			ClearStateValue("DetailPageName");
		}
		
		/// <summary>
		/// InitView
		/// </summary>
		public Result InitView(string detailKey)
		{
			Result result = Result.Success;

			detailPageName = detailKey;
			
			// Opens the same page PageUrl points to, as a 320 by 236 window. detailPageName is set
			// first so that state saving carries it to InitialLoad.
			result = base.OpenModalWindow(base.PagePath + m_APPLETPATH + "Inspections/AssetServiceDetailPop.aspx", 320, 236, "Service Type Details");
			
			return result;
		}
		
		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			// An existing page name selects "2" and no name selects "1". OnNext parses these
			// strings and compares them with AssetServFrmEnum values.
			if (detailPageName.Length > 0)
			{
				result = this.SetControlValue("rbaDetail", "2");
			}
			else
			{
				result = this.SetControlValue("rbaDetail", "1");
			}
			return result;
		}
		
		public Result OnNext()
		{
			Result result = Result.Success;

			string sTreePath = "AssetManagement/AssetManagementApplet/";
			
			// A value that matches no case leaves result as Success and does nothing.
			int iDet = Int32.Parse((string)this.GetControlValue(this.GetDecoratedName("rbaDetail")));
			switch (iDet)
			{
				case (int)AssetServFrmEnum.Create:
					result = this.CallChildApplet("Welririx.Core.AgencyUtils.CreateDetailPageWizard", new Welririx.UI.Web.Events.EventDelegate(this.DetailCreatePageClosed), "Define an Inspection Type Detail Page", m_MON_SERVINSPOBS
					                              , m_APP_SERVINSPCREATEDETAIL, sTreePath);
					break;
				case (int)AssetServFrmEnum.Edit:
					result = this.CallChildApplet("Welririx.Content.Editor.PageEditorApplet", new Welririx.UI.Web.Events.EventDelegate(this.DetailEditPageClosed), false, detailPageName, "Edit an Inspection Type Detail Page", "");
					break;
				case (int)AssetServFrmEnum.Select:
					result = this.CallChildApplet(m_APP_SERVINSPDETAILPAGESEL, new Welririx.UI.Web.Events.EventDelegate(this.SelectDetailPageClosed));
					break;
				case (int)AssetServFrmEnum.None:
					// The popup closes only when a page name exists, returning an empty first
					// value, the None code and the name.
					if (detailPageName.Length > 0)
						base.CloseModalView("",(int)AssetServFrmEnum.None, detailPageName);
					break;
			}
			
			return result;
		}
		
		public Result DetailEditPageClosed(params Object[] val)
		{
			Result result = Result.Success;
			
			return result;
		}
		
		public Result SelectDetailPageClosed(params Object[] obj)
		{
			Result result = Result.Success;
			Object[] param = {"", (int)AssetServFrmEnum.Select};
			// An empty argument list means nothing was chosen, and the popup stays open. Otherwise
			// the ClassName cell of the first selected row becomes the returned page name.
			if (obj.Length > 0)
			{
				GridState state = (GridState)obj[0];
				param[0] = (String)state.SelectedRows[0].Cells.GetByInternalColumnID("ClassName").Value;
				base.CloseModalView(param);
			}
			return result; 
		}
		
		public Result DetailCreatePageClosed(params Object[] val)
		{
			Result result = Result.Success;

		    Object[] param = {"", (int)AssetServFrmEnum.Create};
			// Both returned parts must be non-empty. They are joined with a dot, so "A" and "B"
			// return "A.B" together with the Create code.
			if (val.Length >0 && val[0].ToString().Length > 0 && val[1].ToString().Length > 0)
			{
				param[0] = val[0].ToString() + "." + val[1].ToString();
				base.CloseModalView(param);
			}
			return result;
		}
	}
}
