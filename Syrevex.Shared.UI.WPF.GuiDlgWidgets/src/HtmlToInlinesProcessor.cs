using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Converts HTML to an InlineCollection.
    /// </summary>
    public class HtmlToInlinesProcessor : IHtmlProcessor
    {
        /// <summary>
        /// Each entry is the collection that new inlines go into; the bottom entry is always the
        /// caller's collection, so a stray closing tag can never empty the stack.
        /// </summary>
        private Stack<InlineCollection> _inlineStack = new Stack<InlineCollection>();
        private InlineCollection _inlines;
        /// <summary>
        /// Decides whether a &lt;p&gt; adds a LineBreak, so a leading paragraph does not begin with
        /// a blank line.
        /// </summary>
        private bool _textAlready; // true iff we have already added text to an inline (e.g., a Run element)

        /// <summary>
        /// Private because the only instance is the shared static one used under a lock in
        /// HtmlToInlines.
        /// </summary>
        private HtmlToInlinesProcessor() {}
        /// <summary>
        /// Must run before each parse, since the single shared instance keeps its stack and text
        /// flag between calls.
        /// </summary>
        private void Initialize(InlineCollection inlines) {
            _inlines = inlines;
            _inlineStack.Clear();
            _inlineStack.Push(_inlines);
            _textAlready = false;
        }

        /// <summary>
        /// Override of IHtmlParserCallback.OnOpenTag to process opening tags.
        /// </summary>
        /// <param name="oChunk"></param>
        public void OnOpenTag(Majestic12.HTMLchunk oChunk)
        {
            // Stays null for tags that add nothing or only add a LineBreak, so nothing is pushed
            // and no closing tag needs to pop.
            Span span = null; // nothing to add for many tags

            #region Create and configure the Inline element
            HtmlTagType tagType = HtmlHelper.TagType(oChunk);
            switch (tagType)
            {
                case HtmlTagType.Bold:
                    span = new Bold();
                    break;
                case HtmlTagType.Italic:
                    span = new Italic();
                    break;
                case HtmlTagType.Underline:
                    span = new Underline();
                    break;
                case HtmlTagType.Div:
                    span = new Span();
                    break;
                case HtmlTagType.Superscript:
                    span = new Span();
                    // Superscript and subscript use a font chosen for its typographic variants;
                    // with other fonts, Typography.Variants may have no effect.
                    span.FontFamily = new FontFamily("Palatino Linotype");
                    span.Typography.Variants = FontVariants.Superscript;
                    break;
                case HtmlTagType.Subscript:
                    span = new Span();
                    span.FontFamily = new FontFamily("Palatino Linotype");
                    span.Typography.Variants = FontVariants.Subscript;
                    break;
                case HtmlTagType.Paragraph:
                    // A paragraph adds no span and is never popped, so its only effect is a line
                    // break before it once text has appeared.
                    if (_textAlready) // emulate HTML "break even for empty paragraphs"
                        _inlineStack.Peek().Add(new LineBreak());
                    break;
                case HtmlTagType.Break:
                    _inlineStack.Peek().Add(new LineBreak());
                    break;
                case HtmlTagType.Anchor:
                    // determine type of link and put our own logic in for this
                    ExternalHyperlink2 hyperlink = new ExternalHyperlink2();
                    for (int i = 0; i < oChunk.iParams; i++)
                    {
                        string param = oChunk.sParams[i];
                        // Only href is read. A relative or malformed value is not an absolute
                        // URI, so the link is left without an address.
                        if (param == "href")
                        {
                            Uri navUri;
                            if (Uri.TryCreate(oChunk.sValues[i], UriKind.Absolute, out navUri))
                                hyperlink.NavigateUri = navUri;
                        }
                    }
                    span = hyperlink;
                    break;
            }
            #endregion

            if (span != null)
            {
                // The span goes into the current collection first, and then its Inlines become the
                // target for nested content until the matching closing tag.
                _inlineStack.Peek().Add(span);
                _inlineStack.Push(span.Inlines);
            }
        }

        /// <summary>
        /// Override of IHtmlParserCallback.OnCloseTag to process closing tags.
        /// </summary>
        /// <param name="oChunk"></param>
        public void OnCloseTag(Majestic12.HTMLchunk oChunk)
        {
            HtmlTagType tagType = HtmlHelper.TagType(oChunk);
            // This list must match the tags that create a span in OnOpenTag; otherwise pushes and
            // pops drift apart.
            bool isSpan = false; // set to true iff this tag closes a span pushed in OnOpenTag

            #region Pop from the inline stack if it's a span tag
            switch (tagType)
            {
                case HtmlTagType.Bold:
                case HtmlTagType.Italic:
                case HtmlTagType.Underline:
                case HtmlTagType.Div:
                case HtmlTagType.Anchor:
                case HtmlTagType.Superscript:
                case HtmlTagType.Subscript:
                    isSpan = true;
                    break;
                case HtmlTagType.Paragraph: 
                case HtmlTagType.Break: 
                case HtmlTagType.Header1:
                case HtmlTagType.Header2:
                case HtmlTagType.Header3:
                case HtmlTagType.Center:
                    // nothing to do here
                    break;
                default:
                    break;
            }
            #endregion

            if (isSpan)
            {
                // Guards against closing tags that have no matching open tag, so the caller's
                // collection is never popped. An unbalanced open tag makes later text nest inside
                // it.
                if (_inlineStack.Count > 1) // pop anything that's not our low water mark (the collection we started with)
                    _inlineStack.Pop();
            }
        }

        /// <summary>
        /// Override of IHtmlParserCallback.OnText to process text (our strings already have any HTML markup stripped).
        /// </summary>
        /// <param name="oChunk"></param>
        public void OnText(Majestic12.HTMLchunk oChunk)
        {
            // oHTML already has entities decoded by the parser settings in HtmlHelper.
            Run textRun = new Run(oChunk.oHTML);
            _inlineStack.Peek().Add(textRun);
            _textAlready = true;
        }

        /// <summary>
        /// Override of IHtmlParserCallback.OnScript to process scripts.
        /// </summary>
        /// <param name="oChunk"></param>
        public void OnScript(Majestic12.HTMLchunk oChunk) {}

        /// <summary>
        /// Override of IHtmlParserCallback.OnComment to process comments.
        /// </summary>
        /// <param name="oChunk"></param>
        public void OnComment(Majestic12.HTMLchunk oChunk) {}

        /// <summary>
        /// Perform HTML to Inline
        /// </summary>
        /// <param name="htmlText"></param>
        /// <param name="inlines"></param>
        /// <remarks>This static method is thread safe and won't block any calls in progress (it will queue up calls).</remarks>
        public static void HtmlToInlines(string htmlText, InlineCollection inlines)
        {
            // Clearing happens before the lock, so two concurrent calls on the same collection
            // could interleave.
            inlines.Clear();

            // Serialises callers, because the processor instance and its stack are shared by every
            // HtmlTextBlock.
            lock (_htmlToInlinesProcessor)
            {
                _htmlToInlinesProcessor.Initialize(inlines);
                HtmlHelper.Process(htmlText, _htmlToInlinesProcessor);
            }
        }
        private static HtmlToInlinesProcessor _htmlToInlinesProcessor = new HtmlToInlinesProcessor();
    }
}
