/*
 * Runs script lines through a new host Program and returns everything it printed. Script passes
 * Root and no extra arguments, and executes the lines in the order given, one at a time. Parallel
 * test runs are turned off for the whole assembly, because tests such as IndexCalculation read
 * DataStore directly after a script has run.
 */
using System.IO;
using Xunit;
using Welririx.AssetManagement.Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.AssetManagement.Tests
{
  /// <summary>Runs events through the host, on a fresh store, and returns what it printed.</summary>
  public static class HostRun
  {
    public static string Script(params string[] lines)
    {
      var output = new StringWriter();
      var program = new Program(Root, new string[0], output);
      foreach (string line in lines)
        program.Execute(line);
      return output.ToString();
    }

    internal static string Root
    {
      get
      {
        // Root walks up from the test binaries' folder until it finds a folder that holds
        // data/seed.txt, and returns that folder.
        var d = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "data", "seed.txt")))
          d = d.Parent;
        return d.FullName;
      }
    }
  }
}
