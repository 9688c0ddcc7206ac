// Stand-in for the service base library's API controller base, written from its callers.
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CYVITIX.Service.Base.Models.Responses;

namespace CYVITIX.Service.Base.Controllers;

[ApiController]
[Route("api/[controller]")]
public abstract class ApiController(ILogger logger) : ControllerBase
{
    /// <summary>
    /// Ok with the response when it carries no error; otherwise the error's status code.
    /// </summary>
    protected IActionResult FormatResponse(GrpcResponse response, string methodName)
    {
        if (response.Error is null)
            return Ok(response);
        logger.LogWarning("{Method} failed: {Code} {Message}", methodName, response.Error.Code, response.Error.Message);
        return StatusCode(response.Error.Code, response);
    }
}
