/*
 * Reads the SMS warning recipients from T_smsWarningUser through SqlHelper and returns them as a
 * list of smsUser objects, one for each row.
 */
using WeatherStationMonitor.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 短信用户管理数据层
    /// </summary>
    public class smsUserMageDAL
    {
        /// <summary>
        /// 返回预警短信用户列表
        /// </summary>
        /// <returns></returns>
        public List<smsUser> GetList()
        {
            // Unfiltered and unordered, so every stored user is returned in the order the database
            // gives.
            string _sql = "select * from T_smsWarningUser";
            DataTable dt = SqlHelper.ExecuteDataTable(_sql);
            List<smsUser> list = new List<smsUser>();

            foreach (DataRow dr in dt.Rows)
            {
                // The Id column goes into ID through Convert.ToInt32, which throws if Id is NULL.
                // The text columns go through ToString, so a NULL becomes an empty string, and
                // both lock values stay strings without being parsed.
                smsUser model = new smsUser()
                {
                    ID = Convert.ToInt32(dr["Id"]),
                    smsUserName = dr["smsUserName"].ToString(),
                    smsUserIPhone = dr["smsUserIPhone"].ToString(),
                    smsUserGroup = dr["smsUserGroup"].ToString(),
                    smsPerLock = dr["smsPerLock"].ToString(),
                    smstemLock = dr["smstemLock"].ToString()
                };
                list.Add(model);
            }
            return list;
        }

    }
}
