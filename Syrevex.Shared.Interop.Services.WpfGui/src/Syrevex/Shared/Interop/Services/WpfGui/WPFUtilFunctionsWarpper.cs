/*
 * Holds annotation data for WPF display, plus simple name/value and comparison-row types. Four
 * info classes (deviation, compare features, measure features, textual) extend AnnotationFontInfo
 * with their own fields. Each of them sets its defaults in the constructor and in reset(), and
 * reset() calls the base reset first. Their list properties hand out the single list each instance
 * owns, so callers fill it directly and reset() empties it in place. The wrapper classes implement
 * the same interfaces by reading each value and reset() from a held service_ object.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

using System.Drawing;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// Mutable name/value pair that stores both strings exactly as given, null included, with no
    /// checks.
    /// </summary>
    public class StringValuePair
    {
        private string name_;
        private string stringValue_;

        public StringValuePair(string name, string stringValue)
        {
            this.name_ = name;
            this.stringValue_ = stringValue;
        }

        public virtual string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value;
            }
        }

        public virtual string StringValue
        {
            get { return stringValue_; }
            set
            {
                this.stringValue_ = value;
            }
        }
    }

    /// <summary>
    /// Name and value pass straight to the CompareFeaturesMeasurement constructor; Symbol and
    /// NameSuffix are not set there, so they stay null until assigned.
    /// </summary>
    public class CompareFeaturesSymbolMeasurement : CompareFeaturesMeasurement
    {
        private string symbol_;
        private string nameSuffix_;

        public CompareFeaturesSymbolMeasurement(string name, string stringValue)
            : base(name, stringValue)
        {
        }

        public virtual string Symbol
        {
            get { return this.symbol_; }
            set
            {
                this.symbol_ = value;
            }
        }

        public virtual string NameSuffix
        {
            get { return this.nameSuffix_; }
            set
            {
                this.nameSuffix_ = value;
            }
        }
    }

    /// <summary>
    /// Adds no members, so it differs from CompareFeaturesData only by its runtime type when placed
    /// in a Data list.
    /// </summary>
    public class CompareFeaturesSeparator : CompareFeaturesData
    {
    }

    /// <summary>
    /// The constructor leaves colorBoxColor_ as the default Color struct, with all four channels,
    /// alpha included, at 0.
    /// </summary>
    public class DeviationAnnotationInfo : AnnotationFontInfo, IDeviationAnnotationInfo
    {
        private string name_;
        private bool colorBoxVisible_;
        private System.Windows.Media.Color colorBoxColor_;
        private List<Deviation> deviations_;

        public DeviationAnnotationInfo()
        {
            this.name_ = string.Empty;
            this.colorBoxVisible_ = false;
            // The list is created once here and only cleared afterwards, so a reference taken from
            // Deviations stays tied to this instance.
            this.deviations_ = new List<Deviation>();
        }

        public override void reset()
        {
            base.reset();
            this.name_ = string.Empty;
            this.colorBoxVisible_ = false;
            // Color is a struct, so its channels are changed in place on the field. Only R, G and
            // B are zeroed: a color with A=255 and R=255 becomes A=255 and R=0 after reset, while
            // a new instance has A=0.
            this.colorBoxColor_.R = 0;
            this.colorBoxColor_.G = 0;
            this.colorBoxColor_.B = 0;
            this.deviations_.Clear();
        }

        public virtual string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value;
            }
        }

        public virtual bool ColorBoxVisible
        {
            get { return colorBoxVisible_; }
            set
            {
                this.colorBoxVisible_ = value;
            }
        }

        public virtual System.Windows.Media.Color ColorBoxColor
        {
            get { return colorBoxColor_; }
            set
            {
                this.colorBoxColor_ = value;
            }
        }

        /// <summary>
        /// Getter only: callers add and remove entries on the returned live list rather than
        /// replacing it.
        /// </summary>
        public virtual List<Deviation> Deviations
        {
            get { return deviations_; }
        }

        /// <summary>
        /// Holds no disposable state of its own; each branch only forwards the disposing flag to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// A new instance has status Error, is not selected and has scale 1.0. reset() restores those
    /// values and empties Data, but it leaves colorBoxColor_ as it was.
    /// </summary>
    public class CompareFeaturesAnnotationInfo : AnnotationFontInfo, ICompareFeaturesAnnotationInfo
    {
        private string name_;
        private ICompareFeaturesAnnotationInfo.StatusEnum status_;
        private bool selected_;
        private System.Windows.Media.Color colorBoxColor_;
        private List<CompareFeaturesData> data_;
        private double scale_;

        public CompareFeaturesAnnotationInfo()
        {
            this.name_ = string.Empty;
            this.status_ = ICompareFeaturesAnnotationInfo.StatusEnum.Error;
            this.selected_ = false;
            this.data_ = new List<CompareFeaturesData>();
            // A scale of 1.0 is the starting value in both the constructor and reset().
            this.scale_ = 1.0;
        }

        public override void reset()
        {
            base.reset();
            this.name_ = string.Empty;
            this.status_ = ICompareFeaturesAnnotationInfo.StatusEnum.Error;
            this.selected_ = false;
            this.data_.Clear();
            this.scale_ = 1.0;
        }

        public virtual string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value;
            }
        }

        public virtual ICompareFeaturesAnnotationInfo.StatusEnum Status
        {
            get { return status_; }
            set
            {
                this.status_ = value;
            }
        }

        public virtual bool Selected
        {
            get { return selected_; }
            set
            {
                this.selected_ = value;
            }
        }

        public virtual System.Windows.Media.Color ColorBoxColor
        {
            get { return colorBoxColor_; }
            set
            {
                this.colorBoxColor_ = value;
            }
        }

        /// <summary>
        /// Returns the owned list itself, so entries added by callers are the ones reset() later
        /// clears.
        /// </summary>
        public virtual List<CompareFeaturesData> Data
        {
            get { return data_; }
        }

        public virtual double Scale
        {
            get { return scale_; }
            set
            {
                this.scale_ = value;
            }
        }

        /// <summary>
        /// Forwards the disposing flag to the base class without releasing anything of its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// Here Status is a plain bool that starts false, unlike the enum status of the
    /// compare-features class. reset() restores name, status, selection, measurements and scale,
    /// but it does not touch colorBoxColor_.
    /// </summary>
    public class MeasureFeaturesAnnotationInfo : AnnotationFontInfo, IMeasureFeaturesAnnotationInfo
    {
        private string name_;
        private bool status_;
        private bool selected_;
        private System.Windows.Media.Color colorBoxColor_;
        private List<Measurement> measurements_;
        private double scale_;

        public MeasureFeaturesAnnotationInfo()
        {
            this.name_ = string.Empty;
            this.status_ = false;
            this.selected_ = false;
            this.measurements_ = new List<Measurement>();
            this.scale_ = 1.0;
        }

        public override void reset()
        {
            base.reset();
            this.name_ = string.Empty;
            this.status_ = false;
            this.selected_ = false;
            this.measurements_.Clear();
            this.scale_ = 1.0;
        }

        public virtual string Name
        {
            get { return name_; }
            set
            {
                this.name_ = value;
            }
        }

        public virtual bool Status
        {
            get { return status_; }
            set
            {
                this.status_ = value;
            }
        }

        public virtual bool Selected
        {
            get { return selected_; }
            set
            {
                this.selected_ = value;
            }
        }

        public virtual System.Windows.Media.Color ColorBoxColor
        {
            get { return colorBoxColor_; }
            set
            {
                this.colorBoxColor_ = value;
            }
        }

        /// <summary>
        /// Exposes the live measurements list; reset() clears this same object rather than swapping
        /// in a new one.
        /// </summary>
        public virtual List<Measurement> Measurements
        {
            get { return measurements_; }
        }

        public virtual double Scale
        {
            get { return scale_; }
            set
            {
                this.scale_ = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// text_ gets its empty-string default where it is declared, so the constructor has nothing to
    /// set; reset() puts it back to empty.
    /// </summary>
    public class TextualAnnotationInfo : AnnotationFontInfo, ITextualAnnotationInfo
    {
        private string text_ = string.Empty;

        public TextualAnnotationInfo()
        {
        }

        public override void reset()
        {
            base.reset();
            this.text_ = string.Empty;
        }

        public virtual string Text
        {
            get { return text_; }
            set
            {
                this.text_ = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// Each getter and reset() are passed straight to service_, so every value reflects the wrapped
    /// object at the moment of the call.
    /// </summary>
    public class AnnotationFontInfoWrapper : IAnnotationFontInfo
    {
        private IAnnotationFontInfo service_;

        public virtual void reset()
        {
            this.service_.reset();
        }

        public virtual System.Windows.Media.FontFamily FontFamily
        {
            get { return service_.FontFamily; }
            set
            {
            }
        }

        public virtual double FontSize
        {
            get { return service_.FontSize; }
            set
            {
            }
        }

        public virtual System.Windows.FontStyle FontStyle
        {
            get { return service_.FontStyle; }
            set
            {
            }
        }

        public virtual System.Windows.FontWeight FontWeight
        {
            get { return service_.FontWeight; }
            set
            {
            }
        }
    }

    public class DeviationAnnotationInfoWrapper : AnnotationFontInfoWrapper, IDeviationAnnotationInfo
    {
        private IDeviationAnnotationInfo service_;

        /// <summary>
        /// The base wrapper resets its own service_ first, then this class resets its separate
        /// service_ field, which has the same name but belongs to this class.
        /// </summary>
        public override void reset()
        {
            base.reset();
            this.service_.reset();
        }

        public virtual string Name
        {
            get { return service_.Name; }
            set
            {
            }
        }

        public virtual bool ColorBoxVisible
        {
            get { return service_.ColorBoxVisible; }
            set
            {
            }
        }

        public virtual System.Windows.Media.Color ColorBoxColor
        {
            get { return service_.ColorBoxColor; }
            set
            {
            }
        }

        /// <summary>
        /// Hands back the wrapped object's list itself, so changes made through it land in that
        /// object.
        /// </summary>
        public virtual List<Deviation> Deviations
        {
            get { return service_.Deviations; }
        }
    }

    public class CompareFeaturesAnnotationInfoWrapper : AnnotationFontInfoWrapper, ICompareFeaturesAnnotationInfo
    {
        private ICompareFeaturesAnnotationInfo service_;

        /// <summary>
        /// Reset order matches the other wrappers: base font service first, then the
        /// compare-features service.
        /// </summary>
        public override void reset()
        {
            base.reset();
            this.service_.reset();
        }

        public virtual string Name
        {
            get { return service_.Name; }
            set
            {
            }
        }

        public virtual System.Windows.Media.Color ColorBoxColor
        {
            get { return service_.ColorBoxColor; }
            set
            {
            }
        }

        public virtual ICompareFeaturesAnnotationInfo.StatusEnum Status
        {
            get { return service_.Status; }
            set
            {
            }
        }

        public virtual bool Selected
        {
            get { return service_.Selected; }
            set
            {
            }
        }

        /// <summary>
        /// Returns the wrapped object's Data list, not a copy.
        /// </summary>
        public virtual List<CompareFeaturesData> Data
        {
            get { return service_.Data; }
        }

        public virtual double Scale
        {
            get { return service_.Scale; }
            set
            {
            }
        }
    }

    public class MeasureFeaturesAnnotationInfoWrapper : AnnotationFontInfoWrapper, IMeasureFeaturesAnnotationInfo
    {
        private IMeasureFeaturesAnnotationInfo service_;

        /// <summary>
        /// The base font service is reset first, then the measure-features service held here.
        /// </summary>
        public override void reset()
        {
            base.reset();
            this.service_.reset();
        }

        public virtual string Name
        {
            get { return service_.Name; }
            set
            {
            }
        }

        public virtual System.Windows.Media.Color ColorBoxColor
        {
            get { return service_.ColorBoxColor; }
            set
            {
            }
        }

        public virtual bool Status
        {
            get { return service_.Status; }
            set
            {
            }
        }

        public virtual bool Selected
        {
            get { return service_.Selected; }
            set
            {
            }
        }

        /// <summary>
        /// Returns the wrapped object's measurement list, so changes made through it land in that
        /// object.
        /// </summary>
        public virtual List<Measurement> Measurements
        {
            get { return service_.Measurements; }
        }

        public virtual double Scale
        {
            get { return service_.Scale; }
            set
            {
            }
        }
    }

    public class TextualAnnotationInfoWrapper : AnnotationFontInfoWrapper, ITextualAnnotationInfo
    {
        private ITextualAnnotationInfo service_;

        /// <summary>
        /// The base font service is reset first, then this wrapper's textual service.
        /// </summary>
        public override void reset()
        {
            base.reset();
            this.service_.reset();
        }

        public virtual string Text
        {
            get { return service_.Text; }
            set
            {
            }
        }
    }
}
