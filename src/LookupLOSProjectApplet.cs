/*
 * Search applet for LOS projects. It shows the LookupLOSProject control and deletes the project
 * marked for deletion in the gdSearch grid, together with its assets, in one named transaction. It
 * also opens a chosen project in the calculator applet.
 */
using System;
using System.Security.Principal;
using Welririx.Security;
using Welririx.AssetManagement;
using Welririx.Planning;
using Welririx.Search;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Sql;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
    public class LookupLOSProjectApplet : SearchApplet
    {
        #region Initialization

        protected override string PageUrl
        {
            get
            {
                return PagePath + "/LOSCalculator/LookupLOSProject.ascx";
            }
        }

        public override Result InitView()
        {
            Result result = Result.Success;

            result += InitView(false, PageUrl);

            return result;
        }

        /// <summary>
        /// Reads the project key from the first entry of the gdSearch grid state's DeletedKeys, so
        /// only one project is handled per call. Loads the project by key before deleting, so that
        /// its LOSAssets are available.
        /// </summary>
        public Result DeleteProject(object key)
        {
            Result result = Result.Success;

            GridState grid = (GridState)GetControlValueContaining("gdSearch");

            if (grid != null && grid.DeletedKeys.Count > 0)
            {

                int projKey = Converter.CastToInt(grid.DeletedKeys[0]);

                // Keys of 1 or less are not deleted.
                if (projKey > 1)
                {
                    ILOSProject losCdt = (ILOSProject)NewComponent("Welririx.Planning.LOSProject");
                    if (losCdt != null)
                    {
                        losCdt.ProjectKey = projKey;
                        result += losCdt.LoadByKey();

                        if (result.IsSuccess == true)
                        { 
                            // Assets are deleted before the project inside "SP_DEL_LOSP". The
                            // commit happens only when the accumulated result of all those deletes
                            // is successful; otherwise the same named transaction is rolled back.
                            result += losCdt.BeginTransaction("SP_DEL_LOSP");
                            if (result.IsSuccess == true)
                            {
                                foreach (ILOSAsset asset in losCdt.LOSAssets)
                                {
                                    result += asset.Delete();
                                }

                                result += losCdt.Delete();
                                if (result.IsSuccess == true)
                                {
                                    result += losCdt.CommitTransaction("SP_DEL_LOSP");
                                }
                                else
                                {
                                    result += losCdt.RollBackTransaction("SP_DEL_LOSP");
                                }       
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Hidden button events
        public Result OpenLOSProject(object iLOSProjectKey)
        {
            Result result = Result.Success;

            // Only a boxed int key opens the calculator; a key of any other type, such as the
            // string "12", does nothing and returns Success.
            if (iLOSProjectKey is int)
            {
                // Proceed to the LOS Project calculator
                result += CallChildApplet("Welririx.AssetManagement.LOSCalculatorApplet", null, (int)iLOSProjectKey);
            }

            return result;
        }

        #endregion
    }
}
