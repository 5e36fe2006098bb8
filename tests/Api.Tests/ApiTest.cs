using System.Net.Http.Json;
using System.Text.Json;
using Dapper;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MySql.Data.MySqlClient;
using Xunit;

namespace Api.Tests
{
    /// <summary>
    /// Calls the program over HTTP, as it is joined in Program.cs, against the MariaDB that db/setup
    /// prepared. Each test makes its own rows, under its own account and unique names.
    /// </summary>
    public abstract class ApiTest
    {
        private static readonly WebApplicationFactory<Program> Factory = new WebApplicationFactory<Program>();
        protected readonly HttpClient Client = Factory.CreateClient();

        /// <summary>Runs SQL on the program's database; after an INSERT it returns the new id.</summary>
        protected static int Sql(string sql, object args = null)
        {
            var connectionString = Factory.Services.GetRequiredService<IConfiguration>().GetConnectionString("DefaultConnection");
            using var db = new MySqlConnection(connectionString);
            return db.ExecuteScalar<int>(sql + "; SELECT LAST_INSERT_ID()", args);
        }

        protected static int NewAccount(string fechaVencimiento = "2999-12-31")
        {
            return Sql("INSERT INTO cuenta (nombre, fechaVencimiento) VALUES ('test', @fechaVencimiento)", new { fechaVencimiento });
        }

        protected static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        protected async Task<JsonElement> Get(string url)
        {
            var response = await Client.GetAsync(url);
            Assert.Equal(200, (int)response.StatusCode);
            var text = await response.Content.ReadAsStringAsync();
            return text.Length == 0 ? default : JsonDocument.Parse(text).RootElement;
        }

        protected async Task<string> Post(string url, object body)
        {
            var response = await Client.PostAsJsonAsync(url, body);
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, $"{url}: {(int)response.StatusCode} {text}");
            return text;
        }
    }
}
