/*
 * Passes a caller-built SQL string to LostStationsDAL and returns the LostStations list it
 * produces.
 */
using System.Collections.Generic;
using System.Web;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.BLL
{
    public class LostStationsBLL
    {
        LostStationsDAL lostStationsDAL = new LostStationsDAL();
        List<LostStations> list = new List<LostStations>();
        public List<LostStations> GetList(string sql)
        {
            // The field keeps only the most recent result.
            list = lostStationsDAL.GetList(sql);
            return list;
        }
    }
}
