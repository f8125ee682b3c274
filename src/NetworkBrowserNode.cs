/*
 * Holds the tree icon path, type code text and display name for one asset type; the browser applet
 * caches these in a table keyed by the type-code string.
 */
using System.Drawing;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Network;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

// *********************************************
// AssetNetworkBrowser.cs
// Display details of a node in the network browser
//
// *********************************************
namespace Welririx.AssetManagement
{
    public class NetworkBrowserNode
    {
        private string icon;
        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        private string assetType;
        /// <summary>
        /// Lookups convert the integer type code with ToString, so this must hold that same text.
        /// </summary>
        public string AssetType
        {
            get { return assetType; }
            set { assetType = value; }
        }

        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
