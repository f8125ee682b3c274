// Stand-in for the Contract module (Welririx.Contract): service contracts (ServiceContract table,
// known by ContractID), their line items (section, subsection, reference, rate limits) and the
// contractors' rates for a line item (approved quantities and costs, effective and expire dates).
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Contract
{
  public partial interface IServiceContract : IComponent
  {
    int ContractKey { get; set; }
    string ContractID { get; set; }
  }

  public partial class ServiceContract : DataComponent, IServiceContract
  {
    public ServiceContract() : base("ServiceContract", "ContractKey") { }

    public int ContractKey { get { return KeyValue; } set { KeyValue = value; } }
    public string ContractID { get { return Get<string>("ContractID"); } set { SetValue("ContractID", value); } }

    /// <summary>Loads the contract of the ContractID held; NoDataFound when there is none.</summary>
    public override Result LoadByID()
    {
      string id = ContractID;
      StoreRow row = string.IsNullOrEmpty(id) ? null : DataStore.Table(TableName).FirstOrDefault(r => string.Equals(Converter.CastToString(DataStore.Get(r, "ContractID")), id, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }

  public partial interface IServiceContractLineItem : IComponent
  {
    int ContractLineItemKey { get; set; }
    IServiceContract Contract { get; }
    string Section { get; set; }
    string Subsection { get; set; }
    string Reference { get; set; }
    string Description { get; }
    bool IsVariableRate { get; }
    decimal MinimumRate { get; }
    decimal MaximumRate { get; }
  }

  public partial class ServiceContractLineItem : DataComponent, IServiceContractLineItem
  {
    public ServiceContractLineItem() : base("ServiceContractLineItem", "ContractLineItemKey")
    {
      DataStore.RegisterReference("ServiceContractLineItem", "Contract", "ServiceContract");
    }

    public int ContractLineItemKey { get { return KeyValue; } set { KeyValue = value; } }
    public IServiceContract Contract { get { return Ref<ServiceContract>("Contract"); } }
    public string Section { get { return Get<string>("Section") ?? ""; } set { SetValue("Section", value); } }
    public string Subsection { get { return Get<string>("Subsection") ?? ""; } set { SetValue("Subsection", value); } }
    public string Reference { get { return Get<string>("Reference") ?? ""; } set { SetValue("Reference", value); } }
    public string Description { get { return Get<string>("Description"); } }
    public bool IsVariableRate { get { return Get<bool>("IsVariableRate"); } }
    public decimal MinimumRate { get { return Get<decimal>("MinimumRate"); } }
    public decimal MaximumRate { get { return Get<decimal>("MaximumRate"); } }
  }

  public partial interface IServiceContractLineItemCollection : IComponentCollection
  {
  }

  public partial class ServiceContractLineItemCollection : DataComponentCollection<ServiceContractLineItem>, IServiceContractLineItemCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial interface IServiceContractRate : IComponent
  {
    int RateKey { get; set; }
    decimal Rate { get; }
    IServiceContractLineItem ContractLineItem { get; }
    double ApprovedMinimumQuantity { get; }
    double ApprovedMaximumQuantity { get; }
    decimal ApprovedMinimumCost { get; }
    decimal ApprovedMaximumCost { get; }
    DateTime EffectiveDate { get; }
    DateTime ExpireDate { get; }
    /// <summary>The unit the rate is per (a code of the UsageUnit table).</summary>
    IComponentCode UnitOfMeasure { get; }
  }

  public partial class ServiceContractRate : DataComponent, IServiceContractRate
  {
    public ServiceContractRate() : base("ServiceContractRate", "RateKey")
    {
      DataStore.RegisterReference("ServiceContractRate", "ContractLineItem", "ServiceContractLineItem");
    }

    public int RateKey { get { return KeyValue; } set { KeyValue = value; } }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
    public IServiceContractLineItem ContractLineItem { get { return Ref<ServiceContractLineItem>("ContractLineItem"); } }
    public double ApprovedMinimumQuantity { get { return Get<double>("ApprovedMinimumQuantity"); } }
    public double ApprovedMaximumQuantity { get { return Get<double>("ApprovedMaximumQuantity"); } }
    public decimal ApprovedMinimumCost { get { return Get<decimal>("ApprovedMinimumCost"); } }
    public decimal ApprovedMaximumCost { get { return Get<decimal>("ApprovedMaximumCost"); } }
    public DateTime EffectiveDate { get { return Date("EffectiveDate"); } }
    public DateTime ExpireDate { get { return Date("ExpireDate"); } }
    public IComponentCode UnitOfMeasure { get { return new ComponentCode("UsageUnit", () => GetValue("UnitOfMeasure"), v => SetValue("UnitOfMeasure", v)); } }

    DateTime Date(string column)
    {
      return GetValue(column) == null ? NullDefault.DateTimeDefault : Get<DateTime>(column);
    }
  }

  /// <summary>The rates of one contract, line item and contractor (by their keys).</summary>
  public partial interface IServiceContractRateCollection : IComponentCollection
  {
    int Contract { get; set; }
    int ContractLineItem { get; set; }
    int ContractorContact { get; set; }
  }

  public partial class ServiceContractRateCollection : DataComponentCollection<ServiceContractRate>, IServiceContractRateCollection
  {
    public int Contract { get; set; }
    public int ContractLineItem { get; set; }
    public int ContractorContact { get; set; }

    public override Result Load()
    {
      int contract = Contract, item = ContractLineItem, contractor = ContractorContact;
      return LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Contract")) == contract
        && Converter.CastToInt(DataStore.Get(r, "ContractLineItem")) == item
        && Converter.CastToInt(DataStore.Get(r, "ContractorContact")) == contractor);
    }
  }
}
