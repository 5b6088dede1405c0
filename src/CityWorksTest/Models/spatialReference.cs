/*
 * Holds the wkid and lastWkid integers of a spatial reference.
 */
using System.Data.SqlClient;

namespace CityWorksTest.Models
{
    class spatialReference
    {
        public int wkid { get; set; }
        public int lastWkid { get; set; }
    }
}
