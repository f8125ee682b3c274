using System;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Exceptions;
using Welririx.User;
using Welririx.Core;
using Welririx.Core.Multimedia;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetInspObsPosSearch.
    /// </summary>
    public class AssetInspObsPosSearch : System.Web.UI.UserControl
    {

protected Welririx.UI.Web.Controls.EditBox ebPosCode;
protected Welririx.UI.Web.Controls.EditBox ebPosDesc;
protected Welririx.UI.Web.Controls.CheckBox cbEffectiveOnly;
protected Welririx.UI.Web.Controls.Grid gObsPositions;
protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;

protected Welririx.UI.Web.Controls.GridColumn gridPosCode;
protected Welririx.UI.Web.Controls.GridColumn gridPosDesc;

private void Page_Load(object sender, System.EventArgs e)
{
}

#region Web Form Designer generated code
/// <summary>
/// InitializeComponent must run before base.OnInit so that Page_Load is attached in time for Load.
/// </summary>
override protected void OnInit(EventArgs e)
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
		#endregion
    }
}
