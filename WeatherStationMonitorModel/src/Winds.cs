using System;

namespace WeatherStationMonitor.Model
{
    /// <summary>
    /// 风分钟报。6 2008-12-26 import
    /// </summary>
    public class Winds
    {
        public int Id { get; set; }//记录序号',
        public string StationId { get; set; }//站号',
        public DateTime InTime { get; set; }//记录入表时刻
        /// <summary>
        /// Stored as a DateTime; the yyyymmddhhminss form is the text layout of the source field.
        /// </summary>
        public DateTime DataTime { get; set; }//数据时间，格式为：yyyymmddhhminss
        public string WindDirection2 { get; set; }// '2分钟平均风向，单位：度',
        public string WindSpeed2 { get; set; }// '2分钟平均风速，单位：m/s',
        public string WindDirection10 { get; set; }// '10分钟平均风向，单位：度',
        public string WindSpeed10 { get; set; }// '10分钟平均风速，单位：m/s',
        public string WindSpeedMaxDirection { get; set; }// '最大风速方向，单位：度',
        public string WindSpeedMax { get; set; }// '最大风速，单位：m/s',
        public DateTime WindSpeedMaxTime { get; set; }// '最大风速出现时间',
        public string WindDirection { get; set; }// '最近10分钟风向极大值，单位：度',
        public string WindSpeed { get; set; }// '最近10分钟风速极大值，单位：m/s',
        public string WindSpeedExtreDirection { get; set; }// '最近10分钟风速极大值的风向，单位：度',
        public string WindSpeedExtre { get; set; }// '最近10分钟风速极大值，单位：m/s',
        public DateTime WindSpeedExtreTime { get; set; }// '最大风速极大值出现的时间',
        public string MinuteRainRAT { get; set; }// '最近1分钟雨量，单位：mm',
        public string HourRainRAT { get; set; }// '最近1小时雨量，单位：mm',
        /// <summary>
        /// Value is in tenths of a degree, so 235 means 23.5 °C.
        /// </summary>
        public string AirTemperature { get; set; }// '瞬时气温，单位 0.1 摄氏度',
        public string AirTemperatureMax { get; set; }// '最高气温',
        public DateTime AirTemperatureMaxTime { get; set; }// '最高气温出现时刻',
        public string AirTemperatureMin { get; set; }// '最低气温',
        public DateTime AirTemperatureMinTime { get; set; }// '最低气温出现时刻',
        /// <summary>
        /// Value is in tenths of a percent, so 655 means 65.5 %.
        /// </summary>
        public string Humidity { get; set; }// '瞬时相对湿度, 单位 0.1%',
        public string HumidityMin { get; set; }// '最低湿度, 单位 0.1%',
        public DateTime HumidityMinTime { get; set; }// '最小相对湿度出现时刻',
        public string VaporPressure { get; set; }// '当前水汽压, 单位百帕',
        public string TemperatureDewPoint { get; set; }// '露点温度,单位：摄氏度',
        public string AirPressure { get; set; }// '气压，单位百帕',
        public string AirPressureMax { get; set; }// '气压, 单位百帕 最大值',
        public DateTime AirPressureMaxTime { get; set; }// '最大气压时间',
        public string AirPressureMin { get; set; }// '气压, 单位百帕 最小值'
        public DateTime AirPressureMinTime { get; set; }// '最小气压时间',

        public string RemoteEndPoint { get; set; }//远端IP地址和端口号 如：127.0.0.1：80
        public string Voltage { get; set; }//电压，单位（V）
        public string StationName { get; set; }//站名
        public string MechPosition { get; set; }//方位
    }
}
