using System;

namespace WeatherStationMonitor.Model
{
    /// <summary>
    /// Reporting-rate status row; rates are kept as strings, so callers parse them before
    /// comparing.
    /// </summary>
    public class MonitorStat
    {
        public int Id;// '主键',
        public string StationID;// '站号',
        public string StationName;// '站名',
        public string LineStatus;// '线路状态',
        public DateTime DataTime;// '数据时刻',
        /// <summary>
        /// Two rates are kept: one over the current day and one over the last 60 minutes.
        /// </summary>
        public string QuoteRate;// '抄报率（当天）',
        public string InstantRate;// '抄报率（最近60分钟）'
        public string Voltage;// '电压',
        public string RemoteEndPoint;// '终端地址 IP Port',
    }
}
