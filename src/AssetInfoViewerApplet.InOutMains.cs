/*
 * Finds the line assets that touch one asset and writes one row per line into either a grid or a
 * grid state. The line assets are sewer and storm mains, storm channels, agency-defined lines and
 * water lines. A network is gathered only when its license is held. Sewer and storm are each
 * queried twice, once for each end of the line, and the out set is merged into the in set. The
 * fill stage labels each row In or Out by comparing the line's from asset with the given key, and
 * picks a direction code to match. The grid branch and the state branch write the same cells.
 */
using System;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;

using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Controls.Events;

using Welririx.Core.Support;


namespace Welririx.AssetManagement
{
	public partial class AssetInfoViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{
        #region Load the In/Out Main grids
        /// <summary>
        /// Lists the lines connected to iAssetKey from every licensed network. When a grid is given
        /// it is filled and state is ignored; otherwise state is cleared and refilled. With
        /// neither, the collections are loaded but nothing is written.
        /// </summary>
        public Result LoadInOutMainsGrid(int iAssetKey, Grid grid, GridState state)
        {
            // Load calls add into this result with +=. Each SetCellData call in the fill loops
            // assigns it with =, so after a row is written the value returned is the last cell
            // write's result.
            Result loadInOutMainsGrid = Result.Success;
            // Each collection stays null when its module is unlicensed, and the fill loops test
            // for null to skip that network.
            Sewer.ISewerMainCollection paSewerMainIn = null; 
            // paSewerMainOut and the other out collections are read only by CopyFrom. After the
            // merge, every sewer or storm line to be shown sits in the matching in collection.
            Sewer.ISewerMainCollection paSewerMainOut = null;
            Storm.IStormMainCollection paStormMainIn = null;
            Storm.IStormMainCollection paStormMainOut = null;
            Storm.IStormChannelCollection paStormChannelIn = null;
            Storm.IStormChannelCollection paStormChannelOut = null;
            // Water and agency-defined lines each come in one collection that holds both ends, so
            // they have no in/out pair and no merge step.
            Water.IWaterMainCollection paWaterMainFromTo = null;
            AgencyDefined.INetworkAgencyAssetCollection paNetworkFromTo = null;



            // Water and agency-defined lines come from helper calls keyed on the asset. Sewer and
            // storm lines are queried in two passes below, one for each end of the line.
            if (CurrentUser.HasPurchasedServerLicense("Asset Water"))
            {
                // get water main from to
                paWaterMainFromTo = (Water.IWaterMainCollection)NewComponent("Welririx.AssetManagement.Water.WaterMainCollection");
                // The helper is given the new, empty collection and the asset key, and its result
                // is added in. Whether each water row is In or Out is decided later, by comparing
                // UnitIDAsset with iAssetKey.
                loadInOutMainsGrid += GetWaterMainFromToCollection(paWaterMainFromTo, iAssetKey);
            }

            if (CurrentUser.HasPurchasedServerLicense("Asset Agency Defined"))
            {
                // Get network from to
                paNetworkFromTo = (AgencyDefined.INetworkAgencyAssetCollection)NewComponent("Welririx.AssetManagement.AgencyDefined.NetworkAgencyAssetCollection");
                // As with water, the collection is passed in and filled by the helper.
                // Agency-defined rows get their In or Out label in the fill loops, not here.
                loadInOutMainsGrid += GetNetworkFromToCollection(paNetworkFromTo, iAssetKey);
            }

            // The "in" pass matches lines whose UnitID2Asset is this asset. The "out" pass matches
            // lines whose UnitIDAsset is this asset. Both passes carry the same expiry test.
            if (CurrentUser.HasPurchasedServerLicense("Asset Sewer"))
            {
                // Two instances are created so each end can be loaded under its own filter before
                // the two are combined.
                paSewerMainIn = (Sewer.ISewerMainCollection)NewComponent("Welririx.AssetManagement.Sewer.SewerMainCollection");
                paSewerMainOut = (Sewer.ISewerMainCollection)NewComponent("Welririx.AssetManagement.Sewer.SewerMainCollection");

                //get main in collection
                DBOperativeCollection SewerDbopsIn = new DBOperativeCollection();
                // A line counts as current when ExpireDate is null or falls on or after today. The
                // comparison ignores the time part, so a line that expires today is still listed.
                DBOperativeCollection SewerDbopsGetExpired = new DBOperativeCollection(); // for row condition
                // The in filter starts with the key match on the line's to end. The expiry group
                // is then appended after it as a single nested item.
                SewerDbopsIn.Add(new IDOperativeByCommonID("AssetManagement.Sewer", "SewerMain.UnitID2Asset",ComparisonOperator.Equals, iAssetKey));
                SewerDbopsGetExpired.Add(new IDOperativeByCommonID("AssetManagement.Sewer", "SewerMain.ExpireDate", ComparisonOperator.IsNull, "null"));
                // Example: a line with no ExpireDate is kept, as is one whose ExpireDate is today
                // or later. A line that expired on any earlier day is dropped.
                SewerDbopsGetExpired.Add(new IDOperativeByCommonID("AssetManagement.Sewer", "SewerMain.ExpireDate", ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp, ServerApplication.GetDateToday()));
                // The two expiry tests are nested into one group so that their OR stays inside it,
                // beside the key match.
                SewerDbopsIn.Add(new IDOpNestCollection(SewerDbopsGetExpired, Concatinator.OR, Concatinator.None));

                // Load results are added, not assigned. A failed in load therefore does not stop
                // the out load, and its result is combined with the out load's result.
                loadInOutMainsGrid += paSewerMainIn.Load(SewerDbopsIn);

                //get main out collection
                DBOperativeCollection SewerDbopsOut = new DBOperativeCollection();
                // A new expiry collection is built instead of reusing SewerDbopsGetExpired, so
                // each filter holds its own nested group.
                DBOperativeCollection SewerDbopsGetExpired2 = new DBOperativeCollection(); // for row condition
                // This is the out side: lines that start at this asset.
                SewerDbopsOut.Add(new IDOperativeByCommonID("AssetManagement.Sewer", "SewerMain.UnitIDAsset",ComparisonOperator.Equals, iAssetKey));
                // The out expiry tests are the same two as in the in pass, so in lines and out
                // lines are held to the same current-line rule.
                SewerDbopsGetExpired2.Add(new IDOperativeByCommonID("AssetManagement.Sewer", "SewerMain.ExpireDate", ComparisonOperator.IsNull, "null"));
                SewerDbopsGetExpired2.Add(new IDOperativeByCommonID("AssetManagement.Sewer", "SewerMain.ExpireDate", ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp, ServerApplication.GetDateToday()));
                SewerDbopsOut.Add(new IDOpNestCollection(SewerDbopsGetExpired2, Concatinator.OR, Concatinator.None));

                // A line whose from end and to end are both this asset matches both queries, so it
                // can sit in both collections before the merge.
                loadInOutMainsGrid += paSewerMainOut.Load(SewerDbopsOut);
                // Only the in collection is iterated when filling, so out lines reach the grid or
                // state only through this CopyFrom. Removing it would drop every outgoing line.
                loadInOutMainsGrid += paSewerMainIn.CopyFrom(paSewerMainOut);
            }

            // Storm loads both mains and channels, each in the same in/out pattern used for sewer.
            if (CurrentUser.HasPurchasedServerLicense("Asset Storm"))
            {
                // Storm mains follow the sewer pattern field for field, using the StormMain prefix
                // under the AssetManagement.Storm module name.
                paStormMainIn = (Storm.IStormMainCollection)NewComponent("Welririx.AssetManagement.Storm.StormMainCollection");
                paStormMainOut = (Storm.IStormMainCollection)NewComponent("Welririx.AssetManagement.Storm.StormMainCollection");
               
                //get main in collection
                DBOperativeCollection StormDbopsIn = new DBOperativeCollection();
                DBOperativeCollection StormDbopsGetExpired = new DBOperativeCollection(); // for row condition
                // UnitID2Asset again marks the in side: these are storm mains that end at this
                // asset.
                StormDbopsIn.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormMain.UnitID2Asset", ComparisonOperator.Equals, iAssetKey));
                StormDbopsGetExpired.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormMain.ExpireDate", ComparisonOperator.IsNull, "null"));
                StormDbopsGetExpired.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormMain.ExpireDate", ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp, ServerApplication.GetDateToday()));
                StormDbopsIn.Add(new IDOpNestCollection(StormDbopsGetExpired, Concatinator.OR, Concatinator.None));

                // As with sewer, each load result is added in before the out query is built.
                loadInOutMainsGrid += paStormMainIn.Load(StormDbopsIn);

                //get storm main out collection
                DBOperativeCollection StormDbopsOut = new DBOperativeCollection();
                DBOperativeCollection StormDbopsGetExpire2 = new DBOperativeCollection(); // for row condition
                // The out filter matches on UnitIDAsset, the line's from end, and carries the same
                // expiry group.
                StormDbopsOut.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormMain.UnitIDAsset", ComparisonOperator.Equals, iAssetKey));
                StormDbopsGetExpire2.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormMain.ExpireDate", ComparisonOperator.IsNull, "null"));
                StormDbopsGetExpire2.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormMain.ExpireDate", ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp, ServerApplication.GetDateToday()));
                StormDbopsOut.Add(new IDOpNestCollection(StormDbopsGetExpire2, Concatinator.OR, Concatinator.None));

                loadInOutMainsGrid += paStormMainOut.Load(StormDbopsOut);
                // The out mains reach the fill loops only through the in collection, as with
                // sewer.
                loadInOutMainsGrid += paStormMainIn.CopyFrom(paStormMainOut);

                // get storm channel in/out collection

                paStormChannelIn = (Storm.IStormChannelCollection)NewComponent("Welririx.AssetManagement.Storm.StormChannelCollection");
                paStormChannelOut = (Storm.IStormChannelCollection)NewComponent("Welririx.AssetManagement.Storm.StormChannelCollection");

                //get channel in collection
                DBOperativeCollection StormChannelDbopsIn = new DBOperativeCollection();
                DBOperativeCollection stormChannelDbopsGetExpired = new DBOperativeCollection(); // for row condition
                // Channel filters use the StormChannel field names, but keep the same to-end key
                // match and expiry tests as storm mains.
                StormChannelDbopsIn.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormChannel.UnitID2Asset", ComparisonOperator.Equals, iAssetKey));
                stormChannelDbopsGetExpired.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormChannel.ExpireDate", ComparisonOperator.IsNull, "null"));
                stormChannelDbopsGetExpired.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormChannel.ExpireDate", ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp, ServerApplication.GetDateToday()));
                StormChannelDbopsIn.Add(new IDOpNestCollection(stormChannelDbopsGetExpired, Concatinator.OR, Concatinator.None));

                // Channel load results are added into the same result as every other network's
                // load.
                loadInOutMainsGrid += paStormChannelIn.Load(StormChannelDbopsIn);

                //get channel out collection
                DBOperativeCollection StormChannelDbopsOut = new DBOperativeCollection();
                DBOperativeCollection stormChannelDbopsGetExpire2 = new DBOperativeCollection(); // for row condition
                // The channel out pass matches on StormChannel.UnitIDAsset, the from end.
                StormChannelDbopsOut.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormChannel.UnitIDAsset", ComparisonOperator.Equals, iAssetKey));
                stormChannelDbopsGetExpire2.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormChannel.ExpireDate", ComparisonOperator.IsNull, "null"));
                stormChannelDbopsGetExpire2.Add(new IDOperativeByCommonID("AssetManagement.Storm", "StormChannel.ExpireDate", ComparisonOperator.GreaterThanOrEqualsWithoutTimestamp, ServerApplication.GetDateToday()));
                StormChannelDbopsOut.Add(new IDOpNestCollection(stormChannelDbopsGetExpire2, Concatinator.OR, Concatinator.None));

                loadInOutMainsGrid += paStormChannelOut.Load(StormChannelDbopsOut);

                // The out channels reach the fill loops only through the in collection.
                loadInOutMainsGrid += paStormChannelIn.CopyFrom(paStormChannelOut);
            }

            // fill out the grid...
            if (grid != null)
            {
            // Rows are added in a fixed order: sewer, storm mains, storm channels, agency-defined,
            // then water. This order does not follow the order the collections were loaded in.
            if (paSewerMainIn != null)
            {
                foreach (Welririx.AssetManagement.Sewer.ISewerMain myAsset in paSewerMainIn)
                {
                    // gridRow starts empty and is replaced by the row key that AddRow returns.
                    // Every later cell write for this line uses that key.
                    string gridRow = "";
                    // An empty or null row key means no row was created, so all cell writes for
                    // this line are skipped.
                    gridRow = grid.AddRow(myAsset.AssetKey);
                    if (gridRow != null && gridRow.Length > 0)
                    {
                        // The from and to columns hold each end's type Description and each end
                        // asset's ID. A row therefore reads from one asset to the other, whatever
                        // its In/Out label.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                        // Sewer lines take their size and material from PipeDiameter and
                        // PipeMaterial. Other networks use different members, or fixed values, for
                        // these two cells.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDiameter", myAsset.PipeDiameter);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcMaterial", myAsset.PipeMaterial);
                        // gcDescription takes UnitDesc and gcQualifier takes AddressQualifier in
                        // every network, so these two cells never get placeholders.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                        // gcAssetsKey stores the line's AssetKey, the same value passed to AddRow
                        // as the row key.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);

                        // When this asset is the line's from end, the line leaves it. "Out" then
                        // takes the upstream direction code, and "In" takes the downstream code.
                        if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                        {
                            // Example: when viewing asset 42, a main from 42 to 57 gets Out and
                            // its DirectionFromUpstream code. A main from 57 to 42 gets In and its
                            // DirectionFromDownstream code. A line with both ends at 42 passes
                            // this test first, so it is labelled Out.
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "Out");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromUpstream.Code);
                        }
                        else
                        {
                            // The else branch takes every line whose from end is not this asset,
                            // so every row loaded by the in query lands here.
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "In");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromDownstream.Code);
                        }
                        // Asset type is written last for every network, after the In/Out pair.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                    }
                }
            }
            // Storm mains are written with the same members as sewer mains, including
            // PipeDiameter, PipeMaterial and the upstream and downstream direction codes.
            if (paStormMainIn != null)
            {
                foreach (Welririx.AssetManagement.Storm.IStormMain myAsset in paStormMainIn)
                {
                    string gridRow = "";
                    // As in the sewer loop, a null or empty row key skips the line.
                    gridRow = grid.AddRow(myAsset.AssetKey);
                    if (gridRow != null && gridRow.Length > 0)
                    {
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDiameter", myAsset.PipeDiameter);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcMaterial", myAsset.PipeMaterial);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                        // Storm mains use the same from-end test as sewer, so a storm main that
                        // starts at this asset is labelled Out.
                        if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "Out");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromUpstream.Code);
                        }
                        else
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "In");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromDownstream.Code);
                        }
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                    }
                }
            }
            // Storm channels are written after storm mains, so all mains come before all channels
            // among the storm rows.
            if (paStormChannelIn != null)
            {
                foreach (Welririx.AssetManagement.Storm.IStormChannel myAsset in paStormChannelIn)
                {
                    string gridRow = "";
                    gridRow = grid.AddRow(myAsset.AssetKey);
                    if (gridRow != null && gridRow.Length > 0)
                    {
                        // Channels still fill both end types, both end IDs and the parallel line
                        // number from their own members.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                        // Channels carry no diameter, material or direction here. These columns
                        // get 0 and an empty string so every row has the same cells.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDiameter", 0);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcMaterial", "");
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                        // The In/Out label is still decided by the from end, even though both
                        // branches below write the same empty direction.
                        if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "Out");
                            // Channels write an empty direction for both in and out.
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", "");
                        }
                        else
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "In");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", "");
                        }
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                    }
                }
            }
            // Agency-defined lines come next. They are taken straight from paNetworkFromTo, with
            // no merge step.
            if (paNetworkFromTo != null)
            {
                foreach (AgencyDefined.INetworkAgencyAsset myAsset in paNetworkFromTo)
                {
                    string gridRow = "";

                    gridRow = grid.AddRow(myAsset.AssetKey);
                    if (gridRow != null && gridRow.Length > 0)
                    {
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                        // Agency-defined lines read size and material from Diameter and Material,
                        // not from PipeDiameter and PipeMaterial.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDiameter", myAsset.Diameter);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcMaterial", myAsset.Material);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                        // Agency-defined and water lines take direction from the from-node or
                        // to-node instead of upstream or downstream.
                        if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                        {
                            // Example: a line from this asset to another is an Out row with the
                            // DirectionFromFromNode code. The reversed line is an In row with the
                            // DirectionFromToNode code.
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "Out");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromFromNode.Code);
                        }
                        else
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "In");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromToNode.Code);
                        }
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                    }
                }
            }
            // Water lines are written last in the grid branch, after every other network.
            if (paWaterMainFromTo != null)
            {
                foreach (Water.IWaterMain myAsset in paWaterMainFromTo)
                {
                    string gridRow = "";

                    gridRow = grid.AddRow(myAsset.AssetKey);
                    if (gridRow != null && gridRow.Length > 0)
                    {
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                        // Diameter is the only size member that water lines supply here.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDiameter", myAsset.Diameter);
                        // Water lines fill the diameter column but leave material empty.
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcMaterial", "");
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                        // Water rows use the same from-node and to-node direction choice as
                        // agency-defined rows.
                        if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "Out");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromFromNode.Code);
                        }
                        else
                        {
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcInOut", "In");
                            loadInOutMainsGrid = grid.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromToNode.Code);
                        }
                        loadInOutMainsGrid = grid.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                    }
                }
            }
            }
            // no grid given - load the current asset state instead
            else if(state != null)
            {
                // Cleared first so rows from an earlier asset don't remain alongside the new ones.
                state.ClearData();

                // State rows follow the same network order as the grid branch.
                if (paSewerMainIn != null)
                {
                    foreach (Welririx.AssetManagement.Sewer.ISewerMain myAsset in paSewerMainIn)
                    {
                        string gridRow = "";
                        // The state rows mirror the grid branch cell for cell. Any column change
                        // needs to be made in both branches.
                        gridRow = state.AddRow(myAsset.AssetKey);
                        // As in the grid branch, a null or empty key from state.AddRow skips every
                        // cell write for this line.
                        if (gridRow != null && gridRow.Length > 0)
                        {
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDiameter", myAsset.PipeDiameter);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcMaterial", myAsset.PipeMaterial);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                            // In state too, gcAssetsKey holds the same AssetKey that was passed to
                            // AddRow.
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);

                            // The in/out test and direction choice here match the grid branch
                            // above.
                            if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "Out");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromUpstream.Code);
                            }
                            else
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "In");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromDownstream.Code);
                            }
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                        }
                    }
                }
                // Storm mains in state use PipeDiameter, PipeMaterial and the upstream and
                // downstream codes, exactly as sewer mains do.
                if (paStormMainIn != null)
                {
                    foreach (Welririx.AssetManagement.Storm.IStormMain myAsset in paStormMainIn)
                    {
                        string gridRow = "";
                        gridRow = state.AddRow(myAsset.AssetKey);
                        if (gridRow != null && gridRow.Length > 0)
                        {
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDiameter", myAsset.PipeDiameter);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcMaterial", myAsset.PipeMaterial);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                            // This from-end test decides the label exactly as in the grid's
                            // storm-main loop, so a storm main that starts at this asset is Out.
                            if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "Out");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromUpstream.Code);
                            }
                            else
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "In");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromDownstream.Code);
                            }
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                        }
                    }
                }
                // Channels are added to state after storm mains and before agency-defined lines.
                if (paStormChannelIn != null)
                {
                    foreach (Welririx.AssetManagement.Storm.IStormChannel myAsset in paStormChannelIn)
                    {
                        string gridRow = "";
                        gridRow = state.AddRow(myAsset.AssetKey);
                        if (gridRow != null && gridRow.Length > 0)
                        {
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                            // Channels get the same placeholder values here as in the grid branch.
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDiameter", 0);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcMaterial", "");
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                            // Channels in state still get an In or Out label from the from end,
                            // with an empty direction either way.
                            if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "Out");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", "");
                            }
                            else
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "In");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", "");
                            }
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                        }
                    }
                }
                // Agency-defined state rows use Diameter and Material, with the from-node or
                // to-node direction, as in the grid branch.
                if (paNetworkFromTo != null)
                {
                    foreach (AgencyDefined.INetworkAgencyAsset myAsset in paNetworkFromTo)
                    {
                        string gridRow = "";

                        gridRow = state.AddRow(myAsset.AssetKey);
                        if (gridRow != null && gridRow.Length > 0)
                        {
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDiameter", myAsset.Diameter);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcMaterial", myAsset.Material);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                            if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "Out");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromFromNode.Code);
                            }
                            else
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "In");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromToNode.Code);
                            }
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                        }
                    }
                }
                // Water rows are added to state last, after the agency-defined rows.
                if (paWaterMainFromTo != null)
                {
                    foreach (Water.IWaterMain myAsset in paWaterMainFromTo)
                    {
                        string gridRow = "";

                        gridRow = state.AddRow(myAsset.AssetKey);
                        if (gridRow != null && gridRow.Length > 0)
                        {
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromType", myAsset.UnitIDType.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcFromID", myAsset.UnitIDAsset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToType", myAsset.UnitID2Type.Description);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcToID", myAsset.UnitID2Asset.ID);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcParallelLineNumber", myAsset.ParallelLineNumber);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDiameter", myAsset.Diameter);
                            // Water material stays empty, as in the grid branch.
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcMaterial", "");
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcDescription", myAsset.UnitDesc);
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcQualifier", myAsset.AddressQualifier);

                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetsKey", myAsset.AssetKey);
                            // Example: a water line that starts at this asset gives state an Out
                            // row with DirectionFromFromNode. One that ends here gives an In row
                            // with DirectionFromToNode.
                            if (myAsset.UnitIDAsset.AssetKey == iAssetKey)
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "Out");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromFromNode.Code);
                            }
                            else
                            {
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcInOut", "In");
                                loadInOutMainsGrid = state.SetCellData(gridRow, "gcDirection", myAsset.DirectionFromToNode.Code);
                            }
                            loadInOutMainsGrid = state.SetCellData(gridRow, "gcAssetType", myAsset.AssetType.Description);
                        }
                    }
                }

            }
            // If nothing was written, this holds the combined load results. Otherwise it holds the
            // result of the final cell write.
            return loadInOutMainsGrid;
        }
        #endregion
    }
}
