/*
 * Pairs a user control that has no behavior of its own with a serializable settings record for
 * scheduling maintenance on an asset group. Every string field in the record starts as an empty
 * string, and DaysInAdvance, which has no initializer, starts at zero.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
	public class TaskGroupScheduledMaintenance : System.Web.UI.UserControl
	{
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}

	[Serializable()]
	public class GroupScheduledMaintenanceConfig
	{
		public string	AssetGroupID = string.Empty;
		public string	Activity = string.Empty;
		public string	Priority = string.Empty;
		public string	AssignTo = string.Empty;
		public string	Responsibility = string.Empty;
		public string	Authorization = string.Empty;
		public string	ScheduleGroup = string.Empty;
		public string	MaintenanceType = string.Empty;
		public string	Source = string.Empty;
		public string	Project = string.Empty;
		public int		DaysInAdvance;
	}
}
