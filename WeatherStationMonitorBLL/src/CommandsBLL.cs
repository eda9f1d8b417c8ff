/*
 * Loads command records by delegating to CommandsDAL and returning the list it produces.
 */
using System.Collections.Generic;
using System.Web;
using WeatherStationMonitor.Model;
using WeatherStationMonitor.DAL;

namespace WeatherStationMonitor.BLL
{
    public class CommandsBLL
    {
        CommandsDAL commandsDAL = new CommandsDAL();

        List<Commands> list = new List<Commands>();

        public List<Commands> GetList()
        {
            // Each call overwrites the list field with the latest DAL result.
            list = commandsDAL.GetList();
            return list;
        }
    }
}
