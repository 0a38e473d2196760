using System.Collections.Generic;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// Font settings of an annotation; reset() restores the defaults.
    /// </summary>
    public interface IAnnotationFontInfo
    {
        void reset();
        System.Windows.Media.FontFamily FontFamily { get; set; }
        double FontSize { get; set; }
        System.Windows.FontStyle FontStyle { get; set; }
        System.Windows.FontWeight FontWeight { get; set; }
    }

    public interface IDeviationAnnotationInfo : IAnnotationFontInfo
    {
        string Name { get; set; }
        bool ColorBoxVisible { get; set; }
        System.Windows.Media.Color ColorBoxColor { get; set; }
        List<Deviation> Deviations { get; }
    }

    public interface ICompareFeaturesAnnotationInfo : IAnnotationFontInfo
    {
        /// <summary>
        /// Outcome of the comparison; the native host hands its values through as numbers.
        /// </summary>
        public enum StatusEnum
        {
            Error,
        }

        string Name { get; set; }
        System.Windows.Media.Color ColorBoxColor { get; set; }
        StatusEnum Status { get; set; }
        bool Selected { get; set; }
        List<CompareFeaturesData> Data { get; }
        double Scale { get; set; }
    }

    public interface IMeasureFeaturesAnnotationInfo : IAnnotationFontInfo
    {
        string Name { get; set; }
        System.Windows.Media.Color ColorBoxColor { get; set; }
        bool Status { get; set; }
        bool Selected { get; set; }
        List<Measurement> Measurements { get; }
        double Scale { get; set; }
    }

    public interface ITextualAnnotationInfo : IAnnotationFontInfo
    {
        string Text { get; set; }
    }

    /// <summary>
    /// An entry of a feature comparison's data list: a measurement row or a separator.
    /// </summary>
    public interface CompareFeaturesData
    {
    }
}
