/*
 * Holds the dialog logic shared by the add and update performance-indicator screens.
 * SetDefaultValues puts a new indicator component in the component list under m_PERF, and
 * OnChangeWOOption and the subclasses fetch it back by that ID. InitialLoad runs OnChangeWOOption
 * so the activity box is required when work orders are always created. The activity popup's close
 * handler fills the activity box and its standard work order. The standard work order popup needs
 * an activity first, and ValidStandardWorkOrder checks the entered work order before a save.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;
using Welririx.ServerControls;

namespace Welririx.AssetManagement
{
	public abstract class PerfIndsSetupApplet : ChildVisualApplet
	{
		private const string _errMsgIdCannotBeSelected = "StandardWorkOrderCannotBeSelected";
		private const string _errMsgIdNotValidForActivity = "StandardWorOrderNotValidForActivity";
		private const string _errMsgIdSWOInvalid = "StandardWorkOrderInvalid";

		protected const string m_PERF = "AssetPerformanceIndicator";

		/// <summary>
		/// The key is scoped to this view instance, so two open instances do not overwrite each
		/// other's popup source.
		/// </summary>
		protected string SessionPopupSource
		{
			get {return VContext.InstanceId + "_SOURCE";}
		}

		protected override Result SetDefaultValues()
		{	
			Result l_rResult = Result.Success;
		
			try
			{
				l_rResult = base.SetDefaultValues();
				// Discards whatever the base left in the list, so the new indicator is the only
				// entry.
				if( null != CompList)
					CompList.Clear();

				CompList.Add( 
					NewComponent("Welririx.AssetManagement.AssetPerformanceIndicator",
					Context.CurrentUser), m_PERF );
			}
			catch(Exception ex)
			{
				OpenErrorBox(ex);
			}

			return l_rResult;
		}

		protected override Result InitialLoad()
		{	
			Result l_rResult;
			
			l_rResult = OnChangeWOOption();
			l_rResult += base.InitialLoad();
			
			return l_rResult;
		}

		public Result OnChangeWOOption()
		{
			Result l_rResult;
			l_rResult = Result.Success;

			IAssetPerformanceIndicator perf;
			perf = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);

			if (perf != null)
			{			
				if (perf.CreateWorkOrder == AlwaysConfirmNever.Always)
				{ 
					SetControlAttribute("ebActivity", "Required", true );	
				}
				else
					SetControlAttribute("ebActivity", "Required", false );	

			}
			return l_rResult;
		}

		public Result OnActivityPopup()
		{
			Result	l_rResult;
			l_rResult = Result.Success;

			// Records which control raised the popup, so the close handler knows which box
			// receives the chosen activity code.
			VContext.Session[SessionPopupSource] = VContext.SourceID;

			l_rResult = CallChildApplet("Welririx.WorkManagement.ActivityDefnPopupApplet",
				new EventDelegate(ActvityDefnPopupClosed), new object[]{});

			return l_rResult;
		}

		/// <summary>
		/// Expects the chosen activity code as the first argument. It writes the code into the
		/// recorded source control, loads that activity and, if the load succeeds, shows its
		/// standard work order name. The session key is removed whether or not anything was chosen.
		/// </summary>
		public Result ActvityDefnPopupClosed(params object[] val)
		{
			Result	result;
			string	strActivityCode;
			result = Result.Success;
			if (val != null && val.Length > 0)
			{
				strActivityCode = (string)val[0];
				if (VContext.Session[SessionPopupSource] != null)
				{
					String strSource;
					strSource = (String)VContext.Session[SessionPopupSource];
					SetControlValue(strSource, (object)strActivityCode);

					IActivityDefinition activity;
					activity = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");
					activity.ActivityCode = strActivityCode;
					result = activity.Load();
					if (result.IsSuccess)
					{
						SetControlValueContaining("ebStandardWorkOrder", (object)activity.StandardWorkOrder.Name);
					}

				}
			}
			VContext.Session.Remove(SessionPopupSource);

			return result;
		}

		public Result OnStandardWorkOrderPopup()
		{
			Result rtn;
			rtn = Result.Success;
			string val = (string) GetControlValContaining("ebActivity");
			string val2 = (string) GetControlValContaining("ebStandardWorkOrder");
			// Without an activity, no popup opens and a localized message is sent to the standard
			// work order box instead. When the popup does open, it receives the standard work
			// order value first and the activity second.
			if(val != null && val.Length>0)
			{
				rtn = CallChildApplet("Welririx.WorkManagement.StandardWorkOrderPopupApplet", 
					new EventDelegate(OnStandardWorkOrderPopupClosed),
					new object[]{val2, val});
			}
			else
			{
				string strControl = GetDecoratedName("ebStandardWorkOrder");
				string strMsgTemp = NullDefault.StringDefault;
				rtn += Welririx.Core.ServerApplication.Strings.LoadLocalString(
					ref strMsgTemp, this, _errMsgIdCannotBeSelected);
				
				Page.AddCommand(new CmdSetValidationMsg(strControl, strMsgTemp));
			}
			return rtn;
		}

		public Result OnStandardWorkOrderPopupClosed(params object[] parameters)
		{
			Result rtn;
			rtn = Result.Success;
			if(parameters != null && parameters.Length>0)
			{
				int swoKey = (int)parameters[0];
				string swoName = parameters[1].ToString();
				string strControl = GetDecoratedName("ebStandardWorkOrder");
				rtn += SetControlValue(strControl, swoName);
			}
			
			return rtn;
		}

		/// <summary>
		/// Returns true when the standard work order box is empty. Otherwise the work order is
		/// loaded by name. A failed load, no data, or a work order that rejects the entered
		/// activity each returns false and sends its own localized message to the page.
		/// </summary>
		public bool ValidStandardWorkOrder()
		{
			Result	l_rResult;
			Boolean result = true;
			string strControl = GetDecoratedName("ebStandardWorkOrder");
			string strActControl = GetDecoratedName("ebActivity");
			string strValue  = GetControlValueContaining("ebStandardWorkOrder").ToString();
			string strActValue  = GetControlValueContaining("ebActivity").ToString();


			if (strValue != null && strValue.Length > 0)
			{
				IStandardWorkOrder swo;
				swo = (IStandardWorkOrder)NewComponent("Welririx.WorkManagement.StandardWorkOrder",
					this.CurrentUser);
				swo.Name = strValue;
				l_rResult = swo.LoadByID();
				if(l_rResult.IsSuccess && !l_rResult.IsNoDataFound)
				{					
					if ( swo.ValidActivity(strActValue) )	
					{
						result = true;
					}
					else
					{
						result = false;
						string strMsgTemp = NullDefault.StringDefault;
						l_rResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(
							ref strMsgTemp, this, _errMsgIdNotValidForActivity);
						
						Page.AddCommand(new CmdSetValidationMsg(strControl, strMsgTemp));	
					}
								
				}
				else
				{
					result = false;
					string strMsgTemp = NullDefault.StringDefault;
					l_rResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(
						ref strMsgTemp, this, _errMsgIdSWOInvalid);
						
					Page.AddCommand(new CmdSetValidationMsg(strControl, strMsgTemp));	

				}				
			}
			return result;
		}
	}
}
