/*
 * Reads every row of T_Command into Commands objects, from SQL Server through SqlHelper in GetList
 * or from Oracle through OracleHelper in GetList1. Both methods run the same query and copy the
 * same four columns, so the table in either database must have Id, CommandName, CommandLine and
 * Comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 命令列表
    /// </summary>
    public class CommandsDAL
    {
        public List<Commands> GetList()
        {
            #region
            // There is no WHERE or ORDER BY, so every command row comes back in whatever order the
            // server returns it, and an empty table gives an empty list.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from T_Command  ");
            List<Commands> list = new List<Commands>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new Commands
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    CommandName = dr["CommandName"].ToString(),
                    CommandLine = dr["CommandLine"].ToString(),
                    Comment = dr["Comment"].ToString()
                });
            }
            return list;
            #endregion
        }

        public List<Commands> GetList1()
        {
            #region
            // Same mapping as GetList, run against Oracle. NULL text columns become "" through
            // DBNull's ToString, but a NULL Id makes Convert.ToInt32 throw.
            DataTable dt = OracleHelper.ExecuteDataTable("select * from T_Command  ");
            List<Commands> list = new List<Commands>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new Commands
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    CommandName = dr["CommandName"].ToString(),
                    CommandLine = dr["CommandLine"].ToString(),
                    Comment = dr["Comment"].ToString()
                });
            }
            return list;
            #endregion
        }

    }
}
