// Stand-in for the platform's date utilities (Welririx.Core.DateUtils): the days of a charged span.
using System;
using System.Collections.Generic;
using Welririx.Core.AccessControl;

namespace Welririx.Core
{
  public static partial class DateUtils
  {
    /// <summary>
    /// The days from a start date on, skipping the given number of days first, the count asked
    /// for (weekends and holidays are charged like any day).
    /// </summary>
    public static Result GetDays(ref DateTime[] days, DateTime start, int skip, int count, bool workingDaysOnly, bool includeStart, bool ascending, IAccessUser user)
    {
      var list = new List<DateTime>();
      for (int i = 0; i < count; i++)
        list.Add(start.Date.AddDays(skip + i));
      if (!ascending) list.Reverse();
      days = list.ToArray();
      return Result.Success;
    }
  }
}
