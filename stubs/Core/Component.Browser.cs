// Stand-in for the platform's business component base, for the asset browser: the product family
// whose code tables a component's location fields use, setting a property from posted text with
// a result, and loading a collection by operatives through its interface; the provider whose
// transactions a component's saves run in.
using System;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>The product family (namespace) of the component's tables.</summary>
    string TablesProductFamily { get; }
    /// <summary>Sets a property from text, as a tree node or a posted value gives it.</summary>
    Result SetProperty(string path, string value);
    /// <summary>The database provider the component stores through (the user's).</summary>
    DBProvider GetProvider();
  }

  public partial interface IComponentCollection
  {
    Result Load(DBOperativeCollection operatives);
  }

  public abstract partial class ComponentBase
  {
    public virtual string TablesProductFamily
    {
      get { return GetType().Namespace; }
    }

    static readonly DBProvider s_Provider = new DBProvider();

    public DBProvider GetProvider()
    {
      return CurrentUser == null ? s_Provider : CurrentUser.GetProvider();
    }

    public Result SetProperty(string path, string value)
    {
      try
      {
        SetProperty(path, (object) value);
        return Result.Success;
      }
      catch (Exception e)
      {
        return new Result(this, 1, ResultSeverity.Error, e.Message);
      }
    }
  }
}

namespace Welririx.Core.Business
{
  /// <summary>Every component is a platform Component (see Welririx.AssetManagement.Component).</summary>
  public abstract partial class ComponentBase : Welririx.AssetManagement.Component
  {
  }
}

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The platform's component base class as the module's files name it, bare "Component". The
  /// platform namespace Welririx.Component would hide a class of that name in any other namespace
  /// from the module's files, so the stand-in declares it where they look first.
  /// </summary>
  public abstract partial class Component
  {
    /// <summary>Reads a dotted property path of the component.</summary>
    public object GetProperty(string path)
    {
      return ((Welririx.Core.Business.IComponent) this).GetProperty(path);
    }
  }
}
