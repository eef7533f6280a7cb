/*
 * Keeps a running sum of how far a low-pass-filtered signal sits above the raw value seen a fixed
 * number of updates earlier. Update feeds each sample through the filter and subtracts the oldest
 * entry of a delay queue. It adds that difference to the sum, then shifts the queue and appends
 * the raw sample. The queue is filled at construction when the initial value is positive, and
 * otherwise on the first Update.
 */
using GalleDor.Enumerations;

namespace GalleDor.JBusDataClasses
{
    internal class TCUSUMThreshold
    {
        private TLowPassFilter fLowPassFilter;

        private int fDelayQueueLength;

        private double[] fPreviousValues;

        private double fCUSUM;

        private bool fInitialized;

        /// <summary>
        /// Uses the queue length as the filter value as well.
        /// </summary>
        public TCUSUMThreshold(int aDelayQueueLength, double anInitialValue) : this(aDelayQueueLength, aDelayQueueLength, anInitialValue)
        {
        }

        public TCUSUMThreshold(int aDelayQueueLength, double aLowPassFilterValue, double anInitialValue)
        {
            fLowPassFilter        = new TLowPassFilter(aLowPassFilterValue);
            fDelayQueueLength     = aDelayQueueLength;
            fPreviousValues       = new double[aDelayQueueLength];
            if (anInitialValue > 0)
            {
                for (int i = 0; i < fDelayQueueLength; ++i)
                    fPreviousValues[i] = anInitialValue;

                fInitialized = true;
            }
        }

        /// <summary>
        /// Copies the queue element by element so the copy's delay line does not share its array
        /// with the original.
        /// </summary>
        private TCUSUMThreshold(TLowPassFilter aLowPassFilter, double[] aPreviousValues, double aValue, bool anInitialized)
        {
            fLowPassFilter      = aLowPassFilter;
            fDelayQueueLength   = aPreviousValues.Length;
            fPreviousValues     = new double[fDelayQueueLength];
            for (int i = 0; i < fDelayQueueLength; ++i)
                fPreviousValues[i] = aPreviousValues[i];
            fCUSUM              = aValue;
            fInitialized        = anInitialized;
        }

        /// <summary>
        /// Refills the queue with its newest entry and, when already initialized, primes the reset
        /// filter with that value. The sum restarts at 0, and the record counts as initialized only
        /// if that value is positive.
        /// </summary>
        public void Reset()
        {
            fLowPassFilter.Reset();
            double lInitialValue = fPreviousValues[fDelayQueueLength - 1];
            if (fInitialized)
                fLowPassFilter.Update(lInitialValue);
            for (int i = 0; i < fDelayQueueLength; ++i)
                fPreviousValues[i] = lInitialValue;
            fCUSUM                 = 0;
            fInitialized           = lInitialValue > 0;
        }

        public TCUSUMThreshold Copy()
        {
            return new TCUSUMThreshold(fLowPassFilter.Copy(), fPreviousValues, fCUSUM, fInitialized);
        }

        /// <summary>
        /// Example with a queue of length 3 holding 5, 5, 5: if the filter returns 6 for a sample
        /// of 7, the sum grows by 6 - 5 = 1 and the queue becomes 5, 5, 7.
        /// </summary>
        public double Update(double aValue)
        {
            if (!fInitialized)
            {
                for (int i = 0; i < fDelayQueueLength; ++i)
                    fPreviousValues[i] = aValue;
                fInitialized = true;
            }
            double lNewValue    = fLowPassFilter.Update(aValue);
            double lLPFT        = fPreviousValues[0];
            double lDifference  = lNewValue - lLPFT;
            
            int lSourceIndex = 1;
            int lDestIndex   = 0;
            for (int i = 1; i < fDelayQueueLength; ++i)
            {
                fPreviousValues[lDestIndex] = fPreviousValues[lSourceIndex];
                ++lDestIndex;
                ++lSourceIndex;
            }
            fPreviousValues[fDelayQueueLength - 1] = aValue;
            fCUSUM += lDifference;
            return fCUSUM;
        }

        public double Value
        {
            get
            {
                return fCUSUM;
            }
        }
    }
}
