// Imported by battle files that use no type from it; it only has to exist.
namespace Realize.Battle.Monitors { }
