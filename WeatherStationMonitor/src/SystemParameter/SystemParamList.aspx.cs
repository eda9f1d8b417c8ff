/*
 * Lists system parameters as JavaScript object literals on the first GET. A BtnEndit postback
 * saves one edited parameter and, on success, redirects back to this page so the list is rebuilt
 * by a fresh GET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.SystemParameter
{
    public partial class SystemParamList : System.Web.UI.Page
    {

        SysParamBLL sysParamBLL = new SysParamBLL();
        public string StrHtml1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                List<SysParam> ds = sysParamBLL.GetList();
                StringBuilder strHtml = new StringBuilder();
                foreach (var item in ds)
                {
                    
                    // Each row becomes one literal with a trailing comma. For example, name a'b
                    // and value 5 give { A0: 'a\'b', A1: ..., A2: '5', A3: ... }, and every field
                    // goes through JsEncode first.
                    strHtml.Append("{ A0: '" + JsEncode(item.SysParamName) + "', A1: '" + JsEncode(item.SysParamType) + "', A2: '" + JsEncode(item.SysParamValue) + "', A3: '" + JsEncode(item.Comments) + "' },");

                }

                StrHtml1 = strHtml.ToString();
            }
        }

        /// <summary>
        /// HttpUtility.JavaScriptStringEncode escapes quotes, backslashes and control characters,
        /// and returns an empty string for null.
        /// </summary>
        private static string JsEncode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }

        protected void BtnEndit_Click(object sender, EventArgs e)
        {
            SysParam sysParam = new SysParam();
            // The form fields map out of numeric order: jEdit3 holds the type and jEdit2 holds the
            // value.
            sysParam.SysParamName = this.page2_jEdit1.Value;
            sysParam.SysParamType = this.page2_jEdit3.Value;
            sysParam.SysParamValue = this.page2_jEdit2.Value;
            sysParam.Comments = this.page2_jEdit4.Value;

            // On failure there is no redirect, and because Page_Load skips building the list on
            // postbacks, StrHtml1 stays null for that response.
            if (sysParamBLL.EditSysParam(sysParam))
            {
                Response.Redirect("SystemParamList.aspx");
            }
        }
    }
}
