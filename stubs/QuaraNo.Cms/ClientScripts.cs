// Stand-in for the CMS host: the names of the browser-side scripts and icons that views ask for.
// The script library itself belongs to the host and is not rebuilt.
namespace QuaraNo.Cms
{
    public enum eClientScript
    {
        AutoLoadMoreForm, BootstrapQTabs, BootstrapViewTabs, Core, DynamicForm, Form, form, FormHandler,
        FormResolver, FormValidation, JList, JsCookie, JsEncoder, JsonHelper, Overlay, OverlayDetails,
        OverlayWrapper, PlaceholderAutoComplete, QuaraNoUIElements, Script, Tree, UploadElement, jQuery,
        jQueryAppExtensions, jQueryAutocomplete, jQueryDragdrop, jQueryIFrameTransport, jQueryUI,
        jQueryUIElementExtensions, jQueryUploadElement
    }
}

namespace QuaraNo.Cms.Portal.Common.Asset
{
    public enum NpmPackage
    {
        ServerToWebClientNode,
        SortableJs
    }
}

namespace QuaraNo.Cms.Portal.Common
{
    /// <summary>The icon names of the browser's alert box.</summary>
    public static class SweetAlertIcon
    {
        public const string Error = "error";
    }
}

namespace QuaraNo.Cms.Portal
{
    public enum FancyButtonIcon
    {
        Cancel,
        List,
        RssNode,
        Search,
        Structure,
        Upload
    }
}

namespace QuaraNo.Cms.Html
{
    public enum CssAlign
    {
        Left,
        Right
    }
}
