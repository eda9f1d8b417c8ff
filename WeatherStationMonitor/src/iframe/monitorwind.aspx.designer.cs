namespace WeatherStationMonitor.iframe
{
    public partial class monitorwind
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnAjax;
    }
}
