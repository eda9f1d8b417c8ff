/*
 * Forwards caller-supplied SQL to MonitorStatusDAL and returns the result either as a MonitorStat
 * list or as a DataTable, with no checks made here.
 */
using System.Collections.Generic;
using System.Web;
using System.Data;
using WeatherStationMonitor.DAL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.BLL
{
    public class MonitorStatusBLL
    {
        MonitorStatusDAL monitorStatusDAL = new MonitorStatusDAL();
        List<MonitorStat> list = new List<MonitorStat>();

        public List<MonitorStat> GetList(string sql)
        {
            // Overwrites the shared field, so it holds the last list fetched.
            list = monitorStatusDAL.GetList(sql);
            return list;
        }
        public DataTable GetDataTable1(string sql)
        {
            return monitorStatusDAL.GetDataTable1(sql);
        }
    }
}
