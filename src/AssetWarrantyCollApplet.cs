/*
 * Edits a warranty held in the parent applet's WarrantyCollection instead of loading or saving by
 * key. InitView without arguments opens AssetWarrantyPage.aspx to add a warranty. InitView with a
 * warranty number copies the matching entry into the AssetWarranty component, stores the number as
 * "_WarrantyNo" and opens the page to update. On save, duplicates are found by warranty number
 * across the collection. An add appends the component to the collection, an update copies the
 * edited fields onto the entry that held the old number, and the dialog then closes.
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
  public class AssetWarrantyCollApplet : ChildVisualApplet
  {
    protected const string m_WNTY      = "AssetWarranty";   
   
    protected bool m_IsAdd = false;

    protected override Result RetrieveStateSettings()
    {
      Result result = base.RetrieveStateSettings();
     // Only the add flag is kept in a field; the original warranty number stays in state and
     // SaveWarranty reads it from there.
     m_IsAdd   = (bool) GetStateValue("_IsAdd");
      return result;
    }

    protected override void SaveStateSettings(bool final)
    {
      base.SaveStateSettings(final);
      SaveStateValue("_IsAdd",   m_IsAdd);


    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
      ClearStateValue("_IsAdd");
      ClearStateValue ("_WarrantyNo");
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

    public override Result InitView ()
    {
      Result result = Result.Success;
      m_IsAdd = true;

      string windowTitle = "WindowTitleAdd";
      result += LoadLocalString(ref windowTitle, windowTitle);
      result = OpenModalWindow(PagePath + "/AssetWarrantyPage.aspx", 775, 621, windowTitle);

      return result;
    }

    public override Result InitView (object WarrantyNo)
    {
      Result result = Result.Success;
      m_IsAdd = false;
      this.SaveStateValue("_WarrantyNo", WarrantyNo);
      IAssetWarrantyCollection wntycol = (IAssetWarrantyCollection) GetDelegateProperty(ParentDelegate, "WarrantyCollection");
      IAssetWarranty warranty = (IAssetWarranty) CompList.GetByID(m_WNTY);
      if (warranty != null && wntycol != null)
      {
         // Entries are matched by number compared as strings; if none matches, the component keeps
         // its defaults and the update page still opens.
         foreach(IAssetWarranty w in wntycol)
         {
           if(w.WarrantyNumber == WarrantyNo.ToString())
           {
             warranty.CopyFrom(w);
             break;
           }   
         }
      }

          string windowTitle = "WindowTitleUpdate";
          result += LoadLocalString(ref windowTitle, windowTitle);
          result = OpenModalWindow(PagePath + "/AssetWarrantyPage.aspx", 775, 621, windowTitle);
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
      
      if(m_IsAdd)
      {
        IAssetWarrantyCollection wntycol = (IAssetWarrantyCollection) GetDelegateProperty(ParentDelegate, "WarrantyCollection");
        IAssetWarranty warranty = (IAssetWarranty) CompList.GetByID(m_WNTY);
        if (warranty != null && wntycol != null)
        {
          //check for duplicates
          foreach(IAssetWarranty w in wntycol)
            {
              if(w.WarrantyNumber==warranty.WarrantyNumber)
              {
                ok = false;
                string validationMsg = "DuplicateWarranty";
                result += LoadLocalString(ref validationMsg, validationMsg);
                this.SetValidationMessage("ebNumber",validationMsg);
                break;
              }
            }
          if(ok)
          {
            // The collection's Add result replaces any earlier result before the close result is
            // added to it.
            result = wntycol.Add(warranty);
            
            //refresh the list
            result+=CloseModalView();
          }
        }
      }
      else
      {
        //get the warranty number before it was overwritten
        string oldWarrantyNo = ((object)this.GetStateValue("_WarrantyNo")).ToString();
        IAssetWarrantyCollection wntycol = (IAssetWarrantyCollection) GetDelegateProperty(ParentDelegate, "WarrantyCollection");
        IAssetWarranty warranty = (IAssetWarranty) CompList.GetByID(m_WNTY);
        if (warranty != null)
        {
          //check for duplicates
          foreach(IAssetWarranty wtemp in wntycol)
          {           
            // The entry that still carries the old number is the one being edited; the component's
            // number may have changed since InitView copied it.
            if(wtemp.WarrantyNumber==oldWarrantyNo.ToString())
            {
              // The duplicate scan runs only when the number changed, so wtemp itself, which still
              // holds the old number, cannot match. For example, editing "W1" to "W2" scans for
              // "W2" and fails if another entry has it, while keeping "W1" skips the scan.
              if(wtemp.WarrantyNumber!=warranty.WarrantyNumber)
              {
                //if the warranty number has changed, check for duplicates
                foreach(IAssetWarranty w in wntycol)
                {
                  if(w.WarrantyNumber==warranty.WarrantyNumber)
                  {
                    ok = false;
                    string validationMsg = "DuplicateWarranty";
                    result += LoadLocalString(ref validationMsg, validationMsg);
                    this.SetValidationMessage("ebNumber", validationMsg);
                    break;
                  }               
                }
              }

              if (ok)
              {
              wtemp.WarrantyNumber          = warranty.WarrantyNumber;
              wtemp.WarrantyType            = warranty.WarrantyType;
              // Only the manufacturer code is copied onto the entry, not the Manufacturer object.
              wtemp.Manufacturer.Code       = warranty.Manufacturer.Code;
              wtemp.Contact                 = warranty.Contact;
              wtemp.Details                 = warranty.Details;
              wtemp.EffectiveDate           = warranty.EffectiveDate;
              wtemp.ExpireDate              = warranty.ExpireDate;
              // The loop stops after the first entry with the old number; if no entry has it,
              // nothing changes and the dialog still closes.
              break;
              }
            }
          }
        
          // Closing depends on ok, so a duplicate number keeps the dialog open with the ebNumber
          // message.
          if(result.IsSuccess)
          {
            //refresh the list
            if(ok)
            result+=CloseModalView();
          } 
        }
      }      
      return result;
    }
    
    protected override Result CheckContinue ()
    {
      Result result = Result.Success;
      //Find the Contact Control Applet
      VisualDelegate child = FindChild("Welririx.Resources.ContactControlApplet");
      // When the save resumes, a ContactControlApplet child with an int PrimaryKey above 1 and a
      // non-empty Bind has that key written to the bound component property. SaveWarranty then
      // runs again with the current add flag.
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
