// The start: does the platform host's part and no more. It loads the seed data and local strings,
// opens applets by class name and feeds them the browser's events read from standard input, one a
// line, then prints what each applet sent back:
//   open <AppletClass> [args]   create the applet and call InitView(args)
//   set <controlId> <value>     type a value into a control of the top window
//   select <gridId> <row>...    select grid rows (from 0)
//   delete <gridId> <row>       delete a grid row (from 0); its key goes to the grid's deleted keys
//   add <gridId> <col>=<value>...         add a grid row with its cells; the grid's add event runs
//   change <gridId> <row> <col>=<value>... change cells of a grid row (from 0); the grid's change event runs
//   call <Method>[@controlId] [args]  a command on the top window's applet (or its pane that has it), fired by the control
//   todo [AppletClass]          the to-do page for a to-do list provider (its grid, its commands); alone: refresh
//   calendar <AppletClass> <first day> <last day> [employeeId...]  the calendar page: the days' summary items
//   day <day>                   the calendar's detail items of a day
//   zoom <itemKey>              follow a calendar item
//   reschedule <itemKey> <employeeId> <day>  move a calendar item
//   show [controlId]            print the top window's control values
//   close                       close the top window; its parent's callback runs
//   answer <yes|no|ok|cancel>   answer the open message box; its callback gets true for yes/ok
// Arguments that parse as int, double or bool are passed as such; "..." keeps spaces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Localization;
using Welririx.Core.AccessControl;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement.Host
{
  public class Program
  {
    readonly AppletSession m_Session;
    readonly TextWriter m_Out;

    public Program(string root, IEnumerable<string> dataFiles, TextWriter output)
    {
      AppDomain.CurrentDomain.Load("Welririx.AssetManagement");
      ViewLoader.WebRoot = Path.Combine(root, "web");
      DataStore.Clear();
      DataStore.LoadFile(Path.Combine(root, "data", "seed.txt"));
      foreach (string f in dataFiles)
        DataStore.LoadFile(f);
      LocalStrings.LoadFile(Path.Combine(root, "data", "strings.txt"));
      m_Session = new AppletSession(new AccessUser("host"));
      m_Out = output;
    }

    public static int Main(string[] args)
    {
      var program = new Program(FindRoot(), args, Console.Out);
      string line;
      while ((line = Console.In.ReadLine()) != null)
        program.Execute(line);
      return 0;
    }

    /// <summary>The folder that holds web/ and data/: the current one or one above it.</summary>
    static string FindRoot()
    {
      foreach (string start in new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory })
        for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
          if (Directory.Exists(Path.Combine(d.FullName, "web")) && File.Exists(Path.Combine(d.FullName, "data", "seed.txt")))
            return d.FullName;
      throw new DirectoryNotFoundException("No folder with web/ and data/seed.txt above " + Directory.GetCurrentDirectory());
    }

    public void Execute(string line)
    {
      List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
        .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
      if (words.Count == 0 || words[0].StartsWith("#")) return;
      m_Out.WriteLine("> " + line.Trim());
      object[] rest = words.Skip(2).Select(Parse).ToArray();
      Result result;
      switch (words[0])
      {
        case "open": result = Need(words, 2) ?? m_Session.Open(words[1], rest); break;
        case "set": result = Need(words, 3) ?? m_Session.Set(words[1], string.Join(" ", words.Skip(2))); break;
        case "delete": result = Need(words, 3) ?? m_Session.DeleteRow(words[1], Converter.CastToInt(rest[0])); break;
        case "add": result = Need(words, 2) ?? m_Session.AddRow(words[1], words.Skip(2).ToArray()); break;
        case "change": result = Need(words, 3) ?? m_Session.ChangeRow(words[1], Converter.CastToInt(rest[0]), words.Skip(3).ToArray()); break;
        case "todo": result = words.Count > 1 ? m_Session.ToDo(words[1]) : m_Session.RefreshToDo(); break;
        case "calendar": result = Need(words, 4) ?? m_Session.Calendar(words[1], Date(words[2]), Date(words[3]), words.Skip(4).ToArray()); break;
        case "day": result = Need(words, 2) ?? m_Session.CalendarDay(Date(words[1])); break;
        case "zoom": result = Need(words, 2) ?? m_Session.CalendarZoom(words[1]); break;
        case "reschedule": result = Need(words, 4) ?? m_Session.Reschedule(words[1], words[2], Date(words[3])); break;
        case "select": result = Need(words, 2) ?? m_Session.Select(words[1], rest.Select(Converter.CastToInt).ToArray()); break;
        case "call": result = Need(words, 2) ?? Call(words[1], rest); break;
        case "close": result = m_Session.CloseCurrent(); break;
        case "answer": result = Need(words, 2) ?? m_Session.Answer(Regex.IsMatch(words[1], "^(yes|ok|true)$", RegexOptions.IgnoreCase)); break;
        case "show":
          foreach (string s in m_Session.Show(words.Count > 1 ? words[1] : null))
            m_Out.WriteLine(s);
          return;
        default: result = new Result(1, ResultSeverity.Error, "Unknown event " + words[0]); break;
      }
      m_Out.WriteLine("result: " + result);
      foreach (string s in m_Session.TakeSent())
        m_Out.WriteLine(s);
    }

    /// <summary>"Method@controlId" fires the method from that control, as a grid's row button does.</summary>
    Result Call(string target, object[] args)
    {
      int at = target.IndexOf('@');
      return at < 0 ? m_Session.Call(target, args) : m_Session.Call(target.Substring(at + 1), target.Substring(0, at), args);
    }

    static Result Need(List<string> words, int count)
    {
      return words.Count >= count ? null : new Result(1, ResultSeverity.Error, words[0] + " needs " + (count - 1) + " argument(s)");
    }

    static DateTime Date(string word)
    {
      return DateTime.Parse(word, CultureInfo.InvariantCulture);
    }

    static object Parse(string word)
    {
      int i; double d; bool b;
      if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
      if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
      if (bool.TryParse(word, out b)) return b;
      return word;
    }
  }
}
