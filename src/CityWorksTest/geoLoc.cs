/*
 * Address parts (street, municipality, postal code, state and a match string) plus the class
 * geoLoc, which exposes one such address.
 */
using NorleRio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CityWorksTest
{
    class address
    {
        public string Street { get; set; }
        public string Municipality { get; set; }
        public string PostalCode { get; set; }
        public string State { get; set; }
        public string Match_addr { get; set; }
    }

    class geoLoc
    {
       public address address { get; set; }
    }
}
