// Stand-in for the service base library's error model, written from its callers.
using System.Runtime.Serialization;

namespace CYVITIX.Service.Base.Models;

[DataContract]
public class GrpcError
{
    [DataMember(Order = 1)]
    public int Code { get; set; }

    [DataMember(Order = 2)]
    public string? Message { get; set; }
}
