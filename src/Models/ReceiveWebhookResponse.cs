/*
 * A data contract for the runtime's webhook result. The controller answers 401 when Accepted is
 * false and 200 otherwise.
 */
using System.Runtime.Serialization;
using CYVITIX.Service.Base.Models;
using CYVITIX.Service.Base.Models.Responses;

namespace CYVITIX.Integration.Runtime.Contract.Models;

[DataContract]
public class ReceiveWebhookResponse : GrpcResponse
{
    [DataMember(Order = 1)]
    public bool Accepted { get; set; }

    [DataMember(Order = 2)]
    public string? Message { get; set; }

    [DataMember(Order = 3)]
    public override GrpcError? Error { get; set; }
}
