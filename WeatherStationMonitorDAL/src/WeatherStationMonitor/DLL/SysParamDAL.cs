/*
 * Loads every system parameter from T_SYSTEMPARAMETER and writes edits back, both on SQL Server
 * through SqlHelper. EditSysParam finds the row by SYSPARAMNAME and overwrites its type, value and
 * comment. Each string is passed through SqlNull before it is bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeatherStationMonitor.Model;
using System.Data;
using System.Data.SqlClient;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.DLL
{
    /// <summary>
    /// 系统参数Dal
    /// </summary>
    public class SysParamDAL
    {
        ///  <summary>
        /// 获取系统参数list
        ///  </summary>
        ///  <returns></returns>
        public List<SysParam> GetList()
        {

            #region
            // Reads the whole table, with no filter or ordering.
            DataTable dt = SqlHelper.ExecuteDataTable(@"select * from  T_SYSTEMPARAMETER ");
            List<SysParam> list = new List<SysParam>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new SysParam
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    SysParamName = dr["SYSPARAMNAME"].ToString(),
                    SysParamType = dr["SYSPARAMTYPE"].ToString(),
                    SysParamValue = dr["SYSPARAMVALUE"].ToString(),
                    Comments = dr["comment"].ToString()
                });
            }
            return list;
            #endregion

        }


        /// <summary>
        /// 修改系统参数
        /// </summary>
        /// <returns></returns>
        public int EditSysParam(SysParam sysParam)
        {
            // Only rows whose SYSPARAMNAME equals the given name change; the name itself is never
            // rewritten. If no row matches, nothing is written. The method returns whatever
            // ExecuteNonquery reports.
            return SqlHelper.ExecuteNonquery("UPDATE T_SYSTEMPARAMETER SET SYSPARAMTYPE=@SysParamType,SYSPARAMVALUE=@SysParamValue,comment=@Comments Where SYSPARAMNAME =@SysParamName ",
                new SqlParameter("@SysParamName", SqlNull(sysParam.SysParamName)),
                new SqlParameter("@SysParamType", SqlNull(sysParam.SysParamType)),
                new SqlParameter("@SysParamValue", SqlNull(sysParam.SysParamValue)),
                new SqlParameter("@Comments", SqlNull(sysParam.Comments)));
        }

        /// <summary>
        /// Null and empty strings both come out as "". A null property is therefore stored as an
        /// empty string rather than NULL, and a null SysParamName only matches a row whose name is
        /// ''.
        /// </summary>
        public static object SqlNull(string obj)
        {
            if (string.IsNullOrEmpty(obj))
            {
                return "";
            }
            return obj;
        }

    }
}
