/*
 * An empty data contract used as the argument to the runtime health call.
 */
using System.Runtime.Serialization;

namespace CYVITIX.Integration.Runtime.Contract.Models;

[DataContract]
public class IntegrationRuntimeHealthRequest
{
}
