/*
 * Plain data record of one service request, with get/set properties and no checks of its own. Any
 * value passes through unchanged, including null strings, and no property here is tied to another:
 * WONeeded is not checked against WorkOrderId.
 */
namespace CityWorksAPI.Models
{
    /// <summary>
    /// Service request record exchanged with the service-request service.
    /// </summary>
    public class ServiceRequest
    {
        public int RequestId { get; set; }
        public int DomainId { get; set; }
        public string ProblemCode { get; set; }
        public string Details { get; set; }
        public string ReqCategory { get; set; }
        public string Description { get; set; }
        public double SRX { get; set; }
        public double SRY { get; set; }
        public string ProbDistrict { get; set; }
        public string WorkOrderId { get; set; }
        public bool WONeeded { get; set; }
        public string OtherSystemId { get; set; }
    }
}
