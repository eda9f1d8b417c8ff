/*
 * Checks a posted user name and password through UserInfoBLL.Login. When that returns 1, it stores
 * the URL-encoded name in a seven-day cookie, expires any userPass cookie and redirects to
 * Default.aspx. A plain GET only reads that cookie back to prefill LoginUserName and renews its
 * seven-day lifetime.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor
{
    public partial class Login : System.Web.UI.Page
    {
        public string LoginUserName { get; set; }
        public string LoginUserPass { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                var info = new UserInfo();
                info.UserName = Request.Form["txtName"];
                info.UserPass = Request.Form["txtPwd"];
                if (userInfoBLL.Login(info) == 1)
                {
                    Response.Cookies["userName"].Value = Server.UrlEncode(info.UserName);
                    Response.Cookies["userName"].Expires = DateTime.Now.AddDays(7);
                    // Setting an expiry in the past makes the browser delete the userPass cookie.
                    Response.Cookies["userPass"].Expires = DateTime.Now.AddDays(-1);
                    // Redirect ends the response here, so the error message below is set only when
                    // Login did not return 1.
                    Response.Redirect(@"./Default.aspx");
                }
                LoginMessage = "用户名或密码错误！";
            }
            else
            {
                if (Request.Cookies["userName"] != null)
                {

                    // Decoded to undo the Server.UrlEncode applied when the cookie was written.
                    var userName = Server.UrlDecode(Request.Cookies["userName"].Value);
                    LoginUserName = userName;


                    // Re-issuing the cookie on each visit slides its expiry to seven days from
                    // now.
                    Response.Cookies["userName"].Value = Server.UrlEncode(userName);
                    Response.Cookies["userName"].Expires = DateTime.Now.AddDays(7);
                    Response.Cookies["userPass"].Expires = DateTime.Now.AddDays(-1);

                }
            }

        }

        UserInfoBLL userInfoBLL = new UserInfoBLL();
        public string LoginMessage = "";


    }
}
