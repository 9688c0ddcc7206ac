/*
 * A data contract that carries a webhook's connection id, raw text body and optional signature
 * header from the HTTP controller to the runtime.
 */
using System.Runtime.Serialization;

namespace CYVITIX.Integration.Runtime.Contract.Models;

[DataContract]
public class ReceiveWebhookRequest
{
    [DataMember(Order = 1)]
    public Guid ConnectionId { get; set; }

    [DataMember(Order = 2)]
    public string Body { get; set; } = string.Empty;

    [DataMember(Order = 3)]
    public string? Signature { get; set; }
}
