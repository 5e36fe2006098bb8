/*
 * Builds a signed JWT for one user name. The key is the UTF-8 bytes of Jwt:Secret, the issuer is
 * Jwt:Issuer, and the lifetime in minutes is Jwt:ExpirationInMinutes. Every call reads the
 * configuration again.
 */
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;

namespace WELLETOR.Api.Services
{
    /// <summary>
    /// Signs the log-in token (HS256) with the Jwt settings of appsettings.json.
    /// </summary>
    public class JwtService
    {
        private readonly IConfiguration _config;

        public JwtService(IConfiguration config)
        {
            _config = config;
        }

        public string GenerateSecurityToken(string username)
        {
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_config["Jwt:Secret"]));
            // No audience is set, and the only claim is ClaimTypes.Name. double.Parse throws if
            // ExpirationInMinutes is missing or not numeric, and a value of 60 gives expiry one
            // hour after now in UTC.
            var token = new JwtSecurityToken(
                issuer: _config["Jwt:Issuer"],
                claims: new[] { new Claim(ClaimTypes.Name, username) },
                expires: DateTime.UtcNow.AddMinutes(double.Parse(_config["Jwt:ExpirationInMinutes"])),
                signingCredentials: new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
            // WriteToken serialises the header, payload and signature into the compact
            // dot-separated string.
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
