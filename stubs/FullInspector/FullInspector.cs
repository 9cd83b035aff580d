// Stand-in for the FullInspector asset (an editor inspector), written for this project. The scripts only
// say `using FullInspector;` and use nothing from it, so the namespace needs one type to exist.
namespace FullInspector
{
    public static class NamespaceMarker { }
}
