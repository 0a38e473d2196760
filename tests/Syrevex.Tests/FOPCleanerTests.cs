/*
 * Runs the FO cleanup end to end. Each test builds an XSL-FO document string with Document and
 * Flow, runs it through DrivenCleaner so the confirmation dialog answers itself, then parses the
 * returned string and queries it with namespace-aware XPath through Select. Clean is the usual
 * path and always accepts the dialog. Tests that need the raw string, a reused cleaner, the cancel
 * path or the thrown exception call clean directly. The assertions cover removal, reordering,
 * static-content pruning, id renaming, table layout, text decoration, citation anchors and
 * bidi-override unwrapping.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Galvavio.FOPCleaner;
using Galvavio_FOPCleaner;
using Xunit;

namespace Syrevex.Tests
{
    // Runs the cleanup the way the host does, through FOPCleaner.clean and its dialog; the dialog
    // is answered with its OK or Cancel button each time it opens.
    public class FOPCleanerTests
    {
        /// <summary>
        /// The inherited form must already exist when this constructor body runs, because the body
        /// reads its buttons and subscribes to its events.
        /// </summary>
        class DrivenCleaner : FOPCleaner
        {
            /// <summary>
            /// Passing true picks the form's AcceptButton and false its CancelButton.
            /// </summary>
            public DrivenCleaner(bool accept)
            {
                // The button is chosen once, here, so every opening of the dialog on this cleaner
                // gets the same answer.
                IButtonControl button = accept ? form.AcceptButton : form.CancelButton;
                // VisibleChanged also fires when the form hides, hence the Visible check.
                // BeginInvoke posts the click to the message loop, so it runs after the form is
                // shown rather than inside the event that shows it.
                form.VisibleChanged += delegate
                {
                    if (form.Visible)
                        form.BeginInvoke(new MethodInvoker(button.PerformClick));
                };
            }
        }

        /// <summary>
        /// The XSL-FO namespace URI, used both on the root element and for the "fo" prefix in
        /// Select; the two must match or queries find nothing.
        /// </summary>
        const string Fo = "http://www.w3.org/1999/XSL/Format";

        /// <summary>
        /// Wraps body in an fo:root with an XML declaration, declaring fo and a second xf namespace
        /// so tests can feed in foreign elements and attributes.
        /// </summary>
        static string Document(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><fo:root xmlns:fo=\"" + Fo +
                   "\" xmlns:xf=\"http://www.galvavio.com/xf/1.0\">" + body + "</fo:root>";
        }

        /// <summary>
        /// If clean returns a string that is not well-formed XML, LoadXml throws and the test fails
        /// there.
        /// </summary>
        static XmlDocument Clean(string body, ComplianceLevel level)
        {
            XmlDocument result = new XmlDocument();
            result.LoadXml(new DrivenCleaner(true).clean(Document(body), level, IntPtr.Zero));
            return result;
        }

        /// <summary>
        /// Only fo is registered on a manager built from the document's NameTable. Queries reach xf
        /// nodes through local-name() instead.
        /// </summary>
        static XmlNodeList Select(XmlDocument document, string xpath)
        {
            XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("fo", Fo);
            return document.SelectNodes(xpath, names);
        }

        /// <summary>
        /// Wraps content in a page-sequence naming master "p" and a flow "b"; most tests never
        /// declare that master.
        /// </summary>
        static string Flow(string content)
        {
            return "<fo:page-sequence master-reference=\"p\"><fo:flow flow-name=\"b\">" + content + "</fo:flow></fo:page-sequence>";
        }

        /// <summary>
        /// The trailing comment carries per-run counts. The first run removes fo:float and the
        /// media-usage attribute, giving "2 Warning".
        /// </summary>
        [Fact]
        public void CleanReturnsTheCleanedDocumentWithThisRunsCounts()
        {
            FOPCleaner cleaner = new DrivenCleaner(true);
            string first = cleaner.clean(Document(Flow("<fo:float/><fo:block media-usage=\"x\">a</fo:block>")), ComplianceLevel.XSLFO_10, IntPtr.Zero);
            Assert.DoesNotContain("float", first);
            Assert.DoesNotContain("media-usage", first);
            Assert.Contains("; 2 Warning ; 0 Errors-->", first);

            // The same cleaner is reused; "0 Warning" here shows the counts are reset per call
            // rather than carried over from the first run.
            string second = cleaner.clean(Document(Flow("<fo:block>b</fo:block>")), ComplianceLevel.XSLFO_10, IntPtr.Zero);
            Assert.Contains("<fo:block>b</fo:block>", second);
            Assert.Contains("; 0 Warning ; 0 Errors-->", second);
        }

        [Fact]
        public void CancelHandsBackTheInputUnchanged()
        {
            string input = Document(Flow("<fo:float/>"));
            // Equality with the exact input string shows that cancelling returns it untouched, not
            // re-serialized.
            Assert.Equal(input, new DrivenCleaner(false).clean(input, ComplianceLevel.XSLFO_10, IntPtr.Zero));
        }

        [Fact]
        public void FlowMapAbortsWithTheFormsMessage()
        {
            string input = Document("<fo:page-sequence master-reference=\"p\"><fo:flow-map flow-map-name=\"m\"/></fo:page-sequence>");
            // Assert.Throws<Exception> passes only for that exact type, so the cleaner must throw
            // a plain Exception, not a subclass.
            Exception error = Assert.Throws<Exception>(() => new DrivenCleaner(true).clean(input, ComplianceLevel.XSLFO_10, IntPtr.Zero));
            Assert.Equal("FOPCleaner processing aborted!", error.Message);
        }

        [Fact]
        public void UnsupportedElementsAndAttributesAreRemovedPerLevel()
        {
            string body = "<fo:layout-master-set><fo:simple-page-master master-name=\"p\">" +
                          "<fo:region-body padding=\"1mm\" margin=\"1mm\"/></fo:simple-page-master></fo:layout-master-set>" +
                          Flow("<fo:float/><xf:note/><fo:basic-link internal-destination=\"a\">l</fo:basic-link>" +
                               "<fo:block id=\"a\" padding=\"1mm\" font-variant=\"small-caps\" xf:compat-id=\"7\" color=\"\">" +
                               "<fo:table-cell/></fo:block>" +
                               "<fo:block display-align=\"middle\"/><fo:block display-align=\"center\"/>");
            // The same assertions hold at both levels; only fo:basic-link differs, being removed
            // at FOP025 and kept at XSLFO_10.
            foreach (ComplianceLevel level in new[] { ComplianceLevel.FOP025, ComplianceLevel.XSLFO_10 })
            {
                XmlDocument result = Clean(body, level);
                Assert.Empty(Select(result, "//fo:float | //*[local-name()='note'] | //fo:table-cell"));
                Assert.Empty(Select(result, "//@padding[parent::fo:region-body] | //@font-variant | //@*[local-name()='compat-id'] | //@color"));
                Assert.Single(Select(result, "//fo:region-body/@margin"));
                Assert.Single(Select(result, "//fo:block/@padding"));
                // Of the two display-align values, "middle" is dropped and "center" survives.
                Assert.Single(Select(result, "//@display-align"));
                Assert.Equal("center", Select(result, "//@display-align")[0].Value);
                Assert.Equal(level == ComplianceLevel.FOP025 ? 0 : 1, Select(result, "//fo:basic-link").Count);
            }
        }

        [Fact]
        public void RegionsAndRootChildrenAreReordered()
        {
            XmlDocument result = Clean("<fo:layout-master-set><fo:simple-page-master master-name=\"p\">" +
                                       "<fo:region-after/><fo:region-before/><fo:region-body/></fo:simple-page-master></fo:layout-master-set>" +
                                       Flow("<fo:block/>") + "<fo:bookmark-tree/>", ComplianceLevel.XSLFO_10);
            // Input order after, before, body comes out as body, before, after.
            XmlNodeList regions = Select(result, "//fo:simple-page-master/*");
            Assert.Equal(new[] { "fo:region-body", "fo:region-before", "fo:region-after" },
                         new[] { regions[0].Name, regions[1].Name, regions[2].Name });
            // bookmark-tree is moved ahead of page-sequence; the first root child is not checked.
            XmlNodeList rootChildren = Select(result, "/fo:root/*");
            Assert.Equal("fo:bookmark-tree", rootChildren[1].Name);
            Assert.Equal("fo:page-sequence", rootChildren[2].Name);
        }

        [Fact]
        public void StaticContentWithoutAMatchingRegionIsDropped()
        {
            string statics = "<fo:static-content flow-name=\"header\"><fo:block/></fo:static-content>" +
                             "<fo:static-content flow-name=\"footer\"><fo:block/></fo:static-content>";
            // Both sequences carry header and footer static content, but only a region named
            // "header" exists. The second sequence reaches page master p through
            // page-sequence-master "seq", so footer is dropped in both: four in, two out.
            XmlDocument result = Clean("<fo:layout-master-set><fo:simple-page-master master-name=\"p\">" +
                                       "<fo:region-body/><fo:region-before region-name=\"header\"/></fo:simple-page-master>" +
                                       "<fo:page-sequence-master master-name=\"seq\"><fo:repeatable-page-master-reference master-reference=\"p\"/>" +
                                       "</fo:page-sequence-master></fo:layout-master-set>" +
                                       "<fo:page-sequence master-reference=\"p\">" + statics + "<fo:flow flow-name=\"b\"/></fo:page-sequence>" +
                                       "<fo:page-sequence master-reference=\"seq\">" + statics + "<fo:flow flow-name=\"b\"/></fo:page-sequence>",
                                       ComplianceLevel.XSLFO_10);
            Assert.Equal(2, Select(result, "//fo:static-content").Count);
            Assert.Equal(2, Select(result, "//fo:static-content[@flow-name='header']").Count);
        }

        [Fact]
        public void DuplicateIdsAreRenamedForXslFo10Only()
        {
            string body = Flow("<fo:block id=\"x\"/><fo:block id=\"x\"/><fo:block id=\"x\"/>");
            // At XSLFO_10 the first "x" keeps its name and later repeats get _1, _2 in document
            // order.
            XmlNodeList renamed = Select(Clean(body, ComplianceLevel.XSLFO_10), "//fo:block/@id");
            Assert.Equal(new[] { "x", "x_1", "x_2" }, new[] { renamed[0].Value, renamed[1].Value, renamed[2].Value });
            Assert.Equal(3, Select(Clean(body, ComplianceLevel.FOP025), "//fo:block[@id='x']").Count);
        }

        [Fact]
        public void TableLayoutBecomesFixed()
        {
            // Both an explicit auto layout and a table with no table-layout attribute end up
            // fixed.
            XmlDocument result = Clean(Flow("<fo:table table-layout=\"auto\"><fo:table-body/></fo:table>" +
                                            "<fo:table><fo:table-body/></fo:table>"), ComplianceLevel.XSLFO_10);
            Assert.Equal(2, Select(result, "//fo:table[@table-layout='fixed']").Count);
        }

        [Fact]
        public void TextLineStylesBecomeTextDecoration()
        {
            XmlDocument result = Clean(Flow("<fo:block text-underline-style=\"solid\"/><fo:block text-line-through-style=\"dashed\"/>"),
                                       ComplianceLevel.XSLFO_10);
            XmlNodeList blocks = Select(result, "//fo:block");
            // text-underline-style "solid" is replaced by text-decoration="underline", and the
            // count of 1 shows the original attribute is gone.
            Assert.Equal("underline", blocks[0].Attributes["text-decoration"].Value);
            Assert.Equal(1, blocks[0].Attributes.Count);
            // text-line-through-style is removed with no replacement.
            Assert.Equal(0, blocks[1].Attributes.Count);
        }

        [Fact]
        public void PageNumberCitationGetsAnAnchorUnlessTheLastBlockHasItsId()
        {
            string citation = "<fo:block>Page <fo:page-number-citation ref-id=\"end\"/></fo:block>";
            XmlDocument anchored = Clean(Flow(citation + "<fo:block id=\"other\"/>"), ComplianceLevel.XSLFO_10);
            // With another id on the last block, the flow's last fo:block ends up carrying the
            // cited id "end".
            Assert.Equal("end", Select(anchored, "//fo:flow/fo:block[last()]/@id")[0].Value);
            XmlDocument kept = Clean(Flow(citation + "<fo:block id=\"end\"/>"), ComplianceLevel.XSLFO_10);
            // If the last block already has id "end", no block is added and the count stays at
            // two.
            Assert.Equal(2, Select(kept, "//fo:flow/fo:block").Count);
        }

        [Fact]
        public void BidiOverrideIsUnwrappedKeepingItsContent()
        {
            // Text and child elements of the override move into its parent in place, so InnerText
            // keeps their order as "Aonetwothree".
            XmlDocument result = Clean(Flow("<fo:block>A<fo:bidi-override direction=\"rtl\">one<fo:inline>two</fo:inline>three</fo:bidi-override></fo:block>"),
                                       ComplianceLevel.XSLFO_10);
            Assert.Empty(Select(result, "//fo:bidi-override"));
            Assert.Equal("Aonetwothree", Select(result, "//fo:block")[0].InnerText);
        }

        [Fact]
        public void ContentBesideAndOutOfABidiOverrideIsStillCleaned()
        {
            // One override is empty with a following sibling; the other holds a float and an
            // inline with z-index.
            XmlDocument result = Clean(Flow("<fo:block><fo:bidi-override/><fo:inline>x</fo:inline></fo:block>" +
                                            "<fo:block><fo:bidi-override>one<fo:float/><fo:inline z-index=\"1\">two</fo:inline></fo:bidi-override></fo:block>"),
                                       ComplianceLevel.XSLFO_10);
            Assert.Empty(Select(result, "//fo:bidi-override | //fo:float | //@z-index"));
            // "xonetwo" shows the unwrapped content and the sibling both survive, while the float
            // adds no text and its removal comes from cleaning nodes lifted out of the override.
            Assert.Equal("xonetwo", Select(result, "//fo:flow")[0].InnerText);
        }
    }
}
