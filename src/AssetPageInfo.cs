/*
 * Plain holder for one asset page entry: a page name, the applet behind it, an access id and a
 * moniker, all strings with unchecked get/set properties.
 */
namespace Welririx.AssetManagement
{
	using Welririx.Core;
	using Welririx.AssetManagement;
	
	#region AssetPageInfo
	/// <summary>
	/// Manages the form Asset Page Build Information.
	/// </summary>
	public class AssetPageInfo
	{				
		#region member variable	
		/// <summary> AssetPageName	</summary>
		private string pageName;
		/// <summary> AssetPageApplet	</summary>
		private string pageApplet;
        /// <summary> AssetPageAccessId	 </summary>
        private string accessId;
        /// <summary>moniker</summary>
        private string moniker;
        public string PageName 
        {
            get { return pageName; }
            set { pageName = value; }
		}
        public string Moniker
        {
            get { return moniker; }
            set { moniker = value; }
        }
        public string PageApplet
        {
            get { return pageApplet; }
            set { pageApplet = value; }
		}
        public string AccessId
        {
            get { return accessId; }
            set { accessId = value; }
        }
		#endregion
		#region method
		/// <summary>
		/// The constructor sets nothing, so every property reads null until assigned.
		/// </summary>
		public AssetPageInfo()
		{}
		#endregion
	}
	#endregion
}
