// Stand-in for the Boomlagoon JSON asset: only its namespace, which LocalizedTextController imports without using it.
namespace Boomlagoon.JSON {
    // A namespace with no type does not exist outside its assembly: this empty class makes it visible to the game.
    internal static class NamespaceMarker {
    }
}
