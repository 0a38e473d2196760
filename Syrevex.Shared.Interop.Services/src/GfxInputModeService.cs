/*
 * Keeps the current special input mode in one field with no change notification, so every reader
 * of this service instance sees the last value set.
 */
using Syrevex.Shared.Core;
using System.Windows.Forms;

namespace Syrevex.Shared.Interop.Services
{
    public class GfxInputModeService : IGfxInputModeService
    {
        private SpecialInputModes specialInputMode_;
        public virtual SpecialInputModes SpecialInputMode
        {
            get
            {
                return specialInputMode_;
            }

            set
            {
                specialInputMode_ = value;
            }
        }
    }
}
