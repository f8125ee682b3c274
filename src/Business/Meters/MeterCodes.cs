/*
 * A shared base for meter code tables whose rows are keyed by their Code text, plus thin Water,
 * Sewer and Storm classes that only pass in three names: the code table, the readings table and
 * the readings column that refers to the code. LoadByKey finds the row holding the current Code
 * and copies it in. DeleteCode refuses with result 6012 while any reading still holds the code,
 * and otherwise removes the code's row from its table. Water's reader and problem codes both check
 * WaterMeterReading, but in different columns.
 */
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A code of a meter code table (reader codes, problem codes), keyed by its code. A code that
  /// readings of the meter kind still use cannot be deleted.
  /// </summary>
  public abstract partial class MeterCodeBase : DataComponent
  {
    /// <summary>The result code of a delete refused because readings use the code.</summary>
    public const long CodeInUse = 6012;

    readonly string m_ReadingTable;
    readonly string m_ReadingColumn;

    protected MeterCodeBase(string table, string readingTable, string readingColumn) : base(table, "Code")
    {
      m_ReadingTable = readingTable;
      m_ReadingColumn = readingColumn;
    }

    public string Code
    {
      // Gives an empty string, never null, when the column holds no value.
      get { return Get<string>("Code") ?? ""; }
      set { SetValue("Code", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }

    public override Result LoadByKey()
    {
      StoreRow row = DataStore.Find(TableName, "Code", Code);
      // When no row has that Code, LoadFrom is not called, so the component keeps its current
      // values and the result is NoDataFound.
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    protected Result DeleteCode()
    {
      // The readings check compares the column exactly and case-sensitively: with code "RC1", a
      // reading holding "RC1" blocks the delete, while one holding "rc1" does not. When the
      // readings table does not exist, the check is skipped and the delete goes ahead.
      string code = Code;
      if (DataStore.HasTable(m_ReadingTable) && DataStore.Table(m_ReadingTable).Any(r => Converter.CastToString(DataStore.Get(r, m_ReadingColumn)) == code))
        return new Result(this, CodeInUse, ResultSeverity.Error, "Readings use the code " + code + ".");
      // A code that no reading uses but that has no row of its own gives NoDataFound and removes
      // nothing.
      StoreRow row = DataStore.Find(TableName, "Code", code);
      if (row == null)
        return Result.NoDataFound;
      DataStore.Table(TableName).Remove(row);
      return Result.Success;
    }
  }
}

namespace Welririx.AssetManagement.Water
{
  public interface IMeterReaderCode : IComponent
  {
    string Code { get; set; }
    string Description { get; set; }
    /// <summary>Deletes the code; refused (6012) while readings use it.</summary>
    Result DeleteMeterReaderCode();
  }

  public class MeterReaderCode : MeterCodeBase, IMeterReaderCode
  {
    public MeterReaderCode() : base("WaterMeterReaderCode", "WaterMeterReading", "ReaderCode") { }
    public Result DeleteMeterReaderCode() { return DeleteCode(); }
  }

  public interface IMeterProblemCode : IComponent
  {
    string Code { get; set; }
    string Description { get; set; }
    /// <summary>Deletes the code; refused (6012) while readings use it.</summary>
    Result DeleteMeterProblemCode();
  }

  public class MeterProblemCode : MeterCodeBase, IMeterProblemCode
  {
    public MeterProblemCode() : base("WaterMeterProblemCode", "WaterMeterReading", "ProblemCode") { }
    public Result DeleteMeterProblemCode() { return DeleteCode(); }
  }
}

namespace Welririx.AssetManagement.Sewer
{
  public interface IMeterReaderCode : IComponent
  {
    string Code { get; set; }
    string Description { get; set; }
    Result DeleteMeterReaderCode();
  }

  public class MeterReaderCode : MeterCodeBase, IMeterReaderCode
  {
    public MeterReaderCode() : base("SewerMeterReaderCode", "SewerMeterReading", "ReaderCode") { }
    public Result DeleteMeterReaderCode() { return DeleteCode(); }
  }
}

namespace Welririx.AssetManagement.Storm
{
  public interface IMeterReaderCode : IComponent
  {
    string Code { get; set; }
    string Description { get; set; }
    Result DeleteMeterReaderCode();
  }

  public class MeterReaderCode : MeterCodeBase, IMeterReaderCode
  {
    public MeterReaderCode() : base("StormMeterReaderCode", "StormMeterReading", "ReaderCode") { }
    public Result DeleteMeterReaderCode() { return DeleteCode(); }
  }
}
