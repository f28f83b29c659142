// Stand-in for the CMS host: the HTML helpers that the views call. Forms are rendered on the server
// and filled in by the host's script library, which is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using QuaraNo.Cms.Extensions;
using QuaraNo.Cms.Portal;
using QuaraNo.Cms.Portal.Common.Asset;

namespace QuaraNo.Cms.Html
{
    public static class CmsHtmlHelperExtensions
    {
        public static IHtmlContent CmsLabelFor<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
            => html.LabelFor(expression);

        public static IHtmlContent CmsHidden<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
            => html.HiddenFor(expression);

        public static IHtmlContent CmsTextBox<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression, object htmlAttributes = null)
            => html.TextBoxFor(expression, htmlAttributes);

        public static IHtmlContent CmsDate<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
            => html.TextBoxFor(expression, "{0:yyyy-MM-dd}", new { type = "date" });

        public static IHtmlContent CmsTextarea<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression, object htmlAttributes = null)
            => html.TextAreaFor(expression, htmlAttributes);

        public static IHtmlContent CmsCheckBox<TModel>(this IHtmlHelper<TModel> html, Expression<Func<TModel, bool>> expression)
            => html.CheckBoxFor(expression);

        public static IHtmlContent CmsSpanControl<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
        {
            var span = new TagBuilder("span");
            span.Attributes["id"] = html.IdFor(expression);
            span.InnerHtml.Append(html.ValueFor(expression));
            return span;
        }

        /// <summary>The list element of a collection, filled in by the host's scripts.</summary>
        public static IHtmlContent CmsUnsortedList<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
        {
            var list = new TagBuilder("ul");
            list.Attributes["id"] = html.IdFor(expression);
            list.AddCssClass("list");
            return list;
        }

        public static IHtmlContent CmsDropDownList<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression, object htmlAttributes = null)
        {
            var type = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);
            var items = type.IsEnum ? html.SelectList().FromEnum(type, true) : new List<SelectListItem>();
            return html.DropDownListFor(expression, items, htmlAttributes);
        }

        public static IHtmlContent CmsDropDownList<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression, IEnumerable<SelectListItem> items)
            => html.DropDownListFor(expression, items);

        public static IHtmlContent FancyButton(this IHtmlHelper html, FancyButtonIcon icon)
            => html.FancyButton(icon == FancyButtonIcon.Cancel ? "bttnClose" : "bttn" + icon, icon.ToString(), icon, null);

        public static IHtmlContent FancyButton(this IHtmlHelper html, string id, string title, FancyButtonIcon icon, string cssClass)
        {
            var button = new TagBuilder("a");
            button.Attributes["href"] = "#";
            button.Attributes["id"] = id;
            button.Attributes["title"] = title;
            button.AddCssClass("fancy-button " + cssClass);
            button.InnerHtml.AppendHtml($"<i class=\"icon-{icon.ToString().ToLowerInvariant()}\"></i>");
            button.InnerHtml.Append(title);
            return button;
        }

        /// <summary>Writes nothing: the host's script library is not rebuilt.</summary>
        public static IHtmlContent RequiresScript(this IHtmlHelper html, eClientScript script) => HtmlString.Empty;

        public static IHtmlContent RequiresScript(this IHtmlHelper html, NpmPackage package) => HtmlString.Empty;

        /// <summary>The selector by which a form's script finds its element.</summary>
        public static IHtmlContent ScriptUID(this IHtmlHelper html, string element = "form") => new HtmlString(element);

        /// <summary>Renders the form view to a string and writes it as a script value.</summary>
        public static IHtmlContent DynamicForm<TModel>(this IHtmlHelper html, string viewPath) where TModel : new()
            => html.Serialize(html.PartialAsString(viewPath, new TModel()));

        public static IHtmlContent DynamicForm(this IHtmlHelper html, string viewPath)
            => html.Serialize(html.PartialAsString(viewPath, null));

        /// <summary>The value as JSON, as the host's scripts read it.</summary>
        public static IHtmlContent Serialize(this IHtmlHelper html, object value)
        {
            var options = html.ViewContext.HttpContext.RequestServices.GetRequiredService<IOptions<JsonOptions>>().Value.JsonSerializerOptions;
            return new HtmlString(JsonSerializer.Serialize(value, options));
        }

        public static IHtmlContent ModelPropertyName<TModel, TValue>(this IHtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
            => new HtmlString(html.NameFor(expression));

        /// <summary>The generic error message, as a script string.</summary>
        public static IHtmlContent ScriptUnknownError(this IHtmlHelper html)
            => new HtmlString(JsonSerializer.Serialize("An unknown error occurred"));

        public static SelectListFactory SelectList(this IHtmlHelper html) => new SelectListFactory();

        public static IEnumerable<CmsTabExtension> GetTabExtensions(this IHtmlHelper html, CmsExtenderViewLocation location)
            => html.ViewContext.HttpContext.RequestServices.GetRequiredService<ICmsExtenderService>().GetTabExtensions(location);

        public static AutoLoadMoreForm<TModel> AutoLoadMoreForm<TModel>(this IHtmlHelper html, Func<object, HelperResult> element)
            => new AutoLoadMoreForm<TModel>(element);

        /// <summary>The URL of the controller's action that the expression calls.</summary>
        public static string Action<TController>(this IUrlHelper url, Expression<Action<TController>> action) where TController : Controller
        {
            var name = typeof(TController).Name;
            return url.Action(((MethodCallExpression)action.Body).Method.Name, name.EndsWith("Controller") ? name.Substring(0, name.Length - "Controller".Length) : name);
        }
    }

    public class SelectListFactory
    {
        /// <summary>The enum's members, by name.</summary>
        public IEnumerable<SelectListItem> FromEnum<TEnum>(bool includeEmpty = false) where TEnum : struct, Enum
            => FromEnum(typeof(TEnum), includeEmpty);

        public List<SelectListItem> FromEnum(Type type, bool includeEmpty)
        {
            var items = Enum.GetNames(type).Select(name => new SelectListItem(name, name)).ToList();
            if (includeEmpty)
                items.Insert(0, new SelectListItem("", ""));
            return items;
        }
    }

    /// <summary>The settings of an autoload list, written as the script object that the host's library reads.</summary>
    public class AutoLoadMoreForm<TModel>
    {
        private readonly Func<object, HelperResult> element;
        private readonly List<object> templates = new List<object>();
        private Func<object, HelperResult> baseData;
        private bool initialLoad = true;
        private bool allowNew;
        private string url;
        private string form;

        public AutoLoadMoreForm(Func<object, HelperResult> element)
        {
            this.element = element;
        }

        public AutoLoadMoreForm<TModel> BaseData(Func<object, HelperResult> baseData)
        {
            this.baseData = baseData;
            return this;
        }

        public AutoLoadMoreForm<TModel> InitialLoad(bool initialLoad)
        {
            this.initialLoad = initialLoad;
            return this;
        }

        public AutoLoadMoreForm<TModel> AllowNew()
        {
            allowNew = true;
            return this;
        }

        public AutoLoadMoreForm<TModel> Action<TController>(IUrlHelper urlHelper, Expression<Action<TController>> action) where TController : Controller
        {
            url = urlHelper.Action(action);
            return this;
        }

        public AutoLoadMoreForm<TModel> AddTemplate<TValue>(Expression<Func<TModel, TValue>> property, string label, int width, string format = null, CssAlign align = CssAlign.Left)
        {
            templates.Add(new { data = ((MemberExpression)property.Body).Member.Name, label, width = width + "%", format, align = align.ToString().ToLowerInvariant() });
            return this;
        }

        public AutoLoadMoreForm<TModel> ResolveForm(string form)
        {
            this.form = form;
            return this;
        }

        public IHtmlContent Render()
        {
            var settings = JsonSerializer.Serialize(new { url, initialLoad, allowNew, templates });
            var script = $"{Text(element)}.autoLoadMore($.extend({settings}, {{ baseData: {(baseData == null ? "null" : Text(baseData))}"
                + (form == null ? "" : $", form: function () {{ return $form.resolveForm({JsonSerializer.Serialize(form)}); }}")
                + " }));";
            return new HtmlString(script);
        }

        private static string Text(Func<object, HelperResult> template) => HtmlHelperExtensions.ToHtmlString(template(null));
    }
}
