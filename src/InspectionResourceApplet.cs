/*
 * Edits the resources attached to one asset type and inspection type pair, for one resource kind
 * chosen by a code such as "LABR" or "TOOL". InitViewEx maps that code to a user control, a table
 * name and a component collection registered under the "InspectionResources" id. These choices,
 * plus the three keys, are kept in state across postbacks. InitialLoad then sets grid defaults and
 * reloads the collection filtered on the pair, so InitViewEx must run first to give the filter its
 * table name.
 */
using System;
using System.Web;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Presentation;
using Welririx.Core.Business;
using Welririx.Privilege;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class InspectionResourceApplet : BrowserDetailApplet
	{
        #region Applet Properties


        protected string m_AssetType = "";
        protected string m_InspectionType = "";
        protected string m_ResourceType = "";
		protected string m_sTableName = "";

        #endregion

		const string bo_InspectionResource = "InspectionResources";
		/// <summary>
		/// Fallback control used until InitViewEx picks one for a resource code; PageUrl is built
		/// from whichever name is current.
		/// </summary>
		string m_ascxFileName = "InspectionResource.ascx";

		protected override string PageUrl
		{
			get
			{
				return base.PagePath + "/../AssetManagementApplet/Inspections/" + m_ascxFileName;
			}
		}

		protected override Result RetrieveStateSettings()
		{
            // The inspection type uses the "m_InspType" key, which SaveStateSettings and
            // CleanUpStateSettings must keep matching.
            m_AssetType = (string)this.GetStateValue("m_AssetType");
            m_InspectionType = (string)this.GetStateValue("m_InspType");
			m_ascxFileName = (string)this.GetStateValue("m_ASCXFILENAME");
			m_ResourceType = (string)this.GetStateValue("m_ResourceType");
			m_sTableName = (string)this.GetStateValue("m_sTableName");

			return base.RetrieveStateSettings();
		}

		protected override void SaveStateSettings(bool final)
		{
			// use a SaveStateValue method for each property of this 
			// form that needs to be saved
			this.SaveStateValue("m_AssetType", m_AssetType);
            this.SaveStateValue("m_InspType", m_InspectionType);
			this.SaveStateValue("m_ASCXFILENAME", m_ascxFileName);
			this.SaveStateValue("m_ResourceType", m_ResourceType);
			this.SaveStateValue("m_sTableName", m_sTableName);

			base.SaveStateSettings (final);
		}
		
		protected override void CleanUpStateSettings()
		{
            this.ClearStateValue("m_AssetType");
            this.ClearStateValue("m_InspType");
			this.ClearStateValue("m_ASCXFILENAME");
			this.ClearStateValue("m_ResourceType");
			this.ClearStateValue("m_sTableName");

			base.CleanUpStateSettings();
		}

		/// <summary>
		/// Sets the grid defaults and reloads the resources for the asset type and inspection type.
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			// set the default asset type and inspection type for new inspection 
			Welririx.UI.Web.Controls.Grid resourceGrid = (Welririx.UI.Web.Controls.Grid)this.FindControl("gdResource");
			if (resourceGrid != null)
			{
				// New rows get the asset type in the first grid column and the inspection type in
				// the second, so the control's column order must follow that.
				resourceGrid.Columns[0].DefaultValue = this.m_AssetType;
				resourceGrid.Columns[1].DefaultValue = this.m_InspectionType;
			}

			// reload the business object so that specific resource type is loaded
			IComponentCollection resourceComps = (IComponentCollection)this.CompList.GetByID(bo_InspectionResource);
			if (resourceComps != null)
			{
				DBOperativeCollection oDBOperativeColl = new DBOperativeCollection();
				// Column names are qualified by the chosen table. For example,
				// "InspectionTypeTool" filters on "InspectionTypeTool.AssetType" and
				// "InspectionTypeTool.InspectionType".
				oDBOperativeColl.Add(new IDOperativeByCommonID("AssetManagement", m_sTableName + ".AssetType", ComparisonOperator.Equal, this.m_AssetType));
				oDBOperativeColl.Add(new IDOperativeByCommonID("AssetManagement", m_sTableName + ".InspectionType", ComparisonOperator.Equal, this.m_InspectionType));
				result += resourceComps.Load(oDBOperativeColl);
			}
			result += base.InitialLoad();

			return result;
		}

		public Result InitViewEx(object key, string id, params object[] keys)
		{
			Result result = Result.Success;

			// Only exactly three keys reconfigure the applet. Any other count keeps the earlier
			// state and just calls the base InitViewEx.
			if(keys.Length == 3)
			{
				m_AssetType = Converter.CastToString(keys[0]);
				m_InspectionType = Converter.CastToString(keys[1]);
                m_ResourceType = Converter.CastToString(keys[2]);

				// Cleared so that only the collection for the chosen resource kind sits under the
				// "InspectionResources" id.
				this.CompList.Clear();
				// An unknown code leaves the component list empty and keeps the previous control
				// and table name.
				switch(m_ResourceType)
				{
					case ("LABR"):
						m_ascxFileName = "InspectionResource_Labor.ascx";
						m_sTableName = "InspectionTypeLabor";
						CompList.Add("Welririx.AssetManagement.InspectionTypeLaborCollection", bo_InspectionResource);
						break;

					case ("TOOL"):
						m_ascxFileName = "InspectionResource_Tool.ascx";
						m_sTableName = "InspectionTypeTool";
						CompList.Add("Welririx.AssetManagement.InspectionTypeToolCollection", bo_InspectionResource);
						break;

					case ("VEH"):
						m_ascxFileName = "InspectionResource_Vehicle.ascx";
						m_sTableName = "InspectionTypeVehicleUsage";
						CompList.Add("Welririx.AssetManagement.InspectionTypeVehicleUsageCollection", bo_InspectionResource);
						break;

					case ("EXTRAITEM"):
						m_ascxFileName = "InspectionResource_ExtraItem.ascx";
						m_sTableName = "InspectionTypeExtraItem";
						CompList.Add("Welririx.AssetManagement.InspectionTypeExtraItemCollection", bo_InspectionResource);
						break;

					case ("PEQ"):
						m_ascxFileName = "InspectionResource_PEQ.ascx";
						m_sTableName = "InspectionTypePEQ";
						CompList.Add("Welririx.AssetManagement.InspectionTypePEQCollection", bo_InspectionResource);
						break;
					
					case ("FEQ"):
						m_ascxFileName = "InspectionResource_FEQ.ascx";
						m_sTableName = "InspectionTypeFEQ";
						CompList.Add("Welririx.AssetManagement.InspectionTypeFEQCollection", bo_InspectionResource);
						break;

					case ("CONT"):
						m_ascxFileName = "InspectionResource_Contractor.ascx";
						m_sTableName = "InspectionTypeContractor";
						CompList.Add("Welririx.AssetManagement.InspectionTypeContractorCollection", bo_InspectionResource);
						break;
				}
			}
			// call the base implementation to load the result
			result += base.InitViewEx(key, id);

			return result;
		}

		protected override Result AddGridRows(GridState grid)
		{
			Result result = Result.Success;
			// Adds no rows of its own; grid row creation is left wholly to the base class.
			result += base.AddGridRows (grid);

			return result;
		}
	}
}
