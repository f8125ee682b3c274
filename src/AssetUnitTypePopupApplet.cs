using System;
using Welririx.Core;
using Welririx.Search;
using Welririx.Core.Security;
using Welririx.Core.Business;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetUnitTypePopupApplet : SearchApplet
	{
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			
			Grid sGrid = (Grid) FindControlChild(base.Page, "sGrid");
			if(sGrid != null)
			{
				foreach(GridColumn col in sGrid.Columns)
				{
					//loop through columns to search for the right column
					if(col.Bind.IndexOf("UsageUnit") > 0)
					{
						//change the bind on the column to a Code field
						string newBind = col.Bind + ".Code";
						// Binding to the Code field shows the unit code instead of the object
						// itself.
						col.Bind = newBind;
						col.HasPopup = true;
						break;
					}
				}
			}

			result = base.InitialLoad();
			return result;
		}
	}
}
