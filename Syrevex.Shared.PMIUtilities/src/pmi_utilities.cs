namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class targetPoint : feature {
        
        private point positionField;
        
        private normal contactDirectionField;
        
        private double radiusField;

        public targetPoint() {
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

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal contactDirection {
            get {
                return this.contactDirectionField;
            }
            set {
                this.contactDirectionField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class parallelPlanes : feature
    {

        private point originField;

        private normal normalField;

        private normal uDirField;

        private double widthField;

        private range uRangeField;

        private range vRangeField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        public parallelPlanes() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal uDir {
            get {
                return this.uDirField;
            }
            set {
                this.uDirField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range uRange {
            get {
                return this.uRangeField;
            }
            set {
                this.uRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range vRange {
            get {
                return this.vRangeField;
            }
            set {
                this.vRangeField = value;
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
    public partial class plane : feature
    {

        private point originField;

        private normal normalField;

        private normal uDirField;

        private range uRangeField;

        private range vRangeField;

        private range scaleField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        public plane() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal uDir {
            get {
                return this.uDirField;
            }
            set {
                this.uDirField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range uRange {
            get {
                return this.uRangeField;
            }
            set {
                this.uRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range vRange {
            get {
                return this.vRangeField;
            }
            set {
                this.vRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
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
    public partial class cone : feature
    {

        private point apexField;

        private normal xAxisField;

        private normal zAxisField;

        private double halfAngleField;

        private range angularRangeField;

        private range heightRangeField;

        private bool solidField;

        private bool solidFieldSpecified;

        private range uRangeField;

        private range vRangeField;

        private point centerFromField;

        private point centerToField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        public cone() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point apex {
            get {
                return this.apexField;
            }
            set {
                this.apexField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal zAxis {
            get {
                return this.zAxisField;
            }
            set {
                this.zAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double halfAngle {
            get {
                return this.halfAngleField;
            }
            set {
                this.halfAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range angularRange {
            get {
                return this.angularRangeField;
            }
            set {
                this.angularRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range heightRange {
            get {
                return this.heightRangeField;
            }
            set {
                this.heightRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidSpecified {
            get {
                return this.solidFieldSpecified;
            }
            set {
                this.solidFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range uRange {
            get {
                return this.uRangeField;
            }
            set {
                this.uRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range vRange {
            get {
                return this.vRangeField;
            }
            set {
                this.vRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point centerFrom {
            get {
                return this.centerFromField;
            }
            set {
                this.centerFromField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point centerTo {
            get {
                return this.centerToField;
            }
            set {
                this.centerToField = value;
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
    public partial class torus : feature
    {

        private point centerField;

        private normal xAxisField;

        private normal zAxisField;

        private double centerRadiusField;

        private double profileRadiusField;

        private bool lemonField;

        private bool lemonFieldSpecified;

        private bool solidField;

        private bool solidFieldSpecified;

        private bool implicitField;

        private bool implicitFieldSpecified;

        public torus() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal zAxis {
            get {
                return this.zAxisField;
            }
            set {
                this.zAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double centerRadius {
            get {
                return this.centerRadiusField;
            }
            set {
                this.centerRadiusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double profileRadius {
            get {
                return this.profileRadiusField;
            }
            set {
                this.profileRadiusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool lemon {
            get {
                return this.lemonField;
            }
            set {
                this.lemonField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lemonSpecified {
            get {
                return this.lemonFieldSpecified;
            }
            set {
                this.lemonFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidSpecified {
            get {
                return this.solidFieldSpecified;
            }
            set {
                this.solidFieldSpecified = value;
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
    public partial class cylinder : feature
    {

        private point centerField;

        private normal xAxisField;

        private normal zAxisField;

        private double radiusField;

        private range angularRangeField;

        private range heightRangeField;

        private bool solidField;

        private bool solidFieldSpecified;

        private range uRangeField;

        private range vRangeField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        public cylinder() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal zAxis {
            get {
                return this.zAxisField;
            }
            set {
                this.zAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range angularRange {
            get {
                return this.angularRangeField;
            }
            set {
                this.angularRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range heightRange {
            get {
                return this.heightRangeField;
            }
            set {
                this.heightRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidSpecified {
            get {
                return this.solidFieldSpecified;
            }
            set {
                this.solidFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range uRange {
            get {
                return this.uRangeField;
            }
            set {
                this.uRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range vRange {
            get {
                return this.vRangeField;
            }
            set {
                this.vRangeField = value;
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
    public partial class sphere : feature
    {

        private point centerField;

        private normal xAxisField;

        private normal zAxisField;

        private double radiusField;

        private range longitudeRangeField;

        private range latitudeRangeField;

        private bool solidField;

        private bool solidFieldSpecified;

        private range uRangeField;

        private range vRangeField;

        private bool implicitField;

        private bool implicitFieldSpecified;

        public sphere() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point center {
            get {
                return this.centerField;
            }
            set {
                this.centerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal zAxis {
            get {
                return this.zAxisField;
            }
            set {
                this.zAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range longitudeRange {
            get {
                return this.longitudeRangeField;
            }
            set {
                this.longitudeRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range latitudeRange {
            get {
                return this.latitudeRangeField;
            }
            set {
                this.latitudeRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidSpecified {
            get {
                return this.solidFieldSpecified;
            }
            set {
                this.solidFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range uRange {
            get {
                return this.uRangeField;
            }
            set {
                this.uRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range vRange {
            get {
                return this.vRangeField;
            }
            set {
                this.vRangeField = value;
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
    public partial class nurbsSurface : feature
    {

        private double degreeUField;

        private bool degreeUFieldSpecified;

        private double degreeVField;

        private bool degreeVFieldSpecified;

        private int ctrlPtsMaxIndexInUField;

        private bool ctrlPtsMaxIndexInUFieldSpecified;

        private int ctrlPtsMaxIndexInVField;

        private bool ctrlPtsMaxIndexInVFieldSpecified;

        private surfaceControlPoint[] controlPointSetField;

        private double[] knotsUField;

        private double[] knotsVField;

        private string srcField;

        public nurbsSurface() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double degreeU {
            get {
                return this.degreeUField;
            }
            set {
                this.degreeUField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool degreeUSpecified {
            get {
                return this.degreeUFieldSpecified;
            }
            set {
                this.degreeUFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double degreeV {
            get {
                return this.degreeVField;
            }
            set {
                this.degreeVField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool degreeVSpecified {
            get {
                return this.degreeVFieldSpecified;
            }
            set {
                this.degreeVFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ctrlPtsMaxIndexInU {
            get {
                return this.ctrlPtsMaxIndexInUField;
            }
            set {
                this.ctrlPtsMaxIndexInUField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ctrlPtsMaxIndexInUSpecified {
            get {
                return this.ctrlPtsMaxIndexInUFieldSpecified;
            }
            set {
                this.ctrlPtsMaxIndexInUFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ctrlPtsMaxIndexInV {
            get {
                return this.ctrlPtsMaxIndexInVField;
            }
            set {
                this.ctrlPtsMaxIndexInVField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ctrlPtsMaxIndexInVSpecified {
            get {
                return this.ctrlPtsMaxIndexInVFieldSpecified;
            }
            set {
                this.ctrlPtsMaxIndexInVFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("controlPoint", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public surfaceControlPoint[] controlPointSet {
            get {
                return this.controlPointSetField;
            }
            set {
                this.controlPointSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("knot", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public double[] knotsU {
            get {
                return this.knotsUField;
            }
            set {
                this.knotsUField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("knot", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public double[] knotsV {
            get {
                return this.knotsVField;
            }
            set {
                this.knotsVField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string src {
            get {
                return this.srcField;
            }
            set {
                this.srcField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class extrudedSurface : feature {

        private point originField;

        private normal extrusionAxisField;

        private normal xAxisField;

        private profile profileField;

        private range heightRangeField;

        private range vRangeField;

        private bool solidField;

        private bool solidFieldSpecified;

        private double draftAngleField;

        private bool draftAngleFieldSpecified;

        public extrudedSurface() {
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public point origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal extrusionAxis {
            get {
                return this.extrusionAxisField;
            }
            set {
                this.extrusionAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal xAxis {
            get {
                return this.xAxisField;
            }
            set {
                this.xAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public profile profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range heightRange {
            get {
                return this.heightRangeField;
            }
            set {
                this.heightRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range vRange {
            get {
                return this.vRangeField;
            }
            set {
                this.vRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidSpecified {
            get {
                return this.solidFieldSpecified;
            }
            set {
                this.solidFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double draftAngle {
            get {
                return this.draftAngleField;
            }
            set {
                this.draftAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool draftAngleSpecified {
            get {
                return this.draftAngleFieldSpecified;
            }
            set {
                this.draftAngleFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class rotationalSurface : feature
    {

        private point centerField;

        private normal rotationAxisField;

        private normal radialDirectionField;

        private profile profileField;

        private range angularRangeField;

        private range uRangeField;

        private bool solidField;

        private bool solidFieldSpecified;

        public rotationalSurface() {
        }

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
        public normal rotationAxis {
            get {
                return this.rotationAxisField;
            }
            set {
                this.rotationAxisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public normal radialDirection {
            get {
                return this.radialDirectionField;
            }
            set {
                this.radialDirectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public profile profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range angularRange {
            get {
                return this.angularRangeField;
            }
            set {
                this.angularRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public range uRange {
            get {
                return this.uRangeField;
            }
            set {
                this.uRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solidSpecified {
            get {
                return this.solidFieldSpecified;
            }
            set {
                this.solidFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class compositeCurve : feature {

        private int segmentsField;

        private double[] knotSetField;

        private feature[] curveSetField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int segments {
            get {
                return this.segmentsField;
            }
            set {
                this.segmentsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("knot", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public double[] knotSet {
            get {
                return this.knotSetField;
            }
            set {
                this.knotSetField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("arc", typeof(arc), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("compositeCurve", typeof(compositeCurve), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("edge", typeof(edge), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("line", typeof(line), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("nurbsCurve", typeof(nurbsCurve), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public feature[] curveSet {
            get {
                return this.curveSetField;
            }
            set {
                this.curveSetField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class edge : feature {
    }
}
