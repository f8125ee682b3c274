using System;
using Welririx.Core;
using Welririx.Core.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Resources;

namespace Welririx.AssetManagement
{
    using Welririx.Core.BatchProcessing;

    using Converter = Welririx.Core.Converter;
	
	/// <summary>
	/// Summary description for AssetConditionIndexSetupApplet.
	/// </summary>
	public class AssetConditionIndexSetupApplet : Welririx.UI.Web.VisualApplet
	{
		/// <summary>
		/// ID under which the index collection is registered in SetDefaultValues and looked up
		/// elsewhere.
		/// </summary>
		private const string m_CondIndexColl       = "AssetInspectionIndexCollection";
		private const string m_AssetType			= "_AssetType";

		public Result InitView(object oAssetType)
		{
			int assetType = Converter.CastToInt(oAssetType);
			// Stored as an int so every later cast of the state value to int holds.
			this.SaveStateValue(m_AssetType, assetType);

			return SetViewPage(PagePath + "/Inspections/AssetConditionIndexSetup.aspx");
		}

		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			if (Page.ViewPage == "AssetConditionIndexSetup.aspx")
			{
				// Load the collection
				int assetType = (int) GetStateValue(m_AssetType);
				// Only asset types above 1 load the collection; otherwise the grid stays empty.
				if (assetType > 1)
				{
					IAssetInspectionIndexCollection index = (IAssetInspectionIndexCollection) CompList.GetByID(m_CondIndexColl);
					if (index != null)
					{
						index.AssetType = assetType;
						result = index.Load();
					}
				}
			}

			return result;
		}

		protected override string PageUrl
		{
			get { return PagePath + "/Inspections/AssetConditionIndexSetup.aspx"; }
		}

		/// <summary>
		/// Registers the condition index collection used by the page.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

			// Must run before InitialLoad, which looks the collection up by this ID.
			CompList.Add("Welririx.AssetManagement.AssetInspectionIndexCollection", m_CondIndexColl);
            
			return result;
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue(m_AssetType);
		}

        /// <summary>
        /// Method will be called when user click the New-->Condition Index button.
        /// </summary>
        public Result AddCondIndex()
        {
            Result result = Result.Success;

            // Open the window to create a new condition index
            //
		    int assetType = (int) GetStateValue(m_AssetType);
		    EventDelegate okDelegate = new EventDelegate(AddIndexOnGrid);
		    result = CallChildApplet("Welririx.AssetManagement.UpdateConditionIndexApplet", okDelegate, assetType);

            return result;
        }

        /// <summary>
        /// Method will be called when user double clicks a condition index
        /// </summary>
        public Result UpdateCondIndex(int indexKey)
        {
            Result result = Result.Success;

            // Open the window to update the condition index
            //
            int assetType = (int) GetStateValue(m_AssetType);
            EventDelegate okDelegate = new EventDelegate(UpdateIndexOnGrid);
            result = CallChildApplet("Welririx.AssetManagement.UpdateConditionIndexApplet", okDelegate, indexKey, assetType);

            return result;
        }

        /// <summary>
        /// Method will be called when user clicks on the Delete button of the grid.
        /// </summary>
        public Result DeleteCondIndex()
	    {
            Result result = Result.Success;

            GridState gs = (GridState)GetControlValue(VContext.SourceID);
            // Only the first deleted key is used, so one row is deleted per call.
            int indexKey = (int)gs.DeletedKeys[0];

            // Delete the desired record
            IAssetInspectionIndex index = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex",CurrentUser);
            index.InspectionIndexKey = indexKey;
            result = index.LoadByKey();

            // LoadByKey can succeed with a no-data code; that case skips the delete.
            if (result.IsSuccess && result.Code != Result.NoDataFound.Code)
            {
                result = index.Delete();

                if (result.IsSuccess)
                {
                    IAssetInspectionIndexCollection collection = (IAssetInspectionIndexCollection)CompList.GetByID(m_CondIndexColl);
                    // Remove the key off the appropriate collection (meets delete funcitonal spec for using collectilistapplet)
                    result = collection.RemoveByKey(indexKey);
                }
                else if (result.Code == 6012) // components exist using this so cannot delete.
                {
                    string message = LoadLocalString("CannotDelete");
                    // 6012 from Delete is turned into a localized error saying the index is still
                    // in use.
                    result = new Result((long)4584999, ResultSeverity.Error, message);
                }

                // Refresh child grids.
                UpdateGridStates();
            }

            return result;
	    }

        /*
        * Callback method that is called from the Create Condition Index applet when an index has been
        * successfully added.
        */
        public Result AddIndexOnGrid(params object[] obj)
        {
            Result result = Result.Success;

            // The child applet passes the new index key first; with no arguments nothing is added.
            if (obj.Length > 0)
            {
                IAssetInspectionIndexCollection collection = (IAssetInspectionIndexCollection)CompList.GetByID(m_CondIndexColl);

                // Get the new record and load it, then add it to the collection.
                IAssetInspectionIndex index = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex", CurrentUser);
                // Loaded fresh so the collection holds the stored values, not the child's copy.
                index.InspectionIndexKey = (int)obj[0];
                result = index.LoadByKey();

                if (result.IsSuccess)
                {
                    result = collection.Add(index);

                    if (result.IsSuccess)
                    {
                        // Refresh grid
                        UpdateGridStates();
                    }
                }
            }

            return result;
        }

        /*
        * Callback method that is called from the Update Condition Index applet when an index has been
        * successfully upodated.
        */
        public Result UpdateIndexOnGrid(params object[] obj)
        {
            Result result = Result.Success;

            if (obj.Length > 0)
            {
                // Reload the collection
                IAssetInspectionIndexCollection collection = (IAssetInspectionIndexCollection)CompList.GetByID(m_CondIndexColl);
                // Whole collection is reloaded rather than patched, then the grid is redrawn.
                result = collection.Load();

                if (result.IsSuccess)
                {
                    GridState gs = (GridState)GetControlValue(VContext.SourceID);
                    result = gs.Refresh(true);
                }
            }

            return result;
        }

        /// <summary>
		/// Overriding GridRearrangeClosed so this page can save the indexes updates...
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		public override Result GridRearrangeClosed(params object[] args)
		{
			Result result = Result.Success;

			IAssetInspectionIndexCollection indexes = (IAssetInspectionIndexCollection)CompList.GetByID(m_CondIndexColl);
			if(indexes != null)
			{
				// The result of BeginTransaction is overwritten by UpdateAll, so only the update
				// outcome decides commit or rollback.
				result = indexes.BeginTransaction("SaveIndexes");
			    result = indexes.UpdateAll(null);
                if (result.IsSuccess)
				{
					result += indexes.CommitTransaction("SaveIndexes");
				}
				else
				{
					result += indexes.RollBackTransaction("SaveIndexes");
				}
			}

			// Base handling runs whether or not the save succeeded.
			result += base.GridRearrangeClosed(args);

			return result;
		}

	    #region Recalculation

		public Result OnRecalculateIndexes()
        {
            Result result = Result.Success;

            // Opens the date prompt as a 375 by 386 modal window.
            result = base.OpenModalWindow(this.PagePath + "/Inspections/RecalculateIndexesPrompt.aspx", 375, 386, LoadLocalString("RecalculateIndexes"));

            return result;
        }

        public Result ClosePrompt()
        {
            return this.CloseModalView(false);
        }

        /// <summary>
        /// Determines on which ones to do the recalc call
        /// </summary>
        public Result RecalculateContinue()
        {
            Result result = Result.Success;

            // Default DateTime stands for an empty bound when a box is left blank.
            DateTime startDate = new DateTime();
            DateTime endDate = new DateTime();

            SearchRange sr = (SearchRange)GetControlValue("SRDates");
            if (sr != null)
            {
                foreach (EditBox eb in sr.Items)
                {
                    if (eb.ID == "ebStartDate")
                    {
                        // DateTime.TryParse uses the server culture; text it cannot read is
                        // reported to the user.
                        if (!string.IsNullOrWhiteSpace(eb.Text) && !DateTime.TryParse(eb.Text, out startDate))
                        {
                            OpenMessageBox("Invalid start date");
                            return result;
                        }
                    }
                    else if (eb.ID == "ebEndDate")
                    {
                        if (!string.IsNullOrWhiteSpace(eb.Text) && !DateTime.TryParse(eb.Text, out endDate))
                        {
                            OpenMessageBox("Invalid end date");
                            return result;
                        }
                    }
                }
            }

            IAssetInspectionIndexCollection myCollection = (IAssetInspectionIndexCollection)CompList.GetByID(m_CondIndexColl);

            int assetType = (int) GetStateValue(m_AssetType);

            bool runInBatch = false;
            // Collection decides through runInBatch whether the count is large enough to queue
            // instead of running now.
            result = myCollection.EvaluateNumberToRecalculate(ref runInBatch, assetType, startDate, endDate);

            if (runInBatch)
            {
                result = CreateRecalculateIndexesTask(assetType, startDate, endDate);   
            }
            else
            {
                // Synchronous recalculation
                result = myCollection.RecalculateIndexes(assetType, startDate, endDate);
                if (result.IsSuccess)
                {
                    OpenMessageBox(LoadLocalString("RecalculatedSuccessfully"));
                }
            }
            
            return result;
        }

        /// <summary>
        /// Creates and queues a batch task that recalculates the indexes
        /// </summary>
        private Result CreateRecalculateIndexesTask(int iAssetType, DateTime StartDate, DateTime EndDate)
        {
            Result result = Result.Success;

            // A RunNow time schedule is saved first, as its key is needed when the schedule record
            // is added.
            ISchedule schedule = NewComponent<ISchedule>();
            ITask task = NewComponent<ITask>();
            schedule.TimeSchedule.ScheduleType = Welririx.Resources.TimeScheduleType.RunNow;
            schedule.TimeSchedule.NextScheduleDate = DateTime.Now;
            schedule.TimeSchedule.StartingDate = DateTime.Now;
            result = schedule.TimeSchedule.Add();
            if (result.IsSuccess)
            {
                int scheduleKey = schedule.TimeSchedule.TimeScheduleKey;
                task.TaskName = "RecalculateIndexes";
                task.Moniker = "Welririx.AssetManagement.AssetInspectionIndexCollection";
                task.TaskType = "RecalcIndx";
                result += task.Add();

                if (result.IsSuccess)
                {
                    // Now we must serialize our info, since this is our only chance at passing critical info

                    // 1. Create our serializer:
                    System.Xml.Serialization.XmlSerializer xsr = new System.Xml.Serialization.XmlSerializer(typeof(RecalculateIndexesBatchConfig));
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    // 2. Create the batch configuration
                    RecalculateIndexesBatchConfig batchConfig = new RecalculateIndexesBatchConfig();
                    batchConfig.AssetType = iAssetType;
                    batchConfig.StartDate = StartDate;
                    batchConfig.EndDate = EndDate;
                    // 3. Serialize the batch configuration into our string builder
                    System.IO.StringWriter tw = new System.IO.StringWriter(sb);
                    xsr.Serialize(tw, batchConfig);

                    task.Condition = sb.ToString();
                    // Update is needed because Condition is set after the task was first added.
                    task.Update();

                    schedule.Task.TaskKey = task.TaskKey;
                    schedule.TimeSchedule.TimeScheduleKey = scheduleKey;
                    schedule.ScheduleStatus = BatchScheduleStatus.Pending;

                    // A key of 0 comes back when no server exists; the schedule is then never
                    // added or queued.
                    schedule.Server.ServerKey = this.GetServer();
                    if (schedule.Server.ServerKey > 1)
                    {
                        schedule.ScheduleStatus = BatchScheduleStatus.Queued;

                        result += schedule.Add();
                        BatchManagerProxy.EnqueueWelririxBatchTask(schedule);

                        // Shows batch status for the queued task; this replaces any earlier
                        // accumulated result.
                        result = this.CallChildApplet("Welririx.Core.BatchProcessing.BatchManagerStatusApplet", null, schedule.Task.TaskKey, schedule.Server.ServerKey, true);	
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the server for the task.  Just picks the default.  Etc...
        /// </summary>
        private int GetServer()
        {
            // Zero means no server was found; callers only proceed on keys above 1.
            int serverKey = 0;
            IServerCollection serverCollection = ServerApplication.NewComponent<IServerCollection>();
            // Assert stops the call when the server list cannot be loaded.
            serverCollection.Load().Assert();

            if (serverCollection.Count > 0)
            {
                foreach (IServer server in serverCollection)
                {
                    if (server.IsDefault)
                    {
                        serverKey = server.ServerKey;
                        break;
                    }
                }

                // Without a default server the first one in the list is used.
                if (serverKey == 0)
                {
                    serverKey = ((IServer)serverCollection[0]).ServerKey;
                }
            }
            else
            {
                OpenMessageBox(LoadLocalString("NoServerSetup"));
            }


            return serverKey;
        }

        #endregion

	}
}
