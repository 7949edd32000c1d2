// Stand-in for DevExpress: namespaces that the persistent classes import but take nothing from
// (DevExpress.Data.Filtering, DevExpress.Persistent.Base, DevExpress.Persistent.BaseImpl).
namespace DevExpress.Data.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.Persistent.Base { internal static class NamespaceMarker { } }
namespace DevExpress.Persistent.BaseImpl { internal static class NamespaceMarker { } }
