/*
 * Holds the settings of a unit scheduled maintenance task as public fields that XmlSerializer
 * writes and reads for the applet's XML config.
 */
using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Task configuration for UnitScheduleMaintenance.
	/// </summary>
	[Serializable]public class UnitScheduleMaintenanceConfig
	{
		/// <summary>
		/// Numbers start at 0 and strings at empty, so an unconfigured task has no null fields.
		/// </summary>
		public int AssetType = 0;
		public int Asset = 0;

		public string Activity = string.Empty;
		public string Priority = string.Empty;
		public string AssignTo = string.Empty;
		public string Responsibility = string.Empty;
		public string Authorization = string.Empty;
		public string ScheduleGroup = string.Empty;
		public string MaintenanceType = string.Empty;
		public string Source = string.Empty;
		public string Project = string.Empty;

		public int DaysInAdvance = 0;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create the object when
		/// deserializing.
		/// </summary>
		public UnitScheduleMaintenanceConfig()
		{
		}
	}
}
