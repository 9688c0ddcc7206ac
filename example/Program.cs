// The host that loads the contract library: registers its module and serves its controller.
using CYVITIX.Integration.Runtime.Contract;
using ServiceRegister;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddModule<IntegrationRuntimeModule>();
builder.Services.AddControllers().AddApplicationPart(typeof(IntegrationRuntimeModule).Assembly);

var app = builder.Build();
app.MapControllers();
app.Run();
