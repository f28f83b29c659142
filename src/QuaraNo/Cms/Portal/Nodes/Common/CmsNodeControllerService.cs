/*
 * Builds the response objects for the CMS node editor's actions: listing the site structure,
 * saving a node, rendering a preview of unsaved content to HTML, and loading one node together
 * with its editor form data. The three injected helpers are kept in public readonly fields and
 * shared by every action. Each action derives its editing flags from the request's roles, and a
 * super admin gets both flags. Responses come from virtual factory methods so subclasses can
 * substitute their own result types.
 */
using System.Linq;
using QuaraNo.Cms.Authentication;
using QuaraNo.Cms.Common;
using QuaraNo.Cms.Controllers;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal.Common.Nodes;

namespace QuaraNo.Cms.Portal.Nodes.Common
{
    public class CmsNodeControllerService
    {
        public readonly NodeHelper NodeHelper;
        public readonly NodeFormDataCache NodeFormDataCache;
        public readonly SiteStructureHelper SiteStructureHelper;

        public CmsNodeControllerService(NodeHelper nodeHelper, NodeFormDataCache nodeFormDataCache, SiteStructureHelper siteStructureHelper)
        {
            this.NodeHelper = nodeHelper;
            this.NodeFormDataCache = nodeFormDataCache;
            this.SiteStructureHelper = siteStructureHelper;
        }

        public virtual VerboseResponseResult Structure(CmsRequestContext requestContext)
        {
            var result = CreateResponse();
            // GetRoles may yield null, and the null-conditional with ?? false treats that as
            // holding no role, so every flag becomes false instead of throwing.
            var roles = requestContext.AuthorizationContext().GetRoles();
            var isSuperAdmin = roles?.Contains(CmsAuthorizationRoles.SuperAdmin) ?? false;
            result.Data = requestContext.SiteStructure().CreateNodeModelList();
            result.Succes = true;
            // The flags are true with the matching role or SuperAdmin. For example, a user holding
            // only ContentStructuredNodeAdmin gets AuthStructureEditor false and AuthContentEditor
            // true.
            result.FormData = new
            {
                AuthStructureEditor = (roles?.Contains(CmsAuthorizationRoles.StructuredNodeAdmin) ?? false) || isSuperAdmin,
                AuthContentEditor = (roles?.Contains(CmsAuthorizationRoles.ContentStructuredNodeAdmin) ?? false) || isSuperAdmin,
                Authorization = requestContext.AuthorizationList()
            };
            return result;
        }
        public virtual VerboseResponseResult StructureSaveNode(CmsRequestContext requestContext, NodeModel node)
        {
            // The autoload response starts with Succes false, so it stays false unless the save
            // reports a nonzero value.
            var result = CreateAutoloadResponse();
            var isStructureEditor = requestContext.IsAuthorized(CmsAuthorizationRoles.StructuredNodeAdmin, CmsAuthorizationRoles.SuperAdmin);
            // Structure editors save under StructuredNodeAdmin and everyone else under
            // ContentStructuredNodeAdmin. A return of 0 from SaveNode counts as failure, and any
            // other value counts as success.
            result.Succes = this.NodeHelper.SaveNode(requestContext, node, isStructureEditor ? CmsAuthorizationRoles.StructuredNodeAdmin : CmsAuthorizationRoles.ContentStructuredNodeAdmin) != 0;
            return result;
        }
        public virtual VerboseResponseResult<NodeHtmlPreviewModel> PreviewContent(CmsRequestContext requestContext, NodeModel node)
        {
            var result = CreateResponse<NodeHtmlPreviewModel>();
            var model = new ViewNodeModel(requestContext)
            {
                Article = node.Article,
                ArticleFormat = node.ArticleFormat,
                DateArticle = node.DateArticle ?? System.DateTime.Now,
                Description = node.Description,
                PageTitle = node.Title,
                Node = new DummySiteNode
                {
                    Id = node.Id
                },
            };

            result.Data = new NodeHtmlPreviewModel
            {
                Html = GetRenderService(requestContext).RenderToString("~/Portal/Views/CmsNodes/Forms/Preview.cshtml", model)
            };
            result.Succes = true;
            return result;
        }

        /// <summary>
        /// The renderer is resolved from the request's services on each call, and overriding this
        /// method lets a subclass supply a different renderer.
        /// </summary>
        protected virtual IViewRenderService GetRenderService(CmsRequestContext requestContext)
        {
            return requestContext.GetService<IViewRenderService>();
        }

        public virtual NodeFormData GetFormDataNodeEditor(CmsRequestContext requestContext)
        {
            // The flags and ContentTypes are written onto whatever object the cache returns, so
            // they reflect the current request's roles.
            var result = NodeFormDataCache.GetFormDataCache(requestContext);

            var roles = requestContext.AuthorizationContext().GetRoles();
            var isSuperAdmin = roles?.Contains(CmsAuthorizationRoles.SuperAdmin) ?? false;
            result.AuthStructureEditor = (roles?.Contains(CmsAuthorizationRoles.StructuredNodeAdmin) ?? false) || isSuperAdmin;
            result.AuthContentEditor = (roles?.Contains(CmsAuthorizationRoles.ContentStructuredNodeAdmin) ?? false) || isSuperAdmin;
            result.ContentTypes = this.SiteStructureHelper.StructuredNodeTypes;

            return result;
        }

        public virtual VerboseResponseResult<NodeModel> StructureNode(CmsRequestContext requestContext, NodeModel model)
        {
            // A missing model or Id throws InvalidRequestException before any lookup is made.
            if (model == null || !model.Id.HasValue)
            {
                throw new InvalidRequestException();
            }

            var result = CreateResponse<NodeModel>();
            result.Data = this.NodeHelper.FetchNode(requestContext, model.Id.Value);
            result.Succes = true;
            result.FormData = GetFormDataNodeEditor(requestContext);

            return result;
        }


        /// <summary>
        /// Plain responses leave Succes at its default, so each caller sets it explicitly.
        /// </summary>
        protected virtual VerboseResponseResult CreateResponse()
        {
            return new VerboseResponseResult();
        }
        protected virtual VerboseResponseResult<T> CreateResponse<T>()
        {
            return new VerboseResponseResult<T>();
        }
        protected virtual AutoloadResponseResult CreateAutoloadResponse()
        {
            return new AutoloadResponseResult
            {
                Succes = false
            };
        }
        /// <summary>
        /// Like the non-generic version, this starts with Succes false.
        /// </summary>
        protected virtual AutoloadResponseResult<T> CreateAutoloadResponse<T>() where T : new()
        {
            return new AutoloadResponseResult<T>
            {
                Succes = false
            };
        }
    }
}
