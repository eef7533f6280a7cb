/*
 * Turns a stream of values into a smoothed rate of change per second. CorrectSPNValue runs each
 * usable sample through three stages in order: the smoother SS, the differencing step
 * CalculateAcceleration, then the smoother SA. It writes the result back into the same TFCValue,
 * stamped with the sample's own ticks. The previous time and input value are kept between calls,
 * so the output depends on call order, and Reset and Copy must clear or carry them together with
 * both smoothers.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;

namespace GalleDor.JBusDataClasses
{
    internal class TAccelerationRecord : TAdditionalData
    {
        private TSmooth        SS;
        private TSmooth        SA;
        
        private long           fLastSpeedTime;
        private double         fLastSpeedValue;
        private double         fLastValue;
        
        /// <summary>
        /// The first call after construction or Reset only stores the time and value and returns 0.
        /// Later calls scale the change in value to per second as change × TicksPerSecond / elapsed
        /// ticks. The divisor is never below 50 ticks, so a zero, negative or very short interval
        /// cannot divide by zero or produce a spike. For example, a change of 2 over 20 ticks is
        /// divided by 50, not by 20.
        /// </summary>
        private double CalculateAcceleration(long aTime, double aValue)
        {
            if (fLastSpeedTime == 0)
            {
                fLastSpeedTime  = aTime;
                fLastSpeedValue = aValue;
                fLastValue      = 0;
                return 0;
            }
            long lTimeInterval  = aTime - fLastSpeedTime;
            double lValueDifference = aValue - fLastSpeedValue;
            if (lTimeInterval >= 50)
            {
                fLastValue = (lValueDifference * TFCDateTime.TicksPerSecond) / lTimeInterval;
            }
            else
            {
                fLastValue = (lValueDifference * TFCDateTime.TicksPerSecond) / 50;
            }
            fLastSpeedTime   = aTime;
            fLastSpeedValue  = aValue;
            return fLastValue;
        }

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            // Samples of unknown type or with no value pass through untouched and do not advance
            // any state.
            if (aSPNValue.FCType == TFCType.Unknown)
                return aSPNValue;
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            long   lTicks = aSPNValue.LastUpdatedTicks;
            double lValue = aSPNValue.DoubleValue;
            double lDerivative = SS.Update(lTicks, lValue);
            lDerivative        = CalculateAcceleration(lTicks, lDerivative);
            lDerivative        = SA.Update(lTicks, lDerivative);
            TFCVARIANT lVariant = new TFCVARIANT(lDerivative);
            lVariant.ResetTicks(lTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            SS.Reset();
            SA.Reset();
            fLastSpeedTime  = 0;
            fLastSpeedValue = 0;
            fLastValue      = 0;
        }

        public override TAdditionalData Copy()
        {
            // The copy gets its own smoothers from their Copy methods plus the current
            // differencing state, so it continues from the same point as this record.
            return new TAccelerationRecord() {SS = SS.Copy(), SA = SA.Copy(), fLastSpeedTime = fLastSpeedTime, fLastSpeedValue = fLastSpeedValue, fLastValue = fLastValue};
        }

        private TAccelerationRecord()
        {
        }

        /// <summary>
        /// Out-of-range arguments fall back to defaults for each smoother separately: a
        /// non-positive entry count becomes 20 and an interval under 100 becomes 500.
        /// </summary>
        public TAccelerationRecord(int MaxSpeedEntries, int MaxSpeedInterval, int MaxAccelerationEntries, int MaxAccelerationInterval)
        {
            if (MaxSpeedEntries <= 0)
                MaxSpeedEntries = 20;
            if (MaxSpeedInterval < 100)
                MaxSpeedInterval = 500;
            if (MaxAccelerationEntries <= 0)
                MaxAccelerationEntries = 20;
            if (MaxAccelerationInterval < 100)
                MaxAccelerationInterval = 500;
            SS = new TSmooth(MaxSpeedEntries, MaxSpeedInterval);
            SA = new TSmooth(MaxAccelerationEntries, MaxAccelerationInterval);
        }
    }
}
