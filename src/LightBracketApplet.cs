/*
 * Modal applet that adds or updates a light bracket belonging to a street light asset. The
 * one-argument InitView opens the window in add mode. The two-argument InitView loads the bracket
 * by key and opens the window in update mode only when the bracket is found. The asset key and the
 * mode are kept in state between requests. OnSaveLightBracket rejects a bracket number already
 * used on the same street light before it adds or updates.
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
	public class LightBracketApplet : ChildVisualApplet
	{
		#region Private Member Variables
		protected const string m_LightBracket = "LightBracket" ;
		protected bool m_IsAdd = true ;
		/// <summary>
		/// The default of 1 fails the m_AssetKey &gt; 1 test in OnSaveLightBracket, so saving does
		/// nothing until InitView has set a larger key.
		/// </summary>
		protected int m_AssetKey = 1 ;
		#endregion

		#region Constructors
		////////////////////////////////////////////////////////	
		// Constructors
		////////////////////////////////////////////////////////	
		#endregion

		#region Public Methods
		protected string SessionPopupSource
		{
			get
			{
				// Suffixing the context's instance id gives each applet instance its own key.
				return ((Context)VContext).InstanceId + "_SOURCE";				
			}
		}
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

				// The bracket is created for the current user and registered under m_LightBracket,
				// where both InitView overloads and the save handler find it.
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
		public override Result InitView (object oAssetKey)
		{
			Result result = Result.Success ;
			m_IsAdd = true ;
			m_AssetKey = Converter.CastToInt(oAssetKey) ;
			string windowTitle = "WindowTitleAdd" ;
			result = result + LoadLocalString (ref windowTitle, windowTitle) ;
			result = OpenModalWindow(PagePath + "/LightBracketSetup.aspx", 300, 436, windowTitle) ;
			return result;
		}

		public Result InitView (object oAssetKey, object oLightBracketKey)
		{
			Result result = Result.Success ;
			m_IsAdd = false ;
			m_AssetKey = Converter.CastToInt(oAssetKey) ;
	
			ILightBracket LIB = CompList.GetByID(m_LightBracket) as ILightBracket;
			if ( LIB != null )
			{
				// The key must arrive as a boxed int; the cast throws for any other type.
				LIB.LightBracketKey = (int) oLightBracketKey ;
				result = LIB.LoadByKey();
				if (result. IsSuccess && !result. IsNoDataFound)
				{
					string windowTitle = "WindowTitleUpdate" ;
					result = result + LoadLocalString (ref windowTitle, windowTitle) ;
					result = OpenModalWindow(PagePath + "/LightBracketSetup.aspx", 775, 621, windowTitle) ;
				}
			}
			return result;
		}
		#endregion
		
		#region MLovPickListLookupApplet required Function

		protected override Result InitialLoad()
		{
			return base.InitialLoad();
		}
		#endregion
		
		#region Private & Protected Methods
		protected override void SaveStateSettings()
		{
			//call base class
			base.SaveStateSettings();
			// Fields do not survive between requests, so they are saved here and read back in
			// RetrieveStateSettings, whose casts need both values present.
			SaveStateValue("ASSET_KEY", m_AssetKey);
			SaveStateValue("IS_ADD",	m_IsAdd);
		}

		protected override Result RetrieveStateSettings()
		{
			Result result;
			result   = Result.Success;

			result   = base.RetrieveStateSettings();

			m_AssetKey	   =  (int)GetStateValue("ASSET_KEY");
			m_IsAdd       = (bool)GetStateValue("IS_ADD");

			return result;
		}

		protected override void CleanUpStateSettings ()
		{
			//call base class
			base.CleanUpStateSettings ();
			ClearStateValue("ASSET_KEY");
			ClearStateValue("IS_ADD");
		}

		#endregion
		#region Public Button Event Handler
		public Result OnSaveLightBracket()
		{
			Result result = Result.Success ;
			bool validate = true;
			ILightBracket	LIB = CompList.GetByID (m_LightBracket) as ILightBracket ;
			// With a key of 1 or less, or no registered bracket, nothing is saved and Success is
			// returned.
			if ( LIB != null && m_AssetKey > 1 )
			{
				LIB.StreetLight.AssetKey = m_AssetKey ;
				// The street light is loaded so that its LightBrackets can be compared against.
				result = LIB.StreetLight.LoadByKey () ;

				// Every other bracket already on the street light is compared; in an update the
				// bracket being edited is skipped, so keeping its own number is not a duplicate.
				foreach (ILightBracket item in LIB.StreetLight.LightBrackets)
				{
					if (item.BracketNumber == LIB.BracketNumber && (m_IsAdd || item.LightBracketKey != LIB.LightBracketKey))
					{
						validate = false;
						string sMessage;
						sMessage = "DuplicateBracket";
						result = result + LoadLocalString (ref sMessage, sMessage);
						SetValidationMessage("ebBracket", sMessage);
						break;
					}
				}
				
				// Add or Update runs only when the load succeeded and no duplicate was found, and
				// the modal closes only after a successful save. For example, adding number 3 to a
				// light that already has a bracket 3 shows DuplicateBracket on ebBracket and keeps
				// the window open.
				if(result.IsSuccess)
				{
                    if (validate)
                    {
                        if (m_IsAdd)
                        {
                            result = result + LIB.Add();
                        }
                        else
                        {
                            result = result + LIB.Update();
                        }
                        if (result.IsSuccess)
                        {
                            result = result + CloseModalView();
                        }
                    }
                }
			}
			return result ;
		}
		#endregion
	}
}
