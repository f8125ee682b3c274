/*
 * Runs a modal dialog that edits a stored indicator. InitView loads the indicator by key and opens
 * the page only when a record is found, and InitialLoad disables the indicator box. OnSavePerfInds
 * validates the fields, the standard work order and the range, then updates inside a transaction,
 * committing and closing on success or rolling back on failure.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;


namespace Welririx.AssetManagement
{
	public class UpdatePerfIndsSetupApplet : PerfIndsSetupApplet
	{
		public override Result InitView(object PerfIndKey)
		{
			Result l_rResult;
			l_rResult = Result.Success;
			IAssetPerformanceIndicator perf;
			perf = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);
			if (perf != null)
			{
				// The key is unboxed to int, so the caller must pass an int. When the load finds
				// no data, the dialog stays closed and that result is returned.
				perf.PerformanceKey = (int) PerfIndKey;

				l_rResult = perf.LoadByKey();
				if (!l_rResult.IsNoDataFound)
				{
					string l_sTitle = "WidowTitle";
					l_rResult += LoadLocalString(ref l_sTitle, "WindowTitle");
					l_rResult = OpenModalWindow(PagePath + "/PerfIndsSetup.aspx", 436, 436, l_sTitle);
				}
			}	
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

		public Result OnSavePerfInds()
		{
			Result	l_rResult;
			l_rResult = Result.Success;

			if (ValidatePageControls() && ValidStandardWorkOrder())
			{

				IAssetPerformanceIndicator perfInd;
				perfInd = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);
				if (perfInd != null)
				{

					if (perfInd.LowestValue > perfInd.HighestValue)
					{
						string l_sTitle = "HighValueGreaterThanLow";
						l_rResult += LoadLocalString(ref l_sTitle, "HighValueGreaterThanLow");		
						SetValidationMessage("ebHighValue", l_sTitle);
					}
					else
					{	
						l_rResult = perfInd.BeginTransaction();
				
						if (l_rResult.IsSuccess)
						{
							l_rResult += perfInd.Update();

							if (l_rResult.IsSuccess)
							{
								l_rResult += perfInd.CommitTransaction();
								l_rResult += CloseModalView();
							}
							else
							{
								l_rResult += perfInd.RollBackTransaction();
							}
						}
					}

				}

			}
						
			return l_rResult;
		}
	}
}
