namespace WeatherStationMonitor.iframe
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblNonAjax;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblText;

        protected global::System.Web.UI.WebControls.Button btnAjax;

        protected global::System.Web.UI.WebControls.Button btnNonAjax;
    }
}
