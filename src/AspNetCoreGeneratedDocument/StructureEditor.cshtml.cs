/*
 * Renders the CMS node structure editor: a wrapper div with a unique id, an overlay panel, a
 * toolbar form with Refresh and New buttons, a form holding the tree container, and an inline
 * script that drives the client side. The server side emits only markup and the values the script
 * needs. Those are the required client scripts, registered form definitions for node editing and
 * extension tabs, enum names for node states and content types, and URLs for loading and saving
 * the hierarchy. On the client, loading fetches the tree, builds nested lists and attaches drag
 * sorting, and each drop posts the whole hierarchy back. Clicking a node opens its editing form in
 * the overlay panel.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Portal_Views_CmsNodes_StructureEditor), @"mvc.1.0.view", @"/Portal/Views/CmsNodes/StructureEditor.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuaraNo.Cms;
    using QuaraNo.Cms.Entities;
    using QuaraNo.Cms.Html;
    using QuaraNo.Cms.Nodes;
    using QuaraNo.Cms.Portal;
    using QuaraNo.Cms.Portal.Common;
    using QuaraNo.Cms.Portal.Common.Asset;
    using QuaraNo.Cms.Portal.Controllers;

    /// <summary>
    /// This metadata ties the class to the same view path named in the assembly-level attribute
    /// above; the two checksum attributes cover the view and its _ViewImports file.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Portal/Views/CmsNodes/StructureEditor.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("Sha256", "2f995e7ab9debda73828dc552a538895ec8738e0ffa88603ea4c44aeb9dcd110", "/Portal/Views/CmsNodes/StructureEditor.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("Sha256", "f9bc2a8da9de375ba8fd2b18df3d873ff2df7ab80b08f2513edae390c5e74c90", "/Portal/_ViewImports.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Portal_Views_CmsNodes_StructureEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        /// <summary>
        /// Shared class="editor" attribute added to both form tag helpers (toolbar and tree), so
        /// both forms render with the same class.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("editor"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Supplies both the ScriptTagHelper.Type value and the emitted type attribute for the
        /// inline script block.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the tag helper element being rendered now; each Begin call replaces it and each
        /// End call restores the enclosing one, so it is valid only between a matching Begin and
        /// End.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first access and reused for the rest of the render; it binds the page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope, so tag helper child content is
        /// captured into its own buffer instead of going straight to the page output.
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
        /// Reassigned with a fresh instance for each form element (toolbar, then tree); only the
        /// latest instance is held here.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom into the response; the only awaits are tag helper runs and
        /// child-content evaluation, so output order matches statement order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The inline script calls registerForm/resolveForm, overlayDetails and
            // Sortable.create, so these script requirements are written ahead of it; each result
            // is passed to Write and rendered in place.
            Write(Html.RequiresScript(eClientScript.DynamicForm));
            WriteLiteral("\n");
            Write(Html.RequiresScript(eClientScript.OverlayDetails));
            WriteLiteral("\n");
            Write(Html.RequiresScript(NpmPackage.SortableJs));
            WriteLiteral("\n");
            // The same value is written as the wrapper's id attribute and into the script's div
            // selector, so every client lookup is scoped to this one wrapper; both uses must read
            // this variable.
            var id = RequestContext.UniqueClientId();
            WriteLiteral("<div");
            BeginWriteAttribute("id", " id=\"", 233, "\"", 241, 1);
            WriteAttributeValue("", 238, id, 238, 3, false);
            EndWriteAttribute();
            // The empty overlay-panel div becomes the overlayDetails widget ($details) where node
            // forms appear; the progressbar div is static markup here.
            WriteLiteral(">\n    <div class=\"overlay-panel\"></div>\n\n    <div class=\"progressbar\">\n        <div></div>\n    </div>\n\n    ");
            // Toolbar form. Refresh reloads the tree; New starts with class hide and becomes
            // visible only when setRoles finds AuthStructureEditor true in the loaded response.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f995e7ab9debda73828dc552a538895ec8738e0ffa88603ea4c44aeb9dcd11014396", async() => {
                WriteLiteral("\n        <div class=\"flex-row\">\n            <div class=\"shrink\">\n                <div class=\"button-bar\">\n                    <a href=\"#\" id=\"bttnRefresh\" title=\"Refresh\">\n                        <i class=\"icon-cw\"></i>\n                    </a>\n                    <a href=\"#\" id=\"bttnNew\" title=\"New\" class=\"hide\">\n                        <i class=\"icon-plus\"></i>\n                    </a>\n                </div>\n            </div>\n            \n            <div></div>\n        </div>\n    ");
            }
            );
            // Attaching RenderAtEndOfFormTagHelper lets content queued for the end of a form be
            // written just before this form's closing tag.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no tag helper replaced the content, the child lambda above runs now to fill it,
            // which is how the inner markup reaches the output.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End must pair with the Begin above; it pops this form's scope so the next element
            // starts from the outer context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\n\n    <div class=\"container\">\n        ");
            // Tree form: its div#structure is the $container that the script fills with nested ol
            // lists and that listens for the clean and set-value events.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f995e7ab9debda73828dc552a538895ec8738e0ffa88603ea4c44aeb9dcd11016025", async() => {
                WriteLiteral("\n            <div id=\"structure\" class=\"tree\"></div>\n        ");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\n    </div>\n\n    ");
            // The inline script goes through ScriptTagHelper; everything written inside this
            // lambda becomes the script body, with server values interleaved via Write.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f995e7ab9debda73828dc552a538895ec8738e0ffa88603ea4c44aeb9dcd11017184", async() => {
                // On DOM ready the script wires its handlers and ends by triggering set-value on
                // the container, which calls loadStructure; the clean event destroys every stored
                // Sortable instance and empties the tree before each rebuild.
                WriteLiteral("\n        \"use strict\";\n        \n        $(function() {\n            const $div = $(\"div#");
                Write(id);
                // With no $form the overlay closes. Otherwise the target width is (body width −
                // 50) × 0.9 when large, or × 0.5, then bucketed: ≤400 sets form-width 400 and
                // forces large, ≤600 sets 600 and forces large, ≤800 sets 800, and anything wider
                // removes the attribute. For example, body 1050 and not large gives 500, so
                // form-width is 600 and the panel opens large; body 1850 gives 900, so there is no
                // form-width and normal size. A resize event fires 200 ms after show.
                WriteLiteral("\");\n            const $container = $div.find(\"div#structure\");\n            const $details = $div.find(\"div.overlay-panel\").overlayDetails();\n            \n" +
                    "            $div.on(\"overlay-panel\", function(event, $form, large) {\n                event.preventDefault();\n                \n" +
                    "                if (!$form) {\n                    $details.toggleClass(\"large\", false).trigger(\"close\");\n                } else {\n" +
                    "                    // Set expected size\n                    var width = ($(\"body\").width() - 50) * (large ? 0.9 : 0.5);\n" +
                    "                    if (width <= 400) {\n                        $form.attr(\"form-width\", 400);\n                        large = true;\n" +
                    "                    } else if (width <= 600) {\n                        $form.attr(\"form-width\", 600);\n                        large = true;\n" +
                    "                    } else if (width <= 800) {\n                        $form.attr(\"form-width\", 800);\n                    } else {\n" +
                    "                        $form.attr(\"form-width\", null);\n                    }\n                    \n" +
                    "                    $details.trigger(\"show\", [$form, function () { \n                        $details.toggleClass(\"large\", large === true);\n" +
                    "                        setTimeout(function () { $(window).trigger(\"resize\"); }, 200); /* ugly wait to wait for load */\n" +
                    "                    }]);\n                }\n            });\n            \n            $div.registerForm(\"fileDetails\", ");
                // Each registerForm binds a name to a form definition built from a view path and
                // model type; showDetails later resolves views by these names, and nodeTabs is the
                // one opened for a clicked or new node.
                Write(Html.DynamicForm<NodeFileModel>("~/Portal/Views/CmsNodes/Forms/FileDetails.cshtml"));
                WriteLiteral(");\n            $div.registerForm(\"nodeTabs\", ");
                Write(Html.DynamicForm<NodeModel>("~/Portal/Views/CmsNodes/Forms/NodeTabs.cshtml"));
                WriteLiteral(");\n            $div.registerForm(\"nodeEditor\", ");
                Write(Html.DynamicForm<NodeModel>("~/Portal/Views/CmsNodes/Forms/NodeEditor.cshtml"));
                WriteLiteral(");\n            $div.registerForm(\"nodeProfileEditor\", ");
                Write(Html.DynamicForm<NodeProfileModel>("~/Portal/Views/CmsNodes/Forms/NodeProfileEditor.cshtml"));
                WriteLiteral(");\n            $div.registerForm(\"listNodeArticleTabsRelated\", ");
                Write(Html.DynamicForm<QuaraNo.Cms.Portal.Nodes.RelatedNodeModel>("~/Portal/Views/CmsNodes/Forms/ListNodeArticleTabsRelated.cshtml"));
                WriteLiteral(");\n            \n");

                // Tabs that extenders contribute for the Content_Page_Outer location are turned
                // into form definitions, each carrying a reference name, and serialized for the
                // client below.
                var tabs = _cmsExtenderService?.GetTabExtensions(CmsExtenderViewLocation.Content_Page_Outer);
                var forms = tabs.GetFormsWithReference(Html);

                WriteLiteral("            const extenders = ");
                // On the client, `|| []` turns a null serialization into an empty list, and each
                // entry is registered under its reference just like the built-in forms.
                Write(Html.Serialize(forms));
                // The forms object holds client state: $list is the root ol, currentForm the open
                // editor, defaultState the field values for a new node, and the auth flags set by
                // setRoles. allowedNavigationToNode asks before discarding unsaved changes.
                // removeCurrentForm removes the open form, unhides node divs under its parent and
                // re-enables the list. createList builds one ol per call and, for each item, a
                // div.node carrying the item as its data source. Each div gets a + menu and a drag
                // icon, both hidden unless authStructureEditor is true, so setRoles must run
                // first.
                WriteLiteral(" || [];\n            for (let i=0; i<extenders.length; i++) {\n                let tab = extenders[i];\n" +
                    "                $div.registerForm(tab.reference, tab.dynamicForm);\n            }\n            \n" +
                    "            const forms = {\n                $list: null,\n                currentForm: null,\n                defaultState: {\n" +
                    "                    ArticleFormat: \"Markdown\",\n                    ContentType: \"CmsPage\",\n                    State: \"Draft\"\n" +
                    "                },\n                authStructureEditor: null,\n                authContentEditor: null,\n" +
                    "                allowedNavigationToNode: function() {\n                    if (this.currentForm && this.currentForm.hasChanges()) {\n" +
                    "                        if (!confirm(\"You have unmodified changes. Are you sure you want to discard them?\")) {\n" +
                    "                            return false;\n                        }\n                    }\n                    return true;\n                },\n" +
                    "                removeCurrentForm: function () {\n                    if (forms.currentForm != null) {\n" +
                    "                        var $parent = forms.currentForm.parent();\n    \n                        forms.currentForm.remove();\n" +
                    "                        $parent.find(\"div.node\").removeClass(\"hide\");\n                    }\n                    forms.currentForm = null;\n" +
                    "                    this.$list.removeClass(\"disabled\");// .sortable(\"enable\");\n                },\n" +
                    "                createList: function($container, structure) {\n                    // TODO: always add the list. for draggability\n" +
                    "                    const $ol = $(\"<ol/>\").addClass(\"structure\");\n                    $container.append($ol);\n\n" +
                    "                    if ((structure || null) !== null && structure.length > 0) {\n                        for (var x=0; x<structure.length; x++) {\n" +
                    "                            let item = structure[x];\n                            let $mnu = $(\"<div/>\").addClass(\"menu\");\n    \n" +
                    "                            $mnu.append($(\"<a href='#' />\")\n                                .toggleClass(\"hide\", !forms.authStructureEditor)\n" +
                    "                                .append(\"<i class='icon-plus' />\")\n                                .setClick(function (event) {\n" +
                    "                                    // TODO: check allowd to navigate    \n                                    // trigger new with this li as argument\n" +
                    "                                    forms.newNode($(this).closest(\"li\"));\n                                }));\n    \n" +
                    "                            let $div = $(\"<div/>\")\n                                .addClass(\"node\")\n                                .setDataSource(item)\n" +
                    "                                .append($mnu);\n    \n                            $div.append($(\"<i class='icon-drag' />\")\n" +
                    "                                .toggleClass(\"hide\", !forms.authStructureEditor)\n                                .setClick(function(event) {}));\n    \n" +
                    "                            switch (item.State || '') {\n                                case \"");
                // State cases are written from eNodeState names, so the client match follows the
                // enum. Pending and draft get their state classes, published gets an eye icon and
                // unpublished gets state_deleted; any other state adds nothing.
                Write(eNodeState.PendingApproval.ToString());
                WriteLiteral("\":\n                                    $div.addClass(\"state_pending\");\n                                    break;\n                                case \"");
                Write(eNodeState.Draft.ToString());
                WriteLiteral("\":\n                                    $div.addClass(\"state_draft\");\n                                    break;\n                                case \"");
                Write(eNodeState.Published.ToString());
                WriteLiteral("\":\n                                    $div.append($(\"<i class='icon-eye' />\"));\n                                    break;\n                                case \"");
                Write(eNodeState.UnPublished.ToString());
                // The label is Title, else TitleMenu, else ContentType, plus " [Label] " when a
                // Label is set; for example, Title "Home" with Label "main" shows "Home [main] ".
                WriteLiteral("\":\n                                    $div.addClass(\"state_deleted\");\n                                    break;\n                            }\n\n" +
                    "                            let description = \n                                (item.Title || item.TitleMenu || item.ContentType) + \n" +
                    "                                (item.Label ? \" [{0}] \".format(item.Label) : \"\");\n    \n" +
                    "                            switch(item.ContentType || '') {\n                                case \"");
                Write(eNodeContentType.CmsProfiler);
                WriteLiteral("\":\n                                    $div.append($(\"<i class='icon-cube' title='Profiler' />\"));\n                                    break;\n                                case \"");
                Write(eNodeContentType.CmsReference);
                // For a reference node the label is replaced by the first ReferenceNode's
                // Description, falling back to ContentType when that list is empty or missing.
                WriteLiteral("\":\n                                    $div.append($(\"<i class='icon-link-ext' title='Node reference' />\"));\n" +
                    "                                    description = (((item.ReferenceNode || [])[0] || {}).Description || item.ContentType);\n" +
                    "                                    break;\n                                case \"");
                Write(eNodeContentType.CmsView.ToString());
                WriteLiteral("\":\n                                    $div.append($(\"<i class='icon-puzzle' title='Partial' />\"));\n                                    break;\n                                case \"");
                Write(eNodeContentType.CmsLink.ToString());
                WriteLiteral("\":\n                                    $div.append($(\"<i class='icon-link' title='Link' />\"));\n                                    break;\n                                case \"");
                // Link and controller types share the icon-link glyph and differ only in their
                // title, Link versus Action.
                Write(eNodeContentType.CmsController.ToString());
                // Each li gets id "node" plus the item Id, and the node-draggable class that
                // Sortable drags by. createList recurses with Children or null, and because each
                // call appends an ol even with no items, every node has an empty child list to
                // drop into. newNode copies defaultState; under a parent it sets PkId to the
                // parent's Id and Prio to one more than the last child's Prio (last Prio 3 gives
                // 4; no children gives 1). updateStructure walks the li tree into {id, ch}
                // objects, dropping entries without a data div.
                WriteLiteral("\":\n                                    $div.append($(\"<i class='icon-link' title='Action' />\"));\n                                    break;\n                            }\n    \n" +
                    "                            $div.append(document.createTextNode(description));\n\n                            let $li = $(\"<li/>\").attr(\"id\", \"node\" + item.Id)\n" +
                    "                                .addClass(\"node-draggable\")\n                                .attr(\"edit\", 1).append($div);\n    \n" +
                    "                            $ol.append($li);\n    \n                            // Add click to item\n" +
                    "                            $div.setClick(function(event) {\n                                forms.showNodeDetails.call(this);\n                            });\n    \n" +
                    "                            // Always call recursivily to add ol\n                            this.createList($li, item.Children || null);\n" +
                    "                        }\n                    }\n    \n                    return $ol;\n                },\n" +
                    "                newNode: function(parentLi) {\n                     if (!forms.allowedNavigationToNode()) { return false; }\n" +
                    "                     forms.removeCurrentForm();\n\n                    let data = $.extend({}, forms.defaultState);\n     \n" +
                    "                     // If there is a parent item, then set the id\n                     if (parentLi) {\n" +
                    "                         let parentNode = parentLi.find(\"div.node\").dataSource();\n                         data.PkId = parentNode.Id;\n" +
                    "                         data.Prio = 1 + ((parentLi.children().find(\">li:last-child\").find(\"div.node\").dataSource() || { Prio: 0 }).Prio || 0);\n" +
                    "                     }\n                     \n                     forms.showNodeDetails(data, true);\n                 },\n" +
                    "                updateStructure: function () {\n                    // Store change\n                    let fillRec = function ($li) {\n" +
                    "                        let item = null;\n                        let $d = $li.find(\">div:data(rec)\"); \n                        \n" +
                    "                        if ($d.length > 0) {\n                            item = { id: $d.dataSource().Id };\n\n" +
                    "                            $li.find(\"> ol > li\").each(function () {\n                                let n = fillRec($(this));\n" +
                    "                                if (n !== null) {\n                                    if ((item.ch || null) === null)\n" +
                    "                                        item.ch = [];\n\n                                    item.ch.push(n);\n                                }\n" +
                    "                            });\n                        }\n                        return item;\n                    }\n\n" +
                    "                    let list = [];\n\n                    forms.$list.find(\">li\").each(function () {\n                        let n = fillRec($(this));\n" +
                    "                        if (n !== null)\n                            list.push(n);\n                    });\n\n" +
                    "                    app.ajax({\n                        url: \"");
                // The URL comes from Url.Action on StructureHierarchySave, and the body is { str:
                // list }; for example, root A with children B and C becomes [{ id: A, ch: [{ id: B
                // }, { id: C }] }]. The container carries disabled-structure-save while the
                // request runs, and an error alert shows response.Error or a generic text.
                Write(Url.Action<CmsNodesController>(c => c.StructureHierarchySave(null)));
                WriteLiteral("\",\n                        data: { str: list },\n                        onStart: function () {\n" +
                    "                            $container.addClass(\"disabled-structure-save\");\n                        },\n" +
                    "                        onFinish: function () {\n                            $container.removeClass(\"disabled-structure-save\");\n                        },\n" +
                    "                        onError: function (response) {\n                            app.alertBox(\"Oops\", response.Error || \"Unknown error\", \"");
                Write(SweetAlertIcon.Error);
                // _addSorting stores the Sortable instance in the ol's data so clean can destroy
                // it later. Dragging is limited to the icon-drag handle and .node-draggable items,
                // and the shared nested group allows moves between lists. onAdd and onUpdate both
                // resend the entire hierarchy, so a move across lists posts once, from the
                // receiving list.
                WriteLiteral("\");\n                        }\n                    });\n                },\n                _addSorting: function(element) {\n" +
                    "                    $(element).data(\"sortable\", Sortable.create(element, {\n                        handle: \"i.icon-drag\",\n" +
                    "                        sort: true,\n                        draggable: \".node-draggable\",\n                        group: 'nested',\n" +
                    "                        fallbackOnBody: true,\n                        onAdd: function (event) {\n                            forms.updateStructure();\n" +
                    "                        },\n                        onUpdate: function(event) { \n                            forms.updateStructure();\n" +
                    "                        }\n                    }));\n                },\n                loadStructure: function() {\n" +
                    "                    app.ajax({\n                        url: \"");
                // loadStructure requests the tree from the Structure action; only an explicit
                // Succes === false counts as failure, and it stops with an alert.
                Write(Url.Action<CmsNodesController>(c => c.Structure()));
                // On success the order matters: setRoles runs first so createList knows whether to
                // show edit controls, then clean destroys old Sortables and empties the container,
                // then createList builds the tree. Sorting is attached to the root ol and every
                // nested ol, and an empty tree opens a new-node form at once.
                WriteLiteral("\",\n                    }).then(function (request) {\n                        if (request.response.Succes === false) {\n" +
                    "                            app.alertBox(\"Oops\", request.response.Error || app.messages.UnknownError, \"");
                Write(SweetAlertIcon.Error);
                // setRoles toggles New from authStructureEditor; $bttnNew is declared further down
                // but is assigned before the first load runs. showNodeDetails uses the passed data
                // or, as a click handler, the clicked div's data source, opens nodeTabs, and on
                // close removes the form and reloads the tree. showDetails resolves the named
                // view, creates it with change tracking and validation, and hands it to the
                // overlay-panel handler; its close event closes the overlay before running
                // onClose. The show-details event opens any registered view with no data.
                WriteLiteral("\");\n                            return false;\n                        }\n                        \n" +
                    "                        let response = request.response, $ol;\n                        forms.setRoles(response.FormData);\n" +
                    "                        $container.trigger(\"clean\");\n                        $ol = forms.createList($container, response.Data);\n                                \n" +
                    "                        if ($ol != null) {\n                            forms.$list = $ol;\n                            \n" +
                    "                            $ol.addClass(\"unselectable\");\n\n                            let all = $([$ol[0]].concat($ol.find(\"ol\").toArray()));\n" +
                    "                            $.each(all, function (index, element) {\n                                forms._addSorting(element);\n                            });\n" +
                    "                        }\n    \n                        if ($ol.children().length === 0) {\n                            forms.newNode(null);\n                        }\n" +
                    "                    });\n                },\n                setRoles: function (formData) {\n" +
                    "                    forms.authStructureEditor = (formData && formData.AuthStructureEditor) === true;\n" +
                    "                    forms.authContentEditor  = (formData && formData.AuthStructureEditor) === true;\n" +
                    "                    $bttnNew.toggleClass(\"hide\", !forms.authStructureEditor);\n                },\n" +
                    "                showNodeDetails: function (data, isNew) {\n                    // TODO: Check form change?\n" +
                    "                    if (!forms.allowedNavigationToNode()) { return false; }\n\n                    // Close earlier opened form\n" +
                    "                    forms.removeCurrentForm();\n                    \n" +
                    "                    forms.showDetails(\"nodeTabs\", (data || $(this).dataSource()), null, isNew, () => {\n" +
                    "                        forms.removeCurrentForm();\n                        $div.find(\"div#structure\").trigger(\"set-value\");\n" +
                    "                    }, false);\n                },\n                showDetails: function(viewId, data, formData, isNew, onClose, large) {\n" +
                    "                    return $div\n                        .resolveForm(viewId)\n                        .then(function (view) {\n" +
                    "                             const $view = view.create({\n                                trackChanges: true,\n                                validation: true,\n" +
                    "                                data: data, \n                                formData: formData,\n                                isNew: isNew, \n" +
                    "                                events: {\n                                    close: function(event) {\n" +
                    "                                        event.preventDefault();\n                                        $details.removeClass(\"large\").trigger(\"close\");\n" +
                    "                                        \n                                        onClose && onClose.call(this);\n                                    }\n" +
                    "                                }\n                             });\n                             \n" +
                    "                             $div.trigger(\"overlay-panel\", [$view, large]);\n                        });\n                },\n            };\n            \n" +
                    "            $div.on(\"show-details\", function(event, viewId, large) {\n                event.preventDefault();\n                event.stopPropagation();\n" +
                    "                forms.showDetails(viewId, null, null, false, null, large);\n            });\n    \n" +
                    "            const $bttnNew = $div.find(\"#bttnNew\").setClick(function () { forms.newNode(null); });\n" +
                    "            const $bttnRefresh = $div.find(\"#bttnRefresh\").setClick(function () { forms.loadStructure(); });\n    \n" +
                    "            $container\n                .on(\"clean\", function (event) {\n                    event.preventDefault();\n                    event.stopPropagation();\n                    \n" +
                    "                    $container.find(\"ol\").each(function (index, ol) {\n                        var sortable = $(ol).data(\"sortable\");\n" +
                    "                        $(ol).data(\"sortable\", null);\n                        sortable && sortable.destroy();\n                    });\n                    \n" +
                    "                    $container.empty();\n                })\n                .on(\"set-value\", function (event) {\n" +
                    "                    event.preventDefault();\n                    event.stopPropagation();\n                    forms.loadStructure();\n                })\n" +
                    "                .trigger(\"set-value\");\n        });\n    ");
            }
            );
            // The script element gets a ScriptTagHelper whose Type is the text/javascript value,
            // and the same attribute is registered so it is written on the tag.
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_1.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // Closes the wrapper div opened with the client id, so the overlay, both forms and the
            // script all sit inside the element the script selects.
            WriteLiteral("\n</div>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected services: the extender service feeds the extension tabs, RequestContext
        /// supplies the wrapper id, Url builds the Structure and StructureHierarchySave addresses,
        /// and Html renders the required scripts, dynamic forms and serialized data.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public QuaraNo.Cms.Portal.ICmsExtenderService _cmsExtenderService { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public QuaraNo.Cms.CmsRequestContext RequestContext { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<object> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
