// Stand-in for the Work Management module's resource usage costing (Welririx.WorkManagement): what
// one usage to charge holds, and spreading a charge over the days of its date range, within the
// daily time window, one record a day, each with its share of the usage.
using System;
using Welririx.Core;
using Welririx.Core.AccessControl;

namespace Welririx.WorkManagement
{
  /// <summary>One usage to charge: the resource (employee, equipment, tool, item or contract) and how much.</summary>
  public partial class ResourceUsageParams
  {
    public string EmployeeID { get; set; }
    public string JobClass { get; set; }
    public string EquipmentAssetID { get; set; }
    public string EquipmentType { get; set; }
    public string OperatorID { get; set; }
    public string ToolCode { get; set; }
    public string ExtraItemCode { get; set; }
    public string ContractorID { get; set; }
    public int ContractKey { get; set; }
    public int LineItemKey { get; set; }
    public int RateKey { get; set; }
    public bool VariableRate { get; set; }
    public double Usage { get; set; }
    public double TotalUsage { get; set; }
    public string Comments { get; set; }
  }

  public static partial class ResourceUsageUtils
  {
    /// <summary>
    /// Writes one record of a charge: its start and end, the number of days the charge spans (0
    /// for a charge within one day) and the record's share of the charged hours.
    /// </summary>
    public delegate Result AddUsageRecord(DateTime chargeStart, DateTime chargeEnd, double days, double percentageHours, ResourceUsageParams usage);

    /// <summary>
    /// Charges a usage from the date of chargeDate to the date of chargeDateEnd, each day from the
    /// time of day of chargeTime to that of chargeTimeEnd (an earlier end time runs past
    /// midnight): one record for a single day, else one record a day with an equal share. Stops at
    /// the first record that fails.
    /// </summary>
    public static Result ResourceUsageDateAndTimeCosting(DateTime chargeDate, DateTime chargeDateEnd, DateTime chargeTime, DateTime chargeTimeEnd,
      ResourceUsageParams usage, AddUsageRecord addRecord, IAccessUser user)
    {
      DateTime first = chargeDate.Date;
      DateTime last = chargeDateEnd.Date < first ? first : chargeDateEnd.Date;
      TimeSpan from = chargeTime.TimeOfDay;
      TimeSpan to = chargeTimeEnd.TimeOfDay;
      if (first == last)
        return addRecord(first + from, first + (to < from ? to + TimeSpan.FromDays(1) : to), 0, 1.0, usage);
      int days = (last - first).Days + 1;
      Result result = Result.Success;
      for (DateTime day = first; day <= last; day = day.AddDays(1))
      {
        result += addRecord(day + from, day + (to < from ? to + TimeSpan.FromDays(1) : to), days, 1.0 / days, usage);
        if (!result.IsSuccess)
          break;
      }
      return result;
    }

    /// <summary>The share of a usage that one record of a spread charge takes (usage times its share of hours).</summary>
    public static Result CalculateUsagePercentage(double usage, double days, double percentageHours, ref double recordUsage)
    {
      if (days <= 0)
      {
        recordUsage = usage;
        return Result.Success;
      }
      recordUsage = usage * percentageHours;
      return Result.Success;
    }
  }
}
