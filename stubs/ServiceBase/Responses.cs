// Stand-in for the service base library's response models, written from their callers.
using CYVITIX.Service.Base.Models;

namespace CYVITIX.Service.Base.Models.Responses;

/// <summary>
/// Not a data contract: each response overrides Error with its own field number.
/// </summary>
public class GrpcResponse
{
    public virtual GrpcError? Error { get; set; }
}

public class ServiceNotAvaliableResponse : GrpcResponse
{
    public ServiceNotAvaliableResponse(string serviceName)
        => Error = new GrpcError { Code = 503, Message = $"{serviceName} is not available" };
}
