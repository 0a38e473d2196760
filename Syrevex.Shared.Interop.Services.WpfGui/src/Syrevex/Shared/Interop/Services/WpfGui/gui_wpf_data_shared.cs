/*
 * Defines name/text value records for deviations, measurements and feature-comparison
 * measurements, each passing its name and string straight to StringValuePair, plus a mutable
 * holder for annotation font settings. AnnotationFontInfo starts and resets to a 12-point,
 * normal-style, normal-weight font with no family, and exposes each setting through overridable
 * properties.
 */
namespace Syrevex.Shared.Interop.Services.WpfGui {
using System;
using System.Windows;
using System.Windows.Controls;



using System.Runtime.InteropServices;

//---------------------------------------------------------------------------
public class Deviation
    : StringValuePair {
    /// <summary>
    /// Hands both arguments unchanged to the base pair and adds no state of its own.
    /// </summary>
    public Deviation( System.String name
                    , System.String stringValue)
        : base(name, stringValue) {}
}

//---------------------------------------------------------------------------
public class Measurement
    : StringValuePair {
    public Measurement( System.String name
                      , System.String stringValue)
        : base(name, stringValue) {}
}

//---------------------------------------------------------------------------
public class CompareFeaturesMeasurement
    : StringValuePair,
      CompareFeaturesData {
    /// <summary>
    /// Same pair shape as Measurement, but it also implements CompareFeaturesData, so it can be
    /// passed where that interface is expected.
    /// </summary>
    public CompareFeaturesMeasurement( System.String name
                                     , System.String stringValue)
        : base(name, stringValue) {}
}

//---------------------------------------------------------------------------
public class AnnotationFontInfo
    : IAnnotationFontInfo,
      System.IDisposable {
    /// <summary>
    /// Null means no family has been chosen, so callers reading FontFamily must handle null.
    /// </summary>
    private System.Windows.Media.FontFamily fontFamily_;
    private System.Double fontSize_;
    private System.Windows.FontStyle fontStyle_;
    private System.Windows.FontWeight fontWeight_;

    public AnnotationFontInfo () {
        fontFamily_ = null;
        fontSize_ = 12;
        fontStyle_ = System.Windows.FontStyles.Normal;
        fontWeight_ = System.Windows.FontWeights.Normal;
    }

    private void Free_BaseAllocatedContainer () {}

    private void Delete_BaseAllocatedContainer () {}

    /// <summary>
    /// Restores the constructor defaults so an instance can be reused; for example, after FontSize
    /// is set to 18 it reads 12 again.
    /// </summary>
    public virtual void reset () {
        fontFamily_ = null;
        fontSize_ = 12;
        fontStyle_ = System.Windows.FontStyles.Normal;
        fontWeight_ = System.Windows.FontWeights.Normal;
    }

    public virtual System.Windows.Media.FontFamily FontFamily {
        get { return fontFamily_; }
        set { fontFamily_ = value; }
    }

    public virtual System.Double FontSize {
        get { return fontSize_; }
        set { fontSize_ = value; }
    }

    public virtual System.Windows.FontStyle FontStyle {
        get { return fontStyle_; }
        set { fontStyle_ = value; }
    }

    public virtual System.Windows.FontWeight FontWeight {
        get { return fontWeight_; }
        set { fontWeight_ = value; }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] System.Boolean A_0) {
        if (!A_0) {
            try {} finally {
                Free_BaseAllocatedContainer();
            }
        }
    }

    /// <summary>
    /// Calls the overload with true and then suppresses finalization for this object.
    /// </summary>
    public void Dispose () {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
}
