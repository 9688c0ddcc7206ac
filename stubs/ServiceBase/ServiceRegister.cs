// Stand-in for the ServiceRegister library (not served on NuGet): the module marker, the
// [SingletonService] attribute and the registration call that a host makes with a module type.
using Microsoft.Extensions.DependencyInjection;

namespace ServiceRegister;

public interface IModule
{
}

[AttributeUsage(AttributeTargets.Class)]
public class SingletonServiceAttribute : Attribute
{
}

public static class ServiceCollectionExtensions
{
    // Each [SingletonService] class of the module's assembly is one singleton, under itself and its interfaces.
    public static IServiceCollection AddModule<TModule>(this IServiceCollection services) where TModule : IModule
    {
        foreach (var type in typeof(TModule).Assembly.GetTypes())
        {
            if (type.IsAbstract || !type.IsDefined(typeof(SingletonServiceAttribute), false))
                continue;
            services.AddSingleton(type);
            foreach (var contract in type.GetInterfaces())
                services.AddSingleton(contract, provider => provider.GetRequiredService(type));
        }
        return services;
    }
}
