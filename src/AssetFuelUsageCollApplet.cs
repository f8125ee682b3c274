/*
 * Drives the same fuel usage dialog page, but against a collection that the parent applet exposes
 * as its FuelUsageCollection delegate property. InitView records the key, unit text and add flag,
 * and when editing copies the matching collection entry into the local FuelUsage component before
 * opening the modal window. InitialLoad fills the volume unit drop-down from the config file and
 * hides the total usage fields. In edit mode it also shows the average usage computed from that
 * collection. OnSaveFuelUsage either adds the component to the collection or copies its fields
 * onto the matching entry, then closes the dialog.
 */
using System;
using System.Xml;
using System.Xml.XPath;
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
	public class AssetFuelUsageCollApplet : ChildVisualApplet
	{
		#region Local Variables

		protected const string m_FUEL		= "FuelUsage";
		protected bool		m_IsAdd;
		protected string	m_UOMConfig;
		protected string	m_UOM;
		/// <summary>
		/// Key of the entry being edited, or the key given to a new entry on add; the caller
		/// supplies it.
		/// </summary>
		protected int		m_FuelUsageKey;

		#endregion

		#region Overrides

		#region Persistent

		/// <summary>
		/// The three keys read here must match those written in SaveStateSettings and cleared in
		/// CleanUpStateSettings.
		/// </summary>
		override protected Result RetrieveStateSettings()
		{
			Result		retValue = base.RetrieveStateSettings();

			m_IsAdd = (bool)GetStateValue("_IsAdd");	
			m_UOM  = (string)GetStateValue("_UOM");	
			m_FuelUsageKey	= (int)GetStateValue("_FuelUsageKey");

			return retValue;
		}

		override protected void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
	
			SaveStateValue("_IsAdd", m_IsAdd	);	
			SaveStateValue("_UOM", m_UOM);
			SaveStateValue("_FuelUsageKey",m_FuelUsageKey);
		}

		override protected void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue("_IsAdd");	
			ClearStateValue("_UOM");	
			ClearStateValue("_FuelUsageKey");
		}

		#endregion

		#region Load / Display

		/// <summary>
		/// Replaces whatever is in CompList with a new FuelUsage component for the current user; an
		/// exception is shown in an error box.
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

		public Result InitView(int FuelUsageKey, object sUOM, bool IsAdd)
		{
			Result retValue	= Result.Success;

			string strWinTitle = "WindowTitleAdd";
			
			m_IsAdd = IsAdd;
			m_FuelUsageKey = FuelUsageKey;
			m_UOM = sUOM.ToString();

			// In edit mode the first collection entry whose FuelKey matches is copied into the
			// local component. If none matches, the component keeps its defaults and the window
			// still opens.
			if(!IsAdd)
			{
				IFuelUsageCollection coll = (IFuelUsageCollection) GetDelegateProperty(ParentDelegate, "FuelUsageCollection");
				IFuelUsage   fuel = (IFuelUsage) CompList.GetByID(m_FUEL);
		
				if(fuel != null && coll != null)
				{
					foreach(IFuelUsage fuelUsage in coll)
					{
						if(fuelUsage.FuelKey == FuelUsageKey )
						{
							fuel.CopyFrom(fuelUsage);
							break;
						}
					}
				}
		
				// The title key switches to the update text only in edit mode, and it is looked up
				// as a local string before the window opens.
				strWinTitle = "WindowTitleUpdate";
					
			}

			retValue += LoadLocalString(ref strWinTitle,strWinTitle);
			// The value returned is the result of OpenModalWindow.
			retValue = OpenModalWindow(PagePath+"/AssetFuelUsagePage.aspx", 625, 436, strWinTitle);
												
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
					if(ddUOM != null && m_UOMConfig != null)
					{
						XmlDocument fuelDoc = new XmlDocument();
						fuelDoc.LoadXml(m_UOMConfig);

						XmlNodeList fuelLst = fuelDoc.SelectNodes("//VOLUME/UNITSOFMEASURE/UOM");

						// Each UOM node becomes an item with its localized name and value
						// attribute; nodes whose localized name is empty are left out.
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

				// Total usage and its unit box are hidden in this dialog; ebTotalUOM receives its
				// text first and is then hidden.
				EditBox ebTU = (EditBox) FindControl("ebTotalUsage");
				if(ebTU != null)
				{
					ebTU.Visible = false;
				}
		
				EditBox ebTUOM = (EditBox) FindControl("ebTotalUOM");
				if(ebTUOM != null)
				{
					ebTUOM.Visible = false;
				}

				if(!m_IsAdd)
				{

					IFuelUsageCollection coll = (IFuelUsageCollection) GetDelegateProperty(ParentDelegate, "FuelUsageCollection");

					// retValue here still holds the result of LoadUOMXMLDocument, so a failed
					// config load also skips the average.
					if(retValue.IsSuccess && !retValue.IsNoDataFound)
					{
						
						DateTime previousEntry = NullDefault.DateTimeDefault;
						double prevTotalUsage = 0.0;

						// Keeps the latest entry in the parent's collection that is dated strictly
						// before the current fill, so the current entry itself is skipped.
						foreach(IFuelUsage fuelEntry in coll)
						{
							if(fuelEntry.FilledDateTime >  previousEntry 
								&& fuelEntry.FilledDateTime < fuel.FilledDateTime)
							{
								previousEntry = fuelEntry.FilledDateTime;
								prevTotalUsage = fuelEntry.TotalUsage;
								
							}
						}

						// For example, a previous TotalUsage of 800, a current one of 1100 and
						// Units of 25 give 300 / 25 = 12. The average stays 0 with no earlier
						// entry or when the total did not grow.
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

			// The base load runs last, and its result is what this method returns.
			retValue = base.InitialLoad();

			return retValue;
		}

		#endregion

		#region UI Components

		[EventMethod(VisualEvent.Click, interactionMode = InteractionMode.Server)]
		public Result OnSaveFuelUsage()
		{
			Result retValue = Result.Success;

			if(ValidatePageControls() )
			{
				retValue = ValidateChildApplets();
				if(retValue.IsSuccess)
				{
					if(retValue.Severity == ResultSeverity.Information)
					{
						// On add, the component takes m_FuelUsageKey as its FuelKey and is added
						// to the parent's collection, and the view is then closed.
						if(m_IsAdd )
						{
							IFuelUsageCollection coll = (IFuelUsageCollection) GetDelegateProperty(ParentDelegate, "FuelUsageCollection");
							IFuelUsage fuel = (IFuelUsage) CompList.GetByID(m_FUEL);
							
							if(fuel != null && coll !=  null)
							{
								fuel.FuelKey =  m_FuelUsageKey;
								
								retValue = coll.Add(fuel);
								retValue += CloseModalView();

							}

						}
						else
						{
							IFuelUsageCollection coll = (IFuelUsageCollection) GetDelegateProperty(ParentDelegate, "FuelUsageCollection");
							IFuelUsage fuel = (IFuelUsage) CompList.GetByID(m_FUEL);

							if(fuel != null)
							{
								// On edit, ten fields are copied onto the first collection entry
								// with a matching key, with only the Code copied for
								// FilledLocation and FuelType. If no entry matches, the collection
								// is left unchanged.
								foreach(IFuelUsage fuelUsg in coll)
								{
									if(fuelUsg.FuelKey == m_FuelUsageKey)
									{
										fuelUsg.BudgetNumber  = fuel.BudgetNumber;
										fuelUsg.Comments = fuel.Comments;
										fuelUsg.FilledBy = fuel.FilledBy ;
										fuelUsg.FilledDateTime = fuel.FilledDateTime ;
										fuelUsg.FilledLocation.Code = fuel.FilledLocation.Code ;
										fuelUsg.FuelType.Code = fuel.FuelType.Code ;
										fuelUsg.TotalUsage = fuel.TotalUsage ;
										fuelUsg.UnitOfMeasure = fuel.UnitOfMeasure ;
										fuelUsg.UnitPrice = fuel.UnitPrice ;
										fuelUsg.Units = fuel.Units ;
										break;
									}
								}

								// retValue here still holds the validation result, so the view
								// closes whenever validation succeeded.
								if(retValue.IsSuccess)
								{
									retValue += CloseModalView();
								}
							}
						}
					}
				}

			}

			return retValue;
		}

		#endregion

		/// <summary>
		/// Loads AssetManagement.config from the server application path and keeps its XML as text
		/// in m_UOMConfig.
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

		public AssetFuelUsageCollApplet() {}
		
		#endregion

	}



}
