// Stand-in for the web platform's result exception (Welririx.Core): a failed result thrown.
using System;

namespace Welririx.Core
{
  public partial class ResultException : Exception
  {
    public ResultException(Result result) : base(result == null ? "" : result.Description)
    {
      Result = result;
    }

    public Result Result { get; private set; }
  }
}
