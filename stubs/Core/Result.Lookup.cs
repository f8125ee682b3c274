// Stand-in for the platform's result type (Welririx.Core), for the asset controls: a result made
// from an exception, and the platform's general error code.
using System;

namespace Welririx.Core
{
  public partial class Result
  {
    /// <summary>A result that reports an exception's message.</summary>
    public Result(long code, ResultSeverity severity, Exception exception)
      : this(null, code, severity, exception == null ? "" : exception.Message)
    {
    }
  }

  /// <summary>The platform's error codes the module reports with.</summary>
  public enum ErrorCodes : long
  {
    GENERAL_ERR = 1
  }
}
