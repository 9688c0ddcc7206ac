using Microsoft.Extensions.Configuration;
using ServiceRegister;
using CYVITIX.Integration.Runtime.Contract.Services;
using CYVITIX.Service.Base.Services.Discovery;

namespace CYVITIX.Integration.Runtime.Contract;

/// <summary>
/// Kept empty; the module type marks this assembly for registration.
/// </summary>
public class IntegrationRuntimeModule : IModule
{
}
