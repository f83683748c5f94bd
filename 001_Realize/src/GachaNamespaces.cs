// Namespaces that the gacha files name only in using directives and no type of the project fills yet.
namespace Realize.Security { }
namespace Assets.API.Net { }
namespace Assets.Game.Menu { }
namespace Assets.Game.Const.Battle { }
namespace Assets.UI.Ad { }
