/*
 * Runs a modal dialog that adds a performance indicator to a collection held by the parent applet,
 * without writing to storage. InitView opens the shared setup page. InitialLoad sets the
 * indicator's work-order option to Always before the base class sets field requirements.
 * OnSavePerfInds validates the fields, rejects a duplicate code and checks the value range, then
 * adds the indicator to the parent's collection and closes the dialog.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;


namespace Welririx.AssetManagement
{
	public class AddCollPerfIndsSetupApplet : PerfIndsSetupApplet
	{
		public override Result InitView()
		{
			Result	l_rResult;
			l_rResult = Result.Success;	
		
			string l_sTitle = "WidowTitle";
			l_rResult += LoadLocalString(ref l_sTitle, "WindowTitle");
			l_rResult = OpenModalWindow(PagePath + "/PerfIndsSetup.aspx", 436, 436, l_sTitle);
				
			return l_rResult;	
		}

		/// <summary>
		/// The option is set before calling the base, because the base InitialLoad runs
		/// OnChangeWOOption, which marks the activity box as required only when the option is
		/// Always.
		/// </summary>
		protected override Result InitialLoad()
		{	
			Result l_rResult = Result.Success;
			
			IAssetPerformanceIndicator perf;
			perf = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);

			if (perf != null)
			{			
				perf.CreateWorkOrder = AlwaysConfirmNever.Always;
			}

			l_rResult = base.InitialLoad();
			
			return l_rResult;
		}

		public Result OnSavePerfInds()
		{
			Result	l_rResult;
			l_rResult = Result.Success;
			Boolean result = true;

			if (ValidatePageControls() && ValidStandardWorkOrder())
			{
 
				IAssetPerformanceIndicatorCollection PerfIndColl;
				PerfIndColl = (IAssetPerformanceIndicatorCollection) GetDelegateProperty(ParentDelegate, "PerfIndCollection");
				IAssetPerformanceIndicator perfInd;
				perfInd = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);
				if (perfInd != null && PerfIndColl != null)
				{
					// Codes are compared as plain strings. The first match flags a duplicate, puts
					// the message on the indicator box and stops the scan.
					foreach (IAssetPerformanceIndicator perfIndApplied in PerfIndColl)
					{
						if (perfIndApplied.Code.Code == perfInd.Code.Code)
						{
							result = false;

							string l_sTitle = "DuplicateIndicator";
							l_rResult += LoadLocalString(ref l_sTitle, "DuplicateIndicator");		
							SetValidationMessage("ebIndicator", l_sTitle);
							
							break;
						}
					}
		
					if (result)
					{
						// Equal values pass. For example, low 5 with high 5 is added, while low 6
						// with high 5 puts the message on the high-value box.
						if (perfInd.LowestValue > perfInd.HighestValue)
						{
							string l_sTitle = "HighValueGreaterThanLow";
							l_rResult += LoadLocalString(ref l_sTitle, "HighValueGreaterThanLow");		
							SetValidationMessage("ebHighValue", l_sTitle);
						}
						else
						{	
							l_rResult = PerfIndColl.Add(perfInd);
				
							l_rResult += CloseModalView();
						}
					}
				}	
		
			}
			
			return l_rResult;
		}
	}
}
