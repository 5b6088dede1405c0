/*
 * Plain record of one code with its description, code type and an active flag.
 */
using System.Data.SqlClient;

namespace CityWorksTest.Models
{
    public class CodeStatus
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string CodeType { get; set; }
        public bool IsActive { get; set; }
    }
}
