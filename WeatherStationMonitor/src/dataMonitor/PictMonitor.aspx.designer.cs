namespace WeatherStationMonitor.dataMonitor
{
    public partial class PictMonitor
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
