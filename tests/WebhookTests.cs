extern alias runtime;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using CYVITIX.Integration.Runtime.Contract;
using CYVITIX.Integration.Runtime.Contract.Models;
using CYVITIX.Integration.Runtime.Contract.Services;
using CYVITIX.Service.Base.Services.Discovery;
using Xunit;

namespace IntegrationRuntime.Tests;

// Runs the runtime stand-in on a loopback port for the example host to discover.
public sealed class RuntimeFixture : IDisposable
{
    private readonly WebApplicationFactory<runtime::Program> _runtime = new();

    public RuntimeFixture()
    {
        // Port 0 takes a free port on a real socket, so the host's gRPC channel can reach the
        // runtime; this must be set before StartServer.
        _runtime.UseKestrel(0);
        _runtime.StartServer();
    }

    public string Address => _runtime.ClientOptions.BaseAddress.ToString();

    public void Dispose() => _runtime.Dispose();
}

public class WebhookTests(RuntimeFixture runtime) : IClassFixture<RuntimeFixture>
{
    private const string Connection = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
    private const string Body = "{\"event\":\"ping\"}";

    /// <summary>
    /// This overrides the Services:&lt;name&gt; key that discovery reads; an empty value makes
    /// GetServiceAsync return null.
    /// </summary>
    private static WebApplicationFactory<Program> Host(string address)
        => new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
            builder.UseSetting("Services:CYVITIX.IntegrationRuntime", address));

    private static Task<HttpResponseMessage> Post(WebApplicationFactory<Program> host, string body, string? signature)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, $"api/IntegrationWebhook/{Connection}")
        {
            Content = new StringContent(body, Encoding.UTF8, "application/json")
        };
        // Leaving the header out sends an unsigned webhook.
        if (signature is not null)
            request.Headers.Add("X-CYVITIX-Signature", signature);
        return host.CreateClient().SendAsync(request);
    }

    [Fact]
    public async Task Webhook_answers_503_when_no_runtime_is_discovered()
    {
        using var host = Host("");
        var response = await Post(host, Body, null);
        Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
        Assert.Contains(nameof(IIntegrationRuntimeService), await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Webhook_is_accepted_only_with_the_signature_of_the_exact_body()
    {
        using var host = Host(runtime.Address);
        // ToHexString gives uppercase hex; sending it lowercased checks the case-insensitive
        // compare.
        var signature = Convert.ToHexString(HMACSHA256.HashData("sample-secret"u8, Encoding.UTF8.GetBytes(Body)));

        var accepted = await Post(host, Body, signature.ToLowerInvariant());
        Assert.Equal(HttpStatusCode.OK, accepted.StatusCode);
        Assert.Contains("\"accepted\":true", await accepted.Content.ReadAsStringAsync());

        // The same signature over a body changed from ping to pong no longer matches, and a
        // missing header is refused too; both give 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Post(host, Body.Replace("ping", "pong"), signature)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await Post(host, Body, null)).StatusCode);
    }

    [Fact]
    public async Task Health_answers_through_the_discovered_client()
    {
        using var host = Host(runtime.Address);
        // With an address configured, discovery returns a client over the channel for the
        // fixture's address.
        var client = await host.Services.GetRequiredService<IDiscoverableService<IIntegrationRuntimeService>>().GetServiceAsync();
        var health = await client!.GetHealthAsync(new IntegrationRuntimeHealthRequest());
        Assert.True(health.Success);
        Assert.Equal(new IntegrationRuntimeContract().ServiceName, health.ServiceName);
        Assert.NotEmpty(health.ReplicaId);
    }
}
