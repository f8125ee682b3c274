using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Security;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetContactCollApplet.
	/// </summary>
	public class AssetContactCollApplet : Welririx.UI.Web.ChildVisualApplet
	{

		#region Protected Fields
		/// <summary>
		/// Same component ID as AssetContactApplet; this applet edits the parent's in-memory
		/// collection instead of saving directly.
		/// </summary>
		protected const string m_CNTCT = "AssetContact";
		protected bool m_IsAdd;
		protected int m_AssetCntctKey;
		#endregion

		#region Protected Methods

		/// <summary>
		/// This method will be performed when the page is loaded, retrieving all the applet stateful
		/// settings from a temporary store.
		/// </summary>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		protected override Result RetrieveStateSettings()
		{			
			Result result = base.RetrieveStateSettings();

			// Retrieve applet-specific settings
			m_IsAdd = (bool)GetStateValue("_IsAdd");
			m_AssetCntctKey = (int)GetStateValue("_AssetCntctKey");

			return result;
		}
		
		/// <summary>
		/// This method will be performed when the page is closed, saving all the applet stateful
		/// settings to a temporary storage.
		/// </summary>
		/// <param name="final">True indicates the final save should occur.</param>
		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);

			// Save applet-specific settings
			SaveStateValue("_IsAdd", m_IsAdd);
			SaveStateValue("_AssetCntctKey", m_AssetCntctKey);
		}

		/// <summary>
		/// This method will be performed when the page exists the system permanently, removing
		/// the stateful settings from the system
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			// Clean applet-specific settings
			ClearStateValue("_IsAdd");
			ClearStateValue("_AssetCntctKey");
		}

		/// <summary>
		/// Set any default values used throughout the system
		/// </summary>
		/// <returns>A Result object indicating success/failure of the action.</returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			try
			{
				result = base.SetDefaultValues();

				if (CompList != null)
				{
					CompList.Clear();
				}

				CompList.Add(NewComponent("Welririx.AssetManagement.AssetContact", Context.CurrentUser), m_CNTCT);
			}
			catch (Exception ex)
			{
				OpenErrorBox(ex);
			}

			return result;
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Called by the parent applet to open this child applet container applet.
		/// </summary>
		public Result InitView(int AssetCntctKey, bool IsAdd)
		{
			Result result = Result.Success;
			string		winTitle = "WindowTitleAdd";

			m_IsAdd = IsAdd;
			m_AssetCntctKey = AssetCntctKey;
			if (!IsAdd)
			{
				// Edit mode copies the matching entry from the parent's collection into the
				// working component.
				IAssetContactCollection cntCollection = (IAssetContactCollection) GetDelegateProperty(ParentDelegate, "ContactCollection");
				IAssetContact cnt = (IAssetContact)CompList.GetByID(m_CNTCT);
				if (cnt != null && cntCollection != null)
				{
					foreach (IAssetContact acnt in cntCollection)
					{
						if (acnt.AssetContactKey == AssetCntctKey)
						{
							// Working on a copy means cancelling leaves the parent's entry
							// unchanged.
							cnt.CopyFrom(acnt);
							break;
						}
					}
				}

				winTitle = "WindowTitleUpdate";
			}

			result += LoadLocalString(ref winTitle, winTitle);

			// Assigned rather than combined, so an error from loading the title is lost.
			result = OpenModalWindow(PagePath + @"/AssetContactPage.aspx", 800, 586, winTitle);

			return result;
		}

		protected override Result InitialLoad()
		{
			Result result = base.InitialLoad();

			string child			= "Welririx.Resources.ContactControlApplet";
			string InformationBind	= "AssetContact.Contact.ContactKey";

			// remove The Contact applet if it exists
			VisualDelegate vcChild = FindChild(child);
			if (vcChild != null)
			{
				RemoveChild(vcChild.AppletID);
			}

			result = AddChildAppletEx(null, child, "uccInformation", InformationBind, new object[]{true, false});
			
			return result;
		}

		public Result OnSaveContact()
		{
			Result result = Result.Success;

			if (ValidatePageControls())
			{
				result = ValidateChildApplets();
				if (result.IsSuccess && result.Severity == ResultSeverity.None)
				{
					result += SaveContact();
				}
			}

			return result;
		}

		private Result SaveContact()
		{
			Result result = Result.Success;
			bool fine = true;

			if (m_IsAdd)
			{
				IAssetContactCollection cntCollection = (IAssetContactCollection) GetDelegateProperty(ParentDelegate, "ContactCollection");
				IAssetContact cnt = (IAssetContact)CompList.GetByID(m_CNTCT);
				if (cnt != null && cntCollection != null)
				{
					foreach (IAssetContact acnt in cntCollection)
					{
						if (acnt.Contact.ContactKey == cnt.Contact.ContactKey
							&& acnt.Capacity.Code.Trim() == cnt.Capacity.Code.Trim())
						{
							fine = false;

							string dupContactMsg = "DuplicateContact";
							result += LoadLocalString(ref dupContactMsg, dupContactMsg);
							SetValidationMessage("ebCapacity", dupContactMsg);

							break;
						}
					}

					if (fine)
					{
						// New entries take the key given by the parent in InitView.
						cnt.AssetContactKey = m_AssetCntctKey;
						// Only added to the parent's collection in memory; persisting is left to
						// the parent.
						result = cntCollection.Add(cnt);
						result += CloseModalView();
					}
				}
			}
			else
			{
				IAssetContactCollection cntCollection = (IAssetContactCollection) GetDelegateProperty(ParentDelegate, "ContactCollection");
				IAssetContact newCnt = (IAssetContact)CompList.GetByID(m_CNTCT);
				if (newCnt != null)
				{
					// The null check covers newCnt only, so cntCollection must not be null here.
					foreach (IAssetContact cnt in cntCollection)
					{
						if (cnt.AssetContactKey == m_AssetCntctKey)
						{
							// The duplicate scan runs only when the contact or capacity changed,
							// because an unchanged entry would otherwise match itself.
							if (cnt.Contact.ContactKey != newCnt.Contact.ContactKey
								|| cnt.Capacity.Code.Trim() != newCnt.Capacity.Code.Trim())
							{
								foreach (IAssetContact acnt in cntCollection)
								{
									if (acnt.Contact.ContactKey == newCnt.Contact.ContactKey
										&& acnt.Capacity.Code.Trim() == newCnt.Capacity.Code.Trim())
									{
										fine = false;

										string dupContactMsg = "DuplicateContact";
										result += LoadLocalString(ref dupContactMsg, dupContactMsg);
										SetValidationMessage("ebCapacity", dupContactMsg);

										break;
									}
								}
							}

							if (fine)
							{
								// Fields are copied onto the existing entry so the parent's
								// collection keeps the same object and key.
								cnt.Capacity.Code = newCnt.Capacity.Code;
								cnt.CapacityFromDateTime = newCnt.CapacityFromDateTime;
								cnt.CapacityToDateTime = newCnt.CapacityToDateTime;
								cnt.Comments = newCnt.Comments;
								cnt.Contact.ContactKey = newCnt.Contact.ContactKey;
								cnt.Unit = newCnt.Unit;

								break;
							}
						}
					}
					
					if (result.IsSuccess)
					{
						if (fine)
						{
							result += CloseModalView();
						}
					}
				}
			}

			return result;
		}

		protected override Result CheckContinue()
		{
			Result result = Result.Success;

			//if contact applet
			VisualDelegate VisualDelegate = FindChild("Welririx.Resources.ContactControlApplet");
			if (VisualDelegate != null && VisualDelegate.Moniker.CompareTo("Welririx.Resources.ContactControlApplet") == 0)
			{
				object PrimaryKey = GetDelegateProperty(VisualDelegate, "PrimaryKey");

				// Mirrors AssetContactApplet: a contact key greater than 1 from the child is
				// bound, then saved.
				if( (PrimaryKey is Int32) && (((Int32)PrimaryKey) > 1) && VisualDelegate.Bind != null && VisualDelegate.Bind.Length != 0)
				{
					SetComponentProperty(VisualDelegate.Bind, (Int32)PrimaryKey);

					result += SaveContact();
				}
			}

			return result;
		}
		#endregion
	}
}
