// The namespace IBattleEffect imports and no type of the project fills yet.
namespace Realize.Effect.Model { }
