namespace WeatherStationMonitor.hisdata1
{
    public partial class query
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlSelect page1_jComboBox1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText page1_jEdit1;

        protected global::System.Web.UI.WebControls.Button page1_jButton1;

        protected global::System.Web.UI.WebControls.Button page1_jButton2;
    }
}
