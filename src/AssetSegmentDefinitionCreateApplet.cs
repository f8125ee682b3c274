/*
 * Runs the web applet behind creating or editing an asset segment definition: a maximum length
 * entered in a chosen unit, plus a list of asset-type criteria. SetDefaultValues registers three
 * shared components in CompList: the definition, a scratch criterion and the purchased asset
 * types. All later handlers fetch these components by ID. The InitView overloads open the create
 * page, and InitialLoad fills that page or the modal criteria page. On the criteria page, add and
 * update work through the scratch criterion, which OnSaveAssetType copies into the definition
 * before the grid is refreshed. Lengths are held in feet and converted through the foot multiplier
 * of the selected unit, and OnSaveSegmentDefn stores feet and metres before adding the definition.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using System.Data;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Information;
using Welririx.Core.Logging;
using Welririx.Core.Configuration;
using Welririx.Core.Business;
using Welririx.Core.Prefs;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// The applet keeps values that must survive between requests in state values such as
	/// "UnitOfMeasure", "Length" and "isModal". It also relies on CompList IDs being registered by
	/// SetDefaultValues before any handler runs.
	/// </summary>
	public class AssetSegmentDefinitionCreateApplet : Welririx.UI.Web.VisualApplet
	{
		/// <summary>
		/// These IDs are the CompList keys under which SetDefaultValues registers the definition,
		/// the scratch criterion and the asset type list. _ISASSETADD is a state key that tells
		/// OnSaveAssetType whether the modal dialog is adding or updating a criterion.
		/// </summary>
		private const string			_SEGDEFN = "AssetSegmentDefinition";
		private const string			_CRITERIA = "AssetSegmentDefinitionCriteria";
		private const string			_ASSETTYPE = "AssetTypeCollection";
		private const string			_ISASSETADD = "IsAssetAdd";

		/// <summary>
		/// This path is appended to PagePath to form the create page URL in every InitView
		/// overload.
		/// </summary>
		protected const string			_PAGE_CREATE	 = "/AssetSegmentDefinitionCreate.aspx";

		/// <summary>
		/// These are full component type names passed to NewComponent to build the definition and
		/// criterion objects.
		/// </summary>
		protected const string			_COMPONENT_SEGDEFN = "Welririx.AssetManagement.AssetSegmentDefinition";
		protected const string			_COMPONENT_CRITERIA = "Welririx.AssetManagement.AssetSegmentDefinitionCriteria";

		/// <summary>
		/// The config file is read from ServerApplication.Path, and its UNITSOFMEASURE entries fill
		/// the unit drop-down.
		/// </summary>
		protected const string			_CONFIGFILENAME = "/AssetManagement.config";

		/// <summary>
		/// Holds the asset type code to preselect on the criteria page. A value of 1 or less means
		/// no type is preselected. It is carried between requests under the "_AssetType" state key.
		/// </summary>
		private int						m_AssetType = 1;

		// Unit of measure multiplier for the length on the create Asset Segment Defn
		private double					fUOM = 1;

		/// <summary>
		/// Opens the create page for a new definition. With no parent delegate it opens as a plain
		/// window; otherwise it opens as a titled modal window. The resulting mode is stored under
		/// "isModal" so that OnSaveSegmentDefn can choose how to finish.
		/// </summary>
		public override Result InitView ()
		{
			Result rslt = Result.Success;

            IAssetSegmentDefinition segdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

            // Update the member variable.
            SaveStateValue("UnitOfMeasure", fUOM);
       
            bool isModal = false;

			if (ParentDelegate == null) 
            {
				rslt = this.OpenWindow(this.PagePath + _PAGE_CREATE, 700, 400);
			} 
            else 
            {
                isModal = true;
				rslt = this.OpenModalWindow(this.PagePath + _PAGE_CREATE, 700, 400, LoadLocalString("CreateAssetSegmentDefinition"));
			}

            // OnSaveSegmentDefn reads this flag back. When it is false the save returns to the
            // home page, and when it is true it shows a message box whose OK calls OnClickOk.
            SaveStateValue("isModal", isModal);

			return rslt;
		}

		/// <summary>
		/// Opens the create page as a larger non-modal window and remembers the given asset type
		/// code. InitialLoad on the criteria page then preselects that code in ddbAssetType.
		/// </summary>
		public Result InitView(object AssetTypeCode)
		{
			Result rslt = Result.Success;

            IAssetSegmentDefinition segdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

            // Update the member variable.
            SaveStateValue("UnitOfMeasure", fUOM);

			rslt = this.OpenWindow(this.PagePath + _PAGE_CREATE, 800, 636);
			// This is set after OpenWindow, and SaveStateSettings later persists it under
			// "_AssetType".
			m_AssetType = Converter.CastToInt(AssetTypeCode);

			return rslt;
		}

		/// <summary>
		/// Loads an existing definition by key into the shared definition component and switches
		/// the current view to the create page. The page is not opened as a new window here. If
		/// LoadByKey fails, the view page is left unchanged and the failing result is returned.
		/// </summary>
		public Result InitView(int oSegDefnKey)
		{
			Result rslt = Result.Success;

			IAssetSegmentDefinition oSegDefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
			if (oSegDefn != null)
			{	
				oSegDefn.AssetSegmentDefinitionKey = oSegDefnKey;
				rslt += oSegDefn.LoadByKey();
				if (rslt.IsSuccess)
				{
					IAssetSegmentDefinitionCriteriaCollection colCriteria = oSegDefn.Criterias;
					if (colCriteria != null)
					{
						foreach (IAssetSegmentDefinitionCriteria oCriteria in colCriteria)
						{
							int nKey = oCriteria.AssetSegmentDefinitionCriteriaKey;
						}
					}
					// The stored length is in feet, and it is paired with the current multiplier
					// so that InitialLoad can display it and seed the conversion state.
					SaveStateValue("Length", oSegDefn.MaximumLengthInFeet);
					SaveStateValue("UnitOfMeasure", fUOM);

					string page = PagePath + _PAGE_CREATE;
					rslt = this.SetViewPage(page);
				}
			}


			return rslt;
		}

		/// <summary>
		/// Fills whichever page is being shown. On the criteria page it sets control visibility and
		/// values from the scratch criterion or from m_AssetType. On the create page it builds the
		/// unit drop-down and shows the saved length. The base InitialLoad runs last, after the
		/// controls are prepared.
		/// </summary>
		protected override Welririx.Core.Result InitialLoad()
		{
			Result rslt = Result.Success;

			if (Page.ViewPage == "AssetSegmentDefinitionCriteriaPage.aspx")
			{
                IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
				if (criteria != null)
				{   
					// A type code above 1 means the scratch criterion already holds a type, as it
					// does after OnAssetTypeUpd copies an existing criterion into it.
					if (criteria.AssetType.AssetType > 1)
					{
						rslt = OnAssetTypeChanged(criteria.AssetType.AssetType.ToString());
						// Code 100 is the roadway type, as the comment in OnFeaturePopup states.
						// Roadway criteria use a feature type and a feature code instead of a unit
						// type.
						if (rslt.IsSuccess == true && criteria.AssetType.AssetType == 100)
						{
							// These drop-down texts are the same strings that IsValidFeatureType
							// maps back to FeatureType values, so the two switches must stay in
							// step.
							switch (criteria.AssetFeatureType)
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
							SetControlValue("ebFeature", criteria.AssetFeatureCode);
                        }
                        else if (rslt == Result.Success)
						{
                            rslt += SetControlValue("ebUnitType", criteria.UnitType);
						}

                        IAssetTypeCollection colAssetTypes = CompList.GetById<IAssetTypeCollection>(_ASSETTYPE);
						if (colAssetTypes != null)
						{
							// Removes the entry keyed 1, which the other branch adds as an empty
							// placeholder, so an already typed criterion cannot be switched back
							// to it.
							colAssetTypes.RemoveByKey(1);
						}
					}
					else
					{
						IAssetTypeCollection colAssetTypes = CompList.GetById<IAssetTypeCollection>(_ASSETTYPE);
						if (colAssetTypes != null)
						{
							// FindByKey returns a null segtype when key 1 is absent. In that case
							// an empty type with code 1 is added so the drop-down offers a
							// no-selection entry. OnAssetTypeChanged hides all type-specific
							// controls for the code "1".
							rslt = colAssetTypes.FindByKey(1, out IAssetType segtype);
							if (segtype == null)
							{
								segtype = this.NewComponent<IAssetType>();
								segtype.AssetType = 1;
								segtype.ComponentTypeCode = "";
								segtype.Description = "";
								colAssetTypes.Add(segtype);
							}
						}

						DropDownBox ddbAssetType = FindControl("ddbAssetType") as DropDownBox;
						if (ddbAssetType != null)
						{
							if (m_AssetType > 1)
							{
								ddbAssetType.DefaultValue = m_AssetType.ToString();
								rslt = OnAssetTypeChanged(m_AssetType.ToString());
							}
							else
							{
								// With no preselected type the drop-down defaults to the
								// placeholder "1", and all four type-specific controls are hidden
								// to match.
								ddbAssetType.DefaultValue = "1";
	
								rslt += SetControlAttribute("ebUnitType", "Visible", false);
								rslt += SetControlAttribute("ddbRWType", "Visible", false);
								rslt += SetControlAttribute("ddbRLType", "Visible", false);
								rslt += SetControlAttribute("ebFeature", "Visible", false);
							}
						}
					}	
				}
			}
			else 
			{
                IAssetSegmentDefinition oSegdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
				
				// Setup the UOM drop down box.
				AssetSegmentDefinitionCreate page = Page as AssetSegmentDefinitionCreate;
				DropDownBox ddbUOM = page.UOMbox;

				// The list is cleared first so that reloading the page does not append a second
				// copy of every unit.
				ddbUOM.Items.Clear();

				System.Xml.XmlDocument doc = null;
				rslt += XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + _CONFIGFILENAME, ref doc);
				if (rslt.IsSuccess == true)
				{
					// Each UOM node's name attribute is resolved as a LENGTH unit. Names that
					// GetConfigUOM cannot resolve are skipped.
					XmlNodeList nodes = doc.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM");
					foreach (XmlNode node in nodes)
					{
						UnitOfMeasure uom = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", node.Attributes["name"].Value);
						if (uom != null)
						{
							LinearUnit linearUOM = (LinearUnit)uom;
							double footMultiplier = linearUOM.FootMultiplier;
							string strFootMultiplier = footMultiplier.ToString();


							// Each item shows the unit name and carries the unit's foot multiplier
							// as text. For example, a unit equal to 3 feet has the value "3".
							// OnSaveSegmentDefn and ConvertUnit parse these values back as
							// numbers.
							DropDownItem item = new DropDownItem(uom.UnitName, strFootMultiplier);
							ddbUOM.Items.Add(item);
						}
					}
				}

				object ouom = CurrentUser.Preferences.Get(new String[] { "Welririx8", "Roadway", "UnitOfMeasure" });
				string strUOM;
				if (ouom == null)
				{
					strUOM = "Feet";
				}
				else
				{
					strUOM = (string)ouom;
				}
				if (strUOM.StartsWith("DM:"))
					strUOM = (string)CurrentUser.Preferences.Get(new String[] { "Welririx8", "Roadway", "BottomRulerUOM" });

				LinearUnit uom1 = ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(strUOM);
				double fCurrntUOM = uom1 != null ? uom1.FootMultiplier : 1.0;
				if (uom1 == null)
				{
					strUOM = "Feet";
				}
				// The saved multiplier becomes the unit that the length box currently shows.
				// GetFromFeet reads it to turn the box value back into feet.
				SaveStateValue("CurrentFromUnitOfMeasure", Converter.CastToDouble(GetStateValue("UnitOfMeasure")));

                SaveStateValue("MostRecentFromValue", Converter.CastToDouble(GetStateValue("Length")));
                // Selects the drop-down item whose value text equals the saved multiplier, such as
                // "1" for feet. A match therefore depends on the multiplier having the same string
                // form used when the items were built.
                SetControlValue("ddbUOM", GetStateValue("UnitOfMeasure").ToString());
                SetControlValue("EBLength", Converter.CastToDouble(GetStateValue("Length")));
            }

			rslt = base.InitialLoad();

			return rslt;
		}

		/// <summary>
		/// Runs after the base defaults succeed. It creates the definition with
		/// ProcessCollectionsRecursively set, creates an empty scratch criterion and loads the
		/// asset types. Only the purchased subset of types is registered under _ASSETTYPE. If Load
		/// fails, that ID is not registered, and the callers that check for null skip their
		/// type-list work.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result rslt = Result.Success;

            rslt = base.SetDefaultValues();
			if (rslt.IsSuccess == true)
			{
				IAssetSegmentDefinition oAssetSegmentDefn = (IAssetSegmentDefinition)NewComponent(_COMPONENT_SEGDEFN);
				if (oAssetSegmentDefn != null)
				{
                    oAssetSegmentDefn.ProcessCollectionsRecursively = true;
                    CompList.Add(oAssetSegmentDefn, _SEGDEFN);
				}

				IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)NewComponent(_COMPONENT_CRITERIA);
				if (criteria != null)
				{
                    CompList.Add(criteria, _CRITERIA);
				}

				IAssetTypeCollection oAssetTypes = ServerApplication.NewComponent<IAssetTypeCollection>();
				rslt += oAssetTypes.Load();
				if (rslt.IsSuccess == true)
				{
					CompList.Add(oAssetTypes.GetPurchasedAssetTypesCollection(), _ASSETTYPE);
				}
			}

			return rslt;
		}

		/// <summary>
		/// Restores m_AssetType from state before the base restores its own settings. It pairs with
		/// SaveStateSettings, which writes the same key.
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			m_AssetType = Converter.CastToInt(GetStateValue("_AssetType"));


            return base.RetrieveStateSettings();
		}

		protected override void SaveStateSettings(bool final)
		{
			SaveStateValue("_AssetType", m_AssetType); 

			base.SaveStateSettings(final);
		}

		/// <summary>
		/// Clears every state key this applet writes, then runs the base cleanup. Any exception is
		/// reported in a message box together with its text instead of propagating.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			try
			{
			    ClearStateValue(_ISASSETADD);
			    ClearStateValue("_AssetType"); 
			    ClearStateValue("UnitOfMeasure");
 
			    ClearStateValue("Length");

			    // Reseting the state of the current unit of measure.
			    ClearStateValue("CurrentFromUnitOfMeasure");

			    // Reseting the state of the converted length.
			    ClearStateValue("MostRecentFromValue");

                base.CleanUpStateSettings();
			}
			catch(Exception e)
			{
				string value = ServerApplication.Strings.LoadLocalString("PageCleanupFail", this);
				this.OpenMessageBox(value + " " + e.ToString());
			}
		}

		#region CustomizedMethod.

		/// <summary>
		/// Rebuilds the criteria grid from the definition's Criterias. It is named as the callback
		/// in CloseModalView after a criterion is saved or the dialog is cancelled. Column names
		/// match the grid's column IDs, and the last column keeps each criterion key.
		/// </summary>
		public Result OnLoadAssetTypeGrid()
		{
			Result rslt = Result.Success;

			IAssetSegmentDefinition oSegdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
			if (oSegdefn != null)
			{	
				GridState oGridState = GetControlValue("gCritieria") as GridState;

				DataTable dt = new DataTable();
				dt.Columns.Add("gcAssetType", typeof(string));
				dt.Columns.Add("gcUnitType", typeof(string));
				dt.Columns.Add("gcFeatureType", typeof(string));
				dt.Columns.Add("gcFeature", typeof(string));
				dt.Columns.Add("gcDefnCriteriaKey", typeof(int));

				foreach (IAssetSegmentDefinitionCriteria oCriteria in oSegdefn.Criterias)
				{
					dt.Rows.Add(new object[] { oCriteria.AssetType.Description, 
											   oCriteria.UnitType,
											   oCriteria.AssetFeatureType,
											   oCriteria.AssetFeatureCode,
											   oCriteria.AssetSegmentDefinitionCriteriaKey
					});
				}

				// With no posted grid state, the data is added to the grid control directly.
				// Otherwise the posted state is cleared and refilled so rows are not duplicated.
				if (oGridState == null)
				{
					Grid oAssetTypeGrid = (Grid)FindControl("gCritieria");
					if (oAssetTypeGrid != null)
					{
						oAssetTypeGrid.AddData(dt, false);
					}
				}
				else
				{
					oGridState.ClearData();
					oGridState.AddData(dt, false);
				}
			}

			return rslt;
		}

		/// <summary>
		/// Marks the dialog as an add, empties the scratch criterion and opens the criteria page as
		/// a modal window. The page then edits the scratch criterion rather than any entry in the
		/// definition.
		/// </summary>
		public Result OnAssetTypeAdd()
		{
			Result rslt = Result.Success;

			SaveStateValue(_ISASSETADD, true);

			IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			if (criteria != null)
			{
                criteria.Clear();
				rslt = this.OpenModalWindow(this.PagePath + "/AssetSegmentDefinitionCriteriaPage.aspx", 600, 400, this.LoadLocalString("AddAssetType"));
			}

			return rslt;
		}

		/// <summary>
		/// Marks the dialog as an update and copies the criterion with the given key into the
		/// scratch criterion before opening the dialog. If no key matches, the scratch criterion
		/// keeps its earlier contents and the dialog still opens.
		/// </summary>
		public Result OnAssetTypeUpd(int CriteriaKey)
		{
			Result rslt = Result.Success;

			SaveStateValue(_ISASSETADD, false);

            IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
            IAssetSegmentDefinition oSegdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

			if ((criteria != null && oSegdefn != null))
			{
				foreach (IAssetSegmentDefinitionCriteria oCriteria in oSegdefn.Criterias)
				{
					if (oCriteria.AssetSegmentDefinitionCriteriaKey == CriteriaKey)
					{
						rslt = criteria.CopyFrom(oCriteria);
						break;
					}
				}

				if (rslt.IsSuccess == true)
				{
					rslt = this.OpenModalWindow(this.PagePath + "/AssetSegmentDefinitionCriteriaPage.aspx", 600, 400, this.LoadLocalString("UpdateAssetType"));
				}
			}

			return rslt;
		}

		/// <summary>
		/// Saves the dialog's scratch criterion into the definition. IsValidFeatureType first
		/// copies the control values into the scratch criterion, and IsDuplicateAssetType then
		/// compares it against the list. When the save succeeds the modal closes and the grid is
		/// rebuilt.
		/// </summary>
		public Result OnSaveAssetType()
		{
			Result rslt = Result.Success;
			bool bIsAdd = (bool)GetStateValue(_ISASSETADD);
            IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
            IAssetSegmentDefinition oSegdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

			if ((criteria != null && oSegdefn != null) && IsValidFeatureType() == true)
			{
				if (bIsAdd == true)
				{
					if (this.IsDuplicateAssetType() == false)
					{
						IAssetSegmentDefinitionCriteria newCriteria = (IAssetSegmentDefinitionCriteria)NewComponent(_COMPONENT_CRITERIA);
						if (newCriteria != null)
						{
							rslt = newCriteria.CopyFrom(criteria);
                            // The key is the largest key in the list plus one, so the new criterion gets a key
                            // IsDuplicateAssetType and RemoveByKey can tell apart from the others
                            // in the list.
                            int nMaxKey = 0;
                            foreach (IAssetSegmentDefinitionCriteria oExisting in oSegdefn.Criterias)
                                nMaxKey = Math.Max(nMaxKey, oExisting.AssetSegmentDefinitionCriteriaKey);
                            // For example, with existing keys 1, 2 and 5 the new key is 6. With an
                            // empty list it is 1.
                            newCriteria.AssetSegmentDefinitionCriteriaKey = nMaxKey + 1;
							rslt += oSegdefn.Criterias.Add(newCriteria);
							if (rslt.IsSuccess == true)
							{
								this.CloseModalView("OnLoadAssetTypeGrid");
							}
						}
					}
					else
					{
						// On a duplicate, no criterion is added, and the localized message is
						// attached to ddbAssetType as a validation message.
						string error_msg = "DuplicateEntryFound";
						rslt = rslt + LoadLocalString(ref error_msg, "DuplicateEntryFound");
						rslt = SetValidationMessage("ddbAssetType", error_msg);
					}
				}
				else
				{
					if (this.IsDuplicateAssetType() == false)
					{
						IAssetSegmentDefinitionCriteria newCriteria1 = (IAssetSegmentDefinitionCriteria)NewComponent(_COMPONENT_CRITERIA);
						if (newCriteria1 != null)
						{	
                            // Removing by the scratch criterion's key before adding the copy means
                            // the list never holds two criteria with that key. The copy keeps the
                            // key it had.
                            oSegdefn.Criterias.RemoveByKey(criteria.AssetSegmentDefinitionCriteriaKey);
							rslt = newCriteria1.CopyFrom(criteria);
                            rslt = oSegdefn.Criterias.Add(newCriteria1);
							if (rslt.IsSuccess == true)
							{
								this.CloseModalView("OnLoadAssetTypeGrid");
							}
						}
					}
					else
					{
						string error_msg = "DuplicateEntryFound";
						rslt = rslt + this.LoadLocalString(ref error_msg, "DuplicateEntryFound");
						rslt = SetValidationMessage("ddbAssetType", error_msg);
					}
				}
			}

			return rslt;
		}

		public Result OnCancelAssetType()
		{
			Result rslt = Result.Success;

			rslt = this.CloseModalView("OnLoadAssetTypeGrid");
			return rslt;
		}

		/// <summary>
		/// Reads the dialog controls into the scratch criterion and then runs its ValidateData.
		/// Roadway types (code 100) take a feature code and a feature type. Any other type takes
		/// the unit type when the box is not empty and gets FeatureType.None.
		/// </summary>
		private bool IsValidFeatureType()
		{
			Result rslt = Result.Success;
			bool bValid = true;

            IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			if (criteria != null)
			{
				// Set AssetType Description
				criteria.AssetType.Description = (string)GetControlValue("ddbAssetType");

				if (criteria.AssetType.AssetType == 100)
				{
					// Get AssetTypeCode
					criteria.AssetFeatureCode = (string)GetControlValue("ebFeature");

					// Get AssetFeatureType
					string sRoadwayFeatureType = GetControlValue("ddbRWType") as string;
					// Drop-down text that matches none of these cases leaves AssetFeatureType as
					// it was.
					switch (sRoadwayFeatureType)
					{
						case "Asset":
							criteria.AssetFeatureType = FeatureType.Asset;
							break;
						case "Attribute":
							criteria.AssetFeatureType = FeatureType.Attribute;
							break;
						case "Element":
							criteria.AssetFeatureType = FeatureType.Element;
							break;
						case "Lane":
							criteria.AssetFeatureType = FeatureType.Lane;
							break;
						case "Marking":
							criteria.AssetFeatureType = FeatureType.Marking;
							break;
						default:
							break;
					}
				}
				else
				{
					string sUnitType = GetControlValue("ebUnitType") as string;
					if (sUnitType != "")
					{
						criteria.UnitType = sUnitType;
					}

					criteria.AssetFeatureType = FeatureType.None;
				}

				rslt += criteria.ValidateData();

			}

			return bValid;
		}

		/// <summary>
		/// A criterion counts as a duplicate when type, unit type, feature type and feature code
		/// all match. A criterion with the same key is excluded, so an update does not collide with
		/// its own earlier entry. For example, editing key 3 without changes is allowed, but an
		/// identical criterion under key 4 is rejected.
		/// </summary>
		private bool IsDuplicateAssetType()
		{
			bool bIsDup = false;

            IAssetSegmentDefinition oSegdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);
            IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);

			if ((oSegdefn != null && criteria != null))
			{	
				foreach (IAssetSegmentDefinitionCriteria oCriteria in oSegdefn.Criterias)
				{
					if (oCriteria.AssetType.AssetType == criteria.AssetType.AssetType
						&& oCriteria.UnitType == criteria.UnitType
						&& oCriteria.AssetFeatureType == criteria.AssetFeatureType
						&& oCriteria.AssetFeatureCode == criteria.AssetFeatureCode
						&& oCriteria.AssetSegmentDefinitionCriteriaKey != criteria.AssetSegmentDefinitionCriteriaKey)
					{
						bIsDup = true;
						break;
					}
				}
			}

			return bIsDup;
		}

		/// <summary>
		/// Handles a change to the type drop-down by passing its selected code to the overload
		/// below. InitialLoad calls that overload directly.
		/// </summary>
		public Result OnAssetTypeChanged()
		{
			Result rslt = Result.Success;

			string sValue = (string)GetControlValue("ddbAssetType");

			rslt = OnAssetTypeChanged(sValue);

			return rslt;
		}

		/// <summary>
		/// Shows the controls that fit the type code. Null, empty or "1" hides all four controls.
		/// "100" shows the roadway feature type and feature box. Any other code shows the unit type
		/// box and points its search at the table that holds that type's unit codes.
		/// </summary>
		public Result OnAssetTypeChanged(string sTypeCode)
		{
			Result rslt = Result.Success;

			IAssetSegmentDefinitionCriteria criteria = (IAssetSegmentDefinitionCriteria)CompList.GetByID(_CRITERIA);
			if (criteria != null)
			{
				if (sTypeCode != null && sTypeCode != "" && sTypeCode != "1")
				{
					if (sTypeCode == 100.ToString())
					{
						rslt += this.SetControlAttribute("ebUnitType", "Visible", false);
						rslt += this.SetControlAttribute("ddbRWType", "Visible", true);
						rslt += this.SetControlAttribute("ddbRLType", "Visible", false);
						rslt += this.SetControlAttribute("ebFeature", "Visible", true);
					}
					else
					{
						rslt += this.SetControlAttribute("ebUnitType", "Visible", true);
						rslt += this.SetControlAttribute("ddbRWType", "Visible", false);
						rslt += this.SetControlAttribute("ddbRLType", "Visible", false);
						rslt += this.SetControlAttribute("ebFeature", "Visible", false);

						//Populate Possible Asset Units for selected Asset Type
						string assemblyModal = "";
						string baseType = "";
						string searchAssemblyName = "";
						string columnName = "";
						string searchTableName = "";
						string className = "";
						string strModal = "";
						int index = 0;

						assemblyModal = BaseClassUtil.GetAssetMonikerFromTypeCode(Converter.CastToInt(sTypeCode));

						// Strips the namespace prefix and splits at the first dot. For example,
						// "Welririx.AssetManagement.X.Y" gives "X.Y" and the class name "Y".
						// Without a dot, className stays empty and the lookup column becomes
						// ".UnitType.Code".
						strModal = assemblyModal.Replace("Welririx.AssetManagement.", "");
						index = strModal.IndexOf(".");
						if (index > 0)
						{
							baseType = strModal.Substring(0, index);
							className = strModal.Substring(index + 1);
						}

						baseType = null;
						searchTableName = null;
						searchAssemblyName = null;
						columnName = null;
						// GetProductFamilyTableName writes columnName, searchAssemblyName,
						// searchTableName and bMultiForeignKey through its ref parameters.
						bool bMultiForeignKey = false;
						//get the unit of measure drop down values

						rslt = ServerApplication.GetProductFamilyTableName(
							criteria.GetProvider(),
							assemblyModal,
							className + ".UnitType.Code",
							ref columnName,
							ref searchAssemblyName,
							ref searchTableName,
							ref bMultiForeignKey
							);

						// These page commands set the unit type box's searchProdFam and
						// searchTable attributes, so its search opens on the lookup table just
						// found.
						rslt += this.Page.AddCommand(
							new CmdSetControlAttribute("ebUnitType", // Input control name
								"searchProdFam", searchAssemblyName));
						rslt += this.Page.AddCommand(
							new CmdSetControlAttribute("ebUnitType", // Input control name
								"searchTable", searchTableName));
					}
				}
				else
				{
					rslt += this.SetControlAttribute("ebUnitType", "Visible", false);
					rslt += this.SetControlAttribute("ddbRWType", "Visible", false);
					rslt += this.SetControlAttribute("ddbRLType", "Visible", false);
					rslt += this.SetControlAttribute("ebFeature", "Visible", false);
				}
			}

			return rslt;
		}

		/// <summary>
		/// Opens the roadway feature popup that matches the chosen feature type, and only when the
		/// roadway type (100) is selected. Each popup's close delegate writes the chosen feature
		/// into ebFeature. The attribute and asset popups receive {true, true}, and the others
		/// receive a single true.
		/// </summary>
		public Result OnFeaturePopup()
		{
			Result rslt = Result.Success;

			string sAssetType = (string)GetControlValue("ddbAssetType");

			//if roadway asset type is selected
			if (sAssetType == 100.ToString())
			{
				//get roadway feature type
				object[] pbCallbackParams = new object[1];
				pbCallbackParams[0] = true;
				string sRoadwayFeatureType = GetControlValue("ddbRWType") as string;
				switch (sRoadwayFeatureType)
				{
					case "Attribute":
						//call attribute popup
						rslt += this.CallChildApplet("Welririx.AssetManagement.Roadway.AttributeTypePopupApplet", 
							new Welririx.UI.Web.Events.EventDelegate(AttributeTypePopupClosed), 
							new object[]{true, true}
						);
						break;
					case "Asset":
						//call asset popup
						rslt += this.CallChildApplet("Welririx.AssetManagement.Roadway.AssetTypePopupApplet", 
							new Welririx.UI.Web.Events.EventDelegate(AssetFeaturePopupClosed), new object[]{true, true});
						break;
					case "Element":
						//call element popup
						rslt = this.CallChildApplet("Welririx.AssetManagement.Roadway.ElementTypePopupApplet", 
							new Welririx.UI.Web.Events.EventDelegate(ElementTypePopupClosed), pbCallbackParams);
						break;
					case "Lane":
						//call lane popup
						rslt = this.CallChildApplet("Welririx.AssetManagement.Roadway.LaneTypePopupApplet", 
							new Welririx.UI.Web.Events.EventDelegate(LaneTypePopupClosed), pbCallbackParams);
						break;
					case "Marking":
						//call marking popup
						rslt = this.CallChildApplet("Welririx.AssetManagement.Roadway.MarkingTypePopupApplet", 
							new Welririx.UI.Web.Events.EventDelegate(MarkingTypePopupClosed), pbCallbackParams);
						break;
					default:
						break;
				}
			}

			return rslt;
		}

		/// <summary>
		/// Opens a system search for the selected type's unit codes. The column is built from the
		/// last segment of the moniker; for example, a moniker ending ".Pole" gives
		/// "Pole.UnitType.Code". An empty type code opens nothing.
		/// </summary>
		public Result OnUnitTypePopup()
		{
			Result rslt = Result.Success;

			string sAssetType = GetControlValue("ddbAssetType").ToString();
			if (sAssetType != "")
			{
				string sAssetMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(Converter.CastToInt(sAssetType));
				string sColumnName = ((sAssetMoniker.Substring(sAssetMoniker.LastIndexOf(".") + 1) + ".UnitType.Code"));
				rslt += this.SystemPopupSearch(sAssetMoniker, sColumnName);
			}

			return rslt;
		}

		/// <summary>
		/// Each popup-closed handler takes the chosen key from the first callback value, or uses
		/// key 1 when no value is passed. It then loads that record and writes it to ebFeature.
		/// This handler writes the referenced type's description, while the other four write the
		/// record's Code.
		/// </summary>
		public Result AssetFeaturePopupClosed(params object[] val)
		{
			Result rslt = Result.Success;

			AssetManagement.Roadway.IAssetType asst = (AssetManagement.Roadway.IAssetType )this.NewComponent("Welririx.AssetManagement.Roadway.AssetType");
			if (val.Length > 0)
			{
				asst.AssetTypeKey = (int)val[0];
			}
			else
			{
				asst.AssetTypeKey = 1;
			}

			rslt = asst.LoadByKey();
			
			rslt = SetControlValue("ebFeature", asst.AssetTypeKey_Reference.Description);

			return rslt;
		}

		public Result AttributeTypePopupClosed(params object[] val)
		{
			Result rslt = Result.Success;

			AssetManagement.Roadway.IAttributeType atr = (AssetManagement.Roadway.IAttributeType)this.NewComponent("Welririx.AssetManagement.Roadway.AttributeType");
			if (val.Length > 0)
			{
				atr.AttributeTypeKey = (int)val[0];
			}
			else
			{
				atr.AttributeTypeKey = 1;
			}
			rslt = atr.LoadByKey();

			rslt = SetControlValue("ebFeature", atr.Code);

			return rslt;
		}

		public Result MarkingTypePopupClosed(params object[] val)
		{
			Result rslt = Result.Success;

			AssetManagement.Roadway.IMarkingType mrk = (AssetManagement.Roadway.IMarkingType )this.NewComponent("Welririx.AssetManagement.Roadway.MarkingType");
			if (val.Length > 0)
			{
				mrk.MarkingKey = (int)val[0];
			}
			else
			{
				mrk.MarkingKey = 1;
			}
			rslt = mrk.LoadByKey();
			rslt = SetControlValue("ebFeature", mrk.Code);

			return rslt;
		}

		public Result ElementTypePopupClosed(params object[] val)
		{
			Result rslt = Result.Success;

			AssetManagement.Roadway.IElementType elm = (AssetManagement.Roadway.IElementType )this.NewComponent("Welririx.AssetManagement.Roadway.ElementType");
			if (val.Length > 0)
			{
				elm.ElementKey = (int)val[0];
			}
			else
			{
				elm.ElementKey = 1;
			}
			rslt = elm.LoadByKey();
			rslt = SetControlValue("ebFeature", elm.Code);

			return rslt;
		}

		public Result LaneTypePopupClosed(params object[] val)
		{
			Result rslt = Result.Success;

			AssetManagement.Roadway.ILaneType lan = (AssetManagement.Roadway.ILaneType )this.NewComponent("Welririx.AssetManagement.Roadway.LaneType");
			if (val.Length > 0)
			{
				lan.LaneKey = (int)val[0];
			}
			else
			{
				lan.LaneKey = 1;
			}
			rslt = lan.LoadByKey();
			rslt = SetControlValue("ebFeature", lan.Code);

			return rslt;
		}

		/// <summary>
		/// Converts the entered length to feet and metres and adds the definition. Feet equal the
		/// length times the selected unit's foot multiplier, and metres equal feet times 0.3048,
		/// each rounded to four places. For example, a length of 2 in a unit with multiplier 3
		/// gives 6 feet and 1.8288 metres.
		/// </summary>
		public Result OnSaveSegmentDefn()
		{
			Result rslt = Result.Success;

            IAssetSegmentDefinition segdefn = (IAssetSegmentDefinition)CompList.GetByID(_SEGDEFN);

			// The drop-down value is the unit's foot multiplier as text, as built in InitialLoad.
			fUOM = Converter.CastToDouble(((string)GetControlValue("ddbUOM")).ToString());

			SaveStateValue("UnitOfMeasure", fUOM);
			
            SaveStateValue("Length", ((object)GetControlValue("EBLength")).ToString());

			// converting to feet back to system UOM on the way out
            segdefn.MaximumLengthInFeet = (Converter.CastToDouble(GetStateValue("Length")) * Converter.CastToDouble(GetStateValue("UnitOfMeasure").ToString()));
            segdefn.MaximumLengthInMeters = (segdefn.MaximumLengthInFeet * 0.3048);


            segdefn.MaximumLengthInFeet = System.Math.Round(segdefn.MaximumLengthInFeet, 4);
            segdefn.MaximumLengthInMeters = System.Math.Round(segdefn.MaximumLengthInMeters, 4);


			if (segdefn != null)
			{
				if (rslt.IsSuccess == false)
				{
					return rslt;
				}

				// "isModal" was written by the parameterless InitView and decides between
				// returning home and showing a message box whose OK callback is OnClickOk.
				string s = Converter.CastToString(GetStateValue("isModal"));
				bool isModal = Converter.StringToBoolean(s);

				rslt = segdefn.Add();
				if (rslt.IsSuccess == true)
				{
					string msg = "SegmentDefinitionSaved";
					rslt += this.LoadLocalString(ref msg, "SegmentDefinitionSaved");
                    if (!isModal)
                    {
                        ReturnToHomePage();
                        this.OpenMessageBox(msg);
                    }
                    else
                    {
                        this.OpenMessageBox(msg, new EventDelegate(OnClickOk), CmdShowMessageBox.MessageBoxButton.OK);
                    }
				}
			}

			return rslt;
		}

		/// <summary>
		/// Runs when the post-save message box is acknowledged. Only when the callback passes
		/// parameters does it close this modal view, naming the lookup applet and its
		/// "AddSegmentDefn" handler.
		/// </summary>
		public Result OnClickOk(params object[] p_params)
		{
			Result rslt = Result.Success;
			if (p_params != null && p_params.Length > 0)
			{
				rslt += this.CloseModalView(
					"AssetSegmentDefinitionLookupApplet",
					"Welririx.AssetManagement.AssetSegmentDefinitionLookupApplet",
					"AddSegmentDefn");
			}

			return rslt;
		}

		/// <summary>
		/// Re-expresses the shown length in the newly selected unit. It converts the box value to
		/// feet with the previous unit's multiplier, divides by the new multiplier and rounds to
		/// four places. It then records the new unit as current. For example, 6 shown with
		/// multiplier 1 becomes 2 when the multiplier 3 is chosen. Exceptions are shown in an error
		/// box, and the result stays Success.
		/// </summary>
		public Result ConvertUnit()
		{
			Result rslt = Result.Success;

			try
			{
                double dDoNotUse1 = (double)GetControlValue("EBLength");
                double dDoNotUse2 = (double)GetStateValue("MostRecentFromValue");

				double nToValue = Double.Parse((string)GetControlValue("ddbUOM"));

				//Get the Length In Feet, to convert them to the required unit.
				double dFromFeet = GetFromFeet();
				double nResult = dFromFeet / nToValue;

				nResult = System.Math.Round(nResult, 4);

				SetControlValue("EBLength", nResult);
                SaveStateValue("MostRecentFromValue", nResult);
                // Recording the new multiplier is needed so that the next conversion starts from
                // the unit now shown rather than the original one.
                SaveStateValue("CurrentFromUnitOfMeasure", nToValue);
            }
			catch(Exception err)
			{
				this.OpenErrorBox(err);
			}

			return rslt;
		}
        
        /// <summary>
        /// Records the typed length as the most recent value in the current unit.
        /// </summary>
        public Result OnLengthChanged()
        {
            Result rslt = Result.Success;
            SaveStateValue("MostRecentFromValue", (double)GetControlValue("EBLength"));
            return rslt;
        }

		/// <summary>
		/// Loads the asset types whose description equals the given text and returns the type code
		/// of the first exact match. It returns 0 when there is none.
		/// </summary>
		private int GetAssetTypeKey(string sAssetTypeDesc)
		{
			int iRet = 0;

			IAssetTypeCollection objType = (IAssetTypeCollection)ServerApplication.NewComponent("Welririx.AssetManagement.AssetTypeCollection",this.CurrentUser);
			DBOperativeCollection dbops = new DBOperativeCollection();
			dbops.Add(new IDOperativeByCommonID("AssetManagement",
				"AssetType.Description",
				ComparisonOperator.EqualTo,
				sAssetTypeDesc));

			objType.Load(dbops);
			foreach (IAssetType objTmp in objType)
			{
				if (objTmp.Description == sAssetTypeDesc)
				{
					iRet = objTmp.AssetType;
					break;
				}
			}

			return iRet;
		}

		/// <summary>
		/// Returns the first control value key, in enumeration order, that ends with the given
		/// name, or an empty string when none does.
		/// </summary>
		private string GetControlName(string sName)
		{
			string sRet = "";

			//Get Control Names

			System.Collections.IDictionaryEnumerator ider = this.VContext.ControlValues.GetEnumerator();
			if (ider != null)
			{
				while (ider.MoveNext())
				{
					if (ider.Key.ToString().EndsWith(sName))
					{
						sRet = ider.Key.ToString();
						break;
					}
				}
			}

			return sRet;
		}

		/// <summary>
		/// Method For Getting UOM from FEET
		/// </summary>
		/// <returns> double </returns>
		private double GetFromFeet()
		{
			// This is the multiplier of the unit the box currently shows. It is seeded in
			// InitialLoad and updated by ConvertUnit; for example, a value of 2 with a multiplier
			// of 3 gives 6 feet.
			double fCurrentUnitOfMeasure = (double)GetStateValue("CurrentFromUnitOfMeasure");
			double nFromValue = (double)GetControlValue("EBLength");

			double nFromFeet = nFromValue * fCurrentUnitOfMeasure;
			return nFromFeet;
		}
		#endregion
	}
}
