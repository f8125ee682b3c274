/*
 * Drives a search grid of component types for one asset and one inspection type. At first load it
 * re-binds the search edits and grid columns to the data source that subclasses name through the
 * virtual m_ properties. InitView stores the inspection type key and the asset key, and the state
 * overrides save, restore and clear them under fixed names so they last between requests.
 * PerformSearch limits the query to component types linked to the asset's type unless that type is
 * a system type. LoadGridData then drops rows whose code is not in the set built from the asset's
 * linked components and the inspection type's component types.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Search;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for AssetCompTypeSearchApplet.
	/// </summary>
	public class AssetCompTypeSearchApplet : SearchApplet
	{
        /// <summary>
        /// Appended to PagePath to build the control path; a subclass can override it to point at
        /// another applet folder.
        /// </summary>
        protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/"; } }

        /// <summary>
        /// These five default to empty strings and are read by InitialLoad and LoadGridData, so a
        /// subclass supplies the moniker, bind prefix, collection component names and the
        /// component-type property it needs.
        /// </summary>
        protected virtual string m_MONIKER { get { return ""; } }
        protected virtual string m_BIND { get { return ""; } }
        protected virtual string m_MON_ASSETLINK { get { return ""; } }
        protected virtual string m_MON_INSPTYPECOMP { get { return ""; } }
        protected virtual string m_COMPTYPE { get { return ""; } }

        /// <summary>
        /// Holds the inspection type key passed to InitView, which LoadGridData uses to load
        /// component types; both keys stay 0 until InitView or a state restore sets them.
        /// </summary>
        protected int m_ParentKey = 0;
		protected int m_AssetKey = 0;

		protected override string PageUrl
		{
			get
			{
				return PagePath + m_APPLETPATH + "Inspections/AssetCompTypeSearch.ascx";
			}
		}

		//SFR 808: This method is overridden from the SearchApplet class.
		protected override Result RetrieveStateSettings()		
		{
			// The base state is restored first, then the two keys are read under the same names
			// SaveStateSettings writes.
			Result oRes = base.RetrieveStateSettings();
            m_ParentKey = (int)GetStateValue("PARENT_KEY");
            m_AssetKey = (int)GetStateValue("ASSET_KEY");
            return oRes;
		}

		//SFR 808: This method is overridden from the SearchApplet class.
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

            SaveStateValue("PARENT_KEY", m_ParentKey);
			SaveStateValue("ASSET_KEY", m_AssetKey);
		}

		//SFR 808: This method is overridden from the SearchApplet class.
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

            ClearStateValue("PARENT_KEY");
			ClearStateValue("ASSET_KEY");
		}
		
        //SFR 808: This method specifies the grid to render and sets the state variables.
        public Result InitView(int inspType, int AssetKey)
		{
            m_ParentKey = inspType;
			m_AssetKey = AssetKey;
			// The keys are set before base.InitView so they are in place when state is saved for
			// later requests.
			return base.InitView(true, true, PagePath + m_APPLETPATH + "Inspections/AssetCompTypeSearch.ascx");
		}

		protected override Result InitialLoad()
		{
            Result rslt = Result.Success;

            EditBox ebCompCode = FindControl("SearchEdit_ebCompCode") as EditBox;
            if (ebCompCode != null)
            {
                // Prefixes each bind with m_BIND, so with m_BIND "X" a bind of "Code" becomes
                // "X.Code"; a control that is not found is skipped.
                ebCompCode.Bind = m_BIND + "." + ebCompCode.Bind;
                ebCompCode.Moniker = m_MONIKER;
            }

            EditBox ebCompDesc = FindControl("SearchEdit_ebCompDesc") as EditBox;
            if (ebCompDesc != null)
            {
                ebCompDesc.Bind = m_BIND + "." + ebCompDesc.Bind;
                ebCompDesc.Moniker = m_MONIKER;
            }

            Grid gComponents = FindControl("gComponents") as Grid;
            if (gComponents != null)
            {
                foreach (GridColumn c in gComponents.Columns)
                {
                    c.Bind = m_BIND + "." + c.Bind;
                    c.Moniker = m_MONIKER;
                }
            }

            // Set before base.InitialLoad so that the base load uses this value.
            MaxRecords = 0;

            rslt = base.InitialLoad();

            return rslt;
        } 

		protected override Result PerformSearch(DBOperativeCollection oWhere, bool substitute)
		{
            Result oRes = Welririx.Core.Result.Success;


            // Loads the asset by key to learn its asset type, which decides whether extra search
            // conditions are added.
            IAsset cAsset = this.NewComponent<IAsset>();
            cAsset.AssetKey = m_AssetKey;
            oRes += cAsset.LoadByKey();
            if (oRes.IsSuccess && !oRes.IsNoDataFound && !cAsset.AssetType.IsSystemType())
            {
                if (oWhere == null)
                    oWhere = new DBOperativeCollection();
                // Joins component type codes to the asset type's component type links, then
                // restricts those links to the asset's own type.
                oWhere.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined", "ComponentType.Code", ComparisonOperator.Equal, new IDOperativeByCommonID("AssetManagement.AgencyDefined", "AssetTypeComponentType.ComponentType")));
                oWhere.Add(new IDOperativeByCommonID("AssetManagement.AgencyDefined", "AssetTypeComponentType.AssetType.AssetType", ComparisonOperator.Equal, cAsset.AssetType.AssetType));
            }

			// The asset load result is added to the search result; if the load fails, the base
			// search still runs without the added conditions.
			return oRes + base.PerformSearch(oWhere, substitute);
		}

        protected override Result LoadGridData(DataTablePager table, GridState gridState)
        {
            Result rslt = Result.Success;
            bool bExsist = true;
            ArrayList arRemove = new ArrayList();
            ArrayList arIndex = new ArrayList();
            // Filtering happens only when both collection components are created and both loads
            // succeed.
            IComponentCollection collInspTypeM = (IComponentCollection)NewComponent(m_MON_ASSETLINK + "Collection");

            IComponentCollection cInspTypeCompTypeCollection = (IComponentCollection)NewComponent(m_MON_INSPTYPECOMP + "Collection");

            if (collInspTypeM != null && cInspTypeCompTypeCollection != null)
            {
                collInspTypeM.SetProperty("Asset", m_AssetKey);
                rslt = collInspTypeM.Load();
                if (rslt.IsSuccess)
                {
                    cInspTypeCompTypeCollection.SetProperty("InspectionType", m_ParentKey);
                    rslt = cInspTypeCompTypeCollection.Load();

                    if (rslt.IsSuccess)
                    {
                        // With both lists present, only codes found in both are kept: asset
                        // components {A, B} and inspection type components {B, C} give {B}, so
                        // rows A and C are removed. If no code matches, every row is removed.
                        if (collInspTypeM.Count > 0 && cInspTypeCompTypeCollection.Count > 0)
                        {
                            string sInsp = "";
                            string sComp = "";
                            bExsist = false;

                            foreach (IComponent cM in collInspTypeM)
                            {
                                sComp = (cM.GetProperty(m_COMPTYPE)).ToString();
                                foreach (IComponent cICC in cInspTypeCompTypeCollection)
                                {
                                    sInsp = (cICC.GetProperty("ComponentType.Code")).ToString();
                                    if (sInsp == sComp)
                                    {
                                        arIndex.Add(sInsp);
                                        break;
                                    }
                                }
                            }
                        }
                        else if (collInspTypeM.Count > 0 && cInspTypeCompTypeCollection.Count <= 0)
                        {
                            // Only asset links exist, so every component code linked to the asset
                            // is kept.
                            bExsist = false;
                            foreach (IComponent cM in collInspTypeM)
                            {
                                arIndex.Add((cM.GetProperty(m_COMPTYPE)).ToString());
                            }
                        }
                        else if (collInspTypeM.Count <= 0 && cInspTypeCompTypeCollection.Count > 0)
                        {
                            // Only inspection type links exist, so every code tied to the
                            // inspection type is kept.
                            bExsist = false;
                            foreach (IComponent cICC in cInspTypeCompTypeCollection)
                            {
                                arIndex.Add((cICC.GetProperty("ComponentType.Code")).ToString());
                            }
                        }
                    }
                }
            }
            // bExsist stays true when both collections are empty or a load or component creation
            // failed, and then the table passes through unfiltered.
            if (!bExsist)
            {
                string sIndexName;

                foreach (System.Data.DataRow item in table.Rows)
                {
                    sIndexName = (string)item["CODE"];
                    if (!arIndex.Contains(sIndexName))
                    {
                        arRemove.Add(item);
                    }
                }

                // Rows are removed after the scan because changing table.Rows while enumerating it
                // throws.
                foreach (System.Data.DataRow row in arRemove)
                {
                    table.Rows.Remove(row);
                }
            }
            // The returned result comes from the base call alone, replacing the results of the
            // earlier loads.
            rslt = base.LoadGridData(table, gridState);

            return rslt;
        }
	}
}
