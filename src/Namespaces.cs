// Namespaces the scripts import; nothing of the game lives in them.
namespace MellaNexUtil { }
namespace GameStructManager { }
namespace OBVITEC.WildShot { }
namespace OBVITEC.WildShot.Data { }
