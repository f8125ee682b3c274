/*
 * Modal applet that adds or edits a light bracket inside a bracket collection taken from the
 * parent applet's LightBracketCollection property. It writes its changes into that collection
 * rather than saving the bracket itself. Add mode starts from a blank bracket, and update mode
 * copies the bracket with the given number into the local component. On save, bracket numbers stay
 * unique within the collection, and the window closes only when validation passes.
 */
using System ;

using Welririx.AssetManagement.Street ;

using Welririx.UI.Web ;
using Welririx.UI.Web.Controls ;
using Welririx.UI.Web.Events ;

using Welririx.Core ;
using Welririx.Core.Data ;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Modal Applet used for adding/updating a Light Bracket.
	/// </summary>
	public class LightBracketCollApplet : ChildVisualApplet
	{
		#region Private Member Variables
		protected string m_LightBracket = "LightBracket" ;
		protected bool m_IsAdd = true ;
		/// <summary>
		/// Holds the number the edited bracket had when the window opened; OnSaveLightBracket uses
		/// it to find the original item even if the user changes the number.
		/// </summary>
		protected string m_BracketNumber = string.Empty ;
		#endregion

		#region Constructors
		////////////////////////////////////////////////////////	
		// Constructors
		////////////////////////////////////////////////////////	
		#endregion

		#region Protected Overloaded Methods
		protected override Result SetDefaultValues()
		{
			Result	result;
		
			result = Result.Success;
			try
			{
				result = base.SetDefaultValues();
		
				// Clear local object
				if (CompList != null)
					CompList.Clear();

				CompList.Add(NewComponent("Welririx.AssetManagement.Street.LightBracket", Context.CurrentUser), m_LightBracket);
			}
			catch (Exception oException)
			{
				OpenErrorBox(oException);
			}
			
			return result;
		}
		#endregion

		#region Methods exposed by this Applet
		public override Result InitView ()
		{
			Result result = Result.Success ;
		
			m_IsAdd = true ;

			string windowTitle = "WindowTitleAdd" ;
			result = result + LoadLocalString (ref windowTitle, "WindowTitleAdd") ;
			result = OpenModalWindow(PagePath + "/LightBracketSetup.aspx", 300, 436, windowTitle) ;
			return result;
		}
		public override Result InitView (object oBracketNumber)
		{
			Result result = Result.Success ;
			m_IsAdd = false ;
			m_BracketNumber = (string) oBracketNumber;
			
			ILightBracketCollection items = (ILightBracketCollection) GetDelegateProperty (ParentDelegate, "LightBracketCollection") ;
			ILightBracket	LIB = CompList.GetByID(m_LightBracket) as ILightBracket ;
			if ( LIB != null && items!= null )
			{
				// The first item with a matching number is copied into the local bracket; if none
				// matches, the window still opens with the blank bracket.
				foreach(ILightBracket item in items)
				{
					if (item.BracketNumber == m_BracketNumber)
					{
						LIB.CopyFrom(item);
						break;
					}
				}
			}
			
			string windowTitle = "WindowTitleUpdate" ;
			result = result + LoadLocalString (ref windowTitle, "WindowTitleUpdate") ;
			result = OpenModalWindow(PagePath + "/LightBracketSetup.aspx", 300, 436, windowTitle) ;
			return result;

		}
		#endregion
		
		#region MLovPickListLookupApplet required Function

		protected override Result InitialLoad()
		{
			return base.InitialLoad();
		}
		
		#endregion
		#region Saving And Retrieving Variables
		protected override void SaveStateSettings()
		{
			//call base class
			base.SaveStateSettings();
			SaveStateValue("IS_ADD",	m_IsAdd);
			SaveStateValue("BRACKET_NUMBER", m_BracketNumber);
		}

		protected override Result RetrieveStateSettings()
		{
			Result result;
			result = base.RetrieveStateSettings();

			// Both casts need the values saved in SaveStateSettings; in add mode m_BracketNumber
			// stays empty.
			m_IsAdd		= (bool)	GetStateValue ("IS_ADD");
			m_BracketNumber = (string) GetStateValue("BRACKET_NUMBER");
			
			
			return result;
		}

		protected override void CleanUpStateSettings ()
		{
			//call base class
			base.CleanUpStateSettings ();
			ClearStateValue("IS_ADD");
			ClearStateValue("BRACKET_NUMBER");
		}

		#endregion
		#region Public Button Event Handler
		public Result OnSaveLightBracket()
		{
			Result result = Result.Success ;
			bool validate = true;
			// Nothing is checked or saved unless the page controls validate and both the local
			// bracket and the parent's collection are available.
			if (ValidatePageControls())
			{
				ILightBracketCollection items = (ILightBracketCollection) GetDelegateProperty (ParentDelegate, "LightBracketCollection") ;
				ILightBracket	LIB = CompList.GetByID (m_LightBracket) as ILightBracket ;
				if ( LIB != null && items != null)
				{
					// In add mode, any existing item with the new number is a duplicate; otherwise
					// the local bracket itself is added to the parent's collection and the window
					// closes.
					if (m_IsAdd)
					{
						foreach (ILightBracket item in items)
						{
							if (item.BracketNumber == LIB.BracketNumber)
							{
								validate = false;
								string sMessage;
								sMessage = "DuplicateBracket";
								result = result + LoadLocalString (ref sMessage, "DuplicateBracket");
								SetValidationMessage("ebBracket", sMessage);
								break;
							}
						}

						if (validate)
						{
							result = result + items.Add (LIB);
							result = result + CloseModalView() ;
						}
					}
					else
					{
						// In update mode the original item is found by the number it had when the
						// window opened, and six fields are copied back onto it rather than
						// replacing the item. Example: renaming bracket A to B is rejected when B
						// exists, while renaming it to C, or keeping A, copies the fields.
						foreach(ILightBracket item in items)
						{
							if (item.BracketNumber == m_BracketNumber)
							{
								// Check whether the bracketnumber is being changed, if so
								// check if the new one already exist, if so show message
								if (item.BracketNumber != LIB.BracketNumber)
								{
									foreach (ILightBracket item1 in items)
									{
										if (item1.BracketNumber == LIB.BracketNumber)
										{
											validate = false;
											string sMessage;
											sMessage = "DuplicateBracket";
											result = result + LoadLocalString (ref sMessage, "DuplicateBracket");
											SetValidationMessage("ebBracket", sMessage);
											break;
										}
									}
								}
								if (validate)
								{
									item.BracketNumber = LIB.BracketNumber;
									item.Type.Code = LIB.Type.Code;
									item.Material.Code = LIB.Material.Code;
									item.Project	   = LIB.Project;
									item.MountingHeight = LIB.MountingHeight;
									item.InstalledDate = LIB.InstalledDate;
									break;
								}
							}
						}
						if(result.IsSuccess)
						{
							if (validate)
								result = result + CloseModalView() ;
						}
					}
				}
			}
			return result ;
		}
		#endregion
	}
}
