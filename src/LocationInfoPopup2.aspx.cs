/*
 * Info viewer page with two parallel groups of edit boxes: one for area, sub-area, district,
 * location, map number, parcel and X, Y and Z coordinates, and a matching EBEquip group with the
 * same nine fields. It also declares six labels. No values are set here; OnInit only attaches an
 * empty Page_Load handler before the base initialisation.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.Core.Transactions;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;


using Welririx.Security.Authentication;

namespace Welririx.AssetManagement
{
	public class AssetLocationInfoPopup2 : Welririx.UI.Web.Controls.InfoViewerPage
	{
		protected Welririx.UI.Web.Controls.EditBox EBArea;
		protected Welririx.UI.Web.Controls.EditBox EBSubArea;
		protected Welririx.UI.Web.Controls.EditBox EBDistrict;
		protected Welririx.UI.Web.Controls.EditBox EBLocation;
		protected Welririx.UI.Web.Controls.EditBox EBMapNumber;
		protected Welririx.UI.Web.Controls.EditBox EBParcel;
		protected Welririx.UI.Web.Controls.EditBox EBXCoordinate;
		protected Welririx.UI.Web.Controls.EditBox EBYCoordinate;
		protected Welririx.UI.Web.Controls.EditBox EBZCoordinate;
		/// <summary>
		/// The EBEquip boxes mirror the nine boxes above one for one, in the same order, with
		/// shorter coordinate names.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox EBEquipArea;
		protected Welririx.UI.Web.Controls.EditBox EBEquipSubArea;
		protected Welririx.UI.Web.Controls.EditBox EBEquipDistrict;
		protected Welririx.UI.Web.Controls.EditBox EBEquipLocation;
		protected Welririx.UI.Web.Controls.EditBox EBEquipMapNumber;
		protected Welririx.UI.Web.Controls.EditBox EBEquipParcel;
		protected Welririx.UI.Web.Controls.EditBox EBEquipXCoord;
		protected Welririx.UI.Web.Controls.EditBox EBEquipYCoord;
		protected Welririx.UI.Web.Controls.EditBox EBEquipZCoord;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.Label Label2;
		protected Welririx.UI.Web.Controls.Label lblCancel;
		protected Welririx.UI.Web.Controls.Label lblButton2;
		protected Welririx.UI.Web.Controls.Label Label4;
		protected Welririx.UI.Web.Controls.Label Label3;


		/// <summary>
		/// The handler is attached before base.OnInit runs, as in the other pages in this group.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit (e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
