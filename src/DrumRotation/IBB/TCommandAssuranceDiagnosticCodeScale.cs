/*
 * Converts a command assurance code to an int by multiplying it by a factor chosen by sensor type.
 * The drum probe uses 100; the IO-box drum, PTO and dual sensors use 1; any other type, or null,
 * uses 0. The dual sensor adds its children's scaled codes, so these factors decide where each
 * child's code lands in the sum.
 */
using System;

namespace GalleDor.DrumRotation.IBB
{
    public static class TCommandAssuranceDiagnosticCodeScale
    {
        private const int UNKNOWN_SCALE = 0;
        private const int CA_IOBOX_DRUM_ROTATION_SENSOR_SCALE = 1;
        private const int CA_IOBOX_PTO_SENSOR_SCALE = 1;
        private const int CA_IOBOX_DUAL_DRUM_ROTATION_SENSOR_SCALE = 1;
        private const int IBB_DRUM_PROBE_SCALE = 100;

        /// <summary>
        /// The checks use exact type equality, so a subclass of a listed type gets 0.
        /// </summary>
        private static int GetScale(Type t)
        {
            if(t == typeof(TIBBDrumProbe))
            {
                return IBB_DRUM_PROBE_SCALE;
            }
            if(t == typeof(TCAIOBoxDrumRotationSensor))
            {
                return CA_IOBOX_DRUM_ROTATION_SENSOR_SCALE;
            }
            if(t == typeof(GalleDor.Pto.IBB.TCAIOBoxPtoSensor))
            {
                return CA_IOBOX_PTO_SENSOR_SCALE;
            }
            if(t == typeof(TCADualDrumRotationSensor))
            {
                return CA_IOBOX_DUAL_DRUM_ROTATION_SENSOR_SCALE;
            }

            return UNKNOWN_SCALE;
        }

        /// <summary>
        /// For example, an enum value of 2 for the probe gives 200, while an unlisted type always
        /// gives 0.
        /// </summary>
        public static int ScaleDiagnosticCode(TCommandAssuranceDiagnosticCode aCode, Type t)
        {
            return (int)aCode * GetScale(t);
        }

        public static int ScaleNoInstanceCode(Type t)
        {
            return ScaleDiagnosticCode(TCommandAssuranceDiagnosticCode.NO_INSTANCE, t);
        }

        public static int ScaleNotRequiredCode(Type? t)
        {
            // A null type passes through to GetScale and matches nothing, so the result is 0.
            return ScaleDiagnosticCode(TCommandAssuranceDiagnosticCode.NOT_REQUIRED, t!);
        }
    }
}
