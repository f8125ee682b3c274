/*
 * Runs the modal dialog that adds or updates one inspection observation, the component held in the
 * component list under "ServiceInspObservation". InitView chooses one of three pages from the
 * roadway flag in applet state and the asset type of the inspection, then opens it in a modal
 * window. InitialLoad then runs the Add or Update setup, removes page controls to suit the
 * inspection's observation setting, and attaches any custom detail page. Search buttons open child
 * applets, and each BackFrom* callback loads the chosen record and writes it into the observation
 * and its edit box. The save methods check the from/to distances, run page validation, and then
 * call Add or Update according to the stored method.
 */
namespace Welririx.AssetManagement
{
    #region using directives

    using System;
    using System.Xml;
    using System.Reflection;

    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Events;
    using Welririx.UI.Web.Controls;

    using Welririx.AssetManagement.Roadway;

    #endregion

    /// <summary>
    /// Every method works on the same in-memory observation fetched with
    /// CompList.GetByID(m_CL_SERVINSPOBS), so a value set by one callback is what the later save
    /// sends.
    /// </summary>
    public class AssetCreateServiceInspObsApplet : ChildVisualApplet
	{
        /// <summary>
        /// Appended to ServerApplication.Path in SetupObservationPage, which reads the length units
        /// of measure from this file's //LENGTH/UNITSOFMEASURE/UOM nodes.
        /// </summary>
        protected const string CONFIGFILENAME = "/AssetManagement.config";

        /// <summary>
        /// Component-list ID of the observation being edited; almost every method looks the
        /// observation up by this ID rather than keeping a reference to it.
        /// </summary>
        protected const string m_CL_SERVINSPOBS = "ServiceInspObservation";
        /// <summary>
        /// Its meaning depends on the path taken: InitView(int) and SetupAddObservation treat it as
        /// an inspection number, while InitView(int, string) and SetupUpdateObservation treat it as
        /// an observation key. It is kept in state as "PARENT_KEY".
        /// </summary>
        public int m_inspKey;
        /// <summary>
        /// lastMeasure1 and lastMeasure2 start at 1 and are only saved to and restored from state;
        /// RetrieveStateSettings casts them back to double, so the stored values must stay doubles.
        /// </summary>
        double    lastMeasure1 = 1;
        double    lastMeasure2 = 1;
        /// <summary>
        /// Holds "Add" or "Update". InitialLoad and SaveServiceInspObs compare it case-sensitively
        /// with "Update", so any other value, including "update", follows the Add path.
        /// </summary>
        public string method="Add";
        /// <summary>
        /// This string is the state key of the roadway-inspection flag, not the flag itself.
        /// SetDefaultValues stores false under it, and the code reads it back with a (bool) cast
        /// wherever it is needed.
        /// </summary>
        private string isRoadwayInsp = "isRoadwayInsp";

        /// <summary>
        /// Set by SetupDetailPage when a page extension is attached. SwapObsDetailPage uses it to
        /// reload the view when the user moves away from a definition that had a detail page.
        /// </summary>
        bool      m_HasDetailPage = false;

        // GUESSTS - Do not remove, the path is needed to pass to the relative search applets
        protected virtual string m_APPLETPATH
        {
            // Inserted between PagePath and "Inspections/..." page names. With PagePath "P" the
            // plain page becomes
            // "P/../AssetManagementApplet/Inspections/AssetServiceInspObsInfo.aspx".
            get { return "/../AssetManagementApplet/"; }
        }
        /// <summary>
        /// This name and the virtual names after it return empty strings in this class. The
        /// searches and NewComponent calls that use them receive whatever an override returns.
        /// </summary>
        protected virtual string m_APP_SEVERSEARCH
        {
            get { return ""; }
        }
        protected virtual string m_APP_OBSSEARCH
        {
            get { return ""; }
        }
        protected virtual string m_APP_COMPTYPESEARCH
        {
            get { return ""; }
        }
        protected virtual string m_APP_INSPOBSPOSSEARCH
        {
            get { return ""; }
        }
        /// <summary>
        /// Creates the observation definition loaded in BackFromObsSearch.
        /// </summary>
        protected virtual string m_MON_SERVINSPTYPEOBS
        {
            get { return ""; }
        }
        /// <summary>
        /// Creates the severity loaded in BackFromObsSeveritySearch.
        /// </summary>
        protected virtual string m_MON_SERVINSPTYPESEV
        {
            get { return ""; }
        }
        /// <summary>
        /// Creates the inspection that InitView, SetupAddObservation and SwapObsDetailPage load by
        /// InspectionNumber to find the asset type.
        /// </summary>
        protected virtual string m_MON_SERVINSP
        {
            get { return ""; }
        }
        /// <summary>
        /// Creates the sample unit loaded in BackFromSample.
        /// </summary>
        protected virtual string m_MON_SAMPLEUNIT
        {
            get { return ""; }
        }
        /// <summary>
        /// Creates the position record loaded by Code in both position callbacks.
        /// </summary>
        protected virtual string m_MON_SERVINSPOBSPOS
        {
            get { return ""; }
        }

        // end GUESSTS


        public virtual Result InitView( int inspKey )
        {
            Result result = Result.Success;

            // Here the key is an inspection number. It is loaded only to read the asset type,
            // which decides between the page with positions and the page without.
            m_inspKey = inspKey;

            string pagePath = "";
            int assetType = 0;
            IComponent comp = NewComponent(m_MON_SERVINSP, CurrentUser);
            comp.SetProperty("InspectionNumber", m_inspKey);
            result = comp.LoadByKey();
            // If the load fails, assetType stays 0, which IsPositionType rejects, so the page
            // without positions is used.
            if (result.IsSuccess)
            {
                assetType = (int)comp.GetProperty("Asset.AssetType.AssetType");
            }
            // The roadway flag takes precedence over the asset type. Its page path is built from
            // PagePath alone, without m_APPLETPATH.
            if ((bool)GetStateValue(isRoadwayInsp))
            {
                pagePath = PagePath + "/Inspections/AssetFeatureInspObsInfo.aspx";
            }
            else if (IsPositionType(assetType))
            {
                pagePath = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfoWithPos.aspx";
            }
            else
            {
                pagePath = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfo.aspx";
            }
            // Open the Modal Dialog Window
            OpenModalWindow(pagePath, 600, 586, "Inspection Observation Information");

            // The modal window opens whatever the load returned; the caller gets the load result.
            return result;
        }

        /// <summary>
        /// This overload takes an observation key instead of an inspection number. It loads the
        /// observation from the component list, follows its InspectionKey to the inspection number,
        /// loads that inspection for the asset type, and then picks the page the same way as the
        /// other overload. The second argument is stored in method for InitialLoad and the save.
        /// </summary>
        public virtual Result InitView(int inspKey, string method1)
        {
            Result result = Result.Success;

            m_inspKey = inspKey;
            method = method1;

            string pagePath = "";
            int assetType = 0;
            int inspNumber = 1;
            IComponent inspObs = CompList.GetByID(m_CL_SERVINSPOBS);

            inspObs.SetProperty("ObservationKey", m_inspKey);

            result = inspObs.LoadByKey();
            // Both tests are needed because a NoDataFound result can still report success. Without
            // a loaded observation the asset type stays 0.
            if ((result.IsSuccess)&& (!result.IsNoDataFound))
            {
                inspNumber = Converter.CastToInt(inspObs.GetProperty("InspectionKey.InspectionNumber"));
                IComponent comp = NewComponent(m_MON_SERVINSP, CurrentUser);
                if (comp != null)
                {
                    comp.SetProperty("InspectionNumber", inspNumber);
                    // The += merges the inspection load result into the observation load result,
                    // so either failure is returned.
                    result += comp.LoadByKey();
                    if ((result.IsSuccess) && (!result.IsNoDataFound))
                    {
                        assetType = (int)comp.GetProperty("Asset.AssetType.AssetType");
                    }
                }
            }
            if ((bool)GetStateValue(isRoadwayInsp))
            {
                pagePath = PagePath + "/Inspections/AssetFeatureInspObsInfo.aspx";
            }
            else if (IsPositionType(assetType))
            {
                pagePath = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfoWithPos.aspx";
            }
            else
            {
                pagePath = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfo.aspx";
            }
            // Open the Modal Dialog Window
            OpenModalWindow(pagePath, 600, 586, "Inspection Observation Information");

            return result;
        }

        // overrides this class's initial set-up behavior.  For some reason,
        // 'SetUpVisibilityContext' (which is an OVERRIDE method in the superclass,
        // as in Welririx.UI.Web.Applet.cs) has no impact.
		override protected Result InitialLoad()
		{
			Result result = Result.Success;

            IComponent inspObs = CompList.GetByID( m_CL_SERVINSPOBS );

            if (result.IsSuccess)
            {
                // The Add or Update setup must run first, because SetupObservationPage reads the
                // observation's InspectionKey. The Add setup attaches that inspection, and the
                // Update setup loads it with the observation.
                if (method.Equals("Update"))
                {
                    result = SetupUpdateObservation(inspObs);
                }
                else
                {
                    result = SetupAddObservation(inspObs);
                }
                if (result.IsSuccess)
                    result += SetupObservationPage();
                // The detail page is looked up from ObservationDefinition, so it also depends on
                // the setup step above having loaded or attached the observation.
                if (result.IsSuccess)
                    result += SetupDetailPage(inspObs);
            }

            
            GetDecoratedName("chkGrouted");
            // The grouted checkbox is ticked only when the observation's runtime type declares a
            // CLR property named IsGrouted. That reflection check guards the (bool) cast of
            // GetProperty("IsGrouted"). The checkbox is never cleared here, and this step runs
            // whatever the earlier steps returned.
            CheckBox isGroutedCheckBox = (CheckBox)FindControl(GetDecoratedName("chkGrouted"));
            if (isGroutedCheckBox != null)
            {
                Type type = inspObs.GetType();
                PropertyInfo isGroutedInfo = type.GetProperty("IsGrouted");

                if (isGroutedInfo != null)
                {
                    if ((bool)inspObs.GetProperty("IsGrouted"))
                    {
                        isGroutedCheckBox.Checked = true;
                    }
                }
            }

			return result;
		}

        /// <summary>
        /// Trims the page to the inspection's ObservationSetting. GeneralTreeObservations drops the
        /// sample unit group and fills the unit dropdowns, ObservationsPosition drops the sample
        /// unit and measured groups, and SampleUnitPosition drops the measured group. For roadway
        /// inspections that use components, it then fills the feature fields from the observation.
        /// </summary>
        private Result SetupObservationPage()
        {
            Result result = Result.Success;

            IComponent inspObs = CompList.GetByID(m_CL_SERVINSPOBS);
            if (inspObs != null)
            {
                // InspectionKey holds the inspection component itself. When it is null, no control
                // is removed and Success is returned.
                IComponent inspProp = (IComponent)inspObs.GetProperty("InspectionKey");
                
                if (inspProp != null)
                {
                    // When the inspection does not use components, each branch removes the
                    // component type box. For roadway inspections it also removes the three
                    // feature controls, because they describe roadway features.
                    bool usesComponents = (bool)inspProp.GetProperty("UsesComponents");

                    InspectionObservation obsSetting = (InspectionObservation)inspProp.GetProperty("ObservationSetting");
                    // General tree observations measure lengths, so the sample unit group goes and
                    // the four unit-of-measure dropdowns are filled from the config file.
                    if ((obsSetting == InspectionObservation.GeneralTreeObservations))
                    {
                        GroupBox sampleUnitGroupBox = (GroupBox)FindControl("gbSampleUnit");
                        if (sampleUnitGroupBox != null)
                        {
                            sampleUnitGroupBox.Parent.Controls.Remove(sampleUnitGroupBox);
                        }

                        if (!usesComponents)
                        {
                            EditBox tCompTypeEB = (EditBox)FindControl("EbComponentType");
                            if (tCompTypeEB != null)
                            {
                                tCompTypeEB.Parent.Controls.Remove(tCompTypeEB);
                            }
                            if ((bool)GetStateValue(isRoadwayInsp))
                            {
                                DropDownBox ddFeature = (DropDownBox)FindControl("ddbFeature");
                                if (ddFeature != null)
                                {
                                    ddFeature.Parent.Controls.Remove(ddFeature);
                                }
                                EditBox ebFeatureType = (EditBox)FindControl("ebFeatureType");
                                if (ebFeatureType != null)
                                {
                                    ebFeatureType.Parent.Controls.Remove(ebFeatureType);
                                }
                                EditBox ebFeatureValue = (EditBox)FindControl("ebFeatureValue");
                                if (ebFeatureValue != null)
                                {
                                    ebFeatureValue.Parent.Controls.Remove(ebFeatureValue);
                                }
                            }
                        }
                        XmlDocument configDom = null;

                        // The result of loading the config file becomes this method's result,
                        // overwriting Success.
                        result = XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref configDom);

                        DropDownBox ddFromUOM = FindControl("ddbFromUOM") as DropDownBox;
                        DropDownBox ddToUOM = FindControl("ddbToUOM") as DropDownBox;
                        DropDownBox ddWidthUOM = FindControl("ddbWidthUOM") as DropDownBox;
                        DropDownBox ddOffsetUOM = FindControl("ddbOffsetUOM") as DropDownBox;

                        // Each UOM node supplies its "value" attribute as the item value and its
                        // "name" attribute, localized, as the text. A node whose localized name
                        // comes back empty is skipped. All four dropdowns get the same items in
                        // file order; for example, a node with name "Feet" gives one item showing
                        // the localized text with value equal to that node's value.
                        XmlNodeList uomList = configDom.SelectNodes("//LENGTH/UNITSOFMEASURE/UOM");
                        foreach (XmlNode uomNode in uomList)
                        {
                            string uomCode = uomNode.Attributes["value"].Value;
                            string uomName = AssetUnitsOfMeasure.GetLocalizedUOMName("LENGTH", (uomNode.Attributes["name"].Value));

                            if (uomName != "")
                            {
                                ddFromUOM.Items.Add(new DropDownItem(uomName, uomCode, ""));
                                ddToUOM.Items.Add(new DropDownItem(uomName, uomCode, ""));
                                ddWidthUOM.Items.Add(new DropDownItem(uomName, uomCode, ""));
                                ddOffsetUOM.Items.Add(new DropDownItem(uomName, uomCode, ""));
                            }

                        }
                        // After the file entries, each list gets a blank item valued "None" and
                        // uses it as the default, so no unit is selected until the user picks one.
                        ddFromUOM.Items.Add(new DropDownItem("", "None", ""));
                        ddFromUOM.DefaultValue = "None";

                        ddToUOM.Items.Add(new DropDownItem("", "None", ""));
                        ddToUOM.DefaultValue = "None";

                        ddWidthUOM.Items.Add(new DropDownItem("", "None", ""));
                        ddWidthUOM.DefaultValue = "None";

                        ddOffsetUOM.Items.Add(new DropDownItem("", "None", ""));
                        ddOffsetUOM.DefaultValue = "None";

                    }
                    else if ((obsSetting == InspectionObservation.ObservationsPosition))
                    {
                        GroupBox sampleUnitGroupBox = (GroupBox)FindControl("gbSampleUnit");
                        if (sampleUnitGroupBox != null)
                        {
                            sampleUnitGroupBox.Parent.Controls.Remove(sampleUnitGroupBox);
                        }
                        GroupBox measuredGroupBox = (GroupBox)FindControl("gbMeasured");
                        if (measuredGroupBox != null)
                        {
                            measuredGroupBox.Parent.Controls.Remove(measuredGroupBox);
                        } 
                        AttachmentsCtl attachment = (AttachmentsCtl)FindControl("AttachmentsCtl1");
                        GroupBox tAttachBox = (GroupBox)FindControl("GroupBox1");
                        if (attachment != null)
                        {
                            // Moves the attachments control to one pixel less than GroupBox1's
                            // height; a height of 200 gives a TOP of "199px".
                            attachment.Style["TOP"] = (tAttachBox.Height.Value - 1).ToString() + "px";
                        }

                        if (!usesComponents)
                        {
                            EditBox tCompTypeEB = (EditBox)FindControl("EbComponentType");
                            if (tCompTypeEB != null)
                            {
                                tCompTypeEB.Parent.Controls.Remove(tCompTypeEB);
                            }

                            if ((bool)GetStateValue(isRoadwayInsp))
                            {
                                DropDownBox ddFeature = (DropDownBox)FindControl("ddbFeature");
                                if (ddFeature != null)
                                {
                                    ddFeature.Parent.Controls.Remove(ddFeature);
                                }
                                EditBox ebFeatureType = (EditBox)FindControl("ebFeatureType");
                                if (ebFeatureType != null)
                                {
                                    ebFeatureType.Parent.Controls.Remove(ebFeatureType);
                                }
                                EditBox ebFeatureValue = (EditBox)FindControl("ebFeatureValue");
                                if (ebFeatureValue != null)
                                {
                                    ebFeatureValue.Parent.Controls.Remove(ebFeatureValue);
                                }
                            }
                        }
                    }
                    else if ((obsSetting == InspectionObservation.SampleUnitPosition))
                    {
                        GroupBox measuredGroupBox = (GroupBox)FindControl("gbMeasured");
                        if (measuredGroupBox != null)
                        {
                            measuredGroupBox.Parent.Controls.Remove(measuredGroupBox);
                        }
                        EditBox ebSampleUnit = (EditBox)FindControl("ebSampleUnit");
                        if (ebSampleUnit != null)
                        {
                            ebSampleUnit.Moniker = inspObs.MonikerName;
                        }


                        if (!usesComponents)
                        {
                            EditBox tCompTypeEB = (EditBox)FindControl("EbComponentType");
                            if (tCompTypeEB != null)
                            {
                                tCompTypeEB.Parent.Controls.Remove(tCompTypeEB);
                            }

                            if ((bool)GetStateValue(isRoadwayInsp))
                            {
                                DropDownBox ddFeature = (DropDownBox)FindControl("ddbFeature");
                                if (ddFeature != null)
                                {
                                    ddFeature.Parent.Controls.Remove(ddFeature);
                                }
                                EditBox ebFeatureType = (EditBox)FindControl("ebFeatureType");
                                if (ebFeatureType != null)
                                {
                                    ebFeatureType.Parent.Controls.Remove(ebFeatureType);
                                }
                                EditBox ebFeatureValue = (EditBox)FindControl("ebFeatureValue");
                                if (ebFeatureValue != null)
                                {
                                    ebFeatureValue.Parent.Controls.Remove(ebFeatureValue);
                                }
                            }
                        }
                    }

                    // This runs after any of the branches above, and also when the setting matches
                    // none of them. A roadway inspection without components returns here, because
                    // its feature controls were removed above.
                    if ((bool)GetStateValue(isRoadwayInsp))
                    {
                        if (!usesComponents)
                            return result;
                        // The roadway observation carries the feature as a type name (Element,
                        // Lane or Marking) and an integer key, read through
                        // IRWServiceInspectionObservation.
                        IRWServiceInspectionObservation asCal = (IRWServiceInspectionObservation)CompList.GetByID(m_CL_SERVINSPOBS);
                        // special processing for roadway Asset Cal obs to populate feature and component type fields:
                        // roadway attribute fields (lane, marking or element) are properties of the observation object.
                        // The following determines which type of roadway feature attribute it is carrying and sets up the UI
                        // to match: 
                        string tFeatureType = asCal.RoadwayAttributeType;
                        int tFeatureValue = asCal.RoadwayAttribute;
                        DropDownBox ddFeature = (DropDownBox)FindControl("ddbFeature");
                        if (ddFeature != null)
                        {
                            // An empty feature type still selects "Element" in the dropdown.
                            if (tFeatureType.Length > 0)
                            {
                                ddFeature.SelectedValue = tFeatureType;
                            }
                            else
                            {
                                ddFeature.SelectedValue = "Element";
                            }
                        }
                        // Only keys above 1 are looked up, so 0 and 1 leave the feature text boxes
                        // empty. The switch compares case-sensitively, so an empty type that
                        // showed "Element" above matches no case and loads nothing.
                        if (tFeatureValue > 1)
                        {
                            switch (tFeatureType)
                            {
                                // Each case creates the feature component, loads it by key, then
                                // writes its definition code to ebFeatureType and its
                                // CharacterFieldValue to ebFeatureValue. A failed load stops the
                                // case and its result is returned.
                                case "Element":
                                    IElement element = (IElement)NewComponent("Welririx.AssetManagement.Roadway.Element");
                                    if (element == null)
                                        break;
                                    element.ElementKey = tFeatureValue;
                                    result = element.LoadByKey();
                                    if (!result.IsSuccess)
                                        break;
                                    EditBox ebFeatureType = (EditBox)FindControl("ebFeatureType");
                                    if (ebFeatureType != null)
                                    {
                                        ebFeatureType.Text = element.ElementDefinition.Code;
                                    }
                                    EditBox ebFeatureValue = (EditBox)FindControl("ebFeatureValue");
                                    if (ebFeatureValue == null)
                                        break;
                                    ebFeatureValue.Text = element.CharacterFieldValue;
                                    break;

                                case "Lane":
                                    ILane lane = (ILane)NewComponent("Welririx.AssetManagement.Roadway.Lane");
                                    if (lane == null)
                                        break;
                                    lane.RoadwayLaneKey = tFeatureValue;
                                    result = lane.LoadByKey();
                                    if (!result.IsSuccess)
                                        break;
                                    EditBox ebFeatureType1 = (EditBox)FindControl("ebFeatureType");
                                    if (ebFeatureType1 != null)
                                    {
                                        ebFeatureType1.Text = lane.LaneDefinition.Code;
                                    }
                                    EditBox ebFeatureValue1 = (EditBox)FindControl("ebFeatureValue");
                                    if (ebFeatureValue1 == null)
                                        break;
                                    ebFeatureValue1.Text = lane.CharacterFieldValue;
                                    break;

                                case "Marking":
                                    IMarking marking = (IMarking)NewComponent("Welririx.AssetManagement.Roadway.Marking");
                                    if (marking == null)
                                        break;
                                    marking.RoadwayMarkingKey = tFeatureValue;
                                    result = marking.LoadByKey();
                                    if (!result.IsSuccess)
                                        break;
                                    EditBox ebFeatureType2 = (EditBox)FindControl("ebFeatureType");
                                    if (ebFeatureType2 != null)
                                    {
                                        ebFeatureType2.Text = marking.MarkingDefinition.Code;
                                    }
                                    EditBox ebFeatureValue2 = (EditBox)FindControl("ebFeatureValue");
                                    if (ebFeatureValue2 != null)
                                    {
                                        ebFeatureValue2.Text = marking.CharacterFieldValue;
                                    }
                                    break;
                            }

                        }
                    }
                }
            }
            return result;
        }

		/// <summary>
		/// Add mode: m_inspKey is an inspection number. The loaded inspection is attached as the
		/// observation's InspectionKey, so later paths such as
		/// "InspectionKey.InspectionType.InspectionTypeKey" resolve.
		/// </summary>
		private Result SetupAddObservation( IComponent inspObs )
		{
            Result result = Result.Success;

            IComponent inspectObj = NewComponent(m_MON_SERVINSP, CurrentUser);

            inspectObj.SetProperty("InspectionNumber", m_inspKey);
            result = inspectObj.LoadByKey();
            // A NoDataFound result is returned without attaching anything, so the observation
            // keeps whatever InspectionKey it had.
            if ((result.IsSuccess) && (result.Code != Result.NoDataFound.Code))
            {
                inspObs.SetProperty("InspectionKey", inspectObj);
            }
            return result;
		}

        /// <summary>
        /// Update mode: disables the save button, then loads the observation by its key only if it
        /// is not already loaded. A loaded observation keeps its in-memory values. For roadway
        /// inspections it fills the feature fields the same way SetupObservationPage does.
        /// </summary>
        private Result SetupUpdateObservation(IComponent inspObs)
		{
            Result result = Result.Success;

            // This result is replaced by the load result when a load runs.
            result = Page.AddCommand(new CmdSetInternalButtonDisabled("savebutton", true));

            if (!inspObs.IsLoaded)
            {
                inspObs.SetProperty("ObservationKey", m_inspKey);
                result = inspObs.LoadByKey();
            }

            if ((bool)GetStateValue(isRoadwayInsp))
            {
                IRWServiceInspectionObservation asCal = (IRWServiceInspectionObservation)NewComponent("Welririx.AssetManagement.Roadway.RWServiceInspectionObservation", CurrentUser);
                asCal = (IRWServiceInspectionObservation)inspObs;

                // RoadwayAttributeType names the feature kind and RoadwayAttribute is that
                // feature's key.
                string tFeatureType = asCal.RoadwayAttributeType;
                int tFeatureValue = asCal.RoadwayAttribute;
                DropDownBox ddFeature = (DropDownBox)FindControl("ddbFeature");
                if (ddFeature != null)
                {
                    // As in SetupObservationPage, an empty type selects "Element" in the dropdown.
                    if (tFeatureType.Length > 0)
                    {
                        ddFeature.SelectedValue = tFeatureType;
                    }
                    else
                    {
                        ddFeature.SelectedValue = "Element";
                    }
                }
                // Same rule as in SetupObservationPage: only keys above 1 are looked up, and an
                // empty type matches no case.
                if (tFeatureValue > 1)
                {
                    switch (tFeatureType)
                    {
                        case "Element":
                            IElement element = (IElement)NewComponent("Welririx.AssetManagement.Roadway.Element");
                            if (element == null)
                                break;
                            element.ElementKey = tFeatureValue;
                            result = element.LoadByKey();
                            if (!result.IsSuccess)
                                break;
                            EditBox ebFeatureType = (EditBox)FindControl("ebFeatureType");
                            if (ebFeatureType != null)
                            {
                                ebFeatureType.Text = element.ElementDefinition.Code;
                            }
                            EditBox ebFeatureValue = (EditBox)FindControl("ebFeatureValue");
                            if (ebFeatureValue == null)
                                break;
                            ebFeatureValue.Text = element.CharacterFieldValue;
                            break;

                        case "Lane":
                            ILane lane = (ILane)NewComponent("Welririx.AssetManagement.Roadway.Lane");
                            if (lane == null)
                                break;
                            lane.RoadwayLaneKey = tFeatureValue;
                            result = lane.LoadByKey();
                            if (!result.IsSuccess)
                                break;
                            EditBox ebFeatureType1 = (EditBox)FindControl("ebFeatureType");
                            if (ebFeatureType1 != null)
                            {
                                ebFeatureType1.Text = lane.LaneDefinition.Code;
                            }
                            EditBox ebFeatureValue1 = (EditBox)FindControl("ebFeatureValue");
                            if (ebFeatureValue1 == null)
                                break;
                            ebFeatureValue1.Text = lane.CharacterFieldValue;
                            break;

                        case "Marking":
                            IMarking marking = (IMarking)NewComponent("Welririx.AssetManagement.Roadway.Marking");
                            if (marking == null)
                                break;
                            marking.RoadwayMarkingKey = tFeatureValue;
                            result = marking.LoadByKey();
                            if (!result.IsSuccess)
                                break;
                            EditBox ebFeatureType2 = (EditBox)FindControl("ebFeatureType");
                            if (ebFeatureType2 != null)
                            {
                                ebFeatureType2.Text = marking.MarkingDefinition.Code;
                            }
                            EditBox ebFeatureValue2 = (EditBox)FindControl("ebFeatureValue");
                            if (ebFeatureValue2 != null)
                            {
                                ebFeatureValue2.Text = marking.CharacterFieldValue;
                            }
                            break;
                    }

                }
            }
            return result;
        }

		// we've moved the logic to find the custom observation details page to the Controller (an applet),
		// mostly because we want to retrieve the details page from inside a pageextension's handling of
		// inspection-related buttonclick events (getting it from inside an applet's controls is easier).
		// this means we've had to add casting to the Controller prior to even defining the page to which
		// we'd like events sent.
		private Result SetupDetailPage( IComponent inspObs )
		{
			// When the observation definition names a detail page, the matching page extension is
			// added to the form and m_HasDetailPage records it.
			Result result = Result.Success;

            AgencyPageExtension obsDetailsPage = null;
            AgencyPageExtensionColl pageExtensions = new AgencyPageExtensionColl();
            // A name that is empty or only whitespace counts as no detail page.
            string pageName = inspObs.GetProperty("ObservationDefinition.ObsDetailPageName").ToString();

            if (pageName.Trim().Length > 0)
            {
                // GetPageExtension fills obsDetailsPage through ref. If it stays null, nothing is
                // added and the flag keeps its previous value.
                ServerApplication.GetPageExtension(pageName, ref obsDetailsPage);
                if (obsDetailsPage != null)
                {
                    // we set the 'parent' of the pageextension, so that business rules
                    // loaded and defined inside the page extension can have access to the
                    // live in-memory component created in the calling applet.
                    obsDetailsPage.ParentComponent = inspObs;

                    pageExtensions.Add(obsDetailsPage);

                    // The extension is added under the name "AssetServiceInspObsInfo.aspx". The
                    // flag is set whatever this call returns.
                    result += ServerControlUtils.AddPageExtensionCollection(pageExtensions, "AssetServiceInspObsInfo.aspx", Page.Form);
                    m_HasDetailPage = true;
                }
            }

            return result;
		}

        /// <summary>
        /// Calls the base first, then stores false under both flag keys, so the later (bool) casts
        /// of these state values find a value.
        /// </summary>
        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            // we don't include a validation gorup for this activity-specific applet - thus, we use default validation.
            PageValidationMode = PageValidationMode.Default;

            SaveStateValue("HasDetailPage", false);
            SaveStateValue(isRoadwayInsp, false);

            return result;
        }

        /// <summary>
        /// Each cast must match the type written in SaveStateSettings: int for "PARENT_KEY", double
        /// for the two measures, string for "method" and bool for the flag. The roadway flag is not
        /// copied into a field; it is read from state wherever it is used.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            m_inspKey = (int)GetStateValue("PARENT_KEY");
            lastMeasure1 = (double)GetStateValue("lastMeasure1");
            lastMeasure2 = (double)GetStateValue("lastMeasure2");
            method       = (string)GetStateValue("method");
            m_HasDetailPage = (bool)GetStateValue("HasDetailPage");

            return result;
        }

        /// <summary>
        /// Writes the same five values that RetrieveStateSettings reads, after the base class saves
        /// its own.
        /// </summary>
        protected override void SaveStateSettings( bool final )
		{
			base.SaveStateSettings (final);

			SaveStateValue("PARENT_KEY", m_inspKey);
			SaveStateValue("lastMeasure1", lastMeasure1);
			SaveStateValue("lastMeasure2",lastMeasure2);
            SaveStateValue("method",method);
            SaveStateValue("HasDetailPage", m_HasDetailPage);
		}

		/// <summary>
		/// Clears the five saved values and also the roadway flag, which SetDefaultValues wrote.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

            ClearStateValue("PARENT_KEY");
			ClearStateValue("lastMeasure1");
			ClearStateValue("lastMeasure2");
            ClearStateValue("method");
            ClearStateValue(isRoadwayInsp);
            ClearStateValue("HasDetailPage");
		}


        /// <summary>
        /// Returns true for exactly the eight asset type codes listed and false for every other
        /// value, including the 0 that callers use when the inspection could not be loaded.
        /// </summary>
        public bool IsPositionType(int iType)
        {
            switch (iType)
            {
                case 21:
                case 26:
                case 31:
                case 33:
                case 81:
                case 85:
                case 22:
                case 30:
                    return true;
                default:
                    break;
            }
            return false;
        }

        // method called from Save button.  Must return a result;
        // If it is successful, will close the widget.
        public Result OnSaveServiceInspObsAndClose()
        {
            // Saved is true only when the distance checks and page validation passed. After a
            // validation message it stays false, and the dialog stays open.
            bool Saved = false;

            Result result =  SaveServiceInspObs(out Saved);

            // The dialog closes only when the save was attempted and the Add or Update succeeded.
            if (Saved && result.IsSuccess)
            {
                CloseModalView();
            }

            return result;

        }

        // method called from Save & Add button.  Must return a result;
        // Will not close the widget.
        public Result OnSaveServiceInspObs()
        {
            bool Saved = false;

            Result result = SaveServiceInspObs(out Saved);

            // The "ObsAdded" string is looked up with the base type of this object's runtime type.
            if (Saved && result.IsSuccess)
            {
                Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("ObsAdded", this.GetType().BaseType), true));
            }
            // The applet is marked clean whatever the save returned.
            IsClean = true;

            return result;
        }


        /// <summary>
        /// Fills in derived keys, checks that the relative distances are in order and inside the
        /// asset length, runs page validation, and then calls Update or Add according to method.
        /// Saved reports whether the Add or Update was attempted.
        /// </summary>
        public Result SaveServiceInspObs( out bool Saved)
        {
            Result result = Result.Success;

            Saved = false;

            IComponent inspObs = CompList.GetByID(m_CL_SERVINSPOBS);
            inspObs.ProcessCollectionsRecursively = true;

            if (inspObs != null)
            {
                
                // The ObsDefinitionKey for a Severity item is derived from the Inspection Type
                // of the Observation's Inspection, and the Obs Code selected on this page.
                // Since these may not have been set in the UI, do that here.
                if (GetControlValueContaining("ebObservation").ToString().Length > 0)
                {
                    // Copies the inspection's type key into the observation definition, which
                    // already has the observation code from the page. LoadByID then resolves the
                    // definition from that type and code.
                    inspObs.SetProperty("ObservationDefinition.InspectionType.InspectionTypeKey", inspObs.GetProperty("InspectionKey.InspectionType.InspectionTypeKey"));
                    IComponent obsDef = (IComponent)inspObs.GetProperty("ObservationDefinition");
                    obsDef.LoadByID();
                }

                if (GetControlValueContaining("ebSeverity").ToString().Length > 0)
                {
                    // The severity's definition key is set to the definition component resolved
                    // above, so severity and observation point at the same definition.
                    inspObs.SetProperty("ObservationSeverity.ObservationDefinitionKey", inspObs.GetProperty("ObservationDefinition"));
                }

                // The null check guards the ToString call. It ties the chosen sample unit to the
                // observation's own inspection number.
                if ((GetControlValueContaining("ebSampleUnit") != null) && (GetControlValueContaining("ebSampleUnit").ToString().Length > 0))
                {
                    inspObs.SetProperty("SampleUnit.InspectionKey.InspectionNumber",
                        Welririx.Core.Converter.CastToInt(inspObs.GetProperty("InspectionKey.InspectionNumber")));
                }
                if (GetControlValueContaining("chkGrouted") != null)
                {
                    // The checkbox value is compared with "True", the text a true bool converts
                    // to; any other text stores false.
                    if (GetControlValueContaining("chkGrouted").ToString() == "True")
                    {
                        inspObs.SetProperty("IsGrouted", true);
                    }
                    else
                    {
                        inspObs.SetProperty("IsGrouted", false);
                    }
                }


                // The three distances are read as doubles from the observation and inspection
                // components, not from the text boxes. Only the first failing check shows a
                // message. For example, from 5 and to 3 flags the from box, and from 2 and to 120
                // with an asset length of 100 flags the to box. An asset length of 0 turns the
                // length check off.
                double txtAssetLength = (double)inspObs.GetProperty("InspectionKey.AssetLength");
                double txtDistanceFrom = (double)inspObs.GetProperty("RelativeDistanceFrom");
                double txtDistanceTo = (double)inspObs.GetProperty("RelativeDistanceTo");
                if (txtDistanceFrom > txtDistanceTo)
                {

                    string tErrMessage = "";
                    ServerApplication.Strings.LoadStringFromResourceFile(ref tErrMessage,
                                                   "AssetCreateServiceInspApplet_DistFromGreaterThanDistTo",
                                                   "Welririx.AssetManagement");
                    SetValidationMessage("relativeDisFromEditBox", tErrMessage);
                }
                else if ((txtDistanceTo > txtAssetLength) && (txtAssetLength > 0))
                {
                    string tErrMessage = "";
                    ServerApplication.Strings.LoadStringFromResourceFile(ref tErrMessage,
                                                    "AssetCreateServiceInspApplet_ObsOutsideSurvLength",
                                                    "Welririx.AssetManagement");
                    SetValidationMessage("relativeDisToEditBox", tErrMessage);
                }
                else if (ValidatePageControls())
                {
                    Saved = true;
                    if (method.Equals("Update"))
                    {
                        result += inspObs.Update();
                    }
                    else
                    {
                        // After a successful Add, the observation key is set to 1.
                        // SwapObsDetailPage treats a key that is not above 1 as a new observation
                        // and then takes the inspection number from m_inspKey.
                        result += inspObs.Add();
                        if (result.IsSuccess)
                            result += inspObs.SetProperty("ObservationKey", 1);
                    }                   
                }
            }

            return result;
        }

        /// <summary>
        /// Re-selects the view page after the observation code changes. The page is swapped when
        /// the old view had a detail page or the new definition names one, so moving in either
        /// direction reloads the view.
        /// </summary>
        public Result SwapObsDetailPage()
        {
            Result result = Result.Success;
            int assetType = 0;
            int inspNumber = 1;
            IComponent inspObs = CompList.GetByID(m_CL_SERVINSPOBS);
            // A key above 1 means an existing observation: it is reloaded by key and its
            // inspection number read from it. Otherwise m_inspKey is used as the inspection number
            // directly.
            int obsKey = System.Convert.ToInt32(inspObs.GetProperty("ObservationKey"));
            if (obsKey > 1)
            {
                inspObs.SetProperty("ObservationKey", m_inspKey);
                result = inspObs.LoadByKey();
                inspNumber = Converter.CastToInt(inspObs.GetProperty("InspectionKey.InspectionNumber"));
            }
            else
            {
                inspNumber = m_inspKey;
            }

            // The inspection is loaded only to read its asset type for the page choice; otherwise
            // assetType stays 0.
            if ((result.IsSuccess) && (!result.IsNoDataFound))
            {
                IComponent comp = NewComponent(m_MON_SERVINSP, CurrentUser);
                if (comp != null)
                {
                    comp.SetProperty("InspectionNumber", inspNumber);
                    result += comp.LoadByKey();
                    if ((result.IsSuccess) && (!result.IsNoDataFound))
                    {
                        assetType = (int)comp.GetProperty("Asset.AssetType.AssetType");
                    }
                }
            }

            // This is the same component-list observation as inspObs above.
            IComponent obsInspTypeObs = CompList.GetByID(m_CL_SERVINSPOBS);
            if (obsInspTypeObs != null)
            {
                obsInspTypeObs.SetProperty("ObservationDefinition.InspectionType.InspectionTypeKey",
                    obsInspTypeObs.GetProperty("InspectionKey.InspectionType.InspectionTypeKey"));
                IComponent obsDef = (IComponent)obsInspTypeObs.GetProperty("ObservationDefinition");

                // retrieve the new Detail Page
                string dy = GetControlValue("ebObservation").ToString();
                // With a code in the box, the definition is loaded by inspection type and code,
                // and its ObsDetailPageName decides whether the view is swapped.
                if (dy.Trim().Length > 0)
                {
                    obsDef.SetProperty("ObservationCode", dy);
                    result = obsDef.LoadByID();
                    if ((result.IsSuccess) && (!result.IsNoDataFound))
                    {
                        string pageName = obsDef.GetProperty("ObsDetailPageName").ToString();

                        if ((m_HasDetailPage)||(pageName.Length > 0))
                        {
                            string pagePath;
                            if (IsPositionType(assetType))
                            {
                                pagePath = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfoWithPos.aspx";
                            }
                            else
                            {
                                pagePath = PagePath + m_APPLETPATH + "Inspections/AssetServiceInspObsInfo.aspx";
                            }

                            SetViewPage(pagePath);
                        }
                    }
                }
                else
                {
                    // With no code, the definition is cleared, and the view is swapped only when a
                    // detail page was attached before.
                    result += obsDef.Clear();
                    if (m_HasDetailPage)
                    {
                        string pagePath;
                        if (IsPositionType(assetType))
                        {
                            pagePath = PagePath + "/../AssetManagementApplet/Inspections/AssetServiceInspObsInfoWithPos.aspx";
                        }
                        else
                        {
                            pagePath = PagePath + "/../AssetManagementApplet/Inspections/AssetServiceInspObsInfo.aspx";
                        }

                        SetViewPage(pagePath);
                    }
                }
            }

            return result;
        }

        // GetObsCode() is invoked by the search button on the Observation field.
        public Result GetObsCode()
        {
            Result result = Result.Success;

            IComponent obsInspTypeObs = CompList.GetByID(m_CL_SERVINSPOBS);
            // The child search receives the inspection type key and the current code; the
            // selection comes back through BackFromObsSearch.
            int obsInsp  = Converter.CastToInt(obsInspTypeObs.GetProperty("InspectionKey.InspectionType.InspectionTypeKey"));
            string obsCode  = obsInspTypeObs.GetProperty("ObservationDefinition.ObservationCode").ToString();

            EventDelegate backFromSearch = new EventDelegate(BackFromObsSearch);

            // make sure we use the correct call
            result = CallChildApplet(m_APP_OBSSEARCH, backFromSearch, obsInsp, obsCode);

            return result;
        }

        /// <summary>
        /// Opens the position search with the inspection type name; BackFromObsPositionSearch
        /// writes the selection to ebPositionFrom.
        /// </summary>
        public Result GetObsPosition()
        {
            Result result = Result.Success;

            IComponent obsInspTypeObs = CompList.GetByID(m_CL_SERVINSPOBS);
            string inspType = obsInspTypeObs.GetProperty("InspectionKey.InspectionType.InspectionType").ToString();

            EventDelegate backFromSearch = new EventDelegate(BackFromObsPositionSearch);

            // make sure we use the correct call
            result = CallChildApplet(m_APP_INSPOBSPOSSEARCH, backFromSearch, inspType);

            return result;
        }

        /// <summary>
        /// Uses the same child applet as GetObsPosition; only the callback differs, filling
        /// ebPositionTo.
        /// </summary>
        public Result GetObsPositionTo()
        {
            Result result = Result.Success;

            IComponent obsInspTypeObs = CompList.GetByID(m_CL_SERVINSPOBS);
            string inspType = obsInspTypeObs.GetProperty("InspectionKey.InspectionType.InspectionType").ToString();

            EventDelegate backFromSearch = new EventDelegate(BackFromObsPositionToSearch);

            // make sure we use the correct call
            result = CallChildApplet(m_APP_INSPOBSPOSSEARCH, backFromSearch, inspType);

            return result;
        }

        // GetObsSeverity() is invoked by the search button on the Severity field.
        public Result GetObsSeverity()
        {
            Result result = Result.Success;

            // A severity search needs an observation code in the page first. Without one, only a
            // validation message is set and no child applet opens.
            String obsCode = (string)GetControlValue("ebObservation");
            if ((obsCode != null)&&(obsCode.Trim().Length > 0))
            {

                IComponent obsInspTypeObs = CompList.GetByID(m_CL_SERVINSPOBS);
                // This search receives the inspection type name, not its key, together with the
                // observation code.
                string inspType = obsInspTypeObs.GetProperty("InspectionKey.InspectionType.InspectionType").ToString();

                EventDelegate backFromSearch = new EventDelegate(BackFromObsSeveritySearch);

                // make sure we use the correct call
                result = CallChildApplet(m_APP_SEVERSEARCH, backFromSearch, inspType, obsCode);
            }
            else
            {
                SetValidationMessage("ebObservation", "Select an Observation.");
            }

            return result;
        }

        // GetCompCode() is invoked by the search button on the Component field.
        public Result GetCompCode()
        {
            Result result = Result.Success;

            IComponent compCodeObs = CompList.GetByID(m_CL_SERVINSPOBS);
            // The component type search is narrowed by inspection type key and asset key, both
            // read through the observation's inspection.
            int inspTypeKey = Converter.CastToInt(compCodeObs.GetProperty("InspectionKey.InspectionType.InspectionTypeKey"));
            int assetKey = Converter.CastToInt(compCodeObs.GetProperty("InspectionKey.Asset.AssetKey"));

            EventDelegate backFromSearch = new EventDelegate(BackFromCompSearch);

            // make sure we use the correct call
            result = CallChildApplet(m_APP_COMPTYPESEARCH, backFromSearch, inspTypeKey, assetKey);

            return result;
        }

        // this back method is called when user selects a new Observation Definition.
        // We use the Observation code and Inspection Type to find the ObservationDefinition
        // componengt we'll use.
        public Result BackFromObsSearch(params object[] obj)
        {
            Result result = Result.Success;

            // With no arguments, nothing is changed and Success is returned.
            if (obj.Length > 0)
            {
                GridState gridstate = (GridState)obj[0]; // Definition.InspectionObservation.aspx returns a GridState class object here
                IComponent obsDef = NewComponent(m_MON_SERVINSPTYPEOBS, CurrentUser);

                // The grid's SelectedKey is cast to int and used as the definition key.
                obsDef.SetProperty("ObservationDefinitionKey", (int)gridstate.SelectedKey);

                result = obsDef.LoadByKey();

                if (result.IsSuccess)
                {
                    IComponent inspObs = CompList.GetByID(m_CL_SERVINSPOBS);
                    // The definition is set before SwapObsDetailPage runs, because that method
                    // reloads the definition from the type and the code in ebObservation.
                    inspObs.SetProperty("ObservationDefinition", obsDef);

                    // this part below is based on the assumption that the Severity property must be null here because
                    // otherwise the validation routine on the Observation field would not have allowed the new Obs Code
                    // to be set (we expect an opportunity to have already deleted any Severities and the Assessments
                    // that reference them).  If you ever need to set an obs code in-memory while leaving a Severity and / or
                    // an Assessment in-memory, you'll need to write up some special opportunities for the business rules
                    // below to handle the existing structures and reset them appropriately, instead of the Null used here.
                    inspObs.SetProperty("ObservationSeverity", null);

                    // The code is written to the box first, because SwapObsDetailPage reads it
                    // with GetControlValue.
                    SetControlValueContaining("ebObservation", obsDef.GetProperty("ObservationCode").ToString());

                    // now determine the page we should use to display a detailed view of this Obs def.
                    SwapObsDetailPage();
                }
            }

            return result;
        }

        // this back method is called when user selects a new Inspection Obs Position.
        // We use the position code and Inspection Type to find the ObservationPosition and set the control
        public Result BackFromObsPositionSearch(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                GridState gridstate = (GridState)obj[0]; // Definition.InspectionObservationPosition returns a GridState class object here
                IComponent obs = NewComponent(m_MON_SERVINSPOBSPOS, CurrentUser);

                // The grid's key is used as the position code and loaded with Load, not LoadByKey.
                // On success only the edit box is set; the observation component is not changed
                // here.
                obs.SetProperty("Code", gridstate.SelectedKey.ToString());

                result = obs.Load();

                if (result.IsSuccess)
                {
                    SetControlValueContaining("ebPositionFrom", obs.GetProperty("Code").ToString());
                }
            }

            return result;
        }
        /// <summary>
        /// Same as BackFromObsPositionSearch, but it writes the code to ebPositionTo.
        /// </summary>
        public Result BackFromObsPositionToSearch(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                GridState gridstate = (GridState)obj[0]; // Definition.InspectionObservationPosition returns a GridState class object here
                IComponent obs = NewComponent(m_MON_SERVINSPOBSPOS, CurrentUser);

                obs.SetProperty("Code", gridstate.SelectedKey.ToString());

                result = obs.Load();

                if (result.IsSuccess)
                {
                    SetControlValueContaining("ebPositionTo", obs.GetProperty("Code").ToString());

                }
            }

            return result;
        }

        // this back method is called when user selects a new Observation Severity Def.
        // We use the severity code and Inspection Type to find the ObservationDefinition
        // component for the Severity, and set the controls with values from that obj.
        public Result BackFromObsSeveritySearch(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                GridState gridstate = (GridState)obj[0]; //Assessment.SeverityObservationType.aspx returns a GridState class object here
                IComponent severity = NewComponent(m_MON_SERVINSPTYPESEV, CurrentUser);

                // The grid's SelectedKey is cast to int and used as the severity key.
                severity.SetProperty("ObservationSeverityKey", (int)gridstate.SelectedKey);

                result = severity.LoadByKey();

                if (result.IsSuccess)
                {
                    IComponent inspObs = CompList.GetByID(m_CL_SERVINSPOBS);
                    inspObs.SetProperty("ObservationSeverity", severity);

                    // The observation's definition is replaced with the severity's definition, so
                    // the two stay consistent even if the user had picked a different code.
                    inspObs.SetProperty("ObservationDefinition", severity.GetProperty("ObservationDefinitionKey"));

                    SetControlValueContaining("ebSeverity", severity.GetProperty("ObservationSeverity").ToString());
                }
            }

            return result;
        }

        // this back method is called when user selects a new Component Type Def.
        // We use the component code and Inspection Type to find the ObservationDefinition
        // component for the Severity, and set the controls with values from that obj.
        public Result BackFromCompSearch(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                GridState gridstate = (GridState)obj[0];  //GridState class is returned from Definition.ComponentType.aspx
                if (result.IsSuccess)
                {
                    IComponent inspComp = CompList.GetByID(m_CL_SERVINSPOBS);
                    // Only the code of the component type is set; no component type is loaded
                    // here.
                    inspComp.SetProperty("ComponentType.Code", gridstate.SelectedKey.ToString());

                    SetControlValueContaining("ebComponentType", gridstate.SelectedKey.ToString());
                }
            }
            return result;
        }

        // end of Search methods

        public Result GetSampleUnits()
        {
            Result result = Result.Success;

            IComponent inspObsWSampleUnits = CompList.GetByID(m_CL_SERVINSPOBS);
            int inspNumber = Converter.CastToInt(inspObsWSampleUnits.GetProperty("InspectionKey.InspectionNumber"));

            EventDelegate searchBackDelegate = new EventDelegate(BackFromSample);
            // The search receives the inspection's sample unit collection, so the choice is
            // limited to that inspection. The applet name is written out here rather than taken
            // from a virtual property.
            IComponentCollection sampleUnits = (IComponentCollection)inspObsWSampleUnits.GetProperty("InspectionKey.SampleUnits");
            result = CallChildApplet("Welririx.AssetManagement.AssetSampleUnitSearchApplet", searchBackDelegate, sampleUnits);

            return result;
        }

        public Result BackFromSample(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                GridState gridstate = (GridState)obj[0]; // SampleUnits
                IComponent sampUnit = NewComponent(m_MON_SAMPLEUNIT, CurrentUser);

                // The grid's key is used as text for SampleUnitNumber before the load.
                sampUnit.SetProperty("SampleUnitNumber", gridstate.SelectedKey.ToString());

                result = sampUnit.LoadByKey();

                if (result.IsSuccess)
                {
                    IComponent obsWSampleUnits = CompList.GetByID(m_CL_SERVINSPOBS);
                    // The loaded sample unit replaces the observation's SampleUnit, and its number
                    // goes into ebSampleUnit.
                    obsWSampleUnits.SetProperty("SampleUnit", sampUnit);

                    SetControlValueContaining("ebSampleUnit", gridstate.SelectedKey.ToString());
                }
            }

            return result;
        }


        /// <summary>
        /// Closes the modal dialog without saving.
        /// </summary>
        public void CloseWin()
        {
            CloseModalView();
        }

    }
}
