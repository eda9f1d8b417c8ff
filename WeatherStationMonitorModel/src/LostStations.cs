using System;

namespace WeatherStationMonitor.Model
{
    /// <summary>
    /// Snapshot of a station that stopped reporting, copying the contact and access fields held on
    /// Stations.
    /// </summary>
    public class LostStations
    {
        public int ID;
        /// <summary>
        /// Field name is spelled StataionID here but StationID elsewhere; code mapping by name must
        /// use this exact spelling.
        /// </summary>
        public string StataionID;// '站号',
        public string StationName;// '站名',
        public DateTime DataTime;// '数据时刻',
        public string RemoteEndPoint;// '终端地址 IP Port',
        public string Voltage;// '采集电压',
        public string InstantStatus;// '采集状态',
        public DateTime InTime;// '记录时刻',
        public string MechPosition;// '方位',
        public string DTUSign;// 'DTU接入方式',
        public string DtuSIM;// 'DTU SIM卡号',
        public string NportIPPort;// 'NPort虚拟串口IP及端口',
        public string RescueName;// '抢修人员',
        public string RescueIPhone;// '抢修人手机卡号'
    }
}
