/*
 * Drives a modal add/edit dialog for one fuel usage record of an asset, with the record loaded
 * from and saved through the FuelUsage component. A caller picks the mode with one of the two
 * InitView overloads. Each overload stores the asset key, unit text and add flag, then opens the
 * AssetFuelUsagePage window, and the Persistent overrides carry these values across requests. When
 * the page loads, InitialLoad fills the volume unit drop-down from the application config file
 * and, when editing, shows the average usage since the asset's previous fill. OnSaveFuelUsage
 * validates the page, then adds or updates the record and closes the dialog.
 */
using System;
using System.Xml;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Events;
using Welririx.Core.RunTimeServices;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Sessions;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetFuelUsageApplet : ChildVisualApplet
	{
		#region Local Variables

		/// <summary>
		/// Defaults to 1, but OnSaveFuelUsage only saves when the key is greater than 1, so this
		/// initial value alone never passes that check.
		/// </summary>
		protected int	m_AssetKey = 1;
		/// <summary>
		/// Id under which the single FuelUsage component is held in CompList; every method fetches
		/// the component by this id.
		/// </summary>
		protected const string m_FUEL		= "FuelUsage";
		protected bool	m_IsAdd;
		/// <summary>
		/// Config XML kept as text, filled by LoadUOMXMLDocument during InitialLoad; it is not
		/// among the saved state values.
		/// </summary>
		protected string m_UOMConfig;
		protected string m_UOM;

		#endregion

		#region Overrides

		#region Persistent

		/// <summary>
		/// The three keys read here must match those written in SaveStateSettings and cleared in
		/// CleanUpStateSettings; the casts expect the values to have been saved beforehand.
		/// </summary>
		override protected Result RetrieveStateSettings()
		{
			Result		retValue = base.RetrieveStateSettings();

			m_AssetKey = (int)GetStateValue("_AssetKey");		
			m_IsAdd = (bool)GetStateValue("_IsAdd");	
			m_UOM  = (string)GetStateValue("_UOM");	

			return retValue;
		}

		override protected void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			SaveStateValue("_AssetKey", m_AssetKey);
			SaveStateValue("_IsAdd", m_IsAdd);	
			SaveStateValue("_UOM", m_UOM);	
		}

		override protected void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("_AssetKey");
			ClearStateValue("_IsAdd");	
			ClearStateValue("_UOM");	
		}

		#endregion

		#region Load / Display

		/// <summary>
		/// Replaces whatever is in CompList with a new FuelUsage component for the current user; an
		/// exception is shown in an error box and the base result is still returned.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result retValue = Result.Success;

			try
			{
				retValue = base.SetDefaultValues();

				if(CompList != null)
				{
					CompList.Clear();
				}

				CompList.Add(NewComponent("Welririx.AssetManagement.FuelUsage",Context.CurrentUser),m_FUEL);
			}
			catch(Exception ex) 
			{
				OpenErrorBox(ex);
			}

			return retValue;
		}

		public Result InitView(int AssetKey, object sUOM)
		{
			Result retValue	= Result.Success;

			// Add mode loads no record; the window opens with the add title.
			m_IsAdd = true;
			m_AssetKey = AssetKey;
			m_UOM = sUOM.ToString();


			string strWindowTitle = "WindowTitleAdd";
			retValue += LoadLocalString(ref strWindowTitle,strWindowTitle);
			// The value returned is the result of OpenModalWindow, which replaces the one combined
			// from LoadLocalString.
			retValue = OpenModalWindow(PagePath+"/AssetFuelUsagePage.aspx", 625, 436, strWindowTitle);

			return retValue;
		}

		
		/// <summary>
		/// Edit mode loads the record by FuelKey into the component and opens the window only when
		/// that load found data; if the component is missing, Success is returned and no window
		/// opens.
		/// </summary>
		public Result InitView(int AssetKey, object sUOM, int FuelKey)
		{
			Result retValue	= Result.Success;

			m_IsAdd = false;
			m_AssetKey = AssetKey;
			m_UOM = sUOM.ToString();

			IFuelUsage fuel = (IFuelUsage) CompList.GetByID(m_FUEL);
		
			if(fuel != null)
			{
				fuel.FuelKey = FuelKey;
				retValue = fuel.LoadByKey();
				if(!retValue.IsNoDataFound)
				{
					string strWindowTitle = "WindowTitleUpdate";
					retValue += LoadLocalString(ref strWindowTitle,strWindowTitle);
					retValue = OpenModalWindow(PagePath+"/AssetFuelUsagePage.aspx", 625, 436, strWindowTitle);
				}
			

			}

			return retValue;
		}
		

		protected override Result InitialLoad()
		{	
			Result retValue	= Result.Success;

			
			IFuelUsage fuel = (IFuelUsage) CompList.GetByID(m_FUEL);

			if(fuel != null)
			{
				retValue = LoadUOMXMLDocument();
				if(retValue.IsSuccess)
				{
					DropDownBox ddUOM= (DropDownBox) FindControl("ddbUnitUOM");
					// Each UOM node under VOLUME/UNITSOFMEASURE becomes an item that shows its
					// localized name and carries its value attribute; nodes whose localized name
					// is empty are skipped.
					if(ddUOM != null && m_UOMConfig != null)
					{
						XmlDocument fuelDoc = new XmlDocument();
						fuelDoc.LoadXml(m_UOMConfig);

						XmlNodeList fuelLst = fuelDoc.SelectNodes("//VOLUME/UNITSOFMEASURE/UOM");

						foreach(XmlNode uomNode in fuelLst)
						{
							string value = uomNode.Attributes["value"].Value;
							string strLookupValue = AssetUnitsOfMeasure.GetLocalizedUOMName("VOLUME",uomNode.Attributes["name"].Value);
									
							if(strLookupValue != "")
							{
								ddUOM.Items.Add(new DropDownItem(strLookupValue,value,""));
							}

						}
						
						// A blank item with value "None" is appended last and made the default.
						ddUOM.Items.Add(new DropDownItem("","None",""));
						ddUOM.DefaultValue = "None";
					}
				}

				EditBox ebUOM = (EditBox) FindControl("ebTotalUOM");
				if(ebUOM != null)
				{
					ebUOM.Text =m_UOM;
				}

				// Edit mode only: the asset is loaded so its other fills can be searched for the
				// one before this record.
				if(!m_IsAdd)
				{

					IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
					if(asset != null)
					{
						asset.AssetKey = m_AssetKey;
						retValue = asset.LoadByKey();
						if(retValue.IsSuccess && !retValue.IsNoDataFound)
						{
							
							DateTime previousEntry = NullDefault.DateTimeDefault;
							double prevTotalUsage = 0.0;

							// Keeps the latest entry dated strictly before the current fill, so
							// the current record and any entries with the same time are skipped;
							// among equal earlier times, the first one met wins.
							foreach(IFuelUsage fuelEntry in asset.FuelUsages)
							{
								if(fuelEntry.FilledDateTime >  previousEntry 
									&& fuelEntry.FilledDateTime < fuel.FilledDateTime)
								{
									previousEntry = fuelEntry.FilledDateTime;
									prevTotalUsage = fuelEntry.TotalUsage;
								}
							}

							// The average is the usage difference divided by this fill's units.
							// For example, a previous TotalUsage of 12000, a current one of 12450
							// and Units of 30 give 450 / 30 = 15. It stays 0 when there is no
							// earlier entry or the total did not grow, and Units of 0 yields
							// infinity in double arithmetic.
							double aveUsg = 0.0;
							if(previousEntry != NullDefault.DateTimeDefault
								&& fuel.TotalUsage > prevTotalUsage)
							{
								aveUsg = (fuel.TotalUsage - prevTotalUsage) / fuel.Units;
							}

							EditBox ebUsg = (EditBox) FindControl("ebAveUsg");
							if(ebUsg != null)
							{
								ebUsg.Text = aveUsg.ToString();  
							}
						}
					}
				}
			}

			// The base load runs last, after the controls are set, and its result is what this
			// method returns.
			retValue = base.InitialLoad();

			return retValue;
		}

		#endregion

		#region UI Components

		[EventMethod(VisualEvent.Click, interactionMode = InteractionMode.Server)]
		public Result OnSaveFuelUsage()
		{
			Result retValue = Result.Success;

			// Saving only proceeds when the page controls validate and child applet validation
			// succeeds with Information severity.
			if(ValidatePageControls() )
			{
				retValue = ValidateChildApplets();
				if(retValue.IsSuccess)
				{
					if(retValue.Severity == ResultSeverity.Information)
					{
						IFuelUsage fuel = (IFuelUsage) CompList.GetByID(m_FUEL);
		
						if(fuel != null && m_AssetKey > 1)
						{
							if (m_IsAdd)
							{
								// A new record gets the asset key set on its Asset before
								// AddFuelUsage is called.
								fuel.Asset.AssetKey = m_AssetKey;
								retValue += fuel.AddFuelUsage();
							}
							else
							{
								retValue += fuel.UpdateFuelUsage();
							}

							// The dialog closes only when the add or update result is a success.
							if(retValue.IsSuccess)
							{
								retValue += CloseModalView();
							}
						}

					}

				}

			}

			return retValue;
		}

		#endregion

		/// <summary>
		/// Loads AssetManagement.config from the server application path and keeps its whole XML as
		/// text in m_UOMConfig.
		/// </summary>
		private Result LoadUOMXMLDocument()
		{	
			Result result = Result.Success;
			
			XmlDocument _doc = null;
			result = XmlUtils.LoadXMLDomFromFile(ServerApplication.Path + @"/AssetManagement.config", ref _doc);

			m_UOMConfig = _doc.OuterXml;
			
			return result;

		}

		#endregion


		#region Constructors

		public AssetFuelUsageApplet() {}
		
		#endregion

	}



}
