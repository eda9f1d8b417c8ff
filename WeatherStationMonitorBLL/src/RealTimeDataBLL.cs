/*
 * Reads Winds records through RealTimeDataDAL, either for all stations, for one station ID, or for
 * one station through GetListMore. Every call overwrites the shared list field.
 */
using System.Collections.Generic;
using System.Web;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.BLL
{
    public class RealTimeDataBLL
    {
        RealTimeDataDAL realTimeDataDAL = new RealTimeDataDAL();
        List<Winds> list = new List<Winds>();

        public List<Winds> GetList()
        {
            list = realTimeDataDAL.GetList();
            return list;
        }

        /// <summary>
        /// The station ID goes to the DAL as given, with no null or empty check here.
        /// </summary>
        public List<Winds> GetList(string StationID)
        {
            list = realTimeDataDAL.GetList(StationID);
            return list;
        }
        public List<Winds> GetListMore(string StationID)
        {
            list = realTimeDataDAL.GetListMore(StationID);
            return list;
        }
    }
}
