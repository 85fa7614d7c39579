// Namespaces that the game's `using` lines name but that hold none of the types it uses.
namespace GarroTor.Player { }
namespace Customization { }
namespace GameLevel { }
namespace GameElementsSegment { }
namespace UI { }
