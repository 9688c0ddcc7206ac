/*
 * A singleton that finds an IIntegrationRuntimeService through the base discovery class. Every
 * lookup uses the service name from a private IntegrationRuntimeContract instance. The webhook
 * controller calls GetServiceAsync on each request and treats a null result as the service being
 * unavailable.
 */
using Microsoft.Extensions.Configuration;
using ServiceRegister;
using CYVITIX.Service.Base.Services.Discovery;

namespace CYVITIX.Integration.Runtime.Contract.Services;

[SingletonService]
public class DiscoverableIntegrationRuntimeService(IServiceProvider services, IConfiguration configuration) : DiscoverableService<IIntegrationRuntimeService>(services, configuration), IDiscoverableService<IIntegrationRuntimeService>
{
    private readonly IntegrationRuntimeContract _contract = new();

    public override string ServiceName => _contract.ServiceName;

    public override Task<IIntegrationRuntimeService?> GetServiceAsync(CancellationToken cancellationToken = default)
        => base.GetServiceAsync(_contract.ServiceName, cancellationToken);
}
