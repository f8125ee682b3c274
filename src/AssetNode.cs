/*
 * Pairs a web tree node with the string ids that place it in the asset tree: its own id, display
 * name, parent number and folder id.
 */
namespace Welririx.AssetManagement 
{
	using Welririx.UI.Web.Controls;
	
	public class AssetNode
	{
		/// <summary>
		/// Arguments are stored without checks, so passing null replaces the empty-string defaults
		/// with null.
		/// </summary>
		public AssetNode(string _id,string _nodeName,string _parentNo,TreeNodeWeb _nodeWeb,string _folderID)
		{
			this.ID				=_id;
			this.NodeName		=_nodeName;
			this.ParentNo		=_parentNo;
			this.NodeWeb		=_nodeWeb;
			this.FolderID		=_folderID;
		}
		#region Class Variable
		private TreeNodeWeb _NodeWeb;
		private string _ID="";
		private string _NodeName="";
		private string _ParentNo="";
		private string _FolderID="";
		#endregion

		#region Method
		public string ID {get {return _ID;} set {_ID=value;}}
		public string NodeName {get {return _NodeName;} set {_NodeName=value;}}
		public string ParentNo {get {return _ParentNo;} set {_ParentNo=value;}}
		public TreeNodeWeb NodeWeb {get {return _NodeWeb;} set {_NodeWeb=value;}}
		public string FolderID{get{return _FolderID;}set{_FolderID=value;}}
		#endregion
	}
}
