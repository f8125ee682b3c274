namespace Welririx.AssetManagement
{
  /// <summary>
  /// The choices of a detail page popup, as its radio buttons give them: create a new page, edit
  /// the chosen one, select an existing one, or none (keep the page and close).
  /// </summary>
  public enum AssetServFrmEnum
  {
    Create = 1,
    Edit = 2,
    Select = 3,
    None = 4
  }
}
