/*
 * Runs a search for the observations of one inspection type, built on a moniker, bind prefix and
 * applet path that overrides can replace. A caller enters through either InitView overload, and
 * the type code, key and initial code it records are kept in applet state between requests by the
 * save, retrieve and clean-up overrides. On initial load the search controls are rebound to the
 * moniker, then a search runs filtered to the inspection type and, when one is given, to an
 * observation code pattern.
 */
using System;
using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Search;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.BusinessMap;
using Welririx.Core.Resources;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Applet to search the observations of an inspection type
	/// </summary>
	public class AssetObsSearchApplet : Welririx.Search.SearchApplet
	{
		/// <summary>
		/// Inspection type code passed to InitView(string); InitialLoad filters on it when no
		/// usable numeric key is set.
		/// </summary>
		protected string m_ParentKey;
        protected string m_InitialSearchValue = "";
        /// <summary>
        /// Starts at 1, which InitialLoad treats as no key at all, since only values above 1 select
        /// the filter by key.
        /// </summary>
        protected int m_InspTypeKey = 1;

	    /// <summary>
	    /// These three are virtual, so an override can supply them; with the base values the
	    /// moniker and bind prefix are empty.
	    /// </summary>
	    protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/"; } }
	    protected virtual string m_MONIKER { get { return ""; } }
	    protected virtual string m_BIND { get { return ""; } }

	    protected override string PageUrl
		{
			get { return PagePath + m_APPLETPATH + "Inspections/AssetObsSearch.ascx"; }
		}

   		/// <summary>
		/// Reads the display settings
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Welririx.Core.Result result = base.RetrieveStateSettings();

			// Reads back the three values that SaveStateSettings stores under the same names, so
			// the names in all three state methods must stay in step.
			m_ParentKey =(string)GetStateValue("PARENT_KEY");
		    m_InitialSearchValue = (string) GetStateValue("InitialSearchValue");
		    m_InspTypeKey = (int) GetStateValue("InspectionTypeKey");

			return result;
		}
		
		/// <summary>
		/// Saves the display settings
		/// </summary>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			this.SaveStateValue("PARENT_KEY", m_ParentKey);
		    this.SaveStateValue("InitialSearchValue", m_InitialSearchValue);
		    this.SaveStateValue("InspectionTypeKey", m_InspTypeKey);
		}
		
		/// <summary>
		/// Cleans up the display settings
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			
			this.ClearStateValue("PARENT_KEY");
            this.ClearStateValue("InitialSearchValue");
            this.ClearStateValue("InspectionTypeKey");
		}

		public Result InitView(string inspType)
		{
			m_ParentKey = inspType;
			string ns, key;
			// Splits the moniker after dropping its "Welririx." prefix at the last dot:
			// "Welririx.A.B.C" gives ns "A.B" and key "C", then "C.ExpireDate".
			string token = m_MONIKER.Replace("Welririx.", "");
			int lastp = token.LastIndexOf('.');
		    ns = token.Substring(0, lastp);
			key = token.Substring(lastp + 1);
			key += ".ExpireDate";

		    return this.InitView(true, false, PagePath + m_APPLETPATH + "Inspections/AssetObsSearch.ascx", false, ns, key);
		}

		/// <summary>
		/// Loads the inspection type by its numeric key through the moniker's component, takes its
		/// InspectionType property as the code and hands that to InitView(string); each step's
		/// result is added into res, so a failed load does not stop the later steps.
		/// </summary>
		public Result InitView(int inspTypeKey, string code)
		{
			Result res = Result.Success;
		    m_InitialSearchValue = code;
            m_InspTypeKey = inspTypeKey;

            //find inspection type by ID first
		    IComponent inspType = NewComponent(m_MONIKER);
		    res += inspType.SetProperty("InspectionType.InspectionTypeKey", inspTypeKey);
            res += inspType.LoadByKey();
            string pk = inspType.GetProperty("InspectionType").ToString();

            res += InitView(pk);

		    return res;
		}


		protected override Result InitialLoad()
		{
			Result result = Result.Success;

		    // Each search edit box and each grid column gets m_BIND and a dot put in front of its
		    // bind, and the moniker set, before base.InitialLoad runs; a control that FindControl
		    // does not return is skipped.
		    EditBox eb = this.FindControl("SearchEdit_ebObsCode") as Welririx.UI.Web.Controls.EditBox;
		    if (eb != null)
		    {
                eb.Bind = m_BIND + "." + eb.Bind;
                eb.Moniker = m_MONIKER;

		        if(!string.IsNullOrEmpty(m_InitialSearchValue))
		        {
		            // The initial code is shown in the code box as well as used in the search
		            // filter below.
		            eb.Text = m_InitialSearchValue;
		        }
            }

		    eb = this.FindControl("SearchEdit_ebObsDesc") as Welririx.UI.Web.Controls.EditBox;
		    if (eb != null)
		    {
		        eb.Bind = m_BIND + "." + eb.Bind;
		        eb.Moniker = m_MONIKER;
		    }

		    Welririx.UI.Web.Controls.Grid grid = this.FindControl("gObservations") as Welririx.UI.Web.Controls.Grid;
		    if (grid != null)
		    {
		        foreach (Welririx.UI.Web.Controls.GridColumn column in grid.Columns)
		        {
		            column.Bind = m_BIND + "." + column.Bind;
		            column.Moniker = m_MONIKER;
		        }
		    }

            result = base.InitialLoad();


		    // Same split as in InitView(string), but without the ExpireDate suffix, because the
		    // key here starts the filter paths below.
		    string ns, key;

			string token = m_MONIKER.Replace("Welririx.", "");
			int lastp = token.LastIndexOf('.');
		    ns = token.Substring(0, lastp);
		    key = token.Substring(lastp + 1);

		    DBOperativeCollection wheres = new DBOperativeCollection();
		    // A key above 1 filters on the inspection type key; otherwise the filter compares the
		    // inspection type code held in m_ParentKey.
		    if (m_InspTypeKey > 1)
		    {
		        wheres.Add(new IDOperativeByCommonID(ns, key + ".InspectionType.InspectionTypeKey", ComparisonOperator.EqualTo, m_InspTypeKey));
		    }
		    else
		    {
		        wheres.Add(new IDOperativeByCommonID(ns, key + ".InspectionType.InspectionType", ComparisonOperator.EqualTo, m_ParentKey));
		    }

            // An initial code adds a Like comparison on the observation code to the same where
            // list as the type filter.
            if (!string.IsNullOrEmpty(m_InitialSearchValue))
		    {
                wheres.Add(new IDOperativeByCommonID(ns, key + ".ObservationCode", ComparisonOperator.Like, m_InitialSearchValue));
		    }

            // The search result is added to the base load's result rather than replacing it.
            result += PerformSearchAddingWhereOps(wheres);


			return result;
		}
	}
}
