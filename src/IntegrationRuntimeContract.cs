/*
 * Describes the integration runtime for discovery: a fixed service name, a version read from the
 * assembly, a settable key, and localhost default URLs.
 */
using CYVITIX.Service.Base.Models.Discovery;

namespace CYVITIX.Integration.Runtime.Contract;

public class IntegrationRuntimeContract : IServiceContract
{
    public string ServiceName => "CYVITIX.IntegrationRuntime";

    public string ServiceVersion { get; } = $"{typeof(IntegrationRuntimeContract).Assembly.GetName().Version}";

    public string SecurityKey { get; set; } = string.Empty;

    public string ServiceUrl { get; set; } = "https://localhost:5092";

    public string GatewayUrl { get; set; } = "https://localhost:5000";
}
