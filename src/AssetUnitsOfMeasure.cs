namespace Welririx.AssetManagement
{
	#region AssetUnitsOfMeasure class

	/// <summary>
	/// AssetUnitsOfMeasure contains static functions to access the units of measures globally defined (unitsofmeasure.cfg)
	/// The Asset Management area will use the units of measure to calculate and converse values.
	/// </summary>
	public partial class AssetUnitsOfMeasure
	{
		#region Constants
		/// <summary>
		/// Unit of measure types used to determine which configured unit to retrieve
		/// </summary>
		public const string Length = "LENGTH";
		/// <summary>
		/// These values are matched against the uomType argument in GetConfigUOM; a type not listed
		/// there yields no unit.
		/// </summary>
		public const string Area = "AREA";
		public const string Volume = "VOLUME";
		public const string Time = "TIME";
		public const string Weight = "WEIGHT";
		public const string VolumePerTime = "VOLUMEPERTIME";
		#endregion

		#region Constructor
		/// <summary>
		/// Private constructor keeps the class static-only; all members are accessed through the
		/// type.
		/// </summary>
		private AssetUnitsOfMeasure() {}
		#endregion

		#region Functions
		/// <summary>
		/// Returns the localized string for the uom found in Units_Of_Measure.xml
		/// </summary>
		/// <param name="uomKey">The String containing the unit of measure name</param>
		/// <param name="uomType">The String containing the unit of measure type</param>
		/// <returns>The localized translation of the uom</returns>
		public static string GetLocalizedUOMName(string uomType, string uomKey)
		{
			// An unknown type or key leaves the result as an empty string rather than null, so
			// callers can display it directly.
			string strLocalizedUOMName = "";
			Welririx.Core.Configuration.UnitOfMeasure uom = GetConfigUOM(uomType, uomKey);
			if (uom != null)
				strLocalizedUOMName = uom.UnitName;
			return strLocalizedUOMName;
		}

		/// <summary>
		/// Returns the configured unit of measure for the given type and key
		/// </summary>
		/// <param name="uomKey">The String containing the unit of measure name</param>
		/// <param name="uomType">The String containing the unit of measure type</param>
		/// <returns>The configured uom, or null if none was found</returns>
		public static Welririx.Core.Configuration.UnitOfMeasure GetConfigUOM(string uomType, string uomKey)
		{
			Welririx.Core.Configuration.UnitOfMeasure uom = null;
			// The switch compares strings exactly, so the type must match the constant's
			// upper-case text; any other value falls to default and returns null.
			switch (uomType)
			{
				case AssetUnitsOfMeasure.Length:
					uom = Core.ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(uomKey);
					break;
				case AssetUnitsOfMeasure.Weight:
					uom = Core.ServerApplication.UnitsOfMeasureConfig.GetWeightUnit(uomKey);
					break;
				case AssetUnitsOfMeasure.Time:
					uom = Core.ServerApplication.UnitsOfMeasureConfig.GetTimeUnit(uomKey);
					break;
				case AssetUnitsOfMeasure.Area:
					uom = Core.ServerApplication.UnitsOfMeasureConfig.GetAreaUnit(uomKey);
					break;
				case AssetUnitsOfMeasure.Volume:
					uom = Core.ServerApplication.UnitsOfMeasureConfig.GetVolumeUnit(uomKey);
					break;
				case AssetUnitsOfMeasure.VolumePerTime:
					// VolumePerTime maps to the flow unit lookup, not a volume lookup.
					uom = Core.ServerApplication.UnitsOfMeasureConfig.GetFlowUnit(uomKey);
					break;
				default: break;
			}
			return uom;
		}
		#endregion
	}
	#endregion
}
