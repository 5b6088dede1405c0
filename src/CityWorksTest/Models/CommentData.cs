/*
 * Plain record pairing a request id with comment text.
 */
using NorleRio;

namespace CityWorksTest.Models
{
    public class CommentData
    {
        public int RequestId { get; set; }
        public string Comments { get; set; }
    }
}
