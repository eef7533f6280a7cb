/*
 * Derives vehicle quantities from GPS records carried in a sample's ObjectValue: lateral and
 * longitudinal acceleration, distance, odometer, yaw rate, road grade and daylight. Every record
 * except the daylight one keeps the previous GPS record and passes it with the current one to a
 * distance, rate or grade calculation. It then stores the current record for the next call, so
 * results depend on samples arriving in order. Each CorrectSPNValue skips samples with no value
 * and writes its result back into the same TFCValue with the sample's ticks.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.GPS;
using GalleDor.Utilities;

namespace GalleDor.JBusDataClasses
{
    internal class TGPSLateralAccelerationRecord : TAdditionalData
    {
        private const string TAG = "TGPSLateralAccelerationRecord";
        private TGPSRMCRecord fLast;

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            // The cast expects ObjectValue to hold an RMC record. On the first call after
            // construction or Reset, the previous record passed along is null.
            TGPSRMCRecord lGPSRMCRecord = (TGPSRMCRecord)aSPNValue.ObjectValue;
            double lAcceleration        = TGPSUtilities.LateralAcceleration(fLast, lGPSRMCRecord);
            fLast                       = lGPSRMCRecord;
            TFCVARIANT lVariant = new TFCVARIANT(lAcceleration);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            fLast = null;
        }

        public override TAdditionalData Copy()
        {
            // The copy refers to the same previous record object rather than a clone of it.
            return new TGPSLateralAccelerationRecord() { fLast = fLast };
        }
    }

    /// <summary>
    /// This class is responsible for calculating the longitudinal acceleration according to
    /// SAE J1939.
    /// </summary>
    /// 
    internal class TGPSLongitudinalAccelerationRecord : TAdditionalData
    {
        private TGPSRMCRecord fLast;

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            TGPSRMCRecord lGPSRMCRecord = (TGPSRMCRecord)aSPNValue.ObjectValue;
            double lAcceleration        = TGPSUtilities.LongitudinalAcceleration(fLast, lGPSRMCRecord);
            fLast                       = lGPSRMCRecord;
            TFCVARIANT lVariant = new TFCVARIANT(lAcceleration);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            fLast = null;
        }

        public override TAdditionalData Copy()
        {
            return new TGPSLongitudinalAccelerationRecord() { fLast = fLast };
        }
    }

    /// <summary>
    /// This class is responsible for calculating the road grade.
    /// </summary>
    /// 
    internal class TGPSGradeRecord : TAdditionalData
    {
        /// <summary>
        /// Three smoothers, one each for altitude change, distance and grade, all built with the
        /// same arguments.
        /// </summary>
        private TSmooth SA = new TSmooth(3, 3500);
        private TSmooth SD = new TSmooth(3, 3500);
        private TSmooth SG = new TSmooth(3, 3500);
        private TGPSGGARecord fLast;
        private long fLastTime;

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            TGPSGGARecord lGPSGGARecord = (TGPSGGARecord)aSPNValue.ObjectValue;
            // Advances a private clock by 1000 per sample instead of using the sample ticks, so
            // the smoothers see evenly spaced updates whatever the arrival timing.
            fLastTime += 1000;
            double lAltitudeChange = TGPSUtilities.AltitudeChange(fLast, lGPSGGARecord);	// In meters
            lAltitudeChange = SA.Update(fLastTime, lAltitudeChange);		         // Smoothed altitude change
            double lDistance    = TGPSUtilities.Distance(fLast, lGPSGGARecord);		// In feet
            lDistance           = SD.Update(fLastTime, lDistance);                     // Smoothed distance
            // Grade receives the previous record's smoothed grade, or 0 when there is no previous
            // record.
            double lAngle       = TGPSUtilities.Grade(lAltitudeChange, lDistance, fLast == null ? 0 : fLast.Grade);                    // In degrees
            // The smoothed grade is stored on the current GGA record, which becomes the previous
            // record on the next call. The value written to the sample below is the unsmoothed
            // angle.
            lGPSGGARecord.Grade = SG.Update(fLastTime, lAngle);						    // Smoothed grade
            fLast               = lGPSGGARecord;
            TFCVARIANT lVariant = new TFCVARIANT(lAngle);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            SA.Reset();
            SD.Reset();
            SG.Reset();
            fLast     = null;
            // Clearing the private clock means the next sample is timed at 1000 again.
            fLastTime = 0;
        }

        public override TAdditionalData Copy()
        {
            return new TGPSGradeRecord() { SA = SA.Copy(), SD = SD.Copy(), SG = SG.Copy(), fLast = fLast, fLastTime = fLastTime };
        }
    }

    /// <summary>
    /// This class is responsible for calculating the vehicle distance moved.
    /// It is used for cruise control.
    /// </summary>
    /// 
    internal class TGPSDistanceRecord : TAdditionalData
    {
        private TGPSRMCRecord fLast;

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            TGPSRMCRecord lGPSRMCRecord = (TGPSRMCRecord)aSPNValue.ObjectValue;
            // Returns only the distance from the previous fix; nothing accumulates in this record.
            double lDistance            = TGPSUtilities.Distance(fLast, lGPSRMCRecord);		// In feet
            fLast                       = lGPSRMCRecord;
            TFCVARIANT lVariant = new TFCVARIANT(lDistance);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            fLast = null;
        }

        public override TAdditionalData Copy()
        {
            return new TGPSDistanceRecord() {fLast = fLast };
        }
    }


    /// <summary>
    /// This class is responsible for calculating the vehicle distance moved according to GPS Fix speed.
    /// It should be used when the distance is provided by GPS given an approx speed for distance calculations.
    /// </summary>
    /// 
    internal class TGPSOdometerRecord : TAdditionalData
    {
        private const string TAG = "TGPSOdometerRecord";
        /// <summary>
        /// Gaps up to this many seconds are measured from the reported speed, and longer gaps fall
        /// back to the straight-line distance between fixes.
        /// </summary>
        private const double MAXIMUM_TIME_FOR_SPEED_CALCULATIONS_SECONDS = 60.0;
        private const double SECONDS_PER_HOUR = 3600.0;
        private const double FEET_IN_MILE = 5280.0;

        private TGPSRMCRecord fLast;
        private double fOdometer;

        public TGPSOdometerRecord(double initialValue)
        {
            fOdometer = initialValue;

            TDebugUtilities.LogRecord(TAG, "Creating TGPSOdometerRecord with initial value=" + initialValue.ToString());
        }

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            TGPSRMCRecord lGPSRMCRecord = (TGPSRMCRecord)aSPNValue.ObjectValue;
            double lDistance = CalculateDistanceInMiles(fLast, lGPSRMCRecord);
            // The total starts from the constructor's initial value and grows only by the distance
            // since the last fix.
            fOdometer        += lDistance;
            fLast            =  lGPSRMCRecord;

            TFCVARIANT lVariant = new TFCVARIANT(fOdometer);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);

            return aSPNValue;
        }

        /// <summary>
        /// A null record or a non-positive elapsed time gives 0, so a first, repeated or
        /// out-of-order fix adds nothing. Within 60 seconds, Speed is treated as a per-hour figure:
        /// a speed of 60 held for 30 seconds gives 60 × 30 / 3600 = 0.5. Beyond 60 seconds, the
        /// utility distance in feet is divided by 5280.
        /// </summary>
        private double CalculateDistanceInMiles(TGPSRMCRecord previous, TGPSRMCRecord current)
        {
            if (current == null || previous == null)
                return 0;
            double seconds = current.FixDateTime.Subtract(previous.FixDateTime).TotalSeconds;
            if (seconds <= 0)
                return 0;
            if (seconds <= MAXIMUM_TIME_FOR_SPEED_CALCULATIONS_SECONDS)
                return (current.Speed * seconds) / SECONDS_PER_HOUR;
            return TGPSUtilities.Distance(previous, current) / FEET_IN_MILE;
        }

        public override void Reset()
        {
            // Keeps the odometer total and drops only the previous fix, so the next sample adds 0
            // and accumulation resumes after it.
            fLast = null;
        }

        public override TAdditionalData Copy()
        {
            // Passing the current total as the initial value also logs a creation entry for the
            // copy.
            return new TGPSOdometerRecord(fOdometer) { fLast = fLast };
        }
    }

    /// <summary>
    /// This class is responsible for calculating the Vehicle Yaw Rate.
    /// </summary>
    /// 
    internal class TGPSYawRateRecord : TAdditionalData
    {
        private TGPSRMCRecord fLast;

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            TGPSRMCRecord lGPSRMCRecord = (TGPSRMCRecord)aSPNValue.ObjectValue;
            double lRate                = TGPSUtilities.YawRate(fLast, lGPSRMCRecord);
            fLast                       = lGPSRMCRecord;
            TFCVARIANT lVariant = new TFCVARIANT(lRate);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            fLast = null;
        }

        public override TAdditionalData Copy()
        {
            return new TGPSYawRateRecord() { fLast = fLast };
        }
    }

    /// <summary>
    /// This class is responsible for indicating that it is day light.  The return value is with the GPSDateTime object.
    /// </summary>
    /// 
    internal class TGPSDaylightRecord : TAdditionalData
    {
        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            TGPSRMCRecord lGPSRMCRecord = (TGPSRMCRecord)aSPNValue.ObjectValue;
            // Uses only the fix position. The record keeps no state, which is why Reset has
            // nothing to clear.
            TFCVARIANT lVariant = new TFCVARIANT(TCurrentSolar.IsDaylight(lGPSRMCRecord.Latitude, lGPSRMCRecord.Longitude));
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
        }

        public override TAdditionalData Copy()
        {
            return new TGPSDaylightRecord();
        }
    }
}
