/*
 * Adds or updates one warranty of an asset in a modal dialog and writes it through the
 * AssetWarranty component that SetDefaultValues registers. InitView with an asset key alone opens
 * AssetWarrantyPage.aspx in add mode. With a warranty key as well, it first loads that warranty
 * and then opens the same page for update. OnSaveWarranty validates the page and the child
 * applets, and SaveWarranty rejects a warranty number the asset already uses before adding or
 * updating and closing the dialog. The asset key and add flag survive between requests as the
 * "_AssetKey" and "_IsAdd" state values.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;
using Welririx.Security;
using Welririx.Utilities;
using Welririx.Search;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  public class AssetWarrantyApplet : ChildVisualApplet
  {
    protected const string m_WNTY      = "AssetWarranty";   
   
    protected int m_AssetKey = 1;
    protected bool m_IsAdd = false;

    protected override Result RetrieveStateSettings()
    {
      Result result = base.RetrieveStateSettings();
      m_AssetKey = (int)GetStateValue("_AssetKey");
     m_IsAdd   = (bool) GetStateValue("_IsAdd");
      return result;
    }

    protected override void SaveStateSettings(bool final)
    {
      base.SaveStateSettings(final);
      SaveStateValue("_AssetKey", m_AssetKey);
      SaveStateValue("_IsAdd",   m_IsAdd);


    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
      ClearStateValue("_AssetKey");
      ClearStateValue("_IsAdd");
    }

    protected override Result SetDefaultValues()
    {
      Result result = Result.Success;

      try
      {
        result

          = base.SetDefaultValues();
        if (CompList != null)
          CompList.Clear();

        CompList.Add(NewComponent("Welririx.AssetManagement.AssetWarranty", Context.CurrentUser), m_WNTY);
      }
      catch (Exception exc)
      {
        OpenErrorBox(exc);
      }
      return result;
    }
    public override Result InitView(object AssetKey)
    {
      Result result = Result.Success;
      m_IsAdd = true;
      m_AssetKey = Converter.CastToInt(AssetKey);
      string windowTitle = "WindowTitleAdd";
      // windowTitle goes in as the resource key and is passed by ref, so the title used below is
      // whatever LoadLocalString leaves in it.
      result += LoadLocalString(ref windowTitle, windowTitle);
      result = OpenModalWindow(PagePath + "/AssetWarrantyPage.aspx", 775, 621, windowTitle);

      return result;
    }

    public Result InitView (object AssetKey, object WarrantyKey)
    {
      Result result = Result.Success;
      m_IsAdd = false;
      m_AssetKey = Converter.CastToInt(AssetKey);
      IAssetWarranty warranty = (IAssetWarranty) CompList.GetByID(m_WNTY);
      if (warranty != null)
      {
        // The cast requires WarrantyKey to be a boxed int, and the update dialog opens only when
        // LoadByKey finds the row.
        warranty.Warranty = (int)WarrantyKey;
        result = warranty.LoadByKey();
        if (!result.IsNoDataFound)
        {
          string windowTitle = "WindowTitleUpdate";
          result += LoadLocalString(ref windowTitle, windowTitle);
          result = OpenModalWindow(PagePath + "/AssetWarrantyPage.aspx", 775, 621, windowTitle);
        }
      }
      return result;
    }

    public Result OnSaveWarranty ()
    {
      Result result = Result.Success;
      if (ValidatePageControls())
      {
        //first: try to auto-apply on behalf of child applets
        result = ValidateChildApplets();

        //if successful continue operation on same thread, otherwise suspend
        //and later invoke CheckContinue()
        if (result.IsSuccess && result.Severity == ResultSeverity.Information)
          result += SaveWarranty();
      }
      return result;
    }

    private Result SaveWarranty ()
    {
      Result result = Result.Success;
      bool ok             = true;
      
      IAssetWarranty warranty = (IAssetWarranty) CompList.GetByID(m_WNTY);  

     // Nothing is checked or saved unless the component exists and the asset key is above 1; in
     // that case the dialog stays open and Success is returned.
     if (warranty != null && m_AssetKey > 1)
     {
       if(m_IsAdd)
       {
         warranty.Asset.AssetKey = m_AssetKey;
         // The asset is loaded so that its Warranties list can be scanned; the first warranty with
         // the same number stops the add and puts a message on ebNumber.
         result = warranty.Asset.LoadByKey();
         foreach(IAssetWarranty w in  warranty.Asset.Warranties)
         {
           if(w.WarrantyNumber.Equals(warranty.WarrantyNumber) )
           {
             ok = false;
             string validationMsg = "DuplicateWarranty";
             result += LoadLocalString(ref validationMsg, validationMsg);
             SetValidationMessage("ebNumber", validationMsg);
             break;
           }
         }
         if(ok)
            result += warranty.AddWarranty();

         }
         else
         {
           foreach(IAssetWarranty w in  warranty.Asset.Warranties)
          {
            // The record being edited is excluded by its Warranty key. Editing warranty 7 while
            // keeping number "A1" passes, but if warranty 9 already has "A1" the update is
            // refused.
            if(w.WarrantyNumber.Equals(warranty.WarrantyNumber) && w.Warranty != warranty.Warranty )
            {

              ok = false;
              string validationMsg = "DuplicateWarranty";
              result += LoadLocalString(ref validationMsg, validationMsg);
              SetValidationMessage("ebNumber", validationMsg);
              break;
            }
         }
         if (ok)
         {           
           result += warranty.UpdateWarranty();
         }
       }
       
       // The dialog closes only when no duplicate was found and the result so far is a success, so
       // a rejected number leaves it open with its message.
       if(result.IsSuccess)
       {
         //refresh the list
         if(ok)
         result+=CloseModalView();
       } 
     }
      return result;
    }
    
    protected override Result CheckContinue ()
    {
      Result result = Result.Success;
      //Find the Contact Control Applet
      VisualDelegate child = FindChild("Welririx.Resources.ContactControlApplet");
      // Runs when a suspended save resumes. It needs a ContactControlApplet child whose PrimaryKey
      // is an int above 1 and whose Bind is non-empty. It then writes that key to the bound
      // component property and runs SaveWarranty.
      if (child != null && child.Moniker.CompareTo("Welririx.Resources.ContactControlApplet") == 0)
      {
        object val = GetDelegateProperty(child, "PrimaryKey");
        if (val is int && ((int)val) > 1 && child.Bind != null && child.Bind.Length > 0)
        {
          //set warranty contact
          SetComponentProperty(child.Bind, (int)val);
          
          //resume operation
          result += SaveWarranty();
        }
      }
      return result;
    }
  }
}
