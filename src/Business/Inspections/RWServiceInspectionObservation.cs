using Welririx.Core.Business;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// An observation of a roadway inspection, which names the roadway feature it was made on: the
  /// feature's kind (Element, Lane or Marking) and its key.
  /// </summary>
  public partial interface IRWServiceInspectionObservation : IComponent
  {
    string RoadwayAttributeType { get; set; }
    int RoadwayAttribute { get; set; }
  }
}
