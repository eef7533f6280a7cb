/*
 * Plain record of one drum rotation reading: sensor identity, speed, direction, count and a
 * diagnostic code.
 */
using System;

namespace GalleDor.DrumRotation
{
    public class TDrumRotationChangeData
    {
        /// <summary>
        /// Value of DiagnosticCode when the sensor reports no diagnostic.
        /// </summary>
        public const int NO_DIAGNOSTIC_CODE = 0;
        public TDrumRotationSensorType SensorType;
        public UInt16 Source;
        public double RotationSpeed;
        public TDrumRotationDirection RotationDirection;
        public double RotationCount;
        public int DiagnosticCode;
    }
}
