/*
 * Stores a color as alpha plus hue, saturation and brightness, with setters that keep each
 * component in range, and converts to and from System.Drawing.Color. FromColor takes its
 * components from Color.GetHue, GetSaturation and GetBrightness. ToColor inverts that model by
 * treating B as HSL lightness: it derives the largest and smallest RGB channels from S and B,
 * finds the 60-degree hue sextant, interpolates the middle channel, and orders the three channels
 * by sextant.
 */
using System;
using System.Drawing;

namespace Syrevex.Utilities
{
    /// <summary>
    /// Represents the HSB (Hue, Saturation, Brightness) with an Alpha channel for opacity
    /// </summary>
    public class HSBColor
    {
        private int _A;
        private float _H;
        private float _S;
        private float _B;

        public int A
        {
            get { return _A; }
            set
            {
                // Alpha outside 0..255 throws, whereas S and B are clamped and H is wrapped.
                if (value < 0 || value > 255)
                    throw new ArgumentOutOfRangeException("value", value, "Alpha must be between 0 and 255.");
                _A = value;
            }
        }

        public float H
        {
            get { return _H; }
            set
            {
                // Wraps by whole turns into 0..360 inclusive: -30 becomes 330 and 720 becomes 360,
                // which ToColor then handles like 0.
                float Hue = value;
                while (Hue < 0) Hue += 360;
                while (Hue > 360) Hue -= 360;
                _H = Hue;
            }
        }

        public float S
        {
            get { return _S; }
            set
            {
                // Clamped to 0..1, so 1.4 becomes 1 and -0.2 becomes 0.
                float Sat = value;
                Sat = Sat >= 0 ? Sat : 0;
                Sat = Sat <= 1 ? Sat : 1;
                _S = Sat;
            }
        }

        public float B
        {
            get { return _B; }
            set
            {
                float Level = value;
                Level = Level >= 0 ? Level : 0;
                Level = Level <= 1 ? Level : 1;
                _B = Level;
            }
        }

        public HSBColor()
        { }

        /// <summary>
        /// Assigns through the property setters, so the factory methods get the same validation,
        /// wrapping and clamping.
        /// </summary>
        private HSBColor(int a, float h, float s, float b)
        {
            A = a;
            H = h;
            S = s;
            B = b;
        }

        public Color ToColor()
        {
            int a = A;
            float h = H;
            float s = S;
            float b = B;

            // Zero saturation is a gray: all three channels equal B scaled to 0..255.
            if (0f == s)
            {
                return Color.FromArgb(a, Convert.ToInt32(b * 255),
                                  Convert.ToInt32(b * 255), Convert.ToInt32(b * 255));
            }

            float fMax, fMid, fMin;
            // Above half brightness the channel range narrows toward white: with b 0.75 and s 1,
            // fMax is 1 and fMin is 0.5.
            if (0.5 < b)
            {
                fMax = b - (b * s) + s;
                fMin = b + (b * s) - s;
            }
            else
            {
                fMax = b + (b * s);
                fMin = b - (b * s);
            }

            // Gives a sextant of 0..5 from the hue, or 6 for a hue of exactly 360, which the
            // default case below treats like 0.
            int iSextant = (int)Math.Floor(h / 60f);
            if (300f <= h)
            {
                h -= 360f;
            }
            h /= 60f;
            // Turns h into a signed offset within its sextant. For h 120 (sextant 2), h becomes 2
            // minus 2, that is 0, so with s 1 and b 0.5 fMid is 0 and case 2 yields pure green.
            h -= 2f * (float)Math.Floor(((iSextant + 1f) % 6f) / 2f);
            if (0 == iSextant % 2)
            {
                fMid = h * (fMax - fMin) + fMin;
            }
            else
            {
                fMid = fMin - h * (fMax - fMin);
            }

            int iMax = Convert.ToInt32(fMax * 255);
            int iMid = Convert.ToInt32(fMid * 255);
            int iMin = Convert.ToInt32(fMin * 255);

            // Each case places max, mid and min into R, G and B for its sextant. For h 90, s 1 and
            // b 0.5, sextant 1 gives a mid of 0.5 and RGB 128, 255, 0.
            switch (iSextant)
            {
                case 1:
                    return Color.FromArgb(a, iMid, iMax, iMin);
                case 2:
                    return Color.FromArgb(a, iMin, iMax, iMid);
                case 3:
                    return Color.FromArgb(a, iMin, iMid, iMax);
                case 4:
                    return Color.FromArgb(a, iMid, iMin, iMax);
                case 5:
                    return Color.FromArgb(a, iMax, iMin, iMid);
                default:
                    return Color.FromArgb(a, iMax, iMid, iMin);
            }
        }

        public static HSBColor FromAhsb(int a, float h, float s, float b)
        {
            return new HSBColor(a, h, s, b);
        }

        public static HSBColor FromArgb(int a, int r, int g, int b)
        {
            return FromColor(Color.FromArgb(a, r, g, b));
        }

        public static HSBColor FromColor(Color Color)
        {
            byte a = Color.A;
            // GetBrightness returns HSL lightness, which matches how ToColor reads B.
            float h = Color.GetHue();
            float s = Color.GetSaturation();
            float b = Color.GetBrightness();
            return FromAhsb(a, h, s, b);
        }
    }
}
