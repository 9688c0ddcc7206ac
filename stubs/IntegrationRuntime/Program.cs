// Stand-in for the integration runtime server: serves IIntegrationRuntimeService code-first over
// gRPC, answering health and checking each webhook's HMAC-SHA256 signature against its connection's
// configured secret.
using System.Security.Cryptography;
using System.Text;
using CYVITIX.Integration.Runtime.Contract.Models;
using CYVITIX.Integration.Runtime.Contract.Services;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Server;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCodeFirstGrpc();

var app = builder.Build();
app.MapGrpcService<IntegrationRuntimeService>();
app.Run();

public class IntegrationRuntimeService(IConfiguration configuration) : IIntegrationRuntimeService
{
    // Names this process for its whole life.
    private static readonly string ReplicaId = $"{Environment.MachineName}-{Environment.ProcessId}";

    public Task<IntegrationRuntimeHealthResponse> GetHealthAsync(IntegrationRuntimeHealthRequest request, CallContext context = default)
        => Task.FromResult(new IntegrationRuntimeHealthResponse { Success = true, ReplicaId = ReplicaId, Message = "Healthy" });

    public Task<ReceiveWebhookResponse> ReceiveWebhookAsync(ReceiveWebhookRequest request, CallContext context = default)
    {
        var secret = configuration[$"Connections:{request.ConnectionId}"];
        var message = secret is null ? "Unknown connection"
            : request.Signature is null ? "Missing signature"
            : !string.Equals(Sign(secret, request.Body), request.Signature, StringComparison.OrdinalIgnoreCase) ? "Signature does not match"
            : null;
        return Task.FromResult(new ReceiveWebhookResponse { Accepted = message is null, Message = message ?? "Accepted" });
    }

    private static string Sign(string secret, string body)
        => Convert.ToHexString(HMACSHA256.HashData(Encoding.UTF8.GetBytes(secret), Encoding.UTF8.GetBytes(body)));
}
