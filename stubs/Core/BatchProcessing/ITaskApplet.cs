// Stand-in for the platform's batch processing (Welririx.Core.BatchProcessing): the applet that
// sets up a batch task's settings; the task keeps them as the text TaskConfig gives.
namespace Welririx.Core.BatchProcessing
{
  public interface ITaskApplet
  {
    /// <summary>The page (in the applet's folder) where the task's settings are entered.</summary>
    string TaskConfigPageName { get; }
    /// <summary>The task's settings as text, as the task stores them.</summary>
    string TaskConfig { get; set; }
  }
}
