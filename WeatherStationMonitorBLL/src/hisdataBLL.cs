/*
 * Fetches historical Winds records through hisdataDAL, either by caller SQL or by page. The paging
 * methods turn a page number starting at 1 and a page size into a begin and end row number for the
 * DAL, and GetPageCount derives the number of pages from the total record count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.BLL
{
    public class hisdataBLL
    {
        hisdataDAL hisdataDAL = new hisdataDAL();
        List<Winds> list = new List<Winds>();

        public List<Winds> GetList(string sql)
        {
            list = hisdataDAL.GetList(sql);
            return list;
        }

        public DataTable GetDataTable1(string sql)
        {
            return hisdataDAL.GetDataTable1(sql);
        }

        public List<Winds> GetPagelist(int pageIndex, int pageSize, string datetimeStart, string datetimeEnd,string  StationID)
        {
            // For page 3 with size 20, rows 41 to 60 are requested, and page 0 would give -19 to
            // 0.
            int begin = (pageIndex - 1) * pageSize + 1;
            int end = (pageIndex) * pageSize;          
            list = hisdataDAL.GetPagelist(begin, end, datetimeStart, datetimeEnd, StationID);
            return list;
        }

        public List<Winds> GetPagelist1(int pageIndex, int pageSize, string datetimeStart, string datetimeEnd)
        {
            int begin = (pageIndex - 1) * pageSize + 1;
            int end = (pageIndex) * pageSize;          
            list = hisdataDAL.GetPagelist1(begin, end, datetimeStart, datetimeEnd);
            return list;
        }

        public int GetPageCount(int pageSize)
        {
            // The count is held as a double so the division is not truncated: 45 records at size
            // 10 gives 4.5, which rounds up to 5 pages. A pageSize of 0 gives infinity, and
            // Convert.ToInt32 then throws.
            double recordCount = hisdataDAL.GetRecordCount();      
            return Convert.ToInt32(Math.Ceiling(recordCount / pageSize));
        }
    }
}
