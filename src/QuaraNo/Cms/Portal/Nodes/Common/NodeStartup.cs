/*
 * Registers CmsNodeControllerService as one shared singleton instance during CMS service
 * configuration.
 */
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal.Nodes;
using QuaraNo.Cms.Portal.Nodes.Common;

namespace QuaraNo.Cms.Portal.Nodes.Common
{
    public class NodeStartup : ICmsConfigureServices
    {
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<CmsNodeControllerService>();
        }
    }
}
