/*
 * Plain holder for one asset menu entry: a display name, the applet it opens, a method name and an
 * access id, all strings exposed through get/set properties with no validation.
 */
namespace Welririx.AssetManagement
{
	using Welririx.Core;
	using Welririx.AssetManagement;
	
	#region AssetMenuInfo
	/// <summary>
	/// Manages the form Asset Menu Build Information.
	/// </summary>
	public class AssetMenuInfo
	{				
		#region member variable	
		/// <summary> AssetMenuName	</summary>
		private string menuName;
		/// <summary> AssetMenuApplet	</summary>
		private string menuApplet;
        /// <summary> AssetMenuAccessId	 </summary>
        private string accessId;
        /// <summary>method</summary>
        private string method;
        public string MenuName
        {
            get { return menuName; }
            set { menuName = value; }
        }
        public string Method
        {
            get { return method; }
            set { method = value; }
        }
        public string MenuApplet
        {
            get { return menuApplet; }
            set { menuApplet = value; }
        }
        public string AccessId
        {
            get { return accessId; }
            set { accessId = value; }
        }
		#endregion
		#region method
		/// <summary>
		/// The constructor assigns nothing, so every property reads null until it is set.
		/// </summary>
		public AssetMenuInfo()
		{}
		#endregion
	}
	#endregion
}
