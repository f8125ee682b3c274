/*
 * Lists the service inspections made under a group inspection by scanning the ServiceInspection
 * table for rows whose GroupInspection column holds this group's key, then loading each one by its
 * InspectionNumber.
 */
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  public partial class GroupInspection
  {
    /// <summary>The service inspections made in this group inspection.</summary>
    public List<ServiceInspection> Inspections
    {
      get
      {
        // Built afresh on every read; rows whose load fails are skipped, not reported.
        int key = GroupInspectionKey;
        var list = new List<ServiceInspection>();
        foreach (StoreRow row in DataStore.Table("ServiceInspection").Where(r => Converter.CastToInt(DataStore.Get(r, "GroupInspection")) == key))
        {
          // The current user is set on each inspection before it loads.
          var inspection = new ServiceInspection { CurrentUser = CurrentUser, InspectionNumber = Converter.CastToInt(DataStore.Get(row, "InspectionNumber")) };
          if (inspection.LoadByKey().IsSuccess)
            list.Add(inspection);
        }
        return list;
      }
    }
  }
}
