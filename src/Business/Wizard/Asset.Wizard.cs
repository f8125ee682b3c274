using System;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Attachments;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Inventory;

namespace Welririx.AssetManagement
{
  /// <summary>What the wizard and the life-history lists read of any asset: its type.</summary>
  public partial interface IAssetBase
  {
    IAssetType AssetType { get; }
  }

  /// <summary>
  /// What the create-asset wizard copies of an asset (attachments, associated parts, nameplates),
  /// the asset its associated assets belong to, and the use permits (applications of the permits
  /// and cases product) the asset has.
  /// </summary>
  public partial interface IAsset
  {
    IAssetAttachmentCollection AssetAttachments { get; }
    INameplateInformationCollection NamePlates { get; }
    /// <summary>The asset an associated asset belongs to (through the parent type's key property).</summary>
    IAsset ParentAsset { get; }
    /// <summary>The user the asset works for.</summary>
    IAccessUser UserInfo { get; }
    /// <summary>The applications of the family (All for every family) whose primary asset this is.</summary>
    Result GetCDRInfoForPrimaryAsset(bool summary, string family, ref DataTable applications);
    /// <summary>
    /// The applications of the family that list this asset among their other assets: linked on
    /// their asset list (linked) or only associated with it (not linked).
    /// </summary>
    Result GetCDRInfoForAssociatedAsset(bool summary, bool linked, string family, ref DataTable applications);
  }

  public partial class Asset
  {
    public IAssetAttachmentCollection AssetAttachments { get { return Details<AssetAttachmentCollection>(); } }
    public INameplateInformationCollection NamePlates { get { return Details<NameplateInformationCollection>(); } }
    public IAsset ParentAsset { get { return Ref<Asset>("ParentAsset"); } }
    public IAccessUser UserInfo { get { return CurrentUser; } }

    /// <summary>The rows are the same for the life-history summary and the detail list.</summary>
    public Result GetCDRInfoForPrimaryAsset(bool summary, string family, ref DataTable applications)
    {
      if (applications == null) applications = new DataTable();
      return Welririx.CDR.AssetApplications.ForPrimaryAsset(AssetKey, family, applications);
    }

    public Result GetCDRInfoForAssociatedAsset(bool summary, bool linked, string family, ref DataTable applications)
    {
      if (applications == null) applications = new DataTable();
      return Welririx.CDR.AssetApplications.ForAssociatedAsset(AssetKey, linked, family, applications);
    }
  }

  /// <summary>A file attached to an asset.</summary>
  public interface IAssetAttachment : IComponent
  {
    IAttachment Attachment { get; }
  }

  public interface IAssetAttachmentCollection : IAssetDetails
  {
  }

  public class AssetAttachment : AssetDetail, IAssetAttachment
  {
    public AssetAttachment() : base("AssetAttachment", "AssetAttachmentKey")
    {
    }

    public IAttachment Attachment { get { return Ref<Attachment>("Attachment"); } }
  }

  public class AssetAttachmentCollection : AssetDetailCollection<AssetAttachment>, IAssetAttachmentCollection
  {
  }

  /// <summary>A part of the inventory kept as associated with an asset, as the wizard copies it.</summary>
  public interface IAssociatedPart : IComponent
  {
    IPartCatalog Part { get; }
  }

  public class AssociatedPart : AssetAssocPart, IAssociatedPart
  {
    public IPartCatalog Part { get { return Ref<PartCatalog>("Part"); } }
  }

  /// <summary>A nameplate value (a code of the NamePlate table) recorded for an equipment asset.</summary>
  public interface INameplateInformation : IComponent
  {
    IComponentCode NamePlate { get; }
    string Value { get; set; }
  }

  public interface INameplateInformationCollection : IAssetDetails
  {
  }

  public class NameplateInformation : AssetDetail, INameplateInformation
  {
    public NameplateInformation() : base("NameplateInformation", "NameplateKey")
    {
    }

    public IComponentCode NamePlate { get { return Code("NamePlate"); } }
    public string Value { get { return Get<string>("Value"); } set { SetValue("Value", value); } }
  }

  public class NameplateInformationCollection : AssetDetailCollection<NameplateInformation>, INameplateInformationCollection
  {
  }

  /// <summary>The module's enumerations.</summary>
  public static class AssetManagementEnums
  {
    /// <summary>The geometry of an asset: a point, or a line that events can cover a stretch of.</summary>
    public enum AssetType
    {
      Point = 0,
      Line = 1
    }
  }

  public static partial class BaseClassUtil
  {
    /// <summary>Miscellaneous types are those whose component is a "...Miscellaneous" class.</summary>
    public static bool IsAssetMiscellaneousType(int assetType)
    {
      string moniker = GetAssetMonikerFromTypeCode(assetType) ?? "";
      return moniker.EndsWith("Miscellaneous", StringComparison.OrdinalIgnoreCase);
    }
  }
}
