namespace WeatherStationMonitor.MainPage3
{
    public partial class monitorstatus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    }
}
