/*
 * Runs a modal dialog that adds a performance indicator directly to a stored asset. InitView keeps
 * the asset key in state under ASSETKEY, OnSavePerfInds reads it back, and CleanUpStateSettings
 * clears it. On save, the asset's stored indicators are loaded so a duplicate code can be
 * rejected. The value range is then checked, and the indicator is added inside its own
 * transaction, which is committed on success or rolled back on failure.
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
	public class AddPerfIndsSetupApplet : PerfIndsSetupApplet
	{
		public override Result InitView(object AssetKey)
		{
			Result	l_rResult;
			l_rResult = Result.Success;	
			SaveStateValue("ASSETKEY", AssetKey);
			string l_sTitle = "WidowTitle";
			l_rResult += LoadLocalString(ref l_sTitle, "WindowTitle");
			l_rResult = OpenModalWindow(PagePath + "/PerfIndsSetup.aspx", 436, 436, l_sTitle);
				
			return l_rResult;	
		}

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

		protected override void CleanUpStateSettings ()
		{
			base.CleanUpStateSettings ();

			this.ClearStateValue ("ASSETKEY");
		}


		public Result OnSavePerfInds()
		{
			Result	l_rResult;
			l_rResult = Result.Success;
			Boolean result = true;

			
			// The state value is unboxed to Int32, so InitView must have received an int key. A
			// missing value or one of another type throws here.
			int nAssetID = (Int32)GetStateValue("ASSETKEY");

			if (ValidatePageControls() && ValidStandardWorkOrder())
			{

				IAssetPerformanceIndicator perfInd;
				perfInd = (IAssetPerformanceIndicator) CompList.GetByID(m_PERF);
				if (perfInd != null)
				{
					// When the key is 1 or less, nothing is saved and no message is shown.
					if (nAssetID > 1)
					{
						IAssetPerformanceIndicatorCollection PerfIndColl;
						PerfIndColl = (IAssetPerformanceIndicatorCollection) NewComponent("Welririx.AssetManagement.AssetPerformanceIndicatorCollection");
						if ( PerfIndColl != null )
						{	
							PerfIndColl.Asset = nAssetID;

							PerfIndColl.Load();
		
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

						}

						if(result)
						{
							perfInd.Asset.AssetKey = nAssetID;

							if (perfInd.LowestValue > perfInd.HighestValue)
							{
								string l_sTitle = "HighValueGreaterThanLow";
								l_rResult += LoadLocalString(ref l_sTitle, "HighValueGreaterThanLow");		
								SetValidationMessage("ebHighValue", l_sTitle);
							}
							else
							{	
								// The dialog closes only after a successful commit, so a failed
								// add rolls back and leaves the dialog open for another try.
								l_rResult = perfInd.BeginTransaction();
				
								if (l_rResult.IsSuccess)
								{
									l_rResult += perfInd.Add();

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
				}
		
			}
			
			return l_rResult;
		}
	}
}
