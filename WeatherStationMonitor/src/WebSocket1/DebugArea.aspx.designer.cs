namespace WeatherStationMonitor.WebSocket1
{
    public partial class DebugArea
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
