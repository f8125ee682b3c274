// Stand-in for the platform's result (Welririx.Core.Result), for inspection creation: the
// exception a failed result carries, under the name the applets read.
using System;

namespace Welririx.Core
{
  public partial class Result
  {
    /// <summary>The exception behind the result (the same as Error); null when there is none.</summary>
    public Exception Exception { get { return Error; } }
  }
}
