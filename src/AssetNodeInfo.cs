/*
 * Property bag describing how one kind of asset node is built: its type, parent and child node
 * kinds, display fields, access id, icons, asset type, family, table, version display and the
 * lists of pages and menus it shows. Each property simply reads or writes its backing field, with
 * no checks or links between properties.
 */
namespace Welririx.AssetManagement
{
	using Welririx.Core;
	using Welririx.AssetManagement;
	using System.Collections;
	
	#region AssetNodeInfo
	/// <summary>
	/// Manages the form Asset Node Build Information.
	/// </summary>
	public class AssetNodeInfo
	{				
		#region member variable	
		/// <summary> NodeType	</summary>
		private string nodeType;		
		
		private string nodeParent;			
		
		private string nodeChild;			
		
		private string moniker;		
		
		private string displayName;		
		
		private string displayKey;		
		
		private string displayId;		
		
		private string accessId;		
		
		private string icon;			
		
		private string foldericon;		
		
		private string assetType;		
		
		private string id;	

		private string family;		
		
		private string table;		
		
		/// <summary>
		/// Untyped ArrayLists; nothing here restricts their elements, and both stay null until a
		/// caller assigns a list.
		/// </summary>
		private ArrayList displyPage;			
		
		private ArrayList displyMenu;			
		
		private string versionDisplay;		
		#endregion	
		#region property
		public string NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }
        public string NodeParent
        {
            get { return nodeParent; }
            set { nodeParent = value; }
        }
        public string NodeChild
        {
            get { return nodeChild; }
            set { nodeChild = value; }
		}
        public string Moniker
        {
            get { return moniker; }
            set { moniker = value; }
        }
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        public string DisplayKey
        {
            get { return displayKey; }
            set { displayKey = value; }
		}
        public string DisplayId
        {
            get { return displayId; }
            set { displayId = value; }
        }
        public string AccessId
        {
            get { return accessId; }
            set { accessId = value; }
        }
        /// <summary>
        /// TreeIcon is backed by the field named icon; this is the only property whose name differs
        /// from its field.
        /// </summary>
        public string TreeIcon
        {
            get { return icon; }
            set { icon = value; }
        }
		public string FolderIcon
        {
            get { return foldericon; }
            set { foldericon = value; }
        }
		public string AssetType
        {
            get { return assetType; }
            set { assetType = value; }
        }
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Family
        {
            get { return family; }
            set { family = value; }
        }
        public string Table
        {
            get { return table; }
            set { table = value; }
		}
		/// <summary>
		/// DisplyPage and DisplyMenu hand out the stored list itself, so a caller adding to it
		/// changes this object's contents.
		/// </summary>
		public ArrayList DisplyPage
        {
            get { return displyPage; }
            set { displyPage = value; }
        }
		public ArrayList DisplyMenu
        {
            get { return displyMenu; }
            set { displyMenu = value; }
        }
		public string VersionDisplay
        {
            get { return versionDisplay; }
            set { versionDisplay = value; }
        }
		#endregion
		#region method
		/// <summary>
		/// Every field starts null, including both lists, so readers must assign or null-check
		/// before use.
		/// </summary>
		public AssetNodeInfo()
		{}
		#endregion
	}
	#endregion
}
