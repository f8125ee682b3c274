using	System;
using	System.Web;
using	Welririx.Core;
using	Welririx.Core.Business;
using	Welririx.UI.Web;
using	Welririx.UI.Web.Events;
using	Welririx.UI.Web.Controls;
using	Welririx.AssetManagement;
using	Welririx.WorkManagement;
using	System.Collections;
using	System.Data;

namespace Welririx.AssetManagement
{
	///<summary>
	///This class is displaying all the LOS effected assets as a grid. Shows asset key, id,
	///type and description. Right click on the grid asset row has an option
	///to open asset infoviewer.
	///</summary>
	public class LOSEffectedAssetsApplet : ChildVisualApplet
	{
		#region member variables
		/// <summary>
		/// Each element is an ArrayList for one asset, and index 1 holds the asset key.
		/// </summary>
		private ArrayList	m_alAssets;
		private int m_iAssetsEffected;
		#endregion

		#region ApplicationSettings

		///<summary>
		/// Save if user click reset button or go back to group project applet
		///</summary>
		protected override void 
			SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			//local variables
			SaveStateValue("m_alAssets", m_alAssets);
			SaveStateValue("m_iAssetsEffected", m_iAssetsEffected);

		}

		///<summary>
		/// Retrieves all variables from the saved state
		///</summary>
		protected override  Result 
			RetrieveStateSettings()
		{
			Result result = Result.Success;
			result += base.RetrieveStateSettings();

			//local variables
			m_alAssets = (ArrayList) GetStateValue("m_alAssets");
			m_iAssetsEffected = (int) GetStateValue("m_iAssetsEffected");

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
			ClearStateValue("m_iAssetsEffected");
		}
		#endregion ApplicationSettings

		#region window management
		public Result InitView (ArrayList alAssets, int iAssetsEffected)
		{
			Result result = Result.Success;

			// The window is opened before the fields are stored. The fields are saved with the
			// rest of the state, and they are read later in InitialLoad.
			result	+= this.OpenWindow(PagePath + "/LOSCalculator/LOSEffectAssets" + ASPXExtension, 450, 436);
			if(alAssets != null)
				m_alAssets = alAssets;
			m_iAssetsEffected = iAssetsEffected;

			return result;
		}
		#endregion

		#region Load and Save Methods

		protected override Result InitialLoad()
		{		
			Result result = Result.Success;

			DataTable dt = new DataTable();

			dt.Columns.Add("gcAssetKey", typeof(int) );
			dt.Columns.Add("gcAssetID", typeof(string) );
			dt.Columns.Add("gcAssetType", typeof(string) );
			dt.Columns.Add("gcDescription", typeof(string) );

			// Retrieve the assets: asset id, asset type and description
			if ( m_alAssets!=null )
			{
				IAsset asset = (IAsset) this.NewComponent ("Welririx.AssetManagement.Asset");
					
				if (asset!=null)
				{
					// The loop runs up to m_iAssetsEffected rather than the list count, so that
					// value must not exceed m_alAssets.Count.
					for (int i=0;i<m_iAssetsEffected;++i)
					{
						ArrayList	alAsset=(ArrayList) m_alAssets[i];

						int key=Converter.CastToInt(alAsset [1]);
						// One asset component is reused for every row, and only its key changes
						// before each load.
						asset.AssetKey = key;
						Result loadResult = asset.LoadByKey();
						result+=loadResult;

						// result accumulates across the loop; this check uses only this
						// row's load.
						if (loadResult.IsSuccess)
							dt.Rows.Add (new object[] {key, asset.ID, asset.AssetType.ComponentTypeCode, asset.UnitDesc});			
					}
				}
			}

			Grid grid = (Grid)this.FindControl("gdAssets");
			if (grid!=null)
			{
				result+=grid.AddData (dt, false);
			}

			return result;
		}


		/// <summary>
		/// set "global" variables to their defaults, used only when a new instance of this applet is created
		/// </summary>
		protected override Welririx.Core.Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

			return result;
		}

		#endregion

		#region Menu event
		public Welririx.Core.Result OpenAssetInfoviewer (object iAssetKey)
		{
			Result result = Result.Success;

			// Only boxed int keys open the viewer. Any other value is ignored silently and still
			// returns Success.
			if (iAssetKey is int)
			{
				result += CallChildApplet("Welririx.AssetManagement.AssetInfoViewerApplet",
					null, new object[] {iAssetKey});
			}

			return result;
		}
		#endregion

	}
}
