/*
 * Shows the fuel usage grid for one asset in its own window and handles add, update and delete
 * from it. InitView stores the asset key and unit text and opens the window. InitialLoad then
 * loads the FuelUsageCollection for that asset and, if edit rights were denied, turns off grid
 * add, edit and delete. Add and update open AssetFuelUsageApplet as a child with
 * OnFuelUsageLoadGrid as the callback, and that callback reloads the collection and refreshes the
 * grid. Update and delete first check that the key belongs to the loaded collection.
 */
using System;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Events;
using Welririx.Core.RunTimeServices;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Sessions;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetFuelUsagesApplet : ChildVisualApplet
	{
		
		#region Local Variables

		protected int		m_AssetKey = 1;
		private const string m_ASSETKEY	= "_assetkey";
		private const string m_SUOM		= "_SUOM";
		protected string	m_sUOM = "";
		protected const string m_FUELUSG	= "AssetFuelUsages";
		/// <summary>
		/// Edit rights travel through the "_HasEditRights" state value, which InitView saves and
		/// InitialLoad reads, rather than through SaveStateSettings.
		/// </summary>
		protected bool		m_HasEditRights = true;

		#endregion

		#region Overrides

		#region Persistent

		override protected Result RetrieveStateSettings()
		{
			Result		retValue = base.RetrieveStateSettings();

			m_AssetKey = (int)GetStateValue(m_ASSETKEY);		
			m_sUOM = (string)GetStateValue(m_SUOM);		

			return retValue;
		}

		override protected void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			SaveStateValue(m_ASSETKEY, m_AssetKey);
			SaveStateValue(m_SUOM, m_sUOM);
		}

		override protected void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue(m_ASSETKEY);
			ClearStateValue(m_SUOM);
			ClearStateValue("_HasEditRights");
		}

		#endregion

		#region Load / Display

		protected override Result SetDefaultValues()
		{
			Result retValue = Result.Success;

			try
			{
				retValue = base.SetDefaultValues();

				if(CompList != null)
				{
					CompList.Clear();
				}

				CompList.Add(NewComponent("Welririx.AssetManagement.FuelUsageCollection",Context.CurrentUser),m_FUELUSG);
			}
			catch(Exception ex) 
			{
				OpenErrorBox(ex);
			}

			return retValue;
		}

		public Result InitView(object AssetKey, object sUOM, bool HasEditRights)
		{
			m_HasEditRights = HasEditRights;
			// The two-argument overload uses whatever m_HasEditRights already holds, which is true
			// on a new instance.
			return InitView(AssetKey,sUOM);
		}

		public Result InitView(object AssetKey, object sUOM)
		{
			Result retValue	= Result.Success;

			m_AssetKey = Converter.CastToInt(AssetKey);
			m_sUOM = Converter.CastToString(sUOM);

            retValue = OpenWindow(PagePath + "/AssetFuelUsagesPage.aspx", 800, 586);
			// Saved after the window opens; InitialLoad casts this value to bool.
			SaveStateValue("_HasEditRights", m_HasEditRights);
			return retValue;
		}

		protected override Result InitialLoad()
		{	
			Result retValue	= Result.Success;
			
			// The base load runs first here, and then the collection is loaded for m_AssetKey.
			retValue = base.InitialLoad();

			IFuelUsageCollection fuel = (IFuelUsageCollection) CompList.GetByID(m_FUELUSG);
		
			if(fuel != null)
			{
				fuel.Asset = m_AssetKey;
				retValue += fuel.Load();
			}

			Grid gFuel = (Grid)FindControl("gFuelUsage");
			if(gFuel != null)
			{
				if(!((bool)GetStateValue("_HasEditRights")))
				{
					gFuel.CanAdd = false;
					gFuel.CanDelete = false;
					gFuel.CanEdit = false;
				}
	
			}

			return retValue;
		}

		#endregion
		#region UI Components

		[EventMethod(VisualEvent.Click, interactionMode = InteractionMode.Server)]
		public Result OnFuelAdd()
		{
			Result retValue = Result.Success;
		
			// The extra arguments match the AssetFuelUsageApplet.InitView(int, object) overload,
			// which is the add-mode one.
			CallChildApplet("Welririx.AssetManagement.AssetFuelUsageApplet", new EventDelegate(OnFuelUsageLoadGrid), m_AssetKey, m_sUOM);
			return retValue;
		}

		[EventMethod(VisualEvent.Click, interactionMode = InteractionMode.Server)]
		public Result OnFuelUpdate(int FuelKey)
		{
			Result retValue = Result.Success;
		
			// Only keys present in the loaded collection open the edit dialog; any other key
			// returns Success without opening it.
			if(IsFuelOfAsset(FuelKey))
			{
				CallChildApplet("Welririx.AssetManagement.AssetFuelUsageApplet", new EventDelegate(OnFuelUsageLoadGrid), m_AssetKey, m_sUOM, FuelKey);
			}

			return retValue;
		}
		
		[EventMethod(VisualEvent.Click, interactionMode = InteractionMode.Server)]
		public Result OnFuelUsageLoadGrid(params object[] val)
		{
			Result retValue = Result.Success;
			GridState gFuel = (GridState)GetControlValueContaining("gFuelUsage");
			
			if(gFuel != null)
			{
				IFuelUsageCollection fuel = (IFuelUsageCollection) CompList.GetByID(m_FUELUSG);
				if(fuel != null)
				{
					// Load is called without setting Asset again, so the collection uses the asset
					// assigned to it in InitialLoad.
					retValue = fuel.Load();
					retValue += gFuel.Refresh(true);
				}

			}

			return retValue;
		}


		[EventMethod(VisualEvent.Click, interactionMode = InteractionMode.Server)]
		public Result OnFuelDelete()
		{
			Result retValue = Result.Success;
			
			GridState gFuel = (GridState)GetControlValueContaining("gFuelUsage");

			if(gFuel != null)
			{
				// Only the first deleted key is handled, and only if it belongs to this asset's
				// collection. The record is loaded by key and deleted only when found, after which
				// the collection and grid are reloaded.
				if(gFuel.DeletedKeys.Count > 0
					&& IsFuelOfAsset(Converter.CastToInt(gFuel.DeletedKeys[0].ToString())))
				{
					IFuelUsage delfuel = (IFuelUsage) NewComponent("Welririx.AssetManagement.FuelUsage");
					delfuel.FuelKey =  Converter.CastToInt(gFuel.DeletedKeys[0].ToString());	
					retValue += delfuel.Load();
					
					if(retValue.IsSuccess && !retValue.IsNoDataFound)
					{
						retValue += delfuel.DeleteFuelUsage();
						
						IFuelUsageCollection fuel = (IFuelUsageCollection) CompList.GetByID(m_FUELUSG);
						retValue += fuel.Load();
		
						retValue += gFuel.Refresh(true);
					}
				}
			}
			return retValue;
		}

		/// <summary>
		/// Scans the loaded collection one entry at a time, and returns false when the collection
		/// component is missing.
		/// </summary>
		private bool IsFuelOfAsset(int fuelKey)
		{
			IFuelUsageCollection coll = (IFuelUsageCollection) CompList.GetByID(m_FUELUSG);
			if(coll != null)
			{
				foreach(IFuelUsage entry in coll)
				{
					if(entry.FuelKey == fuelKey)
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion
		#endregion

		#region Constructors

		public AssetFuelUsagesApplet() {}
		#endregion
	}
}
