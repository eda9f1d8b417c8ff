/*
 * Plain record for one SMS recipient: contact details, group membership, lock flags and time
 * windows, stored as fields with no checks.
 */
using System;

namespace WeatherStationMonitor.Model
{
    public class smsUser
    {
        public int ID;// '记录序号',
        public string smsUserName;// '短信用户名',
        public string smsUserIPhone;// '短信用户手机号',
        public string smsUserGroup;// '短信用户组，记录发送组编号，逗号分隔发多组'
        public string smsPerLock;// '永久锁定',
        public string smstemLock;// '临时锁定',
        /// <summary>
        /// Pairs with temLockEndTime to bound a temporary lock, but nothing here checks their
        /// order.
        /// </summary>
        public DateTime temLockStartTime;// '临时锁定起始时间',
        public DateTime temLockEndTime;// '临时锁定结束时间',
        public DateTime WorkStatrtTime;// '工作起始时间',
        public DateTime WorkEndTime;// '工作结束时间'
        public string smsUserGroupIS;
    }
}
