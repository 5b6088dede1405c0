/*
 * One match candidate: a location point, an address string and a score.
 */
using System;
using System.Data.SqlClient;

namespace CityWorksTest.Models
{
    class candidate
    {
        public location location;
        public string address { get; set; }
        public Double score { get; set; }
    }
}
