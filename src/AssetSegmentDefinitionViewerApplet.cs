using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Exceptions;
using Welririx.Core.Prefs;
using Welririx.Core.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// The Asset Segment Definition Viewer Applet shows details of the 
	/// Asset Segment Definition used for imaging, such as the Asset Types
	/// permitted along with the linear limits included in each virtual
	/// segment in this definition.
	/// </summary>		
	public class AssetSegmentDefinitionViewerApplet
		: Welririx.UI.Web.InfoViewerApplet
	{
		private		const			string				_SEGDEFN			= "AssetSegmentDefinition";
		private		const			string				_CRITERIA			= "AssetSegmentDefinitionCriteria";
		private		const			string				_ASSETTYPE			= "AssetTypeCollection";
		private		const			string				_ISASSETADD			= "IsAssetAdd";

		/// <summary>_PAGE_VIEWER defines info viewer's page name.</summary>
		protected	const			string				_PAGE_VIEWER		= "/AssetSegmentDefinitionViewer.aspx";

		/// <summary>COMPONENT_SEGMENTDEFN defines authorable asset segment.</summary>
		protected	const			string				_COMPONENT_SEGMENTDEFN		= "Welririx.AssetManagement.AssetSegmentDefinition";

		/// <summary>_COMPONENT_CRITERIA defines criteria of this info viewer.</summary>
		protected	const			string				_COMPONENT_CRITERIA		= "Welririx.AssetManagement.AssetSegmentDefinitionCriteria";

		/// <summary>CONFIG_FILE defines configuration file.</summary>
		protected	const			string				_CONFIGFILENAME			= "/AssetManagement.config";
		private		int					m_AssetType		= 1;
		private		double				fUOM = 1;

		/// <summary>
		/// The method initializes Asset Segment Definition Viewer Applet
		/// object.
		/// </summary>
		/// <param name="SegDefnKey">Asset Segment Defintion Key.</param>
		/// <returns>Result of loading.</returns>
		public Result InitView(int SegDefnKey)
		{
			Result result = Result.Success;

			// This stores the default multiplier of 1 so the state exists before the viewer page
			// reads it.
			this.SaveStateValue("UnitOfMeasure", fUOM);
			InitInfoViewer(SegDefnKey, _SEGDEFN);

			IAssetSegmentDefinition SegDefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

			if (SegDefn != null)
			{
				SegDefn.AssetSegmentDefinitionKey = SegDefnKey;
				result = SegDefn.LoadByKey();

				// The window opens only when the definition loaded; a missing key returns the no
				// data result without opening anything.
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					if (ParentDelegate == null)
					{
						// Without a parent the viewer opens as its own window; with a parent it
						// opens as a modal dialog.
						result = OpenWindow(PagePath + _PAGE_VIEWER, 700, 400);
					}
					else
					{
						result = OpenModalWindow(PagePath + _PAGE_VIEWER, 700, 400, LoadLocalString("AssetSegDefnInfoViewer"));			
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The method initializes Asset Segment Definition Viewer Applet controls.
		/// </summary>
		/// <returns>Result of loading.</returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			IAssetSegmentDefinitionCriteria oCrit;
			IAssetTypeCollection oATypes; IAssetType oAssetType;
			
			// if this is segment definition criteria page	
			if (Page.ViewPage == "AssetSegmentDefinitionCriteriaPage.aspx")
			{
				oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
				if (oCrit != null)
				{
					// Type 1 means Any. Any other type restores its feature or unit type controls
					// from the criteria being edited.
					if (oCrit.AssetType.AssetType > 1)
					{
						result = OnAssetTypeChanged(oCrit.AssetType.AssetType.ToString());
						// Type 100 is roadway, which is described by a feature type and code
						// instead of a unit type.
						if (result.IsSuccess && oCrit.AssetType.AssetType == 100)
						{
							
							switch (oCrit.AssetFeatureType)
							{
								case FeatureType.Asset:
									SetControlValue("ddbRWType", "Asset");
									break;
								case FeatureType.Attribute:
									SetControlValue("ddbRWType", "Attribute");
									break;
								case FeatureType.Element:
									SetControlValue("ddbRWType", "Element");
									break;
								case FeatureType.Lane:
									SetControlValue("ddbRWType", "Lane");
									break;
								case FeatureType.Marking:
									SetControlValue("ddbRWType", "Marking");
									break;
							}

							SetControlValue("ebFeature", oCrit.AssetFeatureCode);
						}
						else if (result == Result.Success)
						{
							result += SetControlValue("ebUnitType", oCrit.UnitType);
						}

						// ensure asset type collection remains purchased only
						oATypes = CompList.GetById<IAssetTypeCollection>(_ASSETTYPE);
						if (oATypes != null)
						{
							// When a real type is being edited, the Any entry (key 1) is taken out
							// of the list so it cannot be chosen.
							oATypes.RemoveByKey(1);
						}
					}
					else // show all asset types including Any
					{
						oATypes = CompList.GetById<IAssetTypeCollection>(_ASSETTYPE);
						if (oATypes != null)
						{
							result = oATypes.FindByKey(1, out oAssetType);
							// With no type selected, an Any entry with key 1 is added if missing
							// so the drop-down can default to it.
							if (oAssetType == null)
							{
								oAssetType = NewComponent<IAssetType>();
								oAssetType.AssetType = 1;
								oAssetType.ComponentTypeCode = "";  //default to no asset web page
								oAssetType.Description = "";
								oATypes.Add(oAssetType);
							}
						}		

						// set default values for controls
						DropDownBox ddbDefault = FindControl("ddbAssetType") as DropDownBox;
						if (ddbDefault != null)
							ddbDefault.DefaultValue = "1";

						// hide feature control if asset type is ANY
						result += SetControlAttribute("ebUnitType", "Visible", false);
						result += SetControlAttribute("ddbRWType", "Visible", false);
						result += SetControlAttribute("ddbRLType", "Visible", false);
						result += SetControlAttribute("ebFeature", "Visible", false);
						
					}
				}
			}
			else 
			{
				// load Asset Segment Definition Component
				IAssetSegmentDefinition SegDefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

				// get reference to the viewer page
				AssetSegmentDefinitionViewer oPage = Page as AssetSegmentDefinitionViewer;
				DropDownBox UOMbox = oPage.UOMbox;

				//Clear all ddb items before load to ensure no duplications
				UOMbox.Items.Clear();

				//Read the configuration file and get the Unit Of Measure list
				System.Xml.XmlDocument xdoc = null ;

				//Get the full path of the configuration file
				string dbtablesPath = ServerApplication.Path + _CONFIGFILENAME;

				//Load the xml document from the xml file
				result += XmlUtils.LoadXMLDomFromFile(dbtablesPath, ref xdoc) ;

				if (result.IsSuccess)
				{
					//First get the list of UOM nodes
					System.Xml.XmlNodeList uomNodes = xdoc.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM");
					foreach (System.Xml.XmlNode uomNode in uomNodes)
					{
						// Only UOM nodes that resolve to a LENGTH unit are listed; a node without
						// a name attribute throws here.
						Welririx.Core.Configuration.UnitOfMeasure config_uom = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", uomNode.Attributes["name"].Value);
						if (config_uom!=null)
						{
							//create a new item and then add it to the combo
							double dMultiplier = ((Welririx.Core.Configuration.LinearUnit)config_uom).FootMultiplier;
							string sMultiplier = dMultiplier.ToString();
							UOMbox.Items.Add(new DropDownItem(config_uom.UnitName, sMultiplier,""));
						}
					}
				}

				// get the preferences
				object preference = ((ObjectPreferences)CurrentUser.Preferences).Get("Welririx8", "Roadway", "UnitOfMeasure");

				// create a string to store the default value of combo box
				string strDefaultValue;

				// if the preference does not exist
				if (preference == null)
				{
					strDefaultValue = "Feet";
				}
				else
				{
					// otherwise if unit of measure is a top ruler
					strDefaultValue = ((string)preference);
				}
				// if unit of measure is a bottom ruler
				if (strDefaultValue.StartsWith("DM:")==true)
				{
					// get the unit of measure
					strDefaultValue = (string)((ObjectPreferences)CurrentUser.Preferences).Get("Welririx8", "Roadway", "BottomRulerUOM");
				}
				
				// declare the unit of measure
				Welririx.Core.Configuration.LinearUnit unit_measure = ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(strDefaultValue);

				// if it reaches here, this means unit of measure is an actual unit of measure
				double lengthMultiplier = 1;
				// if unit of measure is verified
				if (unit_measure != null)
				{
					// get the foot multiplier of the unit of measure
					lengthMultiplier = unit_measure.FootMultiplier;
				}
				else
				{
					// otherwise reset the default length multiplier to 1(Feet)
					strDefaultValue = "Feet";
					lengthMultiplier = 1;
				}

				// set default
				this.SaveStateValue("Length", ((double) SegDefn.MaximumLengthInFeet) / lengthMultiplier);
				this.SaveStateValue("UnitOfMeasure", strDefaultValue);
				// This multiplier has to match the unit shown in the box, because ConvertUnit and
				// GetFromFeet read it to turn the displayed length back into feet.
				this.SaveStateValue("CurrentFromUnitOfMeasure", lengthMultiplier);
				this.SaveStateValue("MostRecentFromValue", Converter.CastToDouble(GetStateValue("Length")));

				//Selects the default entry
				UOMbox.DefaultValue = lengthMultiplier.ToString();
				
				// load length to control
				SetControlValue("EBLength" ,Converter.CastToDouble(GetStateValue("Length")));

				// load asset type grid
				result += OnLoadAssetTypeGrid();					
				result = result + base.InitialLoad();
			}
			return result;
		}

		/// <summary>
		/// The method sets default values of components.
		/// </summary>
		/// <returns>Result of loading.</returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			// get base class default
			result = base.SetDefaultValues();
			
			if (result.IsSuccess == true)
			{
				// add Asset Segment Definition
				IAssetSegmentDefinition SegDefn = (IAssetSegmentDefinition)NewComponent(_COMPONENT_SEGMENTDEFN);
				if (SegDefn != null)
				{
					// Setting recursive processing means saving the definition also saves its
					// criteria collection.
					SegDefn.ProcessCollectionsRecursively = true;
					CompList.Add(SegDefn, _SEGDEFN);
				}

				// add criteria
				IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)NewComponent(_COMPONENT_CRITERIA);
				if (oCrit != null)
				{
					CompList.Add(oCrit, _CRITERIA);
				}

				// add purchased asset types
				IAssetTypeCollection oCol = ServerApplication.NewComponent<IAssetTypeCollection>();
				result += oCol.Load();
				if (result.IsSuccess)
				{
					// Only purchased asset types are offered in the asset type list.
					CompList.Add(oCol.GetPurchasedAssetTypesCollection(), _ASSETTYPE);
				}
			}
			return result;
		}
		/// <summary>
		/// The method cleares the state settings.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			try
			{
				ClearStateValue(_ISASSETADD);
				ClearStateValue("_AssetType");
				ClearStateValue("UnitOfMeasure");
				ClearStateValue("Length");
				ClearStateValue("CurrentFromUnitOfMeasure");
				ClearStateValue("MostRecentFromValue");

				// The local state values are cleared before the base cleanup runs; any failure is
				// shown to the user instead of being thrown.
				base.CleanUpStateSettings();
			}
			catch (Exception e)
			{
				string msg = ServerApplication.Strings.LoadLocalString( "PageCleanupFail", this);
				OpenMessageBox(msg + " " + e.ToString());
			}
		}

		/// <summary>
		/// The method handles Next button of the Wizard page.
		/// </summary>
		/// <param name="val">Custom parameters that can be used by the child applet.</param>
		/// <param name="windowClosed">Indicates if info applet was closed.</param>
		/// <returns>Result of processing.</returns>
		public override Result InfoNextButtonClicked(object val, bool windowClosed)
		{
			Result result = Result.Success;

			result = base.InfoNextButtonClicked(val, windowClosed);
			result += OnLoadAssetTypeGrid();

			return result;
		}

		/// <summary>
		/// The method handles Previous button of the Wizard page.
		/// </summary>
		/// <param name="val">Custom parameters that can be used by the child applet.</param>
		/// <param name="windowClosed">Indicates if info applet was closed.</param>
		/// <returns>Result of processing.</returns>
		public override Result InfoPreviousButtonClicked(object val, bool windowClosed)
		{
			Result result = Result.Success;

			result = base.InfoPreviousButtonClicked(val, windowClosed);
			result += OnLoadAssetTypeGrid();

			return result;
		}

		/// <summary>
		/// The method retrieves the state settings.
		/// </summary>
		/// <returns>Result of retrieving.</returns>
		protected override Result RetrieveStateSettings()
		{
			m_AssetType = Converter.CastToInt(GetStateValue("_AssetType"));			
			return base.RetrieveStateSettings();
		}

		/// <summary>
		/// The method saves state settings.
		/// </summary>
		/// <param name="final">Indicates if this is the final save.</param>
		protected override void SaveStateSettings(bool final)
		{
			SaveStateValue("_AssetType", m_AssetType);
			base.SaveStateSettings(final);
		}

		# region Asset Link

		/// <summary>
		/// The method initializes Asset segment definition's criteria.
		/// </summary>
		/// <returns>Result of processing.</returns>
		[AppletMethod]
		public Result OnLoadAssetTypeGrid()
		{
			Result result = Result.Success;
			
			// get segment
			IAssetSegmentDefinition SegDefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
			if (SegDefn != null)
			{
				// A grid state already exists after postback, so its data is replaced; otherwise
				// the grid control itself is filled.
				GridState gState = GetControlValue("gCritieria") as GridState;

				// build table structure
				DataTable oTable = new DataTable();
				oTable.Columns.Add("gcAssetType", typeof(string));
				oTable.Columns.Add("gcUnitType", typeof(string));
				oTable.Columns.Add("gcFeatureType", typeof(string));
				oTable.Columns.Add("gcFeature", typeof(string));
				oTable.Columns.Add("gcDefnCriteriaKey", typeof(int));

				// load data into rows
				foreach (IAssetSegmentDefinitionCriteria Crit in SegDefn.Criterias)
				{
					// The key column lets a grid row be passed back to OnAssetTypeUpd.
					oTable.Rows.Add(new object[] { Crit.AssetType.Description, Crit.UnitType, Crit.AssetFeatureType, Crit.AssetFeatureCode, Crit.AssetSegmentDefinitionCriteriaKey });
				}

				// load data to grid
				if (gState == null)
				{
					Grid gCriteria = (Grid)FindControl("gCritieria");
					if (gCriteria != null)
					{
						gCriteria.AddData(oTable, false);
					}
				}
				else if (gState != null)
				{
					gState.ClearData();
					gState.AddData(oTable, false);
				}
			}

			return result;
		}

		
		/// <summary>
		/// The method adds new critieria to Asset Segment Definition Collection
		/// </summary>
		/// <returns></returns>
		[AppletMethod]
		public Result OnAssetTypeAdd()
		{
			Result result = Result.Success;

			// The flag tells OnSaveAssetType whether the modal page is adding a new entry or
			// replacing an existing one.
			SaveStateValue(_ISASSETADD, true);
			IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			if (oCrit != null)
			{
				// The shared criteria component is cleared so the add page opens empty instead of
				// showing the last edited entry.
				oCrit.Clear();
				result = OpenModalWindow(PagePath + "/AssetSegmentDefinitionCriteriaPage.aspx", 600, 400, LoadLocalString("AddAssetType"));
			}

			return result;
		}

		/// <summary>
		/// The method updates criteria.
		/// </summary>
		/// <param name="CriteriaKey">The key of row item in grid.</param>
		/// <returns>Result of processing.</returns>
		[AppletMethod]
		public Result OnAssetTypeUpd(int CriteriaKey)
		{
			Result result = Result.Success;

			SaveStateValue(_ISASSETADD, false);
			IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			IAssetSegmentDefinition segDef = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
			if (oCrit != null && segDef != null)
			{
				oCrit.AssetSegmentDefinitionCriteriaKey = CriteriaKey;
				result = oCrit.LoadByKey();

				if (result.IsSuccess == true)
				{
					result = OpenModalWindow(PagePath + "/AssetSegmentDefinitionCriteriaPage.aspx", 600, 400, LoadLocalString("UpdateAssetType"));
				}
			}

			return result;
		}

		/// <summary>
		/// The method saves criteria to Asset Segment Definition Collection.
		/// </summary>
		/// <returns>Result of procssing.</returns>
		[AppletMethod]
		public Result OnSaveAssetType()
		{
			Result result = Result.Success;

			// This cast expects the flag set by OnAssetTypeAdd or OnAssetTypeUpd, and throws if
			// neither ran in this session.
			bool IsAssetAdd = (bool)GetStateValue(_ISASSETADD);
			IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			IAssetSegmentDefinition segDef = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
			if (oCrit != null && segDef != null)
			{
				// IsValidFeatureType also copies the control values into the criteria, so it must
				// run before the duplicate check compares them.
				if (IsValidFeatureType())
				{
					if (IsAssetAdd == true)
					{
						// The duplicate check skips the entry whose key equals the one being
						// edited, so saving an entry unchanged does not count as a duplicate of
						// itself.
						if (IsDuplicateAssetType() == false)
						{
							IAssetSegmentDefinitionCriteria newCrit = (IAssetSegmentDefinitionCriteria)NewComponent(_COMPONENT_CRITERIA);
							if (newCrit != null)					
							{
								result = newCrit.CopyFrom(oCrit);
								// The new key is the collection count plus one, so it is unique
								// only while no lower key has been removed; after a removal it can
								// match a key already in use.
								newCrit.AssetSegmentDefinitionCriteriaKey = segDef.Criterias.Count+1;
								result += segDef.Criterias.Add(newCrit);
								if (result.IsSuccess == true)
								{
									CloseModalView("OnLoadAssetTypeGrid");
								}
							}
						}
						else
						{							
							string strMessage = "DuplicateEntryFound";

							result += LoadLocalString(ref strMessage, "DuplicateEntryFound");
							result = SetValidationMessage("ddbAssetType", strMessage);
						}
					}
					else
					{
						if (IsDuplicateAssetType() == false)
						{
							IAssetSegmentDefinitionCriteria newCrit = (IAssetSegmentDefinitionCriteria)NewComponent(_COMPONENT_CRITERIA);
							if (newCrit != null)														
							{
								// Editing removes the old entry by its key and adds a copy with
								// the same key, so the grid keeps its row key.
								segDef.Criterias.RemoveByKey(oCrit.AssetSegmentDefinitionCriteriaKey);
								result = newCrit.CopyFrom(oCrit);		
								result = segDef.Criterias.Add(newCrit);
								if (result.IsSuccess == true)
								{
									CloseModalView("OnLoadAssetTypeGrid");
								}
							}
						}
						else
						{							
							string strMessage = "DuplicateEntryFound";

							result += LoadLocalString(ref strMessage, "DuplicateEntryFound");
							result = SetValidationMessage("ddbAssetType", strMessage);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The method cancels critieria.
		/// </summary>
		/// <returns></returns>
		[AppletMethod]
		public Result OnCancelAssetType()
		{
			Result result = Result.Success;

			result = CloseModalView("OnLoadAssetTypeGrid");

			return result;
		}

		/// <summary>
		/// The method validates that asset feature code is valid.
		/// </summary>
		/// <returns>True if if is valid. False otherwise.</returns>
		private bool IsValidFeatureType()
		{
			Result result = Result.Success;
			bool bValid = true;
			IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			if (oCrit != null)
			{
				// The drop-down value is written into Description, while the checks below read the
				// AssetType code.
				oCrit.AssetType.Description = (string)GetControlValue("ddbAssetType");
				if (oCrit.AssetType.AssetType == 100)
				{
					// if asset type is roadway, take the feature code and feature type
					oCrit.AssetFeatureCode = (string)GetControlValue("ebFeature");
					string sType = GetControlValue("ddbRWType") as string;
					switch (sType)
					{	
						case "Asset":
							oCrit.AssetFeatureType = FeatureType.Asset;						
							break;
						case "Attribute":
							oCrit.AssetFeatureType = FeatureType.Attribute;
							break;						
						case "Element":
							oCrit.AssetFeatureType = FeatureType.Element;
							break;
						case "Lane":
							oCrit.AssetFeatureType = FeatureType.Lane;
							break;
						case "Marking":
							oCrit.AssetFeatureType = FeatureType.Marking;
							break;
					}
				}
				else
				{
					string strUnitType = GetControlValue("ebUnitType") as string;
					// An empty unit type box leaves the unit type that was loaded before
					// unchanged.
					if (strUnitType != "")
					{
						oCrit.UnitType = strUnitType;
					}

					oCrit.AssetFeatureType = FeatureType.None;
				}

				result += oCrit.ValidateData();
			}
			// This always returns true; the ValidateData result is collected but does not affect
			// the return value.
			return bValid;
		}		

		/// <summary>
		/// The method validates duplicate asset type entry.
		/// An asset type can be entered in more than one criteria.
		/// </summary>
		/// <returns>True if duplicate entry exists. False otherwise</returns>
		private bool IsDuplicateAssetType()
		{
			bool bDuplicate = false;
			
			IAssetSegmentDefinition segDef = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
			IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);

			if (segDef != null && oCrit != null)
			{
				foreach (IAssetSegmentDefinitionCriteria Crit in segDef.Criterias)
				{
					// A duplicate means the asset type, unit type, feature type and feature code
					// all match. The same asset type may appear again with any of the other values
					// different.
					if (Crit.AssetType.AssetType == oCrit.AssetType.AssetType &&
						Crit.UnitType == oCrit.UnitType && 
						Crit.AssetFeatureType == oCrit.AssetFeatureType &&
						Crit.AssetFeatureCode == oCrit.AssetFeatureCode && 
						Crit.AssetSegmentDefinitionCriteriaKey != oCrit.AssetSegmentDefinitionCriteriaKey)
					{
						bDuplicate = true;
						break;
					}
				}
			}

			return bDuplicate;
		}

		#region Override Functions
		/// <summary>
		/// The method changes value and visibility of serveral controls based on 
		/// selected asset type.
		/// </summary>
		/// <returns>Result of processing.</returns>
		[AppletMethod]
		public Result OnAssetTypeChanged()
		{
			Result result = Result.Success;

			// get the selected asset type
			string sType = (string)GetControlValue("ddbAssetType");

			result = OnAssetTypeChanged(sType);

			return result;
		}

		/// <summary>
		/// The method changes value and visibility of controls based on selected
		/// asset type.
		/// </summary>
		/// <param name="sTypeCode">The asset type selected.</param>
		/// <returns>Result of processing.</returns>
		public Result OnAssetTypeChanged(string sTypeCode)
		{
			Result result = Result.Success;

			IAssetSegmentDefinitionCriteria oCrit = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			if (oCrit != null)
			{
				// Null, empty and "1" (Any) all hide every feature and unit control.
				if (sTypeCode != null && sTypeCode != "" && sTypeCode != "1")
				{
					// 100 is roadway and 101 is roadlines; each shows the feature box and its own
					// feature type list.
					if (sTypeCode == 100.ToString()) // roadway type
					{
						result += SetControlAttribute("ebUnitType", "Visible", false);
						result += SetControlAttribute("ddbRWType", "Visible", true);
						result += SetControlAttribute("ddbRLType", "Visible", false);

						result += SetControlAttribute("ebFeature", "Visible", true);
					}
					else if (sTypeCode == 101.ToString()) // roadlines type
					{
						result += SetControlAttribute("ebUnitType", "Visible", false);
						result += SetControlAttribute("ddbRWType", "Visible", false);						
				
						result += SetControlAttribute("ebFeature", "Visible", true);
						result += SetControlAttribute("ddbRLType", "Visible", true);
					}
					else
					{
						result += SetControlAttribute("ebUnitType", "Visible", true);
						result += SetControlAttribute("ddbRWType", "Visible", false);
						result += SetControlAttribute("ddbRLType", "Visible", false);
						
						result += SetControlAttribute("ebFeature", "Visible", false);

						String tableName = null;
						String subProductFamily = null;
						String relationKey = null;
						Boolean exists = false;

						String assetMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(Converter.CastToInt(sTypeCode));

						String assetName = "";

						// The moniker is stripped of its namespace prefix and the text after the
						// first remaining dot is taken as the asset name; without a dot the name
						// stays empty.
						String barebonesAssetMoniker = assetMoniker.Replace("Welririx.AssetManagement.", "");
						Int32 pkgNameSepIndex = barebonesAssetMoniker.IndexOf(".");

						if(pkgNameSepIndex > 0)
						{
							assetName = barebonesAssetMoniker.Substring(pkgNameSepIndex+1);
						}

						// look up the product family and table used by the unit type search
						result = ServerApplication.GetProductFamilyTableName(oCrit.GetProvider(), assetMoniker, assetName + ".UnitType.Code", ref relationKey,
							ref subProductFamily, ref tableName, ref exists);

						// These attributes point the unit type search at the table found for this
						// asset type.
						result += Page.AddCommand( new CmdSetControlAttribute( "ebUnitType", "searchProdFam", subProductFamily ) );
						result += Page.AddCommand( new CmdSetControlAttribute( "ebUnitType", "searchTable", tableName ) );
					}
				}
				else
				{
					result += SetControlAttribute("ebUnitType", "Visible", false);
					result += SetControlAttribute("ddbRWType", "Visible", false);
					result += SetControlAttribute("ddbRLType", "Visible", false);					
					result += SetControlAttribute("ebFeature", "Visible", false);
				}
			}		
			return result;
		}

		/// <summary>
		/// The method calls popup applet to search feature code (roadway asset, roadway attribute,
		/// element, lane, or marking for RoadWay type).
		/// </summary>
		/// <returns>Result of processing.</returns>
		[AppletMethod]
		public Result OnFeaturePopup()
		{
			Result result = Result.Success;

			string sType = (string)GetControlValue("ddbAssetType");
			// Attribute and asset popups get a single true parameter, while the element, lane and
			// marking popups below are called with two.
			object[] vals = { true};

			// if asset type is roadway
			if (sType == 100.ToString())
			{
				string sFeatureType = GetControlValue("ddbRWType") as string; 
				switch (sFeatureType)
				{				
					case "Attribute":
						result += CallChildApplet("Welririx.AssetManagement.Roadway.AttributeTypePopupApplet", new EventDelegate(AttributeTypePopupClosed), vals);
						break;

					case "Asset":
						result += CallChildApplet("Welririx.AssetManagement.Roadway.AssetTypePopupApplet", new EventDelegate(AssetFeaturePopupClosed), vals);
						break;

					case "Element":
						result = CallChildApplet("Welririx.AssetManagement.Roadway.ElementTypePopupApplet", new EventDelegate(ElementTypePopupClosed), true, true);
						break;

					case "Lane":
						result = CallChildApplet("Welririx.AssetManagement.Roadway.LaneTypePopupApplet", new EventDelegate(LaneTypePopupClosed), true, true);
						break;

					case "Marking":
						result = CallChildApplet("Welririx.AssetManagement.Roadway.MarkingTypePopupApplet", new EventDelegate(MarkingTypePopupClosed), true, true);
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// The method calls popup applet of the selected asset type.
		/// </summary>
		/// <returns>Result of processing.</returns>
		[AppletMethod]
		public Result OnUnitTypePopup()
		{
			Result result = Result.Success;
			string strAssetType = ((object) GetControlValue("ddbAssetType")).ToString();
			if(strAssetType != "")
			{
				string strMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(Converter.CastToInt(strAssetType));
				// Here the asset name is the part after the last dot, unlike OnAssetTypeChanged,
				// which uses the part after the first dot.
				string strAssetName = strMoniker.Substring( strMoniker.LastIndexOf( "." )+ 1 );
				strAssetName += ".UnitType.Code";
				result += SystemPopupSearch(strMoniker, strAssetName);
			}			
			return result;
		}
		#endregion


		/// <summary>
		/// All of the following methods are used for feature code popup results in 
		/// order to handle roadway asset, roadway attribute, element, lane and marking.
		/// </summary>
		/// <param name="val">Parameters from popup applet.</param>
		/// <returns>Result of processings.</returns>
		public Result AssetFeaturePopupClosed(params object[] val)
		{
			Result result = Result.Success;
			Roadway.IAssetType oAssetType = (Roadway.IAssetType)NewComponent("Welririx.AssetManagement.Roadway.AssetType");
			// If the popup returns nothing, key 1 is loaded. The load result is overwritten
			// without being checked before the description is set.
			if (val.Length > 0)
			{
                oAssetType.AssetTypeKey = (int)val[0];
			}
			else
			{
				oAssetType.AssetTypeKey = 1;
			}

			result = oAssetType.LoadByKey();

			result = SetControlValue("ebFeature", oAssetType.AssetTypeKey_Reference.Description);
			return result;
		}

		public Result AttributeTypePopupClosed(params object[] val)
		{
			Result result = Result.Success;
			Roadway.IAttributeType oAttributeType = (Roadway.IAttributeType)NewComponent ("Welririx.AssetManagement.Roadway.AttributeType");
			if (val.Length > 0)
			{
				oAttributeType.AttributeTypeKey = (int)val[0];
			}
			else
			{
				oAttributeType.AttributeTypeKey = 1;
			}
			
			result = oAttributeType.LoadByKey();

			result = SetControlValue("ebFeature", oAttributeType.Code);
			return result;
		}

		public Result MarkingTypePopupClosed(params object[] val)
		{
			Result result = Result.Success;
			Roadway.IMarkingType oMarkingType = (Roadway.IMarkingType)NewComponent ("Welririx.AssetManagement.Roadway.MarkingType");
			if (val.Length > 0)
			{
				oMarkingType.MarkingKey = (int)val[0];
			}
			else
			{
				oMarkingType.MarkingKey = 1;
			}
			
			result = oMarkingType.LoadByKey();
			result = SetControlValue("ebFeature", oMarkingType.Code);

			return result;
		}

		public Result ElementTypePopupClosed(params object[] val)
		{
			Result result = Result.Success;
			Roadway.IElementType oElementType = (Roadway.IElementType)NewComponent ("Welririx.AssetManagement.Roadway.ElementType");
			if (val.Length > 0)
			{
				oElementType.ElementKey = (int)val[0];
			}
			else
			{
				oElementType.ElementKey = 1;
			}
			
			result = oElementType.LoadByKey();
			result = SetControlValue("ebFeature", oElementType.Code);

			return result;
		}

		public Result LaneTypePopupClosed(params object[] val)
		{
			Result result = Result.Success;
			Roadway.ILaneType oLaneType = (Roadway.ILaneType)NewComponent ("Welririx.AssetManagement.Roadway.LaneType");
			if (val.Length > 0)
			{
				oLaneType.LaneKey = (int)val[0];
			}
			else
			{
				oLaneType.LaneKey = 1;
			}
			
			result = oLaneType.LoadByKey();
			result = SetControlValue("ebFeature", oLaneType.Code);
			
			return result;
		}
		#endregion

		/// <summary>
		/// The method validates if the name of Asset Segment Definition exists.
		/// </summary>
		/// <param name="Name">Name of Asset Segmetn Definition.</param>
		/// <returns>True if it does exist. False otherwise.</returns>
		protected bool DoesSegmentDefnNameExist(string Name)
		{
			Result result = Result.Success;
			IAssetSegmentDefinition oSegDef = (IAssetSegmentDefinition)NewComponent(_COMPONENT_SEGMENTDEFN);
			oSegDef.Name = Name;
			result = oSegDef.LoadByID();
			// Any result other than no data found counts as existing, including a failed load.
			return !result.IsNoDataFound;
		}
	
		/// <summary>
		/// The method validates if the name of Asset Segment Definition exists.
		/// </summary>
		/// <param name="Name">Name of Asset Segmetn Definition.</param>
		/// <param name="key">Key of teh exsting Asset Segment Definition.</param>
		/// <returns>True if it does exist. False otherwise.</returns>
		protected bool DoesSegmentDefnNameExist(string Name, int key)
		{
			Result result = Result.Success;
			bool exists = false;
			IAssetSegmentDefinition oSegDef = (IAssetSegmentDefinition)NewComponent(_COMPONENT_SEGMENTDEFN);
			oSegDef.Name = Name;
			result = oSegDef.LoadByID();
			if (result.IsSuccess == true && result.IsNoDataFound == false)
			{
				// A match on the definition's own key is not counted, so a definition can be saved
				// again under its own name.
				if (oSegDef.AssetSegmentDefinitionKey != key)
				{
					exists = true;
				}
			}
			return exists;
		}

		/// <summary>
		/// The method saves changes on Asset Segment Definition Viewer.
		/// </summary>
		/// <returns>Result of processing.</returns>
		[AppletMethod]
		public Result OnSaveSegmentDefn()
		{
			Result result = Result.Success;

			// get component
			IAssetSegmentDefinition oSegDefn = (IAssetSegmentDefinition) CompList.GetByID(_SEGDEFN);

			//when the user clicks save after changing the unit of measure convert length to new metric
			fUOM = Converter.CastToDouble(((object) GetControlValue("ddbUOM")).ToString());
			SaveStateValue("UnitOfMeasure", fUOM);
			SaveStateValue("Length", ((object) GetControlValue("EBLength")).ToString() );
			// The unit box value is a foot multiplier, so length times multiplier gives feet.
			// Example: 2 with a multiplier of 3 gives 6 feet, or 1.8288 meters.
			oSegDefn.MaximumLengthInFeet = Converter.CastToDouble(GetStateValue("Length")) *
				Converter.CastToDouble(((object) GetStateValue("UnitOfMeasure")).ToString());
			// Meters come from the unrounded feet value, and both are then rounded to 4 places
			// separately, so the pair stays consistent within that rounding.
			oSegDefn.MaximumLengthInMeters = oSegDefn.MaximumLengthInFeet * 0.3048;
			oSegDefn.MaximumLengthInFeet = Math.Round(oSegDefn.MaximumLengthInFeet, 4);
			oSegDefn.MaximumLengthInMeters = Math.Round(oSegDefn.MaximumLengthInMeters, 4);

			// The definition has already been dereferenced above, so this check only guards the
			// update; it cannot stop a null reference earlier in this method.
			if (oSegDefn != null)
			{
				if(!result.IsSuccess)
					return result;

				result += oSegDefn.Update();
				result += DefaultUpdateRule();
			}

			return result;
		}

		/// <summary>
		/// This method is used to convert between different lengths.
		/// </summary>
		/// <returns>The result of the method.</returns>
		[AppletMethod]
		public Result ConvertUnit()
		{   
			//initialize result
			Result result = Result.Success;
			try
			{
				//get length multiplers
				double dNewMultiplier = double.Parse((string) GetControlValue("ddbUOM"));
				double dOldMultiplier = GetFromFeet();
				// The unit box values are foot multipliers, so feet divided by the new multiplier
				// gives the new length. Example: 10 yards with multiplier 3 is 30 feet, and
				// picking a multiplier of 1 gives 30 / 1 = 30 feet.
				double dConvertedLength = dOldMultiplier / dNewMultiplier;

				//converted Length
				dConvertedLength = Math.Round(dConvertedLength, 4);
				SetControlValue("EBLength", dConvertedLength);
				
				//save state to log last value.
				SaveStateValue("MostRecentFromValue", dConvertedLength);
				SaveStateValue("CurrentFromUnitOfMeasure", dNewMultiplier);
			}
			catch(Exception e)
			{
				OpenErrorBox(e);
			}

			return result;
		}

		/// <summary>
		/// This method saves the value of length if there is a change in length.
		/// </summary>
		/// <returns>The result of the method.</returns>
		[AppletMethod]
		public Result OnLengthChanged()
		{
			Result result = Result.Success;

			// This cast throws if the length box does not hold a double.
			SaveStateValue("MostRecentFromValue", (double) GetControlValue("EBLength"));

			return result;
		}

		/// <summary>
		/// The method gets the asset type key from asset type description.
		/// </summary>
		/// <param name="sAssetTypeDesc">The asset type description.</param>
		/// <returns>The asset type key.</returns>
		private int GetAssetTypeKey(string sAssetTypeDesc)
		{
			int iAssetType = 0;
			DBOperativeCollection oCriteria;
			IAssetTypeCollection colAssetType = (IAssetTypeCollection)ServerApplication.NewComponent("Welririx.AssetManagement.AssetTypeCollection", CurrentUser);
			oCriteria = new DBOperativeCollection();
			oCriteria.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equals, sAssetTypeDesc));
			colAssetType.Load(oCriteria);
			foreach (IAssetType oAType in colAssetType)
			{
				if (oAType.Description == sAssetTypeDesc)
				{
					iAssetType = oAType.AssetType;
					break;
				}
			}

			return iAssetType;
		}

		/// <summary>
		/// The method gets the control by its partial name.
		/// </summary>
		/// <param name="sName">Partial name of the control.</param>
		/// <returns>Control name.</returns>
		private string GetControlName(string sName)
		{
			string control = "";

			IDictionaryEnumerator Cntls = VContext.ControlValues.GetEnumerator();
			
			if (Cntls != null)
			{
				while (Cntls.MoveNext())
				{
					// The first control whose key ends with the given text is returned; if there
					// is none, the result is an empty string.
					if (Cntls.Key.ToString().EndsWith(sName))
					{
						control = Cntls.Key.ToString();
						break;
					}
				}
			}

			return control;
		}

		//this function is used to convert unit measures to the foot multiplier.
		//takes the measure in the text box multiplies it by the current unit of measure
		//and returns a double.
		private double GetFromFeet()
		{
			//declare lengths as doubles
			double leftUOM = (double) GetStateValue("CurrentFromUnitOfMeasure");
			// This has to be read with CurrentFromUnitOfMeasure, which describes the unit the box
			// is showing now.
			double lengthValue = (double) GetControlValue("EBLength");

			//multiply the two values to get measure in feet
			double toFeet = lengthValue * leftUOM;

			return toFeet;
		}
	}
}
