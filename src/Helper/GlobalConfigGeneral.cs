/*
 * Loads an XML settings document once and answers path lookups under its PXTools root element,
 * returning an empty string when no node matches.
 */
using System.IO;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper {
	public class GlobalConfigGeneral {
		/// <summary>
		/// Loaded when the type initializes, from PXTools.config.xml in the assembly's folder; the
		/// field is writable, so callers can swap in another document.
		/// </summary>
		public static GlobalConfigGeneral Config = new GlobalConfigGeneral(Path.Combine(Path.GetDirectoryName(typeof(GlobalConfigGeneral).Assembly.Location), "PXTools.config.xml"));

		private XmlDocument m_Document = new XmlDocument();

		public GlobalConfigGeneral(string path) {
			m_Document.Load(path);
		}

		public XmlNodeList ContextVariables(Global.Platform platform) {
			return m_Document.SelectNodes("/PXTools/ContextVariables/" + platform + "/ContextVariable");
		}

		public string Template(string name) {
			return Value("Templates/" + name);
		}

		internal string Value(string path) {
			XmlNode node = m_Document.SelectSingleNode("/PXTools/" + path);
			return node != null ? node.InnerText : "";
		}
	}
}
