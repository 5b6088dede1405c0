/*
 * Response envelopes that pair an integer Status and a Message with a payload, either an array of
 * service requests or an array of strings; StatusArrayList holds a status list that starts empty.
 */
using System.Collections.Generic;

namespace CityWorksAPI.Models
{
    public class SRResponse
    {
        public ServiceRequest[] ServiceRequests { get; set; }
        public int Status { get; set; }
        public string Message { get; set; }
    }

    public class StatusArrayList
    {
        public StatusArrayList()
        {
            Status = new List<string>();
        }

        public List<string> Status { get; set; }
    }

    public class ValueList
    {
        public string[] Value { get; set; }
        public int Status { get; set; }
        public string Message { get; set; }
    }
}
