// Stand-in for the platform's results (Welririx.Core): a failure that carries the exception it
// came from, and the platform's common result codes.
using System;

namespace Welririx.Core
{
  public partial class Result
  {
    public Result(object source, long code, ResultSeverity severity, string description, Exception error)
      : this(source, code, severity, error == null ? description : description + ": " + error.Message)
    {
      Error = error;
    }

    public Result(long code, ResultSeverity severity, string description, Exception error)
      : this(null, code, severity, description, error)
    {
    }

    /// <summary>A result known by its code alone, without a description.</summary>
    public Result(long code, ResultSeverity severity) : this(null, code, severity, "")
    {
    }

    /// <summary>The exception the result reports, if any.</summary>
    public Exception Error { get; private set; }
  }

  /// <summary>The platform's common result codes.</summary>
  public static partial class ResultValue
  {
    /// <summary>An unexpected error in a maintenance operation (add, update, delete, open).</summary>
    public const long MAINTENANCE_ERROR_OCCURRED = 5001;
  }
}
