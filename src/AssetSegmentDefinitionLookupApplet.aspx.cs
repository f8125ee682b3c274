/*
 * Drives the asset segment definition search screen, which hosts the lookup user control. It works
 * in two modes, chosen by whether ParentDelegate is set. On its own it hides the Select button.
 * Opened by a parent, it forces single-row selection and returns the chosen key through
 * CloseModalView. Create and zoom open child applets with AddSegmentDefn as their callback, which
 * re-runs the search so the grid reflects changes. Each handler sums Results with += and shows
 * exceptions in an error box instead of throwing.
 */
namespace Welririx.AssetManagement{
	using System;
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;

	public class AssetSegmentDefinitionLookupApplet : Welririx.Search.SearchApplet {
		protected const string _COMPONENT = "Welririx.AssetManagement.AssetSegmentDefinition";
		/// <summary>
		/// Appended to PagePath to locate the lookup control's markup.
		/// </summary>
		protected const string _PAGE_LOOKUP = "/AssetSegmentDefinitionLookup.ascx";
	
		/// <summary>
		/// Both branches load the same control. Only the arguments passed to the base InitView
		/// differ between standalone and child use.
		/// </summary>
		public override Result InitView()
		{
			DefaultTitle = LoadLocalString("AssetSegmentTitle");
			if (ParentDelegate == null){
				return base.InitView(false, this.PagePath + _PAGE_LOOKUP);
			}
			else{
				return base.InitView(true, false, this.PagePath +_PAGE_LOOKUP);
			}
		}


		protected override Result InitialLoad() 
		{ 
			Result result = Result.Success;
			if (ParentDelegate == null) {
				NavigationBar navBar = FindControl("NavBar") as NavigationBar;

				Button selectButton = navBar.FindControl("btnSelect") as Button;
				if (selectButton != null) {
					selectButton.Visible = false;
				}

			}else {
				NavigationBar navBar = FindControl("NavBar") as NavigationBar;
				Grid grid = FindControl("gAssetSegmentDefn") as Grid;
				// In child mode only one row can be selected, so OnSelect hands back at most one
				// key.
				if (grid != null) 
					grid.MultiSelect = false;
			}
			// The base load runs before the first search, and both Results are combined, so a
			// failure in either shows in the returned Result.
			result += base.InitialLoad();
			result += PerformSearch(); 
			return result; 
		} 


		/// <summary>
		/// This is the callback given to child applets. It ignores its parameters and only
		/// refreshes the grid.
		/// </summary>
		public Result AddSegmentDefn(object parameters) {
			Result result = Result.Success;
			result += PerformSearch();
			return result;
		}


		public Result OnAddSegmentDefn() {
			Result result = Result.Success;
			try {
				result += CallChildApplet("Welririx.AssetManagement.AssetSegmentDefinitionCreateApplet", new EventDelegate(AddSegmentDefn));
			}
			catch (Exception exc) {
				OpenErrorBox(exc);
			}
			return result;
		}


		/// <summary>
		/// Only DeletedKeys[0] is handled: with two rows marked deleted, just the first is removed.
		/// The record is loaded by key before Delete so the component acts on loaded data.
		/// </summary>
		public Result OnDeleteSegmentDefn(params object[] keys) {
			Result result = Result.Success;
			try {
				IAssetSegmentDefinition segmentDefn = ServerApplication.NewComponent<IAssetSegmentDefinition>();
				GridState grid = GetControlValueContaining("gAssetSegmentDefn") as GridState;
				if (grid != null && grid.DeletedKeys.Count > 0) {
					segmentDefn.PrimaryKey = Converter.CastToString(grid.DeletedKeys[0]);
					result += segmentDefn.LoadByKey();
					result += segmentDefn.Delete();
				}
			}
			catch (Exception exception) {
				OpenErrorBox(exception);
			}
			return result;
		}


		public Result OnSelect() {
			Result result = Result.Success;
			try {
				// Standalone mode has no parent to return to, so it reports Success without doing
				// anything.
				if (ParentDelegate == null) return result;

				System.Collections.ArrayList parammeters = new System.Collections.ArrayList();
				GridState grid = GetControlValue(GetDecoratedName("gAssetSegmentDefn")) as GridState;
				// A non-null SelectedKey is required. The AssetSegmentDefinitionKey cell of each
				// selected row is collected and passed to the parent as an array.
				if (grid != null && grid.SelectedKey != null) {
					foreach (GridState.GridRow row in grid.SelectedRows) {
						parammeters.Add(row.Cells["AssetSegmentDefinitionKey"].Value);
					}
					result = CloseModalView(parammeters.ToArray());
				}
					
			}
			catch (Exception exception) {
				OpenErrorBox(exception);
			}

			return result;
		}


		public Result OnZoomSegmentDefn() {
			Result result = Result.Success;
			try	{
				int intKey = 0;
				GridState grid = GetControlValue(GetDecoratedName("gAssetSegmentDefn")) as GridState;
				if (grid != null) {
					// The selected key is cast to an int and passed to the viewer applet.
					// AddSegmentDefn is the callback, so the grid refreshes when the viewer
					// reports back.
					intKey = Converter.CastToInt(grid.SelectedKey);
					result += CallChildApplet("Welririx.AssetManagement.AssetSegmentDefinitionViewerApplet", new EventDelegate(AddSegmentDefn), intKey); 
				}
			}
			catch (Exception exc) {
				OpenErrorBox(exc);
			}
			return result;
		}
	}
}
