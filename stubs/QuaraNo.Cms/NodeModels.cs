// Stand-in for the CMS host: the node models that the editors post and read.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Text.Json.Serialization;
using QuaraNo.Cms.Entities;
using QuaraNo.Common.Imaging;

namespace QuaraNo.Cms.Nodes
{
    public class NodeModel
    {
        public int? Id { get; set; }
        public int? PkId { get; set; }
        public int? Prio { get; set; }

        [Required]
        public eNodeContentType? ContentType { get; set; }
        public int? FkActionUrl { get; set; }
        public List<NodeReferenceModel> ReferenceNode { get; set; }
        public string Title { get; set; }
        public string TitleMenu { get; set; }
        public string Label { get; set; }
        public string Article { get; set; }
        public string ArticleShort { get; set; }
        public eNodeArticleFormat ArticleFormat { get; set; }
        public DateTime? DateArticle { get; set; }
        public string RelativePathToView { get; set; }
        public eNodeState State { get; set; }
        public int? FkView { get; set; }
        public string ClassID { get; set; }
        public int? Icon { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public string Tags { get; set; }
        public bool DontAllowIndexing { get; set; }
        public List<NodeFileModel> Files { get; set; }
        public List<NodeProfileModel> Profiles { get; set; }
        public List<NodeModel> Children { get; set; }
    }

    /// <summary>A node that another node points to.</summary>
    public class NodeReferenceModel
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }

    public class NodeFileModel
    {
        public int? Id { get; set; }
        public string Filename { get; set; }
        public string Mimetype { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public ImageGravity Gravity { get; set; }
        public bool Hidden { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>The key of an uploaded file that is not saved yet.</summary>
        public string TempFileKey { get; set; }

        /// <summary>Set by the editor on an item it marked deleted.</summary>
        public bool Deleted { get; set; }
    }

    public class DownloadNodeFileViewModel : NodeFileModel
    {
        public int? FkNode { get; set; }

        public FileInfo GetFileInfo(CmsRequestContext requestContext) => requestContext.MediaHelper().TempFile(TempFileKey);
    }

    public class NodeProfileModel
    {
        public int? Id { get; set; }
        public string Description { get; set; }
        public int? FkDomain { get; set; }
        public int? FkDomainDns { get; set; }
        public int? FkAuthorizationAccess { get; set; }
        public bool AccountRequired { get; set; }
        public int? FkCulture { get; set; }
        public int? FkLayout { get; set; }
        public int? FkView { get; set; }
        public bool HttpsRequired { get; set; }
        public bool ForceSession { get; set; }

        // The editor's options, read from the node editor's form data under these names.
        [JsonIgnore] public List<CmsOption> Domains { get; set; }
        [JsonIgnore] public List<CmsOption> DomainsDns { get; set; }
        [JsonIgnore] public List<CmsOption> Authorization { get; set; }
        [JsonIgnore] public List<CmsOption> Culture { get; set; }
        [JsonIgnore] public List<CmsOption> Layout { get; set; }
        [JsonIgnore] public List<CmsOption> Views { get; set; }
    }

    /// <summary>One option of an editor's drop-down.</summary>
    public class CmsOption
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Dns { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The options and rights that the node editor's scripts read.</summary>
    public class NodeFormData
    {
        public List<CmsOption> Domains { get; set; }
        public List<CmsOption> DomainsDns { get; set; }
        public List<CmsOption> Authorization { get; set; }
        public List<CmsOption> Culture { get; set; }
        public List<CmsOption> Layout { get; set; }
        public List<CmsOption> Views { get; set; }
        public List<CmsOption> Actions { get; set; }
        public List<string> Icons { get; set; }
        public List<eNodeContentType> ContentTypes { get; set; }
        public bool AuthStructureEditor { get; set; }
        public bool AuthContentEditor { get; set; }
    }

    /// <summary>The tree as the structure editor posts it: each node's id and its children.</summary>
    public class NodeStructureModel
    {
        [Required]
        public List<NodeStructureItem> str { get; set; }
    }

    public class NodeStructureItem
    {
        public int id { get; set; }
        public List<NodeStructureItem> ch { get; set; }
    }

    public class NodeDefinedViewModel
    {
        public int? Id { get; set; }

        [Required]
        public string Description { get; set; }
        public string ViewPath { get; set; }
        public eNodeViewType ViewType { get; set; }
        public int? FkDomain { get; set; }
    }

    /// <summary>A node as the public site shows it.</summary>
    public class SiteNode
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public string Article { get; set; }
        public eNodeArticleFormat ArticleFormat { get; set; }
        public DateTime? DateArticle { get; set; }
    }

    /// <summary>A node that is not stored, such as the one a preview shows.</summary>
    public class DummySiteNode : SiteNode
    {
    }

    /// <summary>The model of a view that shows a node.</summary>
    public class ViewNodeModel
    {
        public ViewNodeModel(CmsRequestContext requestContext)
        {
            RequestContext = requestContext;
        }

        public CmsRequestContext RequestContext { get; }
        public SiteNode Node { get; set; }
        public string PageTitle { get; set; }
        public string Description { get; set; }
        public string Article { get; set; }
        public eNodeArticleFormat ArticleFormat { get; set; }
        public DateTime DateArticle { get; set; }
    }
}

namespace QuaraNo.Common.Imaging
{
    public enum ImageGravity
    {
        Center,
        North,
        East,
        South,
        West
    }
}
