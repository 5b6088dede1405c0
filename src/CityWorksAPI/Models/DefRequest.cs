/*
 * Plain data record for one reported deficiency: id and type, a problem id, location text,
 * latitude and longitude as doubles, start time and free-text details.
 */
using System;

namespace CityWorksAPI.Models
{
    public class DefRequest
    {
        public int DefId { get; set; }
        public int DefType { get; set; }
        public int ProblemSid { get; set; }
        public string ProbLocation { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }
        public DateTime DateTimeInit { get; set; }
        public string Details { get; set; }
    }
}
