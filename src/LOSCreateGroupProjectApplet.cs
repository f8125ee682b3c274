using	System;
using	Welririx.UI.Web;
using	Welririx.UI.Web.Controls;
using	Welririx.Core;
using	Welririx.Core.Business;
using	Welririx.WorkManagement;
using	Welririx.Planning;
using	Welririx.AssetManagement;
using	System.Data;
using	System.Collections;
using	Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	///<summary>
	///This class is for creating multiple work orders and attach them to the 
	///group project activity.
	///</summary>
	public class LOSCreateGroupProjectApplet : ChildVisualApplet
	{
		#region Fields
		private const string _errMsgIdCannotBeSelected = "StandardWorkOrderCannotBeSelected";
		private const string _errMsgIdNotValidForActivity = "StandardWorOrderNotValidForActivity";
		private const string _errMsgIdSWOInvalid = "StandardWorkOrderInvalid";

		// Id of the group project business component
		private const string	m_BO_GroupProject = "GroupProject";

		// What needs to be passed along to child applets after we got a return from them.
		private ArrayList	m_alAssets;
		/// <summary>
		/// This key identifies the LOS asset record that supplies the default activity shown in
		/// InitialLoad.
		/// </summary>
		private int			m_LOSAssetKey;
		private int			m_AffectedAssets;
		#endregion 

		#region ApplicationSettings

		///<summary>
		/// Loads all variables
		///</summary>
		protected override  Result 
			RetrieveStateSettings()
		{
			m_alAssets = (ArrayList) GetStateValue("m_alAssets");
			m_LOSAssetKey = (int) GetStateValue("m_LOSAssetKey");
			m_AffectedAssets = (int) GetStateValue("m_AffectedAssets");

			// The local values are read before the base state is restored, and only the base
			// result is returned.
			return base.RetrieveStateSettings();
		}

		///<summary>
		///Save all variables
		///</summary>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings (final);

			SaveStateValue("m_alAssets", m_alAssets);
			SaveStateValue("m_LOSAssetKey", m_LOSAssetKey);
			SaveStateValue("m_AffectedAssets", m_AffectedAssets);
		}

		///<summary>
		///Cleans up local statve settings when exiting
		///</summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("m_alAssets");
			ClearStateValue("m_LOSAssetKey");
			ClearStateValue("m_AffectedAssets");
		}

		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			result += base.SetDefaultValues();
			// Get group project
			CompList.Add ("Welririx.WorkManagement.GroupProject", m_BO_GroupProject);
			return result;
		}
		#endregion ApplicationSettings

		#region window management
		public Result InitView (int LOSKey, ArrayList alAssets, int iAssetsEffected)
		{
			Result result = Result.Success;
			result += OpenWindow (PagePath + "/LOSCalculator/LOSGroupProject" + ASPXExtension, 520, 636);

			// Unlike the other applets, a null list is stored as given, and it is dereferenced in
			// InitialLoad whenever m_AffectedAssets is above 0.
			m_alAssets = alAssets;
			m_LOSAssetKey = LOSKey;
			m_AffectedAssets = iAssetsEffected;
			return result;
		}

		#endregion

		#region Load and Save Methods
		///<summary>
		///Load all the asset list and populate activity and standard work order from LOSAsset by Los asset key in putting
		///from InitView. Get a connection with "this" and .Load wihtout running .LoadByKey on collection.
		///</summary>
		protected override Result InitialLoad()
		{		
			Result result = Result.Success;

			// Load basic grid (applet fields are loaded in base.InitialLoad())
			result += base.InitialLoad();

			DataTable dt = new DataTable();

			dt.Columns.Add("gcAssetKey", typeof(int) );
			dt.Columns.Add("gcAssetID", typeof(string) );
			dt.Columns.Add("gcAssetType", typeof(string) );
			dt.Columns.Add("gcDescription", typeof(string) );

			// Retrieve the assets
			int i;
			for (i=0;i<m_AffectedAssets;++i)
			{
				ArrayList	alAsset = (ArrayList) m_alAssets[i];
				
				IAsset asset = (IAsset) this.NewComponent ("Welririx.AssetManagement.Asset");
				asset.AssetKey = Converter.CastToInt (alAsset[1]);
				// This uses Load rather than LoadByKey. Its result is accumulated, but the row is
				// added even if the load fails.
				result+=asset.Load();				//load without running loadByKey on all collection
				dt.Rows.Add (new object[] {asset.AssetKey, asset.ID, asset.AssetType.Description, asset.UnitDesc});			
			}

			// Populate activity and Standard Work order from LOSAsset by Los asset key in putting from InitView
			EditBox ebActivity = (EditBox)this.FindControl("ebActivity");
			if (ebActivity!=null && result.IsSuccess)
			{
				ILOSAsset losAsset = (ILOSAsset) this.NewComponent ("Welririx.Planning.LOSAsset");
				losAsset.LOSAssetKey = m_LOSAssetKey;
				// Plain assignment replaces the accumulated result, so earlier asset load outcomes
				// no longer affect the checks below or the returned result.
				result = losAsset.Load();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					ebActivity.Text = losAsset.Activity;
					IActivityDefinition activDefn = (IActivityDefinition) this.NewComponent ("Welririx.WorkManagement.ActivityDefinition");
					activDefn.ActivityCode = losAsset.Activity;
					result += activDefn.LoadByID();
					if (result.IsSuccess && !result.IsNoDataFound)
					{
						EditBox ebSWO = (EditBox)this.FindControl("ebStandardWorkOrder");
						// FindControl is not null-checked here, so the ebStandardWorkOrder control
						// must exist on the page.
						ebSWO.Text = activDefn.StandardWorkOrder.Name;
					}
				}
			}
			Grid gdAssets = (Grid)this.FindControl("gdAssets");
			if (gdAssets!=null)
			{
				result+=gdAssets.AddData (dt);
			}
			return result;
		}
		#endregion
		#region Menu Events
		public Result OpenAssetInfoviewer (object iAssetKey)
		{
			Result result = Result.Success;

			if (iAssetKey is int)
			{
				result += CallChildApplet("Welririx.AssetManagement.AssetInfoViewerApplet",
					null, new object[] {iAssetKey});
			}

			return result;
		}
		#endregion
		#region Back from Child applet
		///<summary>
		///Close the LOSCreateGroupProject after the BO of GroupProject 
		///is completely done with Add.
		///</summary>
		public Result ReturnFromSuccessfulSave (params object[] parameters)
		{
			Result result = Result.Success;
			result += base.CloseWindow();
			return result;
		}
		#endregion

		#region Create Group Project
		///<summary>
		///Button is click and the process of adding group project and retrieve all the
		///assets returned from LOSCalculator
		///</summary>
		public Result SaveGroupProject()
		{
			Result result = Result.Success;
			string strActivity = (string) GetControlValueContaining("ebActivity");
			// A value of 1 means no standard work order was chosen. Only a key above 1 is passed
			// to workOrder.Add.
			int standardWorkOrderKey = 1;

			#region Parameter Validation
			// Create a group project that will as asset work orders and activity will have somervalue
			if (ValidStandardWorkOrder (out standardWorkOrderKey))
			{
				IGroupProject groupProject = (IGroupProject) CompList.GetByID (m_BO_GroupProject);

				IActivityDefinition activityDefinition = (IActivityDefinition) this.NewComponent("Welririx.WorkManagement.ActivityDefinition");
				activityDefinition.ActivityCode = strActivity;
				result += activityDefinition.Load();
				// Valiate activity so we are going to add.
				if (result.IsSuccess &&! result.IsNoDataFound)
				{					
					// Add group project for group project activity
					result +=groupProject.BeginTransaction ("CreateGroupProject");
					if (result.IsSuccess)
					{
						result +=groupProject.Add ();
						// We also want to create new work order for each asset on collection
						if (result.IsSuccess)
						{
							ArrayList alAsset;
							// This creates one work order per affected asset, using the first
							// m_AffectedAssets entries of the list and index 1 of each as the
							// asset key.
							for (int i=0;i<m_AffectedAssets;++i)
							{
								alAsset=(ArrayList) m_alAssets[i];
								IWorkOrder workOrder = (IWorkOrder) this.NewComponent("Welririx.WorkManagement.WorkOrder");
							
								// The group project must already be added so that its key is
								// available to link each work order to it.
								workOrder.GroupProject.GroupProjectKey = groupProject.GroupProjectKey;
								workOrder.InitiatedDateTime = ServerApplication.GetDateNow();
								workOrder.Asset.AssetKey = Converter.CastToInt (alAsset[1]);
								result +=workOrder.Asset.LoadByKey();
								// The asset type is copied from the loaded asset, so a failed
								// LoadByKey leaves whatever type that load left behind.
								workOrder.AssetType=workOrder.Asset.AssetType;
								workOrder.Activity.ActivityCode = strActivity;
								//work order oc add then save
								if (standardWorkOrderKey > 1)
									result += workOrder.Add (standardWorkOrderKey);
								else
									result += workOrder.Add ();
							}
						}
						if (result.IsSuccess)
						{
							result += groupProject.CommitTransaction ("CreateGroupProject");
							string strMsg="AddedGroupProject";
							// The new group project key is inserted into the message before the
							// transaction is closed.
							LoadLocalString (ref strMsg, strMsg, groupProject.GroupProjectKey.ToString ());
							OpenMessageBox (strMsg);
							//close screen
							result +=	CloseView();

						}
						else
							result +=groupProject.RollBackTransaction ("CreateGroupProject");
					}
				}
				else
				{
					string strDescription="InvalidActivity";
					result+=LoadLocalString (ref strDescription, strDescription);
					result+=SetValidationMessage ("ebActivity", strDescription);
				}
			#endregion
			}
			return result;
		}
		#endregion

		#region Standard Work Order
		///<summary>
		///Open Stnadard Work Order Popup applet to select standard work order
		///if not then didplay an error message
		///</summary>
		public Result OnStandardWorkOrderPopup()
		{
			Result result = Result.Success;
			string activity = (string) GetControlValContaining("ebActivity");
			string standardWorkOrder = (string) GetControlValContaining("ebStandardWorkOrder");

			if (activity != null && activity.Length > 0)
			{
				// The popup is only offered once an activity has been entered, because the
				// standard work order must be valid for that activity.
				result = CallChildApplet("Welririx.WorkManagement.StandardWorkOrderPopupApplet", 
					new EventDelegate(OnStandardWorkOrderPopupClosed), new object[]{standardWorkOrder, activity});
			}
			else 
			{
				string strCtrlId =  GetDecoratedName ("ebStandardWorkOrder");
				string strMessage = NullDefault.StringDefault;
				result+=ServerApplication.Strings.LoadLocalString (ref strMessage, this, _errMsgIdCannotBeSelected);
				Page.AddCommand (new Welririx.UI.Web.Controls.CmdSetValidationMsg (strCtrlId, strMessage));
			}
			return result;
		}


		public Result OnStandardWorkOrderPopupClosed (params object[] parameters)
		{
			Result result = Result.Success;
			if (parameters != null && parameters.Length > 0)
			{
				// standard work order key
				int standardWorkOrderKey = (int)parameters[0];
				// standard work order
				string standardWorkOrder = parameters[1].ToString();
				string strCtrlId = GetDecoratedName ("ebStandardWorkOrder");
				result += SetControlValue (strCtrlId, standardWorkOrder);
			}

			return result;
		}
		///<summary>
		///Validate the work order using activity. Return true if we can retrieve work order by name
		///Otherwise false and set message.
		///</summary>
		private bool ValidStandardWorkOrder(out int standardWorkOrderKey)
		{
			Result result = Result.Success;
			bool valid = true;
			// An empty standard work order name skips every check and counts as valid, with key 1,
			// so the work orders are added without one.
			standardWorkOrderKey = 1;

			string strSWOCtrl =  GetDecoratedName ("ebStandardWorkOrder");
			string strActivityCtrl =  GetDecoratedName ("ebActivity");

			string standardWorkOrder =  GetControlValueContaining("ebStandardWorkOrder").ToString();
			string activity = GetControlValueContaining("ebActivity").ToString();

			if (standardWorkOrder != null && standardWorkOrder.Length > 0)
			{
				IStandardWorkOrder standard = (IStandardWorkOrder) this.NewComponent ("Welririx.WorkManagement.StandardWorkOrder",
					this.CurrentUser);
				standard.Name = standardWorkOrder;
				result = standard.LoadByID ();
				// A load that succeeds but finds no data is also treated as an invalid name.
				if (result.IsSuccess && ! result.IsNoDataFound)
				{
					// Even a name that exists is rejected unless it is valid for the chosen
					// activity.
					if (standard.ValidActivity(activity))
					{
						standardWorkOrderKey = standard.StandardWorkOrderKey;
						valid = true;
					}
					else
					{
						valid = false;
						string strMessage = NullDefault.StringDefault;
						result+=ServerApplication.Strings.LoadLocalString (ref strMessage, this, _errMsgIdNotValidForActivity);
						Page.AddCommand (new Welririx.UI.Web.Controls.CmdSetValidationMsg (strSWOCtrl, strMessage));
					}
				}
				else
				{
					valid = false;
					string strMessage = NullDefault.StringDefault;
					result+=ServerApplication.Strings.LoadLocalString (ref strMessage, this, _errMsgIdSWOInvalid);
					Page.AddCommand (new Welririx.UI.Web.Controls.CmdSetValidationMsg (strSWOCtrl, strMessage));
				}
			}
			return valid;
		}


		#endregion

		public Result OnActivityDefnPopup()
		{
			Result result = Result.Success;

			string listValue = (string) GetControlValue(VContext.SourceID);

			result = CallChildApplet("Welririx.WorkManagement.ActivityDefnPopupApplet", 
				new EventDelegate(OnActvityDefnPopupClosed), new object[]{listValue});

			return result;
		}

		public Result OnActvityDefnPopupClosed (params object[] val)
		{
			Result result = Result.Success;
			string activityCode = "";
			if(val != null && val.Length > 0) 
			{
				activityCode = val[0].ToString();
				if (result.IsSuccess)
				{
					IActivityDefinition o = (IActivityDefinition) this.NewComponent ("Welririx.WorkManagement.ActivityDefinition");
					o.ActivityCode = activityCode;
					result = o.LoadByID ();
					if (result.IsSuccess)
					{		
						// After a successful load, both boxes are overwritten, so picking an
						// activity always replaces the standard work order with that activity's
						// default.
						SetControlValueContaining("ebActivity", o.ActivityCode);
						SetControlValueContaining("ebStandardWorkOrder", o.StandardWorkOrder.Name);
					}
				}
			}
			return result;
		}

	}

}
