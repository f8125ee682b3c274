/*
 * Drives the same tire dialog as the asset-level applet, but edits an in-memory tire collection
 * that the parent applet exposes as the delegate property "AssetTiresCollection" instead of saving
 * records. Entries are identified by tire position code. In add mode the save appends the dialog's
 * tire to the collection, and in edit mode it copies the dialog's fields onto the matching entry.
 * InitView chooses the mode. For edit, it also stores the original position in state and copies
 * the matching entry into the dialog component before opening the page. OnSaveTires rejects a
 * position already used by another entry.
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
	public class AssetTiresCollApplet : ChildVisualApplet
	{
		/// <summary>
		/// Key of the dialog's tire component in CompList.
		/// </summary>
		protected const string m_TIRE = "AssetTires";

		protected bool m_IsAdd;
        protected double m_TotalUsage;

		#region State Settings
		/// <summary>
		/// Unlike the asset-level applet, there is no asset key here; _Position is written directly
		/// by the edit InitView and read back in OnSaveTires.
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();
			m_IsAdd = (bool)this.GetStateValue("_IsAdd");
            m_TotalUsage = (double)this.GetStateValue("_TotalUsage");
			return result;
		}
		
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			this.SaveStateValue("_IsAdd",m_IsAdd);
            this.SaveStateValue("_TotalUsage", m_TotalUsage);
		}
		
		/// <summary>
		/// Also clears _Position, which InitView saved outside SaveStateSettings.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue("_IsAdd");
			this.ClearStateValue("_Position");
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

                base.CompList.Add(base.NewComponent("Welririx.AssetManagement.AssetTires", Context.CurrentUser), m_TIRE);

			} 
			catch (Exception ex)
			{
				OpenErrorBox(ex);
			}
			return result;
		}

        /// <summary>
        /// Add mode: only the usage reading is kept, and the dialog starts from the default
        /// component.
        /// </summary>
        public Result InitView(object TotalUsage)
		{
			Result result = Result.Success;
            m_IsAdd = true;	
            m_TotalUsage = Converter.CastToDouble(TotalUsage);
			
			string sWindowTitle = "WindowTitleAdd";
			result += LoadLocalString(ref sWindowTitle, sWindowTitle);
			
			result = OpenModalWindow(PagePath + "/AssetTiresPage.aspx", 650, 736, sWindowTitle);


			return result;
		}	
	
        public Result InitView(object Position, object TotalUsage)
		{
			Result result = Result.Success;
			m_IsAdd = false;
			
            //Store these values in State because the selection on the grid could change
			//while the popup is active
			m_TotalUsage = Converter.CastToDouble(TotalUsage);
			this.SaveStateValue("_Position", Position);

			// The first collection entry whose position code equals Position.ToString() is copied
			// into the dialog component; if none matches, the component is left as it is and the
			// window still opens.
			IAssetTiresCollection assetTires = (IAssetTiresCollection)GetDelegateProperty(this.ParentDelegate,"AssetTiresCollection");
			IAssetTires assetTire = (IAssetTires)base.CompList.GetByID(m_TIRE);

			if(assetTire != null && assetTires != null)
			{
				foreach(IAssetTires item in assetTires)
				{
					if(item.TirePosition.Code == Position.ToString())
					{
						assetTire.CopyFrom(item);
						break;
					}
				}
			}
			
			string sWindowTitle = "WindowTitleUpdate";
			result += LoadLocalString(ref sWindowTitle, sWindowTitle);
			
			result = OpenModalWindow(PagePath + "/AssetTiresPage.aspx", 650, 736, sWindowTitle);

			return result;
		}

		/// <summary>
		/// Same calculation as the asset-level applet: for example, a reading of 30000, an
		/// installation odometer of 25000 and a tire mileage of 1000 give 6000 in ebTotalUsg.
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
			IAssetTiresCollection assetTires;

			if (ValidatePageControls())
			{
				result = ValidateChildApplets();
				if (result.IsSuccess && result.Severity == ResultSeverity.Information)
				{
					bool isValid = true;

					// In add mode any entry with the same position code is a duplicate; otherwise
					// the tire is appended and the window closes straight after the add.
					if(m_IsAdd)
					{	
						assetTires = (IAssetTiresCollection)GetDelegateProperty(this.ParentDelegate,"AssetTiresCollection");
						IAssetTires assetTire = (IAssetTires)base.CompList.GetByID(m_TIRE);

						if(assetTire != null && assetTires != null)
						{
							foreach(IAssetTires item in assetTires)
							{
								if(item.TirePosition.Code == assetTire.TirePosition.Code)
								{	
									isValid = false;
									string sDuplicateMsg = "DuplicateTires";
									result += LoadLocalString(ref sDuplicateMsg, sDuplicateMsg);
									SetValidationMessage("ebPosition", sDuplicateMsg);
									break;
								}
							}

							if (isValid)
							{
								result = assetTires.Add(assetTire);
								result += CloseModalView();							
							}
						}	
					}
					else
					{
						// The position saved by InitView identifies the entry being edited, even
						// if the user changed the position field in the dialog.
						string Position = ((object)GetStateValue("_Position")).ToString();
						assetTires = (IAssetTiresCollection)GetDelegateProperty(this.ParentDelegate,"AssetTiresCollection");
						IAssetTires assetTire = (IAssetTires)base.CompList.GetByID(m_TIRE);

						if(assetTire != null)
						{							
							foreach(IAssetTires item in assetTires)
							{
								if(item.TirePosition.Code == Position.ToString())
								{
									
									//report an error if we are changing to an already existing tire position
									if (item.TirePosition.Code != assetTire.TirePosition.Code)
									{	
										// The scan runs only when the position changed. For
										// example, moving an entry from LF to RF fails if any
										// entry already has RF, while keeping LF skips the scan.
										foreach(IAssetTires itemNew in assetTires)
										{
											if(itemNew.TirePosition.Code == assetTire.TirePosition.Code)
											{	
												isValid = false;
												string sDuplicateMsg = "DuplicateTires";
												result += LoadLocalString(ref sDuplicateMsg, sDuplicateMsg);
												SetValidationMessage("ebPosition", sDuplicateMsg);
												break;
											}
										}
									}

									if (isValid)
									{
										// Updates the existing entry in place, field by field, so
										// the parent's collection reflects the edit without a new
										// Add.
										item.TirePosition.Code = assetTire.TirePosition.Code;
										item.Comments = assetTire.Comments;
										item.InstalledDate = assetTire.InstalledDate;
										item.OdometerAtInstallation = assetTire.OdometerAtInstallation;
										item.TireManufacturer.Code = assetTire.TireManufacturer.Code;
										item.TireMileageAtInstallation = assetTire.TireMileageAtInstallation;
										item.TireModelNumber = assetTire.TireModelNumber;
										item.TireSerialNumber = assetTire.TireSerialNumber;
										item.TireSize = assetTire.TireSize;
										item.TireType.Code = assetTire.TireType.Code;
										item.TireWarranty = assetTire.TireWarranty;
										item.TreadType.Code = assetTire.TreadType.Code;
										item.WheelManufacturer.Code = assetTire.WheelManufacturer.Code;
										item.WheelModelNumber = assetTire.WheelModelNumber;
										item.WheelSize = assetTire.WheelSize;
										item.WheelType.Code = assetTire.WheelType.Code;
										// Stops after the first entry that matches the original
										// position.
										break;
									}
								}
							}

							// The window closes only when the result is successful and no
							// duplicate was found.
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
			}

			return result;
		}
		
		/// <summary>
		/// Opens the manufacturer picker with the current tire manufacturer value; the choice
		/// returns through OnTireManufacturerPopupClosed.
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
			// The first parameter is the selected name; if there are none, the box keeps its
			// value.
			if (parameters != null && parameters.Length > 0)
			{
				string name = parameters[0].ToString();
				string controlName = GetDecoratedName("ebManufacturer");
				result += SetControlValue(controlName, name);
			}

			return result;
		}
		
		
		/// <summary>
		/// Wheel counterpart of the tire manufacturer picker, and it fills ebWheelMfg.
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
