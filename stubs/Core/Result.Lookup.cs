// Stand-in for the platform's result type (Welririx.Core), for the asset controls: a result made
// from an exception, and the platform's general error code; for the asset lookup: a result that
// must have succeeded.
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

    /// <summary>Throws a ResultException when the result failed; returns it otherwise.</summary>
    public Result Assert()
    {
      if (!IsSuccess)
        throw new ResultException(this);
      return this;
    }
  }

  /// <summary>The platform's error codes the module reports with.</summary>
  public enum ErrorCodes : long
  {
    GENERAL_ERR = 1
  }
}
