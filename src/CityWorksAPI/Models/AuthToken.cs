/*
 * Plain data record for one issued login token: its owner's login name, the token string, and its
 * creation, expiry and last-use times.
 */
using System;

namespace CityWorksAPI.Models
{
    public class AuthToken
    {
        public int TokenId { get; set; }
        public string LoginName { get; set; }
        public DateTime Created { get; set; }
        public DateTime Expires { get; set; }
        public string Token { get; set; }
        public DateTime LastUsed { get; set; }

    }
}
