/*
 * Handles the action buttons and detail-page tabs of the asset information viewer, and saves the
 * asset when the viewer is updated. Most actions look up the asset component in CompList, either
 * by BO_Asset or by the component name kept in the "InfoViewerComponentName" state value. They
 * then open another applet, child applet or modal window, passing the asset key or the component
 * itself. Expiring and activating an asset each take two steps: a confirm page is opened, and its
 * OK handler closes the modal with an action name that matches ExpireAsset or ActivateAsset.
 * CheckDetailPages loads AssetDetailPage records, filters them by date window and event handler,
 * removes the previously added extension tabs, and adds the resolved page extensions to the
 * viewer. DefaultUpdateRule saves the asset, the viewer component and every child applet inside
 * one CurrentUser transaction.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Property;
using Welririx.Resources;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
    public partial class AssetInfoViewerApplet : InfoViewerApplet
    {
		//===============================================================================
		// Methods
		//===============================================================================

        /// <summary>
        /// Method that reloads the performance indicators collection in the info viewer.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public Result OnPerfIndsLoadGrid(params object[] val)
        {
            Result res = Result.Success;

            string mCompName = GetStateValue("InfoViewerComponentName").ToString();
            // The grid is found by partial control name, so a decorated ID still matches. If no
            // such grid is on the page, nothing is reloaded and Success is returned.
            GridState gPERF = (GridState)GetControlValueContaining("gPerfInds");
            if (gPERF != null)
            {
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                if (asset != null)
                {
                    // The collection is reloaded from the store before the grid refreshes, so rows
                    // added by the closed child applet appear; only the refresh result is added to
                    // res.
                    asset.PerformanceIndicators.Load();
                    res += gPERF.Refresh(true);
                }
            }
            return res;
        }

        public virtual Result OnCreateWO()
        {
            Result res = Result.Success;

            IComponent comp = CompList.GetByID(BO_Asset);
            if (comp != null)
            {
                // The key is read through the property named by m_COMPKEY and converted with
                // Converter. If the asset component is not in CompList, no applet opens and
                // Success is returned.
                int assetKey = Converter.CastToInt(comp.GetProperty(m_COMPKEY));

                // The work order applet receives an empty string first and the asset key second.
                res = OpenApplet("Welririx.WorkManagement.CreateWorkOrderApplet", new object[] { "", assetKey });
            }
            return res;
        }

        public Result ReturnFromWO(params object[] obj)
        {
            // Returns Success without using the values passed back from the work order applet.
            return Result.Success;
        }

        public Result OnAssetExpire()
        {
            Result res = Result.Success;

            string mCompName = GetStateValue("InfoViewerComponentName").ToString();
            IComponent comp = CompList.GetByID(mCompName);
            if (comp != null)
            {
                // A direct cast, so the property must hold a boxed DateTime.
                DateTime expireDate = (DateTime)comp.GetProperty("ExpireDate");
                // NullDefault.DateTimeDefault marks an unset expire date, meaning the asset is
                // still active; only then does the 400 by 350 confirm page open.
                if (expireDate == NullDefault.DateTimeDefault)
                {
                    res = OpenModalWindow(PagePath + appletPath + "AssetExpireConfirm.aspx", 400, 350, "Asset Expire Confirm");
                }
                else
                {
                    // record is already expired
                    OpenMessageBox("Asset is already expired");
                }
            }

            // When the asset is already expired, only the message box is shown and res is still
            // Success.
            return res;
        }

        public Result OnExpireConfirmCancel()
        {
            return CloseView(false);
        }


        public Result OnExpireConfirmOK()
        {
            Result res = Result.Success;
            
            // Both values come from the confirm page controls; the date is cast directly, so the
            // control must return a DateTime.
            DateTime expireDate = (DateTime)GetControlValue("ebExpiredDate");
            string expireBy = (string)GetControlValue("ebExpiredBy");

            // validate employee
            if (!string.IsNullOrWhiteSpace(expireBy))
            {
                // A blank employee ID skips this check, so an asset can be expired without an
                // expiring employee.
                IEmployee emp = (IEmployee)NewComponent("Welririx.Resources.Employee");
                emp.PrimaryKey = expireBy;
                // Only IsNoDataFound rejects the entry; any other LoadByKey result falls through
                // and the modal still closes.
                res = emp.LoadByKey();
                if (res.IsNoDataFound)
                {
                    // The validation message is the localized text formatted with the entered ID,
                    // and the modal stays open so the user can correct the field.
                    return SetValidationMessage("ebExpiredBy", string.Format(LoadLocalString("AssetInfoviewerApplet_AssetExpireConfirmInvalidEmployeeValue", typeof(Asset), new string[] { }),
                                                                             GetControlValue("ebExpiredBy")));
                }
            }

            // The values are passed in the order employee ID, then date, which is the order
            // ExpireAsset reads them as vals[0] and vals[1].
            return CloseModalView("ExpireAsset", GetControlValue("ebExpiredBy"), GetControlValue("ebExpiredDate"));
        }

        public virtual Result ExpireAsset(params object[] vals)
        {
            Result res = Result.Success;
            try
            {
                if (vals != null)
                {
                    // Any call with other than exactly two values changes nothing and returns
                    // Success.
                    if (vals.Length == 2)
                    {
                        string mCompName = GetStateValue("InfoViewerComponentName").ToString();
                        IComponent comp = CompList.GetByID(mCompName);
                        if (comp != null)
                        {
                            // The employee is set through the nested ExpiredBy path; the values
                            // are stored as passed, without conversion.
                            comp.SetProperty("ExpiredBy.EmployeeID", vals[0]);
                            comp.SetProperty("ExpireDate", vals[1]);

                            // The update runs without an explicit transaction, unlike
                            // ActivateAsset.
                            res = comp.Update();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is shown to the user, and the Result returned is whatever res held
                // before the exception.
                OpenErrorBox(ex);
                return res;
            }


            return res;
        }

        public virtual Result OnEmployeePopup()
        {
            // The employee picker opens with no arguments, and its selection comes back through
            // OnEmployeePopupClosed.
            return CallChildApplet("Welririx.Resources.EmployeePopupApplet", 
                               new EventDelegate(OnEmployeePopupClosed), null);
        }

        public virtual Result OnEmployeePopupClosed(params object[] obj)
        {
            Result res = Result.Success;
            // The first argument is expected to be the picker's GridState; its SelectedKey is cast
            // to string and written into the expire-by field. An empty array leaves the field as
            // it was.
            if (obj.Length > 0)
            {
                string employeeID = (string)((GridState)obj[0]).SelectedKey;
                res = SetControlValue("ebExpiredBy", employeeID);
            }

            return res;
        }

        public Result OnAssetActivate()
        {
            Result res = Result.Success;

            // Opens the 400 by 296 activate confirm page; OnConfirmOK then closes it with the
            // "ActivateAsset" action.
            res = OpenModalWindow(PagePath + appletPath + "AssetActivateConfirm.aspx", 400, 296, "Asset Activate Confirm");

            return res;
        }

        public Result ActivateAsset()
        {
            Result res = Result.Success;
            try
            {
                string mCompName = GetStateValue("InfoViewerComponentName").ToString();
                // Both the asset held under BO_Asset and the viewer component must be present, or
                // nothing changes and Success is returned.
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                IComponent comp = CompList.GetByID(mCompName);
                if (comp != null && asset != null)
                {
                    // Clears exactly the two fields that ExpireAsset sets, putting the expire date
                    // back to the unset default.
                    comp.SetProperty("ExpiredBy.EmployeeID", "");
                    comp.SetProperty("ExpireDate", NullDefault.DateTimeDefault);

                    // The update runs only if the transaction began. Otherwise, or if the update
                    // fails, the transaction is rolled back.
                    res = comp.BeginTransaction();
                    if (res.IsSuccess)
                    {
                        res = comp.Update();
                    }

                    if (res.IsSuccess)
                    {
                        comp.CommitTransaction();
                    }
                    else
                    {
                        comp.RollBackTransaction();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown in an error box and not rethrown; res keeps its last
                // assigned value.
                OpenErrorBox(ex);
            }

            return res;
        }

        public Result OnConfirmCancel()
        {
            return CloseView(false);
        }

        public Result OnConfirmOK()
        {
            string mAction = "";
            // Only the activate confirm page maps to an action; from any other page the modal
            // closes with an empty action name.
            if (Page.ViewPage.CompareTo("AssetActivateConfirm.aspx") == 0)
            {
                mAction = "ActivateAsset";
            }

            return CloseModalView(mAction);
        }

        public Result OnDuplicateAsset()
        {
            Result res = Result.Success;

            string mInfoCompName = GetStateValue("InfoViewerComponentName").ToString();
            IComponent comp = CompList.GetByID(mInfoCompName);
            // The source asset is reloaded from the store so that the duplicate is based on its
            // saved values, and the load result is added to res.
            IComponent duplicateSourceComp = CompList.GetByID(BO_Asset);
            res += duplicateSourceComp.LoadByKey();

            // An empty m_APP_CREATEASSET means no create applet is set, and then nothing opens.
            if (comp != null && duplicateSourceComp != null && m_APP_CREATEASSET != "")
            {
                // The create applet receives the viewer component first and the reloaded source
                // asset second.
                res += CallChildApplet(m_APP_CREATEASSET, new EventDelegate(ReturnFromDuplicate),
                                       new object[] { comp, duplicateSourceComp });
            }
            return res;
        }

        public Result ReturnFromDuplicate(params object[] obj)
        {
            return Result.Success;
        }

        public virtual Result OnCreateServiceInsp()
        {
            Result res = Result.Success;

            // An empty m_APP_CREATESERVINSP means no service inspection applet is set, and the
            // call returns Success.
            if (m_APP_CREATESERVINSP != "")
            {
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                if (asset != null)
                {
                    // For a system asset type only the key is passed; for any other type the whole
                    // asset object is passed. Neither call registers a return callback.
                    if(asset.AssetType.IsSystemType())
                        res = CallChildApplet(m_APP_CREATESERVINSP, null, new object[] {asset.AssetKey});
                    else
                        res = CallChildApplet(m_APP_CREATESERVINSP, null, new object[] { asset });
                }
            }

            return res;
        }


        public Result OnCreateCondInsp()
        {
            Result res = Result.Success;

            // Same pattern as the service inspection, except that the key is always passed and
            // ReturnFromInsp is registered as the callback.
            if (m_APP_CREATECONDINSP != "")
            {
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                if (asset != null)
                {
                    res = CallChildApplet(m_APP_CREATECONDINSP, new EventDelegate(ReturnFromInsp), new object[] { asset.AssetKey });
                }
            }

            return res;
        }


        public Result OnCreateCompInsp()
        {
            Result res = Result.Success;

            if (m_APP_CREATECOMPINSP != "")
            {
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                if (asset != null)
                {
                    res = CallChildApplet(m_APP_CREATECOMPINSP, new EventDelegate(ReturnFromInsp), new object[] { asset.AssetKey });
                }
            }

            return res;
        }

        public Result ReturnFromInsp(params object[] obj)
        {
            // Shared by both inspection applets; returns Success without acting on the returned
            // values.
            return Result.Success;
        }

        public Result OnOpenNetworkBrowser()
        {
            Result res = Result.Success;

            string infoViewerCompName = GetStateValue("InfoViewerComponentName").ToString();
            IComponent comp = CompList.GetByID(infoViewerCompName);
            if (comp != null)
            {
                // The key comes from the viewer component's UnitIDAsset.AssetKey path, not from
                // m_COMPKEY.
                int assetKey = Converter.CastToInt(comp.GetProperty("UnitIDAsset.AssetKey"));
                res = OpenApplet("Welririx.AssetManagement.AssetNetworkBrowserApplet", new object[] {assetKey});
            }

            return res;
        }

        public virtual Result OnCreateSR()
        {
            Result res = Result.Success;

            IComponent comp = CompList.GetByID(BO_Asset);
            if (comp != null)
            {
                int assetKey = Converter.CastToInt(comp.GetProperty(m_COMPKEY));
                // The call-taking applet receives the asset key followed by true.
                res = OpenApplet("Welririx.CRM.TakeACallApplet", new object[] { assetKey, true });
            }
            return res;
        }

        public virtual Result OnCDRAction_CreateBldg()
		{
            // Each of these create actions passes m_AssetKey followed by true.
            return OpenApplet("Welririx.CDR.Building.BuildingApplet", new object[] { m_AssetKey, true });
		}
        public virtual Result OnCDRAction_CreateLic()
        {
            return OpenApplet("Welririx.CDR.BusinessLicense.BusinessLicenseApplet", new object[] { m_AssetKey, true });
        }
        public virtual Result OnCDRAction_CreateCase()
        {
            // Unlike the other create actions, this applet receives true first and the asset key
            // second.
            return OpenApplet("Welririx.CDR.CodeEnforcement.CreateCodeEnforcementApplet", new object[] { true, m_AssetKey });
        }
        public virtual Result OnCDRAction_CreatePlan()
        {
            return OpenApplet("Welririx.CDR.Planning.PlanningApplet", new object[] { m_AssetKey, true });
        }
        public virtual Result OnCDRAction_CreateProj()
        {
            return OpenApplet("Welririx.CDR.Project.ProjectApplet", new object[] { m_AssetKey, true });
        }
        public virtual Result OnCDRAction_CreateUse()
        {
            return OpenApplet("Welririx.CDR.Use.UseApplet", new object[] { m_AssetKey, true });
        }

        /// <summary>
        /// Method that Opens the create tires applet.
        /// </summary>
        /// <returns></returns>
        public Result OnTiresAdd()
        {
            Result res = Result.Success;

            string mCompName = GetStateValue("InfoViewerComponentName").ToString();
            IComponent comp = CompList.GetByID(mCompName);
            if (comp != null)
            {
                // Direct casts, so the properties must hold a boxed int and a boxed double or an
                // InvalidCastException is thrown. The result of CallChildApplet is not kept, so
                // Success is returned.
                int assetKey = (int)comp.GetProperty(m_COMPKEY);
                double assetTotalUsage = (double)comp.GetProperty("TotalUsage");
                // Two arguments open the tires applet to add a tire. OnTiresLoadGrid is the
                // callback, so the grid reloads when the applet closes.
                CallChildApplet("Welririx.AssetManagement.AssetTiresApplet",
                                new EventDelegate(OnTiresLoadGrid), new object[] { assetKey, assetTotalUsage });
            }

            return res;
        }

        /// <summary>
        /// Method that open the tires update dialog.
        /// </summary>
        /// <param name="TiresKey"></param>
        /// <returns></returns>
        public Result OnTiresUpdate(int TiresKey)
        {
            Result res = Result.Success;

            string mCompName = GetStateValue("InfoViewerComponentName").ToString();
            IComponent comp = CompList.GetByID(mCompName);
            if (comp != null)
            {
                int assetKey = (int)comp.GetProperty(m_COMPKEY);
                double assetTotalUsage = (double)comp.GetProperty("TotalUsage");
                // Three arguments, with TiresKey between the asset key and the usage, distinguish
                // an update from the two-argument add call.
                CallChildApplet("Welririx.AssetManagement.AssetTiresApplet",
                                new EventDelegate(OnTiresLoadGrid), new object[] { assetKey, TiresKey, assetTotalUsage });
            }

            return res;
        }

        /// <summary>
        /// Method that reloads the tires collection in the info viewer.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public Result OnTiresLoadGrid(params object[] val)
        {
            Result res = Result.Success;

            string mCompName = GetStateValue("InfoViewerComponentName").ToString();
            GridState gTIRES = (GridState)GetControlValueContaining("gTires");
            if (gTIRES != null)
            {
                IAsset asset = (IAsset)CompList.GetByID(BO_Asset);
                if (asset != null)
                {
                    // Unlike OnPerfIndsLoadGrid, the load result is kept here, and the refresh
                    // result is added to it.
                    res = asset.AssetTires.Load();
                    res += gTIRES.Refresh(true);
                }
            }
            return res;
        }

        public Result OnManufacturerPopup()
        {
            Result res = Result.Success;

            // The text already in the manufacturer field is passed to the popup as its search
            // keyword.
            string keyword = (string)GetControlValContaining("ebManufacturer");

            res = CallChildApplet("Welririx.Resources.ManufacturerPopupApplet",
                                  new EventDelegate(OnManufacturerPopupClosed), new object[] { keyword });

            return res;
        }

        public Result OnManufacturerPopupClosed(params object[] parameters)
        {
            Result res = Result.Success;

            if (parameters != null && parameters.Length > 0)
            {
                // The first returned value is converted with ToString, and GetDecoratedName
                // resolves the full control ID before the value is set.
                string keyValue = parameters[0].ToString();
                string ebControlName = GetDecoratedName("ebManufacturer");
                res += SetControlValue(ebControlName, keyValue);
            }

            return res;
        }

        public Result OnGridManufacturerPopup()
        {
            Result res = Result.Success;

            // SourceID names the grid control that raised the event. It is saved to state so the
            // closing callback writes the chosen manufacturer back into that same control.
            string sourceID = VContext.SourceID;
            SaveStateValue("SV_SourceId", sourceID);
            string keyword = (string)GetControlValueContaining(sourceID);
            res = CallChildApplet("Welririx.Resources.ManufacturerPopupApplet",
                                  new EventDelegate(OnGridManufacturerPopupClosed), new object[] { keyword });

            return res;
        }

        public Result OnGridManufacturerPopupClosed(params object[] parameters)
        {
            Result res = Result.Success;

            if (parameters != null && parameters.Length > 0)
            {
                string keyValue = parameters[0].ToString();
                object sourceID = GetStateValue("SV_SourceId");
                // The saved control ID is matched by partial name, just as it was when the keyword
                // was read.
                res += SetControlValueContaining((string) sourceID, keyValue);
            }

            return res;
        }


        #region Asset Detail Page measures

        /// <summary>
        /// Determines the detail pages to add to the information viewer page and sets up to retrieve them
        /// </summary>
        /// <returns></returns>
        private Result CheckDetailPages()
        {
            Result res = Result.Success;

            IAssetDetailPageCollection detailPages = (IAssetDetailPageCollection)NewComponent("Welririx.AssetManagement.AssetDetailPageCollection");
            // If the collection component cannot be created, no detail pages are checked and
            // Success is returned.
            if (detailPages != null)
            {
                //first load from AssetDetailPage all records where
                //    AssetType equals the asset type or equals 1
                // Sort DisplayOrder
                res = LoadDetailPageRecords(detailPages);

                // loop the list and check EventHandler where it is not 1.  
                // If EventHandler is > 1 you invoke the it and check the value that is returned.  
                // If the value is true then retrieve the page.
                // if the value is false the remove it from the collection.
                if (res.IsSuccess && detailPages.Count > 0)
                {
                    // further filter the detail pages (include records based on events)
                    // and resolve their applet associations
                    res = FilterAndAddDetailRecords(detailPages);
                }
            }

            return res;
        }

        /// <summary>
        /// Load the page detail information
        /// </summary>
        /// <param name="pages"></param>
        /// <returns></returns>
        private Result LoadDetailPageRecords(IAssetDetailPageCollection pages)
        {
            Result res = Result.Success;

            DBOperativeCollection condNest = new DBOperativeCollection();
            DBOperativeCollection condNest2 = new DBOperativeCollection();

            // The first condition matches detail pages for this asset's own type code.
            condNest.Add(new IDOperativeByCommonID("AssetManagement", "AssetDetailPage.AssetType",
                                                  ComparisonOperator.Equals, m_AssetCode));

            condNest2.Add(new IDOperativeByCommonID("AssetManagement", "AssetDetailPage.AssetType",
                                                   ComparisonOperator.Equals, 1));
            // The second condition is nested with OR, so the load selects pages whose AssetType
            // equals m_AssetCode or equals 1. For example, type code 42 loads the pages for 42
            // together with the generic type 1 pages.
            condNest.Add(new IDOpNestCollection(condNest2, Concatinator.OR, Concatinator.OR));

            DBOperativeCollection orderBy = new DBOperativeCollection();
            // Ascending DisplayOrder fixes the order in which the tabs are later added.
            orderBy.Add(new IDOperativeByCommonID("AssetManagement", "AssetDetailPage.DisplayOrder",
                                                  OrderByDirection.Asc));
			res = pages.Load(null, condNest, orderBy);

            return res;
        }

        /// <summary>
        /// Run event checks against detail pages collection and add extensions to information viewer
        /// </summary>
        /// <param name="pages"></param>
        /// <returns></returns>
        private Result FilterAndAddDetailRecords(IAssetDetailPageCollection pages)
        {
            Result res = Result.Success;

            // LoadAndRunFilters fills this list with the pages that pass; they are resolved to
            // extensions only if filtering succeeded.
            IList<IAssetDetailPage> detailsToAdd = new List<IAssetDetailPage>();

            res = LoadAndRunFilters(pages, detailsToAdd);
            if (res.IsSuccess)
            {
                res = CompareAndResolveDetailPages(detailsToAdd);
            }

            return res;
        }

        /// <summary>
        /// Override the update rule to first trigger any detail page updates configured for the page
        /// </summary>
        /// <returns></returns>
        public override Result DefaultUpdateRule()
        {
            Result res = Result.Success;

            // Page controls must validate, and child applets must validate without Error severity,
            // before any transaction begins.
            if (ValidatePageControls())
            {
                res = ValidateChildApplets();
                if (res.IsSuccess && res.Severity != ResultSeverity.Error)
                {
                    // One CurrentUser transaction covers the asset, the viewer component and every
                    // child applet update, so a failure anywhere rolls all of them back.
                    res = CurrentUser.BeginTransaction();
                    if (res.IsSuccess)
                    {
                        IComponent viewerComp = null;

                        try
                        {
                            // update Asset first
                            IComponent assetComp = CompList.GetByID(BO_Asset);
                            // The asset is saved before the viewer component, so its new
                            // LastModifiedDateTime can be copied below.
                            res += assetComp.Update();
                            if (res.IsSuccess)
                            {
                                string mCompName = (string)GetStateValue("InfoViewerComponentName");
                                viewerComp = CompList.GetByID(mCompName);

                                // check the update of asset and synchronize the update of Asset with viewercomp.Asset
                                if (viewerComp is IBaseAsset && assetComp.LastModifiedDateTime > ((IBaseAsset) viewerComp).Asset.LastModifiedDateTime)
                                {
                                    ((IBaseAsset) viewerComp).Asset.LastModifiedDateTime =
                                        assetComp.LastModifiedDateTime;
                                }

								// A parcel with key 0 is treated as no parcel and cleared before
								// the viewer component is saved.
								if (viewerComp is IBaseAsset && ((IBaseAsset)viewerComp).Asset.Parcel != null && ((IBaseAsset)viewerComp).Asset.Parcel.ParcelKey == 0)
								{
									((IBaseAsset)viewerComp).Asset.Parcel = null;
								}

                                res += viewerComp.Update();
                                if (res.IsSuccess)
                                {

                                    // Each child applet's own DefaultUpdateRule runs in order, and
                                    // the loop stops at the first failure so the rollback below
                                    // covers everything.
                                    foreach (VisualDelegate vd in ChildDelegates)
                                    {
                                        res += CallChildApplet(vd, "DefaultUpdateRule");
                                        if (res.HasFailed)
                                        {
                                            // Applet decided to fail now before whole ADO commit
                                            break;
                                        }

                                    }
                                }

                            }

                            if (res.IsSuccess)
                            {
                                res = CurrentUser.CommitTransaction();
                            }
                            else
                            {
                                res += CurrentUser.RollBackTransaction();
                            }

                            // If all is OK update the field and set the page to read only
                            if (res.IsSuccess)
                            {
                                // On success, the update-success command is queued, edit mode is
                                // turned off and the page state command with true is sent.
                                res += Page.AddCommand(new CmdUpdateRecordSuccess());
                                m_infoviewerEditMode = false;
                                CmdSetPageState setPage = new CmdSetPageState(true);
                                Page.AddCommand(setPage);
                            }
                            else if (res.Code == (int)Component.ComponentCodes.ConcurrencyViolation)
                            {
                                string text = LoadLocalString("AssetInfoviewerApplet_OldAssetRecord", assetComp.GetType());
                                res = OpenMessageBox(text);
						}
                        }
                        catch (Exception ex)
                        {
                            // Any exception rolls back and adds a Critical result naming the
                            // viewer component type, or BO_Asset if the viewer component had not
                            // yet been fetched.
                            res += CurrentUser.RollBackTransaction();
                            res += new Result(this, 30161, ResultSeverity.Critical, string.Format("Exception attempting to update {0}", viewerComp != null ? viewerComp.GetType().FullName : BO_Asset), ex);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// From the resolved detail pages, determine if anything has changed and needs to be added to the control list
        /// </summary>
        /// <param name="detailsToAdd"></param>
        /// <returns></returns>
        private Result CompareAndResolveDetailPages(IList<IAssetDetailPage> detailsToAdd)
        {
            Result res = Result.Success;

            // Remove any previously added tabs
            ClearPreviousAgencyPageExtensionTabs();

            if (detailsToAdd.Count > 0)
            {
                AgencyPageExtensionColl RetrievedPageExtensions = new AgencyPageExtensionColl();
                AgencyPageExtension PageExtension = null;

                // Resolve those pages that are left to their page extensions
                foreach (IAssetDetailPage page in detailsToAdd)
                {
                    // A page whose class name does not resolve to a page extension is skipped.
                    res = ServerApplication.GetPageExtension(page.ClassName, ref PageExtension);
                    if (res.IsSuccess && PageExtension != null)
                    {
                        string title = page.Title;
                        // A non-empty detail page title overrides the extension's own title.
                        if (!string.IsNullOrEmpty(title))
                        {
                            PageExtension.Title = title;
                        }

                        // For an extension not parented to BO_Asset and a non-system asset type,
                        // the parent becomes the default asset of the AgencyDefinedAsset
                        // component.
                        if (PageExtension.ParentCompListID != BO_Asset)
                        {
                            IAssetType assetType = NewComponent<IAssetType>();
                            assetType.AssetType = m_AssetCode;
                            if (!assetType.IsSystemType())
                            {
                                IComponent comp = CompList.GetByID("AgencyDefinedAsset");
                                PageExtension.ParentComponent = ((IAgencyDefinedAsset)comp).GetDefaultAsset();
                                PageExtension.ParentCompListID = "AgencyDefinedAsset";
                            }
                        }

                        RetrievedPageExtensions.Add(PageExtension);

                    }
                }

                // Add the page extensions
                if (RetrievedPageExtensions.List.Count > 0)
                {
                    // Save the extensions to remove from the control list next time the page is checked
                    PreviousAgencyPageExtensions = RetrievedPageExtensions;

                    // In view mode the whole collection is added to the form and every control is
                    // disabled. Otherwise, one tab per extension is added to "TPViewer", using the
                    // applet moniker with dots replaced by underscores as the tab handle.
                    if (InViewPage)
                    {
                        res = ServerControlUtils.AddPageExtensionCollection(RetrievedPageExtensions, m_PAGE_INFOVIEWER, Page.Form);
                        if (res.IsSuccess)
                        {
                            // Ensure all of the controls added to the control list are disabled
                            DisableAllControls(Page.Form);
                        }
                    }
                    else
                    {
                        // Add the tabs
                        foreach (AgencyPageExtension ext in RetrievedPageExtensions)
                        {
                            res = ServerControlUtils.AddPageExtensionTabCommand(ext, VContext, "TPViewer", ext.AppletMoniker.Replace(".", "_"));
                            if (res.HasFailed)
                            {
                                // Stops at the first tab that fails to add, leaving any later
                                // extensions without tabs.
                                break;
                            }
                        }
                    }

                    if (res.IsSuccess)
                    {
                        // run data miners against the detail page tabs
                        string mCompName = GetStateValue("InfoViewerComponentName").ToString();
                        IComponent comp = CompList.GetByID(mCompName);

                        // Data miners run against the viewer component. A failure is shown in an
                        // error box but does not change the returned res.
                        Result dmResult = comp.ProcessesDataMiners("Welririx.AssetManagement.AssetInfoViewerApplet:DetailPage", "GIS");
                        if (!dmResult.IsSuccess)
                        {
                            OpenErrorBox(dmResult);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Remove any previously added detail pages from the information viewer
        /// </summary>
        private void ClearPreviousAgencyPageExtensionTabs()
        {
            Result res = Result.Success;
            if (PreviousAgencyPageExtensions != null && PreviousAgencyPageExtensions.List.Count > 0)
            {
                string infoCompName = GetStateValue("InfoViewerComponentName").ToString();
                // The viewer component is cast to Component for access to its Children collection.
                Component comp = CompList.GetByID(infoCompName) as Component;

                // remove components from control list
                foreach (AgencyPageExtension ext in PreviousAgencyPageExtensions)
                {
                    // The child component and the tab are removed only when removing this
                    // extension's child succeeds; failures accumulate in res.
                    res += RemoveExtensionChild(ext, false);
                    if (res.IsSuccess)
                    {
                        // remove the child component
                        string childKey = ext.ChildMoniker + ":" +
                                          Moniker.GetCompName(ext.ChildMoniker);
                        comp.Children.RemoveByID(childKey);

                        // remove tabs
                        string tabHandle = ext.Title;
                        // The tab handle is the title, or, if the title is empty, the applet
                        // moniker with dots replaced by underscores.
                        if (string.IsNullOrEmpty(tabHandle)) { tabHandle = ext.AppletMoniker; tabHandle = tabHandle.Replace(".", "_"); }
                        res += Page.AddCommand(new CmdRemoveTab("TPViewer", tabHandle));
                    }
                }
            }

            // Any accumulated failure is thrown as a ResultException, so the caller sees an
            // exception rather than a Result.
            if (!res.IsSuccess)
            {
                throw new ResultException(res);
            }

        }

        /// <summary>
        /// Excute the event for the detail page and add the detail to a list if the event evaluates to TRUE
        /// </summary>
        /// <param name="pages">The details from AssetDetailPage table</param>
        /// <param name="detailsToAdd">The detail pages that have been selected to add</param>
        /// <returns></returns>
        private Result LoadAndRunFilters(IAssetDetailPageCollection pages, IList<IAssetDetailPage> detailsToAdd)
        {
            Result res = Result.Success;

            // get the asset component off the page - may be Agency defined
            string mCompName = GetStateValue("InfoViewerComponentName").ToString();
            IComponent viewerComp = CompList.GetByID(mCompName);
            // Without the viewer component, the failure result is returned and no pages are added.
            if (viewerComp == null)
            {
                res = new Result((int)AssetInfoviewerCodes.ComponentIsNull,
                                 ResultSeverity.Failure_Server,
                                 "Unable to find asset component in session list");
            }

            if (res.IsSuccess)
            {
                object mReturnValue = true;

                // loop through the collection
                string page;
                IAsset asset;
                foreach (IAssetDetailPage detailPage in pages)
                {
                    // check effect and expire date (unset dates do not restrict)
                    if ((DateTime.Today >= detailPage.EffectiveDate || detailPage.EffectiveDate == NullDefault.DateTimeDefault) &&
                        (DateTime.Today <= detailPage.ExpireDate || detailPage.ExpireDate == NullDefault.DateTimeDefault))
                    {
                        page = detailPage.ClassName;
                        // A blank class name means there is no page to show, so the record is
                        // skipped.
                        if (page.Trim() != "")
                        {
                            // Reset for each page, so a page whose handler key is 1 or less is
                            // included without running any event.
                            mReturnValue = true;
                            // run the event

                            if (detailPage.EventHandler.HandlerKey > 1)
                            {
								// Generic type 1 pages run their event against the asset under
								// BO_Asset, wrapped in an argument array.
								if (detailPage.AssetType.AssetType == 1)
								{
									asset = (IAsset)CompList.GetByID(BO_Asset);
									res += ServerApplication.InvokeSpecificEvent(detailPage.EventHandler.HandlerKey, CurrentUser, out mReturnValue, new object[] { asset });
                                }
                                // if the user enters the detail page view and the asset is agency defined
                                // we need to truly get the x table record instead of the agency defined shell
                                else if (viewerComp is IAgencyDefinedAsset)
                                {
                                    res += ServerApplication.InvokeSpecificEvent(detailPage.EventHandler.HandlerKey, CurrentUser, out mReturnValue, ((IAgencyDefinedAsset)viewerComp).GetDefaultAsset());
                                }
                                else
								{
									// For other pages the event receives the viewer component
									// itself.
									res += ServerApplication.InvokeSpecificEvent(detailPage.EventHandler.HandlerKey, CurrentUser, out mReturnValue, viewerComp); 
								}
                            }

                            // An event that returns null or true includes the page. A false or any
                            // non-bool value excludes it, and event results still accumulate in
                            // res.
                            if (mReturnValue == null || (mReturnValue is bool && (bool)mReturnValue))
                            {
                                detailsToAdd.Add(detailPage);
                            }
                        }
                    }
                }
            }

            return res;
        }

        #endregion
    }
}
