using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The editor of one code of a meter code table (reader or problem codes of a meter kind):
  /// opened with no code it adds one, with a code it edits that code's description. The code
  /// popups open it and search again when it closes.
  /// </summary>
  public abstract class MeterCodeApplet : ChildVisualApplet
  {
    const string m_CODE = "MeterCode";

    /// <summary>The moniker of the code component of the table edited.</summary>
    protected abstract string CodeMoniker { get; }

    public override Result InitView()
    {
      return InitView(null);
    }

    public override Result InitView(object code)
    {
      IComponent component = NewComponent(CodeMoniker);
      Result result = Result.Success;
      bool edit = code != null;
      if (edit)
      {
        component.SetProperty("Code", Converter.CastToString(code));
        result = component.LoadByKey();
        if (!result.IsSuccess || result.IsNoDataFound)
          return result;
      }
      CompList.Add(component, m_CODE);
      SaveStateValue("Edit", edit);
      string title = edit ? "MeterCodeTitleUpdate" : "MeterCodeTitleAdd";
      LoadLocalString(ref title, title);
      return OpenModalWindow(PagePath + "/MeterCodeEditor.aspx", 400, 200, title);
    }

    protected override Result InitialLoad()
    {
      return EnableControl("ebCode", !(bool)GetStateValue("Edit"));
    }

    /// <summary>Stores the code (a new one must be given and not be in the table yet) and closes.</summary>
    public Result OnSave()
    {
      IComponent component = CompList.GetByID(m_CODE);
      if ((bool)GetStateValue("Edit"))
      {
        Result updated = component.Update();
        return updated.IsSuccess ? CloseView() : updated;
      }
      string code = Converter.CastToString(component.GetProperty("Code"));
      string msg = code.Length == 0 ? "RequiredField" : "DuplicateMeterCode";
      IComponent existing = NewComponent(CodeMoniker);
      existing.SetProperty("Code", code);
      if (code.Length == 0 || !existing.LoadByKey().IsNoDataFound)
      {
        LoadLocalString(ref msg, msg);
        return SetValidationMessage("ebCode", msg);
      }
      Result result = component.Add();
      return result.IsSuccess ? CloseView() : result;
    }
  }
}

namespace Welririx.AssetManagement.Water
{
  public class WaterMeterReaderCodeApplet : MeterCodeApplet
  {
    protected override string CodeMoniker { get { return "Welririx.AssetManagement.Water.MeterReaderCode"; } }
  }

  public class WaterMeterProblemCodeApplet : MeterCodeApplet
  {
    protected override string CodeMoniker { get { return "Welririx.AssetManagement.Water.MeterProblemCode"; } }
  }
}

namespace Welririx.AssetManagement.Sewer
{
  public class SewerMeterReaderCodeApplet : MeterCodeApplet
  {
    protected override string CodeMoniker { get { return "Welririx.AssetManagement.Sewer.MeterReaderCode"; } }
  }
}

namespace Welririx.AssetManagement.Storm
{
  public class StormMeterReaderCodeApplet : MeterCodeApplet
  {
    protected override string CodeMoniker { get { return "Welririx.AssetManagement.Storm.MeterReaderCode"; } }
  }
}
