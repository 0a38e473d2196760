/*
 * Holds fixed lookup tables that decide whether XSL-FO elements, attributes and foreign namespaces
 * in a document are unsupported, and answers queries against them. The static constructor fills
 * the tables once, before any member is used. It registers padding and border attributes scoped to
 * the five region elements, fo attributes and elements with no parent, two non-fo prefix/namespace
 * pairs, and a separate set of elements that count only at the FOP025 compliance level. Callers
 * pass an FOPElement, an FOPElement with its parent, or a raw XmlNode to one of the isUnsupported
 * overloads. They can ask hasEquivalent before calling getEquivalent for a replacement element.
 * The fields are private and are changed only from the constructor, so the tables stay fixed once
 * it has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Galvavio_FOPCleaner;

namespace Galvavio.FOPCleaner
{
	/// <summary>
	/// Static and never instantiated, so all state lives in the static fields below and every
	/// caller in the process shares the same tables.
	/// </summary>
	static class FOPSupport
	{
		/// <summary>
		/// A prefix and its namespace are used as one unit: the constructor registers xfPrefix
		/// together with xfNamespace, and isUnsupported needs both halves of a pair to match before
		/// it reports a hit.
		/// </summary>
		public static readonly string xfPrefix = "xf";
		public static readonly string xfNamespace = "http://www.galvavio.com/xf/1.0";

		/// <summary>
		/// Second foreign pair, registered and matched exactly like the xf pair above, both halves
		/// compared ignoring case.
		/// </summary>
		public static readonly string xfdPrefix = "xfd";
		public static readonly string xfdNamespace = "http://www.galvavio.com/xfd/1.0";

		public static readonly string foPrefix = "fo";
		/// <summary>
		/// Unlike the two pairs above, foNamespace is not put in unsupportedPrefixAndNamespaces, so
		/// fo nodes are judged by name and parent through the element lists instead of being
		/// rejected as a namespace.
		/// </summary>
		public static readonly string foNamespace = "http://www.w3.org/1999/XSL/Format";

		/// <summary>
		/// Entries that count as unsupported at every compliance level. It is filled only through
		/// AddUnsupportedElement, which skips an entry when List.Contains, using FOPElement's
		/// Equals, already finds an equal one.
		/// </summary>
		private static List<FOPElement> unsupportedElements = new List<FOPElement>();
		/// <summary>
		/// Extra entries consulted only when the caller asks for ComplianceLevel.FOP025. The
		/// constructor adds to this list directly, without the duplicate check used for the
		/// all-levels list.
		/// </summary>
		private static List<FOPElement> unsupportedElements_fop025 = new List<FOPElement>();

		/// <summary>
		/// Maps an element to its replacement for hasEquivalent and getEquivalent; key lookup goes
		/// through FOPElement's GetHashCode and Equals, as the default Dictionary comparer does.
		/// </summary>
		private static Dictionary<FOPElement, FOPElement> equivalentElements = new Dictionary<FOPElement, FOPElement>();

		/// <summary>
		/// Prefix/namespace pairs whose presence alone makes a node unsupported, whatever its name
		/// or parent. It is kept as a list of pairs and scanned in order, so both strings of a pair
		/// are checked together.
		/// </summary>
		private static List<KeyValuePair<string, string>> unsupportedPrefixAndNamespaces = new List<KeyValuePair<string, string>>();
		
		/// <summary>
		/// The runtime runs this once, before the first access to any static member, so every query
		/// sees the tables already filled; the static field initializers above have created the
		/// empty collections by the time this body starts.
		/// </summary>
		static FOPSupport()
		{
			if (unsupportedElements.Count > 0 || equivalentElements.Count > 0 || unsupportedPrefixAndNamespaces.Count > 0)
				return;

			// The five region elements are built once and reused as the parent of each
			// region-scoped attribute below; each carries a null parent of its own.
			FOPElement regionBody = new FOPElement(FOPElement.ElementType.Element, "region-body", foPrefix, foNamespace, null);
			FOPElement regionStart = new FOPElement(FOPElement.ElementType.Element, "region-start", foPrefix, foNamespace, null);
			FOPElement regionEnd = new FOPElement(FOPElement.ElementType.Element, "region-end", foPrefix, foNamespace, null);
			FOPElement regionBefore = new FOPElement(FOPElement.ElementType.Element, "region-before", foPrefix, foNamespace, null);
			FOPElement regionAfter = new FOPElement(FOPElement.ElementType.Element, "region-after", foPrefix, foNamespace, null);

			// not fo:, wrong namespace
			unsupportedPrefixAndNamespaces.Add(new KeyValuePair<string, string>(xfPrefix, xfNamespace));

			// not fo:, wrong namespace
			unsupportedPrefixAndNamespaces.Add(new KeyValuePair<string, string>(xfdPrefix, xfdNamespace));

			// region-body, @padding
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding", foPrefix, foNamespace, regionBody));
			// The other four region elements get the same attribute, so padding is registered five
			// times, differing only in the parent. A queried attribute hits one of these rows only
			// if it compares equal under FOPElement's Equals, which decides how much the parent
			// matters.
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding", foPrefix, foNamespace, regionAfter));

			// region-body, @padding-right
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-right", foPrefix, foNamespace, regionBody));
			// Same five-way fan-out as the padding row above: one entry per region element acting
			// as parent, so a sixth parent would need a sixth row in every group.
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-right", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-right", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-right", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-right", foPrefix, foNamespace, regionAfter));

			// region-body, @padding-left
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-left", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-left", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-left", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-left", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-left", foPrefix, foNamespace, regionAfter));

			// region-body, @padding-top
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-top", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-top", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-top", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-top", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-top", foPrefix, foNamespace, regionAfter));

			// region-body, @padding-bottom
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-bottom", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-bottom", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-bottom", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-bottom", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "padding-bottom", foPrefix, foNamespace, regionAfter));

			// region-body, @border-right-width
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-width", foPrefix, foNamespace, regionBody));
			// From here through the style group, twelve border attributes are each registered
			// against the five regions, giving sixty rows. They are four sides in each of the
			// width, shorthand and style forms. With the twenty-five padding rows that makes at
			// most eighty-five region-scoped entries, fewer only if the Contains check finds two
			// rows equal.
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-width", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-width", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-width", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-width", foPrefix, foNamespace, regionAfter));

			// region-body, @border-left-width
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-width", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-width", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-width", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-width", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-width", foPrefix, foNamespace, regionAfter));

			// region-body, @border-top-width
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-width", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-width", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-width", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-width", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-width", foPrefix, foNamespace, regionAfter));

			// region-body, @border-bottom-width
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-width", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-width", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-width", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-width", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-width", foPrefix, foNamespace, regionAfter));

			// region-body, @border-right
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right", foPrefix, foNamespace, regionBody));
			// The side shorthands such as border-right get rows of their own, distinct by name
			// from the -width rows above and the -style rows that follow.
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right", foPrefix, foNamespace, regionAfter));
			
			// region-body, @border-left
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left", foPrefix, foNamespace, regionAfter));

			// region-body, @border-top
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top", foPrefix, foNamespace, regionAfter));

			// region-body, @border-bottom
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom", foPrefix, foNamespace, regionAfter));

			// region-body, @border-right-style
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-style", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-style", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-style", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-style", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-right-style", foPrefix, foNamespace, regionAfter));

			// region-body, @border-left-style
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-style", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-style", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-style", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-style", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-left-style", foPrefix, foNamespace, regionAfter));

			// region-body, @border-top-style
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-style", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-style", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-style", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-style", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-top-style", foPrefix, foNamespace, regionAfter));

			// region-body, @border-bottom-style
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-style", foPrefix, foNamespace, regionBody));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-style", foPrefix, foNamespace, regionStart));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-style", foPrefix, foNamespace, regionEnd));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-style", foPrefix, foNamespace, regionBefore));
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-bottom-style", foPrefix, foNamespace, regionAfter));
			
			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "media-usage", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "flow-map-name", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "flow-map-reference", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "flow-name-reference", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "region-name-reference", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "region-name-specifier", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "font-selection-strategy", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "font-stretch", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "font-size-adjust", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "font-variant", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "allowed-height-scale", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "allowed-width-scale", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "max-height", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "max-width", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "min-height", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "min-width", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "scaling-method", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "relative-position", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "hyphenation-keep", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "suppress-at-line-break", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "text-shadow", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "treat-as-word-space", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "color-profile-name", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "relative-align", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "box-shadow", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "script", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "clip", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "leader-alignment", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "index-class", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "index-key", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "ref-index-key", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "page-number-treatment", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "merge-sequential-page-numbers", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "merge-pages-across-index-key-references", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "merge-ranges-across-index-key-references", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "retrieve-boundary-within-table", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "retrieve-position-within-table", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "empty-cells", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-end-precedence", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-after-precedence", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-start-precedence", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-before-precedence", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "border-radius", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "direction", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "text-depth", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "writing-mode", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "text-altitude", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "glyph-orientation-vertical", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "glyph-orientation-horizontal", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "scale-option", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "score-spaces", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "visibility", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "z-index", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "change-bar-class", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "change-bar-color", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "change-bar-offset", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "change-bar-placement", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "change-bar-style", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "change-bar-width", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "content-type", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "intrinsic-scale-value", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "page-citation-strategy", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "size", foPrefix, foNamespace, null));

			// unqualified attribute
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Attribute, "background", foPrefix, foNamespace, null));


			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "inline-container", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-page-number-prefix", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-page-number-suffix", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-range-begin", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-range-end", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-key-reference", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-page-citation-list", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-page-citation-list-separator", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "index-page-citation-list-separator", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "float", foPrefix, foNamespace, null));

			// fo:
			AddUnsupportedElement(new FOPElement(FOPElement.ElementType.Element, "retrieve-table-marker", foPrefix, foNamespace, null));

			// fo:
			unsupportedElements_fop025.Add(new FOPElement(FOPElement.ElementType.Element, "bookmark-tree", foPrefix, foNamespace, null));

			// fo:
			unsupportedElements_fop025.Add(new FOPElement(FOPElement.ElementType.Element, "basic-link", foPrefix, foNamespace, null));

			// fo:
			unsupportedElements_fop025.Add(new FOPElement(FOPElement.ElementType.Element, "block-container", foPrefix, foNamespace, null));
		}

		/// <summary>
		/// Appends to the all-levels list unless an equal entry is already there, so registering
		/// the same element twice leaves a single copy. Contains walks the whole list with
		/// FOPElement's Equals, so each call costs time linear in the number of entries already
		/// added, and the constructor's many calls add up quadratically.
		/// </summary>
		private static void AddUnsupportedElement(FOPElement element)
		{
			if (unsupportedElements.Contains(element))
				return;

			unsupportedElements.Add(element);
		}

		/// <summary>
		/// Records a replacement for baseElement. When baseElement is already a key the call
		/// returns without touching the existing mapping, so the first registration wins and
		/// Dictionary.Add never throws on a duplicate key.
		/// </summary>
		private static void AddEquivalentElements(FOPElement baseElement, FOPElement replacedElement)
		{
			if (equivalentElements.ContainsKey(baseElement))
				return;

			equivalentElements.Add(baseElement, replacedElement);
		}

		/// <summary>
		/// Decides in three steps and stops at the first hit: the prefix and namespace against the
		/// foreign pairs, then the all-levels list, then the FOP025 list when that level is
		/// requested. Example: an element with prefix "XF" and xfNamespace returns true at the
		/// first step whatever its name or the level. An fo:bookmark-tree element returns true only
		/// under FOP025, provided the constructor's entry compares equal to it.
		/// </summary>
		public static bool isUnsupported(FOPElement element, ComplianceLevel complianceLevel)
		{
			// The pair list holds two entries, so this loop dereferences element before any other
			// check and the element must not be null. Both halves must match: an element with
			// xfPrefix but foNamespace passes through. String.Equals with a comparison type
			// returns false for a null argument, so a null Prefix or Namespace is not matched here
			// and falls through to the lists.
			foreach (KeyValuePair<string, string> pair in unsupportedPrefixAndNamespaces)
			{
				if (pair.Key.Equals(element.Prefix, StringComparison.InvariantCultureIgnoreCase) && pair.Value.Equals(element.Namespace, StringComparison.InvariantCultureIgnoreCase))
					return true;
			}

			// Contains compares with FOPElement's Equals, so whether one of the region-scoped
			// attribute rows matches depends on how that method treats the parent.
			if (unsupportedElements.Contains(element))
				return true;

			// The FOP025 list adds to the base list rather than replacing it. Any other level sees
			// only the namespace pairs and the base list, so the three FOP025-only elements pass
			// there.
			if (complianceLevel == ComplianceLevel.FOP025 && unsupportedElements_fop025.Contains(element))
				return true;

			return false;
		}

		/// <summary>
		/// Flags a pairing rather than an element on its own: only a child named table-cell
		/// directly inside a parent named block returns true. Neither prefix nor namespace is
		/// checked, so the names alone decide, and the compliance level does not change the result.
		/// </summary>
		public static bool isUnsupported(FOPElement element, FOPElement parent, ComplianceLevel complianceLevel)
		{
			// A missing element or parent leaves no pairing to judge, so the answer is false
			// instead of an exception from reading Name.
			if (element == null || parent == null)
				return false;

			// The == comparison on strings is exact and case-sensitive. Example: parent block with
			// child table-cell gives true, while parent table-row with child table-cell, or parent
			// Block with child table-cell, gives false.
			if (parent.Name == "block" && element.Name == "table-cell")
				return true;

			return false;
		}

		/// <summary>
		/// Works on the raw XmlNode instead of an FOPElement and catches one construct: a node with
		/// local name attribute, written with the literal prefix xslt, that has a name attribute
		/// equal to xf:compat-id. The prefix is compared as text, so the same node under a
		/// different prefix is not caught even if that prefix is bound to the same namespace.
		/// </summary>
		public static bool isUnsupported(XmlNode element)
		{
			// Null yields false, the same treatment of missing input as the pairing overload
			// above.
			if (element == null)
				return false;

			if (element.LocalName == "attribute" && element.Prefix == "xslt")
			{
				// Looks at every attribute on the node and returns on the first one whose local
				// name is name and whose value is exactly xf:compat-id, compared case-sensitively.
				// Other attribute values leave the result false.
				foreach (XmlAttribute attr in element.Attributes)
				{
					if (attr.LocalName == "name" && attr.Value == "xf:compat-id")
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Only reports whether a mapping exists, using the same key equality as getEquivalent;
		/// call it first, because getEquivalent throws for a missing key.
		/// </summary>
		public static bool hasEquivalent(FOPElement element)
		{
			return equivalentElements.ContainsKey(element);
		}

		/// <summary>
		/// Reads through the Dictionary indexer, which throws KeyNotFoundException when the element
		/// has no mapping. Callers therefore guard the call with hasEquivalent instead of relying
		/// on a null result.
		/// </summary>
		public static FOPElement getEquivalent(FOPElement element)
		{
			return equivalentElements[element];
		}
	}
}
