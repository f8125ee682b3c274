/*
 * Edits luminair entries that a parent applet holds in memory, reached through its
 * "LightLuminairCollection" delegate property, instead of saving them itself. InitView with no
 * argument opens the setup window to add an entry. InitView with a luminair number copies the
 * matching entry into the working component from CompList and opens the window to update it.
 * OnSaveLightLuminair validates the page and checks luminair numbers for duplicates. It then
 * either appends the working component to the collection or copies its fields onto the original
 * entry, and closes the window. The add flag and the original number are kept in state, and two
 * popup pairs fill the manufacturer edit boxes.
 */
namespace Welririx.AssetManagement
{
	using System;
  using System.Web;
  using System.Xml.Serialization;
  using System.Web.SessionState;
	using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Util;
	using Welririx.UI.Web.Events;
	using Welririx.Core.Data;
	using Welririx.Core.Business;
	using Welririx.Resources;
	using Welririx.Security.Authorization;
	using Welririx.Core.Exceptions;
	using Welririx.AssetManagement.Street;

	/// <summary>
	/// Summary description for LightLuminairCollApplet.
	/// </summary>

	//! Summary: This creates the LightLuminairCollApplet for the District1510Applets\Luminair\LightLuminairCollApplet.cs 
	public class LightLuminairCollApplet : ChildVisualApplet
  {
		protected string m_LightLuminair = "LightLuminair";
    protected bool m_IsAdd = true;
    /// <summary>
    /// Number of the entry being edited, as it was before the user changed it. The update branch of
    /// the save uses it to find that entry in the parent collection.
    /// </summary>
    protected string m_LuminairNumber = String.Empty;

		protected override Result SetDefaultValues()
		{
			Result res = Result.Success;
      try
      {
        res = base.SetDefaultValues();
        if (CompList != null)
        {
          CompList.Clear();
        }
        CompList.Add(this.NewComponent("Welririx.AssetManagement.Street.LightLuminair", this.Context.CurrentUser), m_LightLuminair);
      }
      catch (Exception exc)
      {
        OpenErrorBox(exc);
      }

			return res;
		}

    #region InitView

    public override Result InitView()
    {
      Result result = Result.Success;
      this.m_IsAdd = true;

      String sPageTitle = "WindowTitleAdd";
      result += LoadLocalString( ref sPageTitle, "WindowTitleAdd" );
      result = OpenModalWindow(PagePath + "/LightLuminairSetup.aspx", 300, 486, sPageTitle);

      return result;
    }

    public override Result InitView(object oLuminairNumber)
    {
      Result result = Result.Success;
      this.m_IsAdd = false;
      this.m_LuminairNumber = (string)oLuminairNumber;

      ILightLuminairCollection collLightLuminairs = (ILightLuminairCollection)GetDelegateProperty(this.ParentDelegate, "LightLuminairCollection");
      ILightLuminair comp = (ILightLuminair)CompList.GetByID(m_LightLuminair);
      // If the collection or component is missing, or no entry has the given number, the window
      // still opens in update mode with the component unchanged.
      if (comp != null && collLightLuminairs != null)
      {
        foreach (ILightLuminair lumninair in collLightLuminairs)
        {
          if (lumninair.LuminairNumber == this.m_LuminairNumber)
          {
            comp.CopyFrom(lumninair);
            break;
          }
        }
      }

      String sPageTitle = "WindowTitleUpdate";
      result += LoadLocalString( ref sPageTitle, "WindowTitleUpdate" );
      result = OpenModalWindow( PagePath + "/LightLuminairSetup.aspx", 300, 486, sPageTitle );

      return result;
    }

    #endregion


    protected override Result InitialLoad()
    {
      return base.InitialLoad();
    }

    protected override void SaveStateSettings()
    {
      base.SaveStateSettings();
      SaveStateValue("IS_ADD", m_IsAdd);
      SaveStateValue("LUMINAIR_NUMBER", m_LuminairNumber);
    }

    protected override Result RetrieveStateSettings()
    {
      Result result = base.RetrieveStateSettings();
      // Both casts assume SaveStateSettings stored these values before this runs.
      this.m_IsAdd = (bool)this.GetStateValue("IS_ADD");
      this.m_LuminairNumber = (string)this.GetStateValue("LUMINAIR_NUMBER");
      return result;
    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
      ClearStateValue("IS_ADD");
      ClearStateValue("LUMINAIR_NUMBER");
    }

    #region LightLuminairSetup
    
    public Result OnSaveLightLuminair()
    {
      Result result = Result.Success;
      Boolean bAddComponent = true;

      // Nothing is saved when page validation fails. The method then returns success and the
      // window stays open.
      if ( ValidatePageControls() )
      {
				ILightLuminairCollection collLightLuminair = (ILightLuminairCollection)GetDelegateProperty(this.ParentDelegate, "LightLuminairCollection");
				ILightLuminair comp = (ILightLuminair)CompList.GetByID(m_LightLuminair);
        if (comp != null && collLightLuminair != null )
        {
          // Add
          if (this.m_IsAdd == true)
          {
            // In add mode, any existing entry with the same number blocks the add and puts a
            // message on the ebLuminair box.
            foreach (ILightLuminair lightLuminairInCollection in collLightLuminair)
            {
              if (lightLuminairInCollection.LuminairNumber == comp.LuminairNumber)
              {
                bAddComponent = false;
                String sErrorStr = "DuplicateLuminair";
                result += LoadLocalString( ref sErrorStr, "DuplicateLuminair" );
                SetValidationMessage("ebLuminair", sErrorStr);
                break;
              }
            }

            if (bAddComponent == true)
            {
							result += collLightLuminair.Add(comp);
              result += CloseModalView();
            }
          }
          else // Update
          {
            // Update the matching record in the collection
            foreach (ILightLuminair lightLuminairInCollection in collLightLuminair)
            {
              // The entry is found by its original number, and the duplicate scan runs only when
              // the number was changed. Example: renaming 3 to 5 fails if another entry already
              // has 5, while keeping 3 skips the scan.
              if (lightLuminairInCollection.LuminairNumber == m_LuminairNumber)
              {
                if (lightLuminairInCollection.LuminairNumber != comp.LuminairNumber)
                {
                  foreach (ILightLuminair lightLuminair in collLightLuminair)
                  {
                    if (lightLuminair.LuminairNumber == comp.LuminairNumber)
                    {
                      bAddComponent = false;
                      String sErrorStr = "DuplicateLuminair";
                      result += LoadLocalString( ref sErrorStr, "DuplicateLuminair" );
                      SetValidationMessage( "ebLuminair", sErrorStr );
                      break;
                    }
                  }
                }

                // Fields are copied one by one onto the existing entry, with lookup fields copied
                // through their Code, so the collection keeps the same object. The break then
                // stops the outer loop.
                if (bAddComponent)
                {
                  lightLuminairInCollection.LuminairNumber = comp.LuminairNumber;
                  lightLuminairInCollection.LuminairType.Code = comp.LuminairType.Code;
                  lightLuminairInCollection.BallastType.Code = comp.BallastType.Code;
                  lightLuminairInCollection.DistributionType.Code = comp.DistributionType.Code;
                  lightLuminairInCollection.Manufacturer.Code = comp.Manufacturer.Code;
                  lightLuminairInCollection.LuminairModel = comp.LuminairModel;
                  lightLuminairInCollection.LampType.Code = comp.LampType.Code;
                  lightLuminairInCollection.LampManufacturer.Code = comp.LampManufacturer.Code;
                  lightLuminairInCollection.LampModel = comp.LampModel;
                  lightLuminairInCollection.LampWattage = comp.LampWattage;
                  lightLuminairInCollection.CircuitWattage = comp.CircuitWattage;
                  lightLuminairInCollection.HolderType.Code = comp.HolderType.Code;
                  lightLuminairInCollection.InstalledDate = comp.InstalledDate;
                  lightLuminairInCollection.NumberOfLamps = comp.NumberOfLamps;
                  break;
                }
              }
            }
            // The window closes unless a duplicate was found or a step failed. If no entry matched
            // the original number, nothing changes and the window still closes.
            if (result.IsSuccess)
            {
              if (bAddComponent)
              {
                result += CloseModalView();
              }
            }
          }
        }
      }

      return result;
    }

    #region Open manufacturer popups

    public Result OnLightManufacturerPopup()
    {
      Result result = Result.Success;
    
      // The current code is read from the control whose name contains :LIGHT.MANUFACTURERCODE and
      // passed as the popup's only argument. OnLightManufacturerPopupClosed receives the choice.
      string sManufacturerCode = (string) GetControlValContaining(@":LIGHT.MANUFACTURERCODE");

      result = CallChildApplet("Welririx.Resources.ManufacturerPopupApplet",
        new EventDelegate(this.OnLightManufacturerPopupClosed),
        new Object[] { sManufacturerCode });

      return result;
    }

    public Result OnLightManufacturerPopupClosed( params object[] parameters)
    {
      Result result = Result.Success;

	  // The first returned value is written to the ebLightManufacturer box through its decorated
	  // name. A popup that returns no values leaves the box as it was.
	  if ( parameters != null && parameters.Length > 0 )
	  {
      string sManufacturer = parameters[0].ToString();
      string sName = GetDecoratedName("ebLightManufacturer");
      result += this.SetControlValue(sName, sManufacturer);
	  }

      return result;
    }

    public Result OnLampManufacturerPopup()
    {
      Result result = Result.Success;
      // Same pattern as the light manufacturer popup, but it reads the lamp manufacturer code and
      // answers into ebLampManufacturer.
      string sManufacturerCode = (string)GetControlValContaining(@":LIGHT.LAMPMANUFACTURERCODE");

      result = CallChildApplet( "Welririx.Resources.ManufacturerPopupApplet",
        new EventDelegate( this.OnLampManufacturerPopupClosed ),
        new Object[] { sManufacturerCode } );

      return result;
    }

    public Result OnLampManufacturerPopupClosed(params object[] parameters)
    {
      Result result = Result.Success;

	  if ( parameters != null && parameters.Length > 0 )
      {
        string sManufacturer = parameters[0].ToString();
        string sName =  GetDecoratedName("ebLampManufacturer");
        result += this.SetControlValue(sName, sManufacturer);
	  }

      return result;
    }

    #endregion

    #endregion    
  }
}
