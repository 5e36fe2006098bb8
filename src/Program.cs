/*
 * Builds the web host with controllers and a DapperService behind IDapper, then maps the
 * controller routes and runs.
 */
using WELLETOR.Api.Services;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
// Scoped, so each HTTP request gets its own DapperService.
builder.Services.AddScoped<IDapper, DapperService>();

var app = builder.Build();

app.MapControllers();

app.Run();

public partial class Program { }
