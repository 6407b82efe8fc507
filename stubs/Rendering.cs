// Stand-in for the engine: the scripts only name UnityEngine.Rendering in `using` lines, so the namespace
// is declared empty here and compiled into the scripts' own assembly (src/Game.csproj), where that suffices.
namespace UnityEngine.Rendering
{
}
