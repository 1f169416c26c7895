// Stand-in for the Unity engine, which is not to be had here. gameSystem.cs names only the
// namespace UnityEngine, so the namespace is all that this file holds.
namespace UnityEngine
{
}
