/*
 * Covers the authenticate endpoint. Two users are added through the API, one under an account
 * whose expiry has passed, and each outcome of a login attempt is checked by its status or its
 * response text. A successful login returns JSON whose token decodes as a JWT with the user name
 * among its claims.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Text.Json;
using Xunit;

namespace Api.Tests
{
    public class LoginTests : ApiTest
    {
        private async Task<HttpResponseMessage> Authenticate(string username, string password)
        {
            return await Client.PostAsync($"api/user/authenticate?username={username}&password={password}", null);
        }

        [Fact]
        public async Task Authenticate_GivesTokenForRightPasswordAndRefusesTheRest()
        {
            string user = Unique("user"), overdue = Unique("overdue");
            await Post("api/user/add", new { idCuenta = NewAccount(), usuario = user, password = "secret" });
            await Post("api/user/add", new { idCuenta = NewAccount("2020-01-01"), usuario = overdue, password = "secret" });
            // No row stores the password as the plain text secret, so the add changes it before
            // saving.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM usuarios WHERE usuario = @user AND password = 'secret'", new { user }));

            var ok = await Authenticate(user, "secret");
            Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
            var token = JsonDocument.Parse(await ok.Content.ReadAsStringAsync()).RootElement.GetProperty("token").GetString();
            Assert.Contains(new JwtSecurityTokenHandler().ReadJwtToken(token).Claims, c => c.Value == user);

            var wrong = await Authenticate(user, "other");
            // A wrong password answers 404, the same status as an unknown user, and only the body
            // text tells the two apart.
            Assert.Equal(HttpStatusCode.NotFound, wrong.StatusCode);
            Assert.Equal("Wrong Password", await wrong.Content.ReadAsStringAsync());

            var expired = await Authenticate(overdue, "secret");
            // The overdue account's expiry lies in the past, so the right password is still
            // refused.
            Assert.Equal("Account overdue", await expired.Content.ReadAsStringAsync());

            var unknown = await Authenticate(Unique("nobody"), "secret");
            Assert.Equal("User not found", await unknown.Content.ReadAsStringAsync());
        }
    }
}
