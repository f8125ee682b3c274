/*
 * Adds or edits a single luminair that belongs to a street light asset and saves it through the
 * LightLuminair component. SetDefaultValues puts a fresh component in CompList. One InitView
 * overload opens the setup window in add mode; the other loads an existing luminair by key and
 * opens the window in update mode. OnSaveLightLuminair loads the street light for the stored asset
 * key, rejects a luminair number already used on that light, then adds or updates the luminair and
 * closes the window. The asset key and the add flag are kept across postbacks in state.
 */
namespace Welririx.AssetManagement
{
	using System;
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
  /// Summary description for LightLuminairApplet.
  /// </summary>

  //! Summary: This creates the LightLuminairApplet for the District1510Applets\Luminair\LightLuminairApplet.cs 
  public class LightLuminairApplet : ChildVisualApplet
  {
    protected bool m_IsAdd = true;
    protected int m_AssetKey = 1;
    protected const string m_LightLuminair = "LightLuminair";

    protected string SessionPopupSource
    {
      get { return this.VContext.InstanceId + "_SOURCE"; }
    }

    protected override Result SetDefaultValues()
		{
			Result res = Result.Success;
      try
      {
        res = base.SetDefaultValues();
        if (CompList != null)
        {
          // The list is emptied before the new component is added, so only the "LightLuminair"
          // entry exists for the lookups in InitView and the save handler.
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

    public override Result InitView(object oAssetKey)
    {
      Result result = Result.Success;
      this.m_IsAdd = true;
      this.m_AssetKey = Converter.CastToInt(oAssetKey);
      
      String sPageTitle = "WindowTitleAdd";
      result += LoadLocalString( ref sPageTitle, "WindowTitleAdd" );
      result = OpenModalWindow(PagePath + "/LightLuminairSetup.aspx", 300, 486, sPageTitle);

      return result;
    }

    public Result InitView(object oAssetKey, object oLightLuminairKey)
    {
      Result result = Result.Success;
      this.m_IsAdd = false;
      this.m_AssetKey = Converter.CastToInt( oAssetKey );

      ILightLuminair comp = (ILightLuminair)CompList.GetByID(m_LightLuminair);
      if (comp != null)
      {
        // The cast needs a boxed int. The window opens only when the luminair is found, so a
        // missing key returns without showing anything.
        comp.LuminairKey = (int)oLightLuminairKey;
        result = comp.LoadByKey();

        if (result.IsSuccess && !result.IsNoDataFound)
        {
          String sPageTitle = "WindowTitleUpdate";
          result += LoadLocalString( ref sPageTitle, "WindowTitleUpdate" );
          result = OpenModalWindow( PagePath + "/LightLuminairSetup.aspx", 300, 486, sPageTitle );
        }
      }

      return result;
    }

    protected override Result InitialLoad()
    {
      return base.InitialLoad();
    }

    protected override void SaveStateSettings()
    {
      base.SaveStateSettings();
      SaveStateValue("ASSET_KEY", m_AssetKey);
      SaveStateValue("IS_ADD", m_IsAdd);
    }

    protected override Result RetrieveStateSettings()
    {
      Result result = Result.Success;
      result = base.RetrieveStateSettings();

      this.m_AssetKey = (int)this.GetStateValue("ASSET_KEY");
      this.m_IsAdd = (bool)this.GetStateValue("IS_ADD");

      return result;
    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
      ClearStateValue("ASSET_KEY");
      ClearStateValue("IS_ADD");
    }

    public Result OnSaveLightLuminair()
    {
      Result result = Result.Success;
      Boolean bAddComponent = true;

      ILightLuminair comp = (ILightLuminair)CompList.GetByID(m_LightLuminair);

      if (comp != null)
      {
        // Nothing is checked or saved unless the asset key is above 1, the starting value of
        // m_AssetKey. Otherwise the result stays as it was and the window stays open.
        if (this.m_AssetKey > 1)
        {
          ((IAssetBase)comp.StreetLight).AssetKey = this.m_AssetKey;
          result = comp.StreetLight.LoadByKey();
          foreach (ILightLuminair lightLuminairInCollection in ((IAssetBase)comp.StreetLight).LightLuminairs)
          {
            // A luminair with the same number on this light blocks the save. In update mode the
            // record being edited is skipped by its key. Example: editing key 15 with number 2
            // passes if only key 15 has number 2, but fails if key 16 also has it.
            if (lightLuminairInCollection.LuminairNumber == comp.LuminairNumber &&
              (m_IsAdd || lightLuminairInCollection.LuminairKey != comp.LuminairKey))
            {
              bAddComponent = false;
              String sErrorStr = "DuplicateLuminair";
              result += LoadLocalString( ref sErrorStr, "DuplicateLuminair" );
              SetValidationMessage( "ebLuminair", sErrorStr );
              break;
            }
          }

          if (result.IsSuccess)
          {
            if (bAddComponent)
            {
              if (m_IsAdd)
              {
                result += comp.Add();
              }
              else
              {
                result += comp.Update();
              }

              if (result.IsSuccess)
              {
                result += CloseModalView();
              }
            }
          }
        }
      }

      return result;
    }
  }
}
