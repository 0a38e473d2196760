/*
 * Rewrites an XSL-FO document, given as an XML string, into a form the FOP engine accepts at the
 * chosen compliance level, and returns the rewritten XML as a string. DoClean walks the tree depth
 * first through CleanNode. For each node, CleanNode first applies the structural fixes for that
 * node, then removes, replaces, unwraps or recurses into each child, and only then checks the
 * node's own attributes. During the walk it records shared state in fields: the last fo:block and
 * fo:flow seen, the citation ref-id, the current page master names, region names per master and
 * the ids seen so far. ResolvePageNumberCitation needs the finished state and runs after the walk,
 * and region checks only see masters walked before the page sequences that use them.
 */
namespace Galvavio.FOPCleaner
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.IO;
    using Galvavio_FOPCleaner;

    /// <summary>
    /// FOPCleaner implem
    /// </summary>
    class FOPCleaning
    {
        ///<summary>
        /// Global data and access methods
        ///</summary>
        //XML document to cleanup
        private XmlDocument xmlDocument = new XmlDocument();
        // Specify the compliance mode: XSL-FO 1.0 or 1.1.
        private ComplianceLevel complianceLevel;
        // Log file handler
        private FOPLogger logger = new FOPLogger();

        // Store the ids of the nodes present in the document. 
        // We need this list in order to ensure that no duplicate id is written.
        private List<string> idsList = new List<string>();
        
        //Resolve page-number-citation issue
        // Used in supporting page-number-citations as first element in a fo:flow   
        private XmlNode lastFoFlow;
        /// <summary>
        /// Set on every fo:block CleanNode visits, before its children are walked, so after the
        /// walk it holds the last block in visiting order.
        /// </summary>
        private XmlNode lastFoBlock;
        /// <summary>
        /// Overwritten by each fo:page-number-citation, so only the last citation's ref-id is
        /// checked; while it is empty, ResolvePageNumberCitation does nothing.
        /// </summary>
        private string pageNumberCitationRefId = string.Empty;

        //Resolve static-content flow-name and simple-page-master region-name error
        private List<KeyValuePair<String, String>> pageRegions = new List<KeyValuePair<String, String>>();
        /// <summary>
        /// Master name of the simple-page-master being walked; region-name values found beneath it
        /// are stored in pageRegions as (this name, region name) pairs.
        /// </summary>
        private string currentSimplePageMasterName = String.Empty;
        /// <summary>
        /// master-reference of the page-sequence being walked; ResolveStaticContent looks up
        /// pageRegions under this key.
        /// </summary>
        private string currentSimplePageSeqenceReference = string.Empty;
        private string currentPageSequenceMaster = string.Empty;
        /// <summary>
        /// Both counters are static, so every instance adds to the same totals and DoClean does not
        /// reset them; errors is raised only when fo:flow-map aborts the walk.
        /// </summary>
        public static short errors = 0;
        public static short warnings = 0;

        
        /// <summary>
        /// FOPCleaning Constructor
        /// </summary>
        /// <param name="_input"></param>
        /// <param name="_complianceLevel"></param>
        public FOPCleaning(string _input, ComplianceLevel _complianceLevel, FOPLogger _logger)
        {
            // LoadXml throws on malformed input, so a bad string fails here before any cleanup or
            // logging.
            xmlDocument.LoadXml(_input);
            complianceLevel = _complianceLevel;
            // Replaces the box-less logger from the field initializer; a logger built without a
            // TextBox silences all output.
            logger = _logger;
        }        
     
        /// <summary>
        /// Runs the cleanup once per instance: walks the top-level nodes, adds a missing citation
        /// target, stamps a comment and serializes. An exception from CleanNode, such as the
        /// fo:flow-map abort, leaves this method with nothing serialized.
        /// </summary>
        internal string DoClean()
        {
            // Taken before the walk, so the stamp comment records when the run began.
            DateTime startTime = DateTime.Now;
            logger.Write("====================== " + "\n");
            logger.Write(" " + "\n");
            logger.Write("Additional cleanup routine v. 1.1 started " + "\n");
            logger.Write("Warning: All attributes and elements not supported will be removed! " + "\n");

            if (complianceLevel == ComplianceLevel.XSLFO_10)
            {
                logger.Write("Cleanup compliance : XSL-FO 1.0 " + "\n");
            }
            else
            {
                logger.Write("Cleanup compliance : XSL-FO 1.1 " + "\n");
            }

            logger.Write(" " + "\n");

            

            // Top-level nodes such as the XML declaration and the root element; CleanNode recurses
            // from each.
            XmlNodeList        nodeList    = xmlDocument.ChildNodes;
            foreach (XmlNode node in nodeList)
            {
                CleanNode(node);
            }
                        
            // Must follow the walk, because it uses the last fo:block, last fo:flow and citation
            // ref-id the walk recorded.
            ResolvePageNumberCitation();
            XmlComment comment;
            // The stamp is added only when the document starts with an XML declaration, and goes
            // directly after it.
            if (xmlDocument.ChildNodes.Count > 0 && xmlDocument.ChildNodes[0].NodeType == XmlNodeType.XmlDeclaration)
            {
                // The counts written are the static totals at this moment, which include anything
                // left from earlier instances.
                comment = xmlDocument.CreateComment("Additional cleanup routine (XSL-FO 1.0) v.1.1 ran at " + startTime.ToLocalTime().ToShortTimeString() + "; " + warnings + " Warning ; " + errors + " Errors");
                xmlDocument.InsertAfter(comment, xmlDocument.ChildNodes[0]);
            }
            
            string result = string.Empty;
            using (MemoryStream stream = new MemoryStream())
            {
                xmlDocument.Save(stream);
                // Save leaves the position at the end of the stream; without seeking back,
                // ReadToEnd would return an empty string.
                stream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(stream))
                {
                    result = reader.ReadToEnd();
                }
            }
            logger.Write("Additional cleanup routine (XSL-FO 1.0) v.1.1 finished. \n");
            logger.Write(warnings + " Warnings ; " + errors + " Errors \n");
            logger.Write(" " + "\n");
            logger.Write("========" + "\n");


            return result;

        }

        /// <summary>
        /// Cleanup node recursevly
        /// </summary>
        /// <param name="node"></param>
        protected void CleanNode(XmlNode node)
        {
            // Cleans one node and its subtree in three stages: node-level fixes chosen by local
            // name, a pass over the children, then a pass over the node's own attributes. Because
            // children finish before their parent's attributes, a child's id is registered first:
            // at XSL-FO 1.0 a block id="x" holding an inline id="x" leaves the inline with "x" and
            // renames the block to "x_1".
            if (node == null)
                return;

            // FOPElement cuts the prefix, so fo:root with prefix fo is compared as root; the
            // page-master, page-sequence and table tests below check that name alone, whatever the
            // prefix.
            FOPElement element = new FOPElement(FOPElement.ElementType.Element, node.Name, node.Prefix, node.NamespaceURI);

            //Reorder root children elements
            if (element.Name == "root" && element.Prefix == FOPSupport.foPrefix)
            {
                // Done before the child loop, so the children are walked in their new order.
                ResolveRootElementsOrder(node);
            }

            //Mark last fo:block element
            if (element.Name == "block" && element.Prefix == FOPSupport.foPrefix)
            {
                lastFoBlock = node;
            }

            //Mark last fo:flow element
            if (element.Name == "flow" && element.Prefix == FOPSupport.foPrefix)
            {
                lastFoFlow = node;
            }

            //if fo:flow-map throw an exception and exit --unsupported by FOP
            if (element.Name == "flow-map" && node.Prefix == FOPSupport.foPrefix)
            {
                // The exception is not caught in this class, so the walk stops here and DoClean
                // returns nothing.
                logger.Write("Error! fo:flow-map is not supported by FOP Engine. Processing aborted!");
                logger.Write("\n");
                errors++;
                throw new Exception("FOPCleaner processing aborted!");
            }

            //Extract page-number-citation ref-id value
            if (element.Name == "page-number-citation" && element.Prefix == FOPSupport.foPrefix)
            {
                ExtractCitationRefId(node);
            }

            //simple-page-master
            if (element.Name == "simple-page-master")
            {
                // ExtractReferences runs first so that region-name values collected from this
                // master's children are paired with its master-name; the regions are then
                // reordered before the child loop walks them.
                ExtractReferences(node);
                ResolveRegionsOrder(node);
            }

            //page-sequence
            if (element.Name == "page-sequence")
            {
                // Sets the reference used for this sequence's static-content children, which the
                // child loop below checks.
                ExtractReferences(node);
            }

            //page-sequence-master
            
            if (element.Name == "page-sequence-master")
            {
                // Runs when the master is reached, so it only sees regions of simple-page-masters
                // walked earlier.
                ExtractMasterReferences(node);
            }

            //Check table element properties for specific problematic properties
            if (element.Name == "table")
            {
                // Runs before the attribute count is taken, so a table-layout attribute added here
                // is also checked by the attribute loop.
                ResolveTable(node);
            }

            // Counts are taken once and adjusted by hand as items are removed, since both
            // collections are live and shrink during the loops.
            int childCount = node.ChildNodes != null ? node.ChildNodes.Count : 0;
            int attributesCount = node.Attributes != null ? node.Attributes.Count : 0;

            if (childCount > 0)
            {
                for (int i = 0; i < childCount; i++)
                {
                    // Every child, text and comment nodes included, is wrapped as an Element-typed
                    // FOPElement and handed to the FOPSupport checks.
                    FOPElement childElement = new FOPElement(FOPElement.ElementType.Element, node.ChildNodes[i].Name, node.ChildNodes[i].Prefix, node.ChildNodes[i].NamespaceURI);
                    
                    if (childElement.Name.Equals("bidi-override", StringComparison.InvariantCultureIgnoreCase))
                    {
                        XmlNode bidiOverride = node.ChildNodes[i];
                        // An fo-namespace bidi-override is removed and its children are appended
                        // at the end of this node, so [A, bidi(B, C), D] becomes [A, D, B, C]; a
                        // bidi-override in another namespace stays and falls through to the checks
                        // below.
                        ResolveBidiOverride(bidiOverride);
                        if (bidiOverride.ParentNode != node)
                        {
                            // Removed: recount and step back, so that the sibling in slot i and the
                            // moved content are checked too.
                            childCount = node.ChildNodes.Count; i--;
                            continue;
                        }
                    }

                    //check if static-content is referring a valid region-body flow-name
                    if (childElement.Name.Equals("static-content", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // True means remove: the static-content has no attributes, or its
                        // flow-name matches no region recorded for the current page-sequence's
                        // master-reference. Lowering both the count and the index re-checks the
                        // sibling that moves into slot i.
                        bool removeNode = ResolveStaticContent(node.ChildNodes[i]);
                        if (removeNode)
                        {
                            node.RemoveChild(node.ChildNodes[i]);
                            warnings++;
                            childCount--; i--;
                            continue;
                        }
                    }

                    //check if element is supported at all
                    if (FOPSupport.isUnsupported(childElement, complianceLevel))
                    {
                        // Removed with its whole subtree, which is therefore never walked.
                        logger.ReportRemovingElement(childElement);
                        node.RemoveChild(node.ChildNodes[i]);
                        warnings++;
                        childCount--; i--;
                    }
                    //check if element is supported as a child elment of current element
                    else if (FOPSupport.isUnsupported(childElement, element, complianceLevel)
                             || FOPSupport.isUnsupported(node.ChildNodes[i]))
                    {
                        // Removed when FOPSupport rejects the child under this parent, or rejects
                        // the child node itself.
                        logger.ReportRemovingElement(childElement, element);
                        node.RemoveChild(node.ChildNodes[i]);
                        warnings++;
                        childCount--; i--;
                    }
                    // check if element has an equivalent
                    else if (FOPSupport.hasEquivalent(childElement))
                    {
                        // The replacement takes over the old child's attributes and children, and is
                        // cleaned like a child that was kept.
                        FOPElement equivalentElement = FOPSupport.getEquivalent(childElement);
                        logger.ReportReplacingElement(childElement, equivalentElement);
                        // The new element takes the equivalent's prefix, name and namespace;
                        // ReplaceChild returns the old child, which still holds its attributes and
                        // children.
                        XmlNode newElement = xmlDocument.CreateNode(XmlNodeType.Element, equivalentElement.Prefix, equivalentElement.Name, equivalentElement.Namespace);
                        XmlNode oldElement = node.ReplaceChild(newElement, node.ChildNodes[i]);
                        // RemoveAt returns the detached attribute, so each pass moves one until
                        // the old element has none.
                        while (oldElement.Attributes.Count > 0)
                            newElement.Attributes.Append(oldElement.Attributes.RemoveAt(0));
                        // AppendChild takes FirstChild out of the old element, so this drains it
                        // while keeping the order.
                        while (oldElement.HasChildNodes)
                            newElement.AppendChild(oldElement.FirstChild);
                        CleanNode(newElement);
                    }
                    else
                    {
                        // A kept child is cleaned recursively before any attribute of this node is
                        // checked.
                        CleanNode(node.ChildNodes[i]);
                    }
                }
            }

            if (attributesCount > 0)
            {
                for (int i = 0; i < attributesCount; i++)
                {
                    // An unprefixed attribute takes its element's prefix and namespace, so id on
                    // fo:block is checked as fo id; the element is attached as parent, which
                    // FOPElement.Equals takes into account.
                    FOPElement attribute = new FOPElement(FOPElement.ElementType.Attribute, node.Attributes[i].Name, 
                                                          string.IsNullOrEmpty(node.Attributes[i].Prefix) ? node.Prefix : node.Attributes[i].Prefix, 
                                                          string.IsNullOrEmpty(node.Attributes[i].NamespaceURI)? node.NamespaceURI : node.Attributes[i].NamespaceURI
                                                          , element);
                    
                    //collect simple-page-master region-name attribute value and store it with simple-page-master name 
                    if (attribute.Name == "region-name" && !string.IsNullOrEmpty(node.Attributes[i].Value))
                    {
                        // Recorded for any element with a non-empty region-name, before the
                        // support checks, under the last simple-page-master name set. Regions
                        // without an explicit region-name are not recorded, so static-content can
                        // only match explicit names.
                        pageRegions.Add(new KeyValuePair<String, String>(currentSimplePageMasterName, node.Attributes[i].Value));
                    }

                    {
                        if (attribute.Name == "src" || attribute.Name == "background-image")
                        {

                            // Only a warning: values starting with url(data, compared
                            // case-sensitively, are kept unchanged.
                            if (node.Attributes[i].Value.StartsWith("url(data"))
                            {
                                logger.Write("Embedded image find!\n");
                                logger.Write("Warning! Some older XSLFO formaters doesn't support embedded images! \n");
                                logger.Write("\n");
                                warnings++;
                            }
                        }
                    }
                    
                    //check if attribute is supported
                    if (FOPSupport.isUnsupported(attribute, complianceLevel))
                    {
                        // Removing shifts later attributes left, so the count and the index both
                        // drop to re-check slot i.
                        logger.ReportRemovingElement(attribute);
                        node.Attributes.Remove(node.Attributes[i]);
                        attributesCount--; i--;
                        warnings++;
                    }
                    //check if attribute has an equivalent
                    else if(FOPSupport.hasEquivalent(attribute))
                    {
                        FOPElement equivalentAttribute = FOPSupport.getEquivalent(attribute);
                        logger.ReportReplacingElement(attribute, equivalentAttribute);
                        // The new attribute takes the old value and goes to the end of the list. The
                        // count stays the same, because one attribute is removed and one appended;
                        // stepping back checks the attribute that moved into slot i.
                        XmlAttribute newAttribute = xmlDocument.CreateNode(XmlNodeType.Attribute, equivalentAttribute.Prefix, equivalentAttribute.Name, equivalentAttribute.Namespace) as XmlAttribute;
                        // Remove returns the detached attribute, whose value is copied onto the
                        // replacement.
                        XmlAttribute oldAttribute = node.Attributes.Remove(node.Attributes[i]);
                        if (newAttribute != null)
                        {
                            newAttribute.Value = oldAttribute.Value;
                            node.Attributes.Append(newAttribute);
                        }
                        i--;
                    }
                    //check if attribute is empty
                    else if(string.IsNullOrEmpty(node.Attributes[i].Value))
                    {
                        // Empty values are removed and logged but not counted as warnings; the
                        // messages print fo: whatever the real prefix is.
                        logger.Write("Found empty attribute : \"fo:" + attribute.Name + "\" \n");
                        logger.Write("Removed \" fo:" + attribute.Name +  "\" from document! \n");
                        logger.Write("\n");
                        node.Attributes.Remove(node.Attributes[i]);
                        attributesCount--; i--;
                    }
                    else
                    {
                        // The name is matched case-insensitively, with or without the fo: prefix.
                        if (node.Attributes[i].Name.ToLower() == "id" || node.Attributes[i].Name.ToLower() == "fo:id")
                        {
                            //can have duplicate ids inside a page sequence.
                            if (complianceLevel == ComplianceLevel.XSLFO_10)
                            {
                                // GetUniqueId returns the id unchanged if it is unseen, or else
                                // the first free id_N; every id, renamed or not, is then added to
                                // idsList. At XSL-FO 1.1 ids are neither checked nor recorded.
                                string id = GetUniqueId(node.Attributes[i].Value);
                                if (id.ToLower() != node.Attributes[i].Value.ToLower())
                                {
                                    logger.Write("The id '" + node.Attributes[i].Value + "' already exists in this document! \n");
                                    logger.Write("Replace id '" + node.Attributes[i].Value + "' with '" + id + "'. \n");
                                    logger.Write("\n");
                                    node.Attributes[i].Value = id;
                                }
                                idsList.Add(node.Attributes[i].Value);
                            }
                        }

                        if (node.Attributes[i].Name.ToLower() == "display-align" || node.Attributes[i].Name.ToLower() == "fo:display-align")
                        {
                            string pi = node.Attributes[i].Value;
                            // Values are compared case-sensitively; any value other than these
                            // five removes the attribute, with no warning counted.
                            if (pi != "auto" && pi != "before" && pi != "center" && pi != "after" && pi != "inherit")
                            {
                                logger.Write("Found unsupported value for : \"fo:" + attribute.Name + "\" \n");
                                logger.Write("Removed \"fo: " + attribute.Name + "\" from document! \n");
                                logger.Write("\n");
                                node.Attributes.Remove(node.Attributes[i]);
                                attributesCount--; i--;
                            } 
                        }
                        else if (node.Attributes[i].Name.ToLower() == "text-underline-style" || 
                            node.Attributes[i].Name.ToLower() == "text-line-through-style" ||
                            node.Attributes[i].Name.ToLower() == "text-overline-style")
                        {
                            // Only solid is converted; any other value, compared in lower case,
                            // removes the attribute.
                            if (node.Attributes[i].Value.ToLower() != "solid")
                            {
                                logger.Write("Found unsupported value for : \"fo:" + attribute.Name + "\" \n");
                                logger.Write("Removed \"fo: " + attribute.Name + "\" from document! \n");
                                logger.Write("\n");
                                node.Attributes.Remove(node.Attributes[i]);
                                attributesCount--; i--;
                            }
                            else
                            {
                                // Derives the decoration from the attribute name:
                                // text-underline-style becomes underline-style and then underline,
                                // and text-line-through-style becomes line-through.
                                string newValue = node.Attributes[i].Name.ToLower().Replace("text-", "").Replace("-style", "");


                                XmlAttribute textDecoration = xmlDocument.CreateAttribute("fo", "text-decoration", node.Attributes[i].NamespaceURI);
                                textDecoration.Value = newValue;
                                logger.Write("Found unsupported fo:" + node.Attributes[i].Name + "=\"" + node.Attributes[i].Value + "\"\n");
                                logger.Write("Replacing with " + textDecoration.Name + "=\"" + textDecoration.Value + "\"\n");
                                logger.Write("\n");
                                // Inserting after slot i and then removing slot i puts
                                // text-decoration in slot i with the count unchanged; i is not
                                // stepped back, so the new attribute is not checked again.
                                node.Attributes.InsertAfter(textDecoration, node.Attributes[i]);
                                node.Attributes.Remove(node.Attributes[i]);
                            }
                        }                        
                    }                    
                }                
            }            
        }

        #region FOP Handling methods
        /// <summary>
        /// Find fo-pageNumberCitation ref-id xml attribute for later use 
        /// </summary>
        /// <param name="pageNumberCitationNode"></param>
        private void ExtractCitationRefId(XmlNode pageNumberCitationNode)
        {
            // Takes a ref-id or fo:ref-id attribute when it, or the citation element, has the fo
            // prefix; if several match, the last one wins.
            foreach (XmlAttribute item in pageNumberCitationNode.Attributes)
            {
                if ((item.Name.Equals("ref-id", StringComparison.InvariantCultureIgnoreCase) ||
                   item.Name.Equals("fo:ref-id", StringComparison.InvariantCultureIgnoreCase)) &&
                    ( item.Prefix.Equals("fo", StringComparison.InvariantCultureIgnoreCase) ||
                    pageNumberCitationNode.Prefix.Equals("fo", StringComparison.InvariantCultureIgnoreCase)))
                {
                    pageNumberCitationRefId = item.Value;
                }
            }
        }

        /// <summary>
        /// Ensure fo:block with fo:id exists in last fo:flow.
        /// Add it to keep page-number-citation reference, if it is on top of the flow element
        /// </summary>
        private void ResolvePageNumberCitation()
        {
            // Only the last fo:block is inspected, and only an id equal to the citation's ref-id is
            // accepted.
            if (lastFoBlock!= null && !string.IsNullOrEmpty(pageNumberCitationRefId))
            {
                logger.Write("Check if last \"fo:block element\" has an id used by fo:page-number-citation ref-id attribute\n");

                
                if (lastFoBlock != null)
                {
                    //check refid match
                    foreach (XmlAttribute attribute in lastFoBlock.Attributes)
                    {
                        // The id name is matched case-insensitively, but the value must equal the
                        // ref-id exactly.
                        if ((attribute.Name.Equals("id", StringComparison.InvariantCultureIgnoreCase) ||
                            attribute.Name.Equals("fo:id", StringComparison.InvariantCultureIgnoreCase)) &&
                            attribute.Value == pageNumberCitationRefId &&
                            (attribute.Prefix.Equals("fo", StringComparison.InvariantCultureIgnoreCase) ||
                            lastFoBlock.Prefix.Equals("fo", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            logger.Write("Id found! Page-number-citation is in correct form for FOP Engine\n");
                            logger.Write("\n");
                            return;
                        }
                    }
                    //no id found

                    logger.Write("Attribute \"fo:id\" not found on last \"fo:block\" element!\n");
                    logger.Write("Add a new empty \"fo:block\" in last \"fo:flow\" to keep page-number-citation reference!\n");
                    logger.Write("\n");
                   
                    // The new fo:block is created in the fo namespace, gets an unprefixed id equal
                    // to the ref-id, and is appended as the last child of the last fo:flow walked.
                    XmlNode childNode = xmlDocument.CreateNode(XmlNodeType.Element, FOPSupport.foPrefix , "block", FOPSupport.foNamespace);
                    XmlAttribute idAttribute = xmlDocument.CreateAttribute("", "id", "");
                    idAttribute.Value = pageNumberCitationRefId;
                                       
                    childNode.Attributes.Append(idAttribute);
                    lastFoFlow.AppendChild(childNode);
                }
            }
            
        }


        /// <summary>
        /// Replace fo:bidi-override content with it's own content form FOP Engine (not supported)
        /// </summary>
        /// <param name="node"></param>
        private void ResolveBidiOverride(XmlNode node)
        {
            if (node == null)
                return;
            
            if (node.Name.Equals("fo:bidi-override", StringComparison.InvariantCultureIgnoreCase) ||
               node.Name.Equals("bidi-override", StringComparison.InvariantCultureIgnoreCase))
            {
                // Only a node in the fo namespace is unwrapped; the name test above accepts
                // bidi-override with no prefix or with the fo prefix, in any case.
                if (node.NamespaceURI.Equals(FOPSupport.foNamespace, StringComparison.InvariantCultureIgnoreCase))
                {
                    logger.Write("Found unsupported \"fo:bidi-override\" element! \n");
                    logger.Write("Removed \"fo:bidi-override\" from document! \n");
                    logger.Write("Warning! \"fo:bidi-override\" content could be changed! \n");
                    logger.Write("\n");

                    warnings++;
                    XmlNode parent = node.ParentNode;
                    // The children go after the parent's remaining children, not into the
                    // bidi-override's old slot.
                    XmlNode temp = parent.RemoveChild(node);
                    // Each move takes the node out of temp, so the first child is moved until none
                    // is left.
                    while (temp.FirstChild != null)
                    {
                        parent.AppendChild(temp.FirstChild);
                    }
                }
            }        
        }


        /// <summary>
        /// Resolve incompatibility between fo:region-body flow-name and fo:static-content fo:flow-name
        /// </summary>
        /// <param name="node"></param>
        private bool ResolveStaticContent(XmlNode node)
        {
            // Returns true to ask the caller to remove the node, so a static-content without
            // attributes is removed.
            if (node == null || node.Attributes == null || node.Attributes.Count == 0)
                return true;
           
            foreach (XmlAttribute item in node.Attributes)
            {
                // The first attribute whose name contains flow-name and that has the fo prefix
                // (its own or the element's) decides; if there is none, the node is kept.
                if (item.Name.ToLower().Contains("flow-name".ToLower()) && 
                    ( item.Prefix.Equals("fo", StringComparison.InvariantCultureIgnoreCase) || 
                    node.Prefix.Equals("fo", StringComparison.InvariantCultureIgnoreCase)))
                {
                    foreach (KeyValuePair<String, String> pageRegion in pageRegions)
                    {
                        // The pair must be keyed by the current page-sequence's master-reference,
                        // compared case-insensitively. Example: simple-page-master A with a region
                        // named header records (A, header); a page-sequence with master-reference
                        // A keeps static-content with flow-name header and drops one with
                        // flow-name footer.
                        if (pageRegion.Key.Equals(currentSimplePageSeqenceReference, StringComparison.InvariantCultureIgnoreCase) && 
                            pageRegion.Value.Equals(item.Value, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return false;
                        }
                    }
                    logger.Write("Current \"fo:static-content\" refers inexistent \"fo:region-body\"! \n");
                    logger.Write("Removed \"fo:static-content\" from document! \n");
                    logger.Write("\n");
                    return true;
                }
            }
            return false;
        }

        #region extract info

        /// <summary>
        /// Used for extracting fo:simple-page-master and fo:page-sequence to compare references
        /// </summary>
        /// <param name="node"></param>
        private void ExtractReferences(XmlNode node)
        {
            if (node == null || node.Attributes == null || node.Attributes.Count == 0)
                return;

            foreach (XmlAttribute item in node.Attributes)
            {
                // The tests use Contains, so prefixed names such as fo:master-name also match; the
                // last matching attribute sets the field.
                if (node.Name.Contains("simple-page-master") && item.Name.Contains("master-name"))
                {
                    currentSimplePageMasterName = item.Value;
                }
                else if (node.Name.Contains("page-sequence") && item.Name.Contains("master-reference"))
                {
                    currentSimplePageSeqenceReference = item.Value;
                }
            }
        }

        /// <summary>
        /// Lets page-sequences that name a page-sequence-master match regions: each region recorded
        /// under a referenced simple-page-master is copied under this master's own name.
        /// </summary>
        private void ExtractMasterReferences(XmlNode node)
        {
            // A master without children or without attributes is skipped.
            if (node == null || node.ChildNodes == null || node.ChildNodes.Count == 0 || node.Attributes == null || node.Attributes.Count == 0)
                return;

            string masterName = string.Empty;
            foreach (XmlAttribute item in node.Attributes)
            {
                // The master-name match is case-insensitive, but the element prefix must be
                // exactly fo.
                if (item.Name.Equals ("master-name", StringComparison.InvariantCultureIgnoreCase)
                    && node.Prefix.Equals("fo"))
                {
                    masterName = item.Value;
                }
            }

            List<KeyValuePair<String, String>> newValues = new List<KeyValuePair<string,string>>();
            // Collects master-reference values from this node and all its descendants, each
            // matched with or without the fo: prefix.
            List<string> MasterReferences = GetAttributesValue(node, "master-reference", "fo");
            foreach (string param in MasterReferences)
            {
                foreach(KeyValuePair<String, String> pageRegion in pageRegions)
                {
                    if (pageRegion.Key.Equals(param, StringComparison.InvariantCultureIgnoreCase))
                    {
                          
                        // Example: with (A, header) recorded, a master M that references A adds
                        // (M, header).
                        newValues.Add(new KeyValuePair<String, String>(masterName, pageRegion.Value));
                    }                    
                }
            }
            // Added after the loops, because adding to pageRegions while it is being enumerated
            // would throw InvalidOperationException.
            pageRegions.AddRange(newValues);
        }
        
        /// <summary>
        /// Ensure document root elements are in the right order.
        /// Reposition bookmark-tree to the last valid position -> before the first fo:page-sequence
        /// </summary>
        /// <param name="node"></param>
        private void ResolveRootElementsOrder(XmlNode node)
        {
            if (node == null || node.ChildNodes.Count == 0)
            {
                return;
            }

            // bookmarkTreePosition keeps the index of the last bookmark-tree, and
            // pageSequencePosition keeps the index of the first page-sequence; both are matched by
            // local name, so any prefix counts.
            int bookmarkTreePosition = -1;
            int pageSequencePosition = -1;
            
            //check elements position
            for (int i=0; i<node.ChildNodes.Count; i++)
            {
                if(node.ChildNodes[i].LocalName == "bookmark-tree")
                {
                    bookmarkTreePosition = i;
                }

                if(node.ChildNodes[i].LocalName == "page-sequence" && pageSequencePosition == -1)
                {
                    pageSequencePosition = i;
                }
            }

            //move bookmark-tree element
            if (bookmarkTreePosition != -1 && pageSequencePosition != -1)
            {                
                // The page-sequence node is taken before the removal, because removing the
                // bookmark-tree shifts the later indexes. Example: [layout, page-sequence,
                // bookmark-tree] becomes [layout, bookmark-tree, page-sequence]; a bookmark-tree
                // that is already earlier is moved to sit directly before the first page-sequence.
                XmlNode firstPageSequence = node.ChildNodes[pageSequencePosition];
                XmlNode temp = node.RemoveChild(node.ChildNodes[bookmarkTreePosition]);
                if (temp != null)
                {
                    node.InsertBefore(temp, firstPageSequence);
                }                
            }
        }

        /// <summary>
        /// Ensure fo:region-body is element is the first child on fo:simple-page-master
        /// </summary>
        /// <param name="node"></param>
        private void ResolveRegionsOrder(XmlNode node)
        {
            if (node == null || node.ChildNodes.Count == 0)
            {
                return;
            }
            // These lines are logged whenever the master has children, whether or not the order
            // changes.
            logger.Write("Ensure fo:simple-page-master regions are in the right order!\n");
            logger.Write("Reorder regions!\n");
            logger.Write("\n");

            List<XmlNode> region_body = new List<XmlNode>(1);
            List<XmlNode> region_before = new List<XmlNode>(1);
            List<XmlNode> region_after = new List<XmlNode>(1);
            List<XmlNode> region_start = new List<XmlNode>(1);
            List<XmlNode> region_end = new List<XmlNode>(1);
            
            XmlNodeList regions = node.ChildNodes;
            foreach (XmlNode childNode in regions)
            {
                // Matched by qualified name, so only regions written with the fo prefix are
                // sorted.
                switch (childNode.Name)
                {
                    case "fo:region-body":
                        region_body.Add(childNode);
                        break;
                    case  "fo:region-before":
                        region_before.Add(childNode);
                        break;
                    case "fo:region-after":
                        region_after.Add(childNode);
                        break;
                    case "fo:region-start":
                        region_start.Add(childNode);
                        break;
                    case "fo:region-end":
                        region_end.Add(childNode);
                        break;
                }
            }

            // Children are removed only after being sorted, because removing them inside the
            // foreach over the live list would skip nodes. Every child is removed, so anything
            // that was not sorted, such as text, comments, other elements or regions with another
            // prefix, is dropped.
            while (node.ChildNodes.Count > 0)
            {
                node.RemoveChild(node.ChildNodes.Item(0));
            }

            // Re-added in the order body, before, after, start, end, with each group keeping its
            // original order.
            foreach (XmlNode region in region_body)
            {
                node.AppendChild(region);
            }

            foreach (XmlNode region in region_before)
            {
                node.AppendChild(region);
            }

            foreach (XmlNode region in region_after)
            {
                node.AppendChild(region);
            }

            foreach (XmlNode region in region_start)
            {
                node.AppendChild(region);
            }

            foreach (XmlNode region in region_end)
            {
                node.AppendChild(region);
            }
            
        }

        /// <summary>
        /// Resolve Table Issues : Replace table-layout="auto"
        /// </summary>
        /// <param name="node"></param>
        private void ResolveTable(XmlNode node)
        {
            // A table without children is left unchanged.
            if (node == null || node.ChildNodes.Count == 0)
            {
                return;
            }

            XmlAttribute tableLayout = null;

            foreach (XmlAttribute item in node.Attributes)
            {
                FOPElement attribute = new FOPElement(
                                        FOPElement.ElementType.Attribute,
                                        item.Name,
                                        string.IsNullOrEmpty(item.Prefix) ? node.Prefix : item.Prefix,
                                        string.IsNullOrEmpty(item.NamespaceURI) ? node.NamespaceURI : item.NamespaceURI
                                        );
                // The prefix-free name is compared, so table-layout and fo:table-layout both
                // match; the last match wins.
                if (attribute.Name == "table-layout")
                {
                    tableLayout = item;
                }
            }

            // A missing attribute and a value of auto, in any case, both end as fixed; a missing
            // attribute is added unprefixed and with no namespace.
            if (tableLayout == null || tableLayout.Value.Equals("auto", StringComparison.InvariantCultureIgnoreCase))
            {
                logger.Write("table-layout=\"auto\" is currently not supported by FOP!\n");
                logger.Write("Changing table-layout=\"auto\" with table-layout=\"fixed\" !\n");
                logger.Write("\n");
                
                if (tableLayout == null)
                {
                    XmlAttribute newTableLayout = xmlDocument.CreateAttribute("", "table-layout", "");
                    newTableLayout.Value = "fixed";
                    node.Attributes.Append(newTableLayout);
                }
                else
                {
                    tableLayout.Value = "fixed";
                }
            }   
        }

        #endregion

        #endregion
        #region Helper methods

        /// <summary>
        /// Works depth first: the node's own matches come first, then those of each child in
        /// document order. A name matches with or without the given prefix, case-insensitively, and
        /// a null node gives an empty list.
        /// </summary>
        private List<string> GetAttributesValue(XmlNode _root, string attributeName, string attributePrefix)
        {
            List<string> result = new List<string>();
            if (_root == null)
                return result;
            if(_root.Attributes != null)
            {                
                foreach (XmlAttribute attribute in _root.Attributes)
                {
                    if (attribute.Name.Equals(attributeName, StringComparison.InvariantCultureIgnoreCase) || attribute.Name.Equals(attributePrefix + ":" + attributeName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        result.Add(attribute.Value);
                    }
                }
            }

            if (_root.ChildNodes != null)
            {
                foreach (XmlNode childNode in _root.ChildNodes)
                {
                    result.AddRange(GetAttributesValue(childNode, attributeName, attributePrefix));
                }
            }
            return result;
        }

        private string GetUniqueId(string id)
        {
            //every ids are unique in xsl:fo 1.0 document
            if (!idsList.Contains(id))
            {
                return id;
            }

            // Can be more efficient, but this way is currently used.
            string currentId = id;
            int i = 0;
            while (idsList.Contains(currentId))
            {
                i++;
                // Example: with a and a_1 already recorded, id a tries a_1 at i = 1, which is
                // taken, then returns a_2 at i = 2. Lookups are case-sensitive.
                currentId = id + "_" + i;
            }

            return currentId;
        }
        #endregion
    }
}
