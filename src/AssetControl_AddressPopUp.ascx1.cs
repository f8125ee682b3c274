/*
 * A search applet that loads the address pop-up control and runs its search as soon as the view
 * first loads; each step defers to SearchApplet and adds that call's outcome into one Result.
 */
namespace Welririx.AssetManagement
{
	using Welririx.Core;
	using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
	using Welririx.Search;
	
	public class AssetControl_AddressPopUpApplet : SearchApplet
	{
		#region Constants
		private const string m_ADDRESSControlUrl = "/AssetControl/AssetControl_AddressPopUp.ascx";
		#endregion

		#region Constructors
		public AssetControl_AddressPopUpApplet()
		{}
		#endregion

		#region Applet specific functions
		public override Result InitView()
		{
			Result l_result=Result.Success;
			// The control path is appended to PagePath, so the pop-up is resolved under the page
			// root the base class supplies.
			l_result+= base.InitView(true, false,this.PagePath + m_ADDRESSControlUrl);
			return l_result;
		}
		
		protected override Result InitialLoad()
		{
			Result l_result=Result.Success;

			// The search runs only when the base load succeeded, so a failed load skips the query.
			l_result += base.InitialLoad();
			//search the results.
			if (l_result.IsSuccess)
				l_result+=PerformSearch();
			return l_result;
		}

		/// <summary>
		/// PerformSearch according to search info
		/// </summary>
		/// <returns>Success or Failure information</returns>
		public override Result PerformSearch()
		{
			Result l_result=Result.Success;
			l_result+=base.PerformSearch();
			return l_result;
		}
		#endregion
	}
}
