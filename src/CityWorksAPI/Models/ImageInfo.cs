/*
 * Plain data record linking one image URL to a request id, with a date and decimal latitude and
 * longitude.
 */
using System;

namespace CityWorksAPI.Models
{
    public class ImageInfo
    {
        public int Id { get; set; }
        public int RequestId { get; set; }
        public DateTime RDate { get; set; }
        public string URL { get; set; }
        public decimal Lat { get; set; }
        public decimal Lon { get; set; }
    }
}
