using System;

namespace WeatherStationMonitor.Model
{
    public class Stations
    {
        /// <summary>
        /// Numeric and decimal columns are held as strings, so a null column value stays null
        /// instead of becoming zero.
        /// </summary>
        public int ID;// int(11) NOT NULL AUTO_INCREMENT COMMENT '记录序号',
        public DateTime InTime;// datetime NOT NULL COMMENT '入表时刻',
        public string Zone;// varchar(32) DEFAULT NULL COMMENT '所属行政区划',
        /// <summary>
        /// Station number is expected to have six characters, stored as text to keep any leading
        /// zeros.
        /// </summary>
        public string StationID;// varchar(32) DEFAULT NULL COMMENT '站号(6位)',
        public string StationName;// varchar(64) DEFAULT NULL COMMENT '站名',
        public string ModemID;// varchar(32) DEFAULT NULL COMMENT '站点DCP地址',
        /// <summary>
        /// Station type codes are 0 for a rain station and 3 for a weather station.
        /// </summary>
        public string StationType;// varchar(32) DEFAULT NULL COMMENT '站型',//0 雨量站  3 气象站
        public string Addr;// varchar(512) DEFAULT NULL COMMENT '详细地址',
        public string Longitude;// decimal(12,9) DEFAULT NULL COMMENT '经度',
        public string Latitude;// decimal(15,9) DEFAULT NULL COMMENT '纬度',
        public string timeInterval;// varchar(32) DEFAULT NULL COMMENT '传输时间间隔',
        public string Altitude;// decimal(6,2) DEFAULT NULL COMMENT '观测场海拔高度，单位：m',
        public string Comments;// varchar(512) DEFAULT NULL COMMENT '备注',
        /// <summary>
        /// The database refreshes this timestamp on every row update, so a value written here is
        /// overwritten.
        /// </summary>
        public string setTime;// timestamp ON UPDATE CURRENT_TIMESTAMP COMMENT '记录更新时间',

        public string MechPosition;// varchar(32) DEFAULT NULL COMMENT '方位',
        public string RemoteEndPoint;// varchar(32) DEFAULT NULL COMMENT '终端地址 IP Port',
        public string DTUSign;// varchar(32) DEFAULT NULL COMMENT 'DTU接入方式',
        public string RescueName;// varchar(32) DEFAULT NULL COMMENT '抢修人员',
        public string RescueIPhone;// varchar(32) DEFAULT NULL COMMENT '抢修人手机卡号',
        public string DtuSIM;// varchar(128) DEFAULT NULL COMMENT 'DTU SIM卡号',
        public string NportIPPort;// varchar(32) DEFAULT NULL COMMENT 'NPort虚拟串口IP及端口',
    }
}
