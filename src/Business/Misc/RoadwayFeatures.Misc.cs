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
