// Stand-in for the CMS host: the node store's operations, over the in-memory database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuaraNo.Cms.Authentication;
using QuaraNo.Cms.Entities;
using QuaraNo.Cms.Media;
using QuaraNo.Cms.Models;
using QuaraNo.Orm;

namespace QuaraNo.Cms.Nodes
{
    public class NodeHelper
    {
        private readonly CmsDatabase database;
        private readonly MediaHelper mediaHelper;

        public NodeHelper(CmsDatabase database, MediaHelper mediaHelper)
        {
            this.database = database;
            this.mediaHelper = mediaHelper;
        }

        /// <summary>
        /// Stores a new node under its parent, or updates the stored node with its id, and returns
        /// the id; 0 when nothing was saved. Only a structure editor (StructuredNodeAdmin) adds
        /// nodes or moves them; a content editor changes the content of existing nodes.
        /// </summary>
        public int SaveNode(CmsRequestContext requestContext, NodeModel node, string role)
        {
            var structureEditor = role == CmsAuthorizationRoles.StructuredNodeAdmin;
            lock (database)
            {
                var nodes = database.Set<NodeModel>();
                var stored = nodes.FirstOrDefault(n => n.Id == node.Id);
                if ((node.Id.HasValue && stored == null) || (stored == null && !structureEditor))
                    return 0;

                var saved = CmsDatabase.Clone(node);
                saved.Children = null;
                saved.Files = null;
                if (stored == null)
                {
                    saved.Id = database.NextId<NodeModel>();
                }
                else
                {
                    if (!structureEditor)
                    {
                        saved.PkId = stored.PkId;
                        saved.Prio = stored.Prio;
                    }
                    nodes.Remove(stored);
                }

                nodes.Add(saved);
                SaveFiles(saved.Id.Value, node.Files);
                SaveTags(node.Tags);
                return saved.Id.Value;
            }
        }

        private void SaveFiles(int fkNode, List<NodeFileModel> files)
        {
            var media = database.Set<MediaEntity>();
            foreach (var file in files ?? new List<NodeFileModel>())
            {
                var entity = media.FirstOrDefault(m => m.FkNode == fkNode && m.Id == file.Id);
                if (file.Deleted)
                {
                    if (entity != null)
                    {
                        media.Remove(entity);
                        mediaHelper.FileInfo(entity).Delete();
                    }
                    continue;
                }

                if (entity == null)
                {
                    var temp = mediaHelper.TempFile(file.TempFileKey);
                    if (temp == null)
                        continue;

                    entity = new MediaEntity { Id = database.NextId<MediaEntity>(), FkNode = fkNode, Filename = temp.Name, Mimetype = file.Mimetype };
                    var target = mediaHelper.FileInfo(entity);
                    target.Directory.Create();
                    temp.MoveTo(target.FullName);
                    media.Add(entity);
                }

                entity.Title = file.Title;
                entity.Description = file.Description;
                entity.IsDefault = file.IsDefault;
                entity.Hidden = file.Hidden;
            }
        }

        private void SaveTags(string tags)
        {
            var stored = database.Set<TagEntity>();
            foreach (var tag in (tags ?? "").Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
            {
                if (!stored.Any(t => String.Equals(t.Tag, tag, StringComparison.OrdinalIgnoreCase)))
                    stored.Add(new TagEntity { Id = database.NextId<TagEntity>(), Tag = tag });
            }
        }

        /// <summary>The stored node with its files, or null.</summary>
        public NodeModel FetchNode(CmsRequestContext requestContext, int id)
        {
            lock (database)
            {
                var node = CmsDatabase.Clone(database.Set<NodeModel>().FirstOrDefault(n => n.Id == id));
                if (node != null)
                {
                    node.Files = database.Set<MediaEntity>()
                        .Where(m => m.FkNode == id)
                        .Select(m => new NodeFileModel { Id = m.Id, Filename = m.Filename, Mimetype = m.Mimetype, Title = m.Title, Description = m.Description, IsDefault = m.IsDefault, Hidden = m.Hidden })
                        .ToList();
                }
                return node;
            }
        }

        public MediaEntity FetchMediaEntity(int fkNode, int id)
        {
            lock (database)
                return database.Set<MediaEntity>().FirstOrDefault(m => m.FkNode == fkNode && m.Id == id);
        }

        /// <summary>Gives every node in the posted tree its parent and its order.</summary>
        public void SaveStructure(NodeStructureModel model)
        {
            lock (database)
                SaveLevel(database.Set<NodeModel>(), model.str, null);
        }

        private static void SaveLevel(List<NodeModel> nodes, List<NodeStructureItem> items, int? parent)
        {
            for (var index = 0; index < (items?.Count ?? 0); index++)
            {
                var node = nodes.FirstOrDefault(n => n.Id == items[index].id);
                if (node == null)
                    continue;

                node.PkId = parent;
                node.Prio = index + 1;
                SaveLevel(nodes, items[index].ch, node.Id);
            }
        }

        /// <summary>Deletes the node and its files: false for an unknown node; a node with child nodes can't be deleted.</summary>
        public bool Delete(NodeModel node)
        {
            lock (database)
            {
                var nodes = database.Set<NodeModel>();
                var stored = nodes.FirstOrDefault(n => n.Id == node.Id);
                if (stored == null)
                    return false;
                if (nodes.Any(n => n.PkId == stored.Id))
                    throw new InvalidOperationException($"Node {stored.Id} has child nodes");

                nodes.Remove(stored);
                foreach (var media in database.Set<MediaEntity>().Where(m => m.FkNode == stored.Id).ToList())
                {
                    database.Set<MediaEntity>().Remove(media);
                    mediaHelper.FileInfo(media).Delete();
                }
                return true;
            }
        }

        public IEnumerable<NodeDefinedViewModel> ViewOverview(CmsRequestContext requestContext, AutoloadModel pager)
        {
            lock (database)
                return database.Set<NodeDefinedViewModel>().Select(CmsDatabase.Clone).ToList();
        }

        public NodeDefinedViewModel ViewDetails(int id)
        {
            lock (database)
                return CmsDatabase.Clone(database.Set<NodeDefinedViewModel>().FirstOrDefault(v => v.Id == id));
        }

        /// <summary>Stores a new view or updates the stored one; null for an unknown id.</summary>
        public NodeDefinedViewModel ViewSave(CmsRequestContext requestContext, NodeDefinedViewModel model)
        {
            lock (database)
            {
                var views = database.Set<NodeDefinedViewModel>();
                var saved = CmsDatabase.Clone(model);
                if (!model.Id.HasValue)
                    saved.Id = database.NextId<NodeDefinedViewModel>();
                else if (views.RemoveAll(v => v.Id == model.Id) == 0)
                    return null;

                views.Add(saved);
                return CmsDatabase.Clone(saved);
            }
        }
    }

    /// <summary>The site's nodes as a tree.</summary>
    public class SiteStructure
    {
        private readonly CmsDatabase database;

        public SiteStructure(CmsDatabase database)
        {
            this.database = database;
        }

        /// <summary>The structured nodes (list articles left out), nested by parent, each level in Prio order.</summary>
        public List<NodeModel> CreateNodeModelList()
        {
            lock (database)
            {
                var nodes = database.Set<NodeModel>().Where(n => n.ContentType != eNodeContentType.ListArticle).Select(CmsDatabase.Clone).ToList();
                foreach (var node in nodes)
                    node.Children = Level(nodes, node.Id);
                return Level(nodes, null);
            }
        }

        private static List<NodeModel> Level(List<NodeModel> nodes, int? parent)
        {
            return nodes.Where(n => n.PkId == parent).OrderBy(n => n.Prio ?? 0).ThenBy(n => n.Id).ToList();
        }

        /// <summary>The stored node at that URL, or null.</summary>
        public SiteNode Find(string url)
        {
            var path = (url ?? "").Trim('/');
            lock (database)
            {
                var node = database.Set<NodeModel>().FirstOrDefault(n => String.Equals((n.Url ?? "").Trim('/'), path, StringComparison.OrdinalIgnoreCase));
                return node == null ? null : new SiteNode
                {
                    Id = node.Id,
                    Title = node.Title,
                    Url = node.Url,
                    Description = node.Description,
                    Article = node.Article,
                    ArticleFormat = node.ArticleFormat,
                    DateArticle = node.DateArticle
                };
            }
        }
    }
}
