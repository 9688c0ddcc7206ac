/*
 * Carries the result of the runtime health call as a serializable gRPC response: success, service
 * name, replica id, an optional message and an error.
 */
using System.Runtime.Serialization;
using CYVITIX.Service.Base.Models;
using CYVITIX.Service.Base.Models.Responses;

namespace CYVITIX.Integration.Runtime.Contract.Models;

[DataContract]
public class IntegrationRuntimeHealthResponse : GrpcResponse
{
    [DataMember(Order = 1)]
    public bool Success { get; set; }

    [DataMember(Order = 2)]
    public string ServiceName { get; set; } = "CYVITIX.IntegrationRuntime";

    [DataMember(Order = 3)]
    public string ReplicaId { get; set; } = string.Empty;

    [DataMember(Order = 4)]
    public string? Message { get; set; }

    /// <summary>
    /// The inherited error is overridden here so that it serializes as member 5.
    /// </summary>
    [DataMember(Order = 5)]
    public override GrpcError? Error { get; set; }
}
