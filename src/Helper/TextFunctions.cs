/*
 * Prefixes text with one tab per level, so level 2 gives two tabs.
 */
namespace PuntoExe.Patterns.PXTools.Helper {
	public static class TextFunctions {
		public static string Indent(string text, int level) {
			return new string('\t', level) + text;
		}
	}
}
