/*
 * Prefixes an ampersand to make a variable reference, so Self becomes &Self.
 */
namespace PuntoExe.Patterns.PXTools.Helper {
	public static class Variables {
		public static string ObjectVar(string name) {
			return "&" + name;
		}
	}
}
