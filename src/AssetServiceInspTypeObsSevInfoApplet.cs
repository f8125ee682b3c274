/*
 * Manages the severity degrees of an observation definition in an editable grid. The
 * three-argument InitViewEx loads the ObsSeverity collection, filtered by either severity key or
 * definition key, and keeps that key as PrimaryKey. The add and edit handlers read the first added
 * or updated row and write it through a separate severity component. On success they reload the
 * collection and refresh the grid; a duplicate-record result becomes a validation message on the
 * degree cell instead.
 */
using System;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

using Welririx.Core;
using Welririx.Core.Configuration;
using Welririx.Core.Business;
using Welririx.Core.SearchRule;
using Welririx.Core.ServerApplication;

namespace Welririx.AssetManagement
{
    public class AssetServiceInspTypeObsSevInfoApplet: BrowserDetailApplet
    {
        protected const string m_CL_SERVINSPOBSSEV = "ObsSeverity";
        protected virtual string m_APPLETPATH
        { get { return "/../AssetManagementApplet/"; } }
        /// <summary>
        /// Virtual so a subclass supplies the moniker for the single-severity components that the
        /// add and edit handlers create.
        /// </summary>
        protected virtual string m_MON_SERVINSPTYPEOBSEV
        { get { return ""; } }

        #region Private Member Variables
        int degreeKey = 0;
        #endregion

        #region Properties

        #region PageUrl
        protected override string PageUrl
        {
            get
            {
                return PagePath + m_APPLETPATH + "Inspections/AssetServiceInspTypeObsSevInfo.ascx";
            }
        }
        #endregion

        #endregion

        #region Applet Methods
        #region SetDefaultValues
        /// <summary>This method initializes some of the applet's variables.</summary>
        /// <returns>A Result object containing the result of this method.</returns>
        protected override Result SetDefaultValues()
        {
            Result res = base.SetDefaultValues();

            return res;
        }
        #endregion

        #region RetrieveStateSettings
        protected override Result RetrieveStateSettings()
        {

            Result res = base.RetrieveStateSettings();

            return res;
        }
        #endregion

        #region SaveStateSettings
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
        }
        #endregion
        #region CleanUp
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }
        #endregion

        /// <summary>
        /// An extra overload that takes a mode string rather than an override; it still finishes by
        /// calling the two-argument base InitViewEx.
        /// </summary>
        public virtual Result InitViewEx(object key, string id, string med)
        {
            Result res = Result.Success;

            if (key != null)
            {
                // "5" becomes 5 and a boxed int is used as is. A non-numeric string makes
                // int.Parse throw, and other types return NoDataFound without the base call.
                if (key is string)
                    degreeKey = int.Parse((string)key);
                else if (key is int)
                    degreeKey = (int)key;
                else
                {
                    OpenMessageBox("Check the key's type.");
                    res = Result.NoDataFound;
                    return res;
                }

                IComponentCollection comps = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPOBSSEV);
                res = comps.Clear();
                if (res.IsSuccess)
                {
                    // A med of "ODG" filters by ObservationSeverityKey and any other value filters
                    // by ObservationDefinitionKey. med must not be null, because Equals is called
                    // on it.
                    if (med.Equals("ODG"))
                        comps.SetProperty("ObservationSeverityKey", degreeKey);
                    else
                        comps.SetProperty("ObservationDefinitionKey", degreeKey);
                    res = comps.Load();
                }
                // If no rows are found, PrimaryKey still holds the given key, so later adds are
                // attached to it.
                if (res.IsSuccess)
                    PrimaryKey = degreeKey;
                else
                    PrimaryKey = 1;

            }
            res = base.InitViewEx(key, id);
            return res;
        }


        #region OnValidate
        public override Result OnValidate()
        {
            Result res = Result.Success;

            return res;
        }

        #endregion

        #region AddInspTypeObsDegree
        public Result AddInspTypeObsDegree()
        {
            Result res = Result.Success;

            // The grid state of the control that raised the event carries the rows the user
            // entered.
            GridState grid = (GridState)GetControlValue(VContext.SourceID);

            IComponent compObsDegree = this.NewComponent(m_MON_SERVINSPTYPEOBSEV, CurrentUser);

            // Links the new degree to whatever key InitViewEx left in PrimaryKey.
            compObsDegree.SetProperty("ObservationDefinitionKey.ObservationDefinitionKey", (int)PrimaryKey);
            // Only AddedRows[0] is read, so one row is saved per call; the weighting cell goes
            // through Converter.CastToDouble.
            compObsDegree.SetProperty("ObservationSeverity", (string)grid.AddedRows[0].Cells["obsDegree"].Value);
            compObsDegree.SetProperty("ObservationSeverityDescription", (string)grid.AddedRows[0].Cells["degreeDesc"].Value);
            compObsDegree.SetProperty("WeightingFactor", Converter.CastToDouble(grid.AddedRows[0].Cells["gcWeighting"].Value));

            res += compObsDegree.Add();
            // On success the collection is reloaded and the grid refreshed, so the grid shows the
            // stored rows.
            if (res.IsSuccess)
            {
                IComponentCollection comps = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPOBSSEV);
                res = comps.Load();
                grid.Refresh(true);
            }
            else if (res.Code == 6011 /*Duplicate Record*/)
            {
                // A duplicate severity becomes a validation message on the source grid's obsDegree
                // cell, replacing the error result. The new instance only supplies this class's
                // Type for the localised "DuplicateSeverity" text lookup.
                AssetServiceInspTypeObsSevInfoApplet app = new AssetServiceInspTypeObsSevInfoApplet();
                string validationMsg = Core.ServerApplication.Strings.LoadLocalString("DuplicateSeverity", app.GetType());
                res = base.SetValidationMessage(VContext.SourceID + @"!obsDegree", validationMsg);
            }

            return res;
        }
        #endregion

        #region EditInspTypeObsDegree
        public Result EditInspTypeObsDegree()
        {
            Result res = Result.Success;

            GridState grid = (GridState)this.GetControlValue(VContext.SourceID);

            if (grid != null)
            {

                if (grid != null)
                {
                    int obsKey = (int)PrimaryKey;
                    // The obsDegreeKey cell identifies the stored degree. The first updated row is
                    // loaded by that key and then overwritten with the edited cells.
                    int obsDegreeKey = (int)grid.UpdatedRows[0].Cells["obsDegreeKey"].Value;
                    string obsDegree = (string)grid.UpdatedRows[0].Cells["obsDegree"].Value;
                    string degreeDesc = (string)grid.UpdatedRows[0].Cells["degreeDesc"].Value;
                    double gcWeighting = Converter.CastToDouble(grid.UpdatedRows[0].Cells["gcWeighting"].Value);

                    IComponent compDegree = this.NewComponent(m_MON_SERVINSPTYPEOBSEV, CurrentUser);
                    compDegree.SetProperty("ObservationSeverityKey", obsDegreeKey);
                    res += compDegree.LoadByKey();

                    // A key with no stored record is skipped, and the result is returned without
                    // any update.
                    if (res.IsSuccess && !res.IsNoDataFound)
                    {
                        compDegree.SetProperty("ObservationSeverity", obsDegree);
                        compDegree.SetProperty("ObservationSeverityDescription", degreeDesc);
                        compDegree.SetProperty("WeightingFactor", gcWeighting);
                        // res accumulates the load and update results, so a failure in either one
                        // stops the reload.
                        res += compDegree.Update();
                        if (res.IsSuccess)
                        {
                            IComponentCollection comps = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPOBSSEV);
                            res = comps.LoadByID();
                            grid.Refresh(true);
                        }
                        else if (res.Code == 6011 /*Duplicate Record*/)
                        {
                            // A duplicate severity is reported the same way as in
                            // AddInspTypeObsDegree.
                            AssetServiceInspTypeObsSevInfoApplet app = new AssetServiceInspTypeObsSevInfoApplet();
                            string validationMsg = Core.ServerApplication.Strings.LoadLocalString("DuplicateSeverity", app.GetType());
                            res = base.SetValidationMessage(VContext.SourceID + @"!obsDegree", validationMsg);
                        }

                    }
                }
            }

            return res;
        }
        #endregion

        #endregion


    }
}
