using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Controls.Forms;
using Welririx.UI.Web.Events;
using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for Roadway_Params.
	/// </summary>
	public abstract class Roadway_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Each field is tied by name to a control ID in the markup; a mismatch leaves the field
		/// null.
		/// </summary>
		protected UI.Web.Controls.DropDownBox     ddbRoadwayType;
		protected UI.Web.Controls.DropDownBox     ddbCriteria1Type;
		protected UI.Web.Controls.DropDownBox     ddbCriteria2Type;
		protected UI.Web.Controls.DropDownBox     ddbCriteria3Type;
		protected UI.Web.Controls.DropDownBox     ddbCriteria4Type;
		protected UI.Web.Controls.DropDownBox     ddbFeatureType1;
		protected UI.Web.Controls.DropDownBox     ddbFeatureType2;
		protected UI.Web.Controls.DropDownBox     ddbFeatureType3;
		protected UI.Web.Controls.DropDownBox     ddbFeatureType4;
		protected UI.Web.Controls.EditBox         ebCrit1;
		protected UI.Web.Controls.EditBox         ebCrit2;
		protected UI.Web.Controls.EditBox         ebCrit3;
		protected UI.Web.Controls.EditBox         ebCrit4;
		protected UI.Web.Controls.EditBox         RWlineageFrom;
		protected UI.Web.Controls.EditBox         RWlineageTo;
		protected UI.Web.Controls.DropDownBox     ddbLineageFromUOM;
	    protected UI.Web.Controls.EditBox         SearchEdit_Description;
	    protected UI.Web.Controls.EditBox         SearchEdit_ebRWID;
	    protected UI.Web.Controls.EditBox         SearchEdit_ebDescription;
        protected UI.Web.Controls.DropDownBox ddbLineageToUOM;
		
		/// <summary>
		/// Empty on purpose; the drop-downs are filled by whoever holds this control, through
		/// RWTypesDDB.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            
		}
        
        #region Properties

        /// <summary>
        /// Gives the hosting page the roadway-type drop-down so it can fill or read it; the other
        /// criteria controls stay protected.
        /// </summary>
        public DropDownBox RWTypesDDB
        {
            // Null until the control has been built from its markup, so callers must read it only
            // after Init.
            get { return ddbRoadwayType; }
        }
        #endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so Page_Load is wired before Load can
			// fire.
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
