/*
 * Searches the CRM service requests of one asset and lists them in a grid. InitView stores the
 * asset key and opens the window, and the state methods keep that key under "_AssetKey" between
 * requests. OnSearch builds a criteria collection from the asset key, an optional request type and
 * optional called and resolved date bounds, loads the matching requests and refills gdSearch. The
 * request type box can be filled through a lookup child applet whose choice comes back through
 * OnSelectRequestType, and OpenServiceRequest opens the detail applet for a chosen request.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Search;
using Welririx.Common;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.CRM;
using TextBox = System.Web.UI.WebControls.TextBox;

namespace Welririx.AssetManagement
{
	public class LHServiceRequestDetailApplet : Welririx.Search.SearchApplet 
	{
		#region StateValue

		/// <summary>
		/// Starts at 1 until InitView or RetrieveStateSettings replaces it.
		/// </summary>
		protected int m_AssetKey = 1;

		protected override Result RetrieveStateSettings()
		{
			Result result = base.RetrieveStateSettings();

			// The unboxing cast needs an int in state, which SaveStateSettings writes under the
			// same name.
			m_AssetKey   =  (int) GetStateValue("_AssetKey");

			return result;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings (final);

			SaveStateValue("_AssetKey",   m_AssetKey);
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings ();
			ClearStateValue("_AssetKey");
		}

		#endregion

		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			// An exception from the base defaults is shown in an error box, and the method then
			// returns Success.
			try
			{
				result = base.SetDefaultValues();
			}
			catch (Exception e)
			{
				OpenErrorBox(e);
			}
			return result;
 
		}

		public override Result InitView(object AssetKey)
		{
			Result result = Result.Success;
			m_AssetKey = Converter.CastToInt(AssetKey);
			result = OpenWindow( PagePath + "/LHServiceRequestDetail.aspx", 800, 586 );
			return result;
		}

		public Result OpenReqTypeLookupWin()
		{
			Result result = Result.Success;
			// The current text of the request type box is passed to the lookup as its starting
			// value, or an empty string when the box has no value.
			string requestTypeLookup = "";

			object reqType = GetControlValue("ebRequestType");
			if(reqType != null)
			{
				requestTypeLookup = reqType.ToString();
			}

			result = CallChildApplet("Welririx.CRM.RequestTypeLookupApplet", new EventDelegate(OnSelectRequestType), requestTypeLookup);

			return result;
		}

		public Result OnSelectRequestType(params object[] keys)
		{
			Result result = Result.Success;

			// Only the first returned key is used, trimmed. A null or empty key list leaves the
			// box unchanged.
			if(keys != null &&  keys.Length>0)
			{
				string value = keys[0].ToString().Trim();
				SetControlValue("ebRequestType", value);
			}

			return result;
		}

		public Result OnSearch(params object[] val)
		{
			Result result = Result.Success;


			DBOperativeCollection collect = new DBOperativeCollection();
			IServiceRequestCollection requestCollection = (IServiceRequestCollection) NewComponent("Welririx.CRM.ServiceRequestCollection");

			int aKey						= (int) GetStateValue("_AssetKey");
			SearchRange calledDateRange		= (SearchRange) GetControlValueContaining("srCalledDateRange");

			// Items[0] is the start box and Items[1] the end box of the range; an empty box stays
			// at NullDefault.DateTimeDefault, which later means "no bound". Text that is not a
			// date shows a validation message and leaves that bound open.
			string calledDateStart = ((TextBox) calledDateRange.Items[0]).Text;
			DateTime calledDateStartVal = NullDefault.DateTimeDefault;

			if(calledDateStart.CompareTo("") != 0 ) 
			{
				try
				{
					calledDateStartVal = DateTime.Parse(calledDateStart);
				}
				catch (FormatException)
				{
					SetInvalidDateMessage("srCalledDateRange");
				}
			}

			string calledDateEnd = ((TextBox) calledDateRange.Items[1]).Text;
			DateTime calledDateEndVal = NullDefault.DateTimeDefault;

			if(calledDateEnd.CompareTo("") != 0 ) 
			{
				try
				{
					calledDateEndVal	= DateTime.Parse(calledDateEnd);
				}
				catch (FormatException)
				{
					SetInvalidDateMessage("srCalledDateRange");
				}
			}


			SearchRange resolvedDateRange	= (SearchRange) GetControlValueContaining("srResolvedDateRange");

			string resolvedDateStart = ((TextBox) resolvedDateRange.Items[0]).Text;
			DateTime resolvedDateStartVal = NullDefault.DateTimeDefault;

			if(resolvedDateStart.CompareTo("") != 0 ) 
			{
				try
				{
					resolvedDateStartVal = DateTime.Parse(resolvedDateStart);
				}
				catch (FormatException)
				{
					SetInvalidDateMessage("srResolvedDateRange");
				}
			}

			string resolvedDateEnd = ((TextBox) resolvedDateRange.Items[1]).Text;
			DateTime resolvedDateEndVal = NullDefault.DateTimeDefault;
			
			if(resolvedDateEnd.CompareTo("") != 0 ) 
			{
				try
				{
					resolvedDateEndVal				= DateTime.Parse(resolvedDateEnd);
				}
				catch (FormatException)
				{
					SetInvalidDateMessage("srResolvedDateRange");
				}
			}

			// Every search is restricted to the asset in m_AssetKey, the value restored from
			// state.
			collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.Asset.AssetKey", ComparisonOperator.Equal, m_AssetKey));

			string request					= (string) GetControlValue("ebRequestType");
			// A typed request type is checked by loading it. If that fails or finds no data, a
			// localized InvalidRequestType message is set and no type criterion is added, so the
			// search runs without it.
			if((string) GetControlValue("ebRequestType") != "")
			{
				IServiceRequest  r		= (IServiceRequest) NewComponent("Welririx.CRM.ServiceRequest");
				r.RequestType.RequestType = request;
				result +=r.RequestType.LoadByID();
				if(result.IsSuccess && !result.IsNoDataFound)
				{
					collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.RequestType.RequestType", ComparisonOperator.Equal, request));
				}
				else
				{
					string valMessage = "InvalidRequestType";
					LoadLocalString(ref valMessage, valMessage);
					SetValidationMessage("ebRequestType", valMessage);
				}
			}

			// Each bound is optional. With both dates set there are two criteria, with only a
			// start date there is one >= criterion, with only an end date there is one <=
			// criterion, and with neither no date criterion is added.
			if(calledDateStartVal != NullDefault.DateTimeDefault && calledDateEndVal != NullDefault.DateTimeDefault)
			{
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.InitiatedDateTime", ComparisonOperator.GreaterThanOrEqual, calledDateStartVal));
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.InitiatedDateTime", ComparisonOperator.LessThanOrEqual, calledDateEndVal));
			}
			else if(calledDateStartVal != NullDefault.DateTimeDefault && calledDateEndVal == NullDefault.DateTimeDefault)
			{
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.InitiatedDateTime", ComparisonOperator.GreaterThanOrEqual, calledDateStartVal));
			}
			else if(calledDateStartVal == NullDefault.DateTimeDefault && calledDateEndVal != NullDefault.DateTimeDefault)
			{
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.InitiatedDateTime", ComparisonOperator.LessThanOrEqual, calledDateEndVal));
			}


			// Same four cases as the called date range, applied to ResolvedDateTime.
			if(resolvedDateStartVal != NullDefault.DateTimeDefault && resolvedDateEndVal != NullDefault.DateTimeDefault)
			{
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.ResolvedDateTime", ComparisonOperator.GreaterThanOrEqual, resolvedDateStartVal));
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.ResolvedDateTime", ComparisonOperator.LessThanOrEqual, resolvedDateEndVal));
			}
			else if(resolvedDateStartVal != NullDefault.DateTimeDefault && resolvedDateEndVal == NullDefault.DateTimeDefault)
			{
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.ResolvedDateTime", ComparisonOperator.GreaterThanOrEqual, resolvedDateStartVal));
			}
			else if(resolvedDateStartVal == NullDefault.DateTimeDefault && resolvedDateEndVal != NullDefault.DateTimeDefault)
			{
				collect.Add(new IDOperativeByCommonID("CRM", "ServiceRequest.ResolvedDateTime", ComparisonOperator.LessThanOrEqual, resolvedDateEndVal));
			}


			result += requestCollection.Load(collect);

			//Output
			GridState gridSearchRes = (GridState)GetControlValueContaining("gdSearch");
			// The grid is only touched when it exists and the search succeeded. With no data found
			// it receives the empty four-column table, which clears it.
			if (gridSearchRes != null && result.IsSuccess)
			{
				DataTable table = new DataTable();
				table.Columns.Add("gcServiceRequestNumber",typeof(int));
				table.Columns.Add("gcServiceRequestType",typeof(string));
				table.Columns.Add("gcCalledDate",typeof(DateTime));
				table.Columns.Add("gcResolvedDate",typeof(DateTime));

				if(result.IsSuccess && !result.IsNoDataFound)
				{
					foreach(IServiceRequest request1 in requestCollection)
					{
						int reqNum					= request1.ServiceRequestNumber;
						string reqType				= request1.RequestType.RequestType;
						DateTime iniDateTime		= request1.InitiatedDateTime;
						DateTime resDateTime		= request1.ResolvedDateTime;

						// The values follow the column order of the table: number, type, called
						// date, resolved date.
						table.Rows.Add(new object[]{ reqNum, reqType, iniDateTime, resDateTime });
					}
				}
				gridSearchRes.ClearData();
				gridSearchRes.AddData(table, false);
			}
			return result;
		}

		private void SetInvalidDateMessage(string controlName)
		{
			string valMessage = "InvalidDate";
			LoadLocalString(ref valMessage, valMessage);
			SetValidationMessage(controlName, valMessage);
		}

		public Result OpenServiceRequest(params object[] val)
		{
			Result result = Result.Success;

			if (val != null && val.Length > 0)
			{
				int reqKey = Converter.CastToInt(val[0]);

				// Keys of 1 or less open nothing, and the method returns Success.
				if (reqKey > 1)
				{
					result = OpenApplet("Welririx.CRM.SRInfoViewerChildApplet", reqKey);
				}
			}

			return result;
		}
	}
}
