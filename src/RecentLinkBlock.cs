/*
 * Emits the calls that set the back-link flags for a generated object and, when required, a reset
 * call. RenderCode reads the backLink, backLinkReset, backLinkView and type attributes of the Node
 * property and combines them with ObjType. Transactions, panels and popups override the attribute
 * values. Node and ObjType live in a per-instance property table seeded by CreatePropertiesTable.
 */
using System;
using System.Xml;
using System.IO;
using System.ComponentModel;
using Artech.Helper;
using Artech.Template.Base;

using PuntoExe.Patterns.PXTools.Helper;

namespace Artech.TemplateEngine {
	[Serializable()]
	public class RecentLinkBlock: Template, ITemplateInterface, ITemplateInfoInterface {
		protected PropertyTable m_Properties = CreatePropertiesTable();
		
        public RecentLinkBlock() { }

		#region Properties to describe the Template
			/// <summary>
			/// The descriptive properties wrap static fields, so a change through one instance is
			/// seen by all instances of this class.
			/// </summary>
			private static string myDirectoryName = @"P:\Patterns\Northwind\5.0\for Fabrikam\DktCompiler\PXParameterRequest\";
		public virtual string DirectoryName {
			get { return myDirectoryName; }
			set { myDirectoryName = value; }
		}

        
		public static string myLanguageString = "C#";
		public virtual string LanguageString {
			get { return myLanguageString; }
			set { myLanguageString = value; }
		}

		
		public static string myDescription = "Security Block for Objects";
		public virtual string Description {
			get { return myDescription; }
			set { myDescription = value; }
		}

		
		public static string myTargetLanguage = "GX";
		public virtual string TargetLanguage {
			get { return myTargetLanguage; }
			set { myTargetLanguage = value; }
		}
		#endregion
		
		#region Variables Area to use in the Designing Surface 
		public virtual PropertyTable PropertiesObject {
			get { return m_Properties; }
			set { m_Properties = value; }
		}
		#endregion
		
		#region Propierties
		[Description("")]
		public virtual XmlNode Node {
			get { return (XmlNode)m_Properties["Node"]; }
			set { m_Properties["Node"] = value; }
		}
		
		[Description("")]
		public virtual Global.ObjType ObjType {
			get { return (Global.ObjType)m_Properties["ObjType"]; }
			set { m_Properties["ObjType"] = value; }
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable() {
			m_Properties = CreatePropertiesTable();
		}
		

		public virtual void RenderCode(TextWriter writer) {

			// These program names are written verbatim into the generated call statements.
			const string cpAcHis04 = "PPEXE_AcHis04";
			const string cpAcHis05 = "PPEXE_AcHis05";
			const string cpAcHis06 = "PPEXE_AcHis06";
			
			// backLink is compared case-sensitively against Enabled. The other two attributes are
			// lowered first, so True and TRUE both count.
			bool bBackLink = (Global.AttributeValue(Node, "backLink") == "Enabled");
			bool bBackLinkReset = (Global.AttributeValue(Node, "backLinkReset").ToLower() == "true");
			bool bBackLinkView = (Global.AttributeValue(Node, "backLinkView").ToLower() == "true");

			bool bViewReset = false; 
			// For a transaction, panel or popup the attributes are overridden: the back-link flag
			// is forced off, and a reset is always emitted inside a null check on the object
			// variable.
			if (ObjType == Global.ObjType.Transaction || ObjType == Global.ObjType.Panel || Global.AttributeValue(Node, "type") == "Popup") {
				bViewReset = true;
				bBackLinkReset = true;
				bBackLink = false;
			}
			Write(writer, "	\r\n	");
			Write(writer, "// Enable or Disable BackLink History include to MasterPage.\r\n	call(");
			Write(writer, cpAcHis06);
			Write(writer, " ,!'");
			// Each flag becomes a literal S when set and N otherwise.
			Write(writer, bBackLink ? "S" : "N");
			Write(writer, "' )\r\n	// Enable or Disable BackLink View to MasterPage.\r\n	call(");
			Write(writer, cpAcHis05);
			Write(writer, " ,!'");
			Write(writer, bBackLinkView ? "S" : "N");
			Write(writer, "' )\r\n");
			if (bBackLinkReset) {
				Write(writer, "	");
				Write(writer, "// Reset BackLink.\r\n");
				// This is the depth passed to TextFunctions.Indent for the reset call: 1 normally
				// and 2 inside the If block. Example: ObjType Transaction gives If .NOT.
				// null(...), then the call at depth 2, then EndIf.
				int iIndent = 1;
				if (bViewReset) {
					Write(writer, "	");
					Write(writer, "If .NOT. null(");
					Write(writer, Variables.ObjectVar("Self"));
					Write(writer, ")\r\n");
					iIndent++;
				}
				Write(writer, TextFunctions.Indent("call(" + cpAcHis04 + " ,&PgmName ," + Variables.ObjectVar("Self") + ")", iIndent));
				Write(writer, "\r\n");
				if (bViewReset) {
					Write(writer, "	");
					Write(writer, "EndIf\r\n");
					iIndent++;
				}
			}
		}
			
		
		
		public virtual void DisposeDomain() {
		}
		
		/// <summary>
		/// Registers the Node and ObjType entries that the typed properties read and write by name.
		/// </summary>
		private static PropertyTable CreatePropertiesTable() {
			PropertyTable properties = new PropertyTable();
			PropertySpec propSpec = new PropertySpec("Node", typeof(XmlNode), "", "");
			properties.Properties.Add(propSpec);
			propSpec = new PropertySpec("ObjType", typeof(Global.ObjType), "", "");
			properties.Properties.Add(propSpec);
			return properties;
		}
		
	}
}
