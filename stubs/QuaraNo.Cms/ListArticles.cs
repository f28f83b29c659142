// Stand-in for the CMS host: list nodes and their articles. Both are nodes of the one node store:
// a list node has the content type ListNode, its articles the type ListArticle under it.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json;
using QuaraNo.Cms.Authentication;
using QuaraNo.Cms.Entities;
using QuaraNo.Cms.Models;
using QuaraNo.Cms.Nodes;
using QuaraNo.Orm;

namespace QuaraNo.Cms.Portal.Common.ListArticles
{
    public class ListNodeModel
    {
        [Required]
        public int? Id { get; set; }
        public string Title { get; set; }

        [StringLength(255)]
        public string RssTitle { get; set; }
        public string RssDescription { get; set; }
        public bool RssEnabled { get; set; }
        public bool Promoted { get; set; }
    }

    /// <summary>An article of a list node: a node with its own dates and editor.</summary>
    public class ListArticleModel : NodeModel, IValidatableObject
    {
        public ListArticleModel()
        {
            ContentType = eNodeContentType.ListArticle;
        }

        public DateTime? DateEnd { get; set; }
        public int? FkAccountEditor { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (String.IsNullOrWhiteSpace(Title))
                yield return new ValidationResult("Title is required", new[] { nameof(Title) });
            foreach (var field in new[] { (NodeFields.Title, Title), (NodeFields.Description, Description), (NodeFields.Url, Url) })
            {
                if ((field.Item2?.Length ?? 0) > field.Item1.MaxLength)
                    yield return new ValidationResult($"{field.Item1.Name} is longer than {field.Item1.MaxLength}", new[] { field.Item1.Name });
            }
        }
    }

    public class ListArticleViewModel : ListArticleModel
    {
        /// <summary>The list node of the article.</summary>
        public int? NodeId { get; set; }
    }

    public class ListNodeAutoloadMoreModel : AutoloadModel
    {
        public int? FkNode { get; set; }
    }

    public class ListArticleAutoloadMoreModel : AutoloadModel
    {
        /// <summary>The list node whose articles are listed.</summary>
        public int? Id { get; set; }
    }

    /// <summary>A list node's related nodes, as the node tabs' "Related" form edits them.</summary>
    public interface iRelatedNodeModel
    {
        int? FkNode { get; }
        List<NodeReferenceModel> RelatedNodes { get; }
    }

    public interface IListNodeService
    {
        IEnumerable<ListNodeModel> ListNodes(CmsRequestContext requestContext, ListNodeAutoloadMoreModel model);
        ListNodeModel SaveListNodeRssProperties(ListNodeModel model);
        bool ListNodePromote(ListNodeModel model);
        List<NodeReferenceModel> ListNodeArticlesRelated(CmsRequestContext requestContext, int fkNode);
        bool ListNodeRelatedSave(iRelatedNodeModel model);
        IEnumerable<ListArticleModel> ListNodeArticles(CmsRequestContext requestContext, ListArticleAutoloadMoreModel model);
        ListArticleModel Fetch(CmsRequestContext requestContext, int nodeId, int id);
        ListArticleModel Save(CmsRequestContext requestContext, ListArticleViewModel model);
    }

    public class ListNodeService : IListNodeService
    {
        private readonly CmsDatabase database;
        private readonly NodeHelper nodeHelper;

        public ListNodeService(CmsDatabase database, NodeHelper nodeHelper)
        {
            this.database = database;
            this.nodeHelper = nodeHelper;
        }

        private class RelatedNodeEntity
        {
            public int FkNode { get; set; }
            public int FkRelated { get; set; }
        }

        private NodeModel ListNode(int? id) => database.Set<NodeModel>().FirstOrDefault(n => n.Id == id && n.ContentType == eNodeContentType.ListNode);

        /// <summary>The list node's properties, kept beside the node.</summary>
        private ListNodeModel Properties(NodeModel node)
        {
            var properties = database.Set<ListNodeModel>().FirstOrDefault(p => p.Id == node.Id) ?? new ListNodeModel { Id = node.Id };
            var model = CmsDatabase.Clone(properties);
            model.Title = node.Title;
            return model;
        }

        private ListNodeModel StoreProperties(ListNodeModel model)
        {
            database.Set<ListNodeModel>().RemoveAll(p => p.Id == model.Id);
            database.Set<ListNodeModel>().Add(CmsDatabase.Clone(model));
            return model;
        }

        /// <summary>The list nodes, promoted first; with FkNode just that one.</summary>
        public IEnumerable<ListNodeModel> ListNodes(CmsRequestContext requestContext, ListNodeAutoloadMoreModel model)
        {
            lock (database)
            {
                return database.Set<NodeModel>()
                    .Where(n => n.ContentType == eNodeContentType.ListNode && (model?.FkNode == null || n.Id == model.FkNode))
                    .Select(Properties)
                    .OrderByDescending(p => p.Promoted).ThenBy(p => p.Id)
                    .ToList();
            }
        }

        /// <summary>Stores the RSS properties; null for an unknown list node.</summary>
        public ListNodeModel SaveListNodeRssProperties(ListNodeModel model)
        {
            lock (database)
            {
                var node = ListNode(model.Id);
                if (node == null)
                    return null;

                var properties = Properties(node);
                properties.RssTitle = model.RssTitle;
                properties.RssDescription = model.RssDescription;
                properties.RssEnabled = model.RssEnabled;
                return StoreProperties(properties);
            }
        }

        public bool ListNodePromote(ListNodeModel model)
        {
            lock (database)
            {
                var node = ListNode(model.Id);
                if (node == null)
                    return false;

                var properties = Properties(node);
                properties.Promoted = true;
                StoreProperties(properties);
                return true;
            }
        }

        public List<NodeReferenceModel> ListNodeArticlesRelated(CmsRequestContext requestContext, int fkNode)
        {
            lock (database)
            {
                var nodes = database.Set<NodeModel>();
                return database.Set<RelatedNodeEntity>()
                    .Where(r => r.FkNode == fkNode)
                    .Select(r => nodes.FirstOrDefault(n => n.Id == r.FkRelated))
                    .Where(n => n != null)
                    .Select(n => new NodeReferenceModel { Id = n.Id.Value, Description = n.Title })
                    .ToList();
            }
        }

        /// <summary>Replaces the related nodes of a stored node; false for an unknown node.</summary>
        public bool ListNodeRelatedSave(iRelatedNodeModel model)
        {
            lock (database)
            {
                var nodes = database.Set<NodeModel>();
                if (!nodes.Any(n => n.Id == model.FkNode))
                    return false;

                var related = database.Set<RelatedNodeEntity>();
                related.RemoveAll(r => r.FkNode == model.FkNode);
                foreach (var node in (model.RelatedNodes ?? new List<NodeReferenceModel>()).Where(r => nodes.Any(n => n.Id == r.Id)))
                    related.Add(new RelatedNodeEntity { FkNode = model.FkNode.Value, FkRelated = node.Id });
                return true;
            }
        }

        /// <summary>The articles of the list node, newest first.</summary>
        public IEnumerable<ListArticleModel> ListNodeArticles(CmsRequestContext requestContext, ListArticleAutoloadMoreModel model)
        {
            lock (database)
            {
                return database.Set<NodeModel>()
                    .OfType<ListArticleModel>()
                    .Where(a => a.PkId == model?.Id)
                    .OrderByDescending(a => a.DateArticle).ThenByDescending(a => a.Id)
                    .Select(CmsDatabase.Clone)
                    .ToList();
            }
        }

        public ListArticleModel Fetch(CmsRequestContext requestContext, int nodeId, int id)
        {
            return nodeHelper.FetchNode(requestContext, id) is ListArticleModel article && article.PkId == nodeId ? article : null;
        }

        /// <summary>Stores a new or changed article of the list node; null when the list node or the article is unknown.</summary>
        public ListArticleModel Save(CmsRequestContext requestContext, ListArticleViewModel model)
        {
            var nodeId = model.NodeId.Value;
            lock (database)
            {
                if (ListNode(nodeId) == null || (model.Id.HasValue && Fetch(requestContext, nodeId, model.Id.Value) == null))
                    return null;
            }

            var article = JsonSerializer.Deserialize<ListArticleModel>(JsonSerializer.Serialize<ListArticleModel>(model));
            article.PkId = nodeId;
            article.ContentType = eNodeContentType.ListArticle;

            var id = nodeHelper.SaveNode(requestContext, article, CmsAuthorizationRoles.StructuredNodeAdmin);
            return id == 0 ? null : Fetch(requestContext, nodeId, id);
        }
    }
}
