using System;
using Welririx.Core;
using Welririx.AssetManagement;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Controls.Charts;
using Welririx.WorkManagement;
using System.Collections;

namespace Welririx.AssetManagement
{
	///<summary>
	///This class is used to display the LOS results graph from Calculate LOS
	///</summary>
	public class LOSGraphApplet :	ChildVisualApplet
	{
		#region member variables
		/// <summary>
		/// Stays at its default unless an InitView call supplies a date; it is shown in the present
		/// chart title.
		/// </summary>
		private DateTime m_calculationDate = NullDefault.DateTimeDefault;
		private string   m_indexName = "";
		#endregion

		/// <summary>
		/// Each element is itself an ArrayList for one asset. Index 0 is read for the projected
		/// chart, index 1 is the asset key and index 2 is read for the present chart and the range
		/// check.
		/// </summary>
		private ArrayList m_alAssets;
		private double m_dMinLOS;
		private double m_dMaxLOS;

		#region ApplicationSettings

		///<summary>
		/// Save all my asset id if user click reset button and the calculate graph after we go
		/// back to our modify LOS applet
		///</summary>
		protected override void 
			SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			//local variables
			SaveStateValue("m_alAssets", m_alAssets);
			SaveStateValue("m_dMinLOS", m_dMinLOS);
			SaveStateValue("m_dMaxLOS", m_dMaxLOS);
			SaveStateValue("m_calculationDate", m_calculationDate);
			SaveStateValue("m_indexName", m_indexName);
		}

		///<summary>
		/// Retrieves all variables from the saved state
		///</summary>
		protected override  Result 
			RetrieveStateSettings()
		{
			Result result = Result.Success;
			// The base state is restored first and folded into the result, but the local values
			// below are read whatever it returned.
			result += base.RetrieveStateSettings();

			//local variables
			m_alAssets = (ArrayList) GetStateValue("m_alAssets");
			// These are unboxing casts, so this depends on SaveStateSettings having stored all
			// five values earlier in the session.
			m_dMinLOS = (double) GetStateValue("m_dMinLOS");
			m_dMaxLOS = (double) GetStateValue("m_dMaxLOS");
			m_calculationDate = (DateTime) GetStateValue("m_calculationDate");
			m_indexName = (string) GetStateValue("m_indexName");

			return result;
		}

		///<summary>
		///Cleans up local statve settings when exiting
		///</summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			//local variables
			ClearStateValue("m_alAssets");
			ClearStateValue("m_dMinLOS");
			ClearStateValue("m_dMaxLOS");
			ClearStateValue("m_calculationDate");
			ClearStateValue("m_indexName");
		}

		///<summary>
		///set "global" variables to their defaults, used only when a new instance of this applet is created
		///</summary>
		protected override Result 
			SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

			return result;
		}
		#endregion ApplicationSettings
		#region window management
		public Result InitView (ArrayList alAssets, double minLOS, double maxLOS, DateTime calculationDate, string indexName)
		{
			Result result = Result.Success;
			// A null list keeps whatever list was already held, so a later call does not wipe the
			// assets.
			if(alAssets != null)
				m_alAssets = alAssets;
			m_indexName = indexName;
			m_dMaxLOS = maxLOS;
			m_dMinLOS = minLOS;
			m_calculationDate = calculationDate;

			result	+= this.OpenWindow(PagePath + "/LOSCalculator/LOSGraph" + ASPXExtension, 725, 661);
			
			return result;
		}

		/// <summary>
		/// This overload leaves m_indexName as it was, so the out-of-range warnings show the
		/// earlier or default index name.
		/// </summary>
		public Result InitView (ArrayList alAssets, double minLOS, double maxLOS, DateTime calculationDate)
		{
			Result result = Result.Success;
			if(alAssets != null)
				m_alAssets = alAssets;
			m_dMaxLOS = maxLOS;
			m_dMinLOS = minLOS;
			m_calculationDate = calculationDate;

			result	+= this.OpenWindow(PagePath + "/LOSCalculator/LOSGraph" + ASPXExtension, 725, 661);
			
			return result;
		}
		#endregion
		#region Load and Save Methods

		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			string strText1="";

			// The range check runs before the charts are built, but its codes are only acted on
			// after both charts have been drawn.
			result += PreCheckPresentIndexRanges(m_dMinLOS, m_dMaxLOS);

			ChartControl Chart1 = (ChartControl)this.FindControl("cPresent");
			BarChart	leftChart;
			if (Chart1 != null)
			{
				leftChart = new BarChart();
				Chart1.Chart= leftChart;
				result += base.LoadLocalString(ref strText1, "LOSResultsCurrent");
				leftChart.Title=strText1 + " " +m_calculationDate.ToShortDateString ();
				strText1="LOSValue";
				result+=LoadLocalString (ref strText1, strText1);
				leftChart.XLabel=strText1;
				strText1="AssetUnit";
				result+=LoadLocalString (ref strText1, strText1);
				leftChart.YLabel=strText1;
				result += BuildChartData (leftChart, true, m_dMinLOS, m_dMaxLOS);
			}

			ChartControl Chart2 = (ChartControl)this.FindControl("cProjected");
			BarChart rightChart;
			if (Chart2 != null)
			{
				rightChart = new BarChart();
				Chart2.Chart= rightChart;
				// Unlike the present chart, the resource key is passed directly here, so the value
				// left in strText1 by the first chart does not matter.
				result  += LoadLocalString (ref strText1, "LOSResultsAfter");
				rightChart.Title=strText1;
				result+=LoadLocalString (ref strText1, "LOSValue");
				rightChart.XLabel=strText1;
				result+=LoadLocalString (ref strText1, "AssetUnit");
				rightChart.YLabel=strText1;
				result += BuildChartData (rightChart, false, m_dMinLOS, m_dMaxLOS);
			}

			// These two codes come only from PreCheckPresentIndexRanges. At most one of them is
			// set, because all assets out of range and some out of range exclude each other.
			if (result.HasCode (9126998))
				base.OpenMessageBox(base.LoadLocalString("IndexSomeDataAreOutRange", m_indexName), CmdShowMessageBox.MessageBoxType.Warning);
			if (result.HasCode (9126997))
				base.OpenMessageBox(base.LoadLocalString("IndexAllDataAreOutRange", m_indexName), CmdShowMessageBox.MessageBoxType.Warning);

			return result;
		}

		/// <summary>
		/// Build bar chart using present or projected data.
		/// </summary>
		/// <param name="bPresent">True for present data, otherwise projected.</param>
		public Result BuildChartData (BarChart chart, bool bPresent, double minLOS, double maxLOS)
		{
			Result result = Result.Success;
			// This is ten bars by default. When maxLOS is below 10, it uses one bar per whole unit
			// of maxLOS. A maxLOS below 1 truncates to 0, and then no bars are drawn.
			int barCount = 10;
			if (maxLOS < 10)
				barCount = (int)maxLOS;
			if (barCount > 0)
			{
				// This is the bar width, rounded up to a whole number and never below 1. For example,
				// min 0 and max 50 give a width of 5, and min 0 and max 3 give a width of 1.
				double barRes = Math.Ceiling ((maxLOS - minLOS)/barCount);
				if (barRes < 1)
					barRes = 1;
				// So as the format string won't have something like "0.00" 
				int decimalPlaces = (int) Math.Max (0.0, -Math.Floor (Math.Log10(barRes)));
				string strFormat = "0." + new string ('0', decimalPlaces);
				BarChart.BarChartItem chartItem = new BarChart.BarChartItem ();
				chart.Items.Add (chartItem);
				int assetUnits;
				string strStart = minLOS.ToString(strFormat);
				string strEnd = "";
				// The loop runs from 0 to barCount inclusive, which gives barCount + 1 bars. For
				// min 0, max 50 and width 5, the last bar is labelled "50 - 55", so assets sitting
				// exactly on maxLOS are still counted.
				for (int i=0; i<=barCount; i++)
				{
					// All bars go into one chart item, so the values line up by position with the
					// XLabels added in the same pass.
					result += GetAssetUnitsForLOS (minLOS + i*barRes, out assetUnits, bPresent, barRes);
					chartItem.Values.Add ( (double)assetUnits);
					strEnd = ( minLOS + (i + 1)*barRes).ToString(strFormat);
					string strResolution = strStart + " - " + strEnd;
					chart.XLabels.Add (strResolution);
					// The end label of each bar becomes the start label of the next one, so the
					// labels join up without gaps.
					strStart = strEnd;
				}
			}
			return result;


		}
	
		public Result PreCheckPresentIndexRanges (double minLOS, double maxLOS)
		{
			Result	result = Result.Success;
			int nCountWarning = 0;
			if (m_alAssets!=null)
			{
				for (int i=0;i<m_alAssets.Count;++i)
				{
					ArrayList	alAsset=(ArrayList) m_alAssets[i];

					//A list of all affected assets and their new LOSD and LOSP.
					//LOSD is a string. We want to check to make sure that given min and max
					//range covers all the data to be shown.
					double dProjected=Converter.CastToDouble (alAsset [2]);
					// Only index 2, the present value, is checked. The projected value at index 0
					// is never range-checked.
					if ((dProjected<minLOS)||(dProjected>maxLOS))
						nCountWarning++;
				}
			}
			if (nCountWarning>0)
			{
				// If every asset is outside the range, the result is 9126997, which InitialLoad
				// treats as all data out of range. Otherwise it is 9126998, treated as some data
				// out of range.
				if (nCountWarning==m_alAssets.Count)
					result +=new Result (9126997, ResultSeverity.Error);
				else
					result += new Result (9126998, ResultSeverity.Error);
			}

			return result;
		}


		public Result GetAssetUnitsForLOS (double LOS, out int iAssetUnits, bool bPresent, double resolution)
		{
			Result result = Result.Success;
		
			iAssetUnits = 0;
			if (m_alAssets!=null)
			{
				
				for (int i=0;i<m_alAssets.Count;++i)
				{
					ArrayList	alAsset=(ArrayList) m_alAssets[i];
             
					
					// Spatial Index returns two decimals but our debframe returns as string.  
					// This can cause unknown data type.
					double dProjected;
					if (bPresent)
						dProjected =Converter.CastToDouble (alAsset [2]);  // present
					else
						dProjected = Converter.CastToDouble (alAsset[0]);  // Old LOSD

					// Each bucket includes its lower bound and excludes its upper bound, [LOS, LOS
					// + resolution), so a value on a boundary is counted in exactly one bar.
					if (dProjected>=LOS && dProjected<(LOS + resolution))
						iAssetUnits+=1;
					
				}
			}
			return result;
		}
		#endregion
	}
}
