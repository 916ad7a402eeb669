// Stand-in for the Boo runtime: the string addition that UnityScript compiled into.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string a, object b) { return a + b; }
	}
}
