/*
 * Tests login.aspx and Default.aspx in the running site. The constructor runs before each test,
 * empties T_UserInfo and adds one user through UserInfoBLL, so admin/123456 is the only valid
 * login. Each test builds a new Site and so starts with an empty cookie jar.
 */
using System;
using System.Net;
using WeatherStationMonitor.BLL;
using WeatherStationMonitor.Model;
using Xunit;

namespace WeatherStationMonitor.Tests
{
    /// <summary>login.aspx and Default.aspx in the running site.</summary>
    public class StartPageTests
    {
        public StartPageTests()
        {
            DAL.SqlHelper.ExecuteNonQuery("delete from T_UserInfo");
            new UserInfoBLL().AddUserInfo(new UserInfo { UserName = "admin", UserPass = "123456", RegTime = DateTime.Now });
        }

        [Fact]
        public void Login_RightPairRedirectsToDefaultAndTheNameComesBackFromTheCookie()
        {
            var site = new Site();
            var response = site.Post("login.aspx", "txtName", "admin", "txtPwd", "123456");
            // Because the Site does not follow redirects, a correct login shows up as 302 Found
            // with Location pointing at Default.aspx.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/Default.aspx", response.Headers.Location.ToString());
            // Only the user name is kept in a cookie; the password is never stored.
            Assert.Equal("admin", site.Cookies.GetCookies(new Uri(Site.Root))["userName"].Value);
            Assert.Null(site.Cookies.GetCookies(new Uri(Site.Root))["userPass"]);

            // With the cookie, the login form comes back prefilled with the name; a new Site
            // without cookies gets an empty value.
            Assert.Contains("name=\"txtName\" value=\"admin\"", site.Text("login.aspx"));
            Assert.Contains("name=\"txtName\" value=\"\"", new Site().Text("login.aspx"));
        }

        [Fact]
        public void Login_WrongPairShowsTheMessageAndKeepsNoCookie()
        {
            var site = new Site();
            var response = site.Post("login.aspx", "txtName", "admin", "txtPwd", "wrong");
            // A wrong password re-renders the page with 200 and the error message instead of
            // redirecting.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("<span id=\"outText\">用户名或密码错误！</span>", Site.Body(response));
            Assert.Null(site.Cookies.GetCookies(new Uri(Site.Root))["userPass"]);
        }

        [Fact]
        public void Default_PutsTheRoutedPageInTheFrame()
        {
            var site = new Site();
            // moduleId picks the page shown in the frame, and an unknown id falls back to
            // monitorstatus.aspx.
            Assert.Contains("src=\"stationMage1/LostStatistics.aspx\"", site.Text("Default.aspx?moduleId=qualityControl-LostStatistics"));
            Assert.Contains("src=\"MainPage4/monitorstatus.aspx\"", site.Text("Default.aspx?moduleId=unknown"));
            // Without moduleId, the page still carries the menu link to the system parameter list.
            Assert.Contains("href=\"Default.aspx?moduleId=SystemParameter-SystemParamList\"", site.Text("Default.aspx"));
        }
    }
}
