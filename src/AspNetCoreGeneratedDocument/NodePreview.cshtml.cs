/*
 * Renders the node HTML preview dialog as a form with class editor: a heading, an empty #html
 * container, a cancel button and an inline script. No model values are written into the markup.
 * Instead, the script reads the node's HTML on the client from the form's dataSource, cleans it on
 * a detached div and inserts it into #html. Rendering goes through one shared execution context
 * field. The scope manager pushes a context for the form and again for the nested script tag, and
 * pops back after each. Closing the dialog is signalled by a close event triggered on the form.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Portal_Views_CmsNodes_Forms_NodePreview), @"mvc.1.0.view", @"/Portal/Views/CmsNodes/Forms/NodePreview.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuaraNo.Cms.Html;
    using QuaraNo.Cms.Portal;
#nullable restore
    #line 1 "/Portal/Views/CmsNodes/Forms/NodePreview.cshtml"
    using QuaraNo.Cms.Portal.Nodes;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2b45ec772fb69fa9614b3f7f0fa2c44be09e94e5068614cd2f8cb60f7c1a0e7a", @"/Portal/Views/CmsNodes/Forms/NodePreview.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"f9bc2a8da9de375ba8fd2b18df3d873ff2df7ab80b08f2513edae390c5e74c90", @"/Portal/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"01911eb6960f3afe89af31765a828eb3ab799d2c5955462277abb1dd7bdf4903", @"/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Portal/Views/CmsNodes/Forms/NodePreview.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Portal_Views_CmsNodes_Forms_NodePreview : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<QuaraNo.Cms.Portal.Nodes.NodeHtmlPreviewModel>
    #nullable disable
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner serves every tag helper context on the page: the script tag's, then the
        /// enclosing form's.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first access and wired to the page's writing-scope callbacks, so a tag's
        /// child content is buffered rather than written straight out. Begin pushes a context onto
        /// its stack, and End pops it and returns the enclosing one.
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
        /// Attached only to the form, where it lets content that helpers queue for the end of the
        /// form be written before the closing form tag.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        /// <summary>
        /// Static and shared across renders. It is bound to the script helper's Type property and
        /// is also emitted as the tag's type attribute.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Added to the form as a plain HTML attribute. No helper property binds it, so it reaches
        /// the output unchanged.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("editor"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// The form body is a delegate that does not run when it is passed to Begin. It runs only
        /// inside SetOutputContentAsync near the end, after the form helper's RunAsync, so all
        /// inner markup and the script are produced at that point.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The lambda is the form's body, and the string argument only identifies this tag
            // instance to the scope manager.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2b45ec772fb69fa9614b3f7f0fa2c44be09e94e5068614cd2f8cb60f7c1a0e7a13325", async() => {
                WriteLiteral("\n    <h2>Preview</h2>\n\n    <div class=\"panel\">\n        <div class=\"scroll-panel\">\n            <div id=\"html\"></div>\n        </div>\n    </div>\n\n    <div class=\"buttons\">\n        ");
#nullable restore
#line 13 "/Portal/Views/CmsNodes/Forms/NodePreview.cshtml"
   // The only server-computed output inside the form. Everything else in the body is literal
   // markup or the script.
   Write(Html.FancyButton(FancyButtonIcon.Cancel));

#line default
#line hidden
#nullable disable
                WriteLiteral("\n    </div>\n\n    ");
                // This nested Begin puts the script's context into the shared field, while the
                // form's context stays on the scope manager's stack.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2b45ec772fb69fa9614b3f7f0fa2c44be09e94e5068614cd2f8cb60f7c1a0e7a14143", async() => {
                    WriteLiteral("\n        \"use strict\";\n        $(function () {\n            var $form = $(\"");
#nullable restore
#line 17 "/Portal/Views/CmsNodes/Forms/NodePreview.cshtml"
                    // The value lands between the double quotes of a JavaScript string and becomes
                    // the selector that every later lookup in the script is scoped to.
                    Write(Html.ScriptUID("form"));

#line default
#line hidden
#nullable disable
                    // The preview is built and cleaned on a detached div before it is appended
                    // into #html. Script elements are removed, click handlers on all descendants
                    // and on links are unbound, and links get a handler that cancels navigation.
                    WriteLiteral(@""");
            var data = $form.dataSource();

            // Great a preview div
            var $preview = $(""<div class='default-text-preview' />"").html(data.Html)
            $preview.find(""script"").remove();
            $preview.find(""*"").off(""click"", ""**"");
            $preview.find(""a"")
                .off(""click"")
                .on(""click"", function (event) { event.preventDefault(); return false; });

            $form.find(""#html"").append($preview);

            $form.find(""#bttnClose"")
                .setClick(function (event) {
                    $form.trigger(""close"");
                });
        });
    ");
                }
                );
                // A new helper instance is created on each render. Its Type is set before RunAsync
                // so the helper sees the value when it runs.
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // The script body delegate runs to fill the content only when no helper has
                // already set that content.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Popping restores the form's context into the shared field. The Write of the
                // form's output reads that field, so without this pop it would write the script's
                // output instead.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\n");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            // The form helper runs first, and the body is rendered afterwards only if the output
            // content is still unmodified.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the whole form tag, with its class attribute, the buffered body, the script
            // and any end-of-form content.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\n\n\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Set by the view activator before ExecuteAsync runs. The default! only quiets nullability
        /// checks, so the value is null until activation assigns it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public QuaraNo.Cms.CmsRequestContext RequestContext { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Typed to the page's model, which is the helper on which FancyButton and ScriptUID are
        /// called.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<QuaraNo.Cms.Portal.Nodes.NodeHtmlPreviewModel> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
