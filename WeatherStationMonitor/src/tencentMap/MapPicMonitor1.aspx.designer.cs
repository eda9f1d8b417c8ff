namespace WeatherStationMonitor.tencentMap
{
    public partial class MapPicMonitor1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Button btnAjax;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    }
}
