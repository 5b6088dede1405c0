/*
 * Point with x and y coordinates held as doubles.
 */
using System.Data.SqlClient;

namespace CityWorksTest.Models
{
    class location
    {
        public double x { get; set; }
        public double y { get; set; }
    }
}
