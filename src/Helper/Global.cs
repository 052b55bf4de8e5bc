/*
 * Shared enums plus lookups that fall back to an empty string: XML attribute values, and security
 * settings read from GlobalConfigGeneral.Config.
 */
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper {
	public static class Global {
		public enum ObjType { Transaction, Panel, Procedure }

		public enum Platform { Win, Web }

		public static string AttributeValue(XmlNode node, string name) {
			XmlAttribute attribute = node.Attributes[name];
			return attribute != null ? attribute.Value : "";
		}

		/// <summary>
		/// True only if Security/OnStart has an ObjType element whose text is the enum name, for
		/// example Transaction; a missing element or empty text gives false.
		/// </summary>
		public static bool NeedSecurityOnStart(ObjType objType) {
			return GlobalConfigGeneral.Config.Value("Security/OnStart/ObjType[.='" + objType + "']") != "";
		}

		public static string SecurityParameters() {
			return GlobalConfigGeneral.Config.Value("Security/Parameters");
		}

		public static string SecurityPgmName(string action) {
			return GlobalConfigGeneral.Config.Value("Security/Program[@Action='" + action + "']");
		}
	}
}
