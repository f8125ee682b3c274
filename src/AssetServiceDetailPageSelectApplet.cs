/*
 * A search applet that shows a detail-page search control with search boxes and a results grid.
 * Before the base load runs, it prefixes the bind path of the class-name box, the effective-date
 * box and every grid column with an overridable bind path, and gives each the overridable moniker.
 * A service type key is carried between requests through the state store. The page URL and the
 * view initialisation build the same control path from PagePath and the applet path.
 */
using System;
using Welririx.AssetManagement;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Components;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetServiceDetailPageSelectApplet : SearchApplet
	{
		/// <summary>
		/// Starts at 1 and is saved, restored and cleared under "ServiceTypeKey". The restore step
		/// unboxes the stored value straight to int.
		/// </summary>
		private int serviceTypeKey = 1;
	
		#region override props

 		protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/"; } }
		protected virtual string m_MONIKER	{ get { return ""; } }
		protected virtual string m_BIND { get { return ""; } }

		protected override String PageUrl
		{
			get { return PagePath + m_APPLETPATH + "Inspections/AssetServiceTypeDetailPageSearch.ascx"; }
		}
		#endregion

		#region State Related
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			serviceTypeKey = (int)GetStateValue("ServiceTypeKey");

			return result;
		}

		protected override void SaveStateSettings( Boolean final )
		{
			base.SaveStateSettings(final);

			SaveStateValue("ServiceTypeKey", serviceTypeKey);
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("ServiceTypeKey");
		}		
		#endregion

		public override Result InitView()
		{
			return base.InitView(true, true, PagePath + m_APPLETPATH + "Inspections/AssetServiceTypeDetailPageSearch.ascx");
		}

		protected override Result InitialLoad()
		{
			Result result = Result.Success;		

			EditBox ebClassName = FindControl("SearchEdit_ebClassName") as EditBox;
			
			if ( ebClassName!=null )
			{
				// With the default empty m_BIND and a bind of "ClassName", this gives
				// ".ClassName". With m_BIND "X", it gives "X.ClassName".
				ebClassName.Bind	= m_BIND + "." + ebClassName.Bind;
				ebClassName.Moniker	= m_MONIKER;
			}

			EditBox ebEffDate = FindControl("SearchEdit_ebEffDate") as EditBox;
			
			if ( ebEffDate != null )
			{
				ebEffDate.Bind	= m_BIND + "." + ebEffDate.Bind;
				ebEffDate.Moniker	= m_MONIKER;
			}


			Grid detailListGrid = FindControl("detailListGrid") as Grid;
			
			if ( detailListGrid != null )
			{
				// Every column gets the same prefix and moniker, whatever bind it currently holds.
				foreach ( GridColumn col in detailListGrid.Columns )
				{
					col.Bind	= m_BIND + "." + col.Bind;
					col.Moniker = m_MONIKER;
				}
			}

			// The controls are rebound first, then the base load runs, and the method returns the
			// base load's result.
			result = base.InitialLoad();

			return result;
		}

	}
}
