using System.Collections.Generic;
using Majestic12;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;
using Xunit;

namespace Syrevex.Tests
{
    // The HTML text block's parsing (024 HtmlHelper over the Majestic-12 parser); the inlines it builds are WPF.
    public class HtmlHelperTests
    {
        class Recorder : IHtmlProcessor
        {
            public readonly List<string> Events = new List<string>();
            public readonly List<HTMLchunk> Opened = new List<HTMLchunk>();
            public void OnOpenTag(HTMLchunk c) { Opened.Add(c); Events.Add("<" + HtmlHelper.TagType(c)); }
            public void OnCloseTag(HTMLchunk c) { Events.Add(">" + HtmlHelper.TagType(c)); }
            public void OnText(HTMLchunk c) { Events.Add("T:" + c.oHTML); }
            public void OnScript(HTMLchunk c) { Events.Add("S:" + c.oHTML); }
            public void OnComment(HTMLchunk c) { Events.Add("C:" + c.oHTML); }
        }

        static Recorder Process(string html)
        {
            var r = new Recorder();
            HtmlHelper.Process(html, r);
            return r;
        }

        // Tags reach the processor in order with their kind, text with its entities decoded, links with their target.
        [Fact]
        public void SplitsMarkupIntoTagsTextAndLinks()
        {
            var r = Process("<P>Fish &amp; chips <b>bold</b><br/><A HREF=\"http://example.invalid/a?x=1&amp;y=2\">link</A> &#233;t&eacute;</P>");
            Assert.Equal(new[] { "<Paragraph", "T:Fish & chips ", "<Bold", "T:bold", ">Bold", "<Break", "<Anchor", "T:link",
                ">Anchor", "T: \u00e9t\u00e9", ">Paragraph" }, r.Events);
            HTMLchunk a = r.Opened[3];
            Assert.Equal(1, a.iParams);
            Assert.Equal("href", a.sParams[0]);
            Assert.Equal("http://example.invalid/a?x=1&y=2", a.sValues[0]);
        }

        // Indentation between tags makes no text; comments and scripts go to their own callbacks, and a '<' that
        // opens no tag is text.
        [Fact]
        public void DropsLayoutWhitespaceAndKeepsCommentsAndScripts()
        {
            var r = Process("<div>\n  <i>a < b</i>\n  <!-- note -->\n<script>if (a<b) x();</script><u>u</u><center>c</center><h9>?</h9></div>");
            Assert.Equal(new[] { "<Div", "<Italic", "T:a < b", ">Italic", "C: note ", "<Other", "S:if (a<b) x();", ">Other",
                "<Underline", "T:u", ">Underline", "<Center", "T:c", ">Center", "<Other", "T:?", ">Other", ">Div" }, r.Events);
        }
    }
}
