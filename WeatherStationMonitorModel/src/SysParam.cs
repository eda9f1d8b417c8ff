namespace WeatherStationMonitor.Model
{
    /// <summary>
    /// 系统级参数
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// Name/type/value triple; every value is stored as a string whatever its kind.
        /// </summary>
        public int Id;//记录ID
        public string SysParamName;//参数名
        public string SysParamType;//参数分类
        public string SysParamValue;//参数值
        public string Comments;//备注
    }
}
