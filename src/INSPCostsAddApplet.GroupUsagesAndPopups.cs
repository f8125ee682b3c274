namespace Welririx.AssetManagement
{
    using Welririx.Asset;
    using Welririx.Configuration;
    using Welririx.Contract;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.ConfigurationNew.Derived.ResourceUsage;
    using Welririx.Core.Query;
    using Welririx.Core.Search;
    using Welririx.Resources;
    using Welririx.ResourcesManager.Scheduling;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.WorkManagement;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Web;
    using System.Xml;
    using System.Xml.XPath;

    /// <summary>
    /// Provides the logic for the Asset Management - INSP_Costs_Add tabbed applet.
    /// </summary>
    public partial class INSPCostsAddApplet : VisualApplet
    {
        /// <summary>
        /// Executed by girdProfessionalUsage when a row is selected - this rule checks that the contract is a default contract and does not allow it to be edit if so
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result OnSelectUpdateContractor()
        {
            Result returnResult = Result.Success;

            string gridName = GetDecoratedName("gridProfessionalUsage");

            GridState SelectedRow = (GridState)GetControlValueContaining(gridName);

            if (SelectedRow != null)
            {
                IAssetInspectionContractorCost AssetInspectionContractorCost = (IAssetInspectionContractorCost)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCost");
                AssetInspectionContractorCost.CostKey = Converter.CastToInt(SelectedRow.EditorKey);
                returnResult += AssetInspectionContractorCost.LoadByKey();

                // Contract keys above 1 are treated as default contracts, so the cost cannot be
                // edited. AcceptEdits ends the row's edit mode after the message is shown.
                if (AssetInspectionContractorCost.Contract.ContractKey > 1)
                {
                    string errorMessage = this.LoadLocalString("CannotEditContrCost");
                    returnResult += this.OpenMessageBox(errorMessage);
                    returnResult += SelectedRow.AcceptEdits();
                }
            }

            return returnResult;
        }

        /// <summary>
        /// This will add all the usage group entries to the inspection cost.
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result RuleAddAllGroupUsages()
        {
            Result result = Result.Success;

            object obj = GetControlValue(GetDecoratedName("gridUsageGroups"));

            if (obj is GridState)
            {
                GridState grid = (GridState)obj;
                DataView view = grid.Data;

                foreach (DataRow row in view.Table.Rows)
                {
                    // Rows are read from the grid's backing table rather than the view, so every
                    // row is added regardless of the view's filter or sort. The column positions
                    // are looked up by name each time, so a renamed column yields -1 and fails the
                    // read.
                    string ordinal = (string)row.ItemArray.GetValue(view.Table.Columns.IndexOf("gcOrdinal"));
                    string unitType = (string)row.ItemArray.GetValue(view.Table.Columns.IndexOf("gcUnitType"));
                    string id = (string)row.ItemArray.GetValue(view.Table.Columns.IndexOf("gcID"));
                    // The usage amount comes from the single ebUsage box and is applied to every
                    // row; only totalUsage varies per row.
                    double usage = Converter.CastToDouble(this.GetControlValueContaining("ebUsage"));
                    string jobClass = (string)row.ItemArray.GetValue(view.Table.Columns.IndexOf("gcJobClass"));
                    double totalUsage = Converter.CastToDouble(row.ItemArray.GetValue(view.Table.Columns.IndexOf("gcTotalUsage")));

                    // The first character of the ordinal selects the resource kind: E for labour,
                    // V for vehicle, F for fleet equipment and P for plant equipment. Any other
                    // prefix is skipped and leaves the previous result unchanged. An empty ordinal
                    // throws on Substring.
                    switch (ordinal.Substring(0, 1))
                    {
                        case "E":
                            // Each add replaces result instead of accumulating it, so the loop
                            // check below sees only the latest row's outcome.
                            result = AddNewLaborUsage(id, jobClass, usage, string.Empty);
                            break;
                        case "V":
                            result = AddNewVehicleUsage(id, unitType, string.Empty, usage, totalUsage, string.Empty);
                            break;
                        case "F":
                            result = AddNewFleetEquipmentUsage(id, unitType, string.Empty, usage, totalUsage, string.Empty);
                            break;
                        case "P":
                            result = AddNewPlantEquipmentUsage(id, unitType, string.Empty, usage, totalUsage, string.Empty);
                            break;
                    }

                    // The first failing row stops the loop; rows already added stay committed,
                    // because each add runs its own transaction.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                // The current usages grid is reloaded only when every processed row succeeded.
                if (result.IsSuccess)
                {
                    LoadCurrentUsagesGrid();
                }
            }

            return result;
        }

        /// <summary>
        /// This will add all the selected usage group entries to the inspection cost.
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result RuleAddSelectedGroupUsages()
        {
            Result result = Result.Success;

            object obj = GetControlValue(GetDecoratedName("gridUsageGroups"));

            if (obj is GridState)
            {
                GridState grid = (GridState)obj;

                double usage = Converter.CastToDouble(this.GetControlValueContaining("ebUsage"));

                // With nothing selected, a message is shown and nothing is added.
                if (grid.SelectedRows.Count == 0)
                {
                    string errorMessage = this.LoadLocalString("SelectResources");
                    result += this.OpenMessageBox(errorMessage);
                }
                else
                {
                    foreach (GridState.GridRow row in grid.SelectedRows)
                    {
                        // Selected rows are read through named cells, unlike the add-all rule,
                        // which reads the underlying table.
                        string ordinal = (string)row.Cells["gcOrdinal"].Value;
                        string unitType = (string)row.Cells["gcUnitType"].Value;
                        string id = (string)row.Cells["gcID"].Value;
                        string jobClass = (string)row.Cells["gcJobClass"].Value;
                        double totalUsage = Converter.CastToDouble(row.Cells["gcTotalUsage"].Value);

                        // The prefix mapping is the same as in RuleAddAllGroupUsages: E, V, F, P;
                        // other prefixes are ignored.
                        switch (ordinal.Substring(0, 1))
                        {
                            case "E":
                                result = AddNewLaborUsage(id, jobClass, usage, string.Empty);
                                break;
                            case "V":
                                result = AddNewVehicleUsage(id, unitType, string.Empty, usage, totalUsage, string.Empty);
                                break;
                            case "F":
                                result = AddNewFleetEquipmentUsage(id, unitType, string.Empty, usage, totalUsage, string.Empty);
                                break;
                            case "P":
                                result = AddNewPlantEquipmentUsage(id, unitType, string.Empty, usage, totalUsage, string.Empty);
                                break;
                        }

                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }

                    if (result.IsSuccess)
                    {
                        LoadCurrentUsagesGrid();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Executed by the ellipses of the ebLineItem as it initiates a popup of the ServiceContract's ContractServiceLineItems
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result OnPopupLineItem()
        {
            Result result = Result.Success;

            string Contract = "";
            string Contractor = "";
            string Section = "";
            string Subsection = "";
            string Reference = "";

            // Trim never returns null, so these checks always pass; a null control value throws on
            // ToString before the check is reached.
            if (this.GetControlValue(GetDecoratedName("ebContract")).ToString().Trim() != null)
            {
                Contract = this.GetControlValue(GetDecoratedName("ebContract")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebContractor")).ToString().Trim() != null)
            {
                Contractor = this.GetControlValue(GetDecoratedName("ebContractor")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebSection")).ToString().Trim() != null)
            {
                Section = this.GetControlValue(GetDecoratedName("ebSection")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebSubsection")).ToString().Trim() != null)
            {
                Subsection = this.GetControlValue(GetDecoratedName("ebSubsection")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebReference")).ToString().Trim() != null)
            {
                Reference = this.GetControlValue(GetDecoratedName("ebReference")).ToString().Trim();
            }

            // The five values are passed positionally to the popup and must stay in this order:
            // contract, contractor, section, subsection, reference. The popup's result comes back
            // through ReturnFromLineItemPopup.
            result = this.CallChildApplet(
                 "Welririx.Contract.ContractServicesPopupApplet",
                 new EventDelegate(this.ReturnFromLineItemPopup),
                 Contract,
                 Contractor,
                 Section,
                 Subsection,
                 Reference);

            return result;
        }

        /// <summary>
        ///  Will update the surrounding visual components
        /// </summary>
        /// <param name="keys">Returned event delegate parameters</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result ReturnFromLineItemPopup(params object[] keys)
        {
            Result result = Result.Success;

            // The popup returns the contract key, the contractor ID and the line item key at
            // positions 0, 1 and 2. Fewer than three values, as when the popup is cancelled,
            // leaves the cost unchanged.
            if (keys.Length > 2)
            {
                IAssetInspectionContractorCost AssetInspectionContractorCost = (IAssetInspectionContractorCost)this.CompList.GetByID("ContractorInspectionCost");

                // The contract is loaded before the line item. The contractor is only assigned an
                // ID and is not loaded.
                AssetInspectionContractorCost.Contract.ContractKey = Converter.CastToInt(keys[0]);
                AssetInspectionContractorCost.Contract.LoadByKey();

                AssetInspectionContractorCost.ContractorContact.ContractorId = keys[1].ToString();

                AssetInspectionContractorCost.ContractLineItem.ContractLineItemKey = Converter.CastToInt(keys[2]);
                AssetInspectionContractorCost.ContractLineItem.LoadByKey();
            }

            return result;
        }

        /// <summary>
        /// Executed by the OnChange event of Section,Subsection or Reference eb - This will update the ContractCostService
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result OnChangeServiceContractInfo()
        {
            Result result = Result.Success;

            string Contract = "";
            string Section = "";
            string Subsection = "";
            string Reference = "";
            bool foundRecord = false;

            if (this.GetControlValue(GetDecoratedName("ebContract")).ToString().Trim() != null)
            {
                Contract = this.GetControlValue(GetDecoratedName("ebContract")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebContractor")).ToString().Trim() != null)
            {
                // The contractor value is read but not kept; only contract, section, subsection
                // and reference take part in the match.
                this.GetControlValue(GetDecoratedName("ebContractor")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebSection")).ToString().Trim() != null)
            {
                Section = this.GetControlValue(GetDecoratedName("ebSection")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebSubsection")).ToString().Trim() != null)
            {
                Subsection = this.GetControlValue(GetDecoratedName("ebSubsection")).ToString().Trim();
            }

            if (this.GetControlValue(GetDecoratedName("ebReference")).ToString().Trim() != null)
            {
                Reference = this.GetControlValue(GetDecoratedName("ebReference")).ToString().Trim();
            }

            // Every service contract line item is loaded and scanned in memory; the lookup is not
            // filtered on the server.
            IServiceContractLineItemCollection ContractLineItemCollection = ServerApplication.NewComponent("Welririx.Contract.ServiceContractLineItemCollection", this.CurrentUser) as IServiceContractLineItemCollection;
            ContractLineItemCollection.Load();

            IAssetInspectionContractorCost ContractorInspectionCost = (IAssetInspectionContractorCost)this.CompList.GetByID("ContractorInspectionCost");

            foreach (IServiceContractLineItem ContractLineItem in ContractLineItemCollection)
            {
                // All four fields must match after trimming and ignoring case. The stored values
                // are trimmed, but the entered values were already trimmed when read, so both
                // sides compare alike. The first match wins.
                if (ContractLineItem.Contract.ContractID.Trim().ToLower().Equals(Contract.ToLower()) &&
                    ContractLineItem.Section.Trim().ToLower().Equals(Section.ToLower()) &&
                    ContractLineItem.Subsection.Trim().ToLower().Equals(Subsection.ToLower()) &&
                    ContractLineItem.Reference.Trim().ToLower().Equals(Reference.ToLower()))
                {
                    ContractorInspectionCost.ContractLineItem.ContractLineItemKey = ContractLineItem.ContractLineItemKey;
                    ContractorInspectionCost.ContractLineItem.LoadByKey();

                    foundRecord = true;
                    break;
                }
            }

            // With no match, the line item is cleared but keeps the typed section, subsection and
            // reference, so the user's entry is not lost.
            if (!foundRecord)
            {
                ContractorInspectionCost.ContractLineItem.Clear();
                ContractorInspectionCost.ContractLineItem.Section = Section;
                ContractorInspectionCost.ContractLineItem.Subsection = Subsection;
                ContractorInspectionCost.ContractLineItem.Reference = Reference;
            }

            return result;
        }

        /// <summary>
        /// Executed by ebEmployee - This will intercept the search event and pass the JobClass along if valid
        /// </summary>
        /// <param name="info">Returned event delegate parameters</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result RulePopupEmployeeWithJobClass(params object[] info)
        {
            Result result = Result.Success;

            IAssetInspectionLaborCost AssetInspectionLaborCost = (IAssetInspectionLaborCost)this.CompList.GetByID("LaborInspectionCost");

            // A non-empty job class code narrows the employee search to that class; otherwise the
            // generic employee search runs.
            if (AssetInspectionLaborCost.JobClassification.Code.Length > 0)
            {
                result = this.CallChildApplet(
                   "Welririx.Resources.EmployeeByJobClassPopupApplet",
                   new EventDelegate(this.SystemPopupClosed),
                   AssetInspectionLaborCost.JobClassification.Code);
            }
            else
            {
                this.SystemPopupSearch("Welririx.Resources.Employee", "Employee.EmployeeID");
            }

            return result;
        }

        /// <summary>
        /// Changes the standard costs grid
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result RuleSelectUsageGroup()
        {
            Result result = Result.Success;
            DataSet data = null;

            int key = Converter.CastToInt(this.GetControlValueContaining("ddbUsageGroup"));

            // When the state value gives no key, the dropdown's selected value is used instead.
            if (key < 1)
            {
                DropDownBox ddb = (DropDownBox)this.FindControl("ddbUsageGroup");

                if (ddb != null)
                {
                    key = Converter.CastToInt(ddb.SelectedValue);
                }
            }

            // The key must be greater than 1; a key of 1 or less leaves the grid unchanged.
            if (key > 1)
            {
                IUsageGroupType group = (IUsageGroupType)this.NewComponent("Welririx.ResourcesManager.Scheduling.UsageGroupType");

                if (group != null)
                {
                    group.UsageGroupKey = key;
                    result = group.LoadByKey();

                    // The grid is filled only when the group loaded and actually returned a
                    // record.
                    if (result.IsSuccess && !result.IsNoDataFound)
                    {
                        result = group.GetCostingData(ref data);

                        GridState grid = (GridState)this.GetControlValue(GetDecoratedName("gridUsageGroups"));

                        if (grid != null)
                        {
                            // An empty or missing costing data set clears the grid, so rows from a
                            // previously selected group do not remain.
                            if (data != null && data.Tables.Count > 0)
                            {
                                grid.AddData(data.Tables[0], false);
                            }
                            else
                            {
                                grid.ClearData();
                            }

                            // Selections are cleared because row indexes from the old data no
                            // longer point to the same rows.
                            result += grid.ClearSelections();
                        }
                        else
                        {
                            // The plain Grid path is used when no GridState is returned for the
                            // name; selections are not cleared on this path.
                            Grid deprecatedGrid = (Grid)this.FindControl("gridUsageGroups");

                            if (deprecatedGrid != null)
                            {
                                // This occurs when the data is grouped together, which not we don't have an easy way to find the grid state to pull that data from.                        
                                if (data != null && data.Tables.Count > 0)
                                {
                                    deprecatedGrid.AddData(data.Tables[0], false);
                                }
                                else
                                {
                                    deprecatedGrid.ClearData();
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rule triggered when changing the value of a grid row (basically as soon as the user switches row)
        /// </summary>
        /// <param name="info">Returned event delegate parameters</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result RuleChangeUsage(params object[] info)
        {
            Result result = Result.Success;

            object obj = GetControlValue(GetDecoratedName("gridUsageGroups"));

            if (obj is GridState)
            {
                GridState grid = (GridState)obj;
                // The edited cell values are pushed into the data view, so a later add reads what
                // the user typed.
                result = grid.SynchronizeDataView(string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Pupls up the corresponding JobClass Applet for the specified employee type.
        /// </summary>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result PopupJobClassFromUsg()
        {
            Result result = Result.Success;

            object obj = GetControlValue(GetDecoratedName("gridUsageGroups"));

            if (obj is GridState)
            {
                GridState grid = (GridState)obj;
                string employeeId = (string)grid.EditorKey;
                // The editor key starts with a type letter followed by the employee ID. Only E
                // keys open the job class popup, and only with the rest of the key; an empty key
                // throws.
                string type = employeeId.Substring(0, 1);

                if (type == "E")
                {
                    // The source control is stored in session so that ReturnFromJobClass knows
                    // where to write the chosen job class.
                    VContext.Session[this.SessionPopupSource] = this.VContext.SourceID;
                    string nextId = employeeId.Substring(1);

                    this.CallChildApplet(
                            "Welririx.Resources.JobClassForEmployeePopupApplet",
                            new EventDelegate(this.ReturnFromJobClass),
                            nextId);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns to this screen from the JobClass Applet Popup. Also takes the selected key,
        /// which is the job class ID and sets it into the correct control.
        /// </summary>
        /// <param name="obj">Array of objects that the popped up applet returned.</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        public Result ReturnFromJobClass(params object[] obj)
        {
            Result result = Result.Success;

            if (this.VContext.Session[this.SessionPopupSource] != null)
            {
                string destinationControl = (string)this.VContext.Session[this.SessionPopupSource];

                // The session entry is removed before use, so a repeated return cannot write into
                // the control twice.
                this.VContext.Session.Remove(this.SessionPopupSource);

                if (obj != null &&
                    obj.Length > 0 &&
                    obj[0] is GridState)
                {
                    GridState grid = obj[0] as GridState;
                    string key = grid.SelectedKey.ToString();

                    this.SetControlValue(destinationControl, key);
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves the dropdown item information from the configuration file and sets the eb control from it.
        /// </summary>
        /// <param name="ddb">A dropdown control.</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        private Result AddDropdownItems(DropDownBox ddb)
        {
            Result result = Result.Success;
            Welririx.Core.ConfigurationNew.Derived.ResourceUsage.ResourceUsageConfig resourceUsageConfig = (ResourceUsageConfig)Welririx.Core.ServerApplication.ConfigContext.GetConfig("ResourceUsage");
            if (resourceUsageConfig != null)
            {
                Welririx.Core.ConfigurationNew.Derived.ResourceUsage.SectionConfigElement sectionConfig = resourceUsageConfig.Config.GetSectionAssetInspection();

                if (sectionConfig != null)
                {
                    // Only menu items the current user has access to are added.
                    foreach (Welririx.Core.ConfigurationNew.Derived.ResourceUsage.ItemConfigElement item in sectionConfig.Menu.Items)
                    {
                        string name = item.Name;
                        string value = item.Id;
                        int accessId = item.AccessId;

                        DropDownItem attachmentmethods = new DropDownItem(name, value, null);

                        if (this.CurrentUser.HasAccess(accessId))
                        {
                            ddb.AddItem(attachmentmethods);
                        }
                    }
                }
            }

            if (result.IsSuccess && ddb.Items.Count > 0)
            {
                // The first item's page is shown. If the config is missing or grants no items,
                // no page is shown.
                result = this.SwapDetailsPage(ddb.Items[0].Value);
            }

            return result;
        }

        /// <summary>
        /// Loads an XML file from the specified filepath
        /// </summary>
        /// <param name="fileName">The directory including filename as a string.</param>
        /// <param name="outDoc">The XMLDocument variable to use this on. This is an output parameter.</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        private Result LoadXMLDomFromFile(string fileName, ref XmlDocument outDoc)
        {
            Result result = Result.Success;

            outDoc = null;

            string filepath = this.Page.Server.MapPath(fileName);

            if (File.Exists(filepath))
            {
                try
                {
                    FileStream ioFile = null;

                    // FileShare.ReadWrite lets the file be read while another process has it open
                    // for writing.
                    ioFile = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    try
                    {
                        outDoc = new XmlDocument();
                        // Setting XmlResolver to null stops the document from resolving external
                        // entities or DTDs during Load.
                        outDoc.XmlResolver = null;
                        outDoc.Load(ioFile);
                    }
                    catch (XmlException ex)
                    {
                        result = new Result(
                            46000L,
                            ResultSeverity.Error,
                            string.Concat("Menu configuration error: Failed to parse xml from ", filepath, " .", ex.Message),
                            ex);
                    }

                    // The stream is closed only when no non-XML exception escapes the load.
                    ioFile.Close();
                }
                catch (Exception ex)
                {
                    result = new Result(
                        46001L,
                        ResultSeverity.Error,
                        string.Concat("Menu configuration error: Failed to open ", filepath, " .", ex.Message),
                        ex);
                }
            }
            else
            {
                result = new Result(
                    46002L,
                    ResultSeverity.Error,
                    string.Concat("Menu configuration error: File ", filepath, " not found."));
            }

            return result;
        }

        /// <summary>
        /// Refreshes the specified costs grid.
        /// </summary>
        /// <param name="stringCostGridName">The name of the costs grid.</param>
        private void UpdateCostsGrid(string stringCostGridName)
        {
            GridState grid = (GridState)this.GetControlValue(GetDecoratedName(stringCostGridName));

            if (grid != null)
            {
                grid.Refresh(true);
            }
        }

        /// <summary>
        /// Extra Item is being used instead of vec eq plant eq
        /// </summary>
        /// <param name="extraItem">A string representing the extra item.</param>
        /// <param name="quantity">Quantity of extra item used.</param>
        /// <param name="comments">A comments string.</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        private Result AddNewExtraItemUsage(string extraItem, double quantity, string comments)
        {
            Result result = Result.Success;

            IAssetInspectionExtraItemCostCollection collection = (IAssetInspectionExtraItemCostCollection)this.CompList.GetByID("ExtraItemInspectionCostCollection");
            IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist");
            IAssetInspectionLaborCost equipmentCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist2");

            // Charge fields are checked with false here, unlike the equipment paths, which pass
            // true.
            result = this.CheckChargeFields(false);

            if (result.IsSuccess)
            {
                ResourceUsageParams usageParams = new ResourceUsageParams();
                usageParams.ExtraItemCode = extraItem;
                usageParams.Usage = quantity;
                usageParams.Comments = comments;

                // The collection's transaction covers every per-period record that the costing
                // utility writes. A failed record rolls back the whole spread.
                result += collection.BeginTransaction(CostTransactionName);

                if (result.IsSuccess)
                {
                    // The labour component supplies the charge dates and the equipment component
                    // supplies the times. The utility calls AddExtraItemUsageRecord once for each
                    // period it produces.
                    result += Welririx.WorkManagement.ResourceUsageUtils.ResourceUsageDateAndTimeCosting(
                            laborCost.ChargeDateTime,
                            laborCost.ChargeDateTimeEnd,
                            equipmentCost.ChargeDateTime,
                            equipmentCost.ChargeDateTimeEnd,
                            usageParams,
                            this.AddExtraItemUsageRecord,
                            this.CurrentUser);
                }

                if (result.IsSuccess)
                {
                    result += collection.CommitTransaction(CostTransactionName);
                    result += this.ReloadCostCollection(collection);
                }
                else
                {
                    result += collection.RollBackTransaction(CostTransactionName);
                }
            }

            // The end date is reset when "charge to" dates are off and the times are reset when
            // time charging is off, whatever the outcome, so placeholder values do not carry over
            // to the next add.
            if ((string)this.GetStateValue("DateChargeTo") == "No")
            {
                laborCost.ChargeDateTimeEnd = DateTime.MinValue;
            }

            if ((string)this.GetStateValue("TimeCharge") == "No")
            {
                equipmentCost.ChargeDateTime = DateTime.MinValue;
                equipmentCost.ChargeDateTimeEnd = DateTime.MinValue;
            }

            return result;
        }

        /// <summary>
        /// This is the method which actually writes an Extra Item Usage to the CIS database.
        /// </summary>
        /// <param name="chargeStart">DTS - Charge start.</param>
        /// <param name="chargeEnd">DTS - Charge end.</param>
        /// <param name="days">Number of days.</param>
        /// <param name="percentageHours">Percentage of hours.</param>
        /// <param name="extraParams">Extra Item Usage parameters.</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        private Result AddExtraItemUsageRecord(DateTime chargeStart, DateTime chargeEnd, double days, double percentageHours, ResourceUsageParams extraParams)
        {
            Result result = Result.Success;

            IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist");
            IAssetInspectionExtraItemCost popup = (IAssetInspectionExtraItemCost)this.CompList.GetByID("ExtraItemInspectionCost");
            // popup and processorCost are the same component, so the CopyFrom call copies the
            // object onto itself.
            IAssetInspectionExtraItemCost processorCost = (IAssetInspectionExtraItemCost)this.CompList.GetByID("ExtraItemInspectionCost");

            processorCost.CopyFrom(popup);

            double usage = extraParams.Usage;

            // When a period covers days, the usage is scaled to that period's share. For example,
            // 10 units spread over 2 days at 50% would give 5 per period, subject to the utility's
            // rule. A days value of 0 keeps the full amount.
            if (days > 0)
            {
                result += Welririx.WorkManagement.ResourceUsageUtils.CalculateUsagePercentage(extraParams.Usage, days, percentageHours, ref usage);
            }

            processorCost.ExtraItem.Code = extraParams.ExtraItemCode;
            processorCost.QuantityUsed = usage;
            processorCost.Comments = extraParams.Comments;

            processorCost.ChargeDateTime = chargeStart;
            processorCost.ChargeDateTimeEnd = chargeEnd;

            processorCost.InspectionKey = Converter.CastToInt(this.GetStateValue(SV_INSPKEY));
            processorCost.AssetType.AssetType = Converter.CastToInt(this.GetStateValue(SV_COMPTYPE));
            processorCost.InspectionType = Converter.CastToInt(this.GetStateValue(SV_INSPTYPEKEY));

            char[] sourceState = this.GetStateValue(SV_SOURCE).ToString().Trim().ToCharArray();

            // The first character of the trimmed source state is cast to the enum. An empty source
            // throws.
            processorCost.Source = (AssetInspectionSource)sourceState[0];

            // A non-zero labour rate overrides the extra item's own rate. Cost = rate * quantity,
            // so a rate of 12.5 and a quantity of 4 gives 50.
            if (laborCost.Rate != 0)
            {
                processorCost.Rate = laborCost.Rate;
            }
            else
            {
                processorCost.Rate = processorCost.ExtraItem.Rate;
            }

            processorCost.TotalCost = (decimal)((double)processorCost.Rate * processorCost.QuantityUsed);

            // Budget keys of 1 or less are treated as unset and stored as null.
            processorCost.DestinationBudgetKey = laborCost.DestinationBudgetKey.BudgetNumberKey > 1 ? laborCost.DestinationBudgetKey : null;
            processorCost.SourceBudgetKey = laborCost.SourceBudgetKey.BudgetNumberKey > 1 ? laborCost.SourceBudgetKey : null;

            // This nested named transaction wraps a single Add within the collection's outer
            // transaction. Failures in the commit or rollback here are not added to the result.
            result = processorCost.BeginTransaction("AddExtraCosts");

            if (result.IsSuccess)
            {
                result = processorCost.Add();
            }

            if (result.IsSuccess)
            {
                processorCost.CommitTransaction("AddExtraCosts");
            }
            else
            {
                processorCost.RollBackTransaction("AddExtraCosts");
            }

            return result;
        }

        /// <summary>
        /// Adds the fleet equipment usage using labor dates and fleet equipment dates
        /// </summary>
        /// <param name="fleetUnitID">Fleet unit ID</param>
        /// <param name="equipmentType">Equipment type</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="usage">Usage value</param>
        /// <param name="totalUsage">Total Usage value</param>
        /// <param name="comments">Comments</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        private Result AddNewFleetEquipmentUsage(string fleetUnitID, string equipmentType, string operatorID, double usage, double totalUsage, string comments)
        {
            Result result = Result.Success;
            IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist");
            IAssetInspectionLaborCost equipmentCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist2");

            // The fields are checked here and again in the overload; both checks must pass.
            result = this.CheckChargeFields(true);
            // The overload's second check sees the end filled in and keeps DateChargeTo at "Yes".
            string dateChargeTo = (string)this.GetStateValue("DateChargeTo");

            if (result.IsSuccess)
            {
                // The labour record's dates and the equipment record's times are passed on;
                // callers that already have their own dates call the overload directly.
                result = this.AddNewFleetEquipmentUsage(
                   fleetUnitID,
                   equipmentType,
                   operatorID,
                   usage,
                   totalUsage,
                   comments,
                   laborCost.ChargeDateTime,
                   laborCost.ChargeDateTimeEnd,
                   equipmentCost.ChargeDateTime,
                   equipmentCost.ChargeDateTimeEnd);
            }

            if (dateChargeTo == "No")
            {
                laborCost.ChargeDateTimeEnd = DateTime.MinValue;
            }

            return result;
        }

        /// <summary>
        /// Adds the fleet equipment usage. This usually comes to this method as a parameter of the labor dates and equipment usage.
        /// </summary>
        /// <param name="fleetUnitID">Fleet unit ID</param>
        /// <param name="equipmentType">Equipment type</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="usage">Usage value</param>
        /// <param name="totalUsage">Total Usage value</param>
        /// <param name="comments">Comments</param>
        /// <param name="ChargeDate">DTS - Charge date</param>
        /// <param name="ChargeDateEnd">DTS - Charge End date</param>
        /// <param name="ChargeTime">DTS - Charge time</param>
        /// <param name="ChargeTimeEnd">DTS - Charge End time</param>
        /// <returns>A Result object containing the success or failure information.</returns>
        private Result AddNewFleetEquipmentUsage(string fleetUnitID, string equipmentType, string operatorID, double usage, double totalUsage, string comments, System.DateTime ChargeDate, System.DateTime ChargeDateEnd, System.DateTime ChargeTime, System.DateTime ChargeTimeEnd)
        {
            Result result = Result.Success;

            IAssetInspectionFleetEquipmentCostCollection fleetEquipmentInspectionCostCollection = (IAssetInspectionFleetEquipmentCostCollection)this.CompList.GetByID("FleetEquipmentInspectionCostCollection");
            IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist");
            IAssetInspectionLaborCost equipmentCost = (IAssetInspectionLaborCost)this.CompList.GetByID("persist2");

            ResourceUsageParams usageParams = new ResourceUsageParams();
            usageParams.EquipmentAssetID = fleetUnitID;
            usageParams.EquipmentType = equipmentType;
            usageParams.OperatorID = operatorID;
            usageParams.Usage = usage;
            usageParams.TotalUsage = totalUsage;
            usageParams.Comments = comments;

            result += this.CheckChargeFields(true);

            if (result.IsSuccess)
            {
                result += fleetEquipmentInspectionCostCollection.BeginTransaction(CostTransactionName);

                if (result.IsSuccess)
                {
                    result += Welririx.WorkManagement.ResourceUsageUtils.ResourceUsageDateAndTimeCosting(
                            ChargeDate,
                            ChargeDateEnd,
                            ChargeTime,
                            ChargeTimeEnd,
                            usageParams,
                            this.AddFEQUsageRecord,
                            this.CurrentUser);
                }

                if (result.IsSuccess)
                {
                    result += fleetEquipmentInspectionCostCollection.CommitTransaction(CostTransactionName);
                    result += this.ReloadCostCollection(fleetEquipmentInspectionCostCollection);

                    // The fleet equipment details are refreshed only when a unit ID was given and
                    // the add succeeded.
                    if (fleetUnitID.Length > 0)
                    {
                        result += this.OnFEQChange();
                    }
                }
                else
                {
                    result += fleetEquipmentInspectionCostCollection.RollBackTransaction(CostTransactionName);
                }
            }

            // As with extra items, the charge dates and times are reset whatever the outcome when
            // their options are off.
            if ((string)this.GetStateValue("DateChargeTo") == "No")
            {
                laborCost.ChargeDateTimeEnd = DateTime.MinValue;
            }

            if ((string)this.GetStateValue("TimeCharge") == "No")
            {
                equipmentCost.ChargeDateTime = DateTime.MinValue;
                equipmentCost.ChargeDateTimeEnd = DateTime.MinValue;
            }

            return result;
        }
    }
}
