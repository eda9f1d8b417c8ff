/*
 * Wraps StationsDAL for reading, adding, editing and deleting stations. Reads return a typed list
 * or a DataTable, and writes turn the DAL's integer result into a bool.
 */
using System.Collections.Generic;
using System.Web;
using WeatherStationMonitor.Model;
using System.Data;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.BLL
{
    public class StationsBLL
    {
        StationsDAL stationsDAL = new StationsDAL();
        List<Stations> list = new List<Stations>();

        /// <summary>
        /// Runs the caller's SQL text through the DAL, while the overload without arguments leaves
        /// the query to the DAL.
        /// </summary>
        public List<Stations> GetList(string sql)
        {
            list = stationsDAL.GetList(sql);
            return list;
        }
        public List<Stations> GetList()
        {
            list = stationsDAL.GetList();
            return list;
        }
        public bool AddStations(Stations stations)
        {
            // Returns true only when the DAL returns a positive count, so zero or a negative
            // result gives false.
            return stationsDAL.Addstations(stations) > 0 ? true : false;
        }

        public DataTable GetDataTable1(string sql)
        {
            return stationsDAL.GetDataTable1(sql);
        }

        public bool EditStations(Stations stations)
        {
            return stationsDAL.EditStations(stations) > 0 ? true : false;
        }
        public bool DeleteStations(string StationID)
        {
            return stationsDAL.DeleteStations(StationID) > 0 ? true : false;
        }

    }
}
