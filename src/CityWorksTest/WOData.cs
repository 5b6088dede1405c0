/*
 * Pairs a work order number string with an integer request id.
 */
using NorleRio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CityWorksTest
{
    public class WOData
    {
        public string WONum { get; set; }
        public int RequestId { get; set; }
    }
}
