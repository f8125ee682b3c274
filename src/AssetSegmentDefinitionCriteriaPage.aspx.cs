/*
 * Declares the controls of a criteria form (two edit boxes, three drop-down boxes with their
 * items, and a navigation bar) and hooks an empty load handler. It has no logic of its own. Any
 * behaviour comes from the base page and the markup that these protected fields are bound to by
 * ID.
 */
namespace Welririx.AssetManagement
{
	using System;
	using Welririx.UI.Web.Controls;
	using Welririx.Core;


	public class AssetSegmentDefinitionCriteriaPage : Welririx.UI.Web.Controls.Page {
		protected Welririx.UI.Web.Controls.DropDownBox ddbAssetType;
		protected Welririx.UI.Web.Controls.EditBox ebUnitType;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
		protected Welririx.UI.Web.Controls.DropDownBox ddbRWType;
		protected Welririx.UI.Web.Controls.DropDownBox ddbRLType;
		protected Welririx.UI.Web.Controls.DropDownItem ddElement;
		protected Welririx.UI.Web.Controls.DropDownItem ddiLine;
		protected Welririx.UI.Web.Controls.DropDownItem ddiElement;
		protected Welririx.UI.Web.Controls.DropDownItem ddiLane;
		protected Welririx.UI.Web.Controls.DropDownItem ddiMarking;
		protected Welririx.UI.Web.Controls.EditBox ebFeature;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem2;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem3;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem4;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem5;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem6;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

		/// <summary>
		/// Runs on every request, postbacks included, but does nothing, so every field keeps
		/// whatever the markup and base page give it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// InitializeComponent has to run before base.OnInit. That attaches Page_Load to Load
		/// before the lifecycle reaches the Load stage.
		/// </summary>
		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
	}
}
