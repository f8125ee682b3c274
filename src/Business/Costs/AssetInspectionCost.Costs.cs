/*
 * Declares the fields each kind of inspection cost adds and backs every one with a named column of
 * its row: plain values go through Get and SetValue, rows of other tables through Ref and SetRef,
 * and codes through small wrappers given a getter and setter over the column. Each cost class
 * registers, in its static constructor, which of its columns hold keys of which tables, always
 * adding the two budget columns, so this happens once per class before it is first used. The cost
 * lists share one lookup and one removal in CostList, both matching on CostKey. The plant and
 * fleet lists add a lookup that keeps the caller's values on a miss, and the vehicle list adds one
 * that reports -1.
 */
using System;
using System.Linq;
using Welririx.Contract;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.AssetManagement.Fleet;
using Welririx.AssetManagement.Plant;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// What every cost of an inspection records: its key, the inspection type, the period charged,
  /// the rate and total, the budget numbers charged from and to, and comments.
  /// </summary>
  public partial interface IAssetInspectionCost
  {
    int CostKey { get; set; }
    int InspectionType { get; set; }
    DateTime ChargeDateTime { get; set; }
    DateTime ChargeDateTimeEnd { get; set; }
    string Comments { get; set; }
    /// <summary>
    /// Rate and TotalCost are decimal, while the quantities of each kind below are double;
    /// TotalCost is stored as set and is not worked out from rate and quantity here.
    /// </summary>
    decimal Rate { get; set; }
    decimal TotalCost { get; set; }
    /// <summary>The budget number charged from; null stores none.</summary>
    IBudgetNumber SourceBudgetKey { get; set; }
    /// <summary>The budget number charged to; null stores none.</summary>
    IBudgetNumber DestinationBudgetKey { get; set; }
  }

  /// <summary>Hours an employee or a job class worked.</summary>
  public partial interface IAssetInspectionLaborCost
  {
    IEmployee Employee { get; }
    IRateCode JobClassification { get; }
    IRateCode PayType { get; }
    double HoursWorked { get; set; }
    /// <summary>The hours one day of a charge spread over days takes: the hours times the day's share.</summary>
    Result CalculateHoursWorked(double hours, double days, double percentageHours, out double hoursWorked);
  }

  /// <summary>Use of a vehicle, or of a vehicle type when no vehicle is named.</summary>
  public partial interface IAssetInspectionVehicleCost
  {
    IAsset Vehicle { get; }
    IVehicleType VehicleType { get; }
    IEmployee Operator { get; }
    double QuantityUsed { get; set; }
  }

  /// <summary>Use of a plant equipment unit, or of its type when no unit is named.</summary>
  public partial interface IAssetInspectionPlantEquipmentCost
  {
    IAsset EquipmentUnit { get; }
    IPlantEquipmentType EquipmentType { get; }
    IEmployee Operator { get; }
    double QuantityUsed { get; set; }
  }

  /// <summary>Use of a fleet equipment unit, or of its type when no unit is named.</summary>
  public partial interface IAssetInspectionFleetEquipmentCost
  {
    IAsset EquipmentUnit { get; }
    IFleetEquipmentType EquipmentType { get; }
    IEmployee Operator { get; }
    double QuantityUsed { get; set; }
  }

  public partial interface IAssetInspectionToolCost
  {
    IRateCode Tool { get; }
    double QuantityUsed { get; set; }
  }

  public partial interface IAssetInspectionExtraItemCost
  {
    IRateCode ExtraItem { get; }
    double QuantityUsed { get; set; }
  }

  /// <summary>A contracted service (contract, line item and rate) or a professional's hours.</summary>
  public partial interface IAssetInspectionContractorCost
  {
    IServiceContract Contract { get; }
    IServiceContractLineItem ContractLineItem { get; }
    IServiceContractRate ContractRate { get; }
    IContactIdentity ContractorContact { get; }
    double Usage { get; set; }
  }

  public abstract partial class AssetInspectionCost
  {
    /// <summary>
    /// Each property below reads and writes the column of the same name in this row.
    /// </summary>
    public int InspectionType
    {
      get { return Get<int>("InspectionType"); }
      set { SetValue("InspectionType", value); }
    }

    public DateTime ChargeDateTime
    {
      get { return Get<DateTime>("ChargeDateTime"); }
      set { SetValue("ChargeDateTime", value); }
    }

    public DateTime ChargeDateTimeEnd
    {
      get { return Get<DateTime>("ChargeDateTimeEnd"); }
      set { SetValue("ChargeDateTimeEnd", value); }
    }

    public string Comments
    {
      // Never returns null: a missing value reads as an empty string, though null can still be
      // written.
      get { return Get<string>("Comments") ?? ""; }
      set { SetValue("Comments", value); }
    }

    public decimal Rate
    {
      get { return Get<decimal>("Rate"); }
      set { SetValue("Rate", value); }
    }

    public decimal TotalCost
    {
      get { return Get<decimal>("TotalCost"); }
      set { SetValue("TotalCost", value); }
    }

    public IBudgetNumber SourceBudgetKey
    {
      // The setter passes value as DataComponent, so an IBudgetNumber that is not a DataComponent
      // reaches SetRef as null, the same as clearing it.
      get { return Ref<BudgetNumber>("SourceBudgetKey"); }
      set { SetRef("SourceBudgetKey", value as DataComponent); }
    }

    public IBudgetNumber DestinationBudgetKey
    {
      get { return Ref<BudgetNumber>("DestinationBudgetKey"); }
      set { SetRef("DestinationBudgetKey", value as DataComponent); }
    }

    /// <summary>The rate code whose code the column holds.</summary>
    protected IRateCode CodeOf(string column, string codeTable)
    {
      // Builds a new wrapper on every call and hands it a getter and setter over the column, so a
      // value set through the wrapper is written with SetValue into this row's column.
      return new RateCode(codeTable, () => GetValue(column), v => SetValue(column, v));
    }

    /// <summary>Registers the columns of a cost table that hold keys of other tables.</summary>
    protected static void RegisterReferences(string table, params string[] columnsAndTables)
    {
      // Every cost table gets both budget references, even when no pairs follow, as for the tool
      // and extra item tables.
      DataStore.RegisterReference(table, "SourceBudgetKey", "BudgetNumber");
      DataStore.RegisterReference(table, "DestinationBudgetKey", "BudgetNumber");
      // Reads the rest as column and table pairs: for ("Vehicle", "Asset", "Operator", "Employee")
      // it registers Vehicle to Asset at i = 0 and Operator to Employee at i = 2, then stops at i
      // = 4; a trailing odd element fails the i + 1 test and is skipped.
      for (int i = 0; i + 1 < columnsAndTables.Length; i += 2)
        DataStore.RegisterReference(table, columnsAndTables[i], columnsAndTables[i + 1]);
    }
  }

  public partial class AssetInspectionLaborCost
  {
    /// <summary>
    /// A static constructor runs once, before the first instance or static use of the class, so the
    /// Employee reference is registered before any labor cost is built.
    /// </summary>
    static AssetInspectionLaborCost() { RegisterReferences("AssetInspectionLaborCost", "Employee", "Employee"); }

    public IEmployee Employee { get { return Ref<Employee>("Employee"); } }
    /// <summary>
    /// JobClassification and PayType are codes read through CodeOf, not registered references; each
    /// column names its own code table.
    /// </summary>
    public IRateCode JobClassification { get { return CodeOf("JobClassification", "JobClassification"); } }
    public IRateCode PayType { get { return CodeOf("PayType", "PayType"); } }

    public double HoursWorked
    {
      get { return Get<double>("HoursWorked"); }
      set { SetValue("HoursWorked", value); }
    }

    /// <summary>
    /// With days above zero the result is hours times percentageHours, so 8 hours at 0.25 gives 2;
    /// with days zero or below the hours pass through whole, so 8 stays 8. The size of days never
    /// enters the product, and the result is always Success.
    /// </summary>
    public Result CalculateHoursWorked(double hours, double days, double percentageHours, out double hoursWorked)
    {
      hoursWorked = days > 0 ? hours * percentageHours : hours;
      return Result.Success;
    }
  }

  public partial class AssetInspectionVehicleCost
  {
    static AssetInspectionVehicleCost() { RegisterReferences("AssetInspectionVehicleCost", "Vehicle", "Asset", "Operator", "Employee"); }

    public IAsset Vehicle { get { return Ref<Asset>("Vehicle"); } }
    /// <summary>
    /// A fresh code wrapper on each read over the VehicleType column, which is not among the
    /// registered references.
    /// </summary>
    public IVehicleType VehicleType { get { return new Fleet.VehicleType(() => GetValue("VehicleType"), v => SetValue("VehicleType", v)); } }
    public IEmployee Operator { get { return Ref<Employee>("Operator"); } }

    public double QuantityUsed
    {
      get { return Get<double>("QuantityUsed"); }
      set { SetValue("QuantityUsed", value); }
    }
  }

  public partial class AssetInspectionPlantEquipmentCost
  {
    static AssetInspectionPlantEquipmentCost() { RegisterReferences("AssetInspectionPlantEquipmentCost", "EquipmentUnit", "Asset", "Operator", "Employee"); }

    public IAsset EquipmentUnit { get { return Ref<Asset>("EquipmentUnit"); } }
    /// <summary>
    /// The wrapper reads and writes the EquipmentType column through the two delegates; the type is
    /// named in full.
    /// </summary>
    public IPlantEquipmentType EquipmentType { get { return new Welririx.AssetManagement.Plant.PlantEquipmentType(() => GetValue("EquipmentType"), v => SetValue("EquipmentType", v)); } }
    public IEmployee Operator { get { return Ref<Employee>("Operator"); } }

    public double QuantityUsed
    {
      get { return Get<double>("QuantityUsed"); }
      set { SetValue("QuantityUsed", value); }
    }
  }

  public partial class AssetInspectionFleetEquipmentCost
  {
    static AssetInspectionFleetEquipmentCost() { RegisterReferences("AssetInspectionFleetEquipmentCost", "EquipmentUnit", "Asset", "Operator", "Employee"); }

    public IAsset EquipmentUnit { get { return Ref<Asset>("EquipmentUnit"); } }
    /// <summary>
    /// Same pattern as the plant cost, with the fleet equipment type wrapper over the EquipmentType
    /// column.
    /// </summary>
    public IFleetEquipmentType EquipmentType { get { return new Welririx.AssetManagement.Fleet.FleetEquipmentType(() => GetValue("EquipmentType"), v => SetValue("EquipmentType", v)); } }
    public IEmployee Operator { get { return Ref<Employee>("Operator"); } }

    public double QuantityUsed
    {
      get { return Get<double>("QuantityUsed"); }
      set { SetValue("QuantityUsed", value); }
    }
  }

  public partial class AssetInspectionToolCost
  {
    /// <summary>
    /// Passes only the table, so only the two budget columns are registered; Tool is a code, not a
    /// reference.
    /// </summary>
    static AssetInspectionToolCost() { RegisterReferences("AssetInspectionToolCost"); }

    public IRateCode Tool { get { return CodeOf("Tool", "Tool"); } }

    public double QuantityUsed
    {
      get { return Get<double>("QuantityUsed"); }
      set { SetValue("QuantityUsed", value); }
    }
  }

  public partial class AssetInspectionExtraItemCost
  {
    static AssetInspectionExtraItemCost() { RegisterReferences("AssetInspectionExtraItemCost"); }

    public IRateCode ExtraItem { get { return CodeOf("ExtraItem", "ExtraItem"); } }

    public double QuantityUsed
    {
      get { return Get<double>("QuantityUsed"); }
      set { SetValue("QuantityUsed", value); }
    }
  }

  public partial class AssetInspectionContractorCost
  {
    static AssetInspectionContractorCost()
    {
      // Four pairs: each contract column holds the key of a ServiceContract,
      // ServiceContractLineItem, ServiceContractRate or ContactIdentity row.
      RegisterReferences("AssetInspectionContractorCost", "Contract", "ServiceContract", "ContractLineItem", "ServiceContractLineItem",
        "ContractRate", "ServiceContractRate", "ContractorContact", "ContactIdentity");
    }

    public IServiceContract Contract { get { return Ref<ServiceContract>("Contract"); } }
    public IServiceContractLineItem ContractLineItem { get { return Ref<ServiceContractLineItem>("ContractLineItem"); } }
    public IServiceContractRate ContractRate { get { return Ref<ServiceContractRate>("ContractRate"); } }
    public IContactIdentity ContractorContact { get { return Ref<ContactIdentity>("ContractorContact"); } }

    /// <summary>
    /// Usage stands where QuantityUsed stands in the other kinds of cost.
    /// </summary>
    public double Usage
    {
      get { return Get<double>("Usage"); }
      set { SetValue("Usage", value); }
    }
  }

  /// <summary>Finding a cost of a list by its key, and taking one out of the list.</summary>
  public partial interface IAssetInspectionLaborCostCollection { Result FindByKey(int key, out IComponent cost); Result Remove(IComponent cost); }
  public partial interface IAssetInspectionContractorCostCollection { Result FindByKey(int key, out IComponent cost); Result Remove(IComponent cost); }
  public partial interface IAssetInspectionExtraItemCostCollection { Result FindByKey(int key, out IComponent cost); Result Remove(IComponent cost); }
  public partial interface IAssetInspectionToolCostCollection { Result FindByKey(int key, out IComponent cost); Result Remove(IComponent cost); }

  public partial interface IAssetInspectionVehicleCostCollection
  {
    Result FindByKey(int key, out IComponent cost);
    /// <summary>The cost of the key and its position in the list (-1 when there is none).</summary>
    Result FindByKey(int key, out IComponent cost, out int position);
    Result Remove(IComponent cost);
  }

  public partial interface IAssetInspectionPlantEquipmentCostCollection
  {
    Result FindByKey(int key, out IComponent cost);
    /// <summary>Sets the cost of the key and its position in the list; leaves them as they were when there is none.</summary>
    Result FindByKey(int key, ref IComponent cost, ref int position);
    Result Remove(IComponent cost);
  }

  public partial interface IAssetInspectionFleetEquipmentCostCollection
  {
    Result FindByKey(int key, out IComponent cost);
    /// <summary>Sets the cost of the key and its position in the list; leaves them as they were when there is none.</summary>
    Result FindByKey(int key, ref IComponent cost, ref int position);
    Result Remove(IComponent cost);
  }

  /// <summary>The lookups the cost lists share.</summary>
  static class CostList
  {
    /// <summary>
    /// FindIndex returns the first match, so with duplicate keys the earliest item wins: keys 5, 9,
    /// 9 searched for 9 give position 1. On a miss position is -1, cost null and the result
    /// NoDataFound; on a hit cost is items[position] and the result Success.
    /// </summary>
    public static Result Find<T>(System.Collections.Generic.List<T> items, int key, out IComponent cost, out int position) where T : AssetInspectionCost
    {
      position = items.FindIndex(c => c.CostKey == key);
      cost = position < 0 ? null : items[position];
      return position < 0 ? Result.NoDataFound : Result.Success;
    }

    public static Result Remove<T>(System.Collections.Generic.List<T> items, IComponent cost) where T : AssetInspectionCost
    {
      // cost as T is null when cost is null or of another cost kind, and then nothing matches
      // unless the list holds a null, giving NoDataFound; on a match List.Remove drops only the
      // first equal item.
      return items.Remove(cost as T) ? Result.Success : Result.NoDataFound;
    }
  }

  public partial class AssetInspectionLaborCostCollection
  {
    /// <summary>
    /// The position goes into a local and is dropped.
    /// </summary>
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }
    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }

  public partial class AssetInspectionContractorCostCollection
  {
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }
    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }

  public partial class AssetInspectionExtraItemCostCollection
  {
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }
    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }

  public partial class AssetInspectionToolCostCollection
  {
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }
    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }

  public partial class AssetInspectionVehicleCostCollection
  {
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }
    /// <summary>
    /// Passes the position straight out, so a miss gives -1 along with a null cost.
    /// </summary>
    public Result FindByKey(int key, out IComponent cost, out int position) { return CostList.Find(Items, key, out cost, out position); }
    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }

  public partial class AssetInspectionPlantEquipmentCostCollection
  {
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }

    /// <summary>
    /// Works into locals first so a miss leaves the caller's cost and position untouched, while the
    /// result still reports NoDataFound.
    /// </summary>
    public Result FindByKey(int key, ref IComponent cost, ref int position)
    {
      IComponent found;
      int at;
      Result result = CostList.Find(Items, key, out found, out at);
      // found is non-null exactly when Find succeeded, so this test agrees with the result.
      if (found != null)
      {
        cost = found;
        position = at;
      }
      return result;
    }

    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }

  public partial class AssetInspectionFleetEquipmentCostCollection
  {
    public Result FindByKey(int key, out IComponent cost) { int p; return CostList.Find(Items, key, out cost, out p); }

    /// <summary>
    /// As in the plant list: the caller's values change only on a hit.
    /// </summary>
    public Result FindByKey(int key, ref IComponent cost, ref int position)
    {
      IComponent found;
      int at;
      Result result = CostList.Find(Items, key, out found, out at);
      if (found != null)
      {
        cost = found;
        position = at;
      }
      return result;
    }

    public Result Remove(IComponent cost) { return CostList.Remove(Items, cost); }
  }
}
