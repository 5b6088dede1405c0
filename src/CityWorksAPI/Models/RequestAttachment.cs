/*
 * Declares small data shapes for request-related payloads: an attachment record, problem-id and
 * status lists for searching, a list of request ids held as strings, and a request-id/status pair.
 * The list-holding classes create empty lists in their constructors, so callers can add items at
 * once without null checks.
 */
using System;
using System.Collections.Generic;

namespace CityWorksAPI.Models
{
    /// <summary>
    /// Used for responses
    /// </summary>
    public class RequestAttachment
    {
        public string AttachedBy { get; set; }
        public string Attachment { get; set; }
        public string Comments { get; set; }
        public DateTime DateTimeAttached { get; set; }
        public int Id { get; set; }
        public int RequestId { get; set; }
    }

    /// <summary>
    /// Used for search
    /// </summary>
    class ServiceRequestSearchList
    {
        public ServiceRequestSearchList()
        {
            ProblemSid = new List<int>();
            Status = new List<String>();
        }

        public List<String> Status { get; set; }
        public List<int> ProblemSid { get; set; }
    }

    /// <summary>
    /// Used for lookups
    /// </summary>
    public class RequestIdList
    {
        public RequestIdList()
        {
            RequestIds = new List<String>();
        }

        public List<String> RequestIds { get; set; }
    }

    public class ServiceStatus
    {
        public int RequestId { get; set; }
        public string Status { get; set; }
    }
}
