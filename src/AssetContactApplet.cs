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
	/// Summary description for AssetContactApplet.
	/// </summary>
	public class AssetContactApplet : Welririx.UI.Web.ChildVisualApplet
	{

		#region Protected Fields
		protected const string m_CNTCT = "AssetContact";
		/// <summary>
		/// Defaults to 1, and SaveContact does nothing unless the key is greater than 1.
		/// </summary>
		protected int m_AssetKey = 1;
		protected bool m_IsAdd;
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
			m_AssetKey = (int)GetStateValue("_AssetKey");
			m_IsAdd = (bool)GetStateValue("_IsAdd");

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
			SaveStateValue("_AssetKey", m_AssetKey);
			SaveStateValue("_IsAdd", m_IsAdd);
		}

		/// <summary>
		/// This method will be performed when the page exists the system permanently, removing
		/// the stateful settings from the system
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			// Clean applet-specific settings
			ClearStateValue("_AssetKey");
			ClearStateValue("_IsAdd");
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
		/// <param name="AssetKey">The Asset primary key.</param>
		public override Result InitView(System.Object AssetKey)
		{
			Result result = Result.Success;

			// InitView with only an asset key always opens the add form; the two-argument overload
			// opens the edit form.
			m_IsAdd = true;
			m_AssetKey = Converter.CastToInt(AssetKey);

			string winTitle = "WindowTitleAdd";
			result += LoadLocalString(ref winTitle, winTitle);

			// Assigned rather than combined, so a failure to load the title string is dropped.
			result = OpenModalWindow(PagePath + @"/AssetContactPage.aspx", 800, 586, winTitle);

			return result;
		}

		/// <summary>
		/// Called by the parent applet to open this child applet container applet.
		/// </summary>
		public Result InitView(System.Object AssetKey, object ContactKey)
		{
			Result result = Result.Success;

			m_IsAdd = false;
			m_AssetKey = Converter.CastToInt(AssetKey);

			IAssetContact assetContact = (IAssetContact)CompList.GetByID(m_CNTCT);
			if (assetContact != null)
			{
				// The unboxing cast requires ContactKey to be a boxed int; any other type throws.
				assetContact.AssetContactKey = (int)ContactKey;
				result = assetContact.LoadByKey();

				// The window opens only when the contact exists; when no data is found, nothing is
				// shown.
				if (!result.IsNoDataFound)
				{
					string winTitle = "WindowTitleUpdate";
					result += LoadLocalString(ref winTitle, winTitle);

					result = OpenModalWindow(PagePath + @"/AssetContactPage.aspx", 800, 586, winTitle);
				}
			}

			return result;
		}

		protected override Result InitialLoad()
		{
			Result result = base.InitialLoad();

			UserControlContainer uccInformation = (UserControlContainer)FindControl(GetDecoratedName("uccInformation"));
			if (uccInformation != null)
			{
				// The container is preloaded before the contact child applet is added into it.
				uccInformation.PreLoad(VContext);
			}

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
				// Saves only when child validation passed with no warnings at all, not merely
				// without errors.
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

			IAssetContact assetContact = (IAssetContact)CompList.GetByID(m_CNTCT);
			// A key of 1 or less is treated as no asset, so nothing is saved and the window stays
			// open.
			if (assetContact != null && m_AssetKey > 1)
			{
				if (m_IsAdd)
				{
					assetContact.Asset.AssetKey = m_AssetKey;
					result = assetContact.Asset.LoadByKey();

					foreach (IAssetContact contactChecked in assetContact.Asset.AssetContacts)
					{
						// A duplicate means the same contact in the same capacity, with codes
						// compared after trimming.
						if (contactChecked.Contact.ContactKey == assetContact.Contact.ContactKey
							&& contactChecked.Capacity.Code.Trim() == assetContact.Capacity.Code.Trim())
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
						result += assetContact.AddContact();
					}
				}
				else
				{
					// Edit mode relies on Asset already loaded with the contact; its own record is
					// excluded by key so saving unchanged data is not flagged.
					foreach (IAssetContact contactChecked in assetContact.Asset.AssetContacts)
					{
						if (contactChecked.Contact.ContactKey == assetContact.Contact.ContactKey
							&& contactChecked.Capacity.Code.Trim() == assetContact.Capacity.Code.Trim()
							&& contactChecked.AssetContactKey != assetContact.AssetContactKey)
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
						result += assetContact.UpdateContact();
					}
				}
				
				if (result.IsSuccess)
				{
					// The modal closes only after a successful save; on a duplicate it stays open
					// to show the message.
					if (fine)
					{
						result += CloseModalView();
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

				// Only a real contact key greater than 1 is pushed into the bound property before
				// a save is attempted.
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
