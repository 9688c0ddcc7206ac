/*
 * Accepts webhook posts for a connection id over HTTP without authentication and forwards them to
 * the integration runtime service found through discovery. The raw request body is read as text
 * and sent with the optional signature header. If discovery returns no service, the caller gets a
 * service-unavailable response. Otherwise the runtime's Accepted flag decides between 401 and 200,
 * and the runtime's response is the body in both cases.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CYVITIX.Integration.Runtime.Contract.Models;
using CYVITIX.Integration.Runtime.Contract.Services;
using CYVITIX.Service.Base.Controllers;
using CYVITIX.Service.Base.Models.Responses;
using CYVITIX.Service.Base.Services.Discovery;

namespace CYVITIX.Integration.Runtime.Contract.Controllers;

public class IntegrationWebhookController : ApiController
{
    private readonly IDiscoverableService<IIntegrationRuntimeService> _discovery;

    public IntegrationWebhookController(IDiscoverableService<IIntegrationRuntimeService> discovery, ILogger<IntegrationWebhookController> logger)
        : base(logger)
        => _discovery = discovery;

    /// <summary>
    /// The route constraint matches only GUID-shaped connection ids, so other values never reach
    /// this action.
    /// </summary>
    [HttpPost("{connectionId:guid}")]
    [AllowAnonymous]
    [ProducesResponseType(typeof(ReceiveWebhookResponse), StatusCodes.Status200OK)]
    public async Task<IActionResult> Receive(Guid connectionId, [FromHeader(Name = "X-CYVITIX-Signature")] string? signature, CancellationToken cancellationToken)
    {
        var svc = await _discovery.GetServiceAsync(cancellationToken).ConfigureAwait(false);
        if (svc is null)
            return FormatResponse(new ServiceNotAvaliableResponse(nameof(IIntegrationRuntimeService)), nameof(Receive));

        using StreamReader reader = new(Request.Body);
        // The whole body is read into one string and passed on unchanged, whatever its content
        // type.
        var body = await reader.ReadToEndAsync(cancellationToken).ConfigureAwait(false);

        var response = await svc.ReceiveWebhookAsync(new ReceiveWebhookRequest
        {
            ConnectionId = connectionId,
            Body = body,
            Signature = signature
        }).ConfigureAwait(false);

        return response.Accepted is false
            ? Unauthorized(response)
            : Ok(response);
    }
}
