/*
 * Drives an add/edit dialog for one tire that belongs to an asset, and saves changes directly
 * through the tire component. One of the two InitView overloads must run first. The two-argument
 * overload sets add mode. The three-argument overload loads an existing tire by key and opens the
 * page only if a record was found. The asset key, mode flag and total-usage reading persist across
 * requests through the state methods. In edit mode InitialLoad fills the total-usage box, and
 * OnSaveTires checks the tire position against the asset's other tires before it adds or updates
 * and then closes the window.
 */
using System;
using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetTiresApplet : ChildVisualApplet
	{
		/// <summary>
		/// Key under which the tire component is stored in CompList; every GetByID call in this
		/// class uses it.
		/// </summary>
		protected const string m_TIRE = "AssetTires";

		protected bool m_IsAdd;
        protected double m_TotalUsage;
		/// <summary>
		/// Starts at 1, and OnSaveTires only saves when the key is greater than 1, so a key that
		/// InitView never set blocks saving.
		/// </summary>
		protected int m_AssetKey = 1;
        #region State Settings
        /// <summary>
        /// Each value is unboxed by a direct cast, so it must have been stored under the same key
        /// with exactly that type (int, bool, double), as SaveStateSettings does.
        /// </summary>
        protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

            m_AssetKey = (int)this.GetStateValue("_AssetKey");
            m_IsAdd = (bool)this.GetStateValue("_IsAdd");
            m_TotalUsage = (double)this.GetStateValue("_TotalUsage");
			return result;
		}
		
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			this.SaveStateValue("_AssetKey",m_AssetKey);
			this.SaveStateValue("_IsAdd",m_IsAdd);
            this.SaveStateValue("_TotalUsage", m_TotalUsage);
		}
		
		/// <summary>
		/// Removes the same three keys that SaveStateSettings writes.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue("_AssetKey");
			this.ClearStateValue("_IsAdd");
            this.ClearStateValue("_TotalUsage");
		}
		#endregion


		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			try
			{
				result = base.SetDefaultValues();


				if (base.CompList != null)
				{
					base.CompList.Clear();
				}

                // Registers a fresh tire component for the current user so that later
                // GetByID(m_TIRE) lookups find it; any exception is shown in an error box rather
                // than thrown.
                base.CompList.Add(base.NewComponent("Welririx.AssetManagement.AssetTires", Context.CurrentUser), m_TIRE);

			} 
			catch (Exception ex)
			{
				OpenErrorBox(ex);
			}
			return result;
		}


		/// <summary>
		/// Add mode: stores the asset key and usage reading; no component is loaded, so the dialog
		/// starts from the defaults that SetDefaultValues created.
		/// </summary>
		public Result InitView(object AssetKey, object TotalUsage)
		{
			Result result = Result.Success;
            m_IsAdd = true;
			m_AssetKey = Converter.CastToInt(AssetKey);
            m_TotalUsage = Converter.CastToDouble(TotalUsage);
			

			string sWindowTitle = "WindowTitleAdd";
			// The resource key also serves as the default text; LoadLocalString overwrites it
			// through the ref parameter with the localized title.
			result += LoadLocalString(ref sWindowTitle, sWindowTitle);
			
			// This assignment replaces the accumulated result, so the method returns the outcome
			// of opening the window.
			result = OpenModalWindow(PagePath + "/AssetTiresPage.aspx", 650, 736, sWindowTitle);


			return result;
		}

        /// <summary>
        /// Edit mode: loads the tire identified by TiresKey before it opens the same page with the
        /// update title.
        /// </summary>
        public Result InitView(object AssetKey, object TiresKey, object TotalUsage)
		{
			Result result = Result.Success;
			m_IsAdd = false;
			
			m_AssetKey = Converter.CastToInt(AssetKey);
            m_TotalUsage = Converter.CastToDouble(TotalUsage);

			IAssetTires assetTire = (IAssetTires)base.CompList.GetByID(m_TIRE);

			if(assetTire != null)
			{
				// TiresKey is unboxed directly, so the caller must pass a boxed int.
				assetTire.AssetTireKey = (int)TiresKey;
				result = ((IComponent) assetTire).LoadByKey();
	
				// When no record matches the key, the window stays closed and the no-data result
				// is returned.
				if(!result.IsNoDataFound)
				{
					string sWindowTitle = "WindowTitleUpdate";
					result += LoadLocalString(ref sWindowTitle, sWindowTitle);
			
					result = OpenModalWindow(PagePath + "/AssetTiresPage.aspx", 650, 736, sWindowTitle);
				}
			}
			return result;
		}



		/// <summary>
		/// Edit mode only: total usage = current reading − odometer at installation + tire mileage
		/// at installation; for example, 52000 − 40000 + 5000 = 17000, which is written into
		/// ebTotalUsg before base.InitialLoad runs.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			IAssetTires assetTire = (IAssetTires)base.CompList.GetByID(m_TIRE);

			if (assetTire != null && !m_IsAdd)
			{
                //calculate total usage by the odometer
                double totalUsage = 0;
                totalUsage = m_TotalUsage - assetTire.OdometerAtInstallation + assetTire.TireMileageAtInstallation;
            
                EditBox ebTotalUsage = (EditBox)this.FindControl("ebTotalUsg");
                if (ebTotalUsage != null)
                {
                    ((TextBox)ebTotalUsage).Text = totalUsage.ToString( );
                }
			}
			result = base.InitialLoad();
			return result;
		}

		#region Events
		public Result OnSaveTires()
		{
			Result result = Result.Success;
			if (ValidatePageControls())
			{
				result = ValidateChildApplets();
				// Saving continues only when the child applets validated successfully with
				// Information severity.
				if (result.IsSuccess && result.Severity == ResultSeverity.Information)
				{
					bool isValid = true;

					IAssetTires assetTire = (IAssetTires)base.CompList.GetByID(m_TIRE);
				
					// Nothing is saved or closed unless the component exists and the asset key is
					// greater than 1.
					if(assetTire != null && m_AssetKey > 1)
					{
						string sDuplicateMsg;
						if(m_IsAdd)
						{	
							// Add mode reloads the asset so its tire list is current, and any
							// existing tire with the same position code blocks the add.
							assetTire.Asset.AssetKey = m_AssetKey;
							result = assetTire.Asset.LoadByKey();

							foreach(IAssetTires item in assetTire.Asset.AssetTires)
							{
								if(item.TirePosition.Code == assetTire.TirePosition.Code)
								{	
									isValid = false;
									sDuplicateMsg = "DuplicateTires";
									result += LoadLocalString(ref sDuplicateMsg, sDuplicateMsg);
									SetValidationMessage("ebPosition", sDuplicateMsg);
									break;
								}
							}

							if (isValid)
							{
								result += assetTire.AddAssetTire();
							}
						}
						else
						{
							// Edit mode uses the tire list already attached to the loaded tire and
							// skips the tire itself by key, so keeping the same position is
							// allowed.
							foreach(IAssetTires item in assetTire.Asset.AssetTires)
							{
								if(item.TirePosition.Code == assetTire.TirePosition.Code 
									&& item.AssetTireKey != assetTire.AssetTireKey)
								{	
									isValid = false;
									sDuplicateMsg = "DuplicateTires";
									result += LoadLocalString(ref sDuplicateMsg, sDuplicateMsg);
									SetValidationMessage("ebPosition", sDuplicateMsg);
									break;
								}
							}

							if (isValid)
							{
								result += assetTire.UpdateAssetTire();
							}
						}

						// The window closes only when every step succeeded and no duplicate
						// position was found.
						if(result.IsSuccess)
						{
							if (isValid)
							{
								// Close the Add/Edit window.
								result += CloseModalView();
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Opens the manufacturer picker seeded with the current box value; the selection comes
		/// back through OnTireManufacturerPopupClosed.
		/// </summary>
		public Result OnTireManufacturerPopup()
		{
			Result result = Result.Success;

			string TireManu = (string)GetControlValContaining("ebManufacturer");

			result = CallChildApplet("Welririx.Resources.ManufacturerPopupApplet", new EventDelegate(OnTireManufacturerPopupClosed), TireManu);

			return result;
		}
		
		public Result OnTireManufacturerPopupClosed(params object[] parameters)
		{
			Result result = Result.Success;
			// The first parameter is the chosen name; with no parameters the box is left
			// unchanged.
			if (parameters != null && parameters.Length > 0)
			{
				string name = parameters[0].ToString();
				string controlName = GetDecoratedName("ebManufacturer");
				result += SetControlValue(controlName, name);
			}

			return result;
		}
		
		
		/// <summary>
		/// Same as the tire picker, but it reads and fills the wheel manufacturer box.
		/// </summary>
		public Result OnWheelManufacturerPopup()
		{
			Result result = Result.Success;

			string WheelManu = (string)GetControlValContaining("ebWheelMfg");

			result = CallChildApplet("Welririx.Resources.ManufacturerPopupApplet", new EventDelegate(OnWheelManufacturerPopupClosed), WheelManu);

			return result;
		}
		
		public Result OnWheelManufacturerPopupClosed(params object[] parameters)
		{
			Result result = Result.Success;
			if (parameters != null && parameters.Length > 0)
			{
				string name = parameters[0].ToString();
				string controlName = GetDecoratedName("ebWheelMfg");
				result += SetControlValue(controlName, name);
			}

			return result;
		}

		#endregion
	}
}
