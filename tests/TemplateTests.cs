/*
 * xUnit tests that get each template from TemplatesClassesFactory, fill its PropertyTable, render
 * it to a string and compare the generated code. Helpers build an attribute-only ParameterRequest
 * node and run a render under Other.config.xml, then put the default settings back. The settings
 * sit in one static field, so parallel runs are disabled to keep a swapped config from reaching
 * another test.
 */
using System;
using System.IO;
using System.Xml;
using Artech.Packages.Patterns.Objects;
using Artech.Template.Base;
using PuntoExe.Patterns.PXTools.Helper;
using Xunit;

// Some tests swap GlobalConfigGeneral.Config, which every template reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Artech.TemplateEngine.Tests {
	public class TemplateTests {
		/// <summary>
		/// The Web form adds the session load after the context load that both platforms share.
		/// </summary>
		const string WebContext = "\r\n\t// Context Variables Initialization.\r\n\tPXLoadContext.Call(&Context)\r\n\tPXLoadSession.Call(&Session)\r\n";
		const string WinContext = "\r\n\t// Context Variables Initialization.\r\n\tPXLoadContext.Call(&Context)\r\n";
		/// <summary>
		/// {0} and {1} take S or N for history include and view, and string.Format fills them in
		/// the back-link tests.
		/// </summary>
		const string BackLinkCalls = "\t\r\n\t// Enable or Disable BackLink History include to MasterPage.\r\n\tcall(PPEXE_AcHis06 ,!'{0}' )\r\n\t// Enable or Disable BackLink View to MasterPage.\r\n\tcall(PPEXE_AcHis05 ,!'{1}' )\r\n";

		/// <summary>
		/// Sets only the named properties; any property left out stays null in the template's
		/// table.
		/// </summary>
		static string Render(string templateName, params (string Name, object Value)[] properties) {
			ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance(templateName);
			foreach ((string Name, object Value) property in properties) {
				template.PropertiesObject[property.Name] = property.Value;
			}
			StringWriter writer = new StringWriter();
			template.RenderCode(writer);
			return writer.ToString();
		}

		static XmlNode Node(string attributes) {
			XmlDocument document = new XmlDocument();
			// The text is inserted as-is between the element name and its end, so it must be valid
			// XML attribute markup.
			document.LoadXml("<ParameterRequest " + attributes + " />");
			return document.DocumentElement;
		}

		static string WithOtherSettings(Func<string> render) {
			GlobalConfigGeneral saved = GlobalConfigGeneral.Config;
			GlobalConfigGeneral.Config = new GlobalConfigGeneral(Path.Combine(AppContext.BaseDirectory, "Other.config.xml"));
			try {
				return render();
			} finally {
				GlobalConfigGeneral.Config = saved;
			}
		}

		[Fact]
		public void FactoryHandsOutEachTemplateByName() {
			Assert.IsType<ParameterEvents>(TemplatesClassesFactory.GetTemplateInstance("ParameterEvents"));
			Assert.IsType<ContextBlock>(TemplatesClassesFactory.GetTemplateInstance("ContextBlock"));
			Assert.IsType<SecurityBlock>(TemplatesClassesFactory.GetTemplateInstance("SecurityBlock"));
			Assert.IsType<RecentLinkBlock>(TemplatesClassesFactory.GetTemplateInstance("RecentLinkBlock"));
			Assert.IsType<ReferenceBlock>(TemplatesClassesFactory.GetTemplateInstance("ReferenceBlock"));
			Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Other"));
		}

		[Fact]
		public void ContextBlockWritesThePlatformsLoads() {
			Assert.Equal(WebContext, Render("ContextBlock", ("Platform", Global.Platform.Web)));
		}

		[Fact]
		public void SecurityBlockWritesTheContextThenTheCheck() {
			// A Transaction on Win gets the context lines first, then the authorization check.
			Assert.Equal(WinContext + "\r\n\t// Security Control.\r\n\tPXSecurityCheck.Call(&Pgmname, &UserId, &IsAuthorized)\r\n\tIf &IsAuthorized = Boolean.False\r\n\t\tPXNotAuthorized.Call(&Pgmname)\r\n\tEndif\r\n",
				Render("SecurityBlock", ("ObjType", Global.ObjType.Transaction), ("Platform", Global.Platform.Win)));
		}

		[Fact]
		public void SecurityBlockFollowsTheSettings() {
			// With the default settings a Procedure gets no check, leaving only the Win context.
			// With the other settings the output starts with their own check call.
			Assert.Equal(WinContext, Render("SecurityBlock", ("ObjType", Global.ObjType.Procedure), ("Platform", Global.Platform.Win)));
			string code = WithOtherSettings(() => Render("SecurityBlock", ("ObjType", Global.ObjType.Procedure), ("Platform", Global.Platform.Web)));
			Assert.StartsWith("\r\n\t// Security Control.\r\n\tOtherCheck.Call(&Pgmname, &IsAuthorized)\r\n", code);
		}

		[Fact]
		public void RecentLinkBlockWritesTheHistoryCallsAndReset() {
			// backLinkView=True gives N for history and S for view, and a Transaction gets the
			// reset guarded by a null test on &Self.
			Assert.Equal(string.Format(BackLinkCalls, "N", "S") + "\t// Reset BackLink.\r\n\tIf .NOT. null(&Self)\r\n\t\tcall(PPEXE_AcHis04 ,&PgmName ,&Self)\r\n\tEndIf\r\n",
				Render("RecentLinkBlock", ("Node", Node("backLinkView=\"True\"")), ("ObjType", Global.ObjType.Transaction)));
		}

		[Fact]
		public void RecentLinkBlockResetsAsTheNodeAndObjectTypeSay() {
			// These trace the reset rules: a Popup node still gets the guarded reset,
			// backLinkReset=true gives an unguarded call, and backLinkReset=false drops the reset,
			// while backLink=Enabled turns history to S.
			Assert.Contains("\tIf .NOT. null(&Self)\r\n", Render("RecentLinkBlock", ("Node", Node("type=\"Popup\"")), ("ObjType", Global.ObjType.Procedure)));
			Assert.Equal(string.Format(BackLinkCalls, "N", "N") + "\t// Reset BackLink.\r\n\tcall(PPEXE_AcHis04 ,&PgmName ,&Self)\r\n",
				Render("RecentLinkBlock", ("Node", Node("backLinkReset=\"true\"")), ("ObjType", Global.ObjType.Procedure)));
			Assert.Equal(string.Format(BackLinkCalls, "S", "N"),
				Render("RecentLinkBlock", ("Node", Node("backLink=\"Enabled\" backLinkReset=\"false\"")), ("ObjType", Global.ObjType.Procedure)));
		}

		[Fact]
		public void ReferenceBlockWritesTheInstanceReference() {
			string code = Render("ReferenceBlock", ("PatternInstance", new PatternInstance { Name = "CustomerRequest" }));
			// The generation timestamp falls between these two ends, so only the prefix and suffix
			// are compared.
			Assert.StartsWith("\t/*\r\n\t\tInstance....: CustomerRequest\r\n\t\tGenerated on: ", code);
			Assert.EndsWith("Pattern.....: PX Parameter Request\r\n\t\tBy..........: PXTools (Northwind Advisors)\r\n\t\tReference...: www.northwind.example\r\n\t*/\r\n", code);
		}

		[Fact]
		public void ReferenceBlockFollowsTheSettings() {
			// With no PatternInstance the Instance line is blank; under the other settings the
			// block writes nothing at all.
			Assert.StartsWith("\t/*\r\n\t\tInstance....: \r\n", Render("ReferenceBlock"));
			Assert.Equal("", WithOtherSettings(() => Render("ReferenceBlock", ("PatternInstance", new PatternInstance { Name = "CustomerRequest" }))));
		}

		[Fact]
		public void ParameterEventsWritesTheStartEventOutOfTheBlocks() {
			string code = Render("ParameterEvents", ("PatternInstance", new PatternInstance { Name = "CustomerRequest" }), ("Node", Node("type=\"Popup\"")),
				("ObjType", Global.ObjType.Panel), ("Platform", Global.Platform.Web));
			// Each part must appear at or after the end of the previous one, so this checks order
			// as well as presence.
			int position = 0;
			foreach (string part in new[] { "Event Start\r\n", "Instance....: CustomerRequest", WebContext, "PXSecurityCheck.Call(", "call(PPEXE_AcHis06", "If .NOT. null(&Self)" }) {
				int found = code.IndexOf(part, position);
				Assert.True(found >= position, part + " is missing or out of order in:\n" + code);
				position = found + part.Length;
			}
			// The last block's EndIf must be followed directly by EndEvent.
			Assert.EndsWith("EndIf\r\nEndEvent\r\n", code);
		}
	}
}
