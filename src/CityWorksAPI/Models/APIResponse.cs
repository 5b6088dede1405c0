using Newtonsoft.Json.Linq;

namespace CityWorksAPI.Models
{
    /// <summary>
    /// Status, message and value of one service reply.
    /// </summary>
    public class APIResponse
    {
        public int Status { get; set; }
        public string Message { get; set; }
        public JToken Value { get; set; }
    }
}
