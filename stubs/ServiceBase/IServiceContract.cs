// Stand-in for the service base library's service contract interface, written from its callers.
namespace CYVITIX.Service.Base.Models.Discovery;

public interface IServiceContract
{
    string ServiceName { get; }
}
