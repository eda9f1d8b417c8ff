/*
 * Wraps ADO.NET calls against SQL Server so that each call opens its own connection, runs one
 * command and releases the connection before returning. Most methods use the static connstr from
 * configuration, but ExecuteReader takes its own connection string and hands the still-open
 * connection to the returned reader. Callers pass values as SqlParameter arrays. FromDbValue and
 * ToDbValue convert between null and DBNull.Value on either side of these calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace WeatherStationMonitor.DAL
{
    /// <summary>
    /// 数据访问帮助类,用于向数据库服务器发起请求并处理结果
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        /// <remarks>
        /// 通过 ConnectionStrings 配置节(在 Web.config 或 App.config 中配置连接字符串节点)读取
        /// <![CDATA[
        /// <configuration>
        ///     <connectionStrings>
        ///         <add name="connStr" connectionString="Data Source=(local);database=Test;user id=USER;password=PASSWORD;"/>
        ///     </connectionStrings>
        /// </configuration>
        /// ]]>
        /// </remarks>
        public static readonly string connstr = ConfigurationManager.ConnectionStrings["connStr"].ConnectionString;

        /// <summary>
        /// 执行增删改操作
        /// </summary>
        /// <param name="sql">要执行的增删改SQL语句</param>
        /// <param name="parameters">执行SQL语句所需要的参数,参数必须以它们在SQL语句中的顺序为准</param>
        /// <returns>操作影响的记录数</returns>
        public static int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            // The connection and command are both in using blocks, so they are disposed as soon as
            // the affected-row count is returned or an exception escapes.
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // With no extra arguments, params gives an empty array and nothing is added.
                    // An explicit null array makes AddRange throw, unlike the ExecuteNonquery
                    // overloads below, which skip it.
                    cmd.Parameters.AddRange(parameters);
                    return cmd.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// 执行查询,返回查询结果第一行第一列的值
        /// </summary>
        /// <param name="sql">要执行的查询SQL语句</param>
        /// <param name="parameters">执行SQL语句所需要的参数,参数必须以它们在SQL语句中的顺序为准</param>
        /// <returns>查询结果的第一行第一列的值</returns>
        public static object ExecuteScalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parameters);
                    // ADO.NET returns null when the query yields no rows and DBNull.Value when the
                    // first cell is SQL NULL, so callers that need one null test pass the result
                    // through FromDbValue.
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// 执行查询,返回 DataTable
        /// </summary>
        /// <param name="sql">要执行的查询SQL语句</param>
        /// <param name="parameters">执行SQL语句所需要的参数,参数必须以它们在SQL语句中的顺序为准</param>
        /// <returns>表结构的结果集</returns>
        public static DataTable ExecuteDataTable(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parameters);
                    DataSet ds = new DataSet();
                    // The connection is already open, so Fill leaves it open; the enclosing using
                    // closes it afterwards.
                    new SqlDataAdapter(cmd).Fill(ds);
                    // Only the first result set is returned. A statement that produces no result
                    // set leaves Tables empty, and this index then throws.
                    return ds.Tables[0];
                }
            }
        }

        /// <summary>
        /// 将数据库值转换为.NET中的null
        /// </summary>
        /// <param name="value">数据库取得的值</param>
        /// <returns>如果参数值为DBNull,则返回null,否则返回原值</returns>
        public static object FromDbValue(object value)
        {
            // DBNull is a singleton, so a reference comparison against DBNull.Value catches every
            // database null.
            if (value == DBNull.Value)
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// 将.NET中的null转换为数据库值
        /// </summary>
        /// <param name="value">来自.NET的值,比如SqlParameter的值</param>
        /// <returns>如果参数值为null,则返回DBNull,否则返回原值</returns>
        public static object ToDbValue(object value)
        {
            // A SqlParameter whose Value is null counts as not supplied and makes the command
            // fail, so null must become DBNull.Value to store SQL NULL.
            if (value == null)
            {
                return DBNull.Value;
            }
            return value;
        }

        /// <summary>执行命令并返回SqlDataReader,关闭读取器时一并关闭连接</summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            if (connectionString == null || connectionString.Length == 0)
            {
                throw new ArgumentNullException("connectionString");
            }
            // The connection is deliberately outside a using block because the returned reader
            // takes ownership of it.
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(connectionString);
                conn.Open();
                SqlCommand cmd = new SqlCommand(commandText, conn);
                cmd.CommandType = commandType;
                cmd.Parameters.AddRange(commandParameters);
                // CloseConnection closes the connection when the reader is closed, so the caller
                // must dispose the reader or the connection stays open.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // A failure in Open, in AddRange or during execution would otherwise leak the
                // opened connection; it is closed here and the original exception is rethrown
                // unchanged.
                if (conn != null) conn.Close();
                throw;
            }
        }
       /// <summary>
       /// 执行查询并返回一个表
       /// </summary>
        public static DataTable GetDataTable(string sql, CommandType type, params SqlParameter[] pars)
        {
            // The connection is never opened here; Fill opens it and closes it again because it
            // found it closed.
            using (SqlConnection conn = new SqlConnection(connstr))//创建数据库连接对象
            {
                //执行查询并将数据存放到表中
                using (SqlDataAdapter da = new SqlDataAdapter(sql, conn))//创建数据库适配器，源同时作参数
                {
                    if (pars != null)//判断参数是否为空
                    {
                        da.SelectCommand.Parameters.AddRange(pars);//将参数追加到参数列表中
                    }
                    da.SelectCommand.CommandType = type;
                    DataTable dt = new DataTable();//创建数据表
                    da.Fill(dt);//将数据使用适配器存放到表中
                    return dt;
                }
            }

        }

        /// <summary>
        /// 执行 insert ,updata, delete
        /// </summary>
        public static int ExecuteNonquery(string sql, params SqlParameter[] pars)
        {
            // Same result as ExecuteNonQuery, except that a null parameter array is tolerated and
            // the connection is opened only after the command is built.
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    if (pars != null)
                    {
                        cmd.Parameters.AddRange(pars);
                    }
                    conn.Open();//打开连接
                    return cmd.ExecuteNonQuery();//执行
                }
            }
        }

        /// <summary>
        /// 执行有俩个参数的ExecuteNonquery方法
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="type">执行语句的类型</param>
        /// <param name="pars">参数列表</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteNonquery(string sql, CommandType type, params SqlParameter[] pars)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    if (pars != null)
                    {
                        cmd.Parameters.AddRange(pars);
                    }
                    // With CommandType.StoredProcedure, sql is taken as the procedure name rather
                    // than as statement text.
                    cmd.CommandType = type;
                    conn.Open();//打开连接
                    return cmd.ExecuteNonQuery();//执行
                }
            }


        }
    }
}
