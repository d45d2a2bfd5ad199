// Stand-in (not Unity's): the scripts name UnityScript's namespace and use nothing from it; a
// namespace exists in an assembly only through a type, so it holds one empty class.
namespace UnityScript.Lang
{
	static class Empty { }
}
