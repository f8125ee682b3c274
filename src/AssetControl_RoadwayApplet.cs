using System;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.Core.Data;
using Welririx.UI.Web.Data;
using Welririx.UI.Web.Events;
using Welririx.Security.Authentication;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core.Data.SearchEntity;
using Welririx.Core.Data.User;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Applet control for Roadway assets.
	/// </summary>
	public class AssetControl_RoadwayApplet : AssetControl_LinearApplet
	{
		/// <summary>
		/// Roadway features, the feature lookup and the distance calculator in this class all
		/// assume that the selected asset is a roadway.
		/// </summary>
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Roadway.Roadway";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Roadway.RoadwayInfoViewerApplet";} 
		}

		/// <summary>
		/// Call popup to select Feature (Element, Lane or Marking)
		/// </summary>
		public Result PopupFeatures()
		{
			Result jr = Result.Success;
			int AssetKey;
			
			jr = ValidateRoadwayID(out AssetKey);

			// ValidateRoadwayID leaves AssetKey at 1 when the ID is blank or not found, so only a
			// key above 1 means a roadway was loaded.
			if(AssetKey > 1)
			{
				string featureType = (string)GetControlValueContaining("ddbFeature");
				double fromFeet = GetFromFeet();
				double toFeet = GetToFeet();				
				
				// The lookup receives the roadway key, the feature type, and the current from and
				// to range in feet, in that order.
				jr += CallChildApplet("Welririx.AssetManagement.Roadway.FeatureLookupApplet", new EventDelegate(AfterFeatureSelection),new object[]{AssetKey,featureType, fromFeet, toFeet});
			}
			return jr;
		}
		
		/// <summary>
		/// FeatureLookup show event.  Update control values and effected dependents.
		/// </summary>
		public Result AfterFeatureSelection(params object[] parms)
		{
			Roadway.IMarking i_marking = null;
			Roadway.ILane i_lane = null;
			Roadway.IElement i_element = null;
			int assetKey = 1;
			Result jr = Result.Success;

			// The lookup returns exactly one argument, its grid state; any other count leaves the
			// screen unchanged.
			if(parms.Length == 1)
			{
				GridState gridState = (GridState)parms[0];

				// load the selected feature
				switch((string)GetControlValueContaining("ddbFeature"))
				{
					case "Element":
						i_element = (Roadway.IElement)NewComponent("Welririx.AssetManagement.Roadway.Element");
						i_element.ElementKey = Converter.CastToInt(gridState.SelectedRows[0].Cells.GetByInternalColumnID("Key").Value);
						jr += i_element.LoadByKey();
						break;
					case "Lane":
						i_lane = (Roadway.ILane)NewComponent("Welririx.AssetManagement.Roadway.Lane");
						i_lane.RoadwayLaneKey = Converter.CastToInt(gridState.SelectedRows[0].Cells.GetByInternalColumnID("Key").Value);
						jr += i_lane.LoadByKey();
						break;
					case "Marking":
						i_marking = (Roadway.IMarking)NewComponent("Welririx.AssetManagement.Roadway.Marking");
						i_marking.RoadwayMarkingKey = Converter.CastToInt(gridState.SelectedRows[0].Cells.GetByInternalColumnID("Key").Value);
						jr += i_marking.LoadByKey();
						break;
				}

				if(jr.IsSuccess)
				{
					string featType = "";
					string featValue = "";
					double fromFeet = 0; 
					double toFeet =0;

					// set the hidden variables for the save
					String featureTypeBind = (string)((Applet)this).GetStateValue(RWFEATTYPEBIND);
					SetComponentProperty(featureTypeBind, (string)GetControlValueContaining("ddbFeature"));
						
					String featureKeyBind = (string)((Applet)this).GetStateValue(RWFEATKEYBIND);

				
					switch((string)GetControlValueContaining("ddbFeature"))
					{
						case "Element":
							SetComponentProperty(featureKeyBind, i_element.ElementKey);
							featType = i_element.ElementDefinition.Code;
							featValue = i_element.CharacterFieldValue;
							fromFeet = i_element.FeetFromEntity;
							toFeet = i_element.FeetToEntity;
							assetKey = i_element.Roadway.AssetKey;
							break;
						case "Lane":
							SetComponentProperty(featureKeyBind, i_lane.RoadwayLaneKey);
							featType = i_lane.LaneDefinition.Code;
							featValue = i_lane.CharacterFieldValue;
							fromFeet = i_lane.FeetFromEntity;
							toFeet = i_lane.FeetToEntity;
							assetKey = i_lane.Roadway.AssetKey;
							break;
						case "Marking":
							SetComponentProperty(featureKeyBind, i_marking.RoadwayMarkingKey);
							featType = i_marking.MarkingDefinition.Code;
							featValue = i_marking.CharacterFieldValue;
							fromFeet = i_marking.FeetFromEntity;
							toFeet = i_marking.FeetToEntity;
							assetKey = i_marking.Roadway.AssetKey;
							break;
					}
									
					// set the display controls
					SetControlValueContaining("ebFeatureType", featType);
					SetControlValueContaining("ebFeatureValue", featValue);

					double fromUomFeet = 0;
					double toUomFeet = 0;

					String fromUomStr = ((Object)GetControlValueContaining("ddbFromUom")).ToString();
					// if we selected distance marker then need to convert feet to distance markers 
					// otherwise normal convert to passed in umo
					if (fromUomStr.StartsWith("DM:")) // handle the distance markers
					{
						int distanceMarkerKey = (int) Converter.StringToObject(fromUomStr.Substring(3), "System.Int32");

						int lastDistanceMarkerKey = 0;
						jr += LinearAssetUtils.GetDistanceMarkerPointFromFeet(assetKey, distanceMarkerKey, fromFeet, CurrentUser, out lastDistanceMarkerKey, out fromUomFeet);
						// An Information severity means the point could not be placed from this
						// marker, so both ends fall back to feet with unit "1".
						if (jr.Severity == ResultSeverity.Information)
						{							
							fromUomFeet = fromFeet;
							toUomFeet = toFeet;
							SetControlValueContaining("ddbFromUom", "1");
							SetControlValueContaining("ddbToUom", "1");
						}
						else
						{
							// The from unit is reset to the marker that was actually used for the
							// point, which may differ from the one chosen.
							SetControlValueContaining("ddbFromUom", "DM:" + lastDistanceMarkerKey.ToString());

							jr += LinearAssetUtils.GetDistanceMarkerPointFromFeet(assetKey, distanceMarkerKey, toFeet, CurrentUser, out lastDistanceMarkerKey, out toUomFeet);
							if (jr.Severity == ResultSeverity.Information)
							{							
								fromUomFeet = fromFeet;
								toUomFeet = toFeet;
								SetControlValueContaining("ddbFromUom", "1");
								SetControlValueContaining("ddbToUom", "1");
							}
							else
							{
								SetControlValueContaining("ddbToUom", "DM:" + lastDistanceMarkerKey.ToString());
							}
						}
					}
					else // normal conversion
					{
						double uomFactor = (double) Converter.StringToObject(fromUomStr, "System.Double");
						// Example: 5280 feet with a factor of 5280 shows 1. Both ends use the from
						// unit, so the to unit is set to match.
						fromUomFeet = fromFeet / uomFactor;						
						toUomFeet = toFeet / uomFactor;
						SetControlValueContaining("ddbToUom", fromUomStr);
					}

					// set the from and to values
					SetControlValueContaining("SearchEdit_ebRWFrom", fromUomFeet);
					SetControlValueContaining("SearchEdit_ebRWTo", toUomFeet);
				}
			}
			return jr;
		}

		/// <summary>
		/// Open the distance calculator in update mode after first validating that there
		/// is a roadway ID
		/// </summary>
		public Result OnPopupDistCalcStart()
		{
			Result jr = Result.Success;
			int AssetKey;

			jr = ValidateRoadwayID(out AssetKey);

			if(AssetKey > 1)
			{
				// The key is kept in state because the calculator's close handler runs on a later
				// request.
				SaveStateValue("_AssetKey", AssetKey);
				return CallChildApplet("Welririx.AssetManagement.Roadway.DistanceCalculatorApplet", new EventDelegate(PopupDistCalcStartClosed), AssetKey);
			}

			return jr;
		}

		/// <summary>
		/// convert the incoming parm from distance calc to start 'from' value and 
		/// set in the Screen.
		/// </summary>
		public Result PopupDistCalcStartClosed(params object[] parms)
		{
			Result jr = Result.Success;

			// When the calculator closes without a value, no arguments are passed and the field is
			// left unchanged.
			if(parms.Length > 0)
			{
				int assetKey = (int) ((Applet)this).GetStateValue("_AssetKey");
				// parms[0] is a distance in feet, which the steps below convert to the selected
				// unit.
				double fromUomFeet = (double)parms[0];
				double fromUom = 0; 

				String fromUomStr = (String)GetControlValueContaining("ddbFromUom");
				// if we selected distance marker then need to convert feet to distance markers 
				// otherwise normal convert to passed in umo
				if (fromUomStr.StartsWith("DM:")) // handle the distance markers
				{
					int distanceMarkerKey = (int) Converter.StringToObject(fromUomStr.Substring(3), "System.Int32");
					
					Roadway.IDistanceMarker n_dm = (Roadway.IDistanceMarker)NewComponent("Welririx.AssetManagement.Roadway.DistanceMarker");
					n_dm.DistanceMarkerKey = distanceMarkerKey;
					jr += n_dm.LoadByKey();
					
					if(jr.IsSuccess)
					{	
						int lastDistanceMarkerKey = 0;
						jr += LinearAssetUtils.GetDistanceMarkerPointFromFeet(assetKey, n_dm.DistanceMarkerKey, fromUomFeet, CurrentUser, out lastDistanceMarkerKey, out fromUom);
						// round to 4 decimal places
						fromUom = System.Math.Round(fromUom,4);

						SetControlValueContaining("ddbFromUom", "DM:" + lastDistanceMarkerKey.ToString());
					}
				}
				else // normal conversion
				{
					double uomFactor = (double) Converter.StringToObject(fromUomStr, "System.Double");
					// round to 4 decimal places
					fromUom = System.Math.Round(fromUomFeet / uomFactor,4);
				}

				// set the from value
				if(jr.IsSuccess)
				{
					SetControlValueContaining("SearchEdit_ebRWFrom", fromUom);
				}
			}
			return jr;
		}

		/// <summary>
		/// Open the distance calculator in update mode after first validating that there
		/// is a roadway ID
		/// </summary>
		public Result OnPopupDistCalcEnd()
		{
			Result jr = Result.Success;
			int AssetKey;

			jr = ValidateRoadwayID(out AssetKey);

			if(AssetKey > 1)
			{
				SaveStateValue("_AssetKey", AssetKey);
				return CallChildApplet("Welririx.AssetManagement.Roadway.DistanceCalculatorApplet", new EventDelegate(PopupDistCalcEndClosed), AssetKey);
			}

			return jr;
		}
	
		/// <summary>
		/// convert the incoming parm from distance calc to end 'to' value and 
		/// set in the Screen.
		/// </summary>
		public Result PopupDistCalcEndClosed(params object[] parms)
		{
			Result jr = Result.Success;

			if(parms.Length > 0)
			{
				// The key was saved when the calculator opened; it must still be in state here.
				int assetKey = (int) ((Applet)this).GetStateValue("_AssetKey");
				double toUomFeet = (double)parms[0];
				double toUom = 0; 

				String toUomStr = (String)GetControlValueContaining("ddbToUom");
				// if we selected distance marker then need to convert feet to distance markers 
				// otherwise normal convert to passed in umo
				if (toUomStr.StartsWith("DM:")) // handle the distance markers
				{
					int distanceMarkerKey = (int) Converter.StringToObject(toUomStr.Substring(3), "System.Int32");
					
					Roadway.IDistanceMarker n_dm = (Roadway.IDistanceMarker)NewComponent("Welririx.AssetManagement.Roadway.DistanceMarker");
					n_dm.DistanceMarkerKey = distanceMarkerKey;
					jr += n_dm.LoadByKey();
					
					if(jr.IsSuccess)
					{	
						int lastDistanceMarkerKey = 0;
						jr += LinearAssetUtils.GetDistanceMarkerPointFromFeet(assetKey, n_dm.DistanceMarkerKey, toUomFeet, CurrentUser, out lastDistanceMarkerKey, out toUom);
						// round to 4 decimal places
						toUom = System.Math.Round(toUom,4);

						SetControlValueContaining("ddbToUom", "DM:" + lastDistanceMarkerKey.ToString());
					}
				}
				else // normal conversion
				{
					double uomFactor = (double) Converter.StringToObject(toUomStr, "System.Double");
					// round to 4 decimal places
					toUom = System.Math.Round(toUomFeet / uomFactor,4);
				}

				// set the to value
				if(jr.IsSuccess)
				{
					SetControlValueContaining("SearchEdit_ebRWTo", toUom);
				}
			}
			return jr;
		}

		/// <summary>
		/// Validates the roadway ID and sets the asset key
		/// </summary>
		private Result ValidateRoadwayID(out int AssetKey)
		{
			Result jr = Result.Success;
			// 1 is the "no roadway" value that callers test with AssetKey > 1.
			AssetKey = 1;

			//Validate the roadway ID
			string roadwayID = (string)GetControlValueContaining("SearchEdit_ebID");
			if(roadwayID.Trim().Length > 0)
			{
				Roadway.IRoadway n_roadway = (Roadway.IRoadway)NewComponent("Welririx.AssetManagement.Roadway.Roadway");
					
				if (n_roadway != null)
				{
					n_roadway.ID = roadwayID;
					jr = n_roadway.LoadByID();
					// A load that succeeds but finds no row is treated the same as an invalid ID.
					if(jr.IsSuccess && !jr.IsNoDataFound)
					{
						AssetKey = n_roadway.AssetKey;
					}
					else
					{
						String strTempValue = "NeedValidID";
						jr += LoadLocalString(ref strTempValue, "NeedValidID");
						SetValidationMessage(GetDecoratedName("SearchEdit_ebID"), strTempValue);
					}
				}
			}
			else
			{
				String strTempValue = "NoRoadway";
				jr += LoadLocalString(ref strTempValue, "NoRoadway");
				SetValidationMessage(GetDecoratedName("SearchEdit_ebID"), strTempValue);
			}
			return jr;
		}

		/// <summary>
		/// Clears the asset key saved for the distance calculator, along with the base state.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			ClearStateValue("_AssetKey");
		}
	}
}
