/*
 * When its element is read, creates an IntDsItem referencing General/DebugGAML and sets it to 1.
 * The element's content is ignored, and PostRead does nothing.
 */
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Core.ComponentServices;
using System.Reflection;
using System.Xml;

namespace Syrevex.Apps.Generic.ADPUtils
{
	public class GAMLDebugTagReader : IGAMLElementReader
	{
		public virtual void ReadElement (XmlNode element, IGAMLUtils utils, Assembly assy)
		{
			var intMetric = new IntDsItem ();
			intMetric.Ref = "General/DebugGAML";
			intMetric.Value = 1;
		}
		
		public virtual void PostRead (IGAMLUtils utils)
		{
		}
	}
}
