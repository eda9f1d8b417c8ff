namespace WeatherStationMonitor.tencentMap
{
    public partial class MapMonitor
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Button btnAjax;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    }
}
