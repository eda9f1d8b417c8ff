namespace WeatherStationMonitor.SystemParameter
{
    public partial class SystemParamList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidden1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText page2_jEdit1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText page2_jEdit3;

        protected global::System.Web.UI.HtmlControls.HtmlInputText page2_jEdit2;

        protected global::System.Web.UI.HtmlControls.HtmlInputText page2_jEdit4;

        protected global::System.Web.UI.WebControls.Button BtnEndit;
    }
}
