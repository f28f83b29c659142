/*
 * Renders the editor form for a list-article node as a Razor page typed to ListArticleModel.
 * ExecuteAsync first asks for the client scripts the editor needs. It then writes a form holding a
 * button bar, the article fields and a file list. Inside the form it emits an inline script that
 * wires uploads, the file list, tag autocomplete, preview, cancel and save to controller actions.
 * It builds URLs from the injected Url helper and field ids from the Html helper. The form and the
 * nested script are rendered through tag-helper scopes, and each scope must be ended before the
 * scope around it continues.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Portal_Views_CmsNodes_Forms_ListNodeArticleTabsEditor), @"mvc.1.0.view", @"/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
#nullable restore
#line 1 "/Portal/Views/_ViewImports.cshtml"
using QuaraNo.Cms;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Portal/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Portal/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Portal/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/Portal/Views/_ViewImports.cshtml"
using System.Linq.Expressions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "/Portal/Views/_ViewImports.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "/Portal/Views/_ViewImports.cshtml"
using QuaraNo.Cms.Html;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "/Portal/Views/_ViewImports.cshtml"
using QuaraNo.Cms.Portal;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "/Portal/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Filters;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"
using QuaraNo.Cms.Portal.Controllers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"
using QuaraNo.Cms.Portal.Nodes;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"
using QuaraNo.Cms.Portal.Common.ListArticles;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"
using QuaraNo.Cms.Nodes;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"
using QuaraNo.Cms.Entities;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// These attributes record SHA-256 hashes of the view and of each imports file it draws on,
    /// keyed by path, plus the identifier the page is registered under.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"75b5a986c0cede8655b02ccefa24b157bd27f7477eaddcdb12a8aea500cdb82e", @"/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"f9bc2a8da9de375ba8fd2b18df3d873ff2df7ab80b08f2513edae390c5e74c90", @"/Portal/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"01911eb6960f3afe89af31765a828eb3ab799d2c5955462277abb1dd7bdf4903", @"/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Portal_Views_CmsNodes_Forms_ListNodeArticleTabsEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<QuaraNo.Cms.Portal.Common.ListArticles.ListArticleModel>
    {
        /// <summary>
        /// Shared attribute for the nested script tag. It sets the ScriptTagHelper's Type and is
        /// also added to the rendered tag, so the script is emitted as type text/javascript.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Class attribute put on the rendered form element. It is added as a plain HTML attribute
        /// rather than bound to a tag-helper property.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("editor trackChanges"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the context of the tag helper that is currently open. Begin replaces it with the
        /// inner form or script context, and End hands back the outer one, so it always points at
        /// the innermost open element.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// The scope manager is created on first use and then reused for the life of the page. It
        /// is given the page's start and end writing-scope callbacks, so each tag-helper body's
        /// output is buffered instead of going straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One instance of each tag helper the page uses. Each is assigned just before its element
        /// runs.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in order: the script requests first, then the form. The form's
        /// body, including the nested script, is a delegate that only runs when the form's content
        /// is requested.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each script request is written into the output in sequence, with jQuery asked for
            // before the jQuery-based plugins and UI extensions listed after it.
            Write(Html.RequiresScript(eClientScript.jQuery));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryAppExtensions));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryAutocomplete));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryDragdrop));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryIFrameTransport));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryUI));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryUIElementExtensions));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.jQueryUploadElement));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.QuaraNoUIElements));
            WriteLiteral("\n");
            // Opens the form scope. The lambda passed here is the form body. It is not run now but
            // when the tag helper's content is pulled further down.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "75b5a986c0cede8655b02ccefa24b157bd27f7477eaddcdb12a8aea500cdb82e16441", async() => {
                // Static markup for the button bar. The inline script later finds these anchors by
                // their ids (bttnCancel, bttnSave, bttnPreview, bttnUploadFile), so renaming an id
                // here breaks its handler.
                WriteLiteral("\n    <div class=\"filter\">\n        <div class=\"flex-row flex-row-margin-bottom\">\n            <div class=\"shrink\">\n                <div class=\"button-bar\">\n                    <a href=\"#\" id=\"bttnCancel\" title=\"Cancel\"><i class=\"icon-cancel\"></i></a>\n                    <a href=\"#\" id=\"bttnSave\" title=\"Save\"><i class=\"icon-ok\"></i></a>\n                    <a href=\"#\" id=\"bttnPreview\" title=\"Preview\"><i class=\"icon-eye\"></i></a>\n                    <a href=\"#\" id=\"bttnUploadFile\" title=\"Upload\"><i class=\"icon-upload-cloud\"></i></a>\n                </div>\n            </div>\n            \n            <div></div>\n        </div>\n    </div>\n    \n    <div class=\"panel\">\n        <div class=\"scroll-panel\">\n            <ul class=\"form\">\n                <li>");
                Write(Html.CmsLabelFor(m => m.Title));
                WriteLiteral("<span>");
                // The anonymous object becomes HTML attributes. The title input's maxlength comes
                // from NodeFields.Title.MaxLength, so the browser stops typing at the node field's
                // limit.
                Write(Html.CmsTextBox(m => m.Title, new { Maxlength = NodeFields.Title.MaxLength }));
                WriteLiteral("</span></li>\n                <li class=\"group\">\n                    <ul>\n                        <li>");
                Write(Html.CmsLabelFor(m => m.DateArticle));
                WriteLiteral("<span>");
                // Start and end dates sit together in a nested "group" list so they share one row
                // of the form.
                Write(Html.CmsDate(m => m.DateArticle));
                WriteLiteral("</span></li>\n                        <li>");
                Write(Html.CmsLabelFor(m => m.DateEnd));
                WriteLiteral("<span>");
                Write(Html.CmsDate(m => m.DateEnd));
                WriteLiteral("</span></li>\n                    </ul>\n                </li>\n        \n                <li class=\"seperator\"></li>\n                <li class=\"full-width\">");
                Write(Html.CmsLabelFor(m => m.Article));
                WriteLiteral("<span>");
                // The full article and the short article are both textareas. Only their inline
                // heights differ: 15em for the full text and 4em for the summary.
                Write(Html.CmsTextarea(m => m.Article, new { style = "height: 15em;" }));
                WriteLiteral("</span></li>\n                <li class=\"full-width\">");
                Write(Html.CmsLabelFor(m => m.ArticleShort));
                WriteLiteral("<span>");
                Write(Html.CmsTextarea(m => m.ArticleShort, new { style = "height: 4em;" }));
                WriteLiteral("</span></li>\n                <li class=\"seperator\"></li>\n        \n                <li>");
                Write(Html.CmsLabelFor(m => m.ArticleFormat));
                WriteLiteral("<span>");
                // The options are built from the values of the eNodeArticleFormat enum, and the
                // State field below does the same with eNodeState.
                Write(Html.CmsDropDownList(m => m.ArticleFormat, Html.SelectList().FromEnum<eNodeArticleFormat>()));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.State));
                WriteLiteral("<span>");
                Write(Html.CmsDropDownList(m => m.State, Html.SelectList().FromEnum<eNodeState>()));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Tags));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.Tags));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Description));
                WriteLiteral("<span>");
                // Description and Url get maxlength limits from NodeFields the same way Title
                // does. Tags and ClassID have no limit set here.
                Write(Html.CmsTextBox(m => m.Description, new { Maxlength = NodeFields.Description.MaxLength }));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Url));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.Url, new { Maxlength = NodeFields.Url.MaxLength }));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.FkAccountEditor));
                WriteLiteral("<span>");
                // The editor drop-down is called without a select list. Whatever options it shows
                // come from the helper, not from this view.
                Write(Html.CmsDropDownList(m => m.FkAccountEditor));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.ClassID));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.ClassID));
                WriteLiteral("</span></li>\n        \n                <li class=\"seperator\"></li>\n        \n                <li id=\"fileContainer\">\n                    <h2>Files</h2>\n                    ");
                // Renders the Files collection as a list. The inline script looks this list up as
                // #Files and reads each item's dataSource(), so the element id must keep matching.
                Write(Html.CmsUnsortedList(m => m.Files));
                WriteLiteral("\n                </li>\n            </ul>\n        </div>\n    </div>\n\n    ");
                // Opens the script scope nested inside the form. Its body writes the client script
                // that wires up every control above.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "75b5a986c0cede8655b02ccefa24b157bd27f7477eaddcdb12a8aea500cdb82e27181", async() => {
                    WriteLiteral("\n        \"use strict\";\n        $(function () {\n            var $form = $(\'");
                    // ScriptUID("form") yields the selector the script uses to find its own form.
                    // The record attached as data 'rec' falls back to an empty object, so
                    // data.Tags below is undefined rather than an error when no record is
                    // attached.
                    Write(Html.ScriptUID("form"));
                    WriteLiteral("\');\n            var data = $form.data(\'rec\') || {};\n    \n");
                    WriteLiteral("            $form.find(\"#bttnUploadFile\")\n                .uploadElement({\n                    url: \"");
#nullable restore
#line 60 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                    // Builds the upload URL from the UploadTempFile action. The default argument
                    // only lets the expression name the action and is never passed at runtime.
                    Write(Url.Action<UploadController>(c => c.UploadTempFile(default(List<Microsoft.AspNetCore.Http.IFormFile>))));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    dropZone: $form,\n                    singleFileUploads: false,\n                    maxFileSize: ");
#nullable restore
#line 63 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                             // The client-side size limit is taken from the request context's
                             // maximum request size, so files larger than the server accepts are
                             // turned away in the browser.
                             Write(RequestContext.MaxRequestSize());

#line default
#line hidden
#nullable disable
                    // Uploads accept only the listed image types and PDF. onStart disables the
                    // form and shows the first progress bar under div.bodySpace at 1%. onProgress
                    // clamps the width to 0–100, so a progress of 130 draws 100% and -5 draws 0%.
                    WriteLiteral(@",
                    accept: ""image/gif, image/jpeg, image/jpg, image/bmp, image/tiff, application/pdf, image/png"",
                    onStart: function() {
                        $form.addClass(""disabled"");
                        $(""div.bodySpace"")
                            .find("".progressbar"")
                            .eq(0)
                            .removeClass(""hide"")
                            .find(""div"")
                            .css({ width: ""1%"" });
                    },
                    onProgress:function(progress) {
                        $(""div.bodySpace"")
                            .find("".progressbar"")
                            .eq(0)
                            .removeClass(""hide"")
                            .find(""div"")
                            .css({ width: Math.min(100, Math.max(0,progress)) + ""%"" });
                    },
                    onDone: function (response) {
                        var file = response.Data[0];
                        var filename ");
                    // onDone uses only response.Data[0]. Existing list items whose filename
                    // matches case-insensitively (for example "Photo.JPG" against "photo.jpg") are
                    // marked deleted rather than removed, then the new file is appended. onFinish
                    // re-enables the form and hides the bar. The setDefault handler keeps at most
                    // one item flagged: it clears IsDefault on every other li and sets it on the
                    // chosen one.
                    WriteLiteral(@"= file.Filename.toLowerCase();
    
                        // Remove existing with the same name
                        $form.find(""#Files > li"")
                            .each(function() {
                                if (filename === $(this).dataSource().Filename.toLowerCase()) {
                                    $(this).addClass(""deleted"");
                                }
                            });
                        $form.find(""#Files"")
                            .trigger(""append"", [file]);
                    },
                    onFinish: function() {
                        $form.removeClass(""disabled"");
                        $(""div.bodySpace"")
                            .find("".progressbar"")
                            .eq(0)
                            .addClass(""hide"");
                    }
                });
    
            // Files
            var $ulFiles = $form.find(""#Files"");
            $ulFiles.on(""setDefault"", function(event, $liCurrent) {
                    ");
                    // The first template column is a hover menu. Edit forwards a click to the li
                    // to open its form. The star triggers setDefault for that li. Download is
                    // hidden when the item has no Id, so files that have only been uploaded, not
                    // saved, cannot be downloaded.
                    WriteLiteral("$ulFiles\n                        .find(\"li\").not($liCurrent)\n                        .removeClass(\"default\")\n                        .each(function() {\n                            $.extend($(this).dataSource(), { IsDefault: false });\n                        });\n                    $liCurrent.toggleClass(\"default\", true);\n                    $.extend($liCurrent.dataSource(), { IsDefault: true });\n                })\n                .itemList({\n                    template: [\n                        function(data) {\n                            return $(\"<span class=\'hoverMenu\' />\")\n                                .append($(\"<a href=\'#\' class=\'button\'><i class=\'icon-edit\'></i></a>\")\n                                    .setClick(function(event) {\n                                        $(this).closest(\"li\").trigger(\"click\");\n                                    }))\n                                .append($(\"<a href=\'#\' class=\'button\'><i class=\'icon-star-empty\' /></a>\")\n                                    .setClick(");
                    WriteLiteral(@"function (event) {
                                        var $li = $(this).closest(""li"");
                                        $ulFiles.trigger(""setDefault"", [$li]);
                                    }))
                                .append($(""<a href='#' class='button'><i class='icon-download-cloud' /></a>"")
                                    .toggleClass(""hide"", !((data.Id || null) !== null))
                                    .setClick(""click"", function (event) {
                                        var $me = $(this).closest(""li"");
    
                                        app.ajax({
                                            url: """);
#nullable restore
#line 122 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                                             // The download action receives the item's data merged
                                             // with FkNode, taken from the record's Id or null. On
                                             // success the response's Redirect URL is loaded
                                             // through a download frame. On failure an alert shows
                                             // the returned error or a generic message.
                                             Write(Url.Action<CmsNodesController>(c => c.StructureDownloadMedia(default(DownloadNodeFileViewModel))));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@""",
                                            data: $.extend({}, $me.dataSource(), { FkNode: ($form.data('rec').Id || null) }),
                                            onSucces: function (response) {
                                                app.downloadFrame(response.Redirect);
                                            },
                                            onError: function (response) {
                                                app.alertBox(""Oops"", response.Error || ""An unknown error occured"", ""warning"");
                                            }
                                        });
                                    }))
                                .append($(""<a href='#' class='button'><i class='icon-cancel'></i></a>"")
                                    .setClick(""click"", function(event) {
                                        $(this).closest(""li"").toggleClass(""deleted"");
                                    }))
                        },
                        ");
                    // The second column shows the filename, prefixed with a thumbnail image when
                    // one exists, and the third column shows the Mimetype right-aligned.
                    // renderViewDone runs after each item renders and re-applies setDefault to any
                    // item whose data has IsDefault true, so the default marker survives
                    // re-renders.
                    WriteLiteral(@"function(data) {
                            // Add filename with optional thumbnail
                            var $span = $(""<span style='width:60%;'/>"").text(data.Filename || '')
    
                            if ((data.Thumbnail || null) !== null) {
                                $span.prepend($(""<img class='thumbnail'/>"").attr(""src"", data.Thumbnail));
                            }
    
                            return $span;
                        },
                        { data: ""Mimetype"", width: ""40%"", align: ""right"" },
                    ],
                    renderViewDone: function($li) {
                        if ($li.dataSource().IsDefault === true) {
                            $ulFiles.trigger(""setDefault"", [$li]);
                        } else {
                            $li.removeClass(""default"");
                        }
                    },
                    form: $.extend(");
#nullable restore
#line 167 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                   // The item editor is a dynamic form built from the FileDetails view for
                   // NodeFileModel. It is merged with validation and a close handler, so the list
                   // opens it when an item is clicked.
                   Write(Html.DynamicForm<NodeFileModel>("~/Portal/Views/CmsNodes/Forms/FileDetails.cshtml"));

#line default
#line hidden
#nullable disable
                    // On close with requiresUpdate true, the form is serialized. If a CourseID is
                    // set, the selected option's text is copied into Course. With no originating
                    // li the data is prepended as a new item; otherwise that li is updated in
                    // place.
                    WriteLiteral(@", {
                        validation: true,
                        events: {
                            close: function(event, requiresUpdate) {
                                if ((requiresUpdate || false) === true) {
                                    var data = $(this).formHandler().serialize();
                                    var itemList = $(this).data(""itemList"");
                                    var $originLi = $(this).data(""itemListItem"");
    
                                    // additional stuff
                                    if ((data.CourseID || null) !== null) {
                                        data.Course = $(this).find(""#CourseID > option:selected"").text();
                                    }
    
                                    // Append or update the new schedule to the list
                                    if (($originLi || null) == null) {
                                        itemList.prependListItem(data);
                                    } else {
 ");
                    // The overlay is closed whether or not an update was requested, so cancelling
                    // the item form discards its edits.
                    WriteLiteral(@"                                       itemList.updateListItem($originLi, data);
                                    }
                                }
    
                                $(this).overlay().close();
                            }
                        }})
                });
    
            
    
            $form.find(""#Tags"").placeHolderAutoComplete({
                url: """);
#nullable restore
#line 200 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                 // Tag autocomplete queries the SearchTags action and starts from the record's
                 // existing Tags.
                 Write(Url.Action<CmsNodesController>(c => c.SearchTags(default(SearchTagsModel))));

#line default
#line hidden
#nullable disable
                    // Cancel raises close on the form with no data, unlike save, which passes the
                    // saved record. Preview posts the current form values.
                    WriteLiteral(@""",
                    data: data.Tags,
                });
    
    
            $form.find(""#bttnCancel"")
                .setClick(function (event) {
                    $form.trigger(""close"");
                });
    
            // preview
            $form.find(""#bttnPreview"")
                .setClick(function (event) {
                    $form
                        .formHandler()
                        .ajax({
                            url: """);
#nullable restore
#line 215 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                             // The preview is rendered server-side by PreviewContent from the
                             // posted form values, without saving anything.
                             Write(Url.Action<CmsNodesController>(c => c.PreviewContent(default(NodeModel))));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                            onSucces: function(response) {\n                                var $preview = ");
#nullable restore
#line 217 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                                           // On success the preview opens as a dynamic form for
                                           // NodeHtmlPreviewModel built from the NodePreview view.
                                           // It is filled with response.Data and shown as a
                                           // full-height overlay that closes itself.
                                           Write(Html.DynamicForm<NodeHtmlPreviewModel>("~/Portal/Views/CmsNodes/Forms/NodePreview.cshtml"));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"
                                    .create({
                                        data: response.Data,
                                        events: {
                                            close: function(event) {
                                                $(this).overlay().close();
                                            }
                                        }
                                    });
    
                                $preview.addClass(""flex-fill"").overlay({ autoSize: false, additionClasses: ""full-height"" }).show();
                            }
                        });
                });
    
            // Save
            $form.find(""#bttnSave"")
                .setClick(function (event) {
                    // If url is empty, the update with suggestion based on title
                    var $url = $form.find(""#");
#nullable restore
#line 237 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                                        // Field ids are taken from ModelPropertyName so the
                                        // selectors follow the model's property names. When the
                                        // Url box is empty after slim(), it is filled from the
                                        // Title's safeUrl() before validation runs.
                                        Write(Html.ModelPropertyName(m => m.Url));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n                    if  ($url.val().slim().length === 0) {\n                        $url.val($form.find(\"#");
#nullable restore
#line 238 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                                               Write(Html.ModelPropertyName(m => m.Title));

#line default
#line hidden
#nullable disable
                    // If ResetAndValidate fails, the handler returns false and nothing is posted.
                    // The url fill above must come first, so that a blank Url is validated with
                    // its suggested value.
                    WriteLiteral("\").val().safeUrl());\n                    }\n    \n                    if (!$form.ResetAndValidate()) { return false; }\n    \n                    // replace with app.ajax\n                    $form.formHandler()\n                        .ajax({\n                            url: \"");
#nullable restore
#line 244 "/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsEditor.cshtml"
                             // Save posts the form to ListArticleSave. On success the form raises
                             // close with response.Data, handing the saved record to whoever
                             // opened the editor.
                             Write(Url.Action<CmsNodesController>(c => c.ListArticleSave(default(ListArticleViewModel))));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                            onSucces: function(response) {\n                                $form.trigger(\"close\", [response.Data]);\n                            }\n                        });\n                });\n        });\n    ");
                }
                );
                // The script tag helper is created and its Type set from the shared attribute. The
                // attribute is also added to the context so it appears on the rendered tag.
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // If no tag helper has set the content, the body delegate is run to produce it.
                // Only then are the script's text and URLs actually written.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // The script's output is written into the form body. End then restores the form's
                // context, which the statements after the form body rely on.
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\n");
            }
            );
            // RenderAtEndOfFormTagHelper is attached to the form, and the class attribute is added
            // as plain HTML.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            // Running the form's tag helpers and then pulling its content is what triggers the
            // form body, and with it the nested script scope.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ending the outer scope leaves no tag helper open once the page is done.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The injected properties are filled in before ExecuteAsync runs. RequestContext supplies
        /// the upload size limit, and Url builds every action link in the script.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public QuaraNo.Cms.CmsRequestContext RequestContext { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to ListArticleModel, so the lambda expressions in the field helpers
        /// resolve against that model's properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<QuaraNo.Cms.Portal.Common.ListArticles.ListArticleModel> Html { get; private set; } = default!;
        /// <summary>
        /// One runner is created per page instance and reused for both the form and the script tag
        /// helpers.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
