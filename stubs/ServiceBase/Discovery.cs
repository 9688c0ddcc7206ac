// Stand-in for the service base library's discovery, written from its callers: a service name
// resolves to the address configured under Services:<name>, and to a code-first gRPC client there.
using System.Collections.Concurrent;
using Grpc.Net.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ProtoBuf.Grpc.Client;
using CYVITIX.Service.Base.Constants;

namespace CYVITIX.Service.Base.Services.Discovery;

public interface IDiscoverableService<T> where T : class
{
    Task<T?> GetServiceAsync(CancellationToken cancellationToken = default);
}

public abstract class DiscoverableService<T>(IServiceProvider services, IConfiguration configuration) : IDiscoverableService<T> where T : class
{
    // One channel per address, kept for the life of this singleton.
    private readonly ConcurrentDictionary<string, GrpcChannel> _channels = new();

    public abstract string ServiceName { get; }

    public virtual Task<T?> GetServiceAsync(CancellationToken cancellationToken = default)
        => GetServiceAsync(ServiceName, cancellationToken);

    public Task<T?> GetServiceAsync(string serviceName, CancellationToken cancellationToken = default)
    {
        var address = configuration[$"{DiscoveryConstants.ServicesSection}:{serviceName}"];
        if (string.IsNullOrEmpty(address))
            return Task.FromResult<T?>(null);
        var channel = _channels.GetOrAdd(address, key => GrpcChannel.ForAddress(key, new GrpcChannelOptions
        {
            LoggerFactory = services.GetService<ILoggerFactory>()
        }));
        return Task.FromResult<T?>(channel.CreateGrpcService<T>());
    }
}
