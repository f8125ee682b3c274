/*
 * Runs a search for the severities of an observation, bound to a moniker and bind prefix that
 * overrides can supply. InitView records the inspection type and observation code, which the save,
 * retrieve and clean-up overrides carry in applet state between requests. On initial load the
 * search edit boxes and grid columns are rebound to the moniker before the base search load runs.
 */
using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Search;
using Welririx.Core.Resources;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web;
using Welririx.Core.Exceptions;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.BusinessMap;
using Welririx.Core.Localization;
using Welririx.ERPConstants;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Applet to search the severities of an observation
	/// </summary>
	public class AssetObsSeveritySearchApplet : Welririx.Search.SearchApplet
	{
		protected string m_ParentKey;
		protected string m_ObsCode;

	    /// <summary>
	    /// Virtual, so an override can supply the path, moniker and bind prefix; the base moniker
	    /// and bind prefix are empty.
	    /// </summary>
	    protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/"; } }
	    protected virtual string m_MONIKER { get { return ""; } }
	    protected virtual string m_BIND { get { return ""; } }

	    protected override string PageUrl
		{
			get { return PagePath + m_APPLETPATH + "Inspections/AssetObsSeveritySearch.ascx"; }
		}

   		/// <summary>
		/// Reads the display settings
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Welririx.Core.Result result = base.RetrieveStateSettings();
			
			m_ParentKey =(string)GetStateValue("PARENT_KEY");
			m_ObsCode =(string)GetStateValue("ObsCode");
			
			return result;
		}
		
		/// <summary>
		/// Saves the display settings
		/// </summary>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			
			// Stored under the same names that RetrieveStateSettings reads and
			// CleanUpStateSettings clears, so all three must change together.
			this.SaveStateValue("PARENT_KEY", m_ParentKey);
			this.SaveStateValue("ObsCode", m_ObsCode);
		}
		
		/// <summary>
		/// Cleans up the display settings
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			
			this.ClearStateValue("PARENT_KEY");
			this.ClearStateValue("ObsCode");
		}

		public Result InitView(string inspType, string obsCode)
		{
			m_ParentKey = inspType;
			m_ObsCode = obsCode;

			// Unlike the observation search, no namespace or key is passed to the base InitView
			// here.
			return this.InitView(true, true,PagePath+m_APPLETPATH+"Inspections/AssetObsSeveritySearch.ascx");
		}

		protected override Result InitialLoad()
		{
			Result result = Result.Success;

		    // Each edit box and grid column gets m_BIND and a dot put in front of its bind, and
		    // the moniker set, before base.InitialLoad runs; a control that FindControl does not
		    // return is skipped.
		    EditBox eb = this.FindControl("SearchEdit_ebSevCode") as Welririx.UI.Web.Controls.EditBox;
		    if (eb != null)
		    {
                eb.Bind = m_BIND + "." + eb.Bind;
                eb.Moniker = m_MONIKER;
            }

		    eb = this.FindControl("SearchEdit_ebSevDesc") as Welririx.UI.Web.Controls.EditBox;
		    if (eb != null)
		    {
		        eb.Bind = m_BIND + "." + eb.Bind;
		        eb.Moniker = m_MONIKER;
		    }

		    Welririx.UI.Web.Controls.Grid grid = this.FindControl("gSeverites") as Welririx.UI.Web.Controls.Grid;
		    if (grid != null)
		    {
		        foreach (Welririx.UI.Web.Controls.GridColumn column in grid.Columns)
		        {
		            column.Bind = m_BIND + "." + column.Bind;
		            column.Moniker = m_MONIKER;
		        }
		    }

            result = base.InitialLoad();

			return result;
		}
	}
}
