using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Inventory;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetAssocPartsApplet.
	/// </summary>
	public class AssetAssocPartsApplet : Welririx.UI.Web.ChildVisualApplet
	{
		#region Protected Fields
		/// <summary>
		/// Component list ID under which the Asset component is registered and later fetched in
		/// InitialLoad.
		/// </summary>
		protected const string m_ASCPARTS = "AssocPartAsset";
		/// <summary>
		/// Starts at 1, and the grid default in InitialLoad uses this value until InitView or state
		/// restore sets the real key.
		/// </summary>
		protected int m_AssetKey = 1;
		protected bool m_HasEditRights = true;
		#endregion

		#region Protected Methods

		/// <summary>
		/// This method will be performed when the page is loaded, retrieving all the applet stateful
		/// settings from a temporary store.
		/// </summary>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		protected override Result RetrieveStateSettings()
		{			
			Result result = base.RetrieveStateSettings();

			// Retrieve applet-specific settings
            m_AssetKey = (System.Int32)GetStateValue("_AssetKey");

			return result;
		}
		
		/// <summary>
		/// This method will be performed when the page is closed, saving all the applet stateful
		/// settings to a temporary storage.
		/// </summary>
		/// <param name="final">True indicates the final save should occur.</param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			// Save applet-specific settings
            SaveStateValue("_AssetKey", m_AssetKey);
		}

		/// <summary>
		/// This method will be performed when the page exists the system permanently, removing
		/// the stateful settings from the system
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			// Clean applet-specific settings
            ClearStateValue("_AssetKey");
            // _HasEditRights is cleared here but not restored in RetrieveStateSettings;
            // InitialLoad reads it straight from state instead.
            ClearStateValue("_HasEditRights");
		}

		/// <summary>
		/// Set any default values used throughout the system
		/// </summary>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			try
			{
				result = base.SetDefaultValues();

				if (CompList != null)
				{
					// Clearing first keeps a repeated SetDefaultValues from registering a second
					// Asset under the same ID.
					CompList.Clear();
				}

				CompList.Add(NewComponent("Welririx.AssetManagement.Asset"), m_ASCPARTS);
			}
			catch (Exception ex)
			{
				OpenErrorBox(ex);
			}

			return result;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Called by the parent applet to open this child applet container applet.
		/// </summary>
		/// <param name="AssetKey">The Asset primary key.</param>
		/// <param name="HasEditRights">Determines whether the user can edit the current associated parts.</param>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		public Result InitView(System.Object AssetKey, bool HasEditRights)
		{
			m_HasEditRights = HasEditRights;
			return InitView(AssetKey);
		}

		/// <summary>
		/// Called by the parent applet to open this child applet container applet.
		/// </summary>
		/// <param name="AssetKey">The Asset primary key.</param>
		/// <returns>A Result object indicating success/failure of the action.</returns>
        public override Result InitView(System.Object AssetKey)
		{
			Result result = Result.Success;

            // Set before OpenWindow so the key is saved with the applet state and restored when
            // the page loads.
            m_AssetKey = Converter.CastToInt(AssetKey);

			result = OpenWindow(PagePath + @"/AssetAssocPartsPage.aspx", 800, 586);
			
			// Saved after the window opens, and InitialLoad reads it from state, because the field
			// itself is not restored from state.
			SaveStateValue("_HasEditRights", m_HasEditRights);

			return result;
		}

		protected override Result InitialLoad()
		{
			Result result = base.InitialLoad();

			IAsset asset = (IAsset)CompList.GetByID(m_ASCPARTS);
			if (asset != null)
			{
				asset.AssetKey = m_AssetKey;
			    result = asset.LoadByKey();
            }

            Grid grid = (Grid)FindControl("gAssocPrt");
			if( grid != null)
			{
				// The unboxing cast throws if InitView never saved _HasEditRights, for example
				// when the applet is not opened through InitView.
				if( !(bool)GetStateValue("_HasEditRights"))
				{
					grid.CanAdd = false;
					grid.CanEdit = false;
					grid.CanDelete = false;
				}

				foreach( GridColumn column in grid.Columns )
				{
					// New grid rows inherit the current asset key, so added parts link to this
					// asset without the user typing it.
					if( column.DisplayName.CompareTo("Asset.AssetKey")==0)
					{
                        column.DefaultValue = (m_AssetKey).ToString();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the part lookup popup for the control that raised the event.
		/// </summary>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		public Result OpenPartPopup()
		{
			// Prefills the popup with whatever the user has typed in the cell that raised the
			// event.
			string partNumber = GetControlValueContaining(VContext.SourceID).ToString();
			return CallChildApplet("Welririx.Inventory.Setup.PartPopupApplet", new EventDelegate(PartPopupClosed), new object[]{partNumber});
		}

		/// <summary>
		/// Called when the part lookup popup closes; fills the selected part into the grid editor row.
		/// </summary>
		/// <param name="info">The selected part number, or a boolean when cancelled.</param>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		public Result PartPopupClosed(params object[] info)
		{
			Result result = Result.Success;

			// A bool in info[0] means the popup was cancelled, so the editor row is left
			// unchanged.
			if (info != null && info.Length > 0 && !(info[0] is bool))
			{
				string partNumber = info[0].ToString();
				string description = "";

				IPartCatalog part = (IPartCatalog)NewComponent("Welririx.Inventory.PartCatalog");
				if (part != null)
				{
					part.PartNumber = partNumber;
					result += part.Load();
					// If the part is not found, the description stays empty, but the typed part
					// number is still written to the row.
					if (result.IsSuccess && !result.IsNoDataFound)
					{
						description = part.Description;
					}
				}

				string gridName = GetDecoratedName("gAssocPrt");
				GridState gridState = (GridState)GetControlValue(gridName);
				// Writes into the row currently being edited, not into a saved record.
				gridState.SetCellValue("_EDITOR_RECORD_", gridState.Columns["gcPrtNo"], partNumber);
				gridState.SetCellValue("_EDITOR_RECORD_", gridState.Columns["gcPrtDesc"], description);
			}

			return result;
		}
		#endregion
    }
}
