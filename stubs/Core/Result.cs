// Stand-in for the web platform's result type (Welririx.Core): the outcome of a platform or
// component call, with a code, a severity and a message. Results are combined with +; the
// combination keeps the worst severity and all messages. Results compare by code and severity.
using System;

namespace Welririx.Core
{
  /// <summary>Severities; the names that mean "nothing to report" share one value.</summary>
  public enum ResultSeverity
  {
    Information = 0, None = 0, Success = 0, Info = 0, Informational = 0, Verbose = 0,
    Warning = 1,
    Error = 2, Failure = 2, Failure_Server = 2,
    Critical = 3,
    Fatal = 4
  }

  public partial class Result
  {
    public const long SuccessCode = 0;
    public const long NoDataFoundCode = 100;

    public long Code { get; private set; }
    public ResultSeverity Severity { get; private set; }
    public string Description { get; private set; }
    public object Source { get; private set; }

    public Result(object source, long code, ResultSeverity severity, string description)
    {
      Source = source;
      Code = code;
      Severity = severity;
      Description = description ?? "";
    }

    public Result(long code, ResultSeverity severity, string description) : this(null, code, severity, description) { }

    public static Result Success { get { return new Result(SuccessCode, ResultSeverity.Information, ""); } }

    /// <summary>A load that found no row; it is not an error.</summary>
    public static Result NoDataFound { get { return new Result(NoDataFoundCode, ResultSeverity.Warning, "No data found."); } }

    /// <summary>Success, or a load that found nothing; a result with any other code stops its caller,
    /// whatever its severity (a message to the user comes as an informational result with a code).</summary>
    public bool IsSuccess { get { return Severity < ResultSeverity.Error && (Code == SuccessCode || Code == NoDataFoundCode); } }
    public bool HasFailed { get { return !IsSuccess; } }
    public bool IsNoDataFound { get { return Code == NoDataFoundCode; } }
    public bool HasCode(long code) { return Code == code; }

    public static Result operator +(Result a, Result b)
    {
      if (ReferenceEquals(a, null)) return b;
      if (ReferenceEquals(b, null)) return a;
      Result worse = b.Severity > a.Severity || (b.Severity == a.Severity && b.Code != SuccessCode) ? b : a;
      string text = a.Description.Length == 0 ? b.Description
        : b.Description.Length == 0 ? a.Description : a.Description + System.Environment.NewLine + b.Description;
      return new Result(worse.Source, worse.Code, worse.Severity, text);
    }

    /// <summary>Results are equal when their codes and severities are.</summary>
    public static bool operator ==(Result a, Result b)
    {
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return ReferenceEquals(a, b);
      return a.Code == b.Code && a.Severity == b.Severity;
    }

    public static bool operator !=(Result a, Result b) { return !(a == b); }
    public override bool Equals(object obj) { return this == obj as Result; }
    public override int GetHashCode() { return Code.GetHashCode() ^ Severity.GetHashCode(); }

    public override string ToString()
    {
      string[] names = { "Information", "Warning", "Error", "Critical", "Fatal" };
      return names[(int) Severity] + (Code == SuccessCode ? "" : " " + Code) + (Description.Length > 0 ? ": " + Description : "");
    }
  }
}
