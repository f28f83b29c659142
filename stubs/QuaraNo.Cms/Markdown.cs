// Stand-in for the CMS host: its Markdown pipeline, built from Markdig and every
// ICmsMarkdownExtension that the host knows, and the helper that writes an article in its format.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Markdig;
using Markdig.Parsers;
using Markdig.Syntax;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Entities;

namespace QuaraNo.Cms.MarkdownParser
{
    /// <summary>A Markdig extension that the CMS's pipeline takes.</summary>
    public interface ICmsMarkdownExtension : IMarkdownExtension
    {
    }

    /// <summary>What a view hands to the Markdown it renders: its HTML helper, its model and the Markdown text.</summary>
    public class MarkdigHelperContext
    {
        public IHtmlHelper HtmlHelper { get; set; }
        public object Model { get; set; }
        public string Markdown { get; set; }
    }

    /// <summary>A block that renders through the view that shows the Markdown.</summary>
    public class CmsMarkdigBlockContext : LeafBlock
    {
        public CmsMarkdigBlockContext(BlockParser parser) : base(parser)
        {
            ProcessInlines = false;
        }

        /// <summary>Set by the pipeline when a view renders the Markdown.</summary>
        public MarkdigHelperContext Context { get; set; }
    }

    public class CmsMarkdown
    {
        private readonly MarkdownPipeline pipeline;

        public CmsMarkdown(IEnumerable<ICmsMarkdownExtension> extensions)
        {
            var builder = new MarkdownPipelineBuilder();
            foreach (var extension in extensions)
                builder.Extensions.Add(extension);
            pipeline = builder.Build();
        }

        public string ToHtml(string markdown, MarkdigHelperContext context)
        {
            var document = Markdig.Markdown.Parse(markdown ?? "", pipeline);
            foreach (var block in document.Descendants<CmsMarkdigBlockContext>())
                block.Context = context;
            return Markdig.Markdown.ToHtml(document, pipeline);
        }
    }
}

namespace QuaraNo.Cms.Html
{
    using QuaraNo.Cms.MarkdownParser;

    public static class ArticleHtmlHelperExtensions
    {
        /// <summary>The article as HTML: Markdown through the CMS's pipeline, HTML as it is, text encoded.</summary>
        public static IHtmlContent CmsArticle(this IHtmlHelper html, string article, eNodeArticleFormat format)
        {
            switch (format)
            {
                case eNodeArticleFormat.Markdown:
                    var markdown = html.ViewContext.HttpContext.RequestServices.GetRequiredService<CmsMarkdown>();
                    return new HtmlString(markdown.ToHtml(article, new MarkdigHelperContext { HtmlHelper = html, Model = html.ViewData.Model, Markdown = article }));
                case eNodeArticleFormat.Html:
                    return new HtmlString(article);
                default:
                    return new HtmlString(WebUtility.HtmlEncode(article ?? "").Replace("\n", "<br />"));
            }
        }
    }
}
