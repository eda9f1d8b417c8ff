/*
 * Reads system parameters through SysParamDAL and saves edits, reporting whether the save
 * succeeded as a bool.
 */
using System.Collections.Generic;
using System.Web;
using WeatherStationMonitor.DLL;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.BLL
{
    public class SysParamBLL
    {
        SysParamDAL SysParamDAL = new SysParamDAL();
        List<SysParam> list = new List<SysParam>();

        public List<SysParam> GetList()
        {
            list = SysParamDAL.GetList();
            return list;
        }
        public bool EditSysParam(SysParam sysParam)
        {
            // A DAL result above zero means success, and zero or less yields false.
            return SysParamDAL.EditSysParam(sysParam) > 0 ? true : false;
        }
    }
}
