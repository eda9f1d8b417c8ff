/*
 * Picks which child page to show from the moduleId query-string value and stores its relative path
 * in ChildrenMap during Page_Load. An if/else chain of exact, case-sensitive string comparisons
 * maps each known key to one path. A missing or unknown key falls back to the same status page
 * that iframe-monitorstatus selects, so ChildrenMap is never null once the page has loaded.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WeatherStationMonitor
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Public field that nothing in this class reassigns, so it holds its initializer value on
        /// every request.
        /// </summary>
        public string LoginUserName = "admin";
        public string ChildrenMap { get; set; }    //设置与用户控件进行连接的属性 

        protected void Page_Load(object sender, EventArgs e)
        {
            // Null when the query string has no moduleId; null matches none of the keys below, so
            // it reaches the final else.
            string strName = Request.QueryString["moduleId"];  //moduleId  

            if (strName == "iframe-monitorstatus")
            {
                ChildrenMap = "MainPage4/monitorstatus.aspx";

            }
        
    
            else if (strName == @"iframe-monitorwind")
            {
                ChildrenMap = "MainPage3/monitorstatus.aspx";

            }
            else if (strName == @"hisdata-query")
            {
                ChildrenMap = "hisdata1/query.aspx";

            }
            else if (strName == @"tencentMap-MapMonitor")
            {
                ChildrenMap = "tencentMap/MapMonitor.aspx";
            }
            else if (strName == @"tencentMap-MapPicMonitor")
            {
                ChildrenMap = "tencentMap/MapPicMonitor1.aspx";

            }
            else if (strName == @"baiduMapOffline-MapMonitor")
            {
                ChildrenMap = "baiduMapOffline/MapMonitor.aspx";

            }
            else if (strName == @"dataMonitor-PictMonitor")
            {
                ChildrenMap = "dataMonitor2/PictMonitor.aspx";

            }
            else if (strName == @"WebSocket-DebugArea")
            {
                ChildrenMap = "WebSocket1/DebugArea.aspx";

            }
            else if (strName == @"dataChart-windGraph")
            {
                ChildrenMap = "dataChart1/windGraph.aspx";

            }

            else if (strName == @"dataChart-VoltageGraph.aspx")
            {
                // The key includes the .aspx suffix, so moduleId=dataChart-VoltageGraph without
                // that suffix gets the default page instead.
                ChildrenMap = "dataChart/VoltageGraph.aspx";

            }
            else if (strName == @"smsUserInfo-UserInfoList")
            {
                // This is the only key that maps to a static .html page rather than an .aspx page.
                ChildrenMap = "smsUserInfo/page2.html";

            }
            else if (strName == @"stationMage-stationInfoList")
            {
                ChildrenMap = "stationMage1/stationInfoList.aspx";

            }
            else if (strName == @"stationMage-CommandInfoList")
            {
                ChildrenMap = "stationMage1/CommandMage.aspx";

            }
            else if (strName == @"qualityControl-LostStatistics")
            {
                ChildrenMap = "stationMage1/LostStatistics.aspx";

            }
            else if (strName == @"runStatuteStatistics-MonitorStatus")
            {
                ChildrenMap = "runStatuteStatistics/MonitorStatus.aspx";

            }
         
            else if (strName == @"SystemParameter-SystemParamList")
            {
                ChildrenMap = "SystemParameter/SystemParamList.aspx";

            }
            else
            {
                // Fallback for null, empty or unrecognized keys; it has the same target as
                // iframe-monitorstatus.
                ChildrenMap = "MainPage4/monitorstatus.aspx";

            }
        }
    }
}
