/*
 * Tests the PMI reader library from start to finish. A sample file or inline XML is first
 * format-detected and read. The reader's create steps then replay its content into a
 * RecordingCreator, a RealProxy that stands in for IPMICreator and logs each call with its
 * arguments. The tests compare the order of call names and the argument lists position by position
 * against expected values in metres and radians, with a tolerance for doubles. A read must succeed
 * before the create steps run, and a read that fails validation makes createFeatures fail too.
 * Format detection of unhandled roots and versions, and schema validation, are checked as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Syrevex.Shared.PMIUtilities;
using Xunit;

namespace Syrevex.Tests
{
    public class PMIUtilitiesTests
    {
        // The creator a caller of the library hands in: it records every IPMICreator call.
        class RecordingCreator : RealProxy
        {
            /// <summary>
            /// Every intercepted call in arrival order, as method name and argument array; repeated
            /// calls to one method each get their own entry.
            /// </summary>
            public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

            /// <summary>
            /// Proxying the interface type lets GetTransparentProxy produce an object that
            /// implements IPMICreator without a class of its own.
            /// </summary>
            public RecordingCreator() : base(typeof(IPMICreator)) { }

            /// <summary>
            /// Each call made on the returned proxy is routed to Invoke below.
            /// </summary>
            public IPMICreator Creator { get { return (IPMICreator)GetTransparentProxy(); } }

            public override IMessage Invoke(IMessage msg)
            {
                // The call is recorded and answered with a null return value and no out arguments,
                // passing back its call context and the call message itself.
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Calls.Add(new KeyValuePair<string, object[]>(call.MethodName, call.Args));
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }

            // Names of the calls that create or set something (pick point and reference bookkeeping left out).
            public string[] Names()
            {
                // Only the names are filtered; Calls still holds the left-out calls, so Args can
                // look them up, as the check of addPickPoint does.
                return Calls.Select(c => c.Key).Where(n => !n.StartsWith("clear") && n != "addPickPoint" && n != "addFeatureReference").ToArray();
            }

            /// <summary>
            /// Gives the arguments of the first recorded call of that method; for a method called
            /// several times, query Calls directly, and a method never called makes First throw.
            /// </summary>
            public object[] Args(string method)
            {
                return Calls.First(c => c.Key == method).Value;
            }
        }

        static string DataFile(string name)
        {
            // Samples are looked up in Data/PMI under the test run's base directory, so they must
            // sit next to the test assembly.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PMI", name);
        }

        // Detects the sample's format, gets its reader from the factory and reads the file without a schema.
        static IPMIXMLReader Open(string name, PMIFormat format)
        {
            string file = DataFile(name);
            Assert.Equal(format, PMIXMLReader.determineFormat(file));
            IPMIXMLReader reader = PMIXMLReaderFactory.create(format);
            // Success is required here, before any create step replays what this read stored.
            Assert.Equal(ReadStatus.Success, reader.readXML(file, null));
            return reader;
        }

        static void Same(object expected, object actual)
        {
            if (expected is double)
                Assert.Equal((double)expected, Convert.ToDouble(actual), 9);
            else if (expected is Array)
            {
                // Arrays, including the object[] of a whole call, are compared by length and then
                // element by element with the same rules at any depth; anything else, null
                // included, goes to Assert.Equal.
                Array e = (Array)expected, a = (Array)actual;
                Assert.Equal(e.Length, a.Length);
                for (int i = 0; i < e.Length; i++)
                    Same(e.GetValue(i), a.GetValue(i));
            }
            else
                Assert.Equal(expected, actual);
        }

        static void Check(object[] actual, params object[] expected)
        {
            // The expected values arrive as a params array and are matched by position, so they
            // must follow the parameter order of the creator method.
            Same(expected, actual);
        }

        [Fact]
        public void Dml30SampleReplaysFeaturesLabelsAndDiameterLimitInMetresAndRadians()
        {
            // Features and then tolerances are replayed into one recorder, so the name list shows
            // every feature before the datum label and the diameter limit.
            IPMIXMLReader reader = Open("dml30.xml", PMIFormat.DML30);
            RecordingCreator rec = new RecordingCreator();
            Assert.Equal(ReadStatus.Success, reader.createFeatures(rec.Creator));
            Assert.Equal(ReadStatus.Success, reader.createTolerances(rec.Creator));

            Assert.Equal(new[] { "createPlane", "createCylinder", "createPoint", "createSphere", "createCircle", "createRectangularSlot",
                "createOvalSlot", "createCone", "mapDatumLabelToFeature", "createDiameterLimit" }, rec.Names());
            // A 2 x 4 mm rectangle, its polyline in boundary order.
            Check(rec.Args("createPlane"), "F_PLANE", "Plane1", new[] { 0, 0, 0.01 }, new[] { 0, 0, 1.0 }, new[] { 1.0, 0, 0 },
                new[] { -0.001, 0.001 }, new[] { -0.002, 0.002 }, true);
            // The radius 0.005 and the angle range 0 to π/2 show lengths arriving in metres and
            // angles in radians.
            Check(rec.Args("createCylinder"), "F_CYL", "Bore1", new[] { 0.01, 0, 0 }, new[] { 0, 0, 1.0 }, new[] { 0, 0, 0.0 }, 0.005,
                new[] { 0, Math.PI / 2 }, new[] { 0, 0.02 }, true, true);
            Check(rec.Args("createPoint"), "F_PT", "Pt1", new[] { 0.001, 0.002, 0.003 }, true);
            Check(rec.Args("createSphere"), "F_SPH", "Ball", new[] { 0, 0, 0.005 }, new[] { 0, 0, 1.0 }, new[] { 0, 1.0, 1.0 }, 0.002,
                new[] { 0, 2 * Math.PI }, new[] { 0, 2 * Math.PI }, true);
            Check(rec.Args("createCircle"), "F_CIR", "Hole", new[] { 0.005, 0.005, 0 }, new[] { 0, 0, 1.0 }, 0.003, true);
            Check(rec.Args("createRectangularSlot"), "F_SQ", "Slot1", new[] { 0, 0.01, 0 }, new[] { 0, 0, 1.0 }, new[] { 1.0, 0, 0 }, 0.003, 0.008, true);
            Check(rec.Args("createOvalSlot"), "F_OV", "Slot2", new[] { 0, 0.02, 0 }, new[] { 0, 0, 1.0 }, new[] { 0, 1.0, 0 }, 0.002, 0.006, true);
            Check(rec.Args("createCone"), "F_CONE", "Taper", new[] { 0, 0, 0.0 }, new[] { 0, 0, 0.0 }, new[] { 0, 0, 1.0 }, Math.PI / 4,
                new[] { 0, 2 * Math.PI }, new[] { 0.001, 0.005 }, true, true);
            Check(rec.Args("mapDatumLabelToFeature"), "DL_A", "A", "F_PLANE");
            // The limit reaches the cylinder F_CYL as the two bounds 0.0099 and 0.0101 and the
            // value 0.01 between them, all in metres.
            Check(rec.Args("createDiameterLimit"), "T1", "Dia1", "F_CYL", 0.0099, 0.0101, 0.01, true);
        }

        [Fact]
        public void CadExchangeSampleReplaysEveryKindInMetres()
        {
            IPMIXMLReader reader = Open("cadexchange.xml", PMIFormat.CADIntegration);
            RecordingCreator rec = new RecordingCreator();
            IPMICreator c = rec.Creator;
            // Every create step runs in this fixed order with the same proxy, so the names below
            // follow the step order, and each step must report Success.
            foreach (Func<IPMICreator, ReadStatus> step in new Func<IPMICreator, ReadStatus>[] { reader.setDisplayUnits, reader.createSelections,
                reader.createLocationSets, reader.createFeatures, reader.createDimensions, reader.createTolerances, reader.createMeasuredPointSets,
                reader.createSpectrums, reader.createAnalysis, reader.createCallouts, reader.createSections })
                Assert.Equal(ReadStatus.Success, step(c));

            Assert.Equal(new[] { "setDisplayUnits", "createSelectionGroup", "createSelectionFromSelectionGroups", "createSelectionFromCADFace",
                "createLocationSet", "createLocation", "createPlane", "createCylinder", "createFeatureFromCADFace", "createDatumReferenceFrame",
                "mapDatumLabelToFeature", "createDiameterLimit", "createDimension", "addFeatureAutoCreateTolerance", "addFeatureTolerance",
                "createMeasuredPointSet", "addSpectrum", "addCorrespondence", "startAlignmentDef", "addAlignmentPairDef", "addCompare3D",
                "addDeviation", "createPerpendicularity", "createView", "addAnnotation", "setAutoPlaceAnnotations", "createSection" }, rec.Names());
            Check(rec.Args("setDisplayUnits"), 1);
            Check(rec.Args("createSelectionGroup"), "SG1", "Triangle", false);
            Check(rec.Args("createSelectionFromSelectionGroups"), "SEL1", "Sel", new[] { "SG1" });
            // addPickPoint is left out of Names but still recorded, and its arguments are in
            // metres too.
            Check(rec.Args("addPickPoint"), 0.001, 0.002, 0.003, 0.0005);
            Check(rec.Args("createSelectionFromCADFace"), "F1", "Skin", "adjacent", false, "");
            Check(rec.Args("createLocation"), "LS1", "L1", new[] { 0, 0, 0.0 }, new[] { 1, 2, 3.0 });
            Check(rec.Args("createPlane"), "PL1", "Top", new[] { 0, 0, 0.01 }, new[] { 0, 0, 1.0 }, new[] { 1.0, 0, 0 },
                new[] { -0.05, 0.05 }, new[] { -0.025, 0.025 }, true);
            Check(rec.Args("createCylinder"), "CY1", "Bore", new[] { 0.02, 0, 0 }, new[] { 0, 0, 1.0 }, new[] { 1.0, 0, 0 }, 0.005,
                new[] { 0, Math.PI }, new[] { 0, 0.01 }, false, false);
            Check(rec.Args("createFeatureFromCADFace"), "F1", "Skin", true, "adjacent", false);
            Check(rec.Args("createDatumReferenceFrame"), "DRF1", 1, new[] { "A" }, new[] { "RFS" });
            Check(rec.Args("mapDatumLabelToFeature"), "A", "FG_A", "PL1");
            Check(rec.Args("createDiameterLimit"), "D1", "D1", "CY1", 0.0099, 0.0101, 0.01, false);
            Check(rec.Args("createDimension"), "D1", "D1", new[] { "CY1" }, 0.0002, 0.01, 0.0001, "diameter", 1, 0, true);
            Check(rec.Args("addFeatureAutoCreateTolerance"), "CY1", 5.0, 0.002, false);
            Check(rec.Args("addFeatureTolerance"), "CY1", "radius", -1, false, new[] { 1e42, 1e42, 1e42, 0.0002 }, new[] { 1e42, 1e42, 1e42, 0.0001 });
            Check(rec.Args("createMeasuredPointSet"), "DRF1", 0.2, "z", new[] { "L1" });
            Check(rec.Args("addSpectrum"), "S1", "Spec", -0.001, -0.0005, 0.0005, 0.001, 8, 2);
            Check(rec.Args("addCorrespondence"), 0.003, 30.0, 3);
            Check(rec.Args("startAlignmentDef"), "AL1", "Align", 1, -1.0, null, null, null);
            Check(rec.Args("addAlignmentPairDef"), "PL1", null, null, "TestTop", null, 2.0, 0.0005, -1.0);
            Check(rec.Args("addCompare3D"), "C3", "Cmp", false, null, 3, null, -1, 0.004, -1.0, new[] { "V1" }, "S1", 0, null);
            Check(rec.Args("addDeviation"), "DEV1", "Dev", 0, 0.002, 1e20, 1e20, null);
            Check(rec.Args("createPerpendicularity"), "Q1", "Perp", new[] { "CY1" }, "none", "DRF1", false, false, 0.00005, "none", -1, -1, false, false);
            Check(rec.Args("createView"), "V1", "Front", new[] { 0, 0, 0.1 }, new[] { 0, 0, 0.0 }, new[] { 0, 1.0, 0 }, true, 1.0, 100.0, 0.0, 0.0, 0.0);
            Check(rec.Args("addAnnotation"), "V1", "Q1", "Perp", new[] { 10, 20, 0.0 }, false, new[] { 0.02, 0, 0.005 });
            Check(rec.Args("setAutoPlaceAnnotations"), "V1", false);
            Check(rec.Args("createSection"), "SEC1", "SEC1", new[] { 0, 0, 0.005 }, new[] { 0, 0, 1.0 }, null, null, 0.002, null, "V1");
            // After all steps, the reader's warning text must mention Sym.
            Assert.Contains("Sym", reader.getWarningString());
        }

        [Fact]
        public void CadSphereRangesInDegreesBecomeRadians()
        {
            IPMIXMLReader reader = PMIXMLReaderFactory.create(PMIFormat.CADIntegration);
            // The angular unit here is degrees, so the ranges 0..180 and -90..90 must reach the
            // creator as 0..π and -π/2..π/2.
            Assert.Equal(ReadStatus.Success, reader.readXMLFromString(@"<model><units length=""meters"" angular=""degrees""/><featureSet>
                <sphere id=""S1""><radius>1</radius><longitudeRange min=""0"" max=""180""/><latitudeRange min=""-90"" max=""90""/></sphere>
                </featureSet></model>", null));
            RecordingCreator rec = new RecordingCreator();
            Assert.Equal(ReadStatus.Success, reader.createFeatures(rec.Creator));
            object[] args = rec.Args("createSphere");
            // Arguments 6 and 7 of createSphere are its two angle ranges, after id, name, centre,
            // two direction vectors and radius, as in the DML test.
            Same(new[] { 0, Math.PI }, args[6]);
            Same(new[] { -Math.PI / 2, Math.PI / 2 }, args[7]);
        }

        // Constructed and sub features name others by id; they are created once those exist, a
        // nested feature is forced implicit, and one whose reference never appears is reported.
        [Fact]
        public void CadConstructedFeaturesWaitForTheFeaturesTheyName()
        {
            IPMIXMLReader reader = PMIXMLReaderFactory.create(PMIFormat.CADIntegration);
            Assert.Equal(ReadStatus.Success, reader.readXMLFromString(@"<model><units length=""meters"" angular=""radians""/><featureSet>
                <plane id=""MID""><constructedFeature constructionType=""midPlane"">
                  <constructionParameter name=""first""><featureID>P1</featureID></constructionParameter>
                  <constructionParameter name=""second""><featureID>P2</featureID></constructionParameter>
                  <constructionParameter name=""offset"" value=""2""/></constructedFeature></plane>
                <line id=""AX""><subFeature subName=""axis""><featureID>C1</featureID></subFeature></line>
                <line id=""N4""><subFeature subName=""normal""><plane id=""P4""/></subFeature></line>
                <line id=""ORPHAN""><subFeature subName=""axis""><featureID>MISSING</featureID></subFeature></line>
                <plane id=""P1""/><cylinder id=""C1""/><plane id=""P2""/></featureSet></model>", null));

            RecordingCreator rec = new RecordingCreator();
            // The orphan's unresolved reference makes createFeatures report ValidationFailure,
            // while the features that could be resolved are still created.
            Assert.Equal(ReadStatus.ValidationFailure, reader.createFeatures(rec.Creator));
            Assert.Contains("ORPHAN", reader.getErrorString());

            // The nested P4 is created just ahead of its parent N4, P1, C1 and P2 follow in
            // document order, MID and AX come last, and ORPHAN never appears.
            Assert.Equal(new[] { "createPlane", "createSubFeature", "createPlane", "createCylinder", "createPlane", "createConstructedFeature",
                "createSubFeature" }, rec.Names());
            // Args takes the first createPlane, which is the nested P4; a bare plane gives null
            // for each geometry argument.
            Check(rec.Args("createPlane"), "P4", "P4", null, null, null, null, null, false);
            // createSubFeature runs twice, so its calls are taken from Calls directly; the first
            // one is N4 on its nested plane.
            Check(rec.Calls.Where(k => k.Key == "createSubFeature").Select(k => k.Value).First(), "N4", "N4", "P4", "normal", true);
            // Parameter names and values stay paired by index: two feature ids come from
            // featureID, and the number 2 comes from the offset attribute.
            Check(rec.Args("createConstructedFeature"), "MID", "MID", "midPlane", new[] { "first", "second", "offset" }, new object[] { "P1", "P2", 2 }, true);
            Check(rec.Calls.Where(k => k.Key == "createSubFeature").Select(k => k.Value).Last(), "AX", "AX", "C1", "axis", true);
        }

        [Fact]
        public void UnknownRootsAndUnhandledVersionsAreUnknownAndGetNoReader()
        {
            // Each text goes to its own file in a fresh temporary folder, because determineFormat
            // takes a path.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string[] texts = { "<inspection/>", "<dimensional_inspection_results version=\"4.0\"/>", "<dimensional_inspection_results version=\"3.0.1\"/>" };
            for (int i = 0; i < texts.Length; i++)
            {
                string file = Path.Combine(dir, i + ".xml");
                File.WriteAllText(file, texts[i]);
                Assert.Equal(PMIFormat.Unknown, PMIXMLReader.determineFormat(file));
            }
            // The factory has no reader for Unknown, so callers must check its result for null.
            Assert.Null(PMIXMLReaderFactory.create(PMIFormat.Unknown));
        }

        [Fact]
        public void SchemaErrorsFailTheReadAndAreReported()
        {
            string xsd = Path.GetTempFileName();
            try
            {
                // The schema allows a model holding at most one optional units element, so the
                // sample's featureSet breaks it.
                File.WriteAllText(xsd, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"model\"><xs:complexType>"
                    + "<xs:sequence><xs:element name=\"units\" minOccurs=\"0\"/></xs:sequence></xs:complexType></xs:element></xs:schema>");
                IPMIXMLReader reader = PMIXMLReaderFactory.create(PMIFormat.CADIntegration);
                Assert.Equal(ReadStatus.ValidationFailure, reader.readXML(DataFile("cadexchange.xml"), xsd));
                Assert.Contains("featureSet", reader.getErrorString());
                // A reader whose last read failed validation refuses the create steps with the
                // same status.
                Assert.Equal(ReadStatus.ValidationFailure, reader.createFeatures(new RecordingCreator().Creator));

                // The same reader is reused: an unreadable schema path gives XSDLoadFailure, and a
                // document that fits the schema then reads successfully.
                Assert.Equal(ReadStatus.XSDLoadFailure, reader.readXMLFromString("<model/>", xsd + ".missing"));
                Assert.Equal(ReadStatus.Success, reader.readXMLFromString("<model><units/></model>", xsd));
            }
            finally
            {
                // The schema file is removed even when an assertion fails.
                File.Delete(xsd);
            }
        }
    }
}
