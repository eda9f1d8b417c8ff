/*
 * Plain record holding a numbered, named command line and comment.
 */
namespace WeatherStationMonitor.Model
{
    public class Commands
    {
        public int ID;
        public string CommandName;
        public string CommandLine;
        public string Comment;
    }
}
