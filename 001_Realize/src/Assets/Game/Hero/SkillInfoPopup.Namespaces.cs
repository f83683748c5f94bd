// Namespaces the hero screens name in using directives and no type of theirs fills yet.
namespace Assets.Game.Util { }
namespace Assets.Game.Const.Battle { }
