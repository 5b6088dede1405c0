namespace CityWorksAPI.Models
{
    /// <summary>
    /// Login sent to get a token.
    /// </summary>
    public class Authentication
    {
        public string LoginName { get; set; }
        public string Password { get; set; }
    }
}
