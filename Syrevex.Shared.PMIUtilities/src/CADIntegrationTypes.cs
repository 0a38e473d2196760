namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class model {

        private units unitsField;

        private featureSet featureSetField;

        private feature[] surfaceSetField;

        private featureGroup[] featureGroupSetField;

        private datumReferenceFrame[] datumReferenceFrameSetField;

        private featureTolerance[] featureToleranceSetField;

        private deviation[] deviationSetField;

        private correspondenceSet correspondenceSetField;

        private alignmentSet alignmentSetField;

        private analysis[] analysisSetField;

        private spectrum[] spectrumSetField;

        private object[] querySetField;

        private object[] viewSetField;

        private section[] sectionSetField;

        private locationSet[] locationSetsField;

        private selectionGroup[] selectionGroupSetField;

        private selection[] selectionSetField;

        private measuredPointSet[] measuredPointSetsField;

        private dimension[] dimensionSetField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public units units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureSet featureSet {
            get {
                return this.featureSetField;
            }
            set {
                this.featureSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("face", typeof(face), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public feature[] surfaceSet {
            get {
                return this.surfaceSetField;
            }
            set {
                this.surfaceSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("featureGroup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public featureGroup[] featureGroupSet {
            get {
                return this.featureGroupSetField;
            }
            set {
                this.featureGroupSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("datumReferenceFrame", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public datumReferenceFrame[] datumReferenceFrameSet {
            get {
                return this.datumReferenceFrameSetField;
            }
            set {
                this.datumReferenceFrameSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("featureTolerance", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public featureTolerance[] featureToleranceSet {
            get {
                return this.featureToleranceSetField;
            }
            set {
                this.featureToleranceSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("deviation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public deviation[] deviationSet {
            get {
                return this.deviationSetField;
            }
            set {
                this.deviationSetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public correspondenceSet correspondenceSet {
            get {
                return this.correspondenceSetField;
            }
            set {
                this.correspondenceSetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public alignmentSet alignmentSet {
            get {
                return this.alignmentSetField;
            }
            set {
                this.alignmentSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("compare2d", typeof(compare2d), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("compare3d", typeof(compare3d), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("comparefeatures", typeof(comparefeatures), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("setactiveCSYS", typeof(setactiveCSYS), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("usealignment", typeof(usealignment), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("wallthickness", typeof(wallthickness), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public analysis[] analysisSet {
            get {
                return this.analysisSetField;
            }
            set {
                this.analysisSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("spectrum", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public spectrum[] spectrumSet {
            get {
                return this.spectrumSetField;
            }
            set {
                this.spectrumSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("callout", typeof(callout), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public object[] querySet {
            get {
                return this.querySetField;
            }
            set {
                this.querySetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("view", typeof(view), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public object[] viewSet {
            get {
                return this.viewSetField;
            }
            set {
                this.viewSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("section", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public section[] sectionSet {
            get {
                return this.sectionSetField;
            }
            set {
                this.sectionSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationSet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public locationSet[] locationSets {
            get {
                return this.locationSetsField;
            }
            set {
                this.locationSetsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("selectionGroup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public selectionGroup[] selectionGroupSet {
            get {
                return this.selectionGroupSetField;
            }
            set {
                this.selectionGroupSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("selection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public selection[] selectionSet {
            get {
                return this.selectionSetField;
            }
            set {
                this.selectionSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("measuredPointSet", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public measuredPointSet[] measuredPointSets {
            get {
                return this.measuredPointSetsField;
            }
            set {
                this.measuredPointSetsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("dimension", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public dimension[] dimensionSet {
            get {
                return this.dimensionSetField;
            }
            set {
                this.dimensionSetField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class units {

        private length lengthField;

        private angular angularField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public length length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public angular angular {
            get {
                return this.angularField;
            }
            set {
                this.angularField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureSet {

        private feature[] ItemsField;

        private ItemsChoiceType[] ItemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute("circle", typeof(circle), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cone", typeof(cone), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("coordinateSystem", typeof(coordinateSystem), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("csys", typeof(coordinateSystem), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cylinder", typeof(cylinder), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("edge", typeof(edge), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("face", typeof(face), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("line", typeof(line), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ovalSlot", typeof(ovalSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("parallelPlanes", typeof(parallelPlanes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plane", typeof(plane), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("point", typeof(pointFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("rectangularSlot", typeof(rectangularSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("roundedSlot", typeof(roundedSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("sphere", typeof(sphere), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("targetPoint", typeof(targetPoint), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("torus", typeof(torus), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public feature[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.ItemsElementNameField;
            }
            set {
                this.ItemsElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point {

        private double xField;

        private double yField;

        private double zField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class normal {

        private double xField;

        private double yField;

        private double zField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class range {

        private double minField;

        private double maxField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class pickPoint {

        private double xField;

        private double yField;

        private double zField;

        private double rField;

        private bool rFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double r {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rSpecified {
            get {
                return this.rFieldSpecified;
            }
            set {
                this.rFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class feature {

        private pickPoint[] pickPointSetField;

        private object ItemField;

        private object Item1Field;

        private string idField;

        private string nameField;

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pickPoint", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public pickPoint[] pickPointSet {
            get {
                return this.pickPointSetField;
            }
            set {
                this.pickPointSetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("selection", typeof(selection), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("selectionReference", typeof(selectionReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("constructedFeature", typeof(constructedFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("subFeature", typeof(subFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item1 {
            get {
                return this.Item1Field;
            }
            set {
                this.Item1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class pointFeature : feature {

        private point positionField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class circle : feature {

        private point centerField;

        private normal normalField;

        private double radiusField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class slot : feature {

        private point centerField;

        private normal xAxisField;

        private normal yAxisField;

        private double widthField;

        private double lengthField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal yAxis {
            get {
                return this.yAxisField;
            }
            set {
                this.yAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ovalSlot : slot {

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class rectangularSlot : slot {

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class roundedSlot : slot {

        private double radiusField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class line : feature {

        private point startField;

        private point endField;

        private range rangeField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class face : feature {

        private bool contactField;

        private bool contactFieldSpecified;

        private pickMode pickModeField;

        private bool pickModeFieldSpecified;

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contactSpecified {
            get {
                return this.contactFieldSpecified;
            }
            set {
                this.contactFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pickMode pickMode {
            get {
                return this.pickModeField;
            }
            set {
                this.pickModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pickModeSpecified {
            get {
                return this.pickModeFieldSpecified;
            }
            set {
                this.pickModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class coordinateSystem : feature {

        private point originField;

        private normal xAxisField;

        private normal yAxisField;

        private normal zAxisField;

        private featureReference originFeatureReferenceField;

        private featureReference xAxisFeatureReferenceField;

        private featureReference yAxisFeatureReferenceField;

        private featureReference zAxisFeatureReferenceField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal yAxis {
            get {
                return this.yAxisField;
            }
            set {
                this.yAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal zAxis {
            get {
                return this.zAxisField;
            }
            set {
                this.zAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference originFeatureReference {
            get {
                return this.originFeatureReferenceField;
            }
            set {
                this.originFeatureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference xAxisFeatureReference {
            get {
                return this.xAxisFeatureReferenceField;
            }
            set {
                this.xAxisFeatureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference yAxisFeatureReference {
            get {
                return this.yAxisFeatureReferenceField;
            }
            set {
                this.yAxisFeatureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference zAxisFeatureReference {
            get {
                return this.zAxisFeatureReferenceField;
            }
            set {
                this.zAxisFeatureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    public partial class edge {

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    public partial class targetPoint {

        private bool implicitField;

        private bool implicitFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @implicit {
            get {
                return this.implicitField;
            }
            set {
                this.implicitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool implicitSpecified {
            get {
                return this.implicitFieldSpecified;
            }
            set {
                this.implicitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class subFeature {

        private object ItemField;

        private string subNameField;

        [System.Xml.Serialization.XmlElementAttribute("circle", typeof(circle), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cone", typeof(cone), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("coordinateSystem", typeof(coordinateSystem), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cylinder", typeof(cylinder), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("edge", typeof(edge), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("face", typeof(face), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("line", typeof(line), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ovalSlot", typeof(ovalSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("parallelPlanes", typeof(parallelPlanes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plane", typeof(plane), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("point", typeof(pointFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("rectangularSlot", typeof(rectangularSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("roundedSlot", typeof(roundedSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("sphere", typeof(sphere), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("targetPoint", typeof(targetPoint), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("torus", typeof(torus), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("featureID", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string subName {
            get {
                return this.subNameField;
            }
            set {
                this.subNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructedFeature {

        private constructedFeatureParameter[] constructionParameterField;

        private string constructionTypeField;

        [System.Xml.Serialization.XmlElementAttribute("constructionParameter", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public constructedFeatureParameter[] constructionParameter {
            get {
                return this.constructionParameterField;
            }
            set {
                this.constructionParameterField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string constructionType {
            get {
                return this.constructionTypeField;
            }
            set {
                this.constructionTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructedFeatureParameter {

        private object ItemField;

        private string nameField;

        private string valueField;

        [System.Xml.Serialization.XmlElementAttribute("circle", typeof(circle), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cone", typeof(cone), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("coordinateSystem", typeof(coordinateSystem), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cylinder", typeof(cylinder), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("edge", typeof(edge), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("face", typeof(face), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("line", typeof(line), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ovalSlot", typeof(ovalSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("parallelPlanes", typeof(parallelPlanes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plane", typeof(plane), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("rectangularSlot", typeof(rectangularSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("roundedSlot", typeof(roundedSlot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("sphere", typeof(sphere), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("targetPoint", typeof(targetPoint), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("torus", typeof(torus), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("featureID", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("normal", typeof(normal), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("point", typeof(point), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class selection {

        private selectionGroupReference[] ItemsField;

        private string idField;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("selectionGroupReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public selectionGroupReference[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class selectionGroup {

        private featureReference[] featureReferenceField;

        private pickPoint[] pickPointSetField;

        private string idField;

        private bool partialFaceSelectionField;

        private bool partialFaceSelectionFieldSpecified;

        private selectionType selectionTypeField;

        private bool selectionTypeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("featureReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference[] featureReference {
            get {
                return this.featureReferenceField;
            }
            set {
                this.featureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("pickPoint", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public pickPoint[] pickPointSet {
            get {
                return this.pickPointSetField;
            }
            set {
                this.pickPointSetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool partialFaceSelection {
            get {
                return this.partialFaceSelectionField;
            }
            set {
                this.partialFaceSelectionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partialFaceSelectionSpecified {
            get {
                return this.partialFaceSelectionFieldSpecified;
            }
            set {
                this.partialFaceSelectionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public selectionType selectionType {
            get {
                return this.selectionTypeField;
            }
            set {
                this.selectionTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool selectionTypeSpecified {
            get {
                return this.selectionTypeFieldSpecified;
            }
            set {
                this.selectionTypeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class selectionGroupReference {

        private string selectionGroupIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string selectionGroupID {
            get {
                return this.selectionGroupIDField;
            }
            set {
                this.selectionGroupIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class selectionReference {

        private string selectionIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string selectionID {
            get {
                return this.selectionIDField;
            }
            set {
                this.selectionIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureReference {

        private string featureIDField;

        private string subNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string featureID {
            get {
                return this.featureIDField;
            }
            set {
                this.featureIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string subName {
            get {
                return this.subNameField;
            }
            set {
                this.subNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureName {

        private string nameField;

        private string subNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string subName {
            get {
                return this.subNameField;
            }
            set {
                this.subNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureGroup {

        private object[] ItemsField;

        private string idField;

        private string labelField;

        [System.Xml.Serialization.XmlElementAttribute("featureReference", typeof(featureReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureGroupReference {

        private string featureGroupIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string featureGroupID {
            get {
                return this.featureGroupIDField;
            }
            set {
                this.featureGroupIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class datumReferenceFrame {

        private object[] ItemsField;

        private string idField;

        [System.Xml.Serialization.XmlElementAttribute("datumReference", typeof(datumReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class datumReference {

        private featureGroupReference featureGroupReferenceField;

        private materialCondition materialConditionField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureGroupReference featureGroupReference {
            get {
                return this.featureGroupReferenceField;
            }
            set {
                this.featureGroupReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public materialCondition materialCondition {
            get {
                return this.materialConditionField;
            }
            set {
                this.materialConditionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class datumReferenceFrameReference {

        private string datumReferenceFrameIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string datumReferenceFrameID {
            get {
                return this.datumReferenceFrameIDField;
            }
            set {
                this.datumReferenceFrameIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class dimensionReference {

        private string dimensionIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dimensionID {
            get {
                return this.dimensionIDField;
            }
            set {
                this.dimensionIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class locationSet {

        private location[] ItemsField;

        private string idField;

        [System.Xml.Serialization.XmlElementAttribute("location", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public location[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class location {

        private normal normalField;

        private point positionField;

        private string idField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class locationReference {

        private string locationIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string locationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class locations {

        private locationReference[] ItemsField;

        [System.Xml.Serialization.XmlElementAttribute("locationReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public locationReference[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class measuredPointSet {

        private datumReferenceFrameReference datumReferenceFrameField;

        private locations locationsField;

        private double toleranceField;

        private deviationType deviationField;

        private bool deviationFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public datumReferenceFrameReference datumReferenceFrame {
            get {
                return this.datumReferenceFrameField;
            }
            set {
                this.datumReferenceFrameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public locations locations {
            get {
                return this.locationsField;
            }
            set {
                this.locationsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public deviationType deviation {
            get {
                return this.deviationField;
            }
            set {
                this.deviationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deviationSpecified {
            get {
                return this.deviationFieldSpecified;
            }
            set {
                this.deviationFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class dimension {

        private featureGroupReference featureGroupReferenceField;

        private plusMinusTolerance plusMinusToleranceField;

        private interval intervalField;

        private string idField;

        private dimensionType typeField;

        private double nominalField;

        private bool nominalFieldSpecified;

        private bool diameterField;

        private bool diameterFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureGroupReference featureGroupReference {
            get {
                return this.featureGroupReferenceField;
            }
            set {
                this.featureGroupReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public plusMinusTolerance plusMinusTolerance {
            get {
                return this.plusMinusToleranceField;
            }
            set {
                this.plusMinusToleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public interval interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public dimensionType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double nominal {
            get {
                return this.nominalField;
            }
            set {
                this.nominalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nominalSpecified {
            get {
                return this.nominalFieldSpecified;
            }
            set {
                this.nominalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterSpecified {
            get {
                return this.diameterFieldSpecified;
            }
            set {
                this.diameterFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class interval {

        private double lowerField;

        private double higherField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lower {
            get {
                return this.lowerField;
            }
            set {
                this.lowerField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double higher {
            get {
                return this.higherField;
            }
            set {
                this.higherField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class plusMinusTolerance {

        private double deltaPlusField;

        private bool deltaPlusFieldSpecified;

        private double deltaMinusField;

        private bool deltaMinusFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaPlus {
            get {
                return this.deltaPlusField;
            }
            set {
                this.deltaPlusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaPlusSpecified {
            get {
                return this.deltaPlusFieldSpecified;
            }
            set {
                this.deltaPlusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaMinus {
            get {
                return this.deltaMinusField;
            }
            set {
                this.deltaMinusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaMinusSpecified {
            get {
                return this.deltaMinusFieldSpecified;
            }
            set {
                this.deltaMinusFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class plusMinusVectorTolerance {

        private vectorTolerance deltaPlusField;

        private vectorTolerance deltaMinusField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vectorTolerance deltaPlus {
            get {
                return this.deltaPlusField;
            }
            set {
                this.deltaPlusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vectorTolerance deltaMinus {
            get {
                return this.deltaMinusField;
            }
            set {
                this.deltaMinusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class vectorTolerance {

        private double xField;

        private bool xFieldSpecified;

        private double yField;

        private bool yFieldSpecified;

        private double zField;

        private bool zFieldSpecified;

        private double dField;

        private bool dFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xSpecified {
            get {
                return this.xFieldSpecified;
            }
            set {
                this.xFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ySpecified {
            get {
                return this.yFieldSpecified;
            }
            set {
                this.yFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zSpecified {
            get {
                return this.zFieldSpecified;
            }
            set {
                this.zFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double d {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dSpecified {
            get {
                return this.dFieldSpecified;
            }
            set {
                this.dFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureTolerance {

        private object[] ItemsField;

        private string featureIDField;

        [System.Xml.Serialization.XmlElementAttribute("autocreateDistance", typeof(autocreateDistance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("featureParameterTolerance", typeof(featureParameterTolerance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string featureID {
            get {
                return this.featureIDField;
            }
            set {
                this.featureIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class autocreateDistance {

        private double angleField;

        private bool angleFieldSpecified;

        private double distanceField;

        private bool distanceFieldSpecified;

        private bool relativeField;

        private bool relativeFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angle {
            get {
                return this.angleField;
            }
            set {
                this.angleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleSpecified {
            get {
                return this.angleFieldSpecified;
            }
            set {
                this.angleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceSpecified {
            get {
                return this.distanceFieldSpecified;
            }
            set {
                this.distanceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool relative {
            get {
                return this.relativeField;
            }
            set {
                this.relativeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relativeSpecified {
            get {
                return this.relativeFieldSpecified;
            }
            set {
                this.relativeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class featureParameterTolerance {

        private object ItemField;

        private ItemChoiceType ItemElementNameField;

        private string nameField;

        private int typeField;

        private bool typeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("angleTolerance", typeof(double), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("distanceTolerance", typeof(double), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plusMinusAngleTolerance", typeof(plusMinusTolerance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plusMinusAngleVectorTolerance", typeof(plusMinusVectorTolerance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plusMinusTolerance", typeof(plusMinusTolerance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plusMinusVectorTolerance", typeof(plusMinusVectorTolerance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.ItemElementNameField;
            }
            set {
                this.ItemElementNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class deviation {

        private object[] ItemsField;

        private string idField;

        private string nameField;

        private deviationTypes typeField;

        [System.Xml.Serialization.XmlElementAttribute("featureReference", typeof(featureReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("nominal", typeof(double), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("plusMinusTolerance", typeof(plusMinusTolerance), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public deviationTypes type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class callout {

        private object[] ItemsField;

        private ItemsChoiceType3[] ItemsElementNameField;

        private string idField;

        private string nameField;

        private calloutTypes typeField;

        [System.Xml.Serialization.XmlElementAttribute("dimensionReference", typeof(dimensionReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("featureGroupReference", typeof(featureGroupReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("grouping", typeof(grouping), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("perfectForm", typeof(int), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("pointDistribution", typeof(int), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("typelessFeatureControlFrame", typeof(typelessFeatureControlFrame), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.ItemsElementNameField;
            }
            set {
                this.ItemsElementNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public calloutTypes type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class typelessFeatureControlFrame {

        private object[] ItemsField;

        [System.Xml.Serialization.XmlElementAttribute("datumReferenceFrameReference", typeof(datumReferenceFrameReference), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("toleranceBox", typeof(toleranceBox), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("useCurrentAlignment", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class toleranceBox {

        private tolerance toleranceField;

        private materialCondition materialConditionField;

        private bool diameterField;

        private bool diameterFieldSpecified;

        private bool statisticalToleranceField;

        private bool statisticalToleranceFieldSpecified;

        private bool tangentPlaneField;

        private bool tangentPlaneFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public tolerance tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public materialCondition materialCondition {
            get {
                return this.materialConditionField;
            }
            set {
                this.materialConditionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterSpecified {
            get {
                return this.diameterFieldSpecified;
            }
            set {
                this.diameterFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool statisticalTolerance {
            get {
                return this.statisticalToleranceField;
            }
            set {
                this.statisticalToleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statisticalToleranceSpecified {
            get {
                return this.statisticalToleranceFieldSpecified;
            }
            set {
                this.statisticalToleranceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool tangentPlane {
            get {
                return this.tangentPlaneField;
            }
            set {
                this.tangentPlaneField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tangentPlaneSpecified {
            get {
                return this.tangentPlaneFieldSpecified;
            }
            set {
                this.tangentPlaneFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tolerance {

        private double widthField;

        private double outerToleranceField;

        private bool outerToleranceFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outerTolerance {
            get {
                return this.outerToleranceField;
            }
            set {
                this.outerToleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outerToleranceSpecified {
            get {
                return this.outerToleranceFieldSpecified;
            }
            set {
                this.outerToleranceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class correspondenceSet {

        private correspondence ItemField;

        [System.Xml.Serialization.XmlElementAttribute("correspondence", typeof(correspondence), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public correspondence Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class correspondence {

        private alignment alignmentField;

        private double maxDeviationField;

        private bool maxDeviationFieldSpecified;

        private double criticalAngleField;

        private bool criticalAngleFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public alignment alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxDeviation {
            get {
                return this.maxDeviationField;
            }
            set {
                this.maxDeviationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxDeviationSpecified {
            get {
                return this.maxDeviationFieldSpecified;
            }
            set {
                this.maxDeviationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double criticalAngle {
            get {
                return this.criticalAngleField;
            }
            set {
                this.criticalAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool criticalAngleSpecified {
            get {
                return this.criticalAngleFieldSpecified;
            }
            set {
                this.criticalAngleFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class alignmentSet {

        private alignment[] ItemsField;

        [System.Xml.Serialization.XmlElementAttribute("alignment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public alignment[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class alignment {

        private alignmentPair[] alignmentPairField;

        private bestfitAlignmentParameters bestfitAlignmentField;

        private rpsAlignmentParameters rpsAlignmentField;

        private createCSYS createCSYSField;

        private string idField;

        private string nameField;

        private alignmentType typeField;

        private bool typeFieldSpecified;

        private bool editField;

        private bool editFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("alignmentPair", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public alignmentPair[] alignmentPair {
            get {
                return this.alignmentPairField;
            }
            set {
                this.alignmentPairField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bestfitAlignmentParameters bestfitAlignment {
            get {
                return this.bestfitAlignmentField;
            }
            set {
                this.bestfitAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public rpsAlignmentParameters rpsAlignment {
            get {
                return this.rpsAlignmentField;
            }
            set {
                this.rpsAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public createCSYS createCSYS {
            get {
                return this.createCSYSField;
            }
            set {
                this.createCSYSField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public alignmentType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool edit {
            get {
                return this.editField;
            }
            set {
                this.editField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool editSpecified {
            get {
                return this.editFieldSpecified;
            }
            set {
                this.editFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class bestfitAlignmentParameters {

        private selectionReference[] selectionReferenceField;

        private bool enableField;

        private bool enableFieldSpecified;

        private bool fineTuneField;

        private bool fineTuneFieldSpecified;

        private bool exhaustiveField;

        private bool exhaustiveFieldSpecified;

        private double toleranceField;

        private bool toleranceFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("selectionReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public selectionReference[] selectionReference {
            get {
                return this.selectionReferenceField;
            }
            set {
                this.selectionReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool fineTune {
            get {
                return this.fineTuneField;
            }
            set {
                this.fineTuneField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fineTuneSpecified {
            get {
                return this.fineTuneFieldSpecified;
            }
            set {
                this.fineTuneFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool exhaustive {
            get {
                return this.exhaustiveField;
            }
            set {
                this.exhaustiveField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exhaustiveSpecified {
            get {
                return this.exhaustiveFieldSpecified;
            }
            set {
                this.exhaustiveFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toleranceSpecified {
            get {
                return this.toleranceFieldSpecified;
            }
            set {
                this.toleranceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class rpsAlignmentParameters {

        private int iterationsField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int iterations {
            get {
                return this.iterationsField;
            }
            set {
                this.iterationsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class createCSYS {

        private string idField;

        private string nameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class alignmentPair {

        private featureReference featureReferenceField;

        private featureReference testFeatureReferenceField;

        private featureName testFeatureNameField;

        private double weightField;

        private bool weightFieldSpecified;

        private double distanceToleranceField;

        private bool distanceToleranceFieldSpecified;

        private double angleToleranceField;

        private bool angleToleranceFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference featureReference {
            get {
                return this.featureReferenceField;
            }
            set {
                this.featureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference testFeatureReference {
            get {
                return this.testFeatureReferenceField;
            }
            set {
                this.testFeatureReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureName testFeatureName {
            get {
                return this.testFeatureNameField;
            }
            set {
                this.testFeatureNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceTolerance {
            get {
                return this.distanceToleranceField;
            }
            set {
                this.distanceToleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceToleranceSpecified {
            get {
                return this.distanceToleranceFieldSpecified;
            }
            set {
                this.distanceToleranceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angleTolerance {
            get {
                return this.angleToleranceField;
            }
            set {
                this.angleToleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleToleranceSpecified {
            get {
                return this.angleToleranceFieldSpecified;
            }
            set {
                this.angleToleranceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class analysis {

        private string idField;

        private string nameField;

        private bool editField;

        private bool editFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool edit {
            get {
                return this.editField;
            }
            set {
                this.editField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool editSpecified {
            get {
                return this.editFieldSpecified;
            }
            set {
                this.editFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class setactiveCSYS : analysis {

        private featureReference featureReferenceField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference featureReference {
            get {
                return this.featureReferenceField;
            }
            set {
                this.featureReferenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class usealignment : analysis {

        private alignmentReference alignmentReferenceField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public alignmentReference alignmentReference {
            get {
                return this.alignmentReferenceField;
            }
            set {
                this.alignmentReferenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class alignmentReference {

        private string alignmentIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignmentID {
            get {
                return this.alignmentIDField;
            }
            set {
                this.alignmentIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class comparefeatures : analysis {

        private int targetModelField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int targetModel {
            get {
                return this.targetModelField;
            }
            set {
                this.targetModelField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class wallthickness : analysis {

        private wallthicknessViewReference[] wallthicknessViewReferenceSetField;

        private string[] viewIdField;

        private double maxThicknessField;

        private int targetModelField;

        private string spectrumIdField;

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("wallthicknessViewReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public wallthicknessViewReference[] wallthicknessViewReferenceSet {
            get {
                return this.wallthicknessViewReferenceSetField;
            }
            set {
                this.wallthicknessViewReferenceSetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("viewId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] viewId {
            get {
                return this.viewIdField;
            }
            set {
                this.viewIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxThickness {
            get {
                return this.maxThicknessField;
            }
            set {
                this.maxThicknessField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int targetModel {
            get {
                return this.targetModelField;
            }
            set {
                this.targetModelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spectrumId {
            get {
                return this.spectrumIdField;
            }
            set {
                this.spectrumIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class wallthicknessViewReference {

        private wallThicknessSpectrumReference[] spectrumReferenceField;

        private string idField;

        private bool viewDataOnlyField;

        private int viewModeField;

        [System.Xml.Serialization.XmlElementAttribute("spectrumReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public wallThicknessSpectrumReference[] spectrumReference {
            get {
                return this.spectrumReferenceField;
            }
            set {
                this.spectrumReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool viewDataOnly {
            get {
                return this.viewDataOnlyField;
            }
            set {
                this.viewDataOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int viewMode {
            get {
                return this.viewModeField;
            }
            set {
                this.viewModeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class wallThicknessSpectrumReference {

        private string modeField;

        private string spectrumIdField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spectrumId {
            get {
                return this.spectrumIdField;
            }
            set {
                this.spectrumIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class compare3d : analysis {

        private normal comparisonVectorField;

        private selectionReference[] selectionReferenceField;

        private string[] viewIdField;

        private string objectNameField;

        private comparisonMode comparisonModeField;

        private bool comparisonModeFieldSpecified;

        private int selectionModeField;

        private bool selectionModeFieldSpecified;

        private int detailField;

        private bool detailFieldSpecified;

        private double maxDeviationField;

        private double criticalAngleField;

        private bool criticalAngleFieldSpecified;

        private string spectrumIdField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal comparisonVector {
            get {
                return this.comparisonVectorField;
            }
            set {
                this.comparisonVectorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("selectionReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public selectionReference[] selectionReference {
            get {
                return this.selectionReferenceField;
            }
            set {
                this.selectionReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("viewId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] viewId {
            get {
                return this.viewIdField;
            }
            set {
                this.viewIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objectName {
            get {
                return this.objectNameField;
            }
            set {
                this.objectNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public comparisonMode comparisonMode {
            get {
                return this.comparisonModeField;
            }
            set {
                this.comparisonModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool comparisonModeSpecified {
            get {
                return this.comparisonModeFieldSpecified;
            }
            set {
                this.comparisonModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int selectionMode {
            get {
                return this.selectionModeField;
            }
            set {
                this.selectionModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool selectionModeSpecified {
            get {
                return this.selectionModeFieldSpecified;
            }
            set {
                this.selectionModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool detailSpecified {
            get {
                return this.detailFieldSpecified;
            }
            set {
                this.detailFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxDeviation {
            get {
                return this.maxDeviationField;
            }
            set {
                this.maxDeviationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double criticalAngle {
            get {
                return this.criticalAngleField;
            }
            set {
                this.criticalAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool criticalAngleSpecified {
            get {
                return this.criticalAngleFieldSpecified;
            }
            set {
                this.criticalAngleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spectrumId {
            get {
                return this.spectrumIdField;
            }
            set {
                this.spectrumIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class compare2d : analysis {

        private string[] viewIdField;

        private string sectionIdField;

        private double maxDeviationField;

        private double criticalAngleField;

        private bool criticalAngleFieldSpecified;

        private string spectrumIdField;

        private double whiskerScaleField;

        private bool whiskerScaleFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("viewId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] viewId {
            get {
                return this.viewIdField;
            }
            set {
                this.viewIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sectionId {
            get {
                return this.sectionIdField;
            }
            set {
                this.sectionIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxDeviation {
            get {
                return this.maxDeviationField;
            }
            set {
                this.maxDeviationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double criticalAngle {
            get {
                return this.criticalAngleField;
            }
            set {
                this.criticalAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool criticalAngleSpecified {
            get {
                return this.criticalAngleFieldSpecified;
            }
            set {
                this.criticalAngleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spectrumId {
            get {
                return this.spectrumIdField;
            }
            set {
                this.spectrumIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double whiskerScale {
            get {
                return this.whiskerScaleField;
            }
            set {
                this.whiskerScaleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool whiskerScaleSpecified {
            get {
                return this.whiskerScaleFieldSpecified;
            }
            set {
                this.whiskerScaleFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class spectrum {

        private string idField;

        private string nameField;

        private double lowerLimitField;

        private double lowerZeroField;

        private double upperZeroField;

        private double upperLimitField;

        private int segmentsField;

        private bool segmentsFieldSpecified;

        private bool horizontalField;

        private bool horizontalFieldSpecified;

        private bool continuousField;

        private bool continuousFieldSpecified;

        private bool distributionField;

        private bool distributionFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lowerLimit {
            get {
                return this.lowerLimitField;
            }
            set {
                this.lowerLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lowerZero {
            get {
                return this.lowerZeroField;
            }
            set {
                this.lowerZeroField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double upperZero {
            get {
                return this.upperZeroField;
            }
            set {
                this.upperZeroField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double upperLimit {
            get {
                return this.upperLimitField;
            }
            set {
                this.upperLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int segments {
            get {
                return this.segmentsField;
            }
            set {
                this.segmentsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool segmentsSpecified {
            get {
                return this.segmentsFieldSpecified;
            }
            set {
                this.segmentsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool horizontal {
            get {
                return this.horizontalField;
            }
            set {
                this.horizontalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizontalSpecified {
            get {
                return this.horizontalFieldSpecified;
            }
            set {
                this.horizontalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool continuous {
            get {
                return this.continuousField;
            }
            set {
                this.continuousField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuousSpecified {
            get {
                return this.continuousFieldSpecified;
            }
            set {
                this.continuousFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool distribution {
            get {
                return this.distributionField;
            }
            set {
                this.distributionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distributionSpecified {
            get {
                return this.distributionFieldSpecified;
            }
            set {
                this.distributionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class view {

        private camera cameraField;

        private annotationSet annotationSetField;

        private string idField;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public camera camera {
            get {
                return this.cameraField;
            }
            set {
                this.cameraField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public annotationSet annotationSet {
            get {
                return this.annotationSetField;
            }
            set {
                this.annotationSetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class camera {

        private point fromField;

        private point toField;

        private normal upField;

        private projection projectionField;

        private double nearField;

        private double farField;

        private double widthField;

        private bool widthFieldSpecified;

        private double heightField;

        private bool heightFieldSpecified;

        private double fovField;

        private bool fovFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point from {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point to {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal up {
            get {
                return this.upField;
            }
            set {
                this.upField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public projection projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double near {
            get {
                return this.nearField;
            }
            set {
                this.nearField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double far {
            get {
                return this.farField;
            }
            set {
                this.farField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double fov {
            get {
                return this.fovField;
            }
            set {
                this.fovField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fovSpecified {
            get {
                return this.fovFieldSpecified;
            }
            set {
                this.fovFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class annotationSet {

        private object[] ItemsField;

        private bool autoPlaceField;

        private bool autoPlaceFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("queryAnnotation", typeof(queryAnnotation), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool autoPlace {
            get {
                return this.autoPlaceField;
            }
            set {
                this.autoPlaceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoPlaceSpecified {
            get {
                return this.autoPlaceFieldSpecified;
            }
            set {
                this.autoPlaceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class queryAnnotation {

        private point boxLocationField;

        private point boxLocation3DField;

        private point anchorPtField;

        private string queryIDField;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point boxLocation {
            get {
                return this.boxLocationField;
            }
            set {
                this.boxLocationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point boxLocation3D {
            get {
                return this.boxLocation3DField;
            }
            set {
                this.boxLocation3DField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point anchorPt {
            get {
                return this.anchorPtField;
            }
            set {
                this.anchorPtField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string queryID {
            get {
                return this.queryIDField;
            }
            set {
                this.queryIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class section {

        private point originField;

        private normal normalField;

        private featureReference planeField;

        private selectionReference[] selectionReferenceField;

        private string idField;

        private string nameField;

        private string viewField;

        private double thicknessField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public featureReference plane {
            get {
                return this.planeField;
            }
            set {
                this.planeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("selectionReference", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public selectionReference[] selectionReference {
            get {
                return this.selectionReferenceField;
            }
            set {
                this.selectionReferenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string view {
            get {
                return this.viewField;
            }
            set {
                this.viewField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class surfaceControlPoint {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class profile {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class arc : feature {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class nurbsCurve : feature {
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum length {
        inches,
        millimeters,
        feet,
        centimeters,
        meters,
        kilometers,
        microns,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum materialCondition {
        RFS,
        MMB,
        LMB,
        none,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum selectionType {
        CAD,
        Triangle,
        Vertex,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum grouping {
        separate,
        simultaneous,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum pickMode {
        single,
        adjacent,
        all,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum projection {
        perspective,
        orthographic,
    }
}
