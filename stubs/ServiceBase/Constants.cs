// Stand-in for the service base library's constants: only what the other stand-ins use.
namespace CYVITIX.Service.Base.Constants;

public static class DiscoveryConstants
{
    /// <summary>
    /// Configuration section that maps a service name to its address.
    /// </summary>
    public const string ServicesSection = "Services";
}
