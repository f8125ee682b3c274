/*
 * A task-configuration applet for an average-monthly-usage batch task. Its condition object
 * round-trips as XML through TaskConfig and is held in state under "TASKCONDITION". InitViewEx
 * first seeds state with the current condition, stores the task key, and parses any given config
 * string. InitialLoad fills the form from that condition through PopulateControl. OnValidate and
 * GetCondition read the form back into the condition. The popup handlers fill in the unit type and
 * formula boxes through child applets, and their close callbacks write the results back into those
 * boxes.
 */
using Welririx.UI.Web.Events;
namespace Welririx.AssetManagement {
	using System;
	using System.Web.UI.WebControls;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Constants;
	using Welririx.Core.Log;
	using Welririx.Core.Entity;
	using AssetControls = Welririx.UI.Web.Controls;
	using System.Text;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Collections;
	using System.Collections.Generic;
	using Welririx.Core.BatchProcessing;

	/// <summary>
	/// Summary description for AverageMonthlyUsageTaskApplet.
	/// </summary>
	public class AverageMonthlyUsageTaskApplet : ContainedVisualApplet, ITaskApplet {
		

		/// <summary>
		/// State keys for the task key and for the serialized condition; CleanUpStateSettings
		/// clears both.
		/// </summary>
		private const string m_SVTASKKEY = "TaskKey";
		private const string m_SVTASKCONDITION = "TASKCONDITION";
		/// <summary>
		/// The page URL and TaskConfigPageName both point to the same user control file.
		/// </summary>
		protected override string PageUrl {
			get { return PagePath + "/" + m_TASKCONDITIONAscx; }
		}

		#region UserControls
		private string m_TASKCONDITIONAscx = "AverageMonthlyUsageTaskRun.ascx";
		#endregion
		#region ControlNames
		// in your own code, you might not need so many control name, being able to reference the control names
		// in your applet makes your code much easier to maintain between applet revisions.

		private const string m_DropDown = "ddAssetType";
		private const string m_unitType = "ebUnitType";
		private const string m_formula = "ebformulaName";
		private const string m_commit = "ebCommitInterval";
		#endregion
		/// <summary>
		/// NOTFOUNDControl is the code PopulateControl reports when a required control is missing.
		/// </summary>
		private struct AppletResultCodes {
			public const long NULLComponent = 0;
			public const long NOTFOUNDControl = 1;
			public static long FAILLoad = 3;
		}
	

		protected override void CleanUpStateSettings (){
			base.CleanUpStateSettings ();
			ClearStateValue (m_SVTASKKEY);
			ClearStateValue (m_SVTASKCONDITION);
		}


		#region ITaskApplet Members
		/// <summary>
		/// The field starts as a fresh condition, so SetTaskCondition has something to save before
		/// any config string is parsed.
		/// </summary>
		private AverageMonthlyUsageTaskCondition m_TaskConditionConfig = new AverageMonthlyUsageTaskCondition();

		#region Task Stuff
		public string TaskConfigPageName {
			get { 
				return m_TASKCONDITIONAscx;
			}
		}
		/// <summary>
		/// The steps run in order: SetTaskCondition saves the condition to state first, then the
		/// task key is stored, and the config string is applied only when that save succeeded and a
		/// string was given. The base InitViewEx runs in every case.
		/// </summary>
		public Result InitViewEx(object p_Key, string p_Id, string p_sConfig, int taskKey){
			Result r = Result.Success;
			r = this.SetTaskCondition();
			this.SaveStateValue(m_SVTASKKEY, taskKey);
			if(r.IsSuccess && p_sConfig != null) {
				this.TaskConfig = Converter.CastToString(p_sConfig);
			}//get task info
			r += base.InitViewEx(p_Key, p_Id);
			return r;
		}//InitViewEx()
		/// <summary>
		/// This overload stores task key 1, and InitialLoad loads a task only when the key is
		/// greater than 1, so no task is loaded here.
		/// </summary>
		public Result InitViewEx(object p_Key, string p_Id, string p_sConfig){
			Result r = Result.Success;
			r = this.SetTaskCondition();
			this.SaveStateValue(m_SVTASKKEY, 1);
			if(r.IsSuccess && p_sConfig != null) {
				this.TaskConfig = Converter.CastToString(p_sConfig);
			}//get task info
			r += base.InitViewEx(p_Key, p_Id);
			return r;
		}//InitViewEx()
		public override Result OnValidate(){
			Result r = Result.Success;
			r = this.GetControlValues();
			return r;
		}//OnValidate
		protected override Result InitialLoad (){
			Result r  = Result.Success;
			// The task key comes from state, as stored by InitViewEx.
			int taskKey = Converter.CastToInt((Object)GetStateValue(m_SVTASKKEY));
			if (taskKey > 1) {
				ITask task;
				task = ServerApplication.NewComponent("Welririx.Core.BatchProcessing.Task", CurrentUser) as ITask;
				task.TaskKey = taskKey;
				r += task.LoadByKey();
				Boolean dummy = task.IsLoaded;
			}
			r = this.PopulateControl();
			return r;
		}
		public string TaskConfig {
			get {
				// If the state value is missing, GetUsageRunStateValue fails and nothing is
				// serialized, so the getter returns an empty string.
				XmlSerializer serializer = new XmlSerializer(typeof(AverageMonthlyUsageTaskCondition));
				StringBuilder sb = new StringBuilder();
				StringWriter sw = new StringWriter(sb);
				Result r = Result.Success;
				r = GetUsageRunStateValue(m_SVTASKCONDITION, out this.m_TaskConditionConfig);
				object objRefDataCondition = m_TaskConditionConfig;
				if (r.IsSuccess && objRefDataCondition != null) {
					serializer.Serialize(sw, objRefDataCondition);
				}
				return sb.ToString();
			}
			set {
				XmlSerializer serializer = new XmlSerializer(typeof(AverageMonthlyUsageTaskCondition));
				StringReader sr = null; 
				// An empty string keeps the current condition but still saves it to state. The
				// value must not be null, because its Length is read.
				if (value.Length > 0) {
					sr = new StringReader(value);
					// With these settings, XML that carries a DTD makes the reader throw, and no
					// external resource is resolved while deserializing.
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(sr, settings)) {
						m_TaskConditionConfig = (AverageMonthlyUsageTaskCondition)serializer.Deserialize(reader);
					}
				}
				SaveStateValue (m_SVTASKCONDITION, m_TaskConditionConfig);
			}
		}
		#endregion
		/// <summary>
		/// The condition is handed out only when reading the form back succeeds; otherwise
		/// condition stays null.
		/// </summary>
		public Result GetCondition(int scheduleKey, out object condition) {
			Result r = Result.Success;
			condition = null;
			r += GetControlValues(); // cache the current values on the form into the state value
			if (r.IsSuccess) {
				condition = this.m_TaskConditionConfig;
			}
			return r;
		} //GetCondition

		public Result ClearUnitType() {
			Result r = Result.Success;
			// The unit type is cleared only when the asset-type drop-down holds a nonzero value.
			int assetType = Converter.CastToInt(GetControlValContaining(GetDecoratedName(m_DropDown)));
			if(assetType != 0) {
				r += SetControlValue( GetDecoratedName(m_unitType), NullDefault.StringDefault ) ;
			}
			return r;
		}//ClearUnitType
			
		public Result OnUnitTypePopup(){
			Result r = Result.Success;
			int assetType = Converter.CastToInt(GetControlValContaining(GetDecoratedName(m_DropDown)));
			if(assetType != 0) {
				IAssetType objAssetType = NewComponent<IAssetType>();
				objAssetType.AssetType = assetType;
				string m_sAssetComp = objAssetType.ComponentMoniker;
				// The condition path starts with the last segment of the component moniker; for
				// example, a moniker ending ".Pipe" gives "Pipe.UnitType.Code".
				string m_ReferenceCondition = m_sAssetComp.Substring(m_sAssetComp.LastIndexOf('.') + 1);
				// Asset type 100 uses the ".RoadwayDefinition.RoadwayType" path, and every other
				// type uses ".UnitType.Code".
				if(objAssetType.AssetType==100) {
					m_ReferenceCondition += ".RoadwayDefinition.RoadwayType";
				} else {
					m_ReferenceCondition += ".UnitType.Code";
				} //if(objAssetType.AssetType==100)

				// System types open a search on the unit-type component, and only when both
				// strings are non-empty. Other types open the agency popup.
				if (objAssetType.IsSystemType()) {
					string m_ReferenceConnection = objAssetType.UnitTypeComponentMoniker;
					if (!string.IsNullOrEmpty (m_ReferenceCondition) && !string.IsNullOrEmpty (m_ReferenceConnection)) {
						r += SystemPopupSearch(m_ReferenceConnection, m_ReferenceCondition);
					}
				} else {
					r += OpenAgencyAssetUnitTypePopup(objAssetType.AssetType);
				}
			} else {
				OpenMessageBox("Select an asset type.");
			}
			return r;
		}//OnUnitTypePopup

		#region AgencyDefinedAsset control
		public Result OpenAgencyAssetUnitTypePopup(int AssetTypeCode){
			Result r = Result.Success;
			string UnitType = GetControlValueContaining<string>(m_unitType);
			// The popup opens only for codes greater than 1, and the current unit-type text is
			// passed along with the code.
			if ( AssetTypeCode > 1 ) {
				r = CallChildApplet("Welririx.AssetManagement.AgencyDefined.AgencyUnitTypePopupApplet", new EventDelegate(OnAgencyAssetUnitTypePopupClosed), new object[] {AssetTypeCode,UnitType});
			}
			return r;
		}//OpenAgencyAssetUnitTypePopup
		/// <summary>
		/// The first returned value becomes the unit-type text; a null or empty array changes
		/// nothing.
		/// </summary>
		public Result OnAgencyAssetUnitTypePopupClosed(params object[] val){
			Result r = Result.Success;
			if(val != null && val.Length > 0){
				r += SetControlValueContaining(m_unitType, val[0].ToString());
			}//if(val != null && val.Length > 0)
			return r;
		}//OnAgencyAssetUnitTypePopupClosed
		#endregion
		#region conditions
		#region Formula
		/// <summary>
		/// To open Formula popup form.
		/// </summary>
		public Result OnAddFormula() {
			EventDelegate eventDelegate = new EventDelegate(OnFormulaPopupAppletClose);
			Result r = Result.Success;
			int handlerKey = 0;
			string displayName = NullDefault.StringDefault;
			// When the formula box holds a name that resolves to a nonzero handler key, that key
			// is included in the popup arguments; otherwise the shorter argument list is used.
			if (!String.IsNullOrEmpty ((string)ControlValues[ControlDecorator + m_formula])) {
				displayName = (string)ControlValues[ControlDecorator + m_formula];
				handlerKey = GetHandlerKey (displayName);
			}
			if (handlerKey != 0) {
				r = CallChildApplet(
					"Welririx.EventMaintenance.FormulaPopupApplet",
					eventDelegate,
					new object[] {true, "Welririx.AssetManagement.AverageMonthlyUsageRun", "AverageMonthlyUsageCalculationFormula", handlerKey, 0, "Select a formula", 0, 0, 0});
			} else {
				r = CallChildApplet(
					"Welririx.EventMaintenance.FormulaPopupApplet",
					eventDelegate,
					new object[] {true, "Welririx.AssetManagement.AverageMonthlyUsageRun", "AverageMonthlyUsageCalculationFormula", 0, "Select a formula", 0, 0, 0});
			}
			return r;
		} // OnAddFormula()
		public Result OnFormulaPopupAppletClose (params object[] vals) {
			Result r = Result.Success;
			// The box is updated only when exactly two values come back. The first value is taken
			// as the handler key, and its display name is empty if the load fails.
			if (vals.Length == 2) {
				SetControlValue (this.ControlDecorator + m_formula, GetHandlerDisplayName ((int) vals [0]));
			}
			return r;
		} //OnFormulaPopupAppletClose()
		private string GetHandlerDisplayName (int handlerKey) {
			string handlerDisplayName = string.Empty;
			IEventHandler ieh = (IEventHandler) NewComponent ("Welririx.Core.EventHandler");
			ieh.HandlerKey = handlerKey;
			Result r = ieh.LoadByKey();
			if (r.IsSuccess) {
				handlerDisplayName = ieh.HandlerDisplayName;
			}
			return handlerDisplayName;
		}//GetHandlerDisplayName()
		/// <summary>
		/// The handler is looked up by display name. When several handlers share a name, the first
		/// loaded one is used; 0 means no match or a failed load.
		/// </summary>
		private int GetHandlerKey (string displayName) {
			int handlerKey = 0;
			IEventHandlerCollection iehCol = (IEventHandlerCollection) NewComponent ("Welririx.Core.EventHandlerCollection");
			DBOperativeCollection dboCol = new DBOperativeCollection();
			dboCol.Add (new IDOperativeByCommonID ("Core", "EventHandler.HandlerDisplayName", ComparisonOperator.Equal, displayName));
			Result r = iehCol.Load (dboCol);
			if (r.IsSuccess && iehCol.List.Count > 0) {
				handlerKey = iehCol [0].HandlerKey;
			}
			return handlerKey;
		}//GetHandlerKey
		#endregion
		#endregion

		/// <summary>
		/// The condition is refreshed from state, then overwritten field by field from the form.
		/// The formula is stored as the key resolved from the box's display name.
		/// </summary>
		private Result GetControlValues () {
			Result r = Result.Success;
			r = GetUsageRunStateValue(m_SVTASKCONDITION, out this.m_TaskConditionConfig);
			if (r.IsSuccess && (m_TaskConditionConfig != null)) {
				this.m_TaskConditionConfig.FormulaEventHandlerKey = GetHandlerKey (Converter.CastToString (GetControlValContaining (GetDecoratedName(m_formula))));
				this.m_TaskConditionConfig.CommitNumber = Converter.CastToInt(GetControlValContaining (GetDecoratedName(m_commit)));
				this.m_TaskConditionConfig.UnitType = Converter.CastToString(GetControlValContaining (GetDecoratedName(m_unitType)));
				this.m_TaskConditionConfig.AssetType = Converter.CastToInt(GetControlValContaining(m_DropDown));
				// Every read of the form resets the run key to the default and clears the
				// processing flag.
				this.m_TaskConditionConfig.AverageMonthlyUsageRunKey = NullDefault.IntDefault ;
				this.m_TaskConditionConfig.IsProcessing = false;
			}
			return r;
		}

		/// <summary>
		/// The method always outputs a non-null condition: either the stored one, or a fresh one
		/// together with an error result when the state key is missing.
		/// </summary>
		private Result GetUsageRunStateValue(string p_sValueType, out AverageMonthlyUsageTaskCondition p_objStateValue)
		{
			Result r = Result.Success;

			AverageMonthlyUsageTaskCondition stateValue = new AverageMonthlyUsageTaskCondition();
			
			object objValue = GetStateValue(p_sValueType);
			if(objValue != null)
			{
				stateValue = (AverageMonthlyUsageTaskCondition)objValue;
			}
			else
			{
				r += new Result(this, 0, ResultSeverity.Error, "StateValue NOT FOUND in GetImportRunRunStateValue.");
			}
			
			p_objStateValue = stateValue;

			return r;
		}

		/// <summary>
		/// The save fails only when the field is null.
		/// </summary>
		private Result SetTaskCondition() {
			Result r = Result.Success;
			if(this.m_TaskConditionConfig != null) {
				this.SaveStateValue(m_SVTASKCONDITION, this.m_TaskConditionConfig);
			} else {
				r += new Result(this, 0, ResultSeverity.Error, "AverageMonthlyUsageRunConfig is NULL in SetTaskCondition().");
			}
			return r;
		} // SetTaskCondition()

		/// <summary>
		/// cache control values needed for popup searches before popups are launched.
		/// </summary>
		private Result PopulateControl () {
			Result r = Result.Success;

			// All four controls must be found; otherwise nothing is filled in and an error is
			// returned.
			DropDownBox ddAssetType = FindControl (m_DropDown) as DropDownBox;
			EditBox ebUnitType = FindControl (m_unitType) as EditBox;
			EditBox ebFormulaName = FindControl (m_formula) as EditBox;
			EditBox ebCommit = FindControl (m_commit) as EditBox;
			if (ddAssetType != null && ebUnitType != null && ebFormulaName != null && ebCommit != null) {
				IEnumerable<IAssetType> assetTypes = new List<IAssetType> ();
				IAssetTypeCollection iatc = ServerApplication.NewComponent<IAssetTypeCollection> ();
				r += iatc.Load();
				if (r.IsSuccess) {
					assetTypes = iatc.PurchasedAssetTypes;
				}
				//DropdownItems
				foreach (IAssetType item in assetTypes) {
					// A type is listed only if its component can be created and implements
					// IAvgMonthlyUsageAsset. Types with a default moniker are skipped, and when
					// the load fails the drop-down gets no items.
					string componentName = item.ComponentMoniker;
					if (componentName != NullDefault.StringDefault) {
						IComponent obj = ServerApplication.NewComponent (componentName, CurrentUser);
						if (obj is IAvgMonthlyUsageAsset) {
							ddAssetType.AddItem (new DropDownItem (item.Description, Converter.CastToString (item.AssetType), ""));
						}
					}
				}
				//Set Control Value.
				if (m_TaskConditionConfig != null) {
					ddAssetType.SelectedValue = Converter.CastToString (m_TaskConditionConfig.AssetType);
					ebUnitType.Text = m_TaskConditionConfig.UnitType;
					ebCommit.Text = Converter.CastToString (m_TaskConditionConfig.CommitNumber);
					// A key of 1 or less leaves the formula box as it is.
					if (m_TaskConditionConfig.FormulaEventHandlerKey > 1) {
						ebFormulaName.Text = GetHandlerDisplayName (m_TaskConditionConfig.FormulaEventHandlerKey);
					}
				}
			} else {
				r = new Result (this,AppletResultCodes.NOTFOUNDControl,ResultSeverity.Error,"Control for the id specified not found in PopulateControl().");
			}
			return r;
		} // PopulateControl()

		#endregion
	}//AverageMonthlyUsageTaskApplet
}//Welririx.AssetManagement
