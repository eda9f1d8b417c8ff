/*
 * Serves its page with no server-side work: the load handler is empty and the class adds no state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WeatherStationMonitor.WebSocket1
{
    public partial class DebugArea : System.Web.UI.Page

    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
