namespace WeatherStationMonitor
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm page1_jHtmlForm1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl outText;
    }
}
