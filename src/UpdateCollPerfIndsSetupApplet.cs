/*
 * Runs a modal dialog that edits an indicator already held in the parent applet's in-memory
 * collection. InitView stores the original code in state as PERFCODE and copies the matching entry
 * into the dialog's indicator. InitialLoad disables the indicator box so the code cannot change.
 * OnSavePerfInds checks the range, copies the edited values back onto the entry with the stored
 * code and closes; nothing is written to storage.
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
	public class UpdateCollPerfIndsSetupApplet : PerfIndsSetupApplet
	{
		public override Result InitView(object PerfCode)
		{
			Result l_rResult;
			l_rResult = Result.Success;
			
			SaveStateValue("PERFCODE", PerfCode);

			IAssetPerformanceIndicatorCollection PerfIndColl;
			PerfIndColl = (IAssetPerformanceIndicatorCollection) GetDelegateProperty(ParentDelegate, "PerfIndCollection");
			IAssetPerformanceIndicator perf;
			perf = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);
			if (perf != null && PerfIndColl != null)
			{
				foreach (IAssetPerformanceIndicator PerfAdded in PerfIndColl)
				{
					// The key is compared through ToString, so it matches whenever its text equals
					// the entry's code.
					if (PerfAdded.Code.Code == PerfCode.ToString())
					{
						perf.CopyFrom(PerfAdded);
						break;
					}
				}
			}	

			string l_sTitle = "WidowTitle";
			l_rResult += LoadLocalString(ref l_sTitle, "WindowTitle");
			l_rResult = OpenModalWindow(PagePath + "/PerfIndsSetup.aspx", 436, 436, l_sTitle);

			return l_rResult;	
		}

		protected override Result InitialLoad()
		{	
			Result l_rResult = Result.Success;

			EditBox ebIndicator = (EditBox)FindControl("ebIndicator");
			if (ebIndicator != null)
			{
				ebIndicator.Enabled = false;
			}

			l_rResult = base.InitialLoad();

			return l_rResult;
		}

		protected override void CleanUpStateSettings ()
		{
			base.CleanUpStateSettings ();

			this.ClearStateValue ("PERFCODE");
		}

		public Result OnSavePerfInds()
		{
			Result	l_rResult;
			l_rResult = Result.Success;
			string strOldCode = ((Object)GetStateValue("PERFCODE")).ToString();
	
			if (ValidatePageControls() && ValidStandardWorkOrder())
			{
 
				IAssetPerformanceIndicatorCollection PerfIndColl;
				PerfIndColl = (IAssetPerformanceIndicatorCollection) GetDelegateProperty(ParentDelegate, "PerfIndCollection");
				IAssetPerformanceIndicator perf;
				perf = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);
				if (perf != null)
				{
					if (perf.LowestValue > perf.HighestValue)
					{
						string l_sTitle = "HighValueGreaterThanLow";
						l_rResult += LoadLocalString(ref l_sTitle, "HighValueGreaterThanLow");		
						SetValidationMessage("ebHighValue", l_sTitle);
					}
					else
					{
						// Only the high and low values, the unit of measure code, the work-order
						// option and the activity code are copied, so the entry keeps its own
						// code. The dialog closes even when no entry matches the old code.
						foreach (IAssetPerformanceIndicator PerfAdded in PerfIndColl)
						{
							if (PerfAdded.Code.Code == strOldCode.ToString())
							{
								PerfAdded.HighestValue = perf.HighestValue;
								PerfAdded.LowestValue = perf.LowestValue;
								PerfAdded.UnitOfMeasure.Code = perf.UnitOfMeasure.Code;
								PerfAdded.CreateWorkOrder = perf.CreateWorkOrder;
								PerfAdded.Activity.ActivityCode = perf.Activity.ActivityCode;
								break;
							}
						}
						l_rResult += CloseModalView();
					}
				}	
		
			}

			
			return l_rResult;
		}
	}
}
