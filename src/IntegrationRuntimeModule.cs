/*
 * Declares an empty module type for the ServiceRegister module system.
 */
using ServiceRegister;

namespace CYVITIX.Integration.Runtime.Contract;

public class IntegrationRuntimeModule : IModule
{
}
