// Stand-in for the CMS host: the node enums and the stored fields of nodes and tags.
using QuaraNo.Cms.Nodes;
using QuaraNo.Orm;

namespace QuaraNo.Cms.Entities
{
    public enum eNodeState
    {
        Draft,
        PendingApproval,
        Published,
        UnPublished,
        Online,
        Offline,
        Deleted
    }

    public enum eNodeContentType
    {
        CmsPage,
        CmsProfiler,
        CmsReference,
        CmsView,
        CmsLink,
        CmsController,
        RouteToController,
        RouteToAction,
        FilesAsFolder,
        ReferenceNode,
        ExternalUrl,
        LocalFile,
        Faq,
        ExternalFeed,
        DynamicNode,
        StaticHtmlPath,
        CorporateMedia,
        Orm,
        MediaGallery,
        Profiler,
        NodeReference,
        Page,
        Redirect,
        Controller,
        ListNode,
        ListArticle
    }

    public enum eNodeArticleFormat
    {
        Markdown,
        Html,
        Text
    }

    public enum eNodeViewType
    {
        RazorView,
        StaticView
    }

    public class TagEntity : Entity
    {
        public string Tag { get; set; }
    }

    public static class TagFields
    {
        public static readonly EntityField<TagEntity, string> Tag = new EntityField<TagEntity, string>("Tag", 100, tag => tag.Tag);
    }

    public static class NodeFields
    {
        public static readonly EntityField<NodeModel, string> Title = new EntityField<NodeModel, string>("Title", 255, node => node.Title);
        public static readonly EntityField<NodeModel, string> Description = new EntityField<NodeModel, string>("Description", 500, node => node.Description);
        public static readonly EntityField<NodeModel, string> Url = new EntityField<NodeModel, string>("Url", 255, node => node.Url);
    }
}
