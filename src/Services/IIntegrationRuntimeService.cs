/*
 * Defines the gRPC service contract for the integration runtime, with a health check and a webhook
 * intake operation, each taking an optional call context.
 */
using System.ServiceModel;
using CYVITIX.Integration.Runtime.Contract.Models;
using ProtoBuf.Grpc;

namespace CYVITIX.Integration.Runtime.Contract.Services;

[ServiceContract]
public interface IIntegrationRuntimeService
{
    [OperationContract]
    Task<IntegrationRuntimeHealthResponse> GetHealthAsync(IntegrationRuntimeHealthRequest request, CallContext context = default);

    [OperationContract]
    Task<ReceiveWebhookResponse> ReceiveWebhookAsync(ReceiveWebhookRequest request, CallContext context = default);
}
