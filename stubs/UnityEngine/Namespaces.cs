// Stand-in of the Unity engine: namespaces that the scripts name in `using` lines and use nothing
// from. A namespace needs a type to be seen from another assembly, so each holds an empty one.
namespace UnityEngine.SceneManagement
{
	internal static class SceneManagementNamespace { }
}

namespace Boo.Lang
{
	internal static class BooLangNamespace { }
}

namespace UnityScript.Lang
{
	internal static class UnityScriptLangNamespace { }
}
