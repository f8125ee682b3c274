// Stand-in for the platform's moniker resolution (Welririx.Core.MonikerResolution): a component
// class may answer to a moniker other than its own name, as the platform's registry allows.
using System;

namespace Welririx.Core.MonikerResolution
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed partial class ComponentMonikerAttribute : Attribute
  {
    public ComponentMonikerAttribute(string moniker)
    {
      Moniker = moniker;
    }

    public string Moniker { get; private set; }
  }
}
