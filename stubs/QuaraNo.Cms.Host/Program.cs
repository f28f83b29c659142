// Stand-in for the CMS host: registers the stand-in's services, calls each ICmsConfigureServices
// of the module, adds MVC with the module's controllers and compiled views, and maps the routes.
using System.Text.Json.Serialization;
using QuaraNo.Cms;
using QuaraNo.Cms.MarkdownParser;
using QuaraNo.Cms.Portal.Controllers;

var builder = WebApplication.CreateBuilder(args);
var module = typeof(CmsNodesController).Assembly;
var moduleTypes = module.GetTypes().Where(type => type.IsClass && !type.IsAbstract).ToList();

builder.Services.AddCms();
foreach (var type in moduleTypes.Where(typeof(ICmsConfigureServices).IsAssignableFrom))
    ((ICmsConfigureServices)Activator.CreateInstance(type)).ConfigureServices(builder.Services);
foreach (var type in moduleTypes.Where(typeof(ICmsMarkdownExtension).IsAssignableFrom))
    builder.Services.AddSingleton(typeof(ICmsMarkdownExtension), type);

builder.Services
    .AddControllersWithViews()
    .AddApplicationPart(module)
    .AddApplicationPart(typeof(UploadController).Assembly)
    .AddRazorOptions(options => options.ViewLocationFormats.Add("/Portal/Views/{1}/{0}.cshtml"))
    .AddJsonOptions(options =>
    {
        options.JsonSerializerOptions.PropertyNamingPolicy = null;
        options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter());
    });

var app = builder.Build();
app.UseCms();
app.MapControllerRoute("default", "{controller}/{action}/{id?}");
// A public page's catch-all route comes after every other route.
app.MapControllers().Add(endpoint =>
{
    if (endpoint is RouteEndpointBuilder route && route.RoutePattern.Parameters.Any(parameter => parameter.IsCatchAll))
        route.Order = int.MaxValue;
});
app.Run();

public partial class Program
{
}
