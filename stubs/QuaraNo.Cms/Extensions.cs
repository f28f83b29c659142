// Stand-in for the CMS host: small extensions of strings and HTML helpers.
using System;
using System.IO;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace QuaraNo.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>The text without surrounding white space; null stays null.</summary>
        public static string Slim(this string text) => text?.Trim();
    }
}

namespace QuaraNo.Cms.Extensions
{
    public static class HtmlHelperExtensions
    {
        /// <summary>Renders a partial view with its model to a string.</summary>
        public static string PartialAsString(this IHtmlHelper html, string partialViewPath, object model)
        {
            return ToHtmlString(html.PartialAsync(partialViewPath, model).GetAwaiter().GetResult());
        }

        public static string ToHtmlString(IHtmlContent content)
        {
            using var writer = new StringWriter();
            content.WriteTo(writer, HtmlEncoder.Default);
            return writer.ToString();
        }
    }
}
