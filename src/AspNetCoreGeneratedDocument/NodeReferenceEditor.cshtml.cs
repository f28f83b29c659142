/*
 * Renders a node picker: a form with cancel and refresh buttons, an empty tree container and an
 * inline script that fills the tree and reports the chosen node. ExecuteAsync first writes the
 * Form and Tree script requirements, then opens a form tag helper scope whose body writes the
 * markup and opens a nested script tag helper scope. The inline script requests the node structure
 * from the CmsNodesController Structure action and builds a tree from it. Each node gets classes
 * and icons from its state and content type, and reference nodes and excluded ids are disabled. A
 * click on an enabled node raises a "close" event on the form carrying that node.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Portal_Views_CmsNodes_Forms_NodeReferenceEditor), @"mvc.1.0.view", @"/Portal/Views/CmsNodes/Forms/NodeReferenceEditor.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuaraNo.Cms;
    using QuaraNo.Cms.Html;
    #nullable restore
    #line (1,2)-(2,29) "/Portal/Views/CmsNodes/Forms/NodeReferenceEditor.cshtml"

    #line default
    #line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"8fd6d61e14e2bafb1359a42d1a14a14714c9689ecfe7cbf317821fa4a91016bc", @"/Portal/Views/CmsNodes/Forms/NodeReferenceEditor.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"f9bc2a8da9de375ba8fd2b18df3d873ff2df7ab80b08f2513edae390c5e74c90", @"/Portal/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"01911eb6960f3afe89af31765a828eb3ab799d2c5955462277abb1dd7bdf4903", @"/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml")]
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Portal/Views/CmsNodes/Forms/NodeReferenceEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Portal_Views_CmsNodes_Forms_NodeReferenceEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Shared by every render of the page; its value is copied into the script tag helper's
        /// Type and also recorded as a tag helper attribute on the script element.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Added with AddHtmlAttribute rather than bound to a tag helper property, so the form tag
        /// writes it out unchanged.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("editor flex-fill"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Always points at the innermost open tag scope: Begin for the script replaces the form's
        /// context, and the matching End hands the form's context back before the form's own tag
        /// helper is added.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Created on first use so that Begin and End can call the page's
                // StartTagHelperWritingScope and EndTagHelperWritingScope. Content written inside
                // a tag body is then captured into that tag's output instead of going straight to
                // the response.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Order matters: the script requirements are written before the form, and the form's scope
        /// stays open while its body delegate runs. It is closed only after the form's tag helper
        /// has run and its output has been written.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The inline script below calls formHandler(), dataSource(), tree() and setClick() on
            // jQuery objects, none of which this page defines.
            Write(Html.RequiresScript(QuaraNo.Cms.eClientScript.Form));
            WriteLiteral("\n");
            Write(Html.RequiresScript(QuaraNo.Cms.eClientScript.Tree));
            WriteLiteral("\n");
            // The lambda is not run here; it runs as the form's child content when
            // SetOutputContentAsync or the tag helper asks for the body.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "8fd6d61e14e2bafb1359a42d1a14a14714c9689ecfe7cbf317821fa4a91016bc13799", async() => {
                // The ids bttnCancel, bttnRefresh and structure are looked up by the script
                // through $form.find, so renaming any of them here needs the same change in the
                // script.
                WriteLiteral("\n    <h2>Select a node</h2>\n\n    <div class=\"filter\">\n        <div class=\"flex-row flex-row-margin-bottom\">\n            <div class=\"shrink\">\n                <div class=\"button-bar\">\n                    <a href=\"#\" id=\"bttnCancel\" title=\"Cancel\"><i class=\"icon-cancel\"></i></a>\n                    <a href=\"#\" id=\"bttnRefresh\" title=\"Refresh\"><i class=\"icon-cw\"></i></a>\n                </div>\n            </div>\n\n            <div></div>\n        </div>\n    </div>\n\n    <div class=\"panel\">\n        <div class=\"scroll-panel\">\n            <div id=\"structure\"></div>\n        </div>\n    </div>\n\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "8fd6d61e14e2bafb1359a42d1a14a14714c9689ecfe7cbf317821fa4a91016bc14700", async() => {
                    WriteLiteral("\n        \"use strict\";\n        \n        $(function () {\n            var $form = $(\"");
                    // The server-side value is written inside a JavaScript string literal and used
                    // as the jQuery selector for $form. Every later element lookup is scoped to
                    // that form.
                    Write(Html.ScriptUID("form"));
                    // firstText returns the first non-empty entry of an array, or null if none is
                    // non-empty; a non-array value comes back unchanged. For example, [null, "",
                    // "Home"] gives "Home".
                    WriteLiteral("\");\n            var data = $form.dataSource();\n            \n            var txtOrNull = function(value) {\n                if (!value || value.length === 0) { return null;}\n                return value;\n            };\n            \n            var firstText = function(text) {\n                if (Array.isArray(text)) {\n                    var result = null;\n                    $.each(text, function(index, item) {\n                        if (item && item.length > 0) { result=item; return false;}\n                    })\n                    return result;\n                } else {\n                    return text;\n                }\n            };\n            \n            var view = {\n                load: function () {\n                    $form.formHandler().ajax({\n                        url: \"");
                    // The action URL is resolved on the server and placed in the ajax url string.
                    // The response is read for the fields Succes, Error and Data.
                    Write(Url.Action<QuaraNo.Cms.Portal.Controllers.CmsNodesController>(c => c.Structure()));
                    // On a failed response the alert shows Error or the generic message, and the
                    // tree is not rebuilt. Inside onClick, data is the clicked node's own
                    // dataSource, shadowing the form's data. Description falls back from Label to
                    // TitleMenu, then Title, then Id; a node with only Id 42 reports Description
                    // 42.
                    WriteLiteral("\"\n                    }).then(request => {\n                        if (!request.response.Succes) {\n                            app.alertBox(\"Oops\", (request.response.Error || app.messages.UnknownError), \"error\");  \n                            return false;\n                        }\n                        \n                        var response = request.response;\n                        \n                        // Fill tree\n                        $form.find(\"#structure\").tree({\n                            allowNew: false,\n                            data: response.Data,\n                            nodeChildren: \"Children\",\n                            sortable: false,\n                            chapterNumber: false,\n                            onClick: function ($node) {\n                                event.preventDefault();\n                                event.stopPropagation();\n    \n                                if ($node.is(\".disabled\")) { return false; }\n                                var data = $nod" +
                    "e.dataSource();\n                                \n                                $form.trigger(\"close\", \n                                {\n                                    Id: data.Id,\n                                    Description: data.Label || data.TitleMenu || data.Title || data.Id,\n                                    TitleMenu: data.TitleMenu\n                                });\n                            },\n                            onRender: function ($div, item) {\n                                switch (item.State || '') {\n                                    case \"");
                    // States are compared against enum member names, so the server's State strings
                    // must match these names exactly.
                    Write(QuaraNo.Cms.Entities.eNodeState.Draft.ToString());
                    WriteLiteral("\":\n                                        $div.addClass(\"state_draft\");\n                                        break;\n                                    case \"");
                    Write(QuaraNo.Cms.Entities.eNodeState.Online.ToString());
                    WriteLiteral("\":\n                                        $div.append($(\"<i class='icon-eye' />\"));\n                                        break;\n                                    case \"");
                    // Offline and Deleted both map to the state_deleted class, so they look the
                    // same in the tree.
                    Write(QuaraNo.Cms.Entities.eNodeState.Offline.ToString());
                    WriteLiteral("\":\n                                        $div.addClass(\"state_deleted\");\n                                        break;\n                                    case \"");
                    Write(QuaraNo.Cms.Entities.eNodeState.Deleted.ToString());
                    WriteLiteral("\":\n                                        $div.addClass(\"state_deleted\");\n                                        break;\n                                }\n    \n                                switch(item.ContentType || '') {\n                                    case \"");
                    // Write turns the enum into text through its string form, so this case label
                    // matches the member name just like the explicit ToString calls.
                    Write(QuaraNo.Cms.Entities.eNodeContentType.Profiler);
                    WriteLiteral("\":\n                                        $div.append($(\"<i class='icon-cube' title='Profiler' />\"));\n                                        break;\n                                    case \"");
                    Write(QuaraNo.Cms.Entities.eNodeContentType.NodeReference);
                    // Reference nodes get the disabled class, and onClick returns early for
                    // .disabled nodes, so a reference can never be picked.
                    WriteLiteral("\":\n                                        $div.append($(\"<i class='icon-link-ext' title='Node reference' />\"));\n                                        $div.addClass(\"disabled\");\n                                        break;\n                                    case \"");
                    Write(QuaraNo.Cms.Entities.eNodeContentType.Page.ToString());
                    WriteLiteral("\":\n                                        $div.append($(\"<i class='icon-puzzle' title='Partial' />\"));\n                                        break;\n                                    case \"");
                    Write(QuaraNo.Cms.Entities.eNodeContentType.Redirect.ToString());
                    WriteLiteral("\":\n                                        $div.append($(\"<i class='icon-link' title='Link' />\"));\n                                        break;\n                                    case \"");
                    Write(QuaraNo.Cms.Entities.eNodeContentType.Controller.ToString());
                    // Here data is the form's dataSource from the top of the script. Ids listed in
                    // its exclude array are disabled and greyed. The check uses includes, which
                    // compares strictly, so the number 5 and the string "5" do not match. The last
                    // firstText entry is ""+item.Id, so the label falls back to the id as text.
                    WriteLiteral("\":\n                                        $div.append($(\"<i class='icon-link' title='Action' />\"));\n                                        break;\n                                }\n    \n                                var txt = firstText([item.Label, item.TitleMenu, item.Title, item.ContentType, \"\"+item.Id]);\n                                $div.append($(\"<span/>\").text(txt));\n                                \n                                if (data && data.exclude && data.exclude.includes(item.Id)) {\n                                    $div.addClass(\"disabled\")\n                                        .css({ borderColor: \"white\", color: \"#aaa\" });\n                                }\n                            }\n                        });\n                    });\n                }\n            }\n            \n            $form.find(\"#bttnCancel\").setClick(function (event) {\n                $form.trigger(\"close\");\n            });\n            \n            // Load the structure\n            $form.find(\"#bttnRefresh\")" +
                    ".setClick(function (event) {\n                view.load();\n            });\n\n            view.load();\n        });\n    ");
                }
                );
                // The script tag helper is attached only after its scope and body delegate exist;
                // RunAsync then processes it with the Type attribute set.
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // When the tag helper leaves the content untouched, this call runs the body
                // delegate, which is when the inline script text is actually produced.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Pops the script scope and restores the form's context, so the tag helper created
                // next is added to the form.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\n");
            }
            );
            // Attached to the form's context after its whole body has been set up, then run in the
            // same Begin, run, write, End order as the script.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Filled by the view activator before ExecuteAsync runs; Url and Html are the injected
        /// helpers the body above relies on.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public QuaraNo.Cms.CmsRequestContext RequestContext { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
