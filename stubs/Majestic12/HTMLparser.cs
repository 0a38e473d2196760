// Stand-in for the Majestic-12 HTML parser (not served by any registry here), with only the members that 024's
// HtmlHelper calls. It splits HTML text into open and close tags with their parameters, text, comments and scripts,
// and decodes entities as asked (the standard ones through System.Net.WebUtility).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Majestic12
{
    public class HTMLparser
    {
        /// <summary>Every chunk's oHTML holds its raw source.</summary>
        public bool bKeepRawHTML;
        /// <summary>Decode entities (named and numeric) in text and parameter values.</summary>
        public bool bDecodeEntities;
        /// <summary>Also decode the entities of the mini table written without their closing ';'.</summary>
        public bool bDecodeMiniEntities;
        /// <summary>Text is only what stands between tags; the parser always works this way.</summary>
        public bool bAutoExtractBetweenTagsOnly;
        /// <summary>Comment chunks carry their text (else it is left empty).</summary>
        public bool bAutoKeepComments;
        /// <summary>Script chunks carry the script text (else it is left empty).</summary>
        public bool bAutoKeepScripts;
        /// <summary>Drop text made only of white space that stands right before a tag.</summary>
        public bool bCompressWhiteSpaceBeforeTag;
        /// <summary>A closing tag that carries parameters is handed out as an open tag.</summary>
        public bool bAutoMarkClosedTagsWithParamsAsOpen;

        private bool _hashMode = true;
        private Dictionary<string, char> _miniEntities = new Dictionary<string, char>();
        private byte[] _data = new byte[0];
        private int _bytePos;
        private Encoding _encoding = Encoding.UTF8;
        private string _text = "";
        private int _pos;
        private string _pendingScriptEnd;

        /// <summary>Parameters are always handed out in sParams/sValues; the mode is kept for callers.</summary>
        public void SetChunkHashMode(bool bHashMode)
        {
            _hashMode = bHashMode;
        }

        /// <summary>Fills the table of entities that are also decoded without a closing ';'.</summary>
        public void InitMiniEntities()
        {
            _miniEntities = new Dictionary<string, char>
            {
                { "amp", '&' }, { "lt", '<' }, { "gt", '>' }, { "quot", '"' }, { "nbsp", '\u00a0' },
                { "copy", '\u00a9' }, { "reg", '\u00ae' },
            };
        }

        /// <summary>Reads all of the stream and starts parsing at its beginning in the current encoding.</summary>
        public void Load(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            _data = ms.ToArray();
            _bytePos = 0;
            _text = "";
            _pos = 0;
            _pendingScriptEnd = null;
            SetEncoding(_encoding);
        }

        /// <summary>Decodes the rest of the input (from the current position) in this encoding.</summary>
        public void SetEncoding(Encoding encoding)
        {
            _bytePos += _encoding.GetByteCount(_text.Substring(0, _pos));
            _encoding = encoding;
            byte[] preamble = encoding.GetPreamble();
            if (_bytePos == 0 && preamble.Length > 0 && _data.Length >= preamble.Length)
            {
                int i = 0;
                while (i < preamble.Length && _data[i] == preamble[i])
                    i++;
                if (i == preamble.Length)
                    _bytePos = i;
            }
            _text = encoding.GetString(_data, _bytePos, _data.Length - _bytePos);
            _pos = 0;
        }

        /// <summary>Copies the chunk's raw source into its oHTML.</summary>
        public void SetRawHTML(HTMLchunk oChunk)
        {
            oChunk.oHTML = oChunk.sRaw;
        }

        /// <summary>Returns the next chunk, or null at the end of the input.</summary>
        public HTMLchunk ParseNext()
        {
            while (_pos < _text.Length)
            {
                int start = _pos;
                HTMLchunk chunk;
                if (_pendingScriptEnd != null)
                    chunk = ReadScript();
                else if (_text[_pos] == '<' && IsTagStart(_pos))
                    chunk = ReadTag();
                else
                {
                    int lt = _pos + 1;
                    while ((lt = _text.IndexOf('<', lt)) >= 0 && !IsTagStart(lt))
                        lt++;
                    int end = lt < 0 ? _text.Length : lt;
                    string raw = _text.Substring(_pos, end - _pos);
                    _pos = end;
                    if (bCompressWhiteSpaceBeforeTag && lt >= 0 && raw.Trim().Length == 0)
                        continue;
                    chunk = new HTMLchunk { oType = HTMLchunkType.Text, oHTML = Decode(raw) };
                }
                chunk.sRaw = _text.Substring(start, _pos - start);
                if (bKeepRawHTML)
                    chunk.oHTML = chunk.sRaw;
                return chunk;
            }
            return null;
        }

        /// <summary>When the open tag is a meta tag naming a charset, switches the parser to it and returns true;
        /// bEncodingSet tells whether the charset was known.</summary>
        public static bool HandleMetaEncoding(HTMLparser oP, HTMLchunk oChunk, ref bool bEncodingSet)
        {
            string charset = null;
            for (int i = 0; i < oChunk.iParams; i++)
            {
                string value = oChunk.sValues[i] ?? "";
                if (oChunk.sParams[i] == "charset")
                    charset = value;
                else if (oChunk.sParams[i] == "content")
                {
                    int at = value.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                    if (at >= 0)
                        charset = value.Substring(at + 8).Split(';')[0];
                }
            }
            if (charset == null)
                return false;
            try
            {
                oP.SetEncoding(Encoding.GetEncoding(charset.Trim().Trim('"', '\'')));
                bEncodingSet = true;
            }
            catch (ArgumentException)
            {
                bEncodingSet = false;
            }
            return true;
        }

        private bool IsTagStart(int at)
        {
            if (at + 1 >= _text.Length)
                return false;
            char c = _text[at + 1];
            return char.IsLetter(c) || c == '/' || c == '!' || c == '?';
        }

        private HTMLchunk ReadScript()
        {
            int end = _text.IndexOf("</" + _pendingScriptEnd, _pos, StringComparison.OrdinalIgnoreCase);
            if (end < 0)
                end = _text.Length;
            var chunk = new HTMLchunk { oType = HTMLchunkType.Script, sTag = _pendingScriptEnd };
            if (bAutoKeepScripts)
                chunk.oHTML = _text.Substring(_pos, end - _pos);
            _pos = end;
            _pendingScriptEnd = null;
            return chunk;
        }

        private HTMLchunk ReadTag()
        {
            int start = _pos;
            if (string.CompareOrdinal(_text, _pos, "<!--", 0, 4) == 0 || _text[_pos + 1] == '!' || _text[_pos + 1] == '?')
            {
                bool dashed = string.CompareOrdinal(_text, _pos, "<!--", 0, 4) == 0;
                int bodyStart = _pos + (dashed ? 4 : 2);
                int end = _text.IndexOf(dashed ? "-->" : ">", bodyStart, StringComparison.Ordinal);
                int bodyEnd = end < 0 ? _text.Length : end;
                _pos = end < 0 ? _text.Length : end + (dashed ? 3 : 1);
                var comment = new HTMLchunk { oType = HTMLchunkType.Comment };
                if (bAutoKeepComments)
                    comment.oHTML = _text.Substring(bodyStart, bodyEnd - bodyStart);
                return comment;
            }

            var chunk = new HTMLchunk { oType = HTMLchunkType.OpenTag };
            int p = _pos + 1;
            if (_text[p] == '/')
            {
                chunk.oType = HTMLchunkType.CloseTag;
                p++;
            }
            int nameStart = p;
            while (p < _text.Length && !char.IsWhiteSpace(_text[p]) && _text[p] != '>' && _text[p] != '/')
                p++;
            chunk.sTag = _text.Substring(nameStart, p - nameStart).ToLowerInvariant();

            var names = new List<string>();
            var values = new List<string>();
            while (true)
            {
                while (p < _text.Length && (char.IsWhiteSpace(_text[p]) || _text[p] == '/'))
                    p++;
                if (p >= _text.Length || _text[p] == '>')
                    break;
                int n = p;
                while (p < _text.Length && !char.IsWhiteSpace(_text[p]) && _text[p] != '=' && _text[p] != '>' && _text[p] != '/')
                    p++;
                string name = _text.Substring(n, p - n).ToLowerInvariant();
                string value = null;
                int q = p;
                while (q < _text.Length && char.IsWhiteSpace(_text[q]))
                    q++;
                if (q < _text.Length && _text[q] == '=')
                {
                    q++;
                    while (q < _text.Length && char.IsWhiteSpace(_text[q]))
                        q++;
                    if (q < _text.Length && (_text[q] == '"' || _text[q] == '\''))
                    {
                        int close = _text.IndexOf(_text[q], q + 1);
                        if (close < 0)
                            close = _text.Length;
                        value = _text.Substring(q + 1, close - q - 1);
                        p = Math.Min(close + 1, _text.Length);
                    }
                    else
                    {
                        int v = q;
                        while (q < _text.Length && !char.IsWhiteSpace(_text[q]) && _text[q] != '>')
                            q++;
                        value = _text.Substring(v, q - v);
                        p = q;
                    }
                    value = Decode(value);
                }
                names.Add(name);
                values.Add(value);
            }
            _pos = p < _text.Length ? p + 1 : _text.Length;

            chunk.sParams = names.ToArray();
            chunk.sValues = values.ToArray();
            chunk.iParams = names.Count;
            if (chunk.oType == HTMLchunkType.CloseTag && chunk.iParams > 0 && bAutoMarkClosedTagsWithParamsAsOpen)
                chunk.oType = HTMLchunkType.OpenTag;
            if (chunk.oType == HTMLchunkType.OpenTag && chunk.sTag == "script"
                && !_text.Substring(start, _pos - start).EndsWith("/>"))
                _pendingScriptEnd = chunk.sTag;
            return chunk;
        }

        private string Decode(string s)
        {
            if (s.IndexOf('&') < 0)
                return s;
            if (bDecodeMiniEntities && _miniEntities.Count > 0)
            {
                var sb = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    char found = '\0';
                    int len = 0;
                    if (s[i] == '&')
                        foreach (var e in _miniEntities)
                            if (string.CompareOrdinal(s, i + 1, e.Key, 0, e.Key.Length) == 0
                                && (i + 1 + e.Key.Length >= s.Length || s[i + 1 + e.Key.Length] != ';'))
                            {
                                found = e.Value;
                                len = e.Key.Length;
                            }
                    if (len > 0)
                    {
                        sb.Append(found);
                        i += len;
                    }
                    else
                        sb.Append(s[i]);
                }
                s = sb.ToString();
            }
            return bDecodeEntities ? WebUtility.HtmlDecode(s) : s;
        }
    }
}
