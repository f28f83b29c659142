/*
 * Renders the editor form for one CMS node, together with the inline browser script that drives
 * it. ExecuteAsync writes the script dependencies first. It then opens a form element through a
 * tag helper scope whose body emits hidden key fields, labeled inputs and an inner script element.
 * Both elements share the single __tagHelperExecutionContext field: the script scope replaces it
 * inside the form body, and End restores the enclosing form context before the form helper writes
 * its output. In the browser, the script fills dropdowns from the form's data, shows or hides
 * fields by content type, manages the file and profile lists, and posts delete, preview and save
 * requests.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Portal_Views_CmsNodes_Forms_NodeEditor), @"mvc.1.0.view", @"/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Diagnostics;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using QuaraNo.Cms;
    using QuaraNo.Cms.Entities;
    using QuaraNo.Cms.Html;
    using QuaraNo.Cms.Nodes;
    using QuaraNo.Cms.Portal;
    using QuaraNo.Cms.Portal.Common.Asset;
    using QuaraNo.Cms.Portal.Controllers;
    using QuaraNo.Cms.Portal.Nodes;
    using QuaraNo.Common.Extensions;
    #line default
    #line hidden

    #nullable restore
    /// <summary>
    /// Each of these attributes pairs a view path with a SHA-256 digest of that file's source, so
    /// the hosting layer can compare them against the current files. Change none of these values by
    /// hand.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"b16920859fc5a109e85601e6134c7bccc4827c689779e76da7f92ca38fb74bad", @"/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"f9bc2a8da9de375ba8fd2b18df3d873ff2df7ab80b08f2513edae390c5e74c90", @"/Portal/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"01911eb6960f3afe89af31765a828eb3ab799d2c5955462277abb1dd7bdf4903", @"/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Portal_Views_CmsNodes_Forms_NodeEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<QuaraNo.Cms.Nodes.NodeModel>
    {
        /// <summary>
        /// Static and shared by every render of this page. At 1037 its value becomes the script
        /// helper's Type, and at 1038 it is registered as a tag helper attribute so it is written
        /// onto the emitted script tag.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// The form's class attribute is wrapped in an HtmlString, so the value is written as is
        /// and not encoded again. It is attached only after the form body delegate has been defined
        /// (see 1051). The trackChanges class is presumably what the client side uses for change
        /// tracking, but nothing shown here reads it.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("editor trackChanges"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds whichever tag helper element is currently open. Begin at 85 sets it to the form,
        /// and Begin at 177 swaps it to the script while the form body runs. Each End pops back to
        /// the enclosing element, so code after an End sees the outer context again.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// A single runner per page instance. Each RunAsync call below runs all helpers registered
        /// on the context passed to it, in their order.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Lazily creates the scope manager on first access. It is built with the page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope, so each tag helper body writes
        /// into its own buffer instead of straight into the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The first Begin call creates the manager; every later access reuses the same
                // instance, which keeps the nested form and script scopes on one stack.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// These hold the helper instances created at 1035 and 1049 through CreateTagHelper, so
        /// each element gets a fresh helper activated by the page.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in document order. The form body and the script body are async lambdas
        /// that are stored, not run, when Begin is called. They run only when their helper's
        /// content is requested, at 1042 and 1055.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each RequiresScript result is written into the page before the form markup. The
            // inline script relies on client plugins such as formHandler, placeHolderAutoComplete,
            // uploadElement and itemList, which this list is meant to supply ahead of it.
            Write(Html.RequiresScript(eClientScript.Core));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.JsEncoder));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.OverlayWrapper));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.FormHandler));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.JsCookie));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.JsonHelper));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.FormValidation));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.JList));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.PlaceholderAutoComplete));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.UploadElement));
            WriteLiteral("\n");
            // This dependency is passed as an NpmPackage value rather than an eClientScript
            // member, so it goes through a different RequiresScript overload.
            Write(Html.RequiresScript(NpmPackage.ServerToWebClientNode));
            WriteLiteral("\n");
            // Read once, before the form scope opens. The script body closure captures it, and at
            // 522 the number is written raw into the upload element's maxFileSize option.
            var maxRequestSize = RequestContext.MaxRequestSize();

            // Opens the form element scope. The long string is the element's unique key within
            // this page. The lambda holds the whole form body, including the nested script scope,
            // and it runs only later, when the form helper's content is produced at 1055.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b16920859fc5a109e85601e6134c7bccc4827c689779e76da7f92ca38fb74bad17094", async() => {
                WriteLiteral("\n    ");
                // Id, PkId and Prio go back to the server as hidden fields. The save handler reads
                // PkId: a value of exactly null marks a root node, which must carry a domain
                // profile.
                Write(Html.CmsHidden(x => x.Id));
                WriteLiteral("\n    ");
                Write(Html.CmsHidden(x => x.PkId));
                WriteLiteral("\n    ");
                Write(Html.CmsHidden(x => x.Prio));
                // The ids bttnClose, bttnSave, bttnPreview and bttnDelete in this markup are
                // exactly what the script binds to. bttnDelete starts out with the hide class, and
                // the permission check decides whether it becomes visible.
                WriteLiteral("\n    \n    <div class=\"panel\">\n        <div class=\"scroll-panel\">\n            <div class=\"filter\">\n                <div class=\"flex-row flex-row-margin-bottom\">\n                    <div class=\"shrink\">\n                        <div class=\"button-bar\">\n                            <a href=\"#\" id=\"bttnClose\" title=\"Close\"><i class=\"icon-cancel\"></i></a>\n                            <a href=\"#\" id=\"bttnSave\" title=\"Save\"><i class=\"icon-ok\"></i></a>\n                        </div>\n                    </div>\n                    \n                    <div class=\"shrink\">\n                        <div class=\"button-bar\">\n                            <a href=\"#\" id=\"bttnPreview\" title=\"Preview\"><i class=\"icon-eye\"></i></a>\n                        </div>\n                    </div>\n                \n                    <div></div>\n                \n                    <div class=\"shrink\">\n                        <div class=\"button-bar\">\n                            <a href=\"#\" id=\"bttnDelete\" title=\"Delete\" class=\"hide fbicon-icon-delete\"><i class=\"icon-trash\"></i></a>\n                        </div>\n                    </div>\n                </div>\n            </div>\n            \n            <ul class=\"form\">\n                <li class=\"group\">\n                    <ul>\n                        <li>");
                Write(Html.CmsLabelFor(m => m.ContentType));
                WriteLiteral("<span>");
                // The server supplies the option list for ContentType. The script then disables
                // options missing from formData.ContentTypes and re-derives every field's
                // visibility whenever this value changes.
                Write(Html.CmsDropDownList(m => m.ContentType));
                WriteLiteral("</span></li>\n                        <li>");
                Write(Html.CmsLabelFor(m => m.FkActionUrl));
                WriteLiteral("<span>");
                // When formData.Actions is present, the script replaces these server options with
                // a blank option followed by the actions, so the list starts with nothing
                // selected.
                Write(Html.CmsDropDownList(m => m.FkActionUrl, new {required = "required"}));
                WriteLiteral("</span></li>\n                        <li>");
                Write(Html.CmsLabelFor(m => m.ReferenceNode));
                WriteLiteral("\n                            <span>\n                                <div class=\"barcontainer\">\n                                    <div class=\"bc right\">");
                // The search button only triggers a search event on the ReferenceNode list (see
                // 868). The list itself becomes a single-item picker at 761.
                Write(Html.FancyButton("bttnSearchNode", "Search node", FancyButtonIcon.Search, "iconOnly"));
                WriteLiteral("</div>\n                                    <div class=\"bc remaining\">");
                Write(Html.CmsUnsortedList(m => m.ReferenceNode));
                WriteLiteral("</div>\n                                </div>\n                            </span>\n                        </li>\n                    </ul>\n                </li>\n                \n                <li class=\"separator\"></li>\n            </ul>\n\n            <ul class=\"form\">\n                <li class=\"full-width\">");
                Write(Html.CmsLabelFor(m => m.Title));
                WriteLiteral("<span>");
                // Title is required. It is also the source the save handler uses to build Url when
                // Url is left blank.
                Write(Html.CmsTextBox(m => m.Title, new {required = "required"}));
                WriteLiteral("</span></li>\n            </ul>\n            <ul class=\"form\">\n                <li>");
                Write(Html.CmsLabelFor(m => m.TitleMenu));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.TitleMenu, new {required = "required"}));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Label));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.Label));
                WriteLiteral("</span></li>\n            </ul>\n            \n            <ul class=\"form full-width\">\n                <li class=\"full-width\">");
                Write(Html.CmsLabelFor(m => m.Article));
                WriteLiteral("<span>");
                Write(Html.CmsTextarea(m => m.Article, new {large = "large"}));
                WriteLiteral("</span></li>\n                <li class=\"full-width\">");
                Write(Html.CmsLabelFor(m => m.ArticleShort));
                WriteLiteral("<span>");
                Write(Html.CmsTextarea(m => m.ArticleShort, new {small = "small"}));
                WriteLiteral("</span></li>\n            </ul>\n            \n            <ul class=\"form\">\n                <li>");
                Write(Html.CmsLabelFor(m => m.ArticleFormat));
                WriteLiteral("<span>");
                // ArticleFormat and State (137) take their options from the enum values through
                // SelectList().FromEnum. The script later lists both ids in the
                // permission-controlled elements.
                Write(Html.CmsDropDownList(m => m.ArticleFormat, Html.SelectList().FromEnum<eNodeArticleFormat>()));
                // The LinkOrView id sits on the li rather than on the input. The visibility loop
                // therefore toggles the hide class on the whole row and never disables the input
                // itself.
                WriteLiteral("</span></li>\n                <li id=\"LinkOrView\" class=\"full-width\">");
                Write(Html.CmsLabelFor(m => m.RelativePathToView));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.RelativePathToView, new {required = "required"}));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.State));
                WriteLiteral("<span>");
                Write(Html.CmsDropDownList(m => m.State, Html.SelectList().FromEnum<eNodeState>()));
                WriteLiteral("</span></li>\n            </ul>\n            \n            <ul class=\"form\">\n                <li class=\"full-width\">\n                    <span><ul class=\"autoload flexrows full-width\"><li class=\"header\"><span>Layout</span></li></ul></span>\n                </li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.FkView));
                WriteLiteral("<span>");
                // The FkView options may be replaced client-side from formData.Views, mapping
                // Description to the option text and Id to the option value.
                Write(Html.CmsDropDownList(m => m.FkView));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.ClassID));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.ClassID));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Icon));
                WriteLiteral("<span>");
                // The Icon options are rebuilt from formData.Icons when that data exists. Each
                // option's value is the entry's index or key, and its text is the entry.
                Write(Html.CmsDropDownList(m => m.Icon));
                WriteLiteral("</span></li>\n            </ul>\n                \n            <ul class=\"form\">\n                <li class=\"full-width\">\n                    <span><ul class=\"autoload flexrows full-width\"><li class=\"header\"><span>Seo</span></li></ul></span>\n                </li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Url));
                WriteLiteral("<span>");
                // Url may be left empty. At save time it is filled from Title.safeUrl(), for
                // example when the title is typed and the Url box is blank.
                Write(Html.CmsTextBox(m => m.Url));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Description));
                WriteLiteral("<span>");
                Write(Html.CmsTextBox(m => m.Description));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.Tags));
                WriteLiteral("<span>");
                // Tags gets an autocomplete bound to the SearchTags action at 236.
                Write(Html.CmsTextBox(m => m.Tags));
                WriteLiteral("</span></li>\n                <li>");
                Write(Html.CmsLabelFor(m => m.DontAllowIndexing));
                WriteLiteral("<span>");
                Write(Html.CmsCheckBox(m => m.DontAllowIndexing));
                // The ids fileContainer and profileContainer (171) are keys in the visibility map.
                // Because they sit on li elements, switching them off hides the whole group
                // instead of disabling the inputs.
                WriteLiteral("</span></li>\n\n                <li class=\"separator\"></li>\n\n                <li class=\"group full-width\" id=\"fileContainer\">\n                    <ul>\n                        <li>\n                            <span><ul class=\"autoload flexrows full-width\"><li class=\"header\"><span>Files</span></li></ul></span>\n                        </li>\n                        <li>\n");
                WriteLiteral("                            <span class=\"flex-row\">\n                                ");
                // This list is turned into an item list with upload, default-marking, download and
                // drag sorting. When it has no items, a dummy row is added that opens the upload
                // dialog.
                Write(Html.CmsUnsortedList(m => m.Files));
                WriteLiteral("\n                                ");
                Write(Html.FancyButton("bttnUploadFile", "Upload file", FancyButtonIcon.Upload, "iconOnly shrink"));
                WriteLiteral("\n                            </span>\n                        </li>\n                    </ul>\n                </li>\n\n                <li class=\"full-width group\" id=\"profileContainer\">\n                    <ul>\n                        <li>\n                            <span><ul class=\"autoload flexrows full-width\"><li class=\"header\"><span>Profiles</span></li></ul></span>\n                        </li>\n                        <li>\n");
                WriteLiteral("                            <span class=\"flex-row\">\n                                ");
                Write(Html.CmsUnsortedList(m => m.Profiles));
                WriteLiteral("\n                                ");
                // addProfile is passed as the profile list's newButtonElement, and the empty-list
                // dummy row clicks it. It reuses the upload icon.
                Write(Html.FancyButton("addProfile", "Add profile", FancyButtonIcon.Upload, "iconOnly shrink"));
                WriteLiteral("\n                            </span>\n                        </li>\n                    </ul>\n                </li>\n            </ul>\n        </div>\n    </div>\n\n    ");
                // Opens the script scope inside the form body, under its own unique key. From here
                // until End at 1045, __tagHelperExecutionContext refers to the script element.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b16920859fc5a109e85601e6134c7bccc4827c689779e76da7f92ca38fb74bad36599", async() => {
                    // The script runs on DOM ready. Because of "use strict", an assignment to an
                    // undeclared name throws instead of creating a global.
                    WriteLiteral(@"
        ""use strict"";
        
        $(function () {
            const $form = $('");
                    // ScriptUID("form") writes the selector string between the quotes, and $form
                    // is resolved from it. Every later lookup is scoped to $form, so another
                    // editor on the same page is not touched.
                    Write(Html.ScriptUID("form"));
                    // formData is the data attached to the form. isNew is true only when the form
                    // handler's options exist and have isNew set, and it keeps the delete button
                    // hidden for new nodes.
                    WriteLiteral(@"');
            const formData = $form.formData();
            const options = $form.formHandler().options;
            const isNew = !!options && !!options.isNew;
            
            if (!!formData && formData.Views){
                $form.getElement(""");
#nullable restore
#line 208 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                          // nameof writes the model property name as a literal, for example
                          // FkView. Renaming the property in the model therefore also renames the
                          // element id that the script looks up.
                          Write(nameof(Model.FkView));

#line default
#line hidden
#nullable disable
                    // The blank option goes first so a node without a view shows no selection. The
                    // rest comes from asOptions over formData.Views. Without Views the
                    // server-rendered options stay as they were.
                    WriteLiteral(@""")
                    .empty()
                    .append(""<option/>"")
                    .append(formData.Views.asOptions({ text: ""Description"", value: ""Id"" }));
            }
            
            if (!!formData && formData.Actions) {
                $form.getElement(""");
#nullable restore
#line 213 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                          Write(nameof(Model.FkActionUrl));

#line default
#line hidden
#nullable disable
                    // Actions repopulates FkActionUrl the same way. Icons then uses $.each, so an
                    // array ["a","b"] yields options valued "0" and "1", while an object yields
                    // its keys as values and its entries as text.
                    WriteLiteral(@""")
                    .empty()
                    .append(""<option/>"")
                    .append(formData.Actions.asOptions({ text: ""Description"", value: ""Id"" }));
            }
            
            if (!!formData && formData.Icons) {
                let $icons = $form.find(""#Icon"")
                    .empty()
                    .append(""<option/>"");
                $.each(formData.Icons, function (index, item) { 
                    $icons.append($(""<option/>"").text(item).attr(""value"", index)); 
                });
            }
    
            $form.getElement(""");
#nullable restore
#line 231 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                          Write(nameof(Model.Tags));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\").placeHolderAutoComplete({\n                url: \"");
#nullable restore
#line 232 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                 // Url.Action only uses the lambda to find the SearchTags route, so the null
                 // argument adds nothing to the generated URL.
                 Write(Url.Action((CmsNodesController c) => c.SearchTags(null)));

#line default
#line hidden
#nullable disable
                    // allowedContentType becomes false when formData or ContentTypes is missing,
                    // and then no option is disabled. With ContentTypes ["Faq","Orm"], an option
                    // valued "ExternalUrl" is disabled and greyed, while the empty-valued option
                    // is always left enabled. map serves only as a loop here.
                    WriteLiteral(@"""
            });
    
            // List article must not be selected in this CMS
            const allowedContentType = !!formData && formData.ContentTypes;
            $form.find(""#ContentType > option"").map(function () { 
                var $me = $(this), 
                    value = $me.val();
                value && allowedContentType && allowedContentType.indexOf(value) < 0 && 
                    $me.toggleClass(""disabled"", true).prop(""disabled"", true);
                return $me;
            });
            
            $form
                .find(""#");
#nullable restore
#line 269 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                  // ContentType gets custom serialize and set-value handlers. set-value triggers
                  // change, so loading a saved node's value re-applies the visibility rules just
                  // as picking a new type by hand does.
                  Write(nameof(Model.ContentType));

#line default
#line hidden
#nullable disable
                    // Each key in defaulVisible is an element id. A key true on an li shows that
                    // row. On an input, false disables the field, adds dontserialize so the form
                    // handler leaves it out, and hides the enclosing li. Ids absent from the map
                    // keep their current state.
                    WriteLiteral(@""")
                .addClass(""formHandlerSerializable"")
                .on(""serialize"", function (event) {
                    event.preventDefault();
                    event.stopPropagation();
                    return $(this).val();
                })
                .on(""set-value"", function (event, value) {
                    event.preventDefault();
                    event.stopPropagation();
                    $(this).val(value).trigger(""change"");
                })
                .on(""change"", function () {
                    const $me = $(this);
                    //var $form = $me.closest(""form"");
                    let preview = true;
                    let defaulVisible = {
                        Url: true,
                        FkActionUrl: false,
                        FkView: false,
                        ReferenceNode: false,
                        Title: true,
                        TitleMenu: true,
                        Article: true,
                        ArticleShort: ");
                    WriteLiteral(@"false,
                        LinkOrView: false,
                        fileContainer: true,
                        profileContainer: true,
                        ArticleFormat: true,
                        Description: false,
                        Tags: false,
                        State: true,
                        DontAllowIndexing: true,
                        // HttpsRequired: false
                    };
    
                    var visible;
    
                    switch ($me.val()) {
                        case """);
#nullable restore
#line 315 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           // Case labels are written from the enum names, so they match the option
                           // values. RouteToController hides preview and most content fields, but
                           // keeps Title, FkView and State visible and enables FkView.
                           Write(eNodeContentType.RouteToController.ToString());

#line default
#line hidden
#nullable disable
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { 
                                Icon: false, 
                                Label: false, 
                                ClassID: false,
                                ReferenceNode: false, 
                                Url: false, 
                                LinkOrView: false,
                                FkView: true, 
                                Title: true, 
                                TitleMenu: false, 
                                Article: false,
                                fileContainer: false, 
                                profileContainer: false,
                                ArticleFormat: false,
                                State: true,
                                DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 336 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.FilesAsFolder.ToString());

#line default
#line hidden
#nullable disable
                    // FilesAsFolder shows Icon, Label, Url, LinkOrView, Title and TitleMenu and
                    // hides the article, file and profile groups.
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { 
                                Icon: true, 
                                Label: true, 
                                ClassID: false, 
                                ReferenceNode: false,
                                Url: true, 
                                LinkOrView: true,  
                                Title: true,
                                TitleMenu: true, 
                                Article: false,
                                ArticleShort: false,
                                ArticleFormat: false,
                                fileContainer: false,
                                profileContainer: false, 
                                State: true, 
                                DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 356 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.ReferenceNode.ToString());

#line default
#line hidden
#nullable disable
                    // ReferenceNode overrides every other default-true key to false. Combined with
                    // the false defaults, that leaves ReferenceNode as the only field shown.
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { Icon: false, Label: false, ClassID: false, ReferenceNode: true, Url: false, Title: false, TitleMenu: false, Article: false, fileContainer: false, profileContainer: false, ArticleFormat: false, State: false, DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 360 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.RouteToAction.ToString());

#line default
#line hidden
#nullable disable
                    // RouteToAction keeps TitleMenu and State visible. From defaulVisible it also
                    // keeps FkActionUrl false, because this override does not mention it.
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { Url: false, Article: false, fileContainer: false, ArticleFormat: false, profileContainer: false, Title: false, DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 364 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.ExternalUrl.ToString());

#line default
#line hidden
#nullable disable
                    // ExternalUrl hides Url, Title, Article, ArticleFormat and the file group but
                    // keeps the profile group. Preview is hidden.
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { Url: false, Article: false, fileContainer: false, ArticleFormat: false, Title: false, HttpsRequired: true });
                            break;
                        case """);
#nullable restore
#line 368 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.LocalFile.ToString());

#line default
#line hidden
#nullable disable
                    // LocalFile breaks straight away. preview stays true and no visibility map is
                    // assigned.
                    WriteLiteral(@""":
                            break;
                        case """);
#nullable restore
#line 370 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.Faq.ToString());

#line default
#line hidden
#nullable disable
                    // Faq is the only case shown that turns Description on while also turning
                    // LinkOrView on and keeping the file group.
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { Description: true, Url: false, Article: false, LinkOrView: true, ArticleFormat: false, fileContainer: true, profileContainer: false, Title: false, DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 374 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.ExternalFeed.ToString());

#line default
#line hidden
#nullable disable
                    // ExternalFeed keeps preview true, unlike the cases before it, and keeps
                    // Article and the file group from the defaults.
                    WriteLiteral(@""":
                            visible = $.extend({}, defaulVisible, { profileContainer: false, Title: false, ArticleFormat: false, FkView: false, HttpsRequired: true });
                            break;
                        case """);
#nullable restore
#line 377 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.DynamicNode.ToString());

#line default
#line hidden
#nullable disable
                    // DynamicNode keeps preview and the article fields but hides Url, TitleMenu
                    // and the profile group.
                    WriteLiteral(@""":
                            visible = $.extend({}, defaulVisible, { Url: false, profileContainer: false, TitleMenu: false, DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 380 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.StaticHtmlPath.ToString());

#line default
#line hidden
#nullable disable
                    // StaticHtmlPath hides almost every content field, including State. The
                    // visible ones are TitleMenu and the profile group.
                    WriteLiteral(@""":
                            preview = false;
                            visible = $.extend({}, defaulVisible, { Url: false, Article: false, fileContainer: false, ArticleFormat: false, Title: false, TitleMenu: false, State: false, DontAllowIndexing: false });
                            break;
                        case """);
#nullable restore
#line 383 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.CorporateMedia.ToString());

#line default
#line hidden
#nullable disable
                    // CorporateMedia turns FkView, Description, Tags and FkActionUrl on and hides
                    // Url.
                    WriteLiteral(@""":
                            visible = $.extend({}, defaulVisible, { FkView: true, Description: true, Tags: true, HttpsRequired: true, Url: false, FkActionUrl: true });
                            break;
                        case """);
#nullable restore
#line 385 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           Write(eNodeContentType.Orm.ToString());

#line default
#line hidden
#nullable disable
                    WriteLiteral("\":\n                        case \"");
#nullable restore
#line 386 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                           // Orm falls through into MediaGallery and then into default, so all
                           // three share one map. So does any value without its own case, such as
                           // the blank option.
                           Write(eNodeContentType.MediaGallery.ToString());

#line default
#line hidden
#nullable disable
                    // The default case adds FkView, Description, Tags and ArticleShort to the
                    // defaults. After the switch, the preview button is hidden when preview is
                    // false, and each key in the map is then applied to its element. Keys that
                    // match no element are skipped.
                    WriteLiteral(@""":
                        default:
                            visible = $.extend({}, defaulVisible, { FkView: true, Description: true, Tags: true, HttpsRequired: true, ArticleShort: true });
                            break;
                    }
    
                    $form.find(""#bttnPreview"").toggleClass(""hide"", !preview);
    
                    // for every property in visible
                    $.each(visible, function (key, value) {
                        var $el = $form.find('#' + key);
                        
                        if ($el.length === 0) { return; }
    
                        if ($el.is(""li"")) {
                            $el.toggleClass(""hide"", !value);
                        } else {
                            $el.prop(""disabled"", value == false);
                            
                            if (value == true) {
                                $el.removeClass(""dontserialize"").closest(""li"").removeClass(""hide"");
                            } else {
                                $el.addClass(""dontserialize"").closest(""li"").addClass(""hide"");
                            }
                        }
                    });
                });
    
");
                    // The whole form acts as the drop zone. With singleFileUploads false, several
                    // selected files can travel in one request, and the response's Data array is
                    // handled item by item in onDone.
                    WriteLiteral("            $form.find(\"#bttnUploadFile\").uploadElement({\n                url: \"");
#nullable restore
#line 425 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                 Write(Url.Action((UploadController c) => c.UploadTempFile(null)));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@""",
                dropZone: $form,
                singleFileUploads: false,
                maxFileSize: ");
#nullable restore
#line 427 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                        // The limit is the request size read at 83, written without quotes as a
                        // number.
                        Write(maxRequestSize);

#line default
#line hidden
#nullable disable
                    // onStart greys the form and resets the first progress bar inside
                    // div.bodySpace to 1%. onProgress clamps its input to 0 through 100, so 130
                    // renders as 100% and -5 as 0%. onFinish removes both effects again.
                    WriteLiteral(@",
                accept: ""*/*"", //image/gif, image/jpeg, image/jpg, image/bmp, image/tiff, application/pdf, image/png"",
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
                    $.each(response.Data, function (index, item) {
                        let filename = item.Filename.toLowerCase();

                        // 'Delete' existing with the same name
                        $form.find(""#");
#nullable restore
#line 453 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                  // Names are compared case-insensitively. An upload "report.pdf"
                                  // therefore marks an existing "Report.PDF" row with the deleted
                                  // class, without removing it. The dummy row is excluded from the
                                  // search.
                                  Write(nameof(Model.Files));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@" > li:not(.dummy)"")
                            .each(function () {
                                if (filename == ($(this).dataSource().Filename || """").toLowerCase()) { $(this).addClass(""deleted""); }
                            });

                        // Append file
                        $form.find(""#");
#nullable restore
#line 457 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                  Write(nameof(Model.Files));

#line default
#line hidden
#nullable disable
                    // The uploaded item is appended through the list's append event. As a result,
                    // a file uploaded again appears as a new row next to the struck-through old
                    // one.
                    WriteLiteral("\").trigger(\"append\", [item]);\n                    });\n                },\n                onFinish: function() {\n                    $form.removeClass(\"disabled\");\n                    $(\"div.bodySpace\")\n                        .find(\".progressbar\")\n                        .eq(0)\n                        .addClass(\"hide\");\n                }\n            });\n    \n            // Files\n            $form.find(\"#");
#nullable restore
#line 471 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                  Write(nameof(Model.Files));

#line default
#line hidden
#nullable disable
                    // toggle-default bubbles up from the star button inside a row. event.target's
                    // closest li tells which row was clicked, and stopping propagation keeps the
                    // event from reaching the form's own handlers.
                    WriteLiteral(@""")
                .on(""toggle-default"", function(event) {
                    event.preventDefault();
                    event.stopPropagation();

                    const $me = $(this);
                    const $clickedItem = $(event.target).closest(""li"");
                    
                    $me.find(""li"").each(function() {
                        let isClicked = $(this).is($clickedItem);
                        let data = $(this).dataSource();
                        let value = !!isClicked && !data[""");
#nullable restore
#line 480 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                   // Each row becomes default only if it was the one clicked and
                                   // was not default before. If A is default and B is clicked, A
                                   // becomes false and B true. Clicking B again clears every row,
                                   // so at most one file is ever default.
                                   Write(nameof(NodeFileModel.IsDefault));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"""]; // toggle
                        
                        data[""");
#nullable restore
#line 482 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                        Write(nameof(NodeFileModel.IsDefault));

#line default
#line hidden
#nullable disable
                    // The hover menu's edit button forwards a click to its row, which opens the
                    // item's overlay form. The star triggers toggle-default on the anchor, so the
                    // event's target lies inside the clicked row.
                    WriteLiteral(@"""] = value;
                        $(this).toggleClass(""default"", !!value);
                    });
                })
                .itemList({
                    onBeforeAdd: function ($element) { $element.find("".dummy"").remove(); },
                    template: [
                        // TODO: Add drag handle
                        function(data) {
                            return $(""<span class='hoverMenu' />"")
                                .append($(""<a href='#' class='button'><i class='icon-edit'></i></a>"").setClick(function(event) {
                                    $(this).closest(""li"").trigger(""click"");
                                }))
                                .append($(""<a href='#' class='button'><i class='icon-star-empty' /></a>"").setClick(function (event) {
                                    $(this).trigger(""toggle-default"");
                                }))
                                .append($(""<a href='#' class='button'><i class='icon-download-cloud' /></a>"")
    ");
                    // The download button is hidden while the item has no Id, for example a fresh
                    // upload that has not been saved yet.
                    WriteLiteral("                                .toggleClass(\"hide\", !!!data.Id)\n                                    .setClick(function (event) {\n                                        const $me = $(this).closest(\"li\");\n    \n                                        app.ajax({\n                                            url: \"");
#nullable restore
#line 508 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                     Write(Url.Action((CmsNodesController c) => c.StructureDownloadMedia(null)));

#line default
#line hidden
#nullable disable
                    // The request sends the row's data plus FkNode, taken from the form's Id or
                    // null for an unsaved node. On success, the returned Redirect is handed to
                    // downloadInlineOrAttached. The cancel button toggles the deleted class, so
                    // removing a row can be undone before saving.
                    WriteLiteral(@""",
                                            data: $.extend({}, $me.dataSource(), { FkNode: ($form.dataSource().Id || null) }),
                                            onSucces: function (response) {
                                                app.downloadInlineOrAttached(response.Redirect);
                                            },
                                            onError: function (response) {
                                                app.alertBox(""Oops"", response.Error || ""An unknown error occured"", ""warning"");
                                            }
                                        });
                                    }))
                                .append($(""<a href='#' class='button'><i class='icon-cancel'></i></a>"").setClick(function(event) {
                                    $(this).closest(""li"").toggleClass(""deleted"");
                                }))
                        },
                        function(data) {
                            return $(""<i class='icon-drag'/>"").css({width: ""1%""});
                        },
                        function(data) {
                            // Add filename with optional thumbnail
                            let $span = $(""<span style='width:90%;'/>"").text(data.Filename || '');
                            
                            if (!!data[""");
#nullable restore
#line 533 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                               // Prepend puts each new element first. A hidden file that also has
                               // a thumbnail therefore reads thumbnail, eye-off icon, then
                               // filename.
                               Write(nameof(NodeFileModel.Hidden));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"""]) {
                                $span.prepend($(""<i class='icon-eye-off'/>""));
                            }
                                
                            if (!!data.Thumbnail) {
                                $span.prepend($(""<img class='thumbnail'/>"").attr(""src"", data.Thumbnail));
                            }
    
                            return $span;
                        },
                    ],
                    renderViewDone: function ($li) {
                        let data = $li.dataSource();
                        $li.toggleClass(""error"", !!data.Failed);
                        $li.toggleClass(""default"", !!data[""");
#nullable restore
#line 549 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                              // renderViewDone re-applies the error class from
                                              // Failed and the default class from IsDefault every
                                              // time a row is rendered, so both stay in step with
                                              // the row's data.
                                              Write(nameof(NodeFileModel.IsDefault));

#line default
#line hidden
#nullable disable
                    // renderDone clears old dummies and adds a new one only when no li remains.
                    // onBeforeAdd removes the dummy before a real item arrives, so the dummy never
                    // shows next to real rows.
                    WriteLiteral("\"]);\n                    },\n                    renderDone: function ($element) {\n                        // Add empty item on no data\n                        $element.find(\"li.dummy\").remove();\n                        if ($element.find(\"li\").length === 0) {\n                            $element.append(\n                                $(\"<li/>\")\n                                    .addClass(\"dummy\")\n                                    .append(\"<div/>\")\n                                    .setClick(function (event) {\n                                        $form.find(\"#bttnUploadFile\").trigger(\"click\");\n                                    }));\n                        }\n                    },\n                    overlay: {\n                        formResolver: $form, \n                        additionClasses: \"small\"\n                    },\n                    form: function() { return $form.resolveForm(\"fileDetails\"); }\n                });\n    \n            // Drag the files in order\n            const $files = $fo");
                    WriteLiteral("rm.getElement(\"");
#nullable restore
#line 575 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                          Write(nameof(Model.Files));

#line default
#line hidden
#nullable disable
                    // Sortable gets the raw DOM element from $files[0]. Rows can be dragged only
                    // by their i.icon-drag handle, and only elements with the clickable class can
                    // be moved.
                    WriteLiteral(@""");
            Sortable.create($files[0], {
                handle: ""i.icon-drag"",
                sort: true,
                draggable: "".clickable"",
                // group: 'nested',
                fallbackOnBody: true
            });
    
            // Profiles
            $form.getElement(""");
#nullable restore
#line 585 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
          Write(nameof(Model.Profiles));

#line default
#line hidden
#nullable disable
                    // The profile list mirrors the file list: edit opens the row, cancel toggles
                    // deleted, and an empty list shows a dummy row that clicks addProfile. Profile
                    // rows open the nodeProfileEditor form and receive the editor's current
                    // formData.
                    WriteLiteral("\").itemList({\n                newButtonElement: $form.find(\"a#addProfile\"),\n                onBeforeAdd: function ($element) { $element.find(\".dummy\").remove(); },\n                template: [\n                    function() {\n                        return $(\"<span class=\'hoverMenu\' />\")\n                            .append($(\"<a href=\'#\' class=\'button\'><i class=\'icon-edit\'></i></a>\")\n                                .setClick(function(event) {\n                                    $(this).closest(\"li\").trigger(\"click\");\n                                }))\n                            .append($(\"<a href=\'#\' class=\'button\'><i class=\'icon-cancel\'></i></a>\")\n                                .setClick(function(event) {\n                                    $(this).closest(\"li\").toggleClass(\"deleted\");\n                                }))\n                    },\n                    { data: \"");
#nullable restore
#line 597 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                       Write(nameof(NodeProfileModel.Description));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@""", width: ""100%"" }
                ],
                renderDone: function ($element) {
                    // Add empty item on no data
                    $element.find(""li.dummy"").remove();
                    if ($element.find(""li"").length === 0) {
                        $element.append(
                            $(""<li/>"")
                                .addClass(""dummy"")
                                .append(""<div/>"")
                                .setClick(function (event) {
                                    $form.find(""#addProfile"").trigger(""click"");
                                }));
                    }
                },
                overlay: {
                    formResolver: $form, 
                    additionClasses: ""small""
                },
                formData: function() { return $form.formData(); },
                form: function () { return $form.resolveForm(""nodeProfileEditor""); }
            });
    
            $form.getElement(""");
#nullable restore
#line 625 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
          // Runs the change handler once for the loaded ContentType, so the initial visibility is
          // set before the user touches anything.
          Write(nameof(Model.ContentType));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\").trigger(\"change\");\n\n            $form.getElement(\"");
#nullable restore
#line 627 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
          Write(nameof(Model.ReferenceNode));

#line default
#line hidden
#nullable disable
                    // The reference picker shows FkNode in a 15% column and Description in an 85%
                    // column. Its search opens the NodeReferenceEditor dynamic form.
                    WriteLiteral(@""").singleItemList({
                template: [
                    { width: ""15%"", data: ""FkNode"" },
                    { width: ""85%"", data: ""Description"" }
                ],
                searchForm: ");
#nullable restore
#line 634 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                        Write(Html.DynamicForm("~/Portal/Views/CmsNodes/Forms/NodeReferenceEditor.cshtml"));

#line default
#line hidden
#nullable disable
                    // The confirm dialog stays open with a loader after Confirm, because
                    // closeOnConfirm is false, until swal.close() runs when the request returns.
                    // Cancel returns early without any request.
                    WriteLiteral(@"
            });
    
            const $bttnDelete = $form.find(""#bttnDelete"")
                .addClass(""hide"")
                .setClick(function (event) {
                    const $me = $(this);
                    
                    app.alertBox({
                        title: ""Are you sure?"",
                        text: ""Are you sure you want to delete this node? If there is a link reference by label to this node, the link will be broken. This can't be validated before the delete!"",
                        type: ""warning"",
                        showCancelButton: true,
                        closeOnConfirm: false,
                        confirmButtonColor: ""#DD6B55"",   
                        confirmButtonText: ""Delete"",
                        cancelButtonText: ""Cancel"",
                        showLoaderOnConfirm: true,
                    }, function (isConfirm) {
                        if (!!!isConfirm) return false;
                        
                        $form.formHandler().aja");
                    WriteLiteral("x({\n                            source: $me,\n                            url: (formData && formData.AlternateDeletePath) || \"");
#nullable restore
#line 656 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                      // An AlternateDeletePath in formData takes
                                                      // precedence. Otherwise the StructureNodeDelete
                                                      // route is used, and the placeholder arguments only
                                                      // select the route.
                                                      Write(Url.Action((CmsNodesController c) => c.StructureNodeDelete(CancellationToken.None, null)));

#line default
#line hidden
#nullable disable
                    // On failure the error text, or the unknown-error message, is shown and the
                    // form stays open. On success the form receives close with true.
                    WriteLiteral(@"""
                        }).then(request => {
                            swal.close();

                            if (!request.response.Succes) {
                                app.alertBox(""Oops"", (request.response.Error || app.messages.UnknownError), ""error"");  
                                return false;
                            }
                            
                            $form.trigger(""close"", [true]);
                        });
                    });
                });
    
            const $bttnClose = $form.find(""#bttnClose"").setClick(function (event) {
                $form.trigger(""close"");
            });
    
            // preview
            const $bttnPreview = $form.find(""#bttnPreview"").setClick(function (event) {
                const $me = $(this);

                $form.formHandler().ajax({
                    source: $me,
                    url: (!!formData && formData.AlternatePreviewPath) || """);
#nullable restore
#line 679 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                      // Preview posts through the form handler to
                                                      // AlternatePreviewPath or to PreviewContent. A
                                                      // failed response shows an alert, and nothing is
                                                      // opened.
                                                      Write(Url.Action((CmsNodesController c) => c.PreviewContent(null)));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                }).then(request => {\n                    if (!request.response.Succes) {\n                        app.alertBox(\"Oops\", (request.response.Error || app.messages.UnknownError), \"error\");\n                        return false;\n                    }\n\n                    const response = request.response;\n                    const $preview = ");
#nullable restore
#line 687 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                Write(Html.DynamicForm<NodeHtmlPreviewModel>("~/Portal/Views/CmsNodes/Forms/NodePreview.cshtml"));

#line default
#line hidden
#nullable disable
                    // The NodePreview form is built from response.Data. Its close event closes
                    // only its own overlay, so the editor stays open underneath.
                    WriteLiteral(@"
                        .create({
                            data: response.Data,
                            events: {
                                close: function (event) {
                                    event.preventDefault();
                                    event.stopPropagation();

                                    $(this).overlay().close();
                                }
                            }
                        });

                    // $preview.addClass(""flex-fill full-height"").overlay().show();
                    $preview.addClass(""flex-fill"")
                        .overlay({ autoSize: false, additionClasses: ""full-height"" })
                        .show();
                });
            });
    
            const $bttnSearchNode = $form.find(""#bttnSearchNode"").setClick(function (event) {
                $form.getElement(""");
#nullable restore
#line 711 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                              Write(nameof(Model.ReferenceNode));

#line default
#line hidden
#nullable disable
                    // bttnSearchNode only relays a search event to the reference list, which owns
                    // the search dialog.
                    WriteLiteral("\").trigger(\"search\");\n            });\n    \n            const $bttnSave = $form.find(\"#bttnSave\").setClick(function (event) {\n                const $me = $(this);\n                \n                // Update URL on empty\n                let $url = $form.find(\"#");
#nullable restore
#line 717 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                  Write(Html.ModelPropertyName(m => m.Url));

#line default
#line hidden
#nullable disable
                    // slim() is applied before the length check, so a Url made only of whitespace
                    // also counts as empty and is replaced by Title.safeUrl().
                    WriteLiteral("\");\n                if ($url.val().slim().length === 0) {\n                    $url.val($form.find(\"#");
#nullable restore
#line 719 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(Html.ModelPropertyName(m => m.Title));

#line default
#line hidden
#nullable disable
                    // ResetAndValidate runs before serialize, so an invalid form never builds a
                    // payload or sends a request.
                    WriteLiteral("\").val().safeUrl());\n                }\n\n                if (!$form.ResetAndValidate()) {\n                    return false;\n                }\n                \n                let data = $form.formHandler().serialize();\n                \n                // Validation\n                if (data[\"");
#nullable restore
#line 727 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                     Write(nameof(Model.PkId));

#line default
#line hidden
#nullable disable
                    // The root check applies only when PkId is exactly null. With PkId null and
                    // Profiles [{FkDomain: null}], the filter finds nothing and the error label is
                    // added. With PkId 5, the check is skipped entirely.
                    WriteLiteral("\"] === null &&\n                    (!!!data[\"");
#nullable restore
#line 728 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                         Write(nameof(Model.Profiles));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"] || $(data[\"");
#nullable restore
#line 728 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                          Write(nameof(Model.Profiles));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"]).filter(function() { return this[\"");
#nullable restore
#line 728 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                                                                                   Write(nameof(NodeProfileModel.FkDomain));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\"] !== null; }).length === 0)) \n                {\n                    $form.getElement(\"");
#nullable restore
#line 730 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                          Write(nameof(Model.Profiles));

#line default
#line hidden
#nullable disable
                    // The error label is inserted after the Profiles list and saving stops. A
                    // later attempt that passes this check still leaves the label in place,
                    // because nothing here removes it.
                    WriteLiteral(@""")
                        .addClass(""ControlHasError"")
                        .after(""<label id=\""Title-error\"" class=\""ControlHasError\"" for=\""Profiles\"">A root node requires a domain profile</label>"")
                    return false;
                }
                
                $form.addClass(""disabled-save"").formHandler().ajax({
                    source: $me,
                    url: (!!formData && formData.AlternateSavePath) || """);
#nullable restore
#line 735 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                      // disabled-save is set before the request and
                                                      // removed as soon as it settles, whether it
                                                      // succeeded or failed, so the form cannot stay
                                                      // locked.
                                                      Write(Url.Action((CmsNodesController c) => c.StructureSaveNode(null)));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                }).then(request => {\n                    $form.removeClass(\"disabled-save\");\n                    \n                    if (!request.response.Succes) {\n                        app.alertBox(\"Oops\", (request.response.Error || ");
#nullable restore
#line 739 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                                                                                      Write(Html.ScriptUnknownError());

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"), ""error"");  
                        return false;
                    }
                    
                    $form.trigger(""close"", [true]);
                });
            });
    
            // Make sure the hashcode is update, after filling the tags
            const $elements = $form.find(
                String.join("","", 
                    [
                    ""#");
#nullable restore
#line 749 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      // String.join(",", [...]) turns the ids into one comma-separated selector,
                      // such as "#ContentType,#Label,#Url". A single jQuery set can then disable
                      // them all at once.
                      Write(nameof(Model.ContentType));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 750 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.Label));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 751 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.Url));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 752 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.ClassID));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 753 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.ArticleFormat));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 754 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.FkView));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 755 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.State));

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\n                    \"#");
#nullable restore
#line 756 "/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"
                      Write(nameof(Model.DontAllowIndexing));

#line default
#line hidden
#nullable disable
                    // invalidate runs once when the form opens and again on every change that
                    // bubbles to the form. Without AuthStructureEditor every listed element is disabled, and
                    // delete stays hidden for new nodes either way.
                    WriteLiteral("\",\n                    \"#profileContainer\", \n                    \"#profiles\", \n                    \"#addProfile\"\n                ]));\n            \n            const viewHelper = {\n                invalidate: function() {\n                    let disable = !(!!formData && !!formData.AuthStructureEditor);\n                    \n                    $elements.toggleClass(\"disabled\", disable).prop(\"disabled\", disable);\n                    $bttnDelete.toggleClass(\"hide\", isNew || disable);\n                }\n            };\n            \n            $form.on(\"change\", () => viewHelper.invalidate());\n            viewHelper.invalidate();\n        });\n    ");
                }
                );
                // A fresh ScriptTagHelper is created for this element and added to the script
                // context before its Type is set from the shared static attribute.
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // If no helper replaced the content, SetOutputContentAsync runs the script body
                // delegate to fill it. The element is then written, and End restores the form
                // context.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\n");
            }
            );
            // The form's helper is added to the form context only now, after the body delegate was
            // registered at 85. The class attribute is attached as a plain HTML attribute, not
            // bound to the helper.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                // This is where the whole form body runs, including the nested script scope.
                // Output is written only after the body has filled the content.
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The properties below are injected into the page. RequestContext supplies MaxRequestSize,
        /// Url builds the action URLs, and Html is typed to NodeModel so the m =&gt; m.X lambdas
        /// resolve against the model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public CmsRequestContext RequestContext { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<NodeModel> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
