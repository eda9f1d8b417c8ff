/*
 * Plain user account record whose auto-properties store name, password string, registration time
 * and email.
 */
using System;

namespace WeatherStationMonitor.Model
{
    public class UserInfo
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string UserPass { get; set; }
        public DateTime RegTime { get; set; }
        public string Email { get; set; }
    }
}
