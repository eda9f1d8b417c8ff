/*
 * Lets a grid be downloaded as a file with a spreadsheet name: Button2 renders GridView1 to HTML
 * and sends it as the whole response, and any postback writes a fixed notice into TextBox2.
 */
using System;
using System.IO;
using System.Web.UI;

namespace WeatherStationMonitor.dataChart
{
    public class WebForm1 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.HtmlControls.HtmlInputText text1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                // Set on every postback, before any click handler runs, no matter which button
                // posted.
                this.TextBox2.Text = "已经提交啦";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // With no rows nothing is sent and the normal page renders.
            if (this.GridView1.Rows.Count == 0)
            {
                return;
            }
            else
            {
                // Clears buffered output so that only the grid markup is in the body, and
                // Response.End then stops the page so no page markup is added after it. The body
                // is the grid's HTML table under an .xls name and ms-excel type, written in
                // Encoding.Default, the server's system code page. The file name is URL-encoded as
                // UTF-8.
                this.Response.ClearContent();
                this.Response.ContentEncoding = System.Text.Encoding.Default;
                this.Response.AddHeader("content-disposition", "attatchment;filename=" + System.Web.HttpUtility.UrlEncode("我的Excel.xls", System.Text.Encoding.UTF8));
                this.Response.ContentType = "application/ms-excel";
                StringWriter stringWriter = new StringWriter();
                HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
                this.GridView1.RenderControl(htmlTextWriter);
                this.Response.Write(stringWriter.ToString());
                this.Response.End();
            }
        }

        /// <summary>Button2 renders GridView1 on its own for the export, outside the form.</summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
