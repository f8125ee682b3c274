/*
 * Inserts asset columns into a grid at a given position, taking their moniker, binding and zoom
 * settings from the column already there. Once the base class has inserted its own columns
 * successfully, Compact mode adds a hidden key column and one combined asset column, and FullAsset
 * adds the hidden key and five separate columns. Other modes add nothing.
 */
using System;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Exceptions;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Grid;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetColumnsApplet.
	/// </summary>
	public class AssetColumnsApplet : Welririx.UI.Web.ContainedVisualApplet
	{
		#region Override methods

		public override Result InsertColumns(Grid grid, int index, string mode)
		{
			// These values are captured before the base call, so the new columns follow the column
			// found at index on entry, even if base.InsertColumns reshapes the list.
			GridColumn  MonikerColumn = (GridColumn)grid.Columns[ index ];
			string      strMoniker    = MonikerColumn.Moniker;
			string      strBind       = MonikerColumn.Bind;
			string      strZoom       = MonikerColumn.Zoom;
			string      strZoomColumn = MonikerColumn.ZoomColumn;

			Result result = base.InsertColumns(grid, index, mode);

			if (result.IsSuccess)
			{
				switch (mode)
				{
					case "Compact":
					{
						GridColumn col = new GridColumn();
						col.ID            = "AssetKey";
						col.DisplayName   = "AssetKey";
						col.Bind          = strBind + ".AssetKey";
						col.Moniker       = strMoniker;
						col.HideAlways    = true;
						col.DataType      = DataType.Integer;
						// index++ inserts at the current slot and then moves on, so columns land
						// in the order they are created. With index 3, AssetKey goes to 3 and
						// PrimaryAsset to 4, and the columns already there shift right. index is a
						// copy, so the caller's value is unchanged.
						grid.Columns.InsertAt( index++, col );

						col               = new GridColumn();
						col.ID            = "PrimaryAsset";
						col.DisplayName   = "Asset";
						// For a bind of Equip this builds one template,
						// [Equip.UnitIDType.Description] [Equip.ID] and so on, covering both unit
						// types, both IDs and the parallel line number.
						col.Bind          = "[" + strBind + ".UnitIDType.Description] [" + strBind + ".ID]   [" + strBind + ".UnitID2Type.Description] [" + strBind + ".ID2] [" + strBind + ".ParallelLineNumber]";
						col.Moniker       = strMoniker;
						// Unit.Parse with no suffix gives a pixel width.
						col.Width         = System.Web.UI.WebControls.Unit.Parse("300");
						// Zoom is carried over only when the source column zooms on AssetKey,
						// which the hidden column above supplies. A null Zoom leaves the new
						// column's own value in place.
						if (strZoomColumn != null && strZoomColumn.Equals("AssetKey"))
						{
							col.ZoomColumn	= strZoomColumn;
							if ( strZoom != null ) 
								col.Zoom	= strZoom;
						}
						grid.Columns.InsertAt( index++, col );

						break;
					}

					case "FullAsset":
					{
						GridColumn col = new GridColumn();
						col.ID            = "AssetKey";
						col.DisplayName   = "AssetKey";
						col.Bind          = strBind + ".AssetKey";
						col.Moniker       = strMoniker;
						col.HideAlways    = true;
						col.DataType      = DataType.Integer;
						grid.Columns.InsertAt( index++, col );

						col               = new GridColumn();
						col.ID            = "FromType";
						col.DisplayName   = "From";
						col.Bind          = strBind + ".UnitIDType.Description";
						col.Moniker       = strMoniker;
						col.Width         = System.Web.UI.WebControls.Unit.Parse("75");
						col.HideAlways    = false;
						col.DataType      = DataType.String;
						grid.Columns.InsertAt( index++, col );

						col               = new GridColumn();
						col.ID            = "FromID";
						col.DisplayName   = "ID";
						col.Bind          = strBind + ".ID";
						col.Moniker       = strMoniker;
						col.Width         = System.Web.UI.WebControls.Unit.Parse("100");
						col.HideAlways    = false;
						col.DataType      = DataType.String;
						col.Zoom		  = strZoom;
						// In FullAsset mode the ID column always zooms on the hidden AssetKey
						// column, and Zoom is copied even when it is null.
						col.ZoomColumn	  = "AssetKey";
						grid.Columns.InsertAt( index++, col );

						col               = new GridColumn();
						col.ID            = "ToType";
						col.DisplayName   = "To";
						col.Bind          = strBind + ".UnitID2Type.Description";
						col.Moniker       = strMoniker;
						col.Width         = System.Web.UI.WebControls.Unit.Parse("75");
						col.HideAlways    = false;
						col.DataType      = DataType.String;
						grid.Columns.InsertAt( index++, col );

						col               = new GridColumn();
						col.ID            = "ToID";
						col.DisplayName   = "ID";
						col.Bind          = strBind + ".ID2";
						col.Moniker       = strMoniker;
						col.Width         = System.Web.UI.WebControls.Unit.Parse("75");
						col.HideAlways    = false;
						col.DataType      = DataType.String;
						grid.Columns.InsertAt( index++, col );

						col               = new GridColumn();
						col.ID            = "LineNo";
						col.DisplayName   = "#";
						col.Bind          = strBind + ".ParallelLineNumber";
						col.Moniker       = strMoniker;
						col.Width         = System.Web.UI.WebControls.Unit.Parse("20");
						col.HideAlways    = false;
						col.DataType      = DataType.String;
						grid.Columns.InsertAt( index++, col );

						break;
					}
				}
			}

			return result;
		}
		#endregion
    }
}
