/*
 * Holds a list of candidates plus one spatial reference for the whole result.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace CityWorksTest.Models
{
    class geoLocation
    {
        public List<candidate> candidates;
        public spatialReference spatialReference { get; set; }
    }
}
