// Stand-in for the CMS host: registers the stand-in's services and adds its request handling
// (the database of the running host, and the errors that become status codes).
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Common;
using QuaraNo.Cms.Download;
using QuaraNo.Cms.EndPoints;
using QuaraNo.Cms.Media;
using QuaraNo.Cms.MarkdownParser;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal;
using QuaraNo.Cms.Portal.Common.ListArticles;
using QuaraNo.Cms.Portal.Common.Nodes;
using QuaraNo.Cms.Rendering;
using QuaraNo.Orm;

namespace QuaraNo.Cms
{
    public static class CmsServices
    {
        public static IServiceCollection AddCms(this IServiceCollection services)
        {
            services.AddHttpContextAccessor();
            services.AddScoped<CmsRequestContext>();
            services.AddSingleton<CmsDatabase>();
            services.AddSingleton<MediaHelper>();
            services.AddSingleton<NodeHelper>();
            services.AddSingleton<NodeFormDataCache>();
            services.AddSingleton<SiteStructureHelper>();
            services.AddSingleton<CmsMarkdown>();
            services.AddSingleton<IDownloadRequestHelper, DownloadRequestHelper>();
            services.AddSingleton<ICmsEndpointHelper, CmsEndpointHelper>();
            services.AddSingleton<ICmsExtenderService, CmsExtenderService>();
            services.AddSingleton<IListNodeService, ListNodeService>();
            services.AddSingleton<IViewRenderService, ViewRenderService>();
            return services;
        }

        public static IApplicationBuilder UseCms(this IApplicationBuilder app)
        {
            var database = app.ApplicationServices.GetRequiredService<CmsDatabase>();
            return app.Use(async (context, next) =>
            {
                CmsDatabase.Current = database;
                try
                {
                    await next(context);
                }
                catch (PageNotFoundException) when (!context.Response.HasStarted)
                {
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                }
                catch (InvalidRequestException) when (!context.Response.HasStarted)
                {
                    context.Response.StatusCode = StatusCodes.Status400BadRequest;
                }
            });
        }
    }
}
