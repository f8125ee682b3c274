/*
 * A detail applet for an inspection type that shows the inspection indexes linked to it and lets
 * the user link more. InitViewEx turns the passed key into the inspection type key, loads the
 * index collection for it, sets the primary key, and then calls the base InitViewEx. The
 * inspection type key is kept in a field that is saved to state, while the asset type property
 * reads and writes the state store directly. LinkServIndexToInspType opens an index picker for the
 * asset type. Its callback adds a link for each selected index not already linked, reloading the
 * collection and refreshing the grids.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;


namespace Welririx.AssetManagement {
	public class AssetServiceInspIndexInfoApplet : BrowserDetailApplet {
        #region Module overridable properties
        protected virtual string m_MON_SERVINSPNDX { get { return ""; } }
        protected virtual string m_APPLETPATH { get { return "/../AssetManagementApplet/"; } }
        /// <summary>
        /// ID of the displayed index collection. It is loaded in InitViewEx and reloaded after each
        /// successful add.
        /// </summary>
        protected const string m_CL_INSPINDXS = "InspIndexes";
    
        /// <summary> 
        /// Key to retrieve the asset type from the state.
        /// </summary>
        private const string _assetTypeState = "assetType";
    
        /// <summary> 
        /// Default value for the asset type. Override this value to change the defaults.
        /// </summary>
        protected virtual int m_AssetType { get{ return 1; } }
        #region Asset Type related
        
        /// <summary>
        /// Retrieves or Stores the asset type in the state
        /// </summary>
        private int _assetType {
            // Every read unboxes the stored value from state, and every write goes straight to
            // state.
            get{return (int) GetStateValue(_assetTypeState); }
            set{SaveStateValue(_assetTypeState , value); }
        }
        #endregion Asset Type related
		#endregion
        /// <summary>
        /// Filled from the key in InitViewEx and restored from state. It filters the index loads
        /// and is the type every new link points to.
        /// </summary>
        private int inspTypeKey;
        #region Override Properties

		protected override string PageUrl
		{
            get { return PagePath + m_APPLETPATH + "Inspections/AssetServiceInspIndexInfo.ascx"; }
		}
		#region DefaultValues and State Settings
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();
			return result;
		}
        #endregion

        #region State Related
		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();
            inspTypeKey = (int)GetStateValue("inspTypeKey");
			return result;
		}

		protected override void SaveStateSettings( Boolean final )
		{
            // The key is saved before the base save runs.
            SaveStateValue("inspTypeKey", inspTypeKey);
			base.SaveStateSettings(final);
		}

		protected override void CleanUpStateSettings()
		{
            ClearStateValue("inspTypeKey");
            // The asset type is cleared here, but it is not saved in SaveStateSettings, because
            // its property writes to state on assignment.
            ClearStateValue(_assetTypeState);
			base.CleanUpStateSettings();
		}
        #endregion 
		#endregion
        #region InitView

        /// <summary>
        /// Initializes the view with the parameters passed in
        /// </summary>
        /// <param name="key">Key to edit</param>
        /// # <param name="id">An Optional id for the Applet</param>
        /// # <param name="assetType">Name of the calling asset type</param>
        /// <returns>Success (or error)</returns>
        public Result InitViewEx(object key, string id , int assetType)
        {
            Result result = Result.Success;
            // Stored first, even when the key is null or of an unsupported type.
            _assetType = assetType;
            // A null key skips the load and leaves PrimaryKey unchanged, going straight to the
            // base InitViewEx.
            if (key != null)
            {
                if (key is string)
                {
                    // A string "12" gives 12, while a non-numeric string makes int.Parse throw.
                    inspTypeKey = int.Parse((string)key);
                }
                else
                {
                    if (key is int)
                    {
                        inspTypeKey = (int)key;
                    }
                    else
                    {
                        // Any other key type, such as long, shows a message and returns
                        // NoDataFound without running the base initialisation.
                        OpenMessageBox("Check the key's type.");
                        result = Result.NoDataFound;
                        return result;
                    }
                }
                IComponentCollection collIndexes = CompList.GetByID(m_CL_INSPINDXS) as IComponentCollection;
                result = collIndexes.Clear();
                if (result.IsSuccess)
                {
                    collIndexes.SetProperty("InspectionType", inspTypeKey);
                    result = collIndexes.Load();
                }

                // PrimaryKey becomes the type key only when the load succeeded and found data. For
                // example, key 12 with no linked indexes gives PrimaryKey 1. The base call then
                // replaces this result.
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    PrimaryKey = inspTypeKey;
                }
                else
                {
                    PrimaryKey = 1;
                }
            }
            result = InitViewEx(key, id);
            return result;
        }
        #endregion

		#region OnValidate
		/// <summary> 
		/// Allows you to do custom validation against the state of the applet
		/// </summary>
		public override Result OnValidate()
		{
			// No checks are made, so validation always succeeds.
			Result result = Result.Success;

			return result;
		}		
		#endregion 

        #region Linking Inspection Indexes
        public Result LinkServIndexToInspType()
        {
            Result result = Result.Success;
            EventDelegate evDelegate = new EventDelegate(AddServInspTypeIndex);
            // The asset type is passed to the picker, whose grid state comes back to
            // AddServInspTypeIndex.
            result = CallChildApplet("Welririx.AssetManagement.AssetConditionIndexInfoApplet", evDelegate, _assetType);
            return result;
        }

        /// <summary>
        /// The grid returns the selected service type indexes from the Indexes available.
        /// Method links the Index to the Service Type
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Result AddServInspTypeIndex(params object[] obj)
        {
            Result result = Result.Success;
            if (obj.Length > 0)
            {
                GridState gridState = (GridState)obj[0];
                // One query collection is reused for every selected row, with its filters reset on
                // each pass.
                IComponentCollection collIndex = NewComponent(m_MON_SERVINSPNDX + "Collection") as IComponentCollection;
                foreach (GridState.GridRow indexRow in gridState.SelectedRows)
                {
                    // Each selected row's InspectionIndexKey cell is unboxed as int.
                    int indexKey = (int)indexRow.Cells.GetByInternalColumnID("InspectionIndexKey").Value;
                    collIndex.SetProperty("Index", indexKey);
                    collIndex.SetProperty("InspectionType", inspTypeKey);
                    // A successful load that finds no data means this index is not yet linked to
                    // the type.
                    Result loadResult = collIndex.Load();
                    // Only add the Index if it doesnt already exist for the Service
                    if (loadResult.IsSuccess && loadResult.IsNoDataFound )
                    {
                        IComponent newInd = NewComponent(m_MON_SERVINSPNDX, CurrentUser);
                        newInd.SetProperty("InspectionType.InspectionTypeKey", inspTypeKey);
                        newInd.SetProperty("Index.InspectionIndexKey", indexKey);
                        // Add results are combined with +=, and the collection reload and grid
                        // refresh are guarded by the combined result.
                        result += newInd.Add();
                        if (result.IsSuccess)
                        {
                            IComponentCollection collInd = CompList.GetByID(m_CL_INSPINDXS) as IComponentCollection;
                            collInd.Load();
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    UpdateGridStates();
                }  
            }
            return result;
        }
        #endregion

    }
}
