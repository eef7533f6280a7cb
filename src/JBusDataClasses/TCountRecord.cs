/*
 * Holds two value rewriters. TCountRecord replaces each available sample with the number of
 * available samples seen so far. TIntegrationRecord keeps a running total that grows by each
 * sample, optionally passed through a threshold delegate, multiplied by the hours the interval
 * counters report against its own snapshot, using a bias chosen by network. ChangeOrigin can
 * restart that total, and a lock keeps it from interleaving with CorrectSPNValue.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.JBusDataClasses
{
    /// <summary>
    /// This class implements a count Record. It will increment the fCount every time that it is accessed.
    /// </summary>
    /// 
    internal class TCountRecord : TAdditionalData
    {
        private uint fCount;

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            // Samples with no value return before this point, so they are not counted.
            fCount++;
            TFCVARIANT lVariant = new TFCVARIANT(fCount);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            fCount = 0;
        }

        public override TAdditionalData Copy()
        {
            // The copy continues counting from the current count.
            return new TCountRecord() { fCount = fCount };
        }
    }
    internal class TIntegrationRecord : TAdditionalData
    {
        private TIntervalCounters       fIntervalCounters;
        private TSnapShotCounters       fSnapShotCounters;
        private double                  fValue;
        private double                  fOrigin;
        private TIntegrationThreshold   fIntegrationThreshold;
        private readonly object         locker = new object();
        
        public TIntegrationRecord(TIntervalCounters anIntervalCounters, double anOrigin, TIntegrationThreshold anIntegrationThreshold)
        {
            fIntervalCounters       = anIntervalCounters;
            fOrigin                 = anOrigin;
            fValue                  = fOrigin;
            fSnapShotCounters       = fIntervalCounters.SnapShotCounters();
            fIntegrationThreshold   = anIntegrationThreshold;
        }
        
        /// <summary>
        /// Returns 0.5 for J1708 and 0.9 for J1939, but only while the counters report J1939
        /// activity. In every other case, including any other network, it returns 0.
        /// </summary>
        private double DetermineIntervalBias(TECUNetwork aNetwork)
        {
            switch (aNetwork)
            {
                case TECUNetwork.J1708:
                    if (!fIntervalCounters.J1939Activity)
                        return 0;
                    return 0.5;
                case TECUNetwork.J1939:
                    if (!fIntervalCounters.J1939Activity)
                        return 0;
                    return 0.9;
                default:
                    return 0;
            }
        }

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            // With no threshold delegate, the raw double is integrated unchanged.
            double lValue = fIntegrationThreshold == null ? aSPNValue.DoubleValue : fIntegrationThreshold(aSPNValue.DoubleValue);
            double lIntervalBias    = DetermineIntervalBias(aNetwork);
            lock (locker)
            {
                if (fIntervalCounters != null)
                    fValue              += lValue * fIntervalCounters.Hours(fSnapShotCounters, lIntervalBias);
                lValue = fValue;
            }
            TFCVARIANT lVariant     = new TFCVARIANT(lValue);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        /// <summary>
        /// Leaves the total and origin unchanged, so accumulation continues across a reset.
        /// </summary>
        public override void Reset()
        {
        }

        public override TAdditionalData Copy()
        {
            // The copy shares the interval counters and threshold delegate but gets its own
            // snapshot copy and the current total.
            return new TIntegrationRecord(fIntervalCounters, fOrigin, fIntegrationThreshold) {fSnapShotCounters = fSnapShotCounters.Copy(), fValue = fValue};
        }

        /// <summary>
        /// Sets both the origin and the total to aValue and writes aValue into the sample, so the
        /// next correction adds to that new base.
        /// </summary>
        public TFCValue ChangeOrigin(TFCValue aSPNValue, double aValue)
        {
            lock (locker)
            {
                fOrigin             = aValue;
                fValue              = fOrigin;
                TFCVARIANT lVariant = new TFCVARIANT(aValue);
                lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
                aSPNValue.SetVariant(lVariant);
                return aSPNValue;
            }
        }
    }
}
