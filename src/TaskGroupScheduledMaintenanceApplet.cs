/*
 * Hosts the configuration step of a group scheduled maintenance task. A
 * GroupScheduledMaintenanceConfig object is kept in applet state under the key "ConfigData" and is
 * moved between that state, an XML string and the screen. Callers pass the XML in through
 * TaskConfig or an InitViewEx overload. InitialLoad copies the stored values onto the "MaintSched"
 * component and the days-in-advance box, and OnValidate reads the screen back into the config and
 * saves it again. SetDefaultValues must register the component before any method looks it up by
 * alias. Every reader reloads m_TaskConfig from state first, so the state entry, not the field,
 * holds the current values.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Core;
using System.Xml.Serialization;
using System.IO;
using Welririx.Core.BatchProcessing;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Task of TaskGroupScheduledMaintenance.
	/// </summary>
	public class  TaskGroupScheduledMaintenanceApplet : Welririx.UI.Web.ContainedVisualApplet, ITaskApplet
	{
		//Aliases of the components used by this applet
		private const string m_MaintSched = "MaintSched";

		/// <summary>
		/// Page file name that PageUrl appends to its path; TaskConfigPageName exposes it
		/// read-only.
		/// </summary>
		private string m_TaskConfigPageName  = "TaskGroupScheduledMaintenance.ascx";
		/// <summary>
		/// Default config that SetDefaultValues saves to state; after that, each method overwrites
		/// this field from state before using it.
		/// </summary>
		private GroupScheduledMaintenanceConfig m_TaskConfig = new GroupScheduledMaintenanceConfig();
		/// <summary>
		/// Error code put into the Result that OnValidate returns when page control validation
		/// fails.
		/// </summary>
		private long INVALID_DATA = 101;

		/// <summary>
		/// Set by both InitViewEx overloads, either from the container control's UniqueID or from
		/// the id argument.
		/// </summary>
		private string m_strCallersUCCID;//The session ID of the calling UCC.

		public TaskGroupScheduledMaintenanceApplet()
		{

		}

		protected override String PageUrl
		{
			get
			{
				// Resolves to PagePath followed by
				// /ScheduledMaintenance/TaskGroupScheduledMaintenance.ascx.
				return base.PagePath + "/ScheduledMaintenance/" + m_TaskConfigPageName; //first page in the configuration workflow
			}
		}

		#region Public Properties
		public String TaskConfigPageName
		{
			get { return m_TaskConfigPageName; }
		}

		public String TaskConfig
		{
			get 
			{
				XmlSerializer xsDes = new XmlSerializer(typeof(GroupScheduledMaintenanceConfig));
				System.Text.StringBuilder sbConfig = new System.Text.StringBuilder();
				StringWriter swConfig = new StringWriter(sbConfig);
				// Reads the state copy rather than the field. If no config is stored, nothing is
				// written to the builder and an empty string is returned.
				m_TaskConfig = (GroupScheduledMaintenanceConfig) GetStateValue("ConfigData");
				if (m_TaskConfig != null)
					xsDes.Serialize(swConfig, m_TaskConfig);
				return (sbConfig.ToString());
			}
			set 
			{
				XmlSerializer xsDes = new XmlSerializer(typeof(GroupScheduledMaintenanceConfig));
				StringReader srConfig = null;
				// An empty string skips deserialization, so the current m_TaskConfig (the default
				// or the last one loaded) is saved unchanged.
				if (value.Length > 0)		// no need to do this if we have nothing to deserialize.
				{
					srConfig = new StringReader(value);	
			
					m_TaskConfig = (GroupScheduledMaintenanceConfig)xsDes.Deserialize(srConfig);		
				}
				// Runs in both branches, which makes state the single place that later calls read
				// from.
				SaveStateValue("ConfigData", m_TaskConfig);
			}
		}

		#endregion


		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			// Removes the stored config along with whatever the base class clears.
			this.ClearStateValue("ConfigData");
		}
		
		#region Arm - API - ITaskApplet Interface
		/// <summary>
		/// Set default values for the components in the applet, called once when the applet is
		/// added to the applet tree.
		/// </summary>
		/// <returns>An indication of success or failure.</returns>
		protected override Result SetDefaultValues()
		{
			Result lResult = base.SetDefaultValues();

			if (m_TaskConfig != null)
			{
				// Seeds state with the default config, so SetFieldValues and GetFieldValues find
				// an object even when no XML was passed in.
				SaveStateValue("ConfigData", m_TaskConfig);
				
                //Initialize the components here
                IGroupScheduledMaintenance waComp = (IGroupScheduledMaintenance) NewComponent("Welririx.AssetManagement.GroupScheduledMaintenance");
                if (waComp != null)
                {
                    // Every later CompList.GetByID call looks the component up by this same alias.
                    CompList.Add(waComp, m_MaintSched);
                }
			}

			return lResult;		
		}



		public override Result InitViewEx(Object key, Welririx.UI.Web.Controls.UserControlContainer ucc)
		{
			Result lResult = Result.Success; 
			/* call to base class to set the standard thing for this applet*/
			lResult = base.InitViewEx(key, ucc);
			// Recorded after the base call, whatever its result.
			m_strCallersUCCID = ((System.Web.UI.Control)ucc).UniqueID;

			// A key is treated as config XML only if it is a non-empty string and the base
			// initialization succeeded; any other key leaves the defaults in state.
			if(lResult.IsSuccess && key != null && key is System.String && key.ToString().Length>0)
			{
				this.TaskConfig = (string) key;
			}

			return lResult;
		}

		public Result InitViewEx(Object key, string id, string sConfig)
		{
			Result lResult = Result.Success; 
			// Unlike the container overload, this one applies the config before the base
			// initialization. A null sConfig leaves both the caller id and the stored config
			// unchanged.
			if(sConfig != null)
			{
				m_strCallersUCCID = id;
				if (lResult.IsSuccess && sConfig != null)
				{
					this.TaskConfig = sConfig;
				}
			}

			if (lResult.IsSuccess)
			{
				// The += combines the base result with the current one instead of replacing it.
				lResult += base.InitViewEx(key, id);
			}

			return lResult;
		}

		public Result InitViewEx(Object p_Key, string p_Id, string p_sConfig, int taskKey)
		{
			// taskKey is not used; the call is forwarded to the three-argument overload.
			return InitViewEx(p_Key, p_Id, p_sConfig);
		}
		/// <summary>
		/// Initial load.
		/// </summary>
		/// <returns>Result object that indicates if the operation succeeded.</returns>
		protected override Result InitialLoad()
		{
			Result lResult = Result.Success; 
			if(m_TaskConfig != null)
			{
				// On first load, fills the component and the screen from the stored config.
				lResult = SetFieldValues();
			}		
			return lResult;
		}

		
		
		public override Result OnValidate()
		{
			Result lResult = Result.Success;

			if (ValidatePageControls())
			{
				lResult = GetFieldValues();
			}

			else
			{
				// The message is empty and no field values are read or saved.
				lResult = new Result(INVALID_DATA, ResultSeverity.Error, "");
			}

			

			return lResult;
		}
		
		
		
        #endregion

		#region private region Methods


		private Result SetFieldValues()
		{
			Result lResult = Result.Success;
			m_TaskConfig = (GroupScheduledMaintenanceConfig) GetStateValue("ConfigData");
			if(m_TaskConfig != null)
			{
				IGroupScheduledMaintenance waComp = (IGroupScheduledMaintenance) CompList.GetByID(m_MaintSched);

				// Each stored code goes into the matching sub-object of the component, while
				// DaysInAdvance is written directly to the ebDaysInAdvance control.
				waComp.AssetGroup.AssetGroupID =  m_TaskConfig.AssetGroupID;
				waComp.Activity.ActivityCode = m_TaskConfig.Activity;
				waComp.Priority.Code = m_TaskConfig.Priority;
				waComp.AssignedTo.EmployeeID = m_TaskConfig.AssignTo;
				waComp.Responsibility.Code= m_TaskConfig.Responsibility;
				waComp.Authorization.Code = m_TaskConfig.Authorization;
				waComp.ScheduleGroup.Code = m_TaskConfig.ScheduleGroup;
				waComp.MaintenanceType.Code = m_TaskConfig.MaintenanceType;
				waComp.Source.Code = m_TaskConfig.Source;
				waComp.Project.Code = m_TaskConfig.Project;

				SetControlValue(GetDecoratedName("ebDaysInAdvance"), m_TaskConfig.DaysInAdvance);
			}	
			return lResult;

		}
        
		//Saves values of the aspx page components to the member variables.
 		private Result GetFieldValues()
		{
			Result lResult = Result.Success;
			m_TaskConfig = (GroupScheduledMaintenanceConfig) GetStateValue("ConfigData");
			if(m_TaskConfig != null)
			{
				// If the page controls fail validation here, nothing is copied and Result.Success
				// is returned unchanged.
				if(ValidatePageControls())
				{
					lResult = ValidateChildApplets();
					// Values are copied only when child validation succeeds with Information
					// severity. A successful result with any other severity leaves the stored
					// config as it was but is still returned.
					if(lResult.IsSuccess &&  lResult.Severity == ResultSeverity.Information)
					{
						IGroupScheduledMaintenance waComp = (IGroupScheduledMaintenance) CompList.GetByID(m_MaintSched);
						//Get Values from UI Elements and stores in member object
						m_TaskConfig.AssetGroupID = (string) GetControlValue(GetDecoratedName("AssetGroupBox"));

						// The asset group comes from the AssetGroupBox control; the other codes
						// come from their edit boxes.
						m_TaskConfig.Activity = (string) GetControlValue(GetDecoratedName("ebActivity")); 
						m_TaskConfig.Priority = (string) GetControlValue(GetDecoratedName("ebPriority")); 
						m_TaskConfig.AssignTo = (string) GetControlValue(GetDecoratedName("ebAssignTo")); 
						m_TaskConfig.Responsibility = (string) GetControlValue(GetDecoratedName("ebResponsibility")); 
						m_TaskConfig.Authorization = (string) GetControlValue(GetDecoratedName("ebAuthorization")); 
						m_TaskConfig.ScheduleGroup = (string) GetControlValue(GetDecoratedName("ebSchedGrp")); 
						m_TaskConfig.MaintenanceType = (string) GetControlValue(GetDecoratedName("ebMaintType")); 
						m_TaskConfig.Source = (string) GetControlValue(GetDecoratedName("ebSource")); 
						m_TaskConfig.Project = (string) GetControlValue(GetDecoratedName("ebProject")); 
						// The unboxing cast requires the control to return a boxed int.
						m_TaskConfig.DaysInAdvance = (int)GetControlValue(GetDecoratedName("ebDaysInAdvance")); 

						// Writing back to state is what makes the edited values visible to
						// TaskConfig and to later steps.
						SaveStateValue("ConfigData", m_TaskConfig);
					}
				}
			}
			return lResult;
		}

        #endregion
        
		#region Navigation Controls - Implementation
		

		public Result ViewGroupSchedMaintMatchingSchedules()
		{
			Result lResult = Result.Success;
			// Refreshes the stored config from the screen before the date is worked out.
			lResult = GetFieldValues();

			//Get the starting date to use in the Matching Scheds widget
			System.DateTime lDteStartingDate;
			object lObjStartDate = GetControlValueContaining("ebStartingDate");
			// A missing date, or the framework's null DateTime default, falls back to the server's
			// current date.
			if(lObjStartDate == null || (System.DateTime)lObjStartDate == Welririx.Core.Business.NullDefault.DateTimeDefault)
			{
				lDteStartingDate = Welririx.UI.Web.Controls.ServerApplication.GetDateNow();
			}
			else
			{
				lDteStartingDate = (System.DateTime) lObjStartDate;
			}
			//must add days in advance to the starting date
			lDteStartingDate = lDteStartingDate.AddDays(m_TaskConfig.DaysInAdvance);

			// By this point the date has been moved forward by DaysInAdvance; for example, day 10
			// with DaysInAdvance 7 gives day 17. The child applet opens only if reading the fields
			// succeeded, and it receives the component and that date.
			if(lResult.IsSuccess)
			{
				IGroupScheduledMaintenance waComp = (IGroupScheduledMaintenance) CompList.GetByID(m_MaintSched);
				lResult += CallChildApplet("Welririx.AssetManagement.ViewGroupSchedMaintMatchingSchedulesApplet", 
					null, new Object[] {waComp, lDteStartingDate});
			}

			return lResult;
		}
		
		#endregion

    }

}
