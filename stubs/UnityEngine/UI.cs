// Stand-in for the Unity engine, which cannot be had here: the UI namespace. Three scripts import it
// and use none of its types, so it only has to exist.
namespace UnityEngine.UI
{
    static class Namespace { }
}
