using System;
using System.Web.UI.WebControls;
using System.ComponentModel;

using Welririx.Web;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Rule;
using Welririx.API;
using Welririx.Util;
using Welririx.BatchProcessing;
using Welririx.AssetManagement;
using Welririx.AddressApplet;
using IComponent = Welririx.Core.Business.IComponent;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Inspection type observation information applet
    /// </summary>
    public class AssetServiceInspTypeObsInfoApplet : BrowserDetailApplet
    {
        /// <summary>
        /// Component list ID of the collection that holds the observations shown in the grid for
        /// the current inspection type.
        /// </summary>
        protected string m_CL_SERVINSPTYPEOBS = "InspTypeObs";
        protected string m_CL_OBSERVATION = "Observation"; // collection
                
        /// <summary>
        /// Inspection type being edited; it is kept in applet state so postbacks and the modal
        /// add/update page see the same value.
        /// </summary>
        private int m_InspTypeKey;
              
 		#region Tool Tip/ Moniker  (OPTIONAL SECTION)

        /// <summary>
        /// Moniker given to the unit and group edit boxes; it is empty here, and derived applets
        /// override it to supply one.
        /// </summary>
        protected virtual string m_MON_SERVINSPTYPEOBS
        {
            get
            {
                return "";
            }
        }

		#endregion

        #region Applet Path/URL
        /// <summary>
        /// Applet opened by the detail-page picker; it is empty here and must be overridden for the
        /// picker to open anything.
        /// </summary>
        protected virtual string m_APP_SERVDETAILPOP
        {
            get
            {
                return "";
            }
        }

        protected virtual string m_APPLETPATH
        {
            get
            {
                return "/../AssetManagementApplet/";
            }
        }

        protected override string PageUrl
        {
            get
            {
                return PagePath + m_APPLETPATH + "Inspections/AssetServiceInspTypeObsInfo.ascx"; // ascx server page
            }
        }
        #endregion
        
        #region Applet life cycle methods 
        /// <summary>
        /// Load Applet configuration and set as default.
        /// </summary>
        /// <returns></returns>
        protected override Result SetDefaultValues()
        {
            Result _myResult = base.SetDefaultValues();
            
            return _myResult;
        }
        
        protected override Result RetrieveStateSettings()
        {
            Result _myResult = base.RetrieveStateSettings();

            // Restores the key saved by SaveStateSettings, so any handler that runs after a
            // postback works on the same inspection type.
            m_InspTypeKey = Converter.CastToInt(GetStateValue("_InspTypeKey"));

            return _myResult;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            SaveStateValue("_InspTypeKey", m_InspTypeKey);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            ClearStateValue("_InspTypeKey");
        }

        /// <summary>
        /// We will load the application using the specified key
        /// </summary>
        /// <param name="key">int key value, typically primary key to be passed to the Applet</param>
        /// <param name="id">currently not used</param>
        /// <returns></returns>
        public override Result InitViewEx(object key, string id)
        {
            Result _myResult = Result.Success;
            
            if (key != null)
            {
                // detect which type of key we are passing to determine how to cast it
                if (key is String) // case 1: passing a string
                {
                    // int.Parse throws on a non-numeric string, so string keys must hold digits
                    // only.
                    m_InspTypeKey = int.Parse((string)key);
                }
                else if (key is Int32) // case 2: passing an integer
                {
                    m_InspTypeKey = (int)key;
                }
                else
                {
                    // Key types other than string and int are rejected before any load runs, so
                    // base.InitViewEx is not called for them.
                    OpenMessageBox("Check the key's type.");
                    _myResult = Result.NoDataFound;
                    return _myResult;
                }

                //load the record by primary key
                IComponentCollection _myinspTypeObsCol = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPTYPEOBS);
                // The collection is cleared first so rows from a previous inspection type do not
                // stay in the grid.
                _myResult = _myinspTypeObsCol.Clear();//clear old search
                if (_myResult.IsSuccess)
                {
           			//add where condition
                    _myinspTypeObsCol.SetProperty("InspectionType", m_InspTypeKey);
                    _myResult = _myinspTypeObsCol.Load();
                }

                // A load that finds no rows still keeps this inspection type's key, so an
                // inspection type without observations shows an empty grid.
                if (_myResult.IsSuccess)
                {
                    this.PrimaryKey = m_InspTypeKey;
                }
                else
                {
                    // if not found, fall back to the default primary key
                    this.PrimaryKey = 1;
                }
            }

			//
			// May be the default page is not what we want to show in the first step (value in
			// applet) so we call base.InitViewEx even though we did not find a record with the
			// given key.
			//
            _myResult = base.InitViewEx(key, id);
			
            return _myResult;
        }

        
        protected override Result InitialLoad()
        {
            Result _myResult = Result.Success;

            EditBox _myUnitEb = (EditBox)FindControl("unitMeasureEditBox");
            if (_myUnitEb != null)
            {
                // Missing controls are skipped so layouts without these edit boxes still load.
                _myUnitEb.Moniker = m_MON_SERVINSPTYPEOBS;
            }
            
            EditBox _myGroupEb = (EditBox)FindControl("ebObservationGroup");
            if (_myGroupEb != null)
            {
                _myGroupEb.Moniker = m_MON_SERVINSPTYPEOBS;
            }
            
            _myResult = base.InitialLoad();
                        
            return _myResult;
        }

        public override Welririx.Core.Result OnValidate()
        {
            Result _myResult = Result.Success;
                       
            return _myResult;
        }

        #endregion

        /// <summary>
        /// The shared observation component is cleared before the modal opens, so it has no key and
        /// SaveInspTypeObs takes the add path.
        /// </summary>
        public Result OnAddObservation()
        {
            Result _myResult = Result.Success;
            IComponent _myobsObj = this.CompList.GetByID(m_CL_OBSERVATION);
            if (_myobsObj != null)
            {
                _myobsObj.Clear();
                _myResult += OpenModalWindow(PagePath + m_APPLETPATH + "Inspections/AssetAddServiceInspTypeObs.aspx", 600, 336, "Add Observation");
            }
            return _myResult;
        }

        public Result OnUpdateObservation(int ObsKey)
        {
            Result _myResult = Result.Success;

            IComponent _myobsObj = this.CompList.GetByID(m_CL_OBSERVATION);
            if (_myobsObj != null)
            {
                // The observation is loaded by key before the modal opens, so the modal page shows
                // the current values.
                _myobsObj.SetProperty("ObservationDefinitionKey", ObsKey);
                _myResult += _myobsObj.LoadByKey();

                _myResult += OpenModalWindow(PagePath + m_APPLETPATH + "Inspections/AssetAddServiceInspTypeObs.aspx", 600, 336, "Update Observation");
            }

            return _myResult;
        }

        
        public Result SaveInspTypeObs()
        {
            Result _myResult = Result.Success;

            IComponent _myobsObj = this.CompList.GetByID(m_CL_OBSERVATION);
            if (_myobsObj != null)
            {
                // The parent inspection type is set again on every save, so a new observation is
                // attached to the type being edited.
                _myobsObj.SetProperty("InspectionType.InspectionTypeKey", m_InspTypeKey);
                                
                int _obsKey = Converter.CastToInt(_myobsObj.GetProperty("ObservationDefinitionKey"));
                // Only keys above 1 are updated; a key of 0 (not loaded) or 1 goes through Add.
                if (_obsKey > 1) //update
                {
                    _myResult += _myobsObj.Update();
                }
                else //add
                {
                    _myResult += _myobsObj.Add();
                }

                if (_myResult.IsSuccess)
                {
                    CloseModalView("RefreshGrid");
                }
                else if (_myResult.Code == 6011L)
                {
                    // This instance is created only to supply the type for looking up the
                    // localized message.
                    AssetServiceInspTypeObsInfoApplet _tempApplet = new AssetServiceInspTypeObsInfoApplet();
                    string _message = LoadLocalString("DuplicateObservationType", _tempApplet.GetType(), new string[]
					{
						_myobsObj.GetProperty("ObservationCode").ToString()
					});
                    _myResult = SetValidationMessage("obsCodeEditBox", _message);
                }
            }

            return _myResult;
        }

        public Result CancelInspTypeObs()
        {
            return CloseModalView(false);
        }

        public Result OnDetailPagePopup()
        {
            Result _result = Result.Success;

            string _detailPage = GetControlValue("ebDetailPage").ToString();
            // The current detail page value is passed to the picker, and BackFromDetailPop
            // receives the chosen page when it returns.
            _result = CallChildApplet(m_APP_SERVDETAILPOP, new EventDelegate(this.BackFromDetailPop), new object[] {_detailPage});
            
            return _result;       
        }

        public Result BackFromDetailPop(params object[] obj)
        {
            Result _result = Result.Success;
            
            // obj[0] is the chosen page name and obj[1] is the exit code; calls with fewer items
            // change nothing.
            if (obj.Length > 1)
            {
                // the second item is the exit code
                IComponent _compObs = this.CompList.GetByID(m_CL_OBSERVATION);
                // Cancel clears the stored detail page name rather than keeping the earlier value.
                if ((int)obj[1] == (int)ExitCode.Cancel)
                {
                    _compObs.SetProperty("ObsDetailPageName", "");
                }
                else
                {
                    _compObs.SetProperty("ObsDetailPageName", (string)obj[0]);
                }
            }
            
            return _result;
        }

        /// <summary>
        /// Called after the modal closes with "RefreshGrid". It reloads using PrimaryKey, which
        /// InitViewEx may have set to 1 when the load failed.
        /// </summary>
        public void RefreshGrid()
        {
            IComponentCollection _myinspTypeObsCol = (IComponentCollection)this.CompList.GetByID(m_CL_SERVINSPTYPEOBS);
            Result _myResult = _myinspTypeObsCol.Clear();//clear old search
            if (_myResult.IsSuccess)
            {
                _myinspTypeObsCol.SetProperty("InspectionType", PrimaryKey);
                _myResult = _myinspTypeObsCol.Load();
            }
            
            // Grid states are refreshed even when the clear fails, so the grid still redraws.
            UpdateGridStates();
        }

        
    }
}
