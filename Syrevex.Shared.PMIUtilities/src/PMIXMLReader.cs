/*
 * Loads PMI XML from a file or a string, optionally validates it against an XSD schema, and opens
 * a text reader over the data in reader_ for later parsing. determineFormat looks only at the root
 * element and its version attribute to pick a format, without loading the whole document.
 * Validation parses into an XmlDocument, then replays it through a schema-validating reader whose
 * callback gathers messages. Outcomes are reported through validationStatus_ and the error string
 * rather than by exceptions.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;

namespace Syrevex.Shared.PMIUtilities
{
    public class PMIXMLReader
    {
        /// <summary>
        /// Assigned only after loading and any validation succeed, and left open on success.
        /// </summary>
        protected TextReader reader_;
        protected String validationErrorMessage_;
        /// <summary>
        /// Both read methods overwrite this, so it reflects only the most recent call.
        /// </summary>
        protected ReadStatus validationStatus_;
        protected String warningMessage_;

        public String getErrorString()
        {
            return validationErrorMessage_;
        }

        public String getWarningString()
        {
            return warningMessage_;
        }

        public static PMIFormat determineFormat(String xmlFile)
        {
            PMIFormat format = PMIFormat.Unknown;
            XmlTextReader textReader = null;

            try
            {
                textReader = new XmlTextReader(xmlFile);
                // A null resolver keeps the reader from fetching external DTDs or entities that
                // the file references.
                textReader.XmlResolver = null;
                textReader.Read();
                // Skips the declaration, comments and whitespace so that Name is the root element.
                textReader.MoveToContent();
                string name = textReader.Name;
                if (name == "model")
                {
                    textReader.Close();
                    return PMIFormat.CADIntegration;
                }
                else if (name == "dimensional_inspection_results")
                {
                    string version = textReader.GetAttribute("version");
                    // A missing version makes Parse throw, and the general catch turns that into
                    // Unknown. For example, 3.01 gives DML30, while 4.0 or higher gives Unknown.
                    double ver = double.Parse(version, CultureInfo.InvariantCulture);
                    textReader.Close();
                    if (ver < 4.0)
                    {
                        return PMIFormat.DML30;
                    }
                    return PMIFormat.Unknown;
                }
                else
                {
                    return format;
                }
            }
            catch (System.Xml.XmlException)
            {
                if (textReader != null)
                    textReader.Close();
                return format;
            }
            catch (System.Exception)
            {
                if (textReader != null)
                    textReader.Close();
                return format;
            }
        }

        protected void validationCallBack_(object sender, ValidationEventArgs args)
        {
            // Messages accumulate one per line, so every schema error found in a single pass is
            // kept.
            validationErrorMessage_ = validationErrorMessage_ + args.Message + "\r\n";
            validationStatus_ = ReadStatus.ValidationFailure;
        }


        protected ReadStatus validateXML_(XmlDocument doc, String xsdFile)
        {

            // Resetting here keeps errors from an earlier document out of this result.
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            XmlReaderSettings settings = new XmlReaderSettings();
            try
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas.Add(null, xsdFile);
                // With a handler attached, schema errors reach the callback instead of being
                // thrown, so reading continues to the end.
                settings.ValidationEventHandler += new ValidationEventHandler(validationCallBack_);
            }
            catch (System.IO.IOException ex)
            {
                validationStatus_ = ReadStatus.XSDLoadFailure;
                validationErrorMessage_ = ex.Message;
                return validationStatus_;
            }
            try
            {
                XmlNodeReader nodeReader = new XmlNodeReader(doc);
                XmlReader vreader = XmlReader.Create(nodeReader, settings);
                while (vreader.Read()) ;
                vreader.Close();
            }
            catch (System.Xml.XmlException ex)
            {
                validationStatus_ = ReadStatus.XMLLoadFailure;
                validationErrorMessage_ = ex.Message;
            }
            return validationStatus_;
        }
        /// <summary>
        /// A null xsdFile skips validation. Otherwise the file is parsed once for validation and
        /// then opened again as a plain stream.
        /// </summary>
        public void readXML_(String xmlFile, string xsdFile)
        {
            if (xsdFile != null)
            {
                XmlDocument doc=new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(xmlFile);
                }
                catch (Exception ex) when (ex is System.Xml.XmlException || ex is System.IO.IOException)
                {
                    validationStatus_ = ReadStatus.XMLLoadFailure;
                    validationErrorMessage_ = ex.Message;
                    return;
                }
                validationStatus_ = validateXML_(doc, xsdFile);
                if (validationStatus_ != ReadStatus.Success)
                {
                    // Any non-success, including an XSD load failure, becomes ValidationFailure
                    // here, while validateXML_'s message is kept.
                    validationStatus_ = ReadStatus.ValidationFailure;
                    return;
                }
            }
            try
            {
                reader_ = new StreamReader(xmlFile);
                validationStatus_ = ReadStatus.Success;
            }
            catch (System.IO.IOException)
            {
                validationStatus_ = ReadStatus.XMLLoadFailure;
                if (reader_ != null)
                    reader_.Close();
            }
            catch (InvalidOperationException ex)
            {
                validationErrorMessage_ = ex.Message;
                validationStatus_ = ReadStatus.XMLLoadFailure;
                reader_.Close();
            }
        }

        public void readXMLFromString_(String xmlData, string xsdFile)
        {
            if (xsdFile != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(xmlData);
                }
                catch (System.Xml.XmlException ex)
                {
                    validationStatus_ = ReadStatus.XMLLoadFailure;
                    validationErrorMessage_ = ex.Message;
                    return;
                }
                validationStatus_ = validateXML_(doc, xsdFile);
                // Unlike readXML_, this keeps the exact status, so XSDLoadFailure can surface from
                // this path.
                if (validationStatus_ != ReadStatus.Success)
                    return;
            }
            try
            {
                reader_ = new StringReader(xmlData);
                validationStatus_ = ReadStatus.Success;
            }
            catch (System.IO.IOException)
            {
                validationStatus_ = ReadStatus.XMLLoadFailure;
                reader_.Close();
            }
            catch (InvalidOperationException ex)
            {
                validationErrorMessage_ = ex.Message;
                validationStatus_ = ReadStatus.XMLLoadFailure;
                reader_.Close();
            }
        }
    }
}
