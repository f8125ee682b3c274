/*
 * Backs a detail applet that shows the service inspection types of an asset type in a tree, and
 * opens a modal page to add, edit or delete one. InitViewEx stores the asset type and inspection
 * source in state, then loads either the whole list or one record. InitialLoad, SaveInspType,
 * DeleteInspectionType, HasInspSchedule and RefreshGrid read those state values back, so
 * InitViewEx has to run before them. SaveInspType writes the record, turns a fixed interval into
 * feet and meters, and then creates or renames the matching access group. RefreshGrid reloads the
 * list through reflection and rebuilds the tree sorted by display name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Configuration;
using Welririx.Core.Data;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Roadway;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	public class AssetServiceInspTypeInfoApplet : BrowserDetailApplet
	{
		/// <summary>
		/// Source group whose child groups AddTypeAccessGroup copies into each access group it
		/// creates; every call in this class passes this value.
		/// </summary>
		private const int m_InspTypeSourceAccessGroupKey = 4082;	// Asset management

		/// <summary>
		/// The virtual settings below default to empty strings or zero and can be overridden.
		/// m_APPLETPATH prefixes both the iframe page and the modal add/update page.
		/// </summary>
		virtual protected string m_APPLETPATH
		{ get { return "/../AssetManagementApplet/"; } }
		/// <summary>
		/// Parent group for new inspection-type access groups when the asset type is a system type.
		/// SaveInspType only adds a group when its parent key is above zero, so the default 0 stops
		/// group creation for system types.
		/// </summary>
		virtual protected int m_InspTypeParentAccessGroupKey
		{ get { return 0; } }
		/// <summary>
		/// For system asset types, this prefix is joined to the type name to find the access group
		/// in SaveInspType and DeleteInspectionType.
		/// </summary>
		virtual protected string m_InspTypeAccessGroupPath
		{ get { return ""; } }
		/// <summary>
		/// CompList IDs: the list collection shown in the tree, and the single record edited in the
		/// modal page.
		/// </summary>
		protected const string m_CL_SERVINSPTYPES = "InspTypes";
		protected const string m_CL_SERVINSPTYPE = "InspType";
		/// <summary>
		/// Moniker of the service inspection type component. DeleteInspectionType creates a record
		/// from it, RefreshGrid appends "Collection" to create the collection, and InitialLoad
		/// hands it to ebUnitOfWork.
		/// </summary>
		virtual protected string m_MON_SERVINSPTYPE
		{ get { return ""; } }
		virtual protected int m_AssetType { get { return 0; } }

		// The absolute path to the configuration file
		protected const string CONFIGFILENAME = "/AssetManagement.config";

		/// <summary>
		/// Key parsed from the InitViewEx argument; the value 1 selects the whole list rather than
		/// one record.
		/// </summary>
		private int inspTypeKey;

		// PageUrl returns the URL that should be used as the src value in the
		// iframe tag that will render this instance.
		protected override string PageUrl
		{
			get
			{
				return PagePath + m_APPLETPATH + "/../AssetManagementApplet/Inspections/AssetServiceInspTypeInfo.ascx";
			}
		}

		public AssetServiceInspTypeInfoApplet() : base()
		{
		}

		protected override Welririx.Core.Result SetDefaultValues()
		{
			Welririx.Core.Result res = base.SetDefaultValues();

			return res;
		}

		protected override Welririx.Core.Result RetrieveStateSettings()
		{
			Welririx.Core.Result res = base.RetrieveStateSettings();

			return res;
		}

		protected override void SaveStateSettings( bool final )
		{
			base.SaveStateSettings( final );
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			// Clears the AssetType and InspSource values that InitViewEx writes into state.
			this.ClearStateValue( "AssetType" );
			this.ClearStateValue( "InspSource" );
		}

		/// <summary>
		/// Entry used when the caller knows the asset type and inspection source. Both go into
		/// state first because later handlers read them back. A null key skips loading and goes
		/// straight to the base InitViewEx.
		/// </summary>
		public Welririx.Core.Result InitViewEx(object key, string id, int assetType, string InspSource )
		{
			Welririx.Core.Result res = Result.Success;

			this.ReferenceCount++;

			SaveStateValue("AssetType", assetType);
			SaveStateValue( "InspSource", InspSource );

			if( key != null )
			{
				// Accepts the key as a numeric string or an int, and Int32.Parse throws on a
				// non-numeric string. Any other type shows a message and returns NoDataFound
				// without calling the base InitViewEx.
				if( key is string )
					this.inspTypeKey = Int32.Parse((string) key);
				else if( key is int )
					this.inspTypeKey = (int) key;
				else
				{
					this.OpenMessageBox( "Check the key's type." );
					res = Result.NoDataFound;
					return res;
				}

				IComponentCollection idrctl = (IComponentCollection) this.CompList.GetByID( m_CL_SERVINSPTYPES );
				res = idrctl.Clear();
				if( res.IsSuccess )
				{
					// Key 1 loads the full list instead of a single record. For asset types above
					// 1 that are not system types, the collection first gets an AssetType filter.
					if( this.inspTypeKey == 1 )
					{
						int iType;
						IAssetType iAssetType;
						iType = assetType;
						if ( iType > 1)
						{
							iAssetType = this.NewComponent<IAssetType>();
							iAssetType.AssetType = iType;
							if (!iAssetType.IsSystemType())
							{
								idrctl.SetProperty("AssetType", iType);
							}
						}
						// GetServiceInspTypes is looked up by name on the collection's runtime
						// type, and the first parameterless overload is invoked. If none is found,
						// res keeps the result of Clear.
						Type classParam = idrctl.GetType();
						MethodInfo[] methodInfo = classParam.GetMethods();
						// Run through all methods to find the one with the correct name and calling convention
						foreach (MethodInfo info in methodInfo)
						{
							System.Diagnostics.Debug.WriteLine(info.Name);
							if ((info.Name == "GetServiceInspTypes") && 
								(info.GetParameters().Length == 0)) 
							{
								res = (Result)info.Invoke( idrctl, null);
								break;
							}
						}
					}
					else
					{
						// Any other key loads that single record into the list collection.
						idrctl.SetProperty( "InspectionTypeKey", this.inspTypeKey );

						res = idrctl.Load();
					}
				}

				// PrimaryKey falls back to 1 when the load fails or returns code 100. For example,
				// key "12" with a successful load gives PrimaryKey 12.
				if( res.IsSuccess && (res.Code != 100) )
					this.PrimaryKey = this.inspTypeKey;
				else
					this.PrimaryKey = 1;
			}

			res = base.InitViewEx(key, id);
			return res;
		}

		/// <summary>
		/// Two-argument entry with the same flow as the four-argument overload. It stores AssetType
		/// 100, writes no InspSource and never sets an AssetType filter. InitialLoad and
		/// SaveInspType test for 100 to show and save the index-summary and fixed-interval fields.
		/// </summary>
		public override Welririx.Core.Result InitViewEx(object key, string id)
		{
			Welririx.Core.Result res = Result.Success;

			ReferenceCount++;
			SaveStateValue("AssetType", 100);

			if (key != null)
			{
				if (key is string)
					inspTypeKey = Int32.Parse((string)key);
				else if (key is int)
					inspTypeKey = (int)key;
				else
				{
					OpenMessageBox("Check the key's type.");
					res = Result.NoDataFound;
					return res;
				}

				IComponentCollection idrctl = (IComponentCollection)CompList.GetByID(m_CL_SERVINSPTYPES);
				res = idrctl.Clear();
				if (res.IsSuccess)
				{
					if (inspTypeKey == 1)
					{
						Type classParam = idrctl.GetType();
						MethodInfo[] methodInfo = classParam.GetMethods();
						// Run through all methods to find the one with the correct name and calling convention
						foreach (MethodInfo info in methodInfo)
						{
							System.Diagnostics.Debug.WriteLine(info.Name);
							if ((info.Name == "GetServiceInspTypes") &&
								(info.GetParameters().Length == 0))
							{
								res = (Result)info.Invoke(idrctl, null);
								break;
							}
						}
					}
					else
					{
						idrctl.SetProperty("InspectionTypeKey", inspTypeKey);

						res = idrctl.Load();
					}
				}

				if (res.IsSuccess && (res.Code != 100))
					PrimaryKey = inspTypeKey;
				else
					PrimaryKey = 1;
			}

			res = base.InitViewEx(key, id);
			return res;
		}

		protected override Result InitialLoad()
		{
			Result res = Result.Success;

			// Only adjusts a view whose page name contains that of the page opened by
			// OnAddInspectionType and OnUpdateInspectionType. Other views go straight to the base
			// load.
			if (Page.ViewPage.Contains("AssetAddServiceInspType"))
			{
				var idrService = CompList.GetByID(m_CL_SERVINSPTYPE);
				// Mirrors OnSelectObservationSetting on first display: a record whose
				// ObservationSetting is "None" gets a disabled cbUseComponents checkbox.
				if (idrService != null
					&& idrService.GetProperty("ObservationSetting").ToString() == "None")
				{
					var chkUseComponent = (CheckBox)FindControl("cbUseComponents");
					if (chkUseComponent != null)
						chkUseComponent.Enabled = false;
				}

				var ebUnitOfWork = (EditBox)FindControl("ebUnitOfWork");
				if (ebUnitOfWork != null)
					ebUnitOfWork.Moniker = m_MON_SERVINSPTYPE;

				// The fixed-interval box and unit list start hidden. They are shown below only for
				// asset type 100 when the summary type is FixedInterval, and OnUpdateSummaryIndex
				// toggles them afterwards.
				EditBox ebFixedInterval = (EditBox)FindControl("ebFixedInterval");
				ebFixedInterval.Visible = false;
				DropDownBox ddbUOM = (DropDownBox)FindControl("ddbUOM");
				ddbUOM.IsVisible = false;

				// Any asset type other than 100 also hides the index-summary dropdown, matching
				// the 100 test in SaveInspType that saves these fields.
				if (((int)GetStateValue("AssetType")) != 100)
				{
					DropDownBox ddbIndexSummary = (DropDownBox)FindControl("ddbIndexSummary");
					ddbIndexSummary.IsVisible = false;
				}
				else
				{
					IServiceInspectionType idrSIT = (IServiceInspectionType)CompList.GetByID(m_CL_SERVINSPTYPE);
					double dKM = 0;
					string sKM = "";

					// Fills the unit list from the configuration file's UOM entries. Each entry
					// that resolves as a LENGTH unit adds its name as text and its FootMultiplier
					// as the value, which SaveInspType multiplies by the interval. Entries that
					// don't resolve are skipped, and a failed file load leaves the list empty.
					ddbUOM.Items.Clear();
					XmlDocument sysadminconfig = null;
					res += XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + CONFIGFILENAME, ref sysadminconfig);
					if (res.IsSuccess)
					{
						XmlNodeList UOMLst = sysadminconfig.SelectNodes("//ROADWAY/UNITSOFMEASURE/UOM");
						foreach (XmlNode uom in UOMLst)
						{
							Welririx.Core.Configuration.UnitOfMeasure configUOM = AssetUnitsOfMeasure.GetConfigUOM("LENGTH", uom.Attributes["name"].Value);
							if (configUOM != null)
							{
								string factor = ((LinearUnit)configUOM).FootMultiplier.ToString();
								ddbUOM.Items.Add(new DropDownItem(configUOM.UnitName, factor, ""));

								// dKM keeps the factor of the first unit whose factor is nonzero.
								// The unit name stored in sKM here is overwritten right after the
								// loop.
								if (dKM == 0)
								{
									sKM = configUOM.UnitName;
									dKM = Converter.CastToDouble(factor);
								}
							}
						}
					}

					ddbUOM.SelectedIndex = 0;
					// Maps the stored summary type to the dropdown value strings that SaveInspType
					// parses back. Any other enum value stays "Inspection".
					sKM = "Inspection";
					switch (idrSIT.IndexSummaryType)
					{
						case InspectionIndexSummaryType.Condition:
							sKM = "Inspection";
							break;

						case InspectionIndexSummaryType.FixedInterval:
							sKM = "FixedInterval";
							break;

						case InspectionIndexSummaryType.HDL:
							sKM = "HDL";
							break;
					}

					DropDownBox ddbIndexSummary = (DropDownBox)FindControl("ddbIndexSummary");
					ddbIndexSummary.SelectedItem = sKM;
					if (sKM == "FixedInterval")
					{
						// Divides by the first listed unit's factor, while the dropdown is
						// forced to index 0, so the shown number matches the shown unit only if
						// index 0 is that unit. Example: 10560 ft with a factor of 5280 shows 2.
						ebFixedInterval.Text = Converter.CastToString((dKM != 0 ? idrSIT.FixedIntervalLengthFeet / dKM : 0));
						ebFixedInterval.Visible = true;
						ddbUOM.IsVisible = true;
					}
				}
			}
			// The base load runs for every view, and its result is added to any config-load
			// failure.
			res += base.InitialLoad();
			return res;
		}

		/// <summary>
		/// Reports success unconditionally; the modal page's field checks run in SaveInspType
		/// instead.
		/// </summary>
		public override Welririx.Core.Result OnValidate()
		{
			Welririx.Core.Result res = Result.Success;

			return res;
		}

		/// <summary>
		/// Acts on the first key in DeletedKeys of the grid that raised the event. A type with no
		/// child types and no schedules is deleted along with its access group. One with children
		/// but no schedules is expired as of today. One with schedules only gets a message. The
		/// tree is refreshed on success.
		/// </summary>
		public Welririx.Core.Result DeleteInspectionType()
		{
			Welririx.Core.Result res = Result.Success;
			UI.Web.Controls.GridState grdState = (UI.Web.Controls.GridState) GetControlValue( this.VContext.SourceID );
			int inspTypeKey = (int) grdState.DeletedKeys[0];

			IComponent idrSrvType = this.NewComponent( this.m_MON_SERVINSPTYPE, this.CurrentUser );
			idrSrvType.SetProperty("InspectionTypeKey", inspTypeKey);
			res = idrSrvType.LoadByKey();

			int nAssetType;
			// The asset type from state decides which path is used to find the access group to
			// delete.
			nAssetType = (int) this.GetStateValue("AssetType");
			IAssetType iAssetType;
			iAssetType = this.NewComponent<IAssetType>();
			iAssetType.AssetType = nAssetType;

			bool bInspSchedule;
			bInspSchedule = HasInspSchedule( inspTypeKey );

			if( res.IsSuccess && !res.IsNoDataFound )
			{
				IComponentCollection idrSrvTypes;
				idrSrvTypes = (IComponentCollection) idrSrvType.GetProperty( "ServiceInspectionTypes" );

				if(	( (ICollection) idrSrvTypes ).Count == 0 && !bInspSchedule )
				{
					string type = idrSrvType.GetProperty("InspectionType").ToString();

					res += idrSrvType.Delete();

					if( res.IsSuccess )
					{
						string sGroupPath = "";
						int nTypeAccessGroupKey = 0;

						// Non-system asset types start from their inspection access path, and
						// system types start from m_InspTypeAccessGroupPath. The type name is
						// appended with no separator.
						if( !iAssetType.IsSystemType() )
						{
							sGroupPath = iAssetType.GetInspectionAccessPath();
							sGroupPath += type;
						}
						else
							sGroupPath = m_InspTypeAccessGroupPath + type;

						// GetGroupId reports failure through res, which skips deleting the group;
						// the record deletion above has already run.
						nTypeAccessGroupKey = base.CurrentUser.GetGroupId( sGroupPath, ref res );

						if( res.IsSuccess == true )
						{
							// Delete specified access group.
							IAccessGroup idrGroup = (IAccessGroup) this.NewComponent( "Welririx.Core.AccessControl.AccessGroup" );
							res = idrGroup.DeleteAccessGrp( nTypeAccessGroupKey );
						}
					}
				}
				else if( ( (ICollection) idrSrvTypes ).Count > 0 && !bInspSchedule )
				{
					// Sets ExpireDate to today and updates the record instead of deleting it.
					idrSrvType.SetProperty( "ExpireDate", ServerApplication.GetDateToday() );
					res += idrSrvType.Update();
					if( res.IsSuccess )
					{
						string sLoadMessage = "";
						IAsset idrAsset = this.NewComponent<IAsset>();
						res += ServerApplication.Strings.LoadLocalString( ref sLoadMessage, idrAsset, "AssetServiceInspTypeInfoApplet_ExpireInspType" );

						this.OpenMessageBox(sLoadMessage, UI.Web.Controls.CmdShowMessageBox.MessageBoxType.Information);
					}
				}
				else if( bInspSchedule )
				{
					string sLoadMessage = "";
					IAsset idrAsset = this.NewComponent<IAsset>();
					res += ServerApplication.Strings.LoadLocalString(ref sLoadMessage, idrAsset, "AssetServiceInspTypeInfoApplet_ExistingInspSched");

					this.OpenMessageBox(sLoadMessage, UI.Web.Controls.CmdShowMessageBox.MessageBoxType.Information);
				}

				if( res.IsSuccess )
					RefreshGrid();
			}

			return res;
		}

		/// <summary>
		/// Returns true when at least one inspection schedule or group inspection schedule matches
		/// this type together with the AssetType and InspSource held in state. Both filtered
		/// collections are loaded, and only their counts are used.
		/// </summary>
		private bool HasInspSchedule( int inspTypeKey )
		{
			// Check if schedule exist.
			// Need to check both haveing sequence or group sequence.
			IInspectionScheduleCollection idrCol = (IInspectionScheduleCollection) this.NewComponent( "Welririx.AssetManagement.InspectionScheduleCollection" );
			DBOperativeCollection dosCol = new DBOperativeCollection();
			dosCol.Add( new IDOperativeByCommonID( "AssetManagement", "InspectionSchedule.Asset.AssetType", ComparisonOperator.Equal, (int) this.GetStateValue( "AssetType" ) ) );
			dosCol.Add( new IDOperativeByCommonID( "AssetManagement", "InspectionSchedule.InspectionType", inspTypeKey ));
			dosCol.Add( new IDOperativeByCommonID( "AssetManagement", "InspectionSchedule.InspectionSource", (string) this.GetStateValue( "InspSource" ) ));

			idrCol.Load( dosCol );

			IGroupInspectionScheduleCollection idrGrpCol = (IGroupInspectionScheduleCollection)this.NewComponent( "Welririx.AssetManagement.GroupInspectionScheduleCollection" );
			DBOperativeCollection dosGrpCol = new DBOperativeCollection();
			dosGrpCol.Add( new IDOperativeByCommonID( "AssetManagement", "GroupInspectionSchedule.AssetType", ComparisonOperator.Equal, (int) this.GetStateValue( "AssetType" ) ) );
			dosGrpCol.Add( new IDOperativeByCommonID( "AssetManagement", "GroupInspectionSchedule.InspectionType", inspTypeKey ));
			dosGrpCol.Add( new IDOperativeByCommonID( "AssetManagement", "GroupInspectionSchedule.InspectionSource", (string) this.GetStateValue( "InspSource" ) ));

			idrGrpCol.Load( dosGrpCol );

			if( idrCol.Count >= 1 || idrGrpCol.Count >= 1 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the shared record and each IEnhancedComponent child so the modal opens blank,
		/// then opens the add/update page at 930 by 536. SaveInspType takes its add path when
		/// InspectionTypeKey is 1 or less.
		/// </summary>
		public Welririx.Core.Result OnAddInspectionType()
		{
			Welririx.Core.Result res = Result.Success;

			// Set service inspection type information.
			IComponent idrcSrvType = CompList.GetByID( m_CL_SERVINSPTYPE );

			if( idrcSrvType != null )
			{
				idrcSrvType.Clear();

				// Clear each controls.
				foreach( DictionaryEntry entry in idrcSrvType.Children )
				{
					if( entry.Value is IEnhancedComponent )
					{
						IEnhancedComponent ec = entry.Value as IEnhancedComponent;
						ec.Clear();
					}
				}
			}

			IAsset iAsset = (IAsset)this.NewComponent("Welririx.AssetManagement.Asset");
			string sTitle = "AddTitle";
			ServerApplication.Strings.LoadLocalString(ref sTitle, iAsset, "AssetServiceInspTypeInfoApplet_AddTitle");

			res = this.OpenModalWindow( PagePath + m_APPLETPATH + "Inspections/AssetAddServiceInspType.aspx", 930, 536, sTitle );

			return res;
		}

		/// <summary>
		/// Loads the chosen key into the shared record, then opens the same page at 600 by 536. A
		/// key above 1 sends SaveInspType down its update path.
		/// </summary>
		public Welririx.Core.Result OnUpdateInspectionType( int InspKey )
		{
			Welririx.Core.Result res = Result.Success;

			// Set service inspection type information.
			IComponent idrcSrvType = CompList.GetByID( m_CL_SERVINSPTYPE );

			if( idrcSrvType != null )
			{
				idrcSrvType.SetProperty( "InspectionTypeKey", InspKey );
				idrcSrvType.LoadByKey();
			}

			IAsset iAsset = (IAsset)this.NewComponent( "Welririx.AssetManagement.Asset" );
			string sTitle = "UpdateTitle";
			ServerApplication.Strings.LoadLocalString(ref sTitle, iAsset, "AssetServiceInspTypeInfoApplet_UpdateTitle");

			res = this.OpenModalWindow( PagePath + m_APPLETPATH + "Inspections/AssetAddServiceInspType.aspx", 600, 536, sTitle );

			return res;
		}

		/// <summary>
		/// Saves the record edited in the modal page, and only after ValidatePageControls passes.
		/// The group path and parent group key default to the overridable settings. A non-system
		/// asset type replaces them with its own values.
		/// </summary>
		public Welririx.Core.Result SaveInspType()
		{
			Welririx.Core.Result res = Result.Success;

			string sGroupPath = m_InspTypeAccessGroupPath;
			int nGroupKey = m_InspTypeParentAccessGroupKey;
			bool bReturn = false;

			// Validation part
			if( this.ValidatePageControls() )
			{
				int nType;
				IAssetType iAssetType;
				nType = (int) this.GetStateValue("AssetType");
				iAssetType = this.NewComponent<IAssetType>();
				iAssetType.AssetType = nType;
				if (!iAssetType.IsSystemType())
				{
					sGroupPath = iAssetType.GetInspectionAccessPath();
					res += iAssetType.GetInspectionAccessGroup(ref nGroupKey);
				}

				IComponent idrSrvType = this.CompList.GetByID( m_CL_SERVINSPTYPE );

				if( idrSrvType != null )
				{
					// Only asset type 100 saves the index-summary type and fixed interval. The
					// dropdown strings map back to the enum values that InitialLoad used to
					// preselect them.
					if (((int)GetStateValue("AssetType")) == 100)
					{
						string sIndexSummaryType = this.GetControlValueContaining("ddbIndexSummary").ToString();
						if (sIndexSummaryType == "Inspection")
							res += idrSrvType.SetProperty("IndexSummaryType", InspectionIndexSummaryType.Condition);
						else if (sIndexSummaryType == "FixedInterval")
							res += idrSrvType.SetProperty("IndexSummaryType", InspectionIndexSummaryType.FixedInterval);
						else if (sIndexSummaryType == "HDL")
							res += idrSrvType.SetProperty("IndexSummaryType", InspectionIndexSummaryType.HDL);

						if (sIndexSummaryType == "FixedInterval")
						{
							// The interval is multiplied by the selected unit's foot factor, and
							// meters use 0.3048 per foot: 2 units with factor 5280 store 10560
							// feet and 3218.688 meters. A zero or negative interval sets bReturn,
							// which skips saving; both length properties are already set by then.
							double dInterval = Converter.CastToDouble(this.GetControlValueContaining("ebFixedInterval"));
							double dUOM = Converter.CastToDouble(this.GetControlValueContaining("ddbUOM"));
							double dFeet = dInterval * dUOM;
							res += idrSrvType.SetProperty("FixedIntervalLengthFeet", dFeet);
							res += idrSrvType.SetProperty("FixedIntervalLengthMeter", (dFeet * 0.3048)); 
							if (dInterval <= 0)
							{
								bReturn = true;
								string sInvalid = "InvalidFixedInterval";
								res += LoadLocalString(ref sInvalid, sInvalid, new string[] { });
								res += SetValidationMessage("ebFixedInterval", sInvalid); 
							}
						}
					}
					if (!bReturn)
					{
						// A key above 1 means an existing record to update; otherwise the record
						// is added.
						int nKey = Converter.CastToInt(idrSrvType.GetProperty("InspectionTypeKey"));
						if (nKey > 1)
						{
							bool bRu = true;

							bool bUpdated = false;
							string sName = "";
							// Validate duplicate
							// Using moniker name to find service type is because of the inheritant problem.
							IComponent idrService = this.NewComponent(idrSrvType.MonikerName);
							if (idrService != null)
							{
								idrService.SetProperty("InspectionType", idrSrvType.GetProperty("InspectionType").ToString());
								if (!iAssetType.IsSystemType())
								{
									idrService.SetProperty("AssetType.AssetType", iAssetType.AssetType);
								}
								res = idrService.LoadByID();

								if (!res.IsNoDataFound)
								{
									if (Converter.CastToInt(idrService.GetProperty("InspectionTypeKey")) != nKey)
									{
										// Duplicate conditioni set
										bRu = false;

										string sMessage = "DuplicateInspectionType";
										IAsset iAsset = (IAsset)this.NewComponent("Welririx.AssetManagement.Asset");
										ServerApplication.Strings.LoadLocalString(ref sMessage, iAsset, "AssetServiceInspTypeInfoApplet_DuplicateInspectionType");

										this.SetValidationMessage("inspType", sMessage);
									}
								}
								else
								{
									bUpdated = true;
									IComponent idrUpdatedComp = this.NewComponent(idrSrvType.MonikerName);
									if (idrUpdatedComp != null)
									{
										idrUpdatedComp.SetProperty("InspectionTypeKey", nKey);
										idrUpdatedComp.LoadByKey();
										sName = idrUpdatedComp.GetProperty("InspectionType").ToString();
									}
								}
							}

							if (bRu)
							{
								res = idrSrvType.Update();

								if (res.IsSuccess)
								{
									// Update access Id for both file security and access control.
									Result resK = Result.Success;
									int nTypeAccessGroupKey = 0;
									string sNType = idrSrvType.GetProperty("InspectionType").ToString();
									// After a rename, the access item is found under the old name
									// and renamed. If it is missing (code 2934001) and a parent
									// group exists, a group is created under the new name instead.
									// Lookups have the form path + name + "/" + name, e.g. P +
									// "Visual/Visual".
									if (bUpdated)
									{
										nTypeAccessGroupKey = base.CurrentUser.GetAccessId(sGroupPath + sName + "/" + sName, ref resK);
										if (resK.IsSuccess && nTypeAccessGroupKey > 0)
										{
											res += this.UpdateTypeAccessGroup(nTypeAccessGroupKey, sNType);
										}
										else if (nGroupKey > 0 && resK.Code == 2934001)   // No access item found by name.
										{
											// Add AccessItem
											res += this.AddTypeAccessGroup(nGroupKey, AssetServiceInspTypeInfoApplet.m_InspTypeSourceAccessGroupKey, sNType);
										}
									}
									else
									{
										// Name unchanged: a group is created only when none is
										// found and the lookup reported code 2934001.
										nTypeAccessGroupKey = base.CurrentUser.GetAccessId(sGroupPath + sNType + "/" + sNType, ref resK);
										if (nTypeAccessGroupKey == 0 && nGroupKey > 0 && resK.Code == 2934001)
										{
											// Add AccessItem
											res += this.AddTypeAccessGroup(nGroupKey, AssetServiceInspTypeInfoApplet.m_InspTypeSourceAccessGroupKey, sNType);
										}
									}
								}

								// The modal closes with "RefreshGrid" only when the save and the
								// access-group steps all succeeded; otherwise it stays open.
								if (res.IsSuccess)
									this.CloseModalView("RefreshGrid");
							}
						}
						else
						{
							// Add path: the same duplicate check by name, where any hit blocks the
							// add.
							bool bAllow = true;

							// Validate duplicate
							// Using moniker name to find service type is because of the inheritant problem.
							IComponent idrService = this.NewComponent(idrSrvType.MonikerName);
							if (idrService != null)
							{
								idrService.SetProperty("InspectionType", idrSrvType.GetProperty("InspectionType").ToString());
								if (!iAssetType.IsSystemType())
								{
									idrService.SetProperty("AssetType.AssetType", iAssetType.AssetType);
								}
								res = idrService.LoadByID();

								if (!res.IsNoDataFound)
								{
									bAllow = false;

									string sMessage = "DuplicateInspectionType";
									IAsset iAsset = (IAsset)this.NewComponent("Welririx.AssetManagement.Asset");
									ServerApplication.Strings.LoadLocalString(ref sMessage, iAsset, "AssetServiceInspTypeInfoApplet_DuplicateInspectionType");
									this.SetValidationMessage("inspType", sMessage);
								}
							}

							if (bAllow)
							{
								// Only non-system asset types above 1 tie the new record to an
								// asset type.
								int nNewType;
								IAssetType iAT;
								nNewType = (int) this.GetStateValue("AssetType");
								if (nNewType > 1)
								{
									iAT = this.NewComponent<IAssetType>();
									iAT.AssetType = nNewType;
									if (!iAT.IsSystemType())
									{
										idrSrvType.SetProperty("AssetType.AssetType", nNewType);
									}
								}
								res = idrSrvType.Add();

								if (res.IsSuccess)
								{
									// Update access Id for both file security and access control.
									Result resK = Result.Success;
									int nTypeAccessGroupKey = 0;
									string sNType = idrSrvType.GetProperty("InspectionType").ToString();
									// Unlike the update path, any lookup returning 0 leads to a
									// new group when a parent key exists, whatever the result
									// code.
									nTypeAccessGroupKey = base.CurrentUser.GetAccessId(sGroupPath + sNType + "/" + sNType, ref resK);
									if (nTypeAccessGroupKey == 0 && nGroupKey > 0)
									{
										// Add AccessItem
										res += this.AddTypeAccessGroup(nGroupKey, AssetServiceInspTypeInfoApplet.m_InspTypeSourceAccessGroupKey, sNType);
									}
								}

								if (res.IsSuccess)
									this.CloseModalView("RefreshGrid");
							}
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Closes the modal with false rather than the "RefreshGrid" argument used after a save.
		/// </summary>
		public Welririx.Core.Result CancelInspType()
		{
			return this.CloseModalView( false );
		}

		/// <summary>
		/// Creates an access group named after the inspection type under nParentGroupKey, and only
		/// if that parent loads. It then copies the child groups of nSourceGroupKey into it. Each
		/// step runs only if the ones before succeeded. An exception is shown in an error box, and
		/// the result gathered until then is returned.
		/// </summary>
		private Welririx.Core.Result AddTypeAccessGroup( int nParentGroupKey, int nSourceGroupKey, string sGroupName )
		{
			Welririx.Core.Result res = Result.Success;

			try
			{
				// Add access group.
				IAccessGroup idrAccessGrp = (IAccessGroup)this.NewComponent( "Welririx.Core.AccessControl.AccessGroup" );
				if( idrAccessGrp != null )
				{
					int nKey = 0;

					// Check whether parent group is exists.
					idrAccessGrp.AccessGroupParent.AccessGroupKey = nParentGroupKey;
					res += idrAccessGrp.AccessGroupParent.LoadByKey();
					if( res.IsSuccess && !res.IsNoDataFound )
					{
						// Configure the current access group object.
						idrAccessGrp.AccessGroupName = sGroupName;
						idrAccessGrp.SourceGroupKey = nSourceGroupKey;
						idrAccessGrp.Display = true;
						res += idrAccessGrp.addAccessGrp( ref nKey );

						if( res.IsSuccess )
						{
							// Copy access children.
							IAccessGroupCollection idrAccessGrpCol = (IAccessGroupCollection)this.NewComponent( "Welririx.Core.AccessControl.AccessGroupCollection" );
							if( idrAccessGrpCol != null )
							{
								int nCount = 0;
								res += idrAccessGrpCol.CopyGroups( nSourceGroupKey, idrAccessGrp.AccessGroupKey, ref nCount );
							}
						}
					}
				}
			}
			catch( Exception ex )
			{
				this.OpenErrorBox( ex );
			}

			return res;
		}

		/// <summary>
		/// Renames the access item for nAccessId and its access group to sNewName inside one
		/// transaction. It commits only when both updates succeed and rolls back otherwise.
		/// </summary>
		private Welririx.Core.Result UpdateTypeAccessGroup( int nAccessId, string sNewName )
		{
			Welririx.Core.Result res = Result.Success;

			try
			{
				// Add access group.
				IAccessItem idrAccessItem = (IAccessItem)this.NewComponent( "Welririx.Core.AccessControl.AccessItem" );
				if( idrAccessItem != null )
				{
					idrAccessItem.AccessId = nAccessId;
					idrAccessItem.LoadByKey();
					idrAccessItem.AccessGroup.LoadByKey();

					// Begin transaction
					idrAccessItem.BeginTransaction( "Update Type Access Item" );
					// Configure the current access group object.
					idrAccessItem.AccessName = sNewName;
					res += idrAccessItem.Update();

					if( res.IsSuccess )
					{
						// Configure the current access group object.
						idrAccessItem.AccessGroup.AccessGroupName = sNewName;
						res += idrAccessItem.AccessGroup.Update();
					}

					// Commit
					if( res.IsSuccess )
						idrAccessItem.CommitTransaction( "Update Type Access Item" );
					else	// Rollback
						idrAccessItem.RollBackTransaction( "Update Type Access Item" );
				}
			}
			catch( Exception ex )
			{
				this.OpenErrorBox( ex );
			}

			return res;
		}

		/// <summary>
		/// Handles changes of the observation dropdown. "None" clears and disables cbUseComponents,
		/// and any other value enables it without changing its check state.
		/// </summary>
		public Welririx.Core.Result OnSelectObservationSetting()
		{
			Welririx.Core.Result res = Result.Success;
			string sObservation = this.GetControlValue("ddbObservations").ToString();

			if (sObservation == "None")
			{
				this.SetControlValue("cbUseComponents", "false");
				this.EnableControl("cbUseComponents", false);
			}
			else
				this.EnableControl("cbUseComponents", true);

			return res;
		}

		/// <summary>
		/// Rebuilds the inspection type tree. The list collection is cleared and, for non-system
		/// asset types above 1, filtered by AssetType. The GetServiceInspTypes overloads are then
		/// found by reflection.
		/// </summary>
		public void RefreshGrid()
		{
			IComponentCollection idrCol = (IComponentCollection)CompList.GetByID( m_CL_SERVINSPTYPES );
			Result res = idrCol.Clear();

			if( res.IsSuccess )
			{
				Hashtable ht = new Hashtable();
				object[] objParams = { false, ht };

				IComponentCollection idrSrvTypeCol = (IComponentCollection)this.NewComponent( m_MON_SERVINSPTYPE + "Collection", this.CurrentUser );
				// While the object is the service inspection type, we need to pass the asset type to the generator.
				int nType = GetStateValue<int>("AssetType");
				IAssetType iAssetType;
				if ( nType > 1)
				{
					iAssetType = this.NewComponent<IAssetType>();
					iAssetType.AssetType = nType;
					if (!iAssetType.IsSystemType())
					{
						idrCol.SetProperty("AssetType", nType);
					}
				}
				Type classParam = idrCol.GetType();
				MethodInfo[] methodInfo = classParam.GetMethods();
				// Run through all methods to find the one with the correct name and calling convention
				foreach (MethodInfo info in methodInfo)
				{
					System.Diagnostics.Debug.WriteLine(info.Name);
					if ((info.Name == "GetServiceInspTypes") &&
						(info.GetParameters().Length == 0))
					{
						res = (Result)info.Invoke( idrCol, null);
					}

					if ((info.Name == "GetServiceInspTypes") &&
						(info.GetParameters().Length > 0) &&
						(info.GetParameters()[1].ParameterType.FullName.IndexOf( "Hashtable" ) != -1) )
					{
						res = (Result)info.Invoke( idrSrvTypeCol, objParams );
						ht = (Hashtable)objParams[1];
						break;
					}
				}

				if( res.IsSuccess )
				{
					// After RootNode is reset, nodes are added in name order, each with id key +
					// "_SIT": {3: "Pavement", 7: "Bridge"} gives 7_SIT Bridge, then 3_SIT
					// Pavement. An empty table only marks RootNode as having no more nodes.
					if( ht.Count > 0 )
					{
						IEnumerable<DictionaryEntry> iet;
						res = SortStringList( ht, out iet );

						if( iet != null && res.IsSuccess )
						{
							res = this.Page.AddCommand( new CmdResetNode("condInspTree", "RootNode") );

							foreach( DictionaryEntry entry in iet )
							{
								string nodeId = entry.Key.ToString() + "_SIT";
								string nodeName = (string) entry.Value;
								TreeNodeWeb webTreeNode = this.BuildOneTreeNode( nodeId, nodeName, "SIT");
								res += this.Page.AddCommand( new CmdAddTreeNode("condInspTree", "RootNode", webTreeNode) );
							}
						}
					}
					else
					{
						this.Page.AddCommand( new CmdNoMoreTreeNodes("condInspTree", "RootNode") );
					}
				}
			}

			// Runs whether or not the clear and reload succeeded.
			UpdateGridStates();
		}

		/// <summary>
		/// Shows the fixed-interval box and unit list only for "FixedInterval", matching how
		/// InitialLoad sets them on first display.
		/// </summary>
		public Welririx.Core.Result OnUpdateSummaryIndex()
		{
			Welririx.Core.Result res = Result.Success;
			string sKey = this.GetControlValueContaining("ddbIndexSummary").ToString();
			if (sKey == "FixedInterval")
			{
				res += this.SetControlAttribute("ebFixedInterval", "Visible", true);
				res += this.SetControlAttribute("ddbUOM", "Visible", true);
			}
			else
			{
				res += this.SetControlAttribute("ebFixedInterval", "Visible", false);
				res += this.SetControlAttribute("ddbUOM", "Visible", false);
			}

			return res;
		}

		/// <summary>
		/// Copies the table into a SortedDictionary, which orders by key and can throw when keys
		/// can't be compared. Such an exception becomes an error Result with code -1, and keys
		/// stays null. The sequence is then ordered by value; OrderBy is stable, so equal names
		/// keep their key order.
		/// </summary>
		private Welririx.Core.Result SortStringList( Hashtable ht, out IEnumerable<DictionaryEntry> keys )
		{
			Welririx.Core.Result res = Result.Success;

			keys = null;

			try
			{
				SortedDictionary<object, object> sortedDict = new SortedDictionary<object, object>();

				IDictionaryEnumerator de = ht.GetEnumerator();

				while( de.MoveNext() )
				{
					sortedDict.Add( de.Key, de.Value );
				}

				keys = sortedDict.OrderBy( item => item.Value ).Select( item => new DictionaryEntry( item.Key, item.Value ) );
			}
			catch ( Exception ex )
			{
				res = new Result( (long) -1, ResultSeverity.Error, ex );
			}

			return res;
		}

		/// <summary>
		/// Creates a tree node with the given id and text. "SIT" and "OBS" get the page icon and
		/// the other listed types get "none". Any unlisted type keeps whatever icon the TreeNodeWeb
		/// constructor sets.
		/// </summary>
		public Welririx.UI.Web.Controls.TreeNodeWeb BuildOneTreeNode(string treeId, string treeName, string treeType)
		{
			Welririx.UI.Web.Controls.TreeNodeWeb treeNode = new Welririx.UI.Web.Controls.TreeNodeWeb(treeId, treeName);

			switch (treeType)
			{
				case "SIT":
					treeNode.IconUrl = "page";
					break;
				case "DEFG":
					treeNode.IconUrl = "none";
					break;
				case "ODG":
					treeNode.IconUrl = "none";
					break;
				case "INDX":
					treeNode.IconUrl = "none";
					break;
				case "NDXG":
					treeNode.IconUrl = "none";
					break;
				case "ROOT":
					treeNode.IconUrl = "none";
					break;
				case "OBS":
					treeNode.IconUrl = "page";
					break;
				case "DTL":
					treeNode.IconUrl = "none";
					break;
				case "COMP":
					treeNode.IconUrl = "none";
					break;
				case "SFTY":
					treeNode.IconUrl = "none";
					break;
				case "RSRC":
					treeNode.IconUrl = "none";
					break;
				case "LABR":
					treeNode.IconUrl = "none";
					break;
				case "TOOL":
					treeNode.IconUrl = "none";
					break;
				case "VEH":
					treeNode.IconUrl = "none";
					break;
				case "ExtraItem":
					treeNode.IconUrl = "none";
					break;
				case "PEQ":
					treeNode.IconUrl = "none";
					break;
				case "FEQ":
					treeNode.IconUrl = "none";
					break;
				case "CONT":
					treeNode.IconUrl = "none";
					break;
			}
			return treeNode;
		}
	}
}
