using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    // The HTMLparser documentation is extremely sparse; however, it has potential
    // to be useful, so we're not yet killing the project. For the time being, we'll
    // try to track the proper way to use it and document it here.
    //
    // To be safe, we lock the static _theParser object in anywhere we use it. I suspect the
    // class is probably thread-safe (it is supposed to be work in a multi-threaded environment),
    // but READMEconsole.txt has a comment that states they don't track whether Clean/Load/ParseNext
    // are thread-safe and will not accept any responsibilty if there are failures.
    //
    // Some "gotchas" so far:
    //  -- Clean() is somewhat misnamed; it preserves the current culture and loads a new
    //      input stream to work with (resetting a lot of its state)
    //  -- ParseNext() will return null when it runs out of input
    //  -- Blindly using the closing tag to "pop" HTML tags you opened seems to work (it's okay if the pushes\pops
    //      aren't the reverse of each other). At least you'd think so. I'm not convinced yet. See notes in SetRawHTML for more details.

    /// <summary>
    /// Provides a simplified interface into Majestic12.HTMLparser 
    /// </summary>
    public class HtmlHelper
    {
        #region pseudo-constants
        /// <summary>
        /// Never assigned, so it stays false and every debug write is skipped unless this is
        /// changed.
        /// </summary>
        private static bool debugPrint;
        #endregion

        #region Init

        /// <summary>
        /// static constructor
        /// </summary>
        static HtmlHelper()
        {
            _theParser = new Majestic12.HTMLparser();
            // Tags are then compared as strings (sTag), which is what TagType and the meta check
            // rely on.
            _theParser.SetChunkHashMode(false);
            _theParser.bKeepRawHTML = false;
            _theParser.bDecodeEntities = true; // handle basic HTML entities
            _theParser.bDecodeMiniEntities = true; // handle a few more entities that deviate from the standard
            // This branch cannot run with the values set just above; it only matters if
            // bDecodeEntities is switched off.
            if (_theParser.bDecodeEntities == false && _theParser.bDecodeMiniEntities == true)
                _theParser.InitMiniEntities(); // initialize some entities as described by the Majestic12 documentation (I don't necessarily agree with them)
            _theParser.bAutoExtractBetweenTagsOnly = true; // speed things up because we are *assuming* we always have starting and ending tags (wagering that we'll get a perf boost).
            _theParser.bAutoKeepComments = true; // keep comments
            _theParser.bAutoKeepScripts = true; // keep scripts
            _theParser.bCompressWhiteSpaceBeforeTag = true; // discard whitespace before tags
            _theParser.bAutoMarkClosedTagsWithParamsAsOpen = false; // don't mark closed tags with parameters as open
        }
        #endregion

        #region Process
        private static Majestic12.HTMLparser _theParser;

        // The parser organizes things by by chunk and takes the following possible
        // values for HTMLchunkType:
        // HTML -- HTML content
        // OTag -- open HTML tag
        // CTag -- closing HTML tag
        // Script -- language script
        // Comment -- HTML or scripting comment
        // Rest -- something else
        //
        //
        // By default the encoding is set to utf8 (first of the encodings listed below). This might
        // be overwritten by something detected in the HTML, such as a meta tag.
        //   The list of encodings attempted are
        //   1. UTF8
        //   2. Unicode
        //   3. UTF7
        //   4. UTF32
        //   5. BigEndianUnicode
        //   
        //   The switch on sTag are some "dirty" little HTML, and tags that we should ignore
        //   (this may need to vary depending on the encoding being used).
        //   
        //   Note on XHTML - when used with this parser, the parser will place "onclick" and
        //   the value of the onclick attribute in the attribute array. It will also place "/" and
        //   "/" in it, all of which can be safely ignored (assuming we want to do this processing in
        //   the first place)
        #region static methods
        
        /// <summary>
        /// Process the provided html text (see output for returned data)
        /// </summary>
        public static void Process(string htmlText, IHtmlProcessor iProcessor)
        {
            // The same encoding must be used for GetBytes and for SetEncoding below, or non-ASCII
            // text is decoded incorrectly.
            Encoding currentEncoding = Encoding.UTF8; // set this to the encoding we should try first, or to null if you don't know the encoding (the parser will try different ones)
            Stream stream = new MemoryStream(currentEncoding.GetBytes(htmlText));

            // Both the parser and the callback run under this lock, so a slow processor blocks
            // every other caller of Process.
            lock (_theParser)
            {
                using (stream)
                {
                    // The stream is disposed right after Load, so this code assumes Load reads all
                    // of the input before it returns.
                    _theParser.Load(stream);
                }

                Majestic12.HTMLchunk oChunk = null;
                bool bEncodingSet = false;

                _theParser.SetEncoding(currentEncoding);

                while ((oChunk = _theParser.ParseNext()) != null)
                {
                    switch (oChunk.oType)
                    {
                        case Majestic12.HTMLchunkType.OpenTag:
                            if (debugPrint)
                                System.Diagnostics.Debug.WriteLine(oChunk.GenerateRawHTML());
                            #region HACKS: extract encoding and handle bad html
                            // The length test is a cheap filter before the string comparison. Meta
                            // tags still reach the processor afterwards.
                            if (oChunk.sTag.Length == 4 && oChunk.sTag == "meta")
                            {
                                // grab encoding from a meta tag if present
                                HandleMetaEncoding(_theParser, oChunk, ref bEncodingSet);
                            }
                            #endregion
                            // send parsing to the callback
                            iProcessor.OnOpenTag(oChunk);
                            break;
                        case Majestic12.HTMLchunkType.CloseTag:
                            if (debugPrint)
                                System.Diagnostics.Debug.WriteLine(oChunk.GenerateRawHTML());
                            iProcessor.OnCloseTag(oChunk);
                            break;
                        case Majestic12.HTMLchunkType.Script:
                            // Set to keep scripts, so this is skipped; without it the raw script
                            // text would be repeated into the output.
                            if (_theParser.bAutoKeepScripts == false && _theParser.bKeepRawHTML == false)
                                _theParser.SetRawHTML(oChunk); // other way we will regurgitate what we want to disguard
                            if (oChunk.oHTML.Length > 0)
                            {
                                if (debugPrint)
                                    System.Diagnostics.Debug.WriteLine(oChunk.GenerateHTML());
                                iProcessor.OnScript(oChunk);
                            }
                            else
                                continue;
                            break;
                        case Majestic12.HTMLchunkType.Comment:
                            if (_theParser.bKeepRawHTML == true || _theParser.bAutoKeepComments == true)
                            {
                                if (debugPrint)
                                    System.Diagnostics.Debug.WriteLine(oChunk.GenerateHTML());
                                iProcessor.OnComment(oChunk);
                            }
                            // Comments always continue, so they never print the separator, whether
                            // or not they were passed on.
                            continue;
                        case Majestic12.HTMLchunkType.Text:
                            if (_theParser.bCompressWhiteSpaceBeforeTag == true)
                            {
                                // Whitespace-only text between tags is dropped, so indentation in
                                // the markup produces no empty Runs. Spaces inside real text are
                                // kept.
                                if (oChunk.oHTML.Trim().Length == 0)
                                    continue;
                            }
                            if (debugPrint)
                                System.Diagnostics.Debug.WriteLine(oChunk.GenerateHTML());
                            iProcessor.OnText(oChunk);
                            break;
                    }

                    // print HTML (do same for other types of tags until nothing is left)
                    if (debugPrint)
                        System.Diagnostics.Debug.WriteLine("***\r\n");
                }
            }
        }
        #endregion

        #endregion // Process

        #region TagType

        /// <summary>
        /// returns the type of tag
        /// </summary>
        /// <param name="oChunk"></param>
        /// <returns></returns>
        public static HtmlTagType TagType(Majestic12.HTMLchunk oChunk)
        {
            // is it any one of the tags we know?
            switch (oChunk.sTag)
            {
                case "b":
                    return HtmlTagType.Bold;
                case "i":
                    return HtmlTagType.Italic;
                case "u":
                    return HtmlTagType.Underline;
                case "p":
                    return HtmlTagType.Paragraph;
                case "div":
                    return HtmlTagType.Div;
                case "h1":
                    return HtmlTagType.Header1;
                case "h2":
                    return HtmlTagType.Header2;
                case "h3":
                    return HtmlTagType.Header3;
                case "br":
                    return HtmlTagType.Break;
                case "a":
                    return HtmlTagType.Anchor;
                // "c" is an alias for center. Center has no formatting effect in
                // HtmlToInlinesProcessor.
                case "c":// came from MAKEREADME.bat processing
                case "center":// came from MAKEREADME.bat processing
                    return HtmlTagType.Center;
                case "sup":
                    return HtmlTagType.Superscript;
                case "sub":
                    return HtmlTagType.Subscript;
                default:
                    return HtmlTagType.Other;
            }
        }
        #endregion // TagType

        #region HandleMetaEncoding
        // only jump through the hoops if we don't already have an encoding
        // NOTE: pass in false as bEncodingSet the first time (a second call indicates that the user wants to change encoding on us)
        private static void HandleMetaEncoding(Majestic12.HTMLparser oP, Majestic12.HTMLchunk oChunk, ref bool bEncodingSet)
        {
            // Only the first meta tag that sets an encoding takes effect; the flag is passed by
            // ref so the caller keeps it for later meta tags.
            if (bEncodingSet == true)
                return;

            // try getting encoding from within document if we didn't manage to get out of stream
            if (Majestic12.HTMLparser.HandleMetaEncoding(oP, oChunk, ref bEncodingSet))
            {
                // try getting encoding from Meta HTML tags
                if (bEncodingSet == false)
                {
                    // This goes to Console, not Debug, so it is invisible in a windowed app
                    // without a console.
                    Console.WriteLine("Failed to set encoding from META: {0}", oChunk.GenerateHTML());
                }
                // else all went well, and we have set charset encoding to one found in documents, or to default if that wasn't provided
            }
        }
        #endregion
    }
}
