/*
 * A page code-behind whose OnInit attaches an empty Page_Load handler to the Load event before
 * calling the base OnInit; it adds no behavior of its own beyond its Welririx Page base class.
 */
namespace Welririx.AssetManagement {
    using System;
    using System.Web;
    using System.Web.UI;
    using Welririx.UI.Web.Controls;
    
    
    /// <summary>
    ///    <para>LHAssetRiskEventDetails aspx Class</para> 
    /// </summary>
    public class LHAssetRiskEventDetails : Welririx.UI.Web.Controls.Page {

        #region private methods
        private void Page_Load(object sender, System.EventArgs e) {

        }

        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
    }
}
