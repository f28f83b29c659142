// Stand-in for the CMS host: the portal's page registration and the node editor's options.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using QuaraNo.Cms.Entities;
using QuaraNo.Cms.EndPoints;
using QuaraNo.Cms.Nodes;
using QuaraNo.Orm;

namespace QuaraNo.Cms.Portal.Common.Nodes
{
    public enum CmsPageGroup
    {
        Content
    }

    /// <summary>Makes an action a page of the portal's menu.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PortalNodeAttribute : Attribute
    {
        public string Name { get; set; }
        public CmsPageGroup Group { get; set; }
        public FancyButtonIcon Icon { get; set; }
        public string Tabgroup { get; set; }
        public bool Hide { get; set; }
    }

    public class SiteStructureHelper
    {
        /// <summary>The content types a node of the structure may have: all but the list article.</summary>
        public List<eNodeContentType> StructuredNodeTypes =>
            Enum.GetValues<eNodeContentType>().Where(type => type != eNodeContentType.ListArticle).ToList();
    }

    /// <summary>The node editor's options: the domains of the host's settings, the defined views, the endpoints and the icons.</summary>
    public class NodeFormDataCache
    {
        private readonly CmsDatabase database;
        private readonly IConfiguration configuration;
        private readonly ICmsEndpointHelper endpointHelper;

        public NodeFormDataCache(CmsDatabase database, IConfiguration configuration, ICmsEndpointHelper endpointHelper)
        {
            this.database = database;
            this.configuration = configuration;
            this.endpointHelper = endpointHelper;
        }

        public NodeFormData GetFormDataCache(CmsRequestContext requestContext)
        {
            var domains = (configuration["Cms:Domains"] ?? "")
                .Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
                .Select((domain, index) => new CmsOption { Id = index + 1, Name = domain, Dns = domain })
                .ToList();
            var urlHelper = requestContext.GetService<IUrlHelperFactory>().GetUrlHelper(new ActionContext(requestContext.HttpContext, requestContext.HttpContext.GetRouteData(), new ActionDescriptor()));

            List<CmsOption> views;
            lock (database)
                views = database.Set<NodeDefinedViewModel>().Select(view => new CmsOption { Id = view.Id.Value, Description = view.Description }).ToList();

            return new NodeFormData
            {
                Domains = domains,
                DomainsDns = domains,
                Authorization = requestContext.AuthorizationList(),
                Culture = new List<CmsOption>(),
                Layout = new List<CmsOption>(),
                Views = views,
                Actions = endpointHelper.GetEndpoints(requestContext, urlHelper).Urls
                    .Select((endpoint, index) => new CmsOption { Id = index + 1, Description = endpoint.Url })
                    .ToList(),
                Icons = Enum.GetNames<FancyButtonIcon>().ToList()
            };
        }
    }
}
