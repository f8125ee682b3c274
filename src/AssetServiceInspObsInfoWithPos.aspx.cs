/*
 * Code-behind for the component inspection observation page. It declares the controls the markup
 * creates and sets the window title on load.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core;
using Welririx.Core.Exceptions;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetServiceInspObsInfoWithPos.
	/// </summary>
	public  class AssetServiceInspObsInfoWithPos :  Welririx.UI.Web.Controls.Page
	{
/// <summary>
/// ASP.NET fills these protected fields with the markup controls of the same ID. Renaming a field
/// without changing its ID in the markup leaves the field null.
/// </summary>
protected Welririx.UI.Web.Controls.GroupBox	GroupBox1;
protected Welririx.UI.Web.Controls.EditBox	inspTypeEditBox;
protected Welririx.UI.Web.Controls.EditBox	obsEditBox;
protected Welririx.UI.Web.Controls.EditBox	measurementEditBox;
protected Welririx.UI.Web.Controls.NavigationBar	NavigationBar1;
protected Welririx.UI.Web.Controls.GroupBox	GroupBox2;
protected Welririx.UI.Web.Controls.GroupBox	GroupBox3;
protected Welririx.UI.Web.Controls.HTMLComments	HTMLComments1;
protected Welririx.UI.Web.Controls.DropDownBox	measuredFromDropDownBox;
protected Welririx.UI.Web.Controls.EditBox	offsetEditBox;
protected Welririx.UI.Web.Controls.EditBox	relativeDisFromEditBox;
protected Welririx.UI.Web.Controls.EditBox	relativeDisToEditBox;
protected Welririx.UI.Web.Controls.EditBox	widthEditBox;
protected Welririx.UI.Web.Controls.DropDownBox	ddbFromUOM;
protected Welririx.UI.Web.Controls.DropDownBox	ddbToUOM;
protected Welririx.UI.Web.Controls.EditBox	EditBox1;
protected Welririx.UI.Web.Controls.EditBox	ebObservation;
protected Welririx.UI.Web.Controls.EditBox	ebSeverity;
protected Welririx.UI.Web.Controls.DropDownBox ddbWidthUOM;
protected Welririx.UI.Web.Controls.DropDownBox ddbOffsetUOM;
protected Welririx.UI.Web.Controls.AttachmentsCtl	AttachmentsCtl1;
protected Welririx.UI.Web.Controls.EditBox	ebComponentType;
protected Welririx.UI.Web.Controls.EditBox	EditBox2;
protected Welririx.UI.Web.Controls.EditBox	ebPositionFrom;
protected Welririx.UI.Web.Controls.EditBox	ebPositionTo;
protected Welririx.UI.Web.Controls.EditBox	ebVtrIndex;
protected Welririx.UI.Web.Controls.CheckBox	chkGrouted;
/// <summary>
/// The server form that hosts the page's controls and posts them back.
/// </summary>
protected System.Web.UI.HtmlControls.HtmlForm Form1;
protected Welririx.UI.Web.Controls.EditBox	ebRating;
protected Welririx.UI.Web.Controls.EditBox	ebResolvedDate;
protected Welririx.UI.Web.Controls.CheckBox	cbIsResolved;
protected Welririx.UI.Web.Controls.GroupBox	gbMeasured;
protected Welririx.UI.Web.Controls.DropDownItem	dropDownItem1;
protected Welririx.UI.Web.Controls.DropDownItem	dropDownItem2;
protected Welririx.UI.Web.Controls.GroupBox	gbSampleUnit;
protected Welririx.UI.Web.Controls.EditBox	ebSampleUnit;

  
		/// <summary>
		/// Sets HeaderTitle on every request, postbacks included, since no IsPostBack check is
		/// made.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			HeaderTitle = "Create Component Inspection Observation";
		}
	}
}
