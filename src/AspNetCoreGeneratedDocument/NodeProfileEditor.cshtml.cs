/*
 * Renders the node profile editor dialog. It first writes the form client script requirement, then
 * a form with class editor. The form holds close and update links, a list of labelled fields bound
 * to the model, and an inline script. The fields fall into three groups: description with domain
 * and DNS, minimum authorization, and the settings used on match. On the client, the script reads
 * the form's formData and, when it is present, refills the six dropdowns from lists inside it,
 * then wires both links to trigger close. The update link also passes an extra true. Rendering
 * uses one shared execution context field that the scope manager pushes for the form and the
 * nested script, and pops after each.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Portal_Views_CmsNodes_Forms_NodeProfileEditor), @"mvc.1.0.view", @"/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuaraNo.Cms;
    using QuaraNo.Cms.Html;
    using QuaraNo.Cms.Portal;
#nullable restore
    #line 2 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
    using QuaraNo.Cms.Nodes;

#line default
#line hidden
#nullable disable
#nullable restore
    #line 3 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
    using QuaraNo.Cms.Signals;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4421f3c76fab201585bed8588fc9a52cde16cd1b2b826d56a825a6d953591713", @"/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"f9bc2a8da9de375ba8fd2b18df3d873ff2df7ab80b08f2513edae390c5e74c90", @"/Portal/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"01911eb6960f3afe89af31765a828eb3ab799d2c5955462277abb1dd7bdf4903", @"/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Portal_Views_CmsNodes_Forms_NodeProfileEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<QuaraNo.Cms.Nodes.NodeProfileModel>
    #nullable disable
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Shared by the form and the nested script tag. Each RunAsync call works on whichever
        /// context is current at that moment.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built on first access with the page's writing-scope callbacks so that a tag's child
        /// content is buffered. Begin pushes a context onto its stack, and End pops it and returns
        /// the enclosing one, or null when none is left.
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
        /// also emitted on the tag.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Only an HTML attribute on the form. No helper property takes it, so it is copied to the
        /// output unchanged.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("editor"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// The script requirement is written first. The form body is a delegate that runs only
        /// inside SetOutputContentAsync near the end, so all field rows and the script are produced
        /// there, after the form helper's RunAsync.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
// Written outside any tag helper context, so its output comes before the opening form tag rather
// than inside the form body.
Write(Html.RequiresScript(eClientScript.form));

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
            // The lambda passed here is the form's body, and none of it runs at this point. The
            // string argument only identifies this tag instance.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "4421f3c76fab201585bed8588fc9a52cde16cd1b2b826d56a825a6d95359171313916", async() => {
                // The close and update links are literal markup with fixed ids. The inline script
                // finds them inside the form by those ids, so renaming either one here breaks its
                // click handler.
                WriteLiteral("\n    <h2>Profile</h2>\n\n    <div class=\"filter\">\n        <div class=\"flex-row flex-row-margin-bottom\">\n            <div class=\"shrink\">\n                <div class=\"button-bar\">\n                    <a href=\"#\" id=\"bttnClose\" title=\"close\"><i class=\"icon-cancel\"></i></a>\n                    <a href=\"#\" id=\"bttnUpdate\" title=\"Update\"><i class=\"icon-ok\"></i></a>\n                </div>\n            </div>\n        \n            <div></div>\n        </div>\n    </div>\n    \n    <div class=\"panel\">\n        <div class=\"scroll-panel\">\n            <ul class=\"form\">\n                <li>");
#nullable restore
#line 17 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               // Each row pairs CmsLabelFor with an editor for the same model expression. The
               // lambda names the property for the helper.
               Write(Html.CmsLabelFor(m => m.Description));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 17 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                                 // The only free-text field. Every other input in the
                                                                 // list is a dropdown or a checkbox.
                                                                 Write(Html.CmsTextBox(m => m.Description));

#line default
#line hidden
#nullable disable
                // The empty full-width item separates the description row from the domain rows.
                WriteLiteral("</span></li>\n                <li class=\"full-width\"></li>\n                <li>");
#nullable restore
#line 19 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.FkDomain));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 19 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                            // Like the other five dropdowns, this select has its
                                                            // options removed and rebuilt on the client when
                                                            // formData is present. The dropdowns rendered here
                                                            // and the script's getElement lookups must name the
                                                            // same properties.
                                                            Write(Html.CmsDropDownList(m => m.FkDomain));

#line default
#line hidden
#nullable disable
                WriteLiteral("</span></li>\n                <li>");
#nullable restore
#line 20 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.FkDomainDns));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 20 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                               Write(Html.CmsDropDownList(m => m.FkDomainDns));

#line default
#line hidden
#nullable disable
                // Heading for the authorization group. The next two rows are FkAuthorizationAccess
                // and AccountRequired.
                WriteLiteral("</span></li>\n                <li class=\"full-width\"><p>Minimum authorization</p></li>\n                <li>");
#nullable restore
#line 22 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.FkAuthorizationAccess));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 22 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                                    // This select is refilled on the client from the
                                                                    // Authorization list in formData.
                                                                    Write(Html.CmsDropDownList(m => m.FkAuthorizationAccess));

#line default
#line hidden
#nullable disable
                WriteLiteral("</span></li>\n                <li>");
#nullable restore
#line 23 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.AccountRequired));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 23 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                                 // The script never touches checkbox rows, so their
                                                                 // state comes only from what CmsCheckBox renders.
                                                                 Write(Html.CmsCheckBox(m => m.AccountRequired));

#line default
#line hidden
#nullable disable
                // Heading for the group applied on match: the culture, layout and view dropdowns,
                // followed by the HttpsRequired and ForceSession checkboxes.
                WriteLiteral("</span></li>\n                <li class=\"full-width\"><p>On match, use these following settings</p></li>\n                <li>");
#nullable restore
#line 25 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.FkCulture));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 25 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                            Write(Html.CmsDropDownList(m => m.FkCulture));

#line default
#line hidden
#nullable disable
                WriteLiteral("</span></li>\n                <li>");
#nullable restore
#line 26 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.FkLayout));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 26 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                            // Refilled on the client from the Layout list, with
                                                            // Description as each option's text.
                                                            Write(Html.CmsDropDownList(m => m.FkLayout));

#line default
#line hidden
#nullable disable
                WriteLiteral("</span></li>\n                <li>");
#nullable restore
#line 27 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.FkView));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 27 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                         // Refilled on the client from the Views list, with
                                                         // Description as each option's text.
                                                         Write(Html.CmsDropDownList(m => m.FkView));

#line default
#line hidden
#nullable disable
                WriteLiteral("</span></li>\n                <li>");
#nullable restore
#line 28 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.HttpsRequired));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 28 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                                Write(Html.CmsCheckBox(m => m.HttpsRequired));

#line default
#line hidden
#nullable disable
                WriteLiteral("</span></li>\n                <li>");
#nullable restore
#line 29 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
               Write(Html.CmsLabelFor(m => m.ForceSession));

#line default
#line hidden
#nullable disable
                WriteLiteral("<span>");
#nullable restore
#line 29 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                              Write(Html.CmsCheckBox(m => m.ForceSession));

#line default
#line hidden
#nullable disable
                // Closes the list and panel. The script tag follows, still inside the form body.
                WriteLiteral("</span></li>\n            </ul>            \n        </div>\n    </div>\n    \n    ");
                // This nested Begin puts the script's context into the shared field, while the
                // form's context stays on the scope manager's stack.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "4421f3c76fab201585bed8588fc9a52cde16cd1b2b826d56a825a6d95359171322083", async() => {
                    // The script runs on document ready, so the form markup above already exists
                    // when it looks elements up.
                    WriteLiteral("\n        \"use strict\";\n\n        $(function () {\n            const $form = $(\"");
#nullable restore
#line 37 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                    // Written inside a double-quoted JavaScript string, this value becomes the
                    // selector that every later element lookup is scoped to.
                    Write(Html.ScriptUID("form"));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n            const $FkDomain = $form.getElement(\"");
#nullable restore
#line 38 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                           // The nameof expression yields the constant string
                                           // FkDomain and never reads Model, so the script text
                                           // does not depend on the model's value. Renaming the
                                           // property changes this string along with it.
                                           Write(nameof(Model.FkDomain));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n            const $FkDomainDns = $form.getElement(\"");
#nullable restore
#line 39 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                              Write(nameof(Model.FkDomainDns));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n            const $FkAuthorizationAccess = $form.getElement(\"");
#nullable restore
#line 40 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                                         Write(nameof(Model.FkAuthorizationAccess));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n            const $FkCulture = $form.getElement(\"");
#nullable restore
#line 41 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                           Write(nameof(Model.FkCulture));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n            const $FkLayout = $form.getElement(\"");
#nullable restore
#line 42 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                          Write(nameof(Model.FkLayout));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\");\n            const $FkView = $form.getElement(\"");
#nullable restore
#line 43 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                         Write(nameof(Model.FkView));

#line default
#line hidden
#nullable disable
                    // formData is read once. When app.debug is truthy and formData is falsy, the
                    // debugger statement pauses. When formData is falsy, the whole refill block is
                    // skipped and the dropdowns keep whatever options they already had.
                    WriteLiteral(@""");
            const formData = $form.formData();
            
            if (!!app.debug && !!!formData) debugger;
            
            // TODO: fill form with formData
            if (!!formData) {
                $FkDomain
                    .empty()
                    .append(""<option/>"")
                    .append(formData[""");
#nullable restore
#line 52 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                     // Each dropdown is emptied, given a leading blank option,
                                     // then filled from a formData list keyed by a model property
                                     // name. For example, FkDomain is filled from
                                     // formData["Domains"]. If any key is missing, asOptions is
                                     // called on undefined and throws, and the close and update
                                     // handlers further down are never bound.
                                     Write(nameof(Model.Domains));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"].asOptions({\n                        \"text\": \"");
#nullable restore
#line 53 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                            // The object given to asOptions names, by CmsOption property, which
                            // item field supplies the option text and which supplies the value.
                            // For domains the text comes from Name and the value from Id.
                            Write(nameof(CmsOption.Name));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                        \"value\": \"");
#nullable restore
#line 54 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                              Write(nameof(CmsOption.Id));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"\n                    }));\n\n                $FkDomainDns\n                    .empty()\n                    .append(\"<option/>\")\n                    .append(formData[\"");
#nullable restore
#line 60 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                     Write(nameof(Model.DomainsDns));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"].asOptions({\n                        \"text\": \"");
#nullable restore
#line 61 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                            // DNS entries take their option text from Dns instead of Name, and
                            // their value still comes from Id.
                            Write(nameof(CmsOption.Dns));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                        \"value\": \"");
#nullable restore
#line 62 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                              Write(nameof(CmsOption.Id));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"\n                    }));\n\n                $FkAuthorizationAccess\n                    .empty()\n                    .append(\"<option/>\")\n                    .append(formData[\"");
#nullable restore
#line 68 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                     Write(nameof(Model.Authorization));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"].asOptions({\n                        \"text\": \"");
#nullable restore
#line 69 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                            // The authorization list takes its option text from Label, as the
                            // culture list does.
                            Write(nameof(CmsOption.Label));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                        \"value\": \"");
#nullable restore
#line 70 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                              Write(nameof(CmsOption.Id));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"\n                    }));\n\n                $FkCulture\n                    .empty()\n                    .append(\"<option/>\")\n                    .append(formData[\"");
#nullable restore
#line 76 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                     // The culture key is the singular Culture, as written in
                                     // nameof(Model.Culture). The key formData carries must be
                                     // exactly this string.
                                     Write(nameof(Model.Culture));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"].asOptions({\n                        \"text\": \"");
#nullable restore
#line 77 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                            Write(nameof(CmsOption.Label));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                        \"value\": \"");
#nullable restore
#line 78 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                              Write(nameof(CmsOption.Id));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"\n                    }));\n\n                $FkLayout\n                    .empty()\n                    .append(\"<option/>\")\n                    .append(formData[\"");
#nullable restore
#line 84 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                     Write(nameof(Model.Layout));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"].asOptions({\n                        \"text\": \"");
#nullable restore
#line 85 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                            // The layout and view lists take their option text from Description.
                            // All six lists use Id as the option value.
                            Write(nameof(CmsOption.Description));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                        \"value\": \"");
#nullable restore
#line 86 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                              Write(nameof(CmsOption.Id));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"\n                    }));\n\n                $FkView\n                    .empty()\n                    .append(\"<option/>\")\n                    .append(formData[\"");
#nullable restore
#line 92 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                                     // The view list key is the plural Views, while the culture
                                     // and layout keys are singular. Each key must match a
                                     // property present in formData.
                                     Write(nameof(Model.Views));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"].asOptions({\n                        \"text\": \"");
#nullable restore
#line 93 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                            Write(nameof(CmsOption.Description));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                        \"value\": \"");
#nullable restore
#line 94 "/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"
                              Write(nameof(CmsOption.Id));

#line default
#line hidden
#nullable disable
                    // The close link triggers close with no extra arguments. The update link
                    // passes an options object with validateForm: true to setClick and triggers
                    // close with [true], so listeners can tell an update from a cancel by that
                    // extra argument.
                    WriteLiteral("\"\n                    }));\n            }\n            \n            $form.find(\"#bttnClose\").setClick(() => $form.trigger(\"close\"));\n\n            $form.find(\"#bttnUpdate\").setClick({ validateForm: true }, () => $form.trigger(\"close\", [true]));\n        });\n    ");
                }
                );
                // A new helper instance is created on each render. Its Type is assigned before
                // RunAsync so the helper sees it.
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // Only when no helper has supplied content does the script body delegate run here
                // and become the content.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Popping restores the form's context into the shared field. The final Write of
                // the form output reads that field, so without this pop it would write the
                // script's context instead.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\n");
            }
            );
            // At this point the form body has not been rendered yet. It renders in
            // SetOutputContentAsync below, after this helper's RunAsync.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // The body delegate, including every field row and the nested script, runs inside this
            // branch.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the complete form, including the buffered field rows, the script and any
            // end-of-form content.
            Write(__tagHelperExecutionContext.Output);
            // This final pop leaves the shared field null, because no tag encloses the form.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Set by the view activator before ExecuteAsync. The default! only silences nullability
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
        /// Typed to NodeProfileModel, so the Cms field helpers receive strongly typed expressions
        /// such as m =&gt; m.FkDomain.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<QuaraNo.Cms.Nodes.NodeProfileModel> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
