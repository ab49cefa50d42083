// Stand-in for the Unity engine, a host these machines lack (not a rebuild of it).
// The sources only say `using UnityEngine;` and call none of its types,
// so this declares the namespace alone.
namespace UnityEngine
{
}
