/*
 * Shows the handlers attached to one named event of an owning business object in a modal grid, and
 * lets the user add, edit, delete, pick or cancel. InitView records the owner and event name and
 * opens the page, and the state-setting methods carry those two values across requests. LoadGrid
 * rebuilds the handler table from a freshly loaded event component on every call. RefreshGrid
 * clears the grid and refills it through LoadGrid, and it is also passed as the callback to the
 * child applet used for adding and editing.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement	
{
	public class EventNamesApplet	: Welririx.UI.Web.ChildVisualApplet
	{
		/// <summary>
		/// Owner moniker: LoadGrid splits it with Moniker.GetFamilyName and Moniker.GetCompName
		/// into the family and business object names of the event.
		/// </summary>
		private string m_owner;
		private string m_evtName;

		public Result InitView(string owner, string evtName)
		{
			// LoadGrid reads both fields and SaveStateSettings persists them, so they are set
			// before the page is opened.
			m_owner			= owner;
			m_evtName		= evtName;
			string url		= PagePath + "/EventNames.aspx";
			OpenModalWindow(url, 600, 436, "Detail Page Formula");
			return Result.Success;
		}

		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			EventNames page = Page as EventNames;

			DataTable data;
			result = LoadGrid(out data);
			if (result.IsSuccess)
			{
				page.SelectionGrid.AddData(data);
				// Row keys are the HandlerKey values in gridHandlerKey, which DeleteCalculation
				// later parses back to an int.
				page.SelectionGrid.KeyColumn = "gridHandlerKey";
			}
			return result;
		}

		protected override string PageUrl
		{get{return PagePath + "/EventNames.aspx";}}

		protected override Result SetDefaultValues()
		{
			//
			// Sets the applet default settings.
			//
			Result result = base.SetDefaultValues();
			// Registers the event collection component under the name WelririxEvents.
			CompList.Add("Welririx.Core.WelririxEventCollection","WelririxEvents");
			return result;
		}

		#region " State Settings "

		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			// These state names must match the ones used in SaveStateSettings and
			// CleanUpStateSettings.
			m_owner			= (string)GetStateValue("owner");
			m_evtName		= (string)GetStateValue("evtName");
			
			return result;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			SaveStateValue("owner", m_owner);
			SaveStateValue("evtName", m_evtName);
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("owner");
			ClearStateValue("evtName");
		}

		#endregion


		private Result LoadGrid(out DataTable data)
		{
			Result result = Result.Success;

			data = new DataTable();

			data.Columns.Add("gridHandlerKey");
			data.Columns.Add("gridHandlerName");
			
			// The event is found by family, business object name and event name. If Load fails,
			// the table keeps its two columns with no rows and the failure is returned.
			IWelririxEvent eventComp	= (IWelririxEvent) ServerApplication.NewComponent("Welririx.Core.WelririxEvent", null, CurrentUser);
			eventComp.ProductFamilyName = Moniker.GetFamilyName(m_owner);
			eventComp.BusinessObjectName= Moniker.GetCompName(m_owner);
			eventComp.Name				= m_evtName;
			result						= eventComp.Load();
			if (result.IsSuccess)
			{
				eventComp.AssociatedEvents.Load();
				IEventHandlerCollection assoc = eventComp.AssociatedEvents;
				foreach (IEventHandler evtHandl in assoc)
				{
					DataRow row				= data.NewRow();
					row["gridHandlerKey"]	= evtHandl.HandlerKey;
					row["gridHandlerName"]	= evtHandl.HandlerDisplayName;
					data.Rows.Add(row);
				}
			}
			return result;
		}

		public Result EditCalculation(string methodName)
		{
			Result result = Result.Success;

			GridState state = (GridState) GetControlValue("calcGrid");
			// RefreshGrid is handed over as the callback that reloads the grid. Editing passes an
			// empty string and the method name after "component", while adding passes neither.
			result = CallChildApplet("Welririx.EventMaintenance.CodeEventApplet", new EventDelegate(RefreshGrid), m_owner, m_evtName, 
									        "component", "", methodName);
			return result;
		}

		public Result AddNewCalculation()
		{
			Result result = Result.Success;

			result = CallChildApplet("Welririx.EventMaintenance.CodeEventApplet", new EventDelegate(RefreshGrid), m_owner, m_evtName, 
									           "component");
			return result; 
		}

		/// <summary> 
		/// To delete the selected event handler
		/// </summary>
		public Result DeleteCalculation()
		{
			GridState gridCalcs			= (GridState) GetControlValue("calcGrid");
			// Only the first deleted key is used, and it must parse as an int, which holds because
			// the key column is filled from HandlerKey.
			int key						= Int32.Parse((string)gridCalcs.DeletedKeys[0]);

			IEventHandler handler		= (IEventHandler)ServerApplication.NewComponent("Welririx.Core.EventHandler", null, CurrentUser);
			handler.HandlerKey			= key;
			Result result				= handler.Load();
			if(result.IsSuccess)
			{
				result			+= handler.BeginTransaction();
				try
				{
					// The outcomes of Load, BeginTransaction and Delete are added into result,
					// which is checked before the commit. After a successful commit the grid is
					// cleared and rebuilt from LoadGrid.
					result		+= handler.Delete();
					if (result.IsSuccess)
					{
						result	 = handler.CommitTransaction();
						if (result.IsSuccess)
						{
							gridCalcs.ClearData();
							DataTable data;
							result		= LoadGrid(out data);
							if (result.IsSuccess)
								result	= gridCalcs.AddData(data);
						}
					}
					else
					{
						// A failed delete is rolled back, a localized CannotBeModified message is
						// shown and the grid is reloaded so the row reappears. The message box
						// result becomes the return value.
						handler.RollBackTransaction();

						string messageLabel = "CannotBeModified";

						LoadLocalString(ref messageLabel, messageLabel);
						result = OpenMessageBox(messageLabel);

						RefreshGrid();
					}
				}
				catch
				{
					// An exception from Delete, the commit or the reload is caught here and only
					// triggers a rollback, and the method returns the result gathered so far.
					handler.RollBackTransaction();
				}
			}
			return result;
		}

		/// <summary> 
		/// To return the selected event - returns a gridkey
		/// </summary>
		public Result SelectedCalculation()
		{
			GridState gridCalcs			= (GridState) GetControlValue("calcGrid");
			return CloseModalView(gridCalcs);
		}

		/// <summary> 
		/// Cancel : return without any value
		/// </summary>
		public Result CancelCalculation()
		{
			return CloseModalView();
		}

		public Result RefreshGrid(params object[] parms)
		{
			Result result = Result.Success;
			
			DataTable data;
			GridState state = (GridState) GetControlValue("calcGrid");
			// The grid is cleared before loading, so if LoadGrid fails the grid stays empty.
			state.ClearData();
			result = LoadGrid(out data);
			if (result.IsSuccess)
				result = state.AddData(data);
			return result;
		}
	}
}
