using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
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

        /// <summary>A value unique enough for one test run, usable as text or as a number.</summary>
        protected static string Tag() => Random.Shared.Next(1, int.MaxValue).ToString();

        /// <summary>
        /// The CRUD round trip of a job: adds two rows made by row(tag), finds both in the list, reads
        /// the first by id (from the list where the controller has no by-id route), updates it with a new
        /// tag and reads the change back, deletes it and sees it gone. Returns the updated row. Where the
        /// list route answers one row (single), only one row is added.
        /// </summary>
        protected async Task<JsonElement> RoundTrip(string route, string list, string byId, Func<string, object> row, string field = "nombre", string key = "id", bool single = false)
        {
            string first = Tag(), second = Tag(), changed = Tag();
            async Task<JsonElement[]> List()
            {
                var answer = await Get($"api/{route}/{list}");
                return answer.ValueKind == JsonValueKind.Array ? answer.EnumerateArray().ToArray()
                    : answer.ValueKind == JsonValueKind.Object ? new[] { answer } : Array.Empty<JsonElement>();
            }
            async Task<JsonElement> Read(int id) => byId == null
                ? (await List()).Single(r => r.GetProperty(key).GetInt32() == id)
                : await Get($"api/{route}/{byId}?id={id}");

            await Post($"api/{route}/add", row(first));
            if (!single)
                await Post($"api/{route}/add", row(second));
            var rows = await List();
            Assert.True(single || rows.Any(r => r.GetProperty(field).ToString() == second));
            int id = rows.Single(r => r.GetProperty(field).ToString() == first).GetProperty(key).GetInt32();
            Assert.Equal(first, (await Read(id)).GetProperty(field).ToString());

            var update = JsonSerializer.SerializeToNode(row(changed)).AsObject();
            update[key] = id;
            await Post($"api/{route}/update", update);
            var updated = await Read(id);
            Assert.Equal(changed, updated.GetProperty(field).ToString());

            await Post($"api/{route}/delete", new JsonObject { [key] = id });
            Assert.DoesNotContain(await List(), r => r.GetProperty(key).GetInt32() == id);
            return updated;
        }

        protected async Task<JsonElement> Get(string url)
        {
            var response = await Client.GetAsync(url);
            Assert.True(response.IsSuccessStatusCode, $"{url}: {(int)response.StatusCode}");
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
