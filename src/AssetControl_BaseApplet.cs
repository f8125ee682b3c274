/*
 * Implements the shared base of an asset picker embedded in a container: it wires up the edit
 * boxes and drop-downs named by EBNames, resolves what the user typed into a single asset, and
 * writes that asset into a property of the bound parent component. One of the InitViewEx entry
 * points records binds and flags and registers the bound component in CompList. It then loads any
 * asset passed as the key, and MyInit builds the bind tables, fills default binds and configures
 * every field through SetUpThisField. On each request RetrieveStateSettings restores the fields,
 * and SaveStateSettings writes them back under the key constants. OnValidate runs on postback and
 * resolves the input through a building load (type code 96), a roadway load with distance checks
 * (type code 100) or FindUniqueAsset for other types. Popup rules open lookup applets whose
 * callbacks write the selection back, and m_HoldAsset keeps the last loaded asset so that
 * unchanged input leaves the parent component untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Web.UI;
using System.Xml;

using Welririx.Core;
using Welririx.Core.Configuration;
using Welririx.Core.Data;
using Welririx.Core.Data.Connection;
using Welririx.Core.Data.Paging;
using Welririx.Core.Prefs;
using Welririx.Core.Extensions;
using Welririx.Core.XML;
using Welririx.Core.ServerApplication;
using Welririx.Property;
using Welririx.Billing;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Building;
using Welririx.AssetManagement.Roadway;
using System.Web.UI.WebControls;
using System.Linq;
using System.Linq.Expressions;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetControl_BaseApplet.
	/// </summary>
	public abstract class AssetControl_BaseApplet : ContainedVisualApplet
	{
		#region Constants

		/// <summary>
		/// Used by SetAssetIdMaxText as the MaxLength of edit boxes whose bind ends in Asset.ID or
		/// Asset.ID2.
		/// </summary>
		protected const int MAX_ID_LENGTH = 20;

		/// <summary>
		/// Moniker passed to NewComponent to create every IAsset here; it is also registered in
		/// CompList under COMPNAME when the control has no usable bind of its own.
		/// </summary>
		protected const string ASSETMONIKER = "Welririx.AssetManagement.Asset";	
		/// <summary>
		/// Component-list ID used when the control binds the Asset component itself; OnValidate
		/// then copies the found asset into that component instead of setting a property on a
		/// parent.
		/// </summary>
		protected const string COMPNAME = "Asset";

		/// <summary>
		/// The constants from here down are keys for values kept with SaveStateValue and
		/// GetStateValue between requests; CleanUpStateSettings clears all of them.
		/// </summary>
		protected const string COMPLISTID = "_CompListID";
		protected const string TYPECODE = "_AssetTypeCode";
		protected const string MONIKER = "_Moniker";
		protected const string BIND = "_Bind";

		/// <summary>
		/// Keys for three hashtables indexed by edit-box name: the bind path, whether the box has a
		/// popup button, and whether that popup searches on all fields.
		/// </summary>
		protected const string EBBINDS = "_EBbinds";
		protected const string EBHASPOP = "_EBhaspop";
		protected const string EBHASMULTI = "_EBhasmulti";

		protected const string THEUCCID = "_theUCCID";
		protected const string REQUIRED = "_Required";
		protected const string DISABLECANEDIT = "_DisableCanEdit";
		protected const string ASSETTYPEBIND = "_AssetTypeBind";

		protected const string BLDGFLOORBIND = "_BldgFloorBind";
		protected const string BLDGROOMBIND = "_BldgRoomBind";
		protected const string HASBUILDING = "_HasBuilding"; 

		protected const string RWFROMFTBIND = "_RWFromFtBind";
		protected const string RWFROMMBIND = "_RWFromMBind";	
		protected const string RWTOFTBIND = "_RWToFtBind";
		protected const string RWTOMBIND = "_RWToMBind";
		protected const string HASROADWAY = "_HasRoadway";
		protected const string CURRENTFROMUOM = "_CurrentFromUom";
		
		protected const string CURRENTTOUOM = "_CurrentToUom";
		protected const string RECENTFROMVAL = "_RecentFromValue";
		protected const string RECENTTOVAL = "_RecentToValue";

		/// <summary>
		/// Appended to ServerApplication.Path to load the roadway units-of-measure list the first
		/// time SetUpThisField configures a unit drop-down.
		/// </summary>
		protected const string CONFIGFILENAME = "/AssetManagement.config";
		protected const string HASLINEARDIST = "_HasLinearDist";
		protected const string HASDESCDISP = "_HasDescDisp";
		protected const string HASFEATSIFRW = "_HasFeatsIfRW";
		protected const string DDBITEMS = "_ddbItems";
		protected const string RWFEATTYPEBIND = "_RWfeattypebind";
		protected const string RWFEATKEYBIND = "_RWfeatkeybind";
		protected const string MANUALSEARCH = "_ManualSearch";
		
		protected const string DEFAULTUNITTYPES = "_DefaultUnitTypes";
		protected const string OnRETURNFROMPOPUPRULE = "_OnReturnFromPopupRule";
		protected const string ONTEXTCHANGEDRULE = "_OnTextChangedRule";
		protected const string ASSETCONTROLENABLED = "_AssetControlEnabled";
		
		// New rendering control
		protected const string ASSETCONTROLRENDERMODE = "_AssetControlRenderMode";
		protected const string ASSETCONTROLVERTICALWIDTH = "_AssetControlVerticalWidth";

		// Support custom asset type in asset control
		protected const string ASSETTYPECODE = "_AssetType";

		protected const string HOLDASSET = "_HoldAsset";
		/// <summary>
		/// Session key that is unique per applet instance; Rule_PopupFloor and Rule_PopupRoom store
		/// the ID of the control that opened the popup under it, and OnFloorPopupClose reads and
		/// removes it.
		/// </summary>
		protected string SessionPopupSource
		{
			get
			{
				return VContext.InstanceId + "_SOURCE";
			}
		}

		#endregion
		#region Declarations

		/// <summary>
		/// Maps each edit-box name to its bind path; it is built in MyInit and stored in state, and
		/// FindUniqueAsset, Rule_PopupSelected and GetSearchParams reload it from state before use
		/// because RetrieveStateSettings does not restore it.
		/// </summary>
		private Hashtable m_EbBinds;
		private Hashtable m_EbHasPop;
		private Hashtable m_EbHasMulti;
		/// <summary>
		/// Controls of the swapped-in view, captured by InitViewEx; GetControlInSwapView searches
		/// only this collection, so it must be set before SetUpThisField runs.
		/// </summary>
		protected ControlCollection m_ViewControls;
		/// <summary>
		/// Container ID without the "_UCC" suffix; every child control ID is built as m_UccId + "_"
		/// + field name, usually with ControlDecorator in front.
		/// </summary>
		private string m_UccId = "";
		private bool m_AssetRequired = false;
		private bool m_DisabledCanEdit = false;
		private string m_AssetTypeBind = "";

		// building attributes		
		private string m_BldgFloorBind = "";
		private string m_BldgRoomBind = "";

		// roadway attributes		
		private string m_RWFeatTypeBind = "";
		private string m_RWFeatKeyBind = "";
		/// <summary>
		/// Bind paths for the roadway from and to distances in feet and meters; when they are still
		/// empty at MyInit, SetInitialLinearBind fills them with defaults qualified by the parent
		/// applet.
		/// </summary>
		private string m_RWFromFeetBind = "";
		private string m_RWFromMeterBind = "";
		private string m_RWToFeetBind = "";
		private string m_RWToMeterBind = "";
		private bool m_HasRoadway = false;
		/// <summary>
		/// Unit currently selected in each distance drop-down: either a numeric foot multiplier as
		/// text, or DistanceMarkerType.PREFIX followed by a marker id; GetFromFeet and GetToFeet
		/// convert the box values with it.
		/// </summary>
		private string m_CurrentFromUom = "";
		private string m_CurrentToUom = "";
		/// <summary>
		/// Distances last written to the from and to boxes; OnChangeFromUnit and OnChangeToUnit
		/// convert the displayed value only while the box still shows this number and it is above
		/// zero.
		/// </summary>
		private double m_RecentFromValue = 0;
		private double m_RecentToValue = 0;

		// Asset cached while loading, to detect changes of the asset
		protected IAsset m_HoldAsset = null;

		// parameters for querybuilder
		protected bool m_HasLinearDist = false;
		/// <summary>
		/// Feature flags taken from the AssetControl in InitViewEx and MyInit; m_HasLinearDist
		/// together with type code 100 enables the distance handling in OnValidate, InitialLoad and
		/// InitViewEx.
		/// </summary>
		protected bool m_HasDescriptionDisplay = false;
		protected bool m_HasFeaturesIfRoadway = false;
		protected bool m_HasBuilding = false;
		/// <summary>
		/// Maps drop-down item values (a multiplier string or a prefixed marker id) to their
		/// display names; SetUpThisField fills it once, and ConvertFromFeetToUOM looks up unit
		/// descriptions in it.
		/// </summary>
		private Hashtable m_ddbItems;
		protected bool m_ManualSearch = false;
		
		/// <summary>
		/// Passed unchanged to the lookup applet by Rule_PopupSelected; SetDefaultUnitTypes and the
		/// InitViewEx overloads set it.
		/// </summary>
		private string m_DefaultUnitTypes = "";

		/// <summary>
		/// Names of parent delegates called after a popup selection (SearchClosed) and after a text
		/// change (Rule_OnTextChanged); an empty string skips the call.
		/// </summary>
		private string m_OnReturnFromPopupRule = "";
		private string m_OnTextChangedRule = "";

		//By Default, the control is Enabled
		private bool m_AssetControlEnabled = true;

		// Asset Control render mode
		protected AssetControlRenderMode RenderMode
		{
			// The mode is stored only when an InitViewEx overload or MyInit receives a mode other
			// than Normal, so a missing state entry reads as null and falls back to Normal here.
			get
			{
				// Cached state value
				var renderMode = GetStateValue<AssetControlRenderMode?>(ASSETCONTROLRENDERMODE);

				// We specifiy always Normal as default behavior;
				if (renderMode.HasValue)
				{
					return renderMode.Value;
				}
				else
				{
					return AssetControlRenderMode.Normal;
				}
			}
		}

		// Support custom asset type in asset control
		private int m_AssetTypeCode = 1;

		// Asset control vertical column width
		protected int AssetControlRenderWidth
		{
			// The width is stored only together with a non-Normal render mode, so in Normal mode
			// this returns 0.
			get
			{
				// Cached state value
				if (GetStateValue(ASSETCONTROLVERTICALWIDTH) != null)
				{
					return GetStateValue<int>(ASSETCONTROLVERTICALWIDTH);
				}

				return 0;
			}
		}

		#endregion

		/// <summary>
		/// Called by Rule_OnTextChanged with the value of the box that raised the event, but only
		/// when description display is on; subclasses can delegate to OnAssetIDLostFocusBase.
		/// </summary>
		protected abstract Result OnAssetIDLostFocus(string AssetID);

		#region StateSetting overrides
		/// <summary>
		/// Restores every field at the start of a request. The casts and ToString calls expect each
		/// key to have been stored by SaveStateSettings on an earlier request, so the key list here
		/// must stay in step with SaveStateSettings.
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();
			if (result.HasFailed)
				return result;

			m_UccId = GetStateValue(THEUCCID).ToString();
			m_AssetRequired = (bool)GetStateValue(REQUIRED);
			m_DisabledCanEdit = (bool)GetStateValue(DISABLECANEDIT);
			m_BldgFloorBind = GetStateValue(BLDGFLOORBIND).ToString();
			m_BldgRoomBind = GetStateValue(BLDGROOMBIND).ToString();
			m_HasBuilding = (bool)GetStateValue(HASBUILDING);
			m_ManualSearch = (bool)GetStateValue(MANUALSEARCH);
			m_DefaultUnitTypes = (string)GetStateValue(DEFAULTUNITTYPES);
			m_RWFromFeetBind = GetStateValue(RWFROMFTBIND).ToString();
			m_RWFromMeterBind = GetStateValue(RWFROMMBIND).ToString();
			m_RWToFeetBind = GetStateValue(RWTOFTBIND).ToString();
			m_RWToMeterBind = GetStateValue(RWTOMBIND).ToString();
			m_HasRoadway = (bool)GetStateValue(HASROADWAY);
			m_CurrentFromUom = GetStateValue(CURRENTFROMUOM).ToString();
			m_CurrentToUom = GetStateValue(CURRENTTOUOM).ToString();
			m_RecentFromValue = (double)GetStateValue(RECENTFROMVAL);
			m_RecentToValue = (double)GetStateValue(RECENTTOVAL);
			m_HasLinearDist = (bool)GetStateValue(HASLINEARDIST);
			m_HasDescriptionDisplay = (bool)GetStateValue(HASDESCDISP);
			m_HasFeaturesIfRoadway = (bool)GetStateValue(HASFEATSIFRW);
			m_ddbItems = (Hashtable)GetStateValue(DDBITEMS);
			m_RWFeatKeyBind = GetStateValue(RWFEATKEYBIND).ToString();
			m_RWFeatTypeBind = GetStateValue(RWFEATTYPEBIND).ToString();
			m_OnReturnFromPopupRule = GetStateValue(OnRETURNFROMPOPUPRULE).ToString();
			m_OnTextChangedRule = GetStateValue(ONTEXTCHANGEDRULE).ToString();
			m_AssetControlEnabled = (bool)GetStateValue(ASSETCONTROLENABLED);
			m_AssetTypeCode = (int)GetStateValue(ASSETTYPECODE);
			m_HoldAsset = GetStateValue<IAsset>(HOLDASSET);
			
			return result;
		}

		/// <summary>
		/// Writes the same keys that RetrieveStateSettings reads; a field added to one list must be
		/// added to the other, and to CleanUpStateSettings.
		/// </summary>
		protected override void SaveStateSettings(bool final)
		{
		    base.SaveStateSettings(final);

			SaveStateValue(THEUCCID, m_UccId);
			SaveStateValue(REQUIRED, m_AssetRequired);
			SaveStateValue(DISABLECANEDIT, m_DisabledCanEdit);
			SaveStateValue(BLDGFLOORBIND, m_BldgFloorBind);
			SaveStateValue(BLDGROOMBIND, m_BldgRoomBind);
			SaveStateValue(HASBUILDING, m_HasBuilding);
			SaveStateValue(MANUALSEARCH, m_ManualSearch);
			SaveStateValue(DEFAULTUNITTYPES, m_DefaultUnitTypes);
			SaveStateValue(RWFROMFTBIND, m_RWFromFeetBind);
			SaveStateValue(RWFROMMBIND, m_RWFromMeterBind);
			SaveStateValue(RWTOFTBIND, m_RWToFeetBind);
			SaveStateValue(RWTOMBIND, m_RWToMeterBind);
			SaveStateValue(HASROADWAY, m_HasRoadway);
			SaveStateValue(CURRENTFROMUOM, m_CurrentFromUom);
			SaveStateValue(CURRENTTOUOM, m_CurrentToUom);
			SaveStateValue(RECENTFROMVAL, m_RecentFromValue);
			SaveStateValue(RECENTTOVAL, m_RecentToValue);
			SaveStateValue(HASLINEARDIST, m_HasLinearDist);
			SaveStateValue(HASDESCDISP, m_HasDescriptionDisplay);
			SaveStateValue(HASFEATSIFRW, m_HasFeaturesIfRoadway);
			SaveStateValue(DDBITEMS, m_ddbItems);
			SaveStateValue(RWFEATKEYBIND, m_RWFeatKeyBind);
			SaveStateValue(RWFEATTYPEBIND, m_RWFeatTypeBind);
			SaveStateValue(OnRETURNFROMPOPUPRULE, m_OnReturnFromPopupRule);
			SaveStateValue(ONTEXTCHANGEDRULE, m_OnTextChangedRule);
			SaveStateValue(ASSETCONTROLENABLED, m_AssetControlEnabled);
			SaveStateValue(ASSETTYPECODE, m_AssetTypeCode);			

			// For dynamically changed PrimaryKey values the m_HoldAsset object 
			// should not stay disconnected.
			if (PrimaryKey is int && m_HoldAsset.AssetKey != (int)PrimaryKey)
			{
				// If PrimaryKey was changed during this request, LoadAsset reloads m_HoldAsset
				// with that key before it is stored, so that the next request compares user input
				// against the asset that is actually bound.
				LoadAsset((int)PrimaryKey);
			}
			SaveStateValue(HOLDASSET, m_HoldAsset);
		}
		/// <summary>
		/// Clears the keys saved above and also the ones written only by the InitViewEx methods and
		/// MyInit (AssetKey, moniker, bind, type code, component-list ID, bind tables, render
		/// settings), plus the SessionPopupSource key.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
		    base.CleanUpStateSettings();

			ClearStateValue(THEUCCID);
			ClearStateValue(REQUIRED);
			ClearStateValue(DISABLECANEDIT);
			ClearStateValue(BLDGFLOORBIND);
			ClearStateValue(BLDGROOMBIND);
			ClearStateValue(HASBUILDING);
			ClearStateValue(MANUALSEARCH);
			ClearStateValue(DEFAULTUNITTYPES);
			ClearStateValue(RWFROMFTBIND);
			ClearStateValue(RWFROMMBIND);
			ClearStateValue(RWTOFTBIND);
			ClearStateValue(RWTOMBIND);
			ClearStateValue(HASROADWAY);
			ClearStateValue(CURRENTFROMUOM);
			ClearStateValue(CURRENTTOUOM);
			ClearStateValue(RECENTFROMVAL);
			ClearStateValue(RECENTTOVAL);
			ClearStateValue(HASLINEARDIST);
			ClearStateValue(HASDESCDISP);
			ClearStateValue(HASFEATSIFRW);
			ClearStateValue(RWFEATKEYBIND);
			ClearStateValue(RWFEATTYPEBIND);
			ClearStateValue(DDBITEMS);
			ClearStateValue("AssetKey");
			ClearStateValue(MONIKER);
			ClearStateValue(BIND);
			ClearStateValue(TYPECODE);
			ClearStateValue(COMPLISTID);
			ClearStateValue(ASSETTYPEBIND);
			ClearStateValue(EBBINDS);
			ClearStateValue(EBHASMULTI);
			ClearStateValue(EBHASPOP);
			ClearStateValue(OnRETURNFROMPOPUPRULE);
			ClearStateValue(ONTEXTCHANGEDRULE);
			ClearStateValue(SessionPopupSource);
			ClearStateValue(ASSETCONTROLENABLED);
			ClearStateValue(ASSETTYPECODE);
			ClearStateValue(ASSETCONTROLRENDERMODE);
			ClearStateValue(ASSETCONTROLVERTICALWIDTH);
			ClearStateValue(HOLDASSET);
		}

		#endregion

		/// <summary>
		/// Creates an empty asset so that HasAssetChangedSinceLastLoaded has something to compare
		/// against before any asset has been loaded.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			// Creating the asset object to cache it all the way through
			m_HoldAsset = NewComponent<IAsset>();

			return base.SetDefaultValues();
		}
		#region Validate Functions 

		/// <summary>
		/// Turns the typed identifiers into an asset and binds it to the parent component. Type
		/// code 96 loads a building and checks floor and room, type code 100 with linear distance
		/// loads a roadway and checks the distances, and any other code uses FindUniqueAsset. Blank
		/// input resets the binding to an empty asset with key 1. Exceptions are shown with
		/// OpenErrorBox and the result built so far is returned.
		/// </summary>
		public override Result OnValidate()
		{
			Result result = base.OnValidate();
			// A failed base validation is replaced by Success, so only the checks below decide the
			// outcome.
			if(result.IsSuccess == false) result = Result.Success;
			
			try
			{
				string compListID = (string) GetStateValue(COMPLISTID);
				
				string theBind = GetStateValue(BIND).ToString();
				// Drops the component-list ID: "Order.Asset.AssetKey" becomes "Asset.AssetKey",
				// and the next step reduces it to "Asset", the property that receives the asset.
				theBind = theBind.Substring(theBind.IndexOf(".") + 1);
				
				if (theBind.IndexOf(".AssetKey") > 0)
					theBind = theBind.Replace(".AssetKey", "");

				Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
				IAsset thisAsset = (IAsset) this.NewComponent(ASSETMONIKER);

				// Without the bound component or a new asset there is nothing to update, so the
				// base result is returned.
				if (component == null || thisAsset == null)
					return result;

				if (EBNames != null)
				{
					// Set by MyInit: an explicit type code above 1, else the code derived from
					// AssetTypeMoniker, else 1.
					int assetTypeCode = (int) GetStateValue(TYPECODE);

					// EBNames is comma-separated, and its first entry is treated as the asset ID
					// box throughout this method.
					string[] editBoxes = EBNames.Split( new char[] {','} );
					
					// Checking only happens when the ID box posted a value and the type is not 1;
					// otherwise the outer else clears the asset.
					if (this.VContext.ControlValues.Contains(ControlDecorator + m_UccId + "_" + editBoxes[0]) && assetTypeCode != 1)
					{
						// The values are joined only to test whether anything was typed; distance,
						// unit and description boxes are left out, so a blank ID with blank unit
						// IDs counts as empty input.
						string strUserData = "";
						string tempData = "";
						for (int j = 0; j < editBoxes.Length; j++)
						{
							if (editBoxes[j] != "SearchEdit_ebRWFrom" && editBoxes[j] != "SearchEdit_ebRWTo" &&
								editBoxes[j] != "ddbFromUom" && editBoxes[j] != "ddbToUom" && editBoxes[j] != "ebDesc")
							{
								strUserData += (string) GetControlValue(ControlDecorator + m_UccId + "_" + editBoxes[j]);							
							}
						}
				
						if (strUserData != null && strUserData.Trim().Length > 0)
						{
							if (assetTypeCode == 96)
							{
								// Building path: the building is loaded by the ID box, then
								// optional floor and room IDs are matched against it.
								IBuilding building = (IBuilding) this.NewComponent("Welririx.AssetManagement.Building.Building");
								if (building != null)
								{
									bool roomFound = false;
									bool floorFound = false;

									building.ID = (string) GetControlValue(ControlDecorator + this.m_UccId + "_" + editBoxes[0]);
									result = building.LoadByID();

									// Asset keys of 1 or less mean not found; 1 serves as the
									// empty key throughout this class.
									if (building.AssetKey > 1)
									{
										// The parent property, PrimaryKey and m_HoldAsset change
										// only when ID, ID2, type, unit types or parallel line
										// number differ, so posting the same asset again leaves
										// the bound component as it is.
										if (HasAssetChangedSinceLastLoaded(building.Asset))	
										{
											component.SetProperty(theBind, building.Asset);
											PrimaryKey = building.AssetKey;
											this.m_HoldAsset = building.Asset;
										}

										if (m_HasBuilding)
										{
											// get floor id & room id...need to check if they exist
											string strFloorID = (string) GetControlValue(ControlDecorator + this.m_UccId + "_" + editBoxes[1]);
											string strRoomID = (string) GetControlValue(ControlDecorator + this.m_UccId + "_" + editBoxes[2]);
											// Floor and room IDs are compared case-insensitively.
											// A match writes its detail key to the bind with
											// "FloorID" replaced by "FloorDetailKey", e.g.
											// "P.BuildingFloor.FloorID" becomes
											// "P.BuildingFloor.FloorDetailKey"; a blank box writes
											// key 1 there instead.
											if (strFloorID != null && strFloorID.Length > 0)
											{
												foreach (IBuildingFloor bldgFloor in building.Asset.BuildingFloors)
												{
													if (bldgFloor.FloorID.ToUpper() == strFloorID.ToUpper()) 
													{
														this.SetComponentProperty(this.m_BldgFloorBind.Replace("FloorID", "FloorDetailKey"), bldgFloor.FloorDetailKey);
														floorFound = true;
														break;
													}
												}
												// An unknown floor puts a localized message on the
												// floor box and adds an error result; the room is
												// still checked, so both messages can show at once.
												if (!floorFound)
												{
													string floorErr = "InvalidFloorID";
													result += base.LoadLocalString(ref floorErr, "InvalidFloorID");
													this.SetValidationMessage(ControlDecorator + this.m_UccId + "_" + editBoxes[1], floorErr);
													result += new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Floor ID");
												}
											}
											else
											{
												result += this.SetComponentProperty(this.m_BldgFloorBind.Replace("FloorID", "FloorDetailKey"), 1);
											}

											if (strRoomID != null && strRoomID.Length > 0)
											{
												foreach (IBuildingRoom bldgRoom in building.Asset.BuildingRooms)
												{
													if (bldgRoom.RoomID.ToUpper() == strRoomID.ToUpper()) 
													{
														this.SetComponentProperty(this.m_BldgRoomBind.Replace("RoomID", "RoomDetailKey"), bldgRoom.RoomDetailKey);
														roomFound = true;
														break;
													}
												}
												if (!roomFound)
												{
													string roomErr = "InvalidRoomID";
													result += base.LoadLocalString(ref roomErr, "InvalidRoomID");
													this.SetValidationMessage(ControlDecorator + this.m_UccId + "_" + editBoxes[2], roomErr);
													result += new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Room ID");
												}
											}
											else
											{
												result += this.SetComponentProperty(this.m_BldgRoomBind.Replace("RoomID", "RoomDetailKey"), 1);
											}
										}
									}
									else
									{
										string invAssetID = "InvalidAssetID";
										result += base.LoadLocalString(ref invAssetID, "InvalidAssetID");
										this.SetValidationMessage(ControlDecorator + this.m_UccId + "_" + editBoxes[0], invAssetID);
										// The error result replaces the accumulated result, so the
										// asset counts as invalid even though the localized-string
										// result was added first.
										result = new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Asset ID");
									}
								}
							}
							else if (this.m_HasLinearDist && assetTypeCode == 100)
							{
								// If this has distance from and to for roadway then it is linear asset
								IRoadway theRoadway = this.NewComponent<IRoadway>();
								// Roadway path: the roadway is loaded by the ID box, the from and
								// to boxes are converted to feet, and the range is checked against
								// the roadway start and length.
								if (theRoadway != null)
								{
									theRoadway.ID = (string) GetControlValue(ControlDecorator + m_UccId + "_" + editBoxes[0]);
									result = theRoadway.LoadByID();
									
									if (theRoadway.AssetKey > 1)
									{
										if (HasAssetChangedSinceLastLoaded(theRoadway.Asset))	
										{
											component.SetProperty(theBind, theRoadway.Asset);
											PrimaryKey = theRoadway.AssetKey;
											this.m_HoldAsset = theRoadway.Asset;
										}
										
										// GetFromFeet and GetToFeet always returns current value as feet without rounding
										double frFeet = GetFromFeet();
										double toFeet = GetToFeet();

										// Validate the distances
										// Test FromValue less than start distance
										if (frFeet.CompareAbsTolerance(theRoadway.StartDistanceFeet) < 0)	// required to perform business rule
										{
											// Get the correct UOM and value out of the control to build the error message
											string uomCode = (string)this.GetControlValueContaining("ddbFromUom");
											// The start limit is converted back into the unit
											// chosen in the from drop-down so the message shows it
											// the way the user entered it, e.g. a start of 500 ft
											// with multiplier 5 reads as 100.
											double fromDist;
											string fromUOMDesc;
											result += this.ConvertFromFeetToUOM(theRoadway.StartDistanceFeet, uomCode, out fromDist, out fromUOMDesc);

											string overRange = this.LoadLocalString("DistFromLessThanRWStart", new string[] {fromDist.ToString(), fromUOMDesc});
											result += this.SetValidationMessage(ControlDecorator + m_UccId + "_" + editBoxes[1], overRange);
											
											result += new Result((long)ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Roadway distance");
										}
										// Test FromValue greater than ToValue
										if (toFeet.CompareAbsTolerance(frFeet) < 0)
										{
											// From after To is tested apart from the start test
											// and replaces the result; because of the else-if
											// chain, the end test and the write-back below run
											// only when the order is correct.
											string orderErr = this.LoadLocalString("DistFromLessThanTo");
											this.SetValidationMessage(ControlDecorator + m_UccId + "_" + editBoxes[1], orderErr);
											result = new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Roadway distance");
										}
										// Test ToValue greater than roadway end distance
										else if (toFeet.CompareAbsTolerance(theRoadway.StartDistanceFeet + theRoadway.RoadwayLengthInFeet) > 0)	// required to perform business rule
										{
											// Get the correct UOM and value out of the control to build the error message
											string uomCode = (string)this.GetControlValueContaining("ddbFromUom");
											double fromDist;
											string fromUOMDesc;
											// The end of the roadway is start plus length, e.g.
											// start 100 ft and length 900 ft give a limit of 1000
											// ft.
											result += this.ConvertFromFeetToUOM(theRoadway.StartDistanceFeet + theRoadway.RoadwayLengthInFeet, uomCode, 
													out fromDist, out fromUOMDesc);

											// The end-of-roadway message goes to the third box,
											// the To distance.
											this.SetValidationMessage(ControlDecorator + m_UccId + "_" + editBoxes[2], 
												this.LoadLocalString("DistToGreaterThanLength", new string[] {fromDist.ToString(), fromUOMDesc}));
											
											result += new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Roadway Distance");
										}
										else
										{
											// all distances seem to be valid
											double frmFt = 0;
											double toFt = 0;

											// Meters come from feet at 0.3048 m per foot, e.g.
											// 1000 ft gives 304.8 m; feet and meter binds are all
											// written so that both units stay consistent.
											frmFt = 0.3048 * frFeet;
											toFt = 0.3048 * toFeet;

											this.SetComponentProperty(this.m_RWFromFeetBind, frFeet);
											this.SetComponentProperty(this.m_RWToFeetBind, toFeet);
											this.SetComponentProperty(this.m_RWFromMeterBind, frmFt);
											this.SetComponentProperty(this.m_RWToMeterBind, toFt);
											// The feature type drop-down value is written to the
											// feature type bind along with the distances.
											this.SetComponentProperty(this.m_RWFeatTypeBind, GetControlValueContaining("ddbFeature"));
										}
									}
									else
									{
										string invAssetID = "InvalidAssetID";
										result += base.LoadLocalString(ref invAssetID, "InvalidAssetID");
										this.SetValidationMessage(ControlDecorator + m_UccId + "_" + editBoxes[0], invAssetID);
										result = new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Asset ID");
									}	// valid roadway
								}	// roadway not null
							}
							else
							{
								// Generic path: the type code limits the search and
								// FindUniqueAsset applies the identity boxes.
								thisAsset.AssetType.AssetType = assetTypeCode;
								result = this.FindUniqueAsset(thisAsset);
								
								if(thisAsset.AssetKey > 1)
								{
									if (HasAssetChangedSinceLastLoaded(thisAsset))	
									{
										// When the control binds the Asset component itself, the
										// found asset is copied into it instead of setting a
										// property.
										if (compListID == COMPNAME)
										{
											result += component.CopyFrom(thisAsset);
										}
										else
										{
											component.SetProperty(theBind, thisAsset);										
										}

										// PrimaryKey follows the found asset so that
										// SaveStateSettings and later requests see the same key.
										PrimaryKey = thisAsset.AssetKey;
										this.m_HoldAsset = thisAsset;
									}
									// clear the building bindings
									ClearBuildingAndRoadwayAttributes();
								}
								else
								{
									string invAssetID = "InvalidAssetID";
									result += base.LoadLocalString(ref invAssetID, "InvalidAssetID");

									this.SetValidationMessage(ControlDecorator + m_UccId + "_" + editBoxes[0], invAssetID);
									result = new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Error, "Invalid Asset ID");
								}
							}
						}
						else
						{
							// else if the asset id has been removed
							PrimaryKey = 1;
							
							// Creating a new asset object and setting it as property to component object
							// this should nullify the object. Also with Null asset, the m_HoldAsset is
							// reset to also hold the null value
							this.m_HoldAsset = this.NewComponent<IAsset>();

							// The empty asset created at the start of the method is the one copied
							// or set into the bound component, so the parent ends up with no
							// asset, matching the reset m_HoldAsset.
							if (compListID == COMPNAME)
							{
								result = component.CopyFrom(thisAsset);
							}
							else
							{
								component.SetProperty(theBind, thisAsset);										
							}

							// clear the building bindings
							ClearBuildingAndRoadwayAttributes();
						}
					}
					else
					{
						// else if the asset id has been removed
						PrimaryKey = 1;

						// Creating a new asset object and setting it as property to component object
						// this should nullify the object. Also with Null asset, the m_HoldAsset is
						// reset to also hold the null value
						this.m_HoldAsset = this.NewComponent<IAsset>();

						if (compListID == COMPNAME)
						{
							result = component.CopyFrom(thisAsset);
						}
						else
						{
							component.SetProperty(theBind, thisAsset);										
						}
						
						// clear the building bindings
						ClearBuildingAndRoadwayAttributes();						
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception is shown to the user with OpenErrorBox and is not rethrown; the
				// method still returns the result collected so far.
				OpenErrorBox(ex);
			}
			
			return result;
		}

		// Used for roadway assets only
		// Assumes valid UOMTypes
		private Result ConvertFromFeetToUOM(double valueInFeet, string UOMType, out double valueInUOM, out string UOMDesc)
		{
			// A code starting with DistanceMarkerType.PREFIX is converted through LinearAssetUtils
			// for the bound asset; any other code is parsed as a foot multiplier and divided. The
			// description is looked up in m_ddbItems, so the code must be one that SetUpThisField
			// loaded.
			Result result = Result.Success;

			valueInUOM = 0;

			if (UOMType.StartsWith(DistanceMarkerType.PREFIX))
			{
				// We have a distance marker
				string compListID = (string) GetStateValue(COMPLISTID);
				string theBind = GetStateValue(BIND).ToString();
				theBind = theBind.Substring(theBind.IndexOf(".") + 1);
				int number = 1;

				Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
				if (component != null)
				{
					// The bound property value is passed as the first argument of the marker
					// conversion; it stays 1 when no component is bound.
					number = (int)component.GetProperty(theBind);
				}

				// extract out id
				int distMarkId = (int)Converter.StringToObject(UOMType.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");
				int locationCode;

				result += LinearAssetUtils.GetDistanceMarkerPointFromFeet(number, distMarkId, valueInFeet, this.CurrentUser, out locationCode, out valueInUOM);

				// Information severity means the call ran but found no marker, so the value stays
				// in feet and takes the description stored under "1", the default unit code used
				// elsewhere in this class.
				if (result.Severity == ResultSeverity.Information)
				{
					// Valid conversion, but no distance marker info found
					// Default to value in feet
					valueInUOM = valueInFeet;
					UOMDesc = m_ddbItems["1"].ToString();
				}
				else
				{
					UOMDesc = m_ddbItems[DistanceMarkerType.PREFIX + locationCode.ToString()].ToString();
				}
			}
			else
			{
				// E.g. code "3" turns 30 ft into 10, described by m_ddbItems["3"].
				double multiplier = (double)Converter.StringToObject(UOMType,"System.Double");
				valueInUOM = valueInFeet / multiplier;
				UOMDesc = m_ddbItems[UOMType].ToString();
			}			

			return result;
		}

		/// <summary>
		/// This method returns whether new asset is different from earlier one
		/// using following checks
		/// ID
		/// ID2
		/// AssetType object
		/// Unit Type for ID
		/// Unit Type for ID2
		/// Parallel Line number
		/// </summary>
		/// <param name="oAsset"></param>
		/// <returns></returns>
		private bool HasAssetChangedSinceLastLoaded(IAsset oAsset)
		{
			bool changeStatus = false;
			// Compares against m_HoldAsset, which SetDefaultValues creates empty and LoadAsset and
			// OnValidate replace; a difference in any one of the six fields counts as a change.
			if(oAsset.ID != m_HoldAsset.ID ||
				oAsset.ID2 != m_HoldAsset.ID2 ||
				oAsset.AssetType.AssetType != m_HoldAsset.AssetType.AssetType ||
				oAsset.UnitIDType.AssetType != m_HoldAsset.UnitIDType.AssetType ||
				oAsset.UnitID2Type.AssetType != m_HoldAsset.UnitID2Type.AssetType ||
				oAsset.ParallelLineNumber != m_HoldAsset.ParallelLineNumber)
				changeStatus = true;
			return changeStatus;
		}
		/// <summary>
		/// Clears the building and roadway attributes.
		/// </summary>
		private void ClearBuildingAndRoadwayAttributes()
		{
			// Building detail keys and the feature key are reset to 1 and the feature type to
			// null, so a newly chosen asset of another kind leaves no floor, room or feature of
			// the earlier asset on the parent.
			if (this.m_HasBuilding)
			{
				if (m_BldgFloorBind.Length > 0)
				{
					this.SetComponentProperty(this.m_BldgFloorBind.Replace("FloorID", "FloorDetailKey"), 1);
				}
				if (m_BldgRoomBind.Length > 0)
				{
					this.SetComponentProperty(this.m_BldgRoomBind.Replace("RoomID", "RoomDetailKey"), 1);
				}
			}

			if (m_HasFeaturesIfRoadway)
			{
				if (!string.IsNullOrEmpty(m_RWFeatTypeBind))
				{
					this.SetComponentProperty(m_RWFeatTypeBind, null);
				}

				if (!string.IsNullOrEmpty(m_RWFeatKeyBind))
				{
					this.SetComponentProperty(m_RWFeatKeyBind, 1);
				}
			}
		}
		#endregion	
		
		#region ResetComponents override
		
		/// <summary>
		/// After a successful base reset the type-code box is emptied; its ID is looked up first
		/// because the posted ID can differ from m_UccId + "typecodeEB".
		/// </summary>
		public override Result ResetComponents()
		{
			Result results = base.ResetComponents();

			if (results.IsSuccess)
			{
				// The control ID may have been changed due to the control's variation,
				// therefore the local ControlID is verified
				string controlID = m_UccId + "typecodeEB";
				VerifyTypeCodeControlIDValueExists(ref controlID);

				results += this.SetControlValue(controlID, "");
			}

			return results;
		}

		#endregion
		#region Control Functions
		/*
		 * This function determines whether there is a unique asset in the asset table
		 * as defined by the compulsory fields assetID and assetType. If there is
		 * a unique asset, this function populates the asset object with the asset key, 
		 * asset id, the associated unit id type code and unit id type 
		 * as well as the asset type code ready for passing back to the parent applet
		 * It will also populate the object with these fields and the optional fields for
		 * which data has been entered for
		 */

		public Result FindUniqueAsset(IAsset assetTest)
		{
			// Type code 100 loads the roadway named in the ID box and then the asset by key. Other
			// codes build a query filtered by type and by each filled identity box, and load the
			// asset only when exactly one row matches; otherwise key 1 is loaded, giving an empty
			// asset. The caller sees the load result in assetTest.
			Result result = Result.NoDataFound;

			int iCount = 0;			// will hold no of rows the query returns
			string[] strEBNames = EBNames.Split( new char[] {','} );
			// The bind table is reloaded from state because it is built only during MyInit.
			m_EbBinds = (Hashtable)GetStateValue(EBBINDS);
			
			DataSetPager myDBConnection;
			DBOperativeCollection common = new DBOperativeCollection();
			DBOperativeCollection criteria = new DBOperativeCollection();

			int iAssetTypeCode = assetTest.AssetType.AssetType;

			if (iAssetTypeCode == 100)
			{
				// query AssetManagement, Roadway using Roadway.ID
				IRoadway tempRoadway = this.NewComponent<IRoadway>();
				tempRoadway.ID = (string)GetControlValue(this.ControlDecorator + m_UccId + "_" + strEBNames[0]);
				result = tempRoadway.LoadByID();

				if (tempRoadway.AssetKey > 1)
				{
					if (HasAssetChangedSinceLastLoaded(tempRoadway.Asset))	
					{
						// Navigate as the Roadway may have changed from or to id 
						// Not only asset id
						assetTest.AssetKey = tempRoadway.AssetKey;
						result = assetTest.LoadByKey();
					}
					else
					{
						// Use the stored Asset from last successful Load
						assetTest.AssetKey = this.m_HoldAsset.AssetKey;
						result = assetTest.LoadByKey();
					}
				}
			}
			else
			{
				// criteria names the column to return, the asset key read from column 0 below;
				// common holds the filters.
				criteria.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetKey"));
				
				if (iAssetTypeCode > 0)
				{
					// A type code of 0 or less searches all types.
					common.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType.AssetType", ComparisonOperator.EqualsTo, iAssetTypeCode));
				}
	
				for (int i = 0; i < strEBNames.Length; i++)
				{
					// Description, floor, room, distance, unit and feature boxes never become
					// filters; only the identity boxes do.
					if ((strEBNames[i].ToString() != "ebDesc") && (strEBNames[i].IndexOf("ebFloor") == -1) && 
						(strEBNames[i].IndexOf("ebRoom") == -1) && (strEBNames[i].IndexOf("ebRWFrom") == -1) && 
						(strEBNames[i].IndexOf("ebRWTo") == -1) && (strEBNames[i].IndexOf("ddbFromUom") == -1) && 
						(strEBNames[i].IndexOf("ddbToUom") == -1) && (strEBNames[i].IndexOf("ddbFeature") == -1))
					{
						string testValue = (string)GetControlValue(this.ControlDecorator + m_UccId + "_" + strEBNames[i]);
						if (testValue != null && testValue.Length > 0)
						{
							common.Add( new IDOperativeByCommonID("AssetManagement", (string)m_EbBinds[strEBNames[i]], ComparisonOperator.EqualsTo, testValue));
						}
						else if (strEBNames[i].ToString().Contains("ebParallelLineNumber"))
						{
							// A blank parallel line number box still adds a filter requiring a
							// null stored value, so an asset that has a parallel line value does
							// not match on its ID alone.
							if (string.IsNullOrWhiteSpace(testValue))
							{
								// We want a search on null
								common.Add(new IDOperativeByCommonID("AssetManagement", (string)m_EbBinds[strEBNames[i]], ComparisonOperator.Null, null));
							}
							else
							{
								// The parallel line number is A-Z or NULL so return all that are not empty records
								common.Add(new IDOperativeByCommonID("AssetManagement", (string)m_EbBinds[strEBNames[i]], ComparisonOperator.EqualsTo, " "));
							}
						}
					}
				}
				
				result = GetSearchResults(out myDBConnection, criteria, common);

				if (result.IsSuccess && !result.IsNoDataFound)
				{
					iCount = myDBConnection.DataSet.Tables[0].Rows.Count;

					// No match and several matches both leave the key at 1, so ambiguous input
					// loads an empty asset instead of picking one, e.g. two rows with the same ID
					// but different unit types.
					if (myDBConnection.DataSet.Tables.Count > 0 && iCount == 1)
					{
						assetTest.AssetKey = ServerApplication.GetInt(myDBConnection.DataSet.Tables[0].Rows[0][0]);
					}
					else
					{
						assetTest.AssetKey = 1;
					}

					result = assetTest.LoadByKey();
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the first control in m_ViewControls whose full type name and ID both match, or
		/// null; controls nested inside these are not searched.
		/// </summary>
		public Control GetControlInSwapView(Type ControlType, string ControlID)
		{
			Control foundControl = null;

			for (int i = 0; i < m_ViewControls.Count; i++)
			{
				object theControl = m_ViewControls[i];
				if (theControl.GetType().FullName == ControlType.FullName && ((Control)theControl).ID == ControlID)
				{
					foundControl = (Control)theControl;
					break;
				}
			}

			return foundControl;
		}

		/// <summary>
		/// Splits the bind on dots and looks at the last two parts, e.g. "Asset.ID" gives component
		/// "Asset" and field "ID", so the 20-character limit applies. A bind with no dot raises an
		/// index exception, which is returned as a Fatal result.
		/// </summary>
		private Result SetAssetIdMaxText(EditBox eb)
		{
			Result result = Result.Success;

			try
			{
				if (eb != null && eb.Bind.Length > 0)
				{
					string[] compName = eb.Bind.Split(new char[]{'.'});
					// last is the field and second to last is the "component"
					int j = compName.Length;

					string fldName = compName[j - 1];
					string cmpName = compName[j - 2];

					if (cmpName.ToUpper() == "ASSET")
					{
						if (fldName.ToUpper() == "ID" || fldName.ToUpper() == "ID2")
							eb.MaxLength = AssetControl_BaseApplet.MAX_ID_LENGTH;
					}
				}
			}
			catch (Exception exc)
			{
				result = new Result(-1L, ResultSeverity.Fatal, exc);
			}

			return result;
		}

		/// <summary>
		/// Configures one EBNames entry. An edit box found in the swapped view is renamed to
		/// m_UccId + "_" + name and given a moniker, bind, rules and enabled state, and is recorded
		/// in the bind and popup tables. If no edit box exists, a drop-down of that name is
		/// configured as the feature list or a unit list. The hashtables must already exist (MyInit
		/// creates them), and a name set up twice makes Hashtable.Add throw.
		/// </summary>
		protected Result SetUpThisField(string EbName)
		{
			Result result = Result.Success;

			EditBox eb = null;

			// Field names ebDesc, ebFloor, ebRoom need to be matched against the
			// prefix of nested user control container controls
			string forComparedName = "";
			// Designer IDs carry a "SearchEdit_" prefix except for ebDesc: "ebID" is looked up as
			// "SearchEdit_ebID", while "SearchEdit_ebRWFrom" and "ebDesc" are used as given.
			if (EbName == "ebDesc")			
				forComparedName = EbName;
			else if (EbName.IndexOf("SearchEdit_") <= -1)			
				forComparedName = "SearchEdit_" + EbName;
			else
				forComparedName = EbName;

			eb = (EditBox) GetControlInSwapView(typeof(EditBox), forComparedName);

			if (eb != null)
			{
				eb.ID = m_UccId + "_" + EbName;
				// Floor and room boxes bind to the building binds; they enter m_EbBinds only in
				// manual search, which lets GetSearchParams pass them on to a child grid.
				if (EbName.IndexOf("ebFloor") > -1 || EbName.IndexOf("ebRoom") > -1)
				{
					string moniker = (string)GetStateValue(MONIKER);
					if (moniker == null || moniker.Length == 0)
					{
						eb.Moniker = AssetControl_BaseApplet.ASSETMONIKER;
					}
					else
					{
						eb.Moniker = moniker;					
					}
					if (EbName.IndexOf("ebFloor") > -1)
					{
						eb.Bind = this.m_BldgFloorBind;
						if (m_ManualSearch)
						{
							m_EbBinds.Add(EbName, m_BldgFloorBind);
						}
					}
					else
					{
						eb.Bind = this.m_BldgRoomBind;
						if (m_ManualSearch)
						{
							m_EbBinds.Add(EbName, m_BldgRoomBind);
						}
					}
					eb.DisabledCanEdit = m_DisabledCanEdit;
					eb.Enabled = m_AssetControlEnabled && !m_DisabledCanEdit;
				}
				else if (EbName.IndexOf("ebRWFrom") > -1 || EbName.IndexOf("ebRWTo") > -1)
				{
					// do nothing special for Roadway From & To distances
					eb.DisabledCanEdit = m_DisabledCanEdit;		// it gets set in FindUniqueAsset
					eb.Enabled = m_AssetControlEnabled && !m_DisabledCanEdit;
				}
				else
				{
					string moniker = (string)GetStateValue(MONIKER);
					if (moniker != null && moniker.Length > 0)
					{
						eb.Moniker = moniker;
					}
					else
					{
						eb.Moniker = AssetControl_BaseApplet.ASSETMONIKER;
					}

					// The table keeps the bind relative to the asset (e.g. "ID"), recorded before
					// the box's own bind is qualified below.
					m_EbBinds.Add(EbName, eb.Bind);
					
					result = this.SetAssetIdMaxText(eb);

					// Without a stored bind it comes from the moniker: "X.Order" gives "Order",
					// then "Order.Asset". A bind "Order.Asset.AssetKey" becomes "Order.Asset", and
					// one starting with ".AssetKey" becomes COMPNAME; the box then binds to e.g.
					// "Order.Asset.ID".
					string componentListID = (string) GetStateValue(BIND);
					if (componentListID == null || componentListID.Length == 0)
					{
						componentListID = eb.Moniker.Substring(eb.Moniker.LastIndexOf(".") + 1);
						if (componentListID.IndexOf(AssetControl_BaseApplet.COMPNAME) < 0)
							componentListID = componentListID + ".Asset";
					}

					if (componentListID.IndexOf(".AssetKey") == 0)
						componentListID = AssetControl_BaseApplet.COMPNAME;
					else if (componentListID.IndexOf(".AssetKey") > 0)
						componentListID = componentListID.Replace(".AssetKey", "");

					eb.Bind = componentListID + "." + eb.Bind;
					
					// Every popup box is routed to Rule_PopupSelected, which opens the lookup
					// applet.
					if (eb.HasPopupButton)
					{
						eb.OnPopupSelectedRule = "Rule_PopupSelected";
					}
					m_EbHasPop.Add(EbName, eb.HasPopupButton);
					m_EbHasMulti.Add(EbName, eb.PopupIsMultiPopup);

					// Give all fields an OnTextChanged rule which handles at least the
					// auto-fill for the asset fields
					eb.OnTextChangedRule = "Rule_OnTextChanged";
					eb.TextChangeSilent = true;

					// The ebDesc box only displays a description: it is never required and stays
					// disabled whatever the control settings are.
					if (EbName == "ebDesc")
					{
						eb.Required = false;	// Asset.ID2 field
						eb.DisabledCanEdit = false;
						eb.Enabled = false;		// Asset.ID2 field not enabled
					}
					else if (EbName.IndexOf("ebParallelLineNumber") > -1)
					{
						eb.Required = false;	// Asset.ParallelLineNumber
						eb.DisabledCanEdit = m_DisabledCanEdit;
						eb.Enabled = m_AssetControlEnabled && !m_DisabledCanEdit; 
					}
					else
					{
						eb.Required = m_AssetRequired;
						eb.DisabledCanEdit = m_DisabledCanEdit;
						eb.Enabled = m_AssetControlEnabled && !m_DisabledCanEdit;
					}
				}


				// Call display formatting logic
				this.FormatEditBoxForDisplay(eb);
			}
			else
			{
				// No edit box of this name exists, so a drop-down is looked up by the plain name;
				// if there is none either, the field is skipped without error.
				DropDownBox ddb = null;
				// don't need to make this dependent on ddb being uom - leave it generic
				ddb = (DropDownBox) GetControlInSwapView(typeof(DropDownBox), EbName);
				
				if (ddb != null)
				{
					// The drop-down keeps its designer ID behind the prefix, e.g. "ddbFromUom"
					// becomes m_UccId + "_ddbFromUom", the ID that SetRoadwayFromToValues and the
					// unit handlers address.
					ddb.ID = m_UccId + "_" + ddb.ID;									
					if (EbName == "ddbFeature")
					{
						ddb.Required = this.m_AssetRequired;
						ddb.DisabledCanEdit = m_DisabledCanEdit;
						ddb.Enabled = m_AssetControlEnabled && !m_DisabledCanEdit;
					}
					else
					{
						// The first unit drop-down fills m_ddbItems from the config file and the
						// marker list; later ones copy from the table, in hashtable order rather
						// than config order.
						ddb.Items.Clear();
						XmlDocument configDoc = null;
					
						if (m_ddbItems.Count <= 0)
						{
							result = XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref configDoc);

							if (result.IsSuccess)
							{
								
								// Each UOM element's name attribute is resolved to a configured
								// length unit; names without a configured unit are skipped.
								XmlNodeList configData = configDoc.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM");

								// add the normal uoms first
								foreach (System.Xml.XmlNode distAttrDefn in configData)
								{
									UnitOfMeasure config = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", distAttrDefn.Attributes["name"].Value);
									if (config != null)
									{								
										// The item value is the unit's foot multiplier as text,
										// e.g. a unit with multiplier 3 gets value "3", which
										// GetFromFeet multiplies by and ConvertFromFeetToUOM
										// divides by.
										string mfStr = ((LinearUnit) config).FootMultiplier.ToString();
										ddb.Items.Add(new DropDownItem(config.UnitName, mfStr));        
										m_ddbItems.Add(mfStr, config.UnitName); 
									}
								}
								
								// Distance markers are read into a throwaway drop-down and added
								// with DistanceMarkerType.PREFIX in front of their values so that
								// they can be told apart from multipliers.
								DropDownBox measureMarks = new DropDownBox();
								result += LinearAssetUtils.LoadDistanceMarkIntoDropBox(measureMarks);

								if (result.IsSuccess)
								{
									foreach (DropDownItem distMarkItem in measureMarks.Items)
									{
										ddb.Items.Add(new DropDownItem(distMarkItem.Text, DistanceMarkerType.PREFIX + distMarkItem.Value));
										m_ddbItems.Add(DistanceMarkerType.PREFIX + distMarkItem.Value, distMarkItem.Text); 
									}
								}
							}
						}
						// Retaining the control code for certain overridden information - but for most controls
						//  this is redundant...
						else if (m_ddbItems.Count > 0)
						{
							foreach (DictionaryEntry configData in m_ddbItems)
							{
								ddb.Items.Add(new DropDownItem((string) configData.Value, (string) configData.Key));
							}
						}

						{
							// Configure the unit of measure still locally
							object defaultUnitOfMeasure = null;
							{
								// Only roadways (type code 100) take the user's unit preference;
								// every other type defaults to "1".
								int assetTypeCode = (int)GetStateValue(TYPECODE);

								if (assetTypeCode == 100)
								{
									defaultUnitOfMeasure = this.CurrentUser.Preferences.Get(AssetUnitsOfMeasure.MeasureTable);
								}
							}

							string uomValue;
							if (defaultUnitOfMeasure == null)
							{
								uomValue = "1";
							}
							else
							{
								uomValue = defaultUnitOfMeasure.ToString();
							}

							ddb.DefaultValue = uomValue;
							
							// Any unit drop-down other than ddbFromUom is taken to be the To unit.
							if (EbName == "ddbFromUom")
							{
								this.m_CurrentFromUom = uomValue;
							}
							else
							{
								this.m_CurrentToUom = uomValue;
							}

							ddb.Required = m_AssetRequired;
							ddb.DisabledCanEdit = m_DisabledCanEdit;	// it gets set in FindUniqueAsset
							ddb.Enabled = m_AssetControlEnabled && !m_DisabledCanEdit;
	
							// Call display formatting logic
							this.FormatDropDownBoxForDisplay(ddb);
						}
					}
				}
			}

			return result;
		}

		#region Control Functions - Added for customization 

		/// <summary>
		/// Overridable display formatting of an edit box.
		/// </summary>
		/// <param name="eb"></param>
		protected virtual void FormatEditBoxForDisplay(EditBox eb)
		{
		}

		/// <summary>
		/// Overridable display formatting of a drop down box.
		/// </summary>
		/// <param name="ddb"></param>
		protected virtual void FormatDropDownBoxForDisplay(DropDownBox ddb)
		{
		}

		#endregion	// Added for customization

		/// <summary>
		/// Opens the asset lookup applet with filters taken from the control; SearchClosed receives
		/// the selection. The three tables are read from state because RetrieveStateSettings does
		/// not restore them.
		/// </summary>
		public Result Rule_PopupSelected()
		{			
			Result result = Result.Success;
			
			m_EbBinds = (Hashtable)GetStateValue(EBBINDS);
			m_EbHasPop = (Hashtable)GetStateValue(EBHASPOP);
			m_EbHasMulti = (Hashtable)GetStateValue(EBHASMULTI);

			DBOperativeCollection extra = new DBOperativeCollection();
			string[] strEBNames = EBNames.Split( new char[] {','} );
			string idSourceControl = "";
			string theMulti = "";

			// send off the search params
			if (m_EbHasMulti != null)
			{
				foreach (DictionaryEntry de in m_EbHasMulti)
				{
					// The source box is found by looking for each table key inside the source ID,
					// and the key is removed to leave the prefix for sibling boxes, e.g. source
					// "P_ebID" with key "ebID" leaves "P_".
					if(this.VContext.SourceID.IndexOf((string) de.Key) >= 0)	//without removal de.Key in this.VContext.SourceID -> e.g. for "ebFeatureEB")
					{
						idSourceControl = this.VContext.SourceID.Replace((string) de.Key, "");
						theMulti = (string) de.Key;
						break;
					}
				}

				// With a multi-field popup every filled box becomes a LIKE filter with wildcard
				// handling; otherwise only the value of the source box is searched.
				if((bool) m_EbHasMulti[theMulti])
				{
					// performs search based on all asset fields entered in the asset control
					for (int i = 0; i < strEBNames.Length ; i++)
					{
						string testValue = (string) GetControlValue(idSourceControl + strEBNames[i]);
						if (testValue != null && testValue.Trim().Length > 0)
						{
							extra.Add( new IDOperativeByCommonID("AssetManagement", (string)m_EbBinds[strEBNames[i]], ComparisonOperator.IsLike, testValue).CheckWildCard());
						}
					}
				}
				else
				{
					// performs search based on just this asset field
					string strSearchValue = (string) GetControlValue(this.VContext.SourceID);
					// A blank search value adds no filter, so the lookup opens with only the type
					// and any address filters.
					if (strSearchValue != null && strSearchValue.Trim().Length > 0)
					{
						// Roadway.ID rather than just ID
						if ((int)GetStateValue(TYPECODE) == 100)
						{
							// Roadways are searched on Roadway.ID in the roadway family instead of
							// the box's asset bind.
							extra.Add( new IDOperativeByCommonID("AssetManagement.Roadway", "Roadway.ID", ComparisonOperator.IsLike, strSearchValue).CheckWildCard());
						}
						else
						{
							// depending on what EB's rule contains eb.Bind = "ID" or "ID2", ...
							extra.Add( new IDOperativeByCommonID("AssetManagement", (string)m_EbBinds[theMulti], ComparisonOperator.IsLike, strSearchValue).CheckWildCard());
						}
					}
				}

				// Temporary overload for on site management
				GridApplet gridApplet = ParentDelegate as GridApplet;
				// For two particular parent grid monikers, address filters are added from the
				// session: the session address, and the address of the session account when it
				// differs. Each filter is added only if that address loads.
				if (gridApplet != null)
				{
					// Billing address assets
					if (gridApplet.Moniker == "Welririx.CRM.TakeACallApplet" || 
						gridApplet.Moniker == "Welririx.CRM.SRInfoViewerChildApplet")
					{
						int addrkey = 1;
						string accountNo = string.Empty;
						if (VContext.Session["AddressKey"] != null)
							addrkey = (int)VContext.Session["AddressKey"];
						if (VContext.Session["AccountNumber"] != null)
							accountNo = (string)VContext.Session["AccountNumber"];


						if (addrkey > 1)
						{
							IAddress oAddress = NewComponent<IAddress>();

							if (oAddress != null)
							{
								oAddress.AddressKey = addrkey;
								result = oAddress.LoadByKey();

								if (result.IsSuccess && !result.IsNoDataFound)
								{
									extra.Add((IAsset x) => x.Address.AddressKey == oAddress.AddressKey);
								}
							}
						}
						if (accountNo != null && !string.IsNullOrEmpty(accountNo))
						{
							IAccount oAccount = NewComponent<IAccount>();
							if (oAccount != null)
							{
								oAccount.Number = accountNo;
								result = oAccount.LoadByID();

								if (result.IsSuccess && !result.IsNoDataFound)
								{
									IAddress oAddress = NewComponent<IAddress>();
									if (oAddress != null)
									{
										oAddress.AddressKey = oAccount.Address.AddressKey;
										result = oAddress.LoadByKey();
										if (result.IsSuccess && !result.IsNoDataFound && oAccount.Address.AddressKey != addrkey)
											extra.Add((IAsset x) => x.Address.AddressKey == oAddress.AddressKey);
									}
								}
							}
						}
					}
				}
				
				// The lookup receives the filters, the type code, CustomSearchControl, the last
				// segment of AssetTypeMoniker and the default unit types; AssetTypeMoniker must be
				// overridden with a non-null value for this call.
				result = CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", new EventDelegate(this.SearchClosed),  new object[] {extra, (int)GetStateValue(TYPECODE), this.CustomSearchControl, AssetTypeMoniker.Substring(AssetTypeMoniker.LastIndexOf(".") + 1), m_DefaultUnitTypes});
			}

			return result;
		}

		/// <summary>
		/// Bound to every edit box's text change. With description display on, the source box value
		/// goes to OnAssetIDLostFocus; the parent's rule runs only if that succeeded; a
		/// CmdSetPageState(false) command is queued in every case.
		/// </summary>
		public Result Rule_OnTextChanged()
		{
			Result result = Result.Success;
			string assetID = (string) GetControlValContaining("ebDesc");

			if (m_HasDescriptionDisplay)
			{
				result = this.OnAssetIDLostFocus( ((string) GetControlValContaining(VContext.SourceID)).ToString());
			}

			if (result.IsSuccess && m_OnTextChangedRule != "")
			{
                this.CallParentDelegate(m_OnTextChangedRule, null);
			}

			CmdSetPageState cmdPageState = new CmdSetPageState(false);
			Page.AddCommand(cmdPageState);
  
			return result;
	  
		}

		/// <summary>
		/// Callback of the lookup applet: obj[0] must be a GridState whose SelectedKey parses as an
		/// int. LoadAsset then sets PrimaryKey, caches and binds the asset, and the parent's return
		/// rule receives the same GridState.
		/// </summary>
		public Result SearchClosed(params object[] obj)
		{			
			Result result = Result.Success;

			string compListID = (string) GetStateValue(COMPLISTID);
			
			string theBind = GetStateValue(BIND).ToString();
			theBind = theBind.Substring(theBind.IndexOf(".") + 1);
			
			if (theBind.IndexOf(".AssetKey") >= 0)
				theBind = theBind.Replace(".AssetKey", "");

			if(obj.Length > 0)
			{
				GridState retvals = (GridState)obj[0];

				if (retvals.SelectedKey != null)
				{					
					Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);

					if (component != null)
					{
						int assetKey = int.Parse( retvals.SelectedKey.ToString() );
						LoadAsset(assetKey);
									
						if (result.IsSuccess && m_OnReturnFromPopupRule != "")
						{
							this.CallParentDelegate(m_OnReturnFromPopupRule, new object[] {retvals});
						}
	  
						CmdSetPageState cmdPageState = new CmdSetPageState(false);
						Page.AddCommand(cmdPageState);
					}
				}
			}
			
			return result;
		}
		#endregion

		/// <summary> 
		/// This function is called to return any creation params that are specific to the applet
		/// The applet can add to the params contained in the UserControlDelegate and they
		/// will be sent when the child applet is opened.
		/// This function is here to allow the import of the search params from the AssetControl of 
		/// which the grid is the child, so that when a new asset Id record is created, and the user
		/// does a query to get all values, the only records displayed are ones with the same search params
		/// as the ebNames in the asset control.
		/// </summary>
		public override Result GetSearchParams(string strFamily, string strPrefix, DBOperativeCollection opSelect, DBOperativeCollection opWhere, DBOperativeCollection oOrder, bool bKeysOnly)
		{
			// Adds the control's current entries as LIKE filters, so a child grid opened from here
			// shows only records matching them. Field names get strPrefix in front, e.g. prefix
			// "P" and bind "ID" give "P.ID"; type codes of 1 or less add no type filter.
			Result result = Result.Success;
			if (this.EBNames != null)
			{
				string [] strEBNames = this.EBNames.Split( new char[] {','} );
				m_EbBinds = (Hashtable)GetStateValue(EBBINDS);

				int assetTypeCode = (int) GetStateValue(TYPECODE);
				if (assetTypeCode > 1)	// only for non generic types
				{
					opWhere.Add(new IDOperativeByCommonID(strFamily, strPrefix + ".Asset.AssetType.AssetType", ComparisonOperator.EqualsTo, assetTypeCode));
				}
	
				for (int i = 0; i < strEBNames.Length ; i++)
				{
					// check if all the editboxes, especially asset specific(!) do exist
					if (m_EbBinds.Contains(strEBNames[i]))
					{
						string testValue = (string) GetControlValue(this.ControlDecorator + m_UccId + "_" + strEBNames[i]);
						if (testValue != null && testValue.Trim().Length > 0)
						{
								opWhere.Add( new IDOperativeByCommonID(strFamily, strPrefix + "." + (string)m_EbBinds[strEBNames[i]], ComparisonOperator.IsLike, testValue) );
						}
					}
				}
			}
			
			return result;
		}
		/// <summary> 
		/// This function is called to return any creation params that are specific to the applet
		/// The applet can add to the params contained in the UserControlDelegate and they
		/// will be sent when the child applet is opened.
		/// This function is here to allow the import of the search params from the AssetControl of 
		/// which the grid is the child, so that when a new asset Id record is created, and the user
		/// does a query to get all values, the only records displayed are ones with the same search params
		/// as the ebNames in the asset control.
		/// </summary>
		public override Result GetSearchParams(DBOperativeCollection opSelect, DBOperativeCollection opWhere, DBOperativeCollection oOrder, bool bKeysOnly)
		{
			// Same as the overload above, but the family is fixed and the binds are used without a
			// prefix.
			Result result = Result.Success;
			if (this.EBNames != null)
			{
				string [] strEBNames = this.EBNames.Split( new char[] {','} );
				m_EbBinds = (Hashtable)GetStateValue(EBBINDS);

				int assetTypeCode = (int) GetStateValue(TYPECODE);
				if (assetTypeCode > 1)
				{
					opWhere.Add(new IDOperativeByCommonID("AssetManagement", "Asset.AssetType.AssetType", ComparisonOperator.EqualsTo, assetTypeCode));
				}
	
				for (int i = 0; i < strEBNames.Length ; i++)
				{
					// check if all the editboxes, especially asset specific(!) do exist
					if (m_EbBinds.Contains(strEBNames[i]))
					{
						string testValue = (string) GetControlValue(this.ControlDecorator + m_UccId + "_" + strEBNames[i]);
						if (testValue != null && testValue.Trim().Length > 0)
						{
							opWhere.Add( new IDOperativeByCommonID("AssetManagement", (string)m_EbBinds[strEBNames[i]], ComparisonOperator.IsLike, testValue) );
						}
					}
				}
			}
			
			return result;
		}

		#region InitView Functions

		/// <summary>
		/// Loads the asset at PrimaryKey into the bound property. If the page posted a type
		/// drop-down (m_UccId + "_ddl", decorated in grids), that drop-down is set to the asset's
		/// type, and the container child is swapped to the applet of that type with every stored
		/// setting forwarded. Otherwise roadway controls refresh their distance boxes.
		/// </summary>
		protected override Result LoadPrimaryComponent()
		{
			Result result = Result.Success;

			string moniker = this.GetType().ToString();
			string assetMoniker = GetStateValue(MONIKER).ToString();
			
			string compListID = (string) GetStateValue(COMPLISTID);

			string theBind = GetStateValue(BIND).ToString();
			string assetBind = theBind.Substring(theBind.IndexOf(".") + 1);	// e.g. ebID.AssetKey -> just AssetKey
			
			if (assetBind.IndexOf(".AssetKey") > 0)
				assetBind = assetBind.Replace(".AssetKey", "");

			// the assetKeyControlId has an index when used in a grid
			string assetKeyControlId = GetDecoratedName(m_UccId + "_ddl");
			if (assetKeyControlId == null)
				assetKeyControlId = m_UccId + "_ddl";	// Fallback

			Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
			if (component != null)
			{
				IAsset tempAsset = (IAsset)this.NewComponent(ASSETMONIKER);
				if (tempAsset != null)
				{
					// Support base asset pattern
					tempAsset.AssetKey = (int)PrimaryKey;
					result = tempAsset.LoadByKey();
					component.SetProperty(assetBind, tempAsset);

					// see modal popup
					if (result.IsSuccess && VContext.ControlValues.Contains(assetKeyControlId))
					{
						string nullAssetMoniker = "Welririx.AssetManagement.AssetControl_NULLApplet";
						string assetControlMoniker;
						if (string.IsNullOrEmpty(tempAsset.AssetType.AppletMoniker))
						{
							assetControlMoniker = nullAssetMoniker;
						}
						else
						{
							assetControlMoniker = tempAsset.AssetType.AppletMoniker;					
						}
						
						if (assetControlMoniker == nullAssetMoniker)
						{
							result = SetControlValue(assetKeyControlId, nullAssetMoniker);
						}
						else
						{
							result = SetControlValue(assetKeyControlId, tempAsset.AssetType.AssetType);
						}
						
						// The container ID is derived from the drop-down ID, e.g. "P_ddl" gives
						// "P_UCC".
						string assetUccId = assetKeyControlId.Replace("_ddl", "_UCC");
						result = ChangeContainerChild(assetUccId, null, assetControlMoniker, assetBind, this.m_DisabledCanEdit, assetBind, assetMoniker, true, this.m_AssetRequired,
						this.m_HasBuilding, this.m_BldgFloorBind, this.m_BldgRoomBind, 
						this.m_HasRoadway, this.m_RWFromFeetBind, this.m_RWFromMeterBind, this.m_RWToFeetBind, this.m_RWToMeterBind, 
						this.m_HasLinearDist, this.m_HasDescriptionDisplay, this.m_HasFeaturesIfRoadway, this.m_RWFeatTypeBind, this.m_RWFeatKeyBind, 
						this.m_ManualSearch, this.m_DefaultUnitTypes, tempAsset.AssetType.AssetType, RenderMode, GetStateValue(ASSETCONTROLVERTICALWIDTH) ?? 0);
					}
					else if (result.IsSuccess && this.m_HasRoadway)
					{
						result = SetRoadwayFromToValues(tempAsset.AssetKey);
					}
				}
			}

			return result;
		}

		#region InitViewEx Functions
		 
		/// <summary> 
		/// Harmonized overload between 8.1 and 8.2 of InitViewEx for AssetControl
		/// </summary>
		public override Result InitViewEx(object key, UserControlContainer ucc)
		{
			// Container-based setup. A null key becomes 1. The flags and rule names come from the
			// AssetControl found by the container ID without "_UCC", and are read before base
			// initialization. The bound component is registered, keys above 1 (an int or an
			// IAsset's key) load the asset, and MyInit completes the setup.
			Result result = Result.Success;
			
			if (key == null)
				key = 1;

			SaveStateValue("AssetKey", (int) key);

			AssetControl assetcontrol = (AssetControl)FindControl(ucc.ID.Replace("_UCC",""));
			if(assetcontrol != null)
			{
				m_HasLinearDist = assetcontrol.HasLinearDistance;
				m_HasBuilding = assetcontrol.HasBuilding;
				m_HasDescriptionDisplay = assetcontrol.HasDescriptionDisplay;
				m_HasFeaturesIfRoadway = assetcontrol.RoadwayHasFeatures;
				m_HasRoadway = assetcontrol.HasRoadway;
				m_ManualSearch = assetcontrol.ManualSearch;
				m_DisabledCanEdit = assetcontrol.DisabledCanEdit;
				m_DefaultUnitTypes = assetcontrol.DefaultUnitTypes;
				
				m_OnReturnFromPopupRule = assetcontrol.OnReturnFromPopupRule;
				m_OnTextChangedRule = assetcontrol.OnTextChangedRule;
			}

			result = base.InitViewEx(key, ucc);

			// The view's controls are the children of the container's first control;
			// GetControlInSwapView searches them.
			m_ViewControls = ucc.Controls[0].Controls;

			this.SaveStateValue(MONIKER, ucc.Moniker);
			this.SaveStateValue(BIND, ucc.Bind);
			// Reset to 1 here; MyInit stores the actual type code.
			this.SaveStateValue(TYPECODE, 1);

			// Support custom asset type in asset control
			if (assetcontrol != null && assetcontrol.AssetTypeValue > 1)
			{
				// AssetTypeValue takes priority over AssetTypeCode, and either one counts only
				// when above 1.
				this.m_AssetTypeCode = assetcontrol.AssetTypeValue;
			}
			else if (assetcontrol != null && assetcontrol.AssetTypeCode > 1)
			{
				this.m_AssetTypeCode = assetcontrol.AssetTypeCode;
			}

			string theBind = ucc.Bind;
			string theMoniker = ucc.Moniker;
			
			if (theBind == ".AssetKey") // This must be for the history grid
				theBind = "";

			// Bind "Order.Asset" registers the container moniker under "Order", and a bind without
			// a dot is used whole. The bind "Asset", an empty bind or a missing moniker registers
			// the Asset component itself under COMPNAME.
			if (theBind.Length > 0 && theMoniker.Length > 0)
			{
				if (!theBind.Equals(AssetControl_BaseApplet.COMPNAME))
				{
					int iDotPos = theBind.IndexOf(".");
					if (iDotPos > 0)
					{
						this.CompList.Add(theMoniker, theBind.Substring(0, iDotPos));
						this.SaveStateValue(COMPLISTID, theBind.Substring(0, iDotPos));
					}
					else
					{
						this.CompList.Add(theMoniker, theBind);
						this.SaveStateValue(COMPLISTID, theBind);
					}
				}
				else
				{
					this.CompList.Add(ASSETMONIKER, COMPNAME);
					this.SaveStateValue(COMPLISTID, COMPNAME);
				}
			}
			else
			{
				this.CompList.Add(ASSETMONIKER, COMPNAME);
				this.SaveStateValue(COMPLISTID, COMPNAME);
			}

			if (result.IsSuccess && key != null)
			{
				if (key is int)
				{
					if ((int) key > 1)
						result = LoadAsset((int)key);
				}
				else
				{
					int assetKey = 1;
					try
					{
						assetKey = ((IAsset)key).AssetKey;
					
					}
					catch (Exception exc)
					{
						// A key that is neither an int nor an IAsset produces a Fatal result, so
						// neither LoadAsset nor MyInit runs.
						result += new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Fatal, "Asset control is bound to an unknown type" + exc.Message);
					}

					if (result.IsSuccess && assetKey > 1)
					{
						result = LoadAsset(assetKey);
					}
				}
			}

			if (result.IsSuccess)
			{
				result = MyInit(key, ucc.ID);
			}

			return result;
		}
						 
			/// <summary>
			/// New method because there is no direct access to the TypeCode drop down box
			///	without knowing its controlID - this code is called only once at the beginning
			///	and BEFORE any drill down has possibly taken place
			/// </summary>
			/// <param name="controlID"></param>
		private void VerifyTypeCodeControlIDValueExists(ref string controlID)
		{
			// Looks for a posted key that contains "typecodeEB" after its first character and also
			// contains m_UccId. Otherwise it accepts m_UccId with "_SearchEdit" inserted before
			// its first underscore after position 0, e.g. "P_ctl01" becomes "P_SearchEdit_ctl01".
			// The first match wins, and controlID is left unchanged when nothing matches.
			var controlValuesEnumerator = this.VContext.ControlValues.GetEnumerator();
			while (controlValuesEnumerator.MoveNext())
			{
				string tmp = controlValuesEnumerator.Key.ToString();
				if (tmp.IndexOf("typecodeEB") > 0)
				{
					if (tmp.IndexOf(m_UccId) > -1)
					{					
						controlID = tmp;
						break;
					}
					else
					{
						int idx = m_UccId.IndexOf("_",1);
						if (idx > -1 && tmp.IndexOf(m_UccId.Insert(idx, "_SearchEdit")) > -1)
						{
							controlID = tmp;
							break;
						} // else continue searching
					}
				} //else continue searching
			}
		}

		/// <summary>
		/// Shorthand for the overload below with Normal render mode and width 0.
		/// </summary>
		public Result InitViewEx(object key, string id, string bind, string moniker,
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			string strBldgFloorBind, string strBldgRoomBind, 
			bool bHasRoadway, string strRWFromFtBind, string strRWFromMBind, 
			string strRWToFtBind, string strRWToMBind, 
			bool bHasLinearDist, bool bHasDescription, bool bHasFeaturesIfRoadway, string strFeatTypeBind, 
			string strFeatKeyBind, bool bManualSearch, string strdefaultUnitType)
		{
			return InitViewEx(key, id, bind, moniker,
			bDisCanEdit, bRequired, 
			bHasBuilding, 
			strBldgFloorBind, strBldgRoomBind, 
			bHasRoadway, strRWFromFtBind, strRWFromMBind, 
			strRWToFtBind, strRWToMBind, 
			bHasLinearDist, bHasDescription,bHasFeaturesIfRoadway, strFeatTypeBind, 
			strFeatKeyBind, bManualSearch, strdefaultUnitType, AssetControlRenderMode.Normal, 0);
		}

		// Asset control render mode
		public Result InitViewEx(object key, string id, string bind, string moniker,
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			string strBldgFloorBind, string strBldgRoomBind, 
			bool bHasRoadway, string strRWFromFtBind, string strRWFromMBind, 
			string strRWToFtBind, string strRWToMBind, 
			bool bHasLinearDist, bool bHasDescription, bool bHasFeaturesIfRoadway, string strFeatTypeBind, 
			string strFeatKeyBind, bool bManualSearch, string strdefaultUnitType, 
			AssetControlRenderMode renderMode, int controlWidth)
		{
			// Stores the building, roadway distance and feature binds, which the shorter overloads
			// never set, before the flags overload and MyInit run, so SetInitial*Bind keeps them
			// instead of filling defaults.
			m_BldgFloorBind = strBldgFloorBind;
			m_BldgRoomBind = strBldgRoomBind;
			m_RWFromFeetBind = strRWFromFtBind;
			m_RWFromMeterBind = strRWFromMBind;
			m_RWToFeetBind = strRWToFtBind;
			m_RWToMeterBind = strRWToMBind;

			m_RWFeatTypeBind = strFeatTypeBind;
			m_RWFeatKeyBind = strFeatKeyBind;

			// New rendering logic
			if (renderMode != AssetControlRenderMode.Normal)
			{
				// Cache UI relevant variables globally
				SaveStateValue(ASSETCONTROLRENDERMODE, renderMode);
				SaveStateValue(ASSETCONTROLVERTICALWIDTH, controlWidth);
			}

			Result result = InitViewEx(key, id, bind, moniker, 
				bDisCanEdit, bRequired, 
				bHasBuilding, 
				bHasRoadway, bHasLinearDist, bHasDescription, 
				bHasFeaturesIfRoadway, strFeatTypeBind, strFeatKeyBind, 
				bManualSearch, strdefaultUnitType, renderMode, controlWidth);

			// Each view control is passed to ToWindowObjects and the results are added to the init
			// result.
			foreach (Control ctrl in m_ViewControls)
			{
				// Temporary hack for our asset control
				result += ToWindowObjects(ctrl);
			}

			double frmFt = 0;
			double toFt = 0;
			double frmPt = 0;
			double toPt = 0;
			string defUnit = "";

			// By now MyInit, reached through the overload chain, has stored the resolved type
			// code.
			int assetTypeCode = (int)GetStateValue(TYPECODE);

			object roadwayUnitConvObject = null;
			if (assetTypeCode == 100)
			{
				// Only roadways read the stored roadway unit preference; a missing or empty
				// preference falls back to "1".
				roadwayUnitConvObject = this.CurrentUser.Preferences.Get(new string[] {"Welririx8", "Roadway", "RWUnitOfMeasure"});
			}
			if (roadwayUnitConvObject == null || string.IsNullOrEmpty(roadwayUnitConvObject.ToString()))
			{
				defUnit = "1";
			}
			else
			{
				defUnit = roadwayUnitConvObject.ToString();
			}

			// Local variables for control's gloabl default values
			double fromControlValue = 1;
			double toControlValue = 1;

			if (m_HasLinearDist && assetTypeCode == 100) // we're Roadway
			{
				object propetyValue = this.GetComponentProperty(m_RWFromFeetBind);
				if (propetyValue != null)
					frmFt = (double)propetyValue;

				propetyValue = this.GetComponentProperty(m_RWToFeetBind);
				if (propetyValue != null)
					toFt = (double)propetyValue;

				// With a marker preference, both distances are converted with the marker id taken
				// from m_CurrentFromUom, and the unit drop-downs default to the returned location
				// codes. With a multiplier the feet are divided and rounded to 4 places, e.g. "3"
				// and 100 ft give 33.3333.
				if (defUnit.StartsWith(DistanceMarkerType.PREFIX))
				{
					// Default Unit is distance marker we get the distance without retaining the prefix
					int fromDM = 1;
					int toDM = 1;

					int internalUom = (int)Converter.StringToObject(m_CurrentFromUom.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");

					result += LinearAssetUtils.GetDistanceMarkerPointFromFeet((int)key, internalUom, toFt, this.CurrentUser, out toDM, out toPt);
					result += LinearAssetUtils.GetDistanceMarkerPointFromFeet((int)key, internalUom, frmFt, this.CurrentUser, out fromDM, out frmPt);

					fromControlValue = Welririx.Core.Converter.CastToDouble(fromDM);
					toControlValue = Welririx.Core.Converter.CastToDouble(toDM);
				}
				else
				{
					fromControlValue = toControlValue = Welririx.Core.Converter.CastToDouble(defUnit);
					
					// round to 4 decimal places
					toPt = Math.Round(toFt / toControlValue, 4);
					frmPt = Math.Round(frmFt / fromControlValue, 4);
				}

				// Always set the UOM type either to DM or default value
				DropDownBox measure = (DropDownBox) this.FindControl(m_UccId + "_ddbFromUom");
				if (measure != null)
				{
					measure.DefaultValue = fromControlValue.ToString();					
				}

				EditBox fromUnitValue = (EditBox) this.FindControl(m_UccId + "_SearchEdit_ebRWFrom");
				if (fromUnitValue != null)
				{
					fromUnitValue.Text = frmPt.ToString();
				}

				measure = (DropDownBox) this.FindControl(m_UccId + "_ddbToUom");
				if (measure != null)
				{
					measure.DefaultValue = toControlValue.ToString();					
				}

				EditBox toUnitValue = (EditBox) this.FindControl(m_UccId + "_SearchEdit_ebRWTo");
				if (toUnitValue != null)
				{
					toUnitValue.Text = toPt.ToString();
				}
			}

			// cache the values as last measurements
			this.SaveStateValue(CURRENTFROMUOM, defUnit);
			// The unit and the shown distances are stored under the state keys
			// RetrieveStateSettings reads; without roadway linear distance the distances are 0.
			this.SaveStateValue(CURRENTTOUOM, defUnit);
			this.SaveStateValue(RECENTFROMVAL, frmPt);
			this.SaveStateValue(RECENTTOVAL, toPt);

			return result;
		}

		// Eg used by the new grid applet -> no linear properties in asset control!
		public Result InitViewEx(object key, string id, string bind, string moniker,
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			bool bHasRoadway, bool bHasLinearDist, bool bHasDesc,
			bool bHasFeaturesIfRoadway, string strFeatTypeBind, string strFeatKeyBind, 
			bool bManualSearch, string strdefaultUnitType, string OnReturnPopupRule, string OnTextChangeRule, int assetTypeCode)
		{
			// Shorthand for the overload below with Normal render mode and width 0.
			return InitViewEx(key, id, bind, moniker, 
				bDisCanEdit, bRequired, 
				bHasBuilding, 
				bHasRoadway, bHasLinearDist, bHasDesc,
				bHasFeaturesIfRoadway, strFeatTypeBind, strFeatKeyBind, 
				bManualSearch, strdefaultUnitType, OnReturnPopupRule, OnTextChangeRule, 
				AssetControlRenderMode.Normal, 0, assetTypeCode);
		}

		// Asset control render mode
		public Result InitViewEx(object key, string id, string bind, string moniker,
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			bool bHasRoadway, bool bHasLinearDist, bool bHasDesc,
			bool bHasFeaturesIfRoadway, string strFeatTypeBind, string strFeatKeyBind, 
			bool bManualSearch, string strdefaultUnitType, string OnReturnPopupRule, string OnTextChangeRule, 
			AssetControlRenderMode renderMode, int controlWidth, int assetTypeCode)
		{
			// Stores the explicit type code and the parent rule names, then continues with the
			// flags overload.
			m_AssetTypeCode = assetTypeCode;
			m_OnReturnFromPopupRule = OnReturnPopupRule;
			m_OnTextChangedRule = OnTextChangeRule;

			return InitViewEx(key, id, bind, moniker, 
				bDisCanEdit, bRequired, 
				bHasBuilding, 
				bHasRoadway, bHasLinearDist, bHasDesc,
				bHasFeaturesIfRoadway, strFeatTypeBind, strFeatKeyBind, 
				bManualSearch, strdefaultUnitType, renderMode, controlWidth);
		}

		public Result InitViewEx(object key, string id, string bind, string moniker, 
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			string strBldgFloorBind, string strBldgRoomBind, 
			bool bHasRoadway, string strRWFromFtBind, string strRWFromMBind, 
			string strRWToFtBind, string strRWToMBind, 
			bool bHasLinearDist, bool bHasDescription, bool bHasFeaturesIfRoadway, string strFeatTypeBind, 
			string strFeatKeyBind, bool bManualSearch, string strdefaultUnitType, int assetTypeCode)
		{
			// Shorthand for the overload below with Normal render mode and width 0.
			return InitViewEx(key, id, bind, moniker, 
				bDisCanEdit, bRequired, 
				bHasBuilding, 
				strBldgFloorBind, strBldgRoomBind, 
				bHasRoadway, strRWFromFtBind, strRWFromMBind, 
				strRWToFtBind, strRWToMBind, 
				bHasLinearDist, bHasDescription, bHasFeaturesIfRoadway, strFeatTypeBind, 
				strFeatKeyBind, bManualSearch, strdefaultUnitType, assetTypeCode, 
				AssetControlRenderMode.Normal, 0);
		}

		// With control width and mode
		public Result InitViewEx(object key, string id, string bind, string moniker, 
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			string strBldgFloorBind, string strBldgRoomBind, 
			bool bHasRoadway, string strRWFromFtBind, string strRWFromMBind, 
			string strRWToFtBind, string strRWToMBind, 
			bool bHasLinearDist, bool bHasDescription, bool bHasFeaturesIfRoadway, string strFeatTypeBind, 
			string strFeatKeyBind, bool bManualSearch, string strdefaultUnitType, int assetTypeCode,
			AssetControlRenderMode renderMode, int controlWidth)
		{
			// Stores the explicit type code, which MyInit and LoadAsset prefer when it is above 1.
			m_AssetTypeCode = assetTypeCode;

			return InitViewEx(key, id, bind, moniker, 
				bDisCanEdit, bRequired, 
				bHasBuilding, 
				strBldgFloorBind, strBldgRoomBind, 
				bHasRoadway, strRWFromFtBind, strRWFromMBind, 
				strRWToFtBind, strRWToMBind, 
				bHasLinearDist, bHasDescription, bHasFeaturesIfRoadway, strFeatTypeBind, 
				strFeatKeyBind, bManualSearch, strdefaultUnitType, renderMode, controlWidth);
		}
		public Result InitViewEx(object key, string id, string bind, string moniker, 
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			bool bHasRoadway, bool bHasLinearDist, bool bHasDesc,
			bool bHasFeaturesIfRoadway, string strFeatTypeBind, string strFeatKeyBind, 
			bool bManualSearch, string strdefaultUnitType)
		{
			// Shorthand for the overload below with Normal render mode and width 0.
			return InitViewEx(key, id, bind, moniker, 
				bDisCanEdit, bRequired, 
				bHasBuilding, 
				bHasRoadway, bHasLinearDist, bHasDesc,
				bHasFeaturesIfRoadway, strFeatTypeBind, strFeatKeyBind, 
				bManualSearch, strdefaultUnitType, AssetControlRenderMode.Normal, 0);
		}
				// With control width and mode
		public Result InitViewEx(object key, string id, string bind, string moniker, 
			bool bDisCanEdit, bool bRequired, 
			bool bHasBuilding, 
			bool bHasRoadway, bool bHasLinearDist, bool bHasDesc,
			bool bHasFeaturesIfRoadway, string strFeatTypeBind, string strFeatKeyBind, 
			bool bManualSearch, string strdefaultUnitType,
			AssetControlRenderMode renderMode, int controlWidth)
		{
			// Copies the flags into fields; MyInit later overwrites most of them with the
			// AssetControl's values when one is found under m_UccId.
			m_DisabledCanEdit = bDisCanEdit;
			m_AssetRequired = bRequired;
			m_HasBuilding = bHasBuilding;
			m_HasRoadway = bHasRoadway;
			m_HasLinearDist = bHasLinearDist;
			m_HasDescriptionDisplay = bHasDesc;
			m_HasFeaturesIfRoadway = bHasFeaturesIfRoadway;
			m_RWFeatTypeBind = strFeatTypeBind;
			m_RWFeatKeyBind = strFeatKeyBind;
			m_ManualSearch = bManualSearch;
			m_DefaultUnitTypes = strdefaultUnitType;

			// New rendering logic
			if (renderMode != AssetControlRenderMode.Normal)
			{
				// Cache UI relevant variables globally
				SaveStateValue(ASSETCONTROLRENDERMODE, renderMode);
				SaveStateValue(ASSETCONTROLVERTICALWIDTH, controlWidth);
			}

			return InitViewEx(key, id, bind, moniker);
		}

		public Result InitViewEx(object key, string id, string bind, string moniker)
		{
			// An empty bind is derived from the moniker's last segment, e.g. "X.Meter" gives
			// "Meter.Asset"; a moniker without a usable dot gives ".Asset". Binds that already
			// contain "Asset" get no suffix.
			if (bind == ".AssetKey") // This must be for the history grid
				bind = "";
			
			if (bind.Length == 0)
			{
				int i = moniker.LastIndexOf(".") + 1;
				if (i > 1)
				{
					bind = moniker.Substring(i);
				}

				if (bind.IndexOf(AssetControl_BaseApplet.COMPNAME) < 0)
					bind = bind + ".Asset";
			}

			SaveStateValue(BIND, bind);
			SaveStateValue(MONIKER, moniker);
            
			return InitViewEx(key, id);
		}
		/// <summary>
		/// Same registration and loading as the container overload, but bind and moniker come from
		/// state, and the view controls come from the pending CmdSwapView whose URL contains
		/// PageUrl and whose destination equals id.
		/// </summary>
		public Result InitViewEx(object key, string id)
		{
			Result result = Result.Success;
			
			if (key == null)
				key = 1;

			SaveStateValue("AssetKey", (int) key);
			SaveStateValue(TYPECODE, 1);

			string bindFromMoniker = GetStateValue(BIND).ToString();
			string monikerFromContainer = GetStateValue(MONIKER).ToString();

			if (bindFromMoniker.Length > 0 && monikerFromContainer.Length > 0)
			{
				if (!bindFromMoniker.Equals(AssetControl_BaseApplet.COMPNAME))
				{
					int iDotPos = bindFromMoniker.IndexOf(".");
					if (iDotPos > 0)
					{
						this.CompList.Add(monikerFromContainer, bindFromMoniker.Substring(0, iDotPos));
						this.SaveStateValue(COMPLISTID, bindFromMoniker.Substring(0, iDotPos));
					}
					else
					{
						this.CompList.Add(monikerFromContainer, bindFromMoniker);
						this.SaveStateValue(COMPLISTID, bindFromMoniker);
					}
				}
				else
				{
					this.CompList.Add(ASSETMONIKER, AssetControl_BaseApplet.COMPNAME);
					this.SaveStateValue(COMPLISTID, AssetControl_BaseApplet.COMPNAME);
				}
			}
			else
			{
				this.CompList.Add(ASSETMONIKER, AssetControl_BaseApplet.COMPNAME);
				this.SaveStateValue(COMPLISTID, AssetControl_BaseApplet.COMPNAME);
			}

			if (key != null)
			{
				if (key is int)
				{
					if ((int) key > 1)
						result = LoadAsset((int)key);
				}
				else
				{
					int assetKey = 1;
					try
					{
						assetKey = ((IAsset)key).AssetKey;
					
					}
					catch (Exception exc)
					{
						result += new Result((long) ErrorCodes.GENERAL_ERR, ResultSeverity.Fatal, "Asset control is bound to an unknown type" + exc.Message);
					}
					
					if (result.IsSuccess && assetKey > 1)
					{
						result = LoadAsset(assetKey);
					}
				}
			}

			// The base initialization result decides whether MyInit runs.
			result = base.InitViewEx(key, id);

			// initialize controls		
			foreach (Command nextCommand in Page.Commands.Items)
			{
				if (nextCommand is CmdSwapView)
				{
					CmdSwapView myCmdSwapView = (CmdSwapView) nextCommand;
					if (myCmdSwapView.URL != null && myCmdSwapView.URL.IndexOf(this.PageUrl) >= 0 &&
						myCmdSwapView.Destination.ToString() == id )
					{
						// Takes the swapped content's controls when it has at least one.
						for (int i = 0; i < ((CmdSwapContentBase)nextCommand).Content.Controls.Count; i++)
						{
							m_ViewControls = ((CmdSwapContentBase)nextCommand).Content.Controls;
							break;
						}							
						break;
					}
				}
			}

			if (result.IsSuccess)
			{
				result = MyInit(key, id);
			}		

			return result;
		}

		/// <summary>
		/// Completes setup for both entry points. It resolves the type code, creates fresh tables,
		/// derives m_UccId and reads the AssetControl's settings. It then fills default binds,
		/// configures each field, zeroes building or roadway binds for other types and qualifies
		/// the feature binds. Finally it saves the tables and writes the type code to the type box
		/// and, when the config maps one, to the parent property.
		/// </summary>
		private Result MyInit(object key, string id)
		{
			Result result = Result.Success;

			string compListID = (string) GetStateValue(COMPLISTID);
			int typecode = 1;

			// Support custom asset type in asset control
			if (m_AssetTypeCode > 1)
			{
				typecode = m_AssetTypeCode;
			}
			else if (!string.IsNullOrEmpty(AssetTypeMoniker))
			{
				typecode = BaseClassUtil.GetTypeCodeFromAssetMoniker(this.AssetTypeMoniker);
			}

			this.SaveStateValue(TYPECODE, typecode);
			
			if (result.IsSuccess)
			{

				// Fresh tables replace any from an earlier init, so SetUpThisField does not hit
				// duplicate keys.
				this.m_ddbItems = new Hashtable();
				this.m_EbBinds = new Hashtable();
				this.m_EbHasPop = new Hashtable();
				this.m_EbHasMulti = new Hashtable();

				// m_UccId has the FULL appended NAME (e.g. _ctl05_ctl00_ctl01_ctl02_UCC)
				this.m_UccId = id.Replace("_UCC", "");

				// Find the asset control in our grid
				AssetControl assetControl = (AssetControl)FindControl(this.m_UccId);
				if (assetControl != null)
				{
					m_AssetRequired = assetControl.AssetRequired;
					m_DisabledCanEdit = assetControl.DisabledCanEdit;
					m_AssetTypeBind = assetControl.Bind_AssetTypeCode;

					// Get the linear asset only attribues from the asset control
					m_HasLinearDist = assetControl.HasLinearDistance;
					m_HasBuilding = assetControl.HasBuilding;
					m_HasDescriptionDisplay = assetControl.HasDescriptionDisplay;
					m_HasFeaturesIfRoadway = assetControl.RoadwayHasFeatures;
					m_HasRoadway = assetControl.HasRoadway;
					m_RWFeatKeyBind = assetControl.Bind_FeatureKey;
					m_RWFeatTypeBind = assetControl.Bind_FeatureType;
					m_ManualSearch = assetControl.ManualSearch;
					m_DefaultUnitTypes = assetControl.DefaultUnitTypes;
					m_AssetControlEnabled = assetControl.AssetControlEnabled;

					// New rendering logic
					if (assetControl.DisplayMode != AssetControlRenderMode.Normal)
					{
						// Cache UI relevant variables globally
						SaveStateValue(ASSETCONTROLRENDERMODE, assetControl.DisplayMode);
						SaveStateValue(ASSETCONTROLVERTICALWIDTH, assetControl.ColumnWidthWhenRendered);
					}
				}

				this.SaveStateValue(ASSETTYPEBIND, m_AssetTypeBind);

				string strBind = "";

				string assetBindName = (string)GetStateValue(MONIKER);

				if (assetBindName == null || assetBindName.Length == 0)
				{
					assetBindName = AssetControl_BaseApplet.ASSETMONIKER;
				}

				// The default binds must be in place before InitializePageControls, because
				// SetUpThisField copies m_BldgFloorBind and m_BldgRoomBind into the floor and room
				// boxes.
				strBind = this.SetInitialBuildingBind(compListID, strBind, assetBindName);

				strBind = this.SetInitialLinearBind(compListID, strBind);

				result = this.InitializePageControls();

				// A control that allows buildings but shows another type stores detail key 1, so
				// no floor or room stays attached.
				if (this.m_HasBuilding && typecode != 96)
				{
					string floorDetailBindVar = this.m_BldgFloorBind.Replace("FloorID", "FloorDetailKey");
					this.SetComponentProperty(floorDetailBindVar, 1);
					string roomDetailBindVar = this.m_BldgRoomBind.Replace("RoomID", "RoomDetailKey");
					this.SetComponentProperty(roomDetailBindVar, 1);
				}

				if (this.m_HasRoadway && this.m_HasLinearDist && typecode != 100)
				{
					this.SetComponentProperty(this.m_RWFromFeetBind, 0d);
					this.SetComponentProperty(this.m_RWFromMeterBind, 0d);
					this.SetComponentProperty(this.m_RWToFeetBind, 0d);
					this.SetComponentProperty(this.m_RWToMeterBind, 0d);
				}

				if (this.m_HasFeaturesIfRoadway && this.m_RWFeatTypeBind.Length > 0 && this.m_RWFeatKeyBind.Length > 0)
				{
					// Qualifies the feature binds with the parent applet, e.g. applet ID 7 and
					// moniker "M" turn "F.Type" into "[7,M]F.Type".
					m_RWFeatTypeBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, m_RWFeatTypeBind);
					m_RWFeatKeyBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, m_RWFeatKeyBind);
				}

				// Stored here for later requests; FindUniqueAsset, Rule_PopupSelected and
				// GetSearchParams read them back from state.
				this.SaveStateValue(EBBINDS, m_EbBinds);
				this.SaveStateValue(EBHASPOP, m_EbHasPop);
				this.SaveStateValue(EBHASMULTI, m_EbHasMulti);

				string controlID = m_UccId + "typecodeEB";
				// Type code 1 is shown as empty text in the type-code box.
				string typecd = typecode.ToString();
			
				// In all asset controls apart from building nothing gets set
				// for typecodeEB, so it is set here

				if (typecd == "1")
					typecd = "";

				// The box is looked up by its plain ID and then with "SearchEdit_" in front; if
				// neither exists, a page command sets the value under the ID found by
				// VerifyTypeCodeControlIDValueExists.
				EditBox ebType = this.FindControl<EditBox>(controlID);
				if (ebType == null)
					ebType = this.FindControl<EditBox>(@"SearchEdit_" + controlID);

				if (ebType != null)
				{
					ebType.Text = typecd;
				}
				else
				{
					VerifyTypeCodeControlIDValueExists(ref controlID);
					result = Page.AddCommand(new CmdSetControlValue(controlID, typecd));
				}

				// For reports to work the AssetType needs to be set initially
				string bind1 = "";
				// The config in VContext.Data can map the type-code box to a property; the type
				// code is then written to that property of the parent component as a string.
				result = this.GetTypeCodeBind(controlID, ref bind1);

				if (bind1 != null && bind1.Length > 0)
				{
					string finalBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, compListID + "." + bind1);
					result = this.SetComponentProperty(finalBind, typecode.ToString());
				}
			}

			return result;
		}

		/// <summary>
		/// Fills only empty floor and room binds. With the plain asset moniker they end at
		/// BuildingFloor or BuildingRoom, otherwise at FloorID or RoomID, and are qualified as
		/// "[AppletID,Moniker]..." e.g. "[7,M]Order.BuildingFloor.FloorID". In manual search the
		/// stored bind is the short relative form. Returns the last string built.
		/// </summary>
		private string SetInitialBuildingBind(string CompListID, string strBind, string EBMoniker)
		{
			if (m_BldgFloorBind == null || m_BldgFloorBind.Length == 0)
			{
				if (EBMoniker == ASSETMONIKER)
				{
					strBind = CompListID + ".BuildingFloor";
				}
				else
				{
					strBind = CompListID + ".BuildingFloor.FloorID";
				}

				strBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, strBind);

				if (m_ManualSearch)
				{
					m_BldgFloorBind = "BuildingFloor.FloorID";
				}
				else
				{
					m_BldgFloorBind = strBind;
				}
			}
			if (m_BldgRoomBind == null || m_BldgRoomBind.Length == 0)
			{
				if (EBMoniker == ASSETMONIKER)
				{
					strBind = CompListID + ".BuildingRoom";
				}
				else
				{
					strBind = CompListID + ".BuildingRoom.RoomID";
				}

				strBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, strBind);

				if (m_ManualSearch)
				{
					m_BldgRoomBind = "BuildingRoom.RoomID";
				}
				else
				{
					m_BldgRoomBind = strBind;
				}
			}

			return strBind;
		}

		/// <summary>
		/// Fills only empty distance binds. When the bound component implements IBaseAsset, the
		/// values come from its AssociatedRoadway's *Entity properties, otherwise from Linear*
		/// properties, e.g. "[7,M]Order.LinearFromFeet".
		/// </summary>
		private string SetInitialLinearBind(string CompListID, string strBind)
		{
			string baseAssetBind = CompListID;
			bool isBaseAssetBind = false;
			
			if (this.CompList.GetByID(CompListID) != null && 
				this.CompList.GetByID(CompListID).GetType().GetInterface("Welririx.AssetManagement.IBaseAsset") != null)
			{
				baseAssetBind += ".AssociatedRoadway";
				isBaseAssetBind = true;
			}

			if (m_RWFromFeetBind == null || m_RWFromFeetBind.Length == 0)
			{
				if (isBaseAssetBind)
				{
					strBind = baseAssetBind  + ".FeetFromEntity";
				}
				else
				{
					strBind = baseAssetBind +".LinearFromFeet";
				}

				strBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, strBind);				
				
				m_RWFromFeetBind = strBind;
			}
			if (m_RWFromMeterBind == null || m_RWFromMeterBind.Length == 0)
			{
				if (isBaseAssetBind)
				{
					strBind = baseAssetBind  + ".MetersFromEntity";
				}
				else
				{
					strBind = baseAssetBind +".LinearFromMeters";
				}

				strBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, strBind);				
				
				m_RWFromMeterBind = strBind;
			}
			if (m_RWToFeetBind == null || m_RWToFeetBind.Length == 0)
			{
				if (isBaseAssetBind)
				{
					strBind = baseAssetBind  + ".FeetToEntity";
				}
				else
				{
					strBind = baseAssetBind +".LinearToFeet";
				}
				
				strBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, strBind);
				
				m_RWToFeetBind = strBind;
			}
			if (m_RWToMeterBind == null || m_RWToMeterBind.Length == 0)
			{
				if (isBaseAssetBind)
				{
					strBind = baseAssetBind  + ".MetersToEntity";
				}
				else
				{
					strBind = baseAssetBind +".LinearToMeters";
				}

				strBind = string.Format("[{0},{1}]{2}", base.ParentDelegate.AppletID, base.ParentDelegate.Moniker, strBind);				

				m_RWToMeterBind = strBind;
			}

			return strBind;
		}

		#endregion

		#endregion

		/// <summary>
		/// A null AssetKey marks a new record and returns at once. For roadways with a key above 1
		/// it fills the distance boxes and, when features are on, the feature drop-down and the
		/// type and value boxes from the Element, Lane or Marking the feature key names. Other
		/// feature types leave those boxes alone. Manual search then removes the "SearchEdit_"
		/// prefix from the type-code box ID.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			
			object key = GetStateValue("AssetKey");
			if (key == null)	// if this is a new record
				return result;

			int assetKey = (int) key;
			int typecode = (int) GetStateValue(TYPECODE);

			if (assetKey > 1 && m_HasLinearDist && typecode == 100) 
			{
				result = SetRoadwayFromToValues(assetKey);
			}

			if (result.IsSuccess && assetKey > 1 && m_HasFeaturesIfRoadway && typecode == 100)
			{
				string strTypeCode = this.GetComponentProperty(this.m_RWFeatTypeBind).ToString();
				int iKey = Converter.CastToInt(this.GetComponentProperty(this.m_RWFeatKeyBind));

				DropDownBox ddaFeature = (DropDownBox) FindControl(m_UccId + "_ddbFeature");
				if (ddaFeature != null)
				{						
					ddaFeature.SelectedValue = strTypeCode;
				}

				// Feature key 1 means no feature, so only the drop-down selection is set.
				if (iKey > 1)
				{
					switch (strTypeCode)
					{
						case "Element":
						{
							IElement element = (IElement)this.NewComponent("Welririx.AssetManagement.Roadway.Element");
							if (element != null)
							{
								element.ElementKey = iKey;
							
								result = element.LoadByKey();
								if (result.IsSuccess)
								{
									EditBox type = (EditBox) this.FindControl("ebFeatureType");
									if (type != null) type.Text = element.ElementDefinition.Code;

									EditBox value = (EditBox) this.FindControl("ebFeatureValue");
									if (value != null) value.Text = element.CharacterFieldValue;
								}
							}
						}
							break;
						case "Lane":
						{
							ILane lane = (ILane)this.NewComponent("Welririx.AssetManagement.Roadway.Lane");
							if (lane != null)
							{
								lane.RoadwayLaneKey  = iKey;
							
								result = lane.LoadByKey();
								if (result.IsSuccess)
								{
									EditBox type = (EditBox) this.FindControl("ebFeatureType");
									if (type != null) type.Text = lane.LaneDefinition.Code;

									EditBox value = (EditBox) this.FindControl("ebFeatureValue");
									if (value != null) value.Text = lane.CharacterFieldValue;
								}
							}
						}
							break;
						case "Marking":
						{
								IMarking marking = (IMarking)this.NewComponent("Welririx.AssetManagement.Roadway.Marking");
								if (marking != null)
								{
									marking.RoadwayMarkingKey  = iKey;
							
									result = marking.LoadByKey();
									if (result.IsSuccess)
									{
										EditBox type = (EditBox) this.FindControl("ebFeatureType");
										if (type != null) type.Text = marking.MarkingDefinition.Code;

										EditBox value = (EditBox) this.FindControl("ebFeatureValue");
										if (value != null) value.Text = marking.CharacterFieldValue;
									}
								}
							}
							break;
					}
				}
			}

			result += base.InitialLoad();
			
			if (result.IsSuccess && m_ManualSearch)
			{
				// The decorated ID is looked up so that the renamed type-code box matches the
				// plain ID used elsewhere.
				string strControlId = this.GetDecoratedName(string.Format("SearchEdit_{0}typecodeEB", m_UccId));
				EditBox tmpTypeEditBox = (EditBox) this.FindControl(strControlId);
				if (tmpTypeEditBox != null)
				{
					tmpTypeEditBox.ID = tmpTypeEditBox.ID.Replace("SearchEdit_", "");
				}
			}
			return result;
		}
		
		/// <summary> 
		/// This function is for Roadway assets, to get the correct roadway distance from and to
		/// in the UOM that is currently being used and step other functions
		/// </summary>
		private Result SetRoadwayFromToValues(int AssetKey)
		{
			// Reads the feet binds and shows them in the user's preferred roadway unit, rounded to
			// 4 places, e.g. preference "3" and 100 ft show 33.3333. A marker preference converts
			// with the marker id from m_CurrentFromUom; if that fails, the feet are shown with
			// unit "1" and a page message.
			Result result = Result.Success;
			double frFeet = 0;
			double toFeet = 0;
			double frPoint = 0;
			double toPoint = 0;
			string defUnit = "1";
			object roadwayUnitConvObject = this.CurrentUser.Preferences.Get(new string[] {"Welririx8", "Roadway", "RWUnitOfMeasure"});
			if (roadwayUnitConvObject == null || string.IsNullOrEmpty(roadwayUnitConvObject.ToString()))
			{
				defUnit = "1";
			}
			else
			{
				defUnit = roadwayUnitConvObject.ToString();
			}

			object propetyValue = this.GetComponentProperty(this.m_RWFromFeetBind);
			if (propetyValue != null)
				frFeet = (double)propetyValue;

			propetyValue = this.GetComponentProperty(this.m_RWToFeetBind);
			if (propetyValue != null)
				toFeet = (double)propetyValue;

			// At this point feet and meter are same or
			// updated through property setter

			// Local variables for control's gloabl default values
			double fromControlValue = 1;
			double toControlValue = 1;

			// Distance marker and multiplier converted from distance value
			string fromDMDesc = "";
			string toDMDesc  = "";

			if (defUnit.StartsWith(DistanceMarkerType.PREFIX))
			{
				// Default Unit is distance marker we get the distance without retaining the prefix
				int fromDM = 1;
				int toDM = 1;

				// Both distances use the marker id of the From unit.
				int internalUom = (int)Converter.StringToObject(m_CurrentFromUom.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");

				result += LinearAssetUtils.GetDistanceMarkerPointFromFeet(AssetKey, internalUom, toFeet, this.CurrentUser, out toDM, out toPoint);
				result += LinearAssetUtils.GetDistanceMarkerPointFromFeet(AssetKey, internalUom, frFeet, this.CurrentUser, out fromDM, out frPoint);

				if (result.IsSuccess)
				{
					fromControlValue = Welririx.Core.Converter.CastToDouble(fromDM);
					toControlValue = Welririx.Core.Converter.CastToDouble(toDM);
					fromDMDesc = DistanceMarkerType.PREFIX;
					toDMDesc = DistanceMarkerType.PREFIX;
				}
				else
				{
					fromControlValue = toControlValue = 1;

					// round to 4 decimal places
					toPoint = Math.Round(toFeet, 4);
					frPoint = Math.Round(frFeet, 4);
				}

				if (!result.IsSuccess)
				{
					Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("NoDistanceMarkerFound"), true));
				}
			}
			else
			{
				fromControlValue = toControlValue = Welririx.Core.Converter.CastToDouble(defUnit);
				
				// round to 4 decimal places
				toPoint = Math.Round(toFeet / toControlValue, 4);
				frPoint = Math.Round(frFeet / fromControlValue, 4);
			}

			// Set the UI values for both roadway distance texts and select the drop downs
			// properly
			SetControlValueContaining(this.m_UccId + "_ddbFromUom", fromDMDesc + fromControlValue.ToString());
			SetControlValueContaining(this.m_UccId + "_SearchEdit_ebRWFrom", frPoint.ToString());
			SetControlValueContaining(this.m_UccId + "_ddbToUom", toDMDesc + toControlValue.ToString());
			SetControlValueContaining(this.m_UccId + "_SearchEdit_ebRWTo", toPoint.ToString());

			// cache the values as last measurements
			this.SaveStateValue(CURRENTFROMUOM, defUnit);
			this.SaveStateValue(CURRENTTOUOM, defUnit);
			this.SaveStateValue(RECENTFROMVAL, frPoint);
			this.SaveStateValue(RECENTTOVAL, toPoint);

			return result;
		}

		#region BuildingFloorPopup and Room Popup Support Applets
		/// <summary>
		/// Loads the building named in the ID box and hands it to the floor popup; the source
		/// control ID is kept in session for OnFloorPopupClose.
		/// </summary>
		public Result Rule_PopupFloor()
		{
			Result result = Result.Success;

			IBuilding building = (IBuilding)this.NewComponent("Welririx.AssetManagement.Building.Building");
			if (building != null) 
			{
				string[] editBoxes = EBNames.Split( new char[] {','} );

				string buildingId = (string)GetControlValue(this.ControlDecorator + this.m_UccId + "_" + editBoxes[0]);
				building.ID = buildingId;
				building.LoadByID();
				
				VContext.Session[SessionPopupSource] = VContext.SourceID;
				result = this.CallChildApplet("Welririx.AssetManagement.Building.BuildingFloorPopupApplet", new  EventDelegate(this.OnFloorPopupClose), building);
			}
			
			return result;
		}

		/// <summary>
		/// Does nothing unless the session holds a source, and removes it before reading the key so
		/// that a repeated close is ignored. A GridState's SelectedKey or a non-empty string is
		/// accepted; a blank key leaves the box unchanged.
		/// </summary>
		public Result OnFloorPopupClose(params object[] keys)
		{
			Result result = Result.Success;
			
			if(VContext.Session[this.SessionPopupSource]!=null)
			{
                object tmp;
				string SourceCtrl = (string)VContext.Session[SessionPopupSource];
				VContext.Session.Remove(this.SessionPopupSource);
				string key = "";
				if(keys!=null && keys.Length>0)
				{
                    tmp = keys[0];       
                    if(tmp is GridState) 
                    {				 
                        key = (string)((GridState)tmp).SelectedKey;	   
                    }
                    else if(tmp is String) 
                    {
                        if( ((string)tmp!=null) && ((string)tmp).Length>0 )
					                key = (string)tmp;
                    }
				}


				if (!string.IsNullOrWhiteSpace(key))
				{
					SetControlValue(SourceCtrl, key);
				}
			}

			return result;

		}

		/// <summary>
		/// Loads the building from the first box and its floor from the second, and hands the
		/// building to the room popup.
		/// </summary>
		public Result Rule_PopupRoom()
		{
			Result result = Result.Success;
            
            IBuilding building = (IBuilding)this.NewComponent("Welririx.AssetManagement.Building.Building");
			if (building != null) 
			{
				string[] editBoxes = EBNames.Split( new char[] {','} );
				string buildingId = (string)GetControlValue(this.ControlDecorator + this.m_UccId + "_" + editBoxes[0]);
				string floorId = (string)GetControlValue(this.ControlDecorator + this.m_UccId + "_" + editBoxes[1]);
				building.ID = buildingId;
				building.LoadByID();
				building.BuildingFloor.FloorID = floorId;
				building.BuildingFloor.LoadByID();

				VContext.Session[SessionPopupSource] = VContext.SourceID;
				result = this.CallChildApplet("Welririx.AssetManagement.Building.BuildingRoomPopupApplet", new  EventDelegate(this.OnRoomPopupClose), building);
			}

			return result;
		}

		
	/// <summary>
	/// Looks up the selected room ID among the building's rooms using an exact, case-sensitive
	/// match. It writes that room's floor ID and room ID into the second and third boxes, so
	/// choosing a room can also change the floor. Nothing happens while the ID box or the key is
	/// empty.
	/// </summary>
	public Result OnRoomPopupClose(params object[] keys)
	{
		Result result = Result.Success;
							
			object tmp;

			string key = "";
			if(keys!=null && keys.Length>0)
			{
				tmp = keys[0];
				if(tmp is GridState) 
				{
					key = ((GridState)tmp).SelectedKey.ToString();
				}
			}

			string[] editBoxes = EBNames.Split( new char[] {','} );
			string buildingId = (string)GetControlValue(this.ControlDecorator + this.m_UccId + "_" + editBoxes[0]);

			if (buildingId.Length > 0 && key.Length > 0)
			{
				IBuilding building = (IBuilding)this.NewComponent("Welririx.AssetManagement.Building.Building");
				if (building != null) 
				{
					building.ID = buildingId;
					result = building.LoadByID();
					if (result.IsSuccess)
					{
						IBuildingRoomCollection theRooms = (IBuildingRoomCollection) this.NewComponent("Welririx.AssetManagement.Building.BuildingRoomCollection");
						if (theRooms != null)
						{
							theRooms.Building = building.AssetKey;
							result += theRooms.Load();
							if (result.IsSuccess)
							{
								foreach (IBuildingRoom nextRoom in theRooms)
								{
									if (nextRoom.RoomID == key)
									{
										SetControlValue(this.ControlDecorator + this.m_UccId + "_" + editBoxes[1], nextRoom.Floor.FloorID);
										SetControlValue(this.ControlDecorator + this.m_UccId + "_" + editBoxes[2], nextRoom.RoomID);
										break;
									}
								}							
							}
						}
					}
				}
			}

			return result;

		}
		#endregion

		#region Units of Measure Drop Down Functions
		/// <summary>
		/// Converts the From box to the new unit only while it still shows the last converted value
		/// and that value is positive. GetFromFeet still uses the old unit, so it must run before
		/// m_CurrentFromUom changes, e.g. 10 in unit "3" is 30 ft and shows 6 in unit "5".
		/// </summary>
		public Result OnChangeFromUnit()
		{	
			Result result = Result.Success;
			double oldFromValue = (double) GetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWFrom");
			string newFrom = (string) GetControlValue(ControlDecorator + m_UccId + "_ddbFromUom");

			if (oldFromValue == m_RecentFromValue && m_RecentFromValue > 0)
			{
				double newFromValue = 0;
				double frFeet = this.GetFromFeet();

				if (newFrom.StartsWith(DistanceMarkerType.PREFIX))
				{
					// get distance for marker
					string compListID = (string) GetStateValue(COMPLISTID);
					string theBind = GetStateValue(BIND).ToString();
					theBind = theBind.Substring(theBind.IndexOf(".") + 1);

					Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
					if (component != null)
					{
						int number = (int)component.GetProperty(theBind);
						int locationCode = 1;
						int internalUom = (int)Converter.StringToObject(newFrom.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");

						// A marker conversion can return a different location code, and the
						// drop-down is switched to it.
						result = LinearAssetUtils.GetDistanceMarkerPointFromFeet(number, internalUom, frFeet, this.CurrentUser, out locationCode, out newFromValue);

						if (result.IsSuccess)
						{
							// update the drop down
							newFrom = DistanceMarkerType.PREFIX + locationCode.ToString();
							this.SetControlValue(ControlDecorator + m_UccId + "_ddbFromUom", newFrom);
							
							newFromValue = Math.Round(newFromValue, 4); 
							this.SetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWFrom", newFromValue);
						}
						else
						{
							// show error message
							CmdSetValidationMsg cmd=new CmdSetValidationMsg("distStartBox", result.Description);
							this.Page.AddCommand(cmd);
						}
					}
				}
				else 
				{
					if (!string.IsNullOrEmpty(newFrom))
					{
						// convert between the readings
						newFromValue = frFeet / (Welririx.Core.Converter.CastToDouble(newFrom));
						
						newFromValue = Math.Round(newFromValue, 4);
						this.SetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWFrom", newFromValue);
					}
				}

				m_RecentFromValue = newFromValue;
			}

			// The new unit becomes current even when no conversion ran, so a newly typed value is
			// read in that unit.
			m_CurrentFromUom = newFrom.ToString();

			// Fix for Issue: 100-528321 -
			this.CurrentUser.Preferences.Set(newFrom, new string[] {"Welririx8", "Roadway", "RWUnitOfMeasure"});
			// From and To write the same roadway unit preference key, so the last change wins;
			// SetRoadwayFromToValues and InitViewEx read it back.
			this.CurrentUser.Preferences.Save();
			return result;
		}

		/// <summary>
		/// Mirror of OnChangeFromUnit for the To box, its unit drop-down and m_RecentToValue.
		/// </summary>
		public Result OnChangeToUnit()
		{
			Result result = Result.Success;
			double oldToValue = (double) GetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWTo");
			string newTo = (string) GetControlValue(ControlDecorator + m_UccId + "_ddbToUom");

			if (oldToValue == m_RecentToValue && m_RecentToValue > 0)
			{
				double newToValue = 0;
				double toFeet = this.GetToFeet();

				if (newTo.StartsWith(DistanceMarkerType.PREFIX))
				{
					// get distance for marker
					string compListID = (string) GetStateValue(COMPLISTID);
					string theBind = GetStateValue(BIND).ToString();
					theBind = theBind.Substring(theBind.IndexOf(".") + 1);

					Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
					if (component != null)
					{
						int number = (int)component.GetProperty(theBind);
						int locationCode = 1;
						int internalUom = (int)Converter.StringToObject(newTo.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");

						result = LinearAssetUtils.GetDistanceMarkerPointFromFeet(number, internalUom, toFeet, this.CurrentUser, out locationCode, out newToValue);

						if (result.IsSuccess)
						{
							// update the drop down
							newTo = DistanceMarkerType.PREFIX + locationCode.ToString();
							this.SetControlValue(ControlDecorator + m_UccId + "_ddbToUom", newTo);
							
							newToValue = Math.Round(newToValue, 4); 
							this.SetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWTo", newToValue);
						}
						else
						{
							// show error message
							// Fix #102-805321
							CmdSetValidationMsg cmd=new CmdSetValidationMsg("distStartBox", result.Description);
							this.Page.AddCommand(cmd);
						}
					}
				}
				else 
				{
					if (!string.IsNullOrEmpty(newTo))
					{
						// convert between the readings
						newToValue = toFeet / (Welririx.Core.Converter.CastToDouble(newTo));

						newToValue = Math.Round(newToValue, 4);
						this.SetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWTo", newToValue);
					}
				}	

				m_RecentToValue = newToValue;
			}

			m_CurrentToUom = newTo.ToString();

			// Fix for Issue: 100-528321 -
			this.CurrentUser.Preferences.Set(newTo, new string[] {"Welririx8", "Roadway", "RWUnitOfMeasure"});
			this.CurrentUser.Preferences.Save();
			return result;
		}

		// Updated to reflect property setters which contain UOM conversion logic
		public double GetFromFeet()
		{
			// Multiplies the box value by the current multiplier, e.g. 6 in unit "5" gives 30 ft;
			// an empty unit takes the value as feet. A marker unit is converted through
			// LinearAssetUtils, Information severity shows a validation message, and 0 is returned
			// when no component is bound.
			double baseFeet = 0;

			double uomValue = (double) GetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWFrom");
			if (m_CurrentFromUom.StartsWith(DistanceMarkerType.PREFIX))
			{
				// get distance for marker
				string compListID = (string) GetStateValue(COMPLISTID);
				string theBind = GetStateValue(BIND).ToString();
				theBind = theBind.Substring(theBind.IndexOf(".") + 1);

				Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
				if (component != null)
				{
					int number = (int)component.GetProperty(theBind);
					int internalUom = (int)Converter.StringToObject(m_CurrentFromUom.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");

					Result result = LinearAssetUtils.GetFeetFromDistanceMarker(number, internalUom, uomValue, this.CurrentUser, out baseFeet);
					if (result.Severity == ResultSeverity.Information)
					{
						// show error message
						CmdSetValidationMsg cmd=new CmdSetValidationMsg(ControlDecorator + m_UccId + "_SearchEdit_ebRWFrom", result.Description);
						this.Page.AddCommand(cmd);
					}
				}
			}
			// Fix #100-517091
			// In case of empty unit of measure the value is taken as is
			else if (string.IsNullOrEmpty(m_CurrentFromUom))
			{
				baseFeet = uomValue;
			}
			else
			{
				baseFeet = uomValue * (Welririx.Core.Converter.CastToDouble(m_CurrentFromUom));
			}

			return baseFeet;
		}

		/// <summary>
		/// Stores the from distance in feet under SaveStateId in the parent's state, 0 when linear
		/// distance is off, and returns Success.
		/// </summary>
		public Result GetFromFeet(string SaveStateId)
		{
			double frFeet = 0;
			if (m_HasLinearDist)
			{
				frFeet = GetFromFeet();
			}

			this.SaveStateValueToParent(SaveStateId, frFeet);
			return Result.Success;
		}
		
		// We return value after applying UOM conversion on DropdownType
		public double GetToFeet()
		{
			// Mirror of GetFromFeet for the To box, using m_CurrentToUom.
			double baseFeet = 0;

			double uomValue = (double) GetControlValue(ControlDecorator + m_UccId + "_SearchEdit_ebRWTo");			
			if (m_CurrentToUom.StartsWith(DistanceMarkerType.PREFIX))
			{
				// get distance for marker
				string compListID = (string) GetStateValue(COMPLISTID);
				string theBind = GetStateValue(BIND).ToString();
				theBind = theBind.Substring(theBind.IndexOf(".") + 1);

				Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
				if (component != null)
				{
					int number = (int)component.GetProperty(theBind);
					int internalUom = (int)Converter.StringToObject(m_CurrentToUom.Substring(DistanceMarkerType.PREFIX.Length), "System.Int32");

					Result result = LinearAssetUtils.GetFeetFromDistanceMarker(number, internalUom, uomValue, this.CurrentUser, out baseFeet);
					if (result.Severity == ResultSeverity.Information)
					{
						// show error message
						CmdSetValidationMsg cmd=new CmdSetValidationMsg(ControlDecorator + m_UccId + "_SearchEdit_ebRWTo", result.Description);
						this.Page.AddCommand(cmd);
					}
				}
			}
			// Fix #100-517091
			// In case of empty unit of measure the value is taken as is
			else if (string.IsNullOrEmpty(m_CurrentToUom))
			{
				baseFeet = uomValue;
			}
			else
			{
				baseFeet = uomValue * (Welririx.Core.Converter.CastToDouble(m_CurrentToUom));
			}

			return baseFeet;
		}

		/// <summary>
		/// Stores the to distance in feet under SaveStateId in the parent's state, 0 when linear
		/// distance is off, and returns Success.
		/// </summary>
		public Result GetToFeet(string SaveStateId)
		{
			double toFeet = 0;
			if (m_HasLinearDist)
			{
				toFeet = GetToFeet();
			}

			this.SaveStateValueToParent(SaveStateId, toFeet);
			return Result.Success;
		}

		#endregion

		#region Overridables for customization of asset control 
						 
		/// <summary>
		/// Overridable for subclasses with alternate Asset types AND multiple selection
		/// of asset types
		/// </summary>
		protected virtual string AssetTypeMoniker
		{
			// Null here; LoadAsset and MyInit then rely on an explicit type code, while
			// Rule_PopupSelected needs a non-null value.
			get { return null; }
		}

		/// <summary>
		/// Overridable for subclasses with alternate Asset Info Viewer
		/// </summary>
		protected virtual string InfoViewerMoniker
		{
			// Null here; OnAssetInfoViewer passes this moniker to OpenApplet.
			get { return null; }
		}

		/// <summary>
		/// Overridable for subclasses in whose lookup control the Asset Control is the child
		/// </summary>
		protected virtual string CustomSearchControl
		{
			// Null here; passed to the lookup applet by Rule_PopupSelected.
			get { return null; }
		}

		/// <summary>
		/// Overridable for CustomEBNames
		/// IMPORTANT: FOR NON ROADWAY ASSETS AND DICTIONARY ENTRIES m_ebBinds ONLY SUPPORTS 7 ENTRIES: 
		///																		ebID, ebDesc, ebUnitID1, ebUnitID2, ebLocDesc...
		/// </summary>
		protected virtual string EBNames
		{
			// Null here, in which case OnValidate, GetSearchParams, InitializePageControls and
			// OnAssetInfoViewer do nothing.
			get { return null;}
		}
		#endregion	// Added for customization

		public Result OnAssetInfoViewer()
		{
			// Needs View access on the asset type. It finds the unique asset for the typed
			// identifiers and opens InfoViewerMoniker with its key; roadways also pass the from
			// and to feet when linear distance is on. Denied access shows a localized message with
			// the type description, and blank input or no match opens nothing.
			Result result = Result.Success;
			IAsset thisAsset = (IAsset)this.NewComponent(AssetControl_BaseApplet.ASSETMONIKER);

			if (thisAsset != null && EBNames != null)
			{
				int assetTypeCode = (int) GetStateValue(TYPECODE);
				string[] editBoxes = EBNames.Split( new char[] {','} );
				
				thisAsset.AssetType.AssetType = assetTypeCode;

				result += thisAsset.AssetType.Load();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					if (thisAsset.AssetType.HasAccess("View"))
					{
						if (VContext.ControlValues.Contains(ControlDecorator + m_UccId + "_" + editBoxes[0]))
						{
							string theUserData = "";
							for (int j = 0; j < editBoxes.Length; j++)
							{
								if (editBoxes[j] != "SearchEdit_ebRWFrom" && editBoxes[j] != "SearchEdit_ebRWTo" &&
									editBoxes[j] != "ddbFromUom" && editBoxes[j] != "ddbToUom" && editBoxes[j] != "ebDesc")
								{
									theUserData += (string) GetControlValue(ControlDecorator + m_UccId + "_" + editBoxes[j]);							
								}
							}
				
							if (theUserData != null && theUserData.Trim().Length > 0)
							{
								// Find the displayed unique asset
								result = this.FindUniqueAsset(thisAsset);

								if (result.IsSuccess && !result.IsNoDataFound && thisAsset.AssetKey > 1)
								{
									if (assetTypeCode == 100)
									{
										double fromDist = 0.0;
										double toDist = 0.0;

										if (m_HasLinearDist)
										{
											fromDist = GetFromFeet();
											toDist = GetToFeet();
										}
										result = base.OpenApplet(this.InfoViewerMoniker, thisAsset.AssetKey, fromDist, toDist, true);
									}
									else
									{
										result = base.OpenApplet(this.InfoViewerMoniker, thisAsset.AssetKey);
									}
								}
							}
						}
					}
					else
					{
						string errMsg = "";
						Welririx.Core.ServerApplication.Strings.LoadStringFromResourceFile(ref errMsg,"AssetControl_NoAssetTypeAccess", "Welririx.AssetManagement", new string[] {thisAsset.AssetType.Description});
						result = base.OpenMessageBox(errMsg);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// This method allows the calling app to set the default unit types for Distance
		/// Measurements on Roadway Linear Assets.
		/// </summary>
		public Result SetDefaultUnitTypes(string DefaultTypes)
		{
			// The value is passed to the lookup applet by Rule_PopupSelected and kept in state by
			// SaveStateSettings.
			m_DefaultUnitTypes = DefaultTypes;
			return Result.Success;
		}

		#region Helper Functions

		/// <summary>
		/// Sets up each EBNames entry in order and stops at the first failure, leaving the later
		/// fields unconfigured.
		/// </summary>
		private Result InitializePageControls()
		{
			Result result = Result.Success;
			
			if (EBNames != null && EBNames.Length > 0)
			{
				string [] ebNames = EBNames.Split( new char[] {','} );

				for (int j = 0; j < ebNames.Length; j++)
				{
					result = this.SetUpThisField(ebNames[j]);
			
					if (!result.IsSuccess)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// For a control bound to a parent property (not COMPNAME), loads the asset by the typed ID
		/// and the current type code and sets it. If not found, it clears the description box and
		/// writes the typed ID back into the source box; null input does nothing.
		/// </summary>
		protected Result OnAssetIDLostFocusBase(string pAssetID)
		{
			Result result = Result.Success;

			if (pAssetID == null)
			{
				return result;
			}

			string compListID = (string) GetStateValue(COMPLISTID);

			string theBind = GetStateValue(BIND).ToString();
			theBind = theBind.Substring(theBind.IndexOf(".") + 1);
				
			if (theBind.IndexOf(".AssetKey") >= 0)
				theBind = theBind.Replace(".AssetKey", "");

			Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);

			if (component != null && compListID != COMPNAME)	// Asset
			{
				IAsset asset = (IAsset)this.NewComponent(ASSETMONIKER);
				if (asset != null)
				{
					asset.ID = pAssetID;
					asset.AssetType.AssetType = (int) GetStateValue(TYPECODE);
					asset.AssetType.LoadByKey();

					result = asset.LoadAssetByIDandType();
				
					if (!result.IsNoDataFound && result.IsSuccess)
					{
						component.SetProperty(theBind, asset);
					}
					else
					{
                        // Clear the description display
						result += SetControlValueContaining("ebDesc", string.Empty);
						// Take the user input but don't display it in the descriptions textbox, because the value get's deleted from there 
						result += SetControlValue(VContext.SourceID, pAssetID);
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Sets PrimaryKey and loads the key into a fresh asset and into m_HoldAsset, which becomes
		/// the baseline for change detection. The fresh asset is bound only when its type equals
		/// the expected code (explicit code above 1, else from AssetTypeMoniker, else 0). When the
		/// bind is the key itself on an Asset component, that component is reloaded by key.
		/// </summary>
		private Result LoadAsset(int intAssetKey)
		{
			Result result = Result.Success;

			PrimaryKey = intAssetKey;
						
			string compListID = (string) this.GetStateValue(COMPLISTID);
			
			string theBind = this.GetStateValue(BIND).ToString();
            theBind = theBind.Substring(theBind.IndexOf(".") + 1);

            if (theBind.IndexOf(".AssetKey") >= 0)
				theBind = theBind.Replace(".AssetKey", "");

			int typecode = 0;

			// Support custom asset type in asset control
			if (m_AssetTypeCode > 1)
			{
				typecode = m_AssetTypeCode;
			}

			else if (this.AssetTypeMoniker != null)
			{
				typecode = BaseClassUtil.GetTypeCodeFromAssetMoniker(this.AssetTypeMoniker);
			}

			Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
			if (component != null)
			{
				IAsset tempAsset = (IAsset)this.NewComponent(ASSETMONIKER);
				if (tempAsset != null)
				{
					tempAsset.AssetKey = intAssetKey;
					result = tempAsset.LoadByKey();

					// Caching the asset object
                    m_HoldAsset.AssetKey = intAssetKey;
                    result += m_HoldAsset.LoadByKey();

					if (tempAsset.AssetType.AssetType == typecode)
					{
						// required to display e.g. "FullName" in the child applet's header bar
						if(theBind == "AssetKey" && component is Asset)
						{
							(component as Asset).PrimaryKey = tempAsset.AssetKey;
							result += component.LoadByKey();
						}
						else
							component.SetProperty(theBind, tempAsset);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Parses VContext.Data as XML and returns the dest attribute of the first ITEM element
		/// whose name equals id; empty data, no match or a parse exception give NoDataFound with an
		/// empty bind.
		/// </summary>
		private Result GetTypeCodeBind(string id, ref string bind)
		{
			try
			{
				bind = "";
				string configData = ((object) VContext.Data) as string;

				if (configData == null || configData.Length == 0)
				{
					return Result.NoDataFound;
				}

				System.Xml.XmlTextReader node = XmlUtils.ReadXml(configData);
				while (!node.EOF)
				{
					if(node.IsStartElement())
					{
						switch(node.Name.ToUpper())
						{
							case "ITEM":
								if (node.GetAttribute("name") != null &&
									node.GetAttribute("name") == id)
								{
									bind = node.GetAttribute("dest");
									return Result.Success;
								}
								node.Read();
								break;

							default:
								node.Read();
								break;
						}
					}
					else
					{
						node.Read();
					}
				}
			}
			catch (Exception)
			{
			}

			return Result.NoDataFound;
		}

		#endregion

		#region Clear Functions
		/// <summary>
		/// Clears the bound component, resets the type code to 1 when the type drop-down posted a
		/// value, and loads primary key 1, the empty key.
		/// </summary>
		public void ClearAssetControl()
		{	
			string compListID = (string) GetStateValue(COMPLISTID);

			Welririx.Core.Business.IComponent component = CompList.GetByID(compListID);
			if (component != null)
			{
				component.Clear();
				
				if(GetControlValue(this.m_UccId + "_ddl") != null)
					this.SaveStateValue(TYPECODE, 1);
			}

			this.LoadPrimaryKey((object)1);
		}
		#endregion

	}
}
