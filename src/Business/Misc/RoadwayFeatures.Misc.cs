using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>Where an element lies on its roadway: the roadway and its stretch in feet from the roadway's start.</summary>
  public partial interface IElement
  {
    double FeetFromEntity { get; }
    double FeetToEntity { get; }
    IRoadway Roadway { get; }
  }

  public partial class Element
  {
    public double FeetFromEntity { get { return Get<double>("FeetFromEntity"); } }
    public double FeetToEntity { get { return Get<double>("FeetToEntity"); } }
    public IRoadway Roadway { get { return Ref<Roadway>("Roadway"); } }
  }

  /// <summary>Where a lane lies on its roadway.</summary>
  public partial interface ILane
  {
    double FeetFromEntity { get; }
    double FeetToEntity { get; }
    IRoadway Roadway { get; }
  }

  public partial class Lane
  {
    public double FeetFromEntity { get { return Get<double>("FeetFromEntity"); } }
    public double FeetToEntity { get { return Get<double>("FeetToEntity"); } }
    public IRoadway Roadway { get { return Ref<Roadway>("Roadway"); } }
  }

  /// <summary>Where a marking lies on its roadway.</summary>
  public partial interface IMarking
  {
    double FeetFromEntity { get; }
    double FeetToEntity { get; }
    IRoadway Roadway { get; }
  }

  public partial class Marking
  {
    public double FeetFromEntity { get { return Get<double>("FeetFromEntity"); } }
    public double FeetToEntity { get { return Get<double>("FeetToEntity"); } }
    public IRoadway Roadway { get { return Ref<Roadway>("Roadway"); } }
  }
}

namespace Welririx.AssetManagement
{
  /// <summary>Distances along roadways from their distance markers, for the module's applets (see Roadway.LinearAssetUtils).</summary>
  public static partial class LinearAssetUtils
  {
    public static Result GetDistanceMarkerPointFromFeet(int roadwayAssetKey, int markerKey, double feet, Welririx.Core.AccessControl.IAccessUser user, out int locationCode, out double offset)
    {
      return Roadway.LinearAssetUtils.GetDistanceMarkerPointFromFeet(roadwayAssetKey, markerKey, feet, user, out locationCode, out offset);
    }

    public static Result GetFeetFromDistanceMarker(int roadwayAssetKey, int markerKey, double value, Welririx.Core.AccessControl.IAccessUser user, out double feet)
    {
      return Roadway.LinearAssetUtils.GetFeetFromDistanceMarker(roadwayAssetKey, markerKey, value, user, out feet);
    }

    public static Result LoadDistanceMarkIntoDropBox(Welririx.UI.Web.Controls.DropDownBox ddb)
    {
      return Roadway.LinearAssetUtils.LoadDistanceMarkIntoDropBox(ddb);
    }
  }
}
