using System;
using Welririx.AssetManagement.Water;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.List;
using Welririx.UI.Web;
using Welririx.Website.Utils;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// WMTR Reading Info Viewer
	/// </summary>
	public class WMTRReadingInfoViewerApplet : InfoViewerApplet
	{
		#region Variable declarations
		/// <summary>
		/// Our CompList will know about the components we've created by using these strings
		/// to call the CompList.GetByID function.
		/// </summary>
		private const string m_WATER_METER_READING = "MeterReading";
		#endregion

		#region Moikers
		/// <summary>
		/// Moniker does the Job of creating an object of Welririx.AssetManagement.Water.MeterReading component
		/// </summary>
		private const string m_WATER_METER_READINGMoniker = "Welririx.AssetManagement.Water.MeterReading";

		/// <summary>
		/// Constants defining name of the pages used in this applet 
		/// </summary>
		private const string m_WATER_METER_READINGINFOVIEWERPage = "WMTRReadingInfoViewer.aspx";
		
		#endregion

		#region MemberProperties

		/// <summary>
		/// Member property of the path ex. '/AARForm'
		/// </summary>
		protected override string PageUrl
		{
			get
			{
				// For example, a PagePath of "/AM" gives "/AM/WMTRReadingInfoViewer.aspx".
				return (this.PagePath + "/" + m_WATER_METER_READINGINFOVIEWERPage);
			}
		}		
		#endregion
		#region CleanupState Methods

		/// <summary>
		/// Removes all session variables from Welririx Server session. 
		/// This should be called by the calling applet in all cases of navigation, 
		/// even if control is being passed on.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			// This applet keeps no state values of its own, so only the base cleanup runs.
			base.CleanUpStateSettings();
		}
		#endregion

		#region Set Methods

		/// <summary>
		/// Called once during the applet's Init event.
		/// This method is filling the component Welririx.AssetManagement.Water.MeterReading with empty component.
		/// </summary>		
		protected override Result SetDefaultValues()
		{   
			Result result = Result.Success;

			result += base.SetDefaultValues();
			if (result.IsSuccess) 
			{
				// This empty reading is registered under "MeterReading"; InitView sets its key and
				// InitialLoad loads it.
				IMeterReading oREading = NewComponent(m_WATER_METER_READINGMoniker, CurrentUser) as IMeterReading;
				if (oREading != null)
				{
					CompList.Add(oREading, m_WATER_METER_READING);
				}
			}
			return result;
		}
		#endregion
		#region InitView Methods

		/// <summary>
		/// Initialize the info viewer.  This will just call the InfoViewerPage.
		/// </summary>
		/// <param name="p_ReadingKey">The reading's unique identifier</param>
		public Result InitView(object p_ReadingKey)
		{
			Result result = Result.Success;
			// A null key does nothing and returns success without opening the window.
			if (p_ReadingKey != null)
			{
				// Load Component base from InfoViewer base and set defaults for this InfoViewer applet
				result += InitInfoViewer(p_ReadingKey, m_WATER_METER_READING);

				// Set the ReadingKey for the MeterReading component
				if (result.IsSuccess)
				{
					IMeterReading oREading = CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
					if (oREading != null)
					{
						// The key is stored here, but the reading is loaded only in InitialLoad,
						// when the popup page initializes.
						oREading.ReadingKey = Converter.CastToInt(p_ReadingKey);
					}
					else
					{
						result += new Result(this, (long)ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null MeterReading Object in CompList in InitView()");
					}
				}
				
				if (result.IsSuccess)
				{
					// Launch the popup.
					result += OpenWindow(this.PageUrl, 525, 371);
				}
			}

			// On failure the window is not opened and the accumulated result is returned.
			return result;
		}
		#endregion
		#region InitialLoad Methods

		/// <summary>
		/// InitialLoad first kicks off the info,Loads component store then, updates the member variable for meterReading type
		/// </summary>
		protected override Result InitialLoad()
		{
			// The base load must succeed before the reading is loaded by the key that InitView
			// set.
			Result result = Result.Success;

			// Component Load store
			result += base.InitialLoad();

			// Update the member variable for meterReading type
			if (result.IsSuccess)
			{
				IMeterReading oREading = CompList.GetByID(m_WATER_METER_READING) as IMeterReading;
				if (oREading != null)
				{
					// Load Reading Info
					result += oREading.LoadByKey();

					// A failed load adds a second error result on top of the failure from
					// LoadByKey.
					if (!result.IsSuccess) 
					{
						result += new Result(this, (long)ResultCodesApplet.FAILOperation, ResultSeverity.Error, "MeterReading Object load failed in InitLoad()");								
					}
				}
				else
				{
					result += new Result(this, (long)ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null MeterReading Object in CompList in InitLoad()");
				}
			}				
			return result;
		}
		#endregion
		#region Next button clicked events

		/// <summary>
		/// Occurs when the next button is clicked
		/// </summary>
		/// <param name="p_objReadingKey">The object key</param>
		/// <param name="p_bWindowClosed">Indicates if the window is closed or not</param>
		public override Result InfoNextButtonClicked(object p_objReadingKey, bool p_bWindowClosed)
		{
			Result result = Result.Success;

			// Navigation is left to the base viewer; this override adds nothing.
			result += base.InfoNextButtonClicked(p_objReadingKey, p_bWindowClosed);
			
			return result;
		}
		#endregion
		#region Back button clicked events

		/// <summary>
		/// Occurs when the back button is clicked
		/// </summary>
		/// <param name="p_objReadingKey">The object key</param>
		/// <param name="p_bWindowClosed">Indicates if the window is closed ot not</param>
		public override Result InfoPreviousButtonClicked(object p_objReadingKey, bool p_bWindowClosed)
		{
			Result result = Result.Success;

			// Navigation is left to the base viewer; this override adds nothing.
			result += base.InfoPreviousButtonClicked(p_objReadingKey, p_bWindowClosed);

			return result;
		}
		#endregion

		#region Error Handling Structure

		/// <summary>
		/// AppletResultCodes - To be used when returning server errors.  These override the default
		/// result codes for Applet.AppletResultCodes.
		/// </summary>
		public struct ResultCodesApplet
		{
			/// <summary>
			/// NULLComponent - is returned when a component is null.
			/// </summary>
			public static long NULLComponent = (long)0; 

			/// <summary>
			/// FAILOperation - is returned when a component fails to Load in Welririx.AssetManagement.Water.MeterReading
			/// component.
			/// </summary>
			public static long FAILOperation = (long)1;
		}
		#endregion
	}
}
