/*
 * Forwards user login, listing, lookup, creation, editing and deletion to UserInfoDAL. Unlike the
 * other BLL classes, it keeps no list field and returns DAL results directly.
 */
using System.Collections.Generic;
using System.Web;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.BLL
{
    public class UserInfoBLL
    {
        UserInfoDAL UserInfoDal = new UserInfoDAL();
        /// <summary>
        /// Returns the DAL's integer login result unchanged, so its meaning is set by UserLogin.
        /// </summary>
        public int Login(UserInfo user)
        {
            return UserInfoDal.UserLogin(user);
        }
        public List<UserInfo> GetList()
        {
            return UserInfoDal.GetList();
        }

        public bool AddUserInfo(UserInfo userInfo)
        {
            // Success requires a positive DAL result.
            return UserInfoDal.AddUserInfo(userInfo)>0?true:false;
        }

        public bool DeleteUserInfo(int id)
        {
            return UserInfoDal.DeleteUserInfo(id) > 0 ? true : false;
        }


        public UserInfo GetUserInfo(int id)
        {
            return UserInfoDal.GetUserInfo(id);
        }

        public bool EditUserInfo(UserInfo userInfo)
        {
            return UserInfoDal.EditUserInfo(userInfo) > 0 ? true : false;
        }
    }


}
