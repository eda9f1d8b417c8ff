/*
 * Maps the T_UserInfo table to UserInfo objects through SqlHelper. Each public method builds one
 * parameterized statement, and reads turn each row into a UserInfo through ToUserInfo. UserName,
 * UserPass and Email go through StationsDAL.SqlNull before binding, while Id and RegTime bind as
 * they are. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using WeatherStationMonitor.Model;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 用户信息表T_UserInfo的数据操作
    /// </summary>
    public class UserInfoDAL
    {
        /// <summary>
        /// 用户登录：用户名和密码都相符的记录存在时返回1，否则返回0
        /// </summary>
        public int UserLogin(UserInfo user)
        {
            // Both columns must match in the same row, and the values travel as parameters rather
            // than being spliced into the statement text.
            object count = SqlHelper.ExecuteScalar("select count(*) from T_UserInfo where UserName=@UserName and UserPass=@UserPass",
                new SqlParameter("@UserName", StationsDAL.SqlNull(user.UserName)),
                new SqlParameter("@UserPass", StationsDAL.SqlNull(user.UserPass)));
            // Any count above zero collapses to 1, so two rows with the same name and password
            // still give 1.
            return Convert.ToInt32(count) > 0 ? 1 : 0;
        }

        /// <summary>
        /// 查找所有用户，并返回类对象列表
        /// </summary>
        public List<UserInfo> GetList()
        {
            // ToUserInfo reads Id, UserName, UserPass, RegTime and Email by name, so any extra
            // columns that select * brings back are ignored.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from T_UserInfo");
            List<UserInfo> list = new List<UserInfo>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToUserInfo(dr));
            }
            return list;
        }

        /// <summary>
        /// 查找指定ID的用户，没有时返回null
        /// </summary>
        public UserInfo GetUserInfo(int id)
        {
            DataTable dt = SqlHelper.ExecuteDataTable("select * from T_UserInfo where Id=@Id", new SqlParameter("@Id", id));
            // If several rows share the Id, only the first row read is returned.
            return dt.Rows.Count > 0 ? ToUserInfo(dt.Rows[0]) : null;
        }

        /// <summary>
        /// 添加用户
        /// </summary>
        public int AddUserInfo(UserInfo userInfo)
        {
            string sql = "insert into T_UserInfo(UserName,UserPass,RegTime,Email) values(@UserName,@UserPass,@RegTime,@Email)";
            SqlParameter[] pars = new SqlParameter[]
            {
                new SqlParameter("@UserName",StationsDAL.SqlNull(userInfo.UserName)),
                new SqlParameter("@UserPass",StationsDAL.SqlNull(userInfo.UserPass)),
                new SqlParameter("@RegTime",userInfo.RegTime),
                new SqlParameter("@Email",StationsDAL.SqlNull(userInfo.Email)),
            };
            // Id is left out of the column list and is not read back, so userInfo.Id keeps
            // whatever value it held before the insert.
            return SqlHelper.ExecuteNonquery(sql, pars);
        }

        /// <summary>
        /// 编辑指定ID的用户
        /// </summary>
        public int EditUserInfo(UserInfo userInfo)
        {
            // Every column is overwritten, so a field not filled in on userInfo replaces the
            // stored value. An Id with no row changes nothing.
            string sql = "UPDATE T_UserInfo SET UserName=@UserName,UserPass=@UserPass,RegTime=@RegTime,Email=@Email WHERE Id=@Id";
            SqlParameter[] pars = new SqlParameter[]
            {
                new SqlParameter("@UserName",StationsDAL.SqlNull(userInfo.UserName)),
                new SqlParameter("@UserPass",StationsDAL.SqlNull(userInfo.UserPass)),
                new SqlParameter("@RegTime",userInfo.RegTime),
                new SqlParameter("@Email",StationsDAL.SqlNull(userInfo.Email)),
                new SqlParameter("@Id",userInfo.Id),
            };
            return SqlHelper.ExecuteNonquery(sql, pars);
        }

        /// <summary>
        /// 删除指定ID的用户
        /// </summary>
        public int DeleteUserInfo(int id)
        {
            return SqlHelper.ExecuteNonquery("delete from T_UserInfo where Id=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// Text columns holding NULL come back as empty strings, because DBNull.ToString() is
        /// empty. A NULL Id or RegTime makes Convert throw InvalidCastException.
        /// </summary>
        static UserInfo ToUserInfo(DataRow dr)
        {
            return new UserInfo()
            {
                Id = Convert.ToInt32(dr["Id"]),
                UserName = dr["UserName"].ToString(),
                UserPass = dr["UserPass"].ToString(),
                RegTime = Convert.ToDateTime(dr["RegTime"]),
                Email = dr["Email"].ToString(),
            };
        }
    }
}
