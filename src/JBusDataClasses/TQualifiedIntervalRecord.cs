using System;
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.JBusDataClasses
{
    /// <summary>
    /// TQualifiedIntervalValue keeps track of an interval. It will stop
    /// updating once the interval does not exist.
    /// </summary>
    /// 
    internal class TQualifiedIntervalValue
    {
        // Boolean indicating that the TQualifiedIntervalValue is running
        private bool fRunning;

        // Boolean indicating that the TQualifiedIntervalValue is accumulating
        private bool fAccumulate;

        // Base time at which qualified interval value was started.
        private double fBaseTime;

        // Base value at which qualified interval value was started.
        private double fBaseValue;

        // Current Value.
        private double fValue;

        // Qualification Interval in hours that must be reached to start the accumulation
        private readonly double fQualificationInterval;

        // Delegate to fetch the current time
        private readonly TQualifiedIntervalReadValue fGetCurrentTime;

        // Delegate to fetch the current value
        private readonly TQualifiedIntervalReadValue fGetCurrentValue;

        /// <summary>
        /// This constructor is responsible for stopping this interval as well as holding the current value.
        /// </summary>
        /// <param name="aValue">The Initial value</param>
        /// <param name="aQualifiedIntervalInSeconds">The qualification interval in Seconds</param>
        /// <param name="aGetCurrentTime">The Current Time</param>
        /// <param name="aGetCurrentValue">The Current owner's value</param>
        /// 
        public TQualifiedIntervalValue(double aValue, double aQualifiedIntervalInSeconds, TQualifiedIntervalReadValue aGetCurrentTime, TQualifiedIntervalReadValue aGetCurrentValue)
        {
            fValue = aValue;
            // Seconds are stored as hours, so fGetCurrentTime must return hours. For example, 90 s
            // becomes 0.025.
            fQualificationInterval = aQualifiedIntervalInSeconds / (60 * 60);
            fGetCurrentTime        = aGetCurrentTime;
            fGetCurrentValue       = aGetCurrentValue;
        }

        /// <summary>
        /// This function is responsible for stopping this qualified interval value.  It will provide the last held value.
        /// </summary>
        /// <returns></returns>
        /// 
        public double Stop()
        {
            // The held value is kept. The next Update starts a new qualification period and adds
            // to that value.
            fRunning    = false;
            fAccumulate = false;
            return fValue;
        }

        /// <summary>
        /// Determine the state based upon the qualification interval.  Returns true indicating that the state has changed to
        /// accumulating.
        /// </summary>
        /// <returns>true indicating that the current state is accumulating</returns>
        /// 
        private bool PassedQualification()
        {
            double lCurrentTime = fGetCurrentTime();
            // The comparison is strict: elapsed time exactly equal to the interval has not yet
            // qualified.
            return (fQualificationInterval < (lCurrentTime - fBaseTime));
        }

        /// <summary>
        /// This function is responsible for updating the interval value.
        /// </summary>
        /// <returns>the value associated with this qualified interval value</returns>
        /// 
        public double Update()
        {
            // The first Update after construction or Stop records the base time and base value.
            if (!fRunning)
            {
                fRunning   = true;
                fBaseTime  = fGetCurrentTime();
                fBaseValue = fGetCurrentValue();
            }

            if (!fAccumulate)
            {
                // On qualifying, the whole change since the start, including the qualification
                // period, is added at once. For example, base 10 and current 12 add 2.
                if (PassedQualification())
                {
                    fAccumulate = true;
                    double lCurrent = fGetCurrentValue();
                    fValue         += lCurrent - fBaseValue;
                    fBaseValue      = lCurrent;
                }
            }
            else
            {
                // Once accumulating, each call adds the change since the previous call.
                double lCurrent = fGetCurrentValue();
                fValue         += lCurrent - fBaseValue;
                fBaseValue      = lCurrent;
            }
            return fValue;
        }

        /// <summary>
        /// This function is responsible for making a copy of this TQualifiedIntervalValue object.
        /// </summary>
        /// <returns>a copy of this TQualifiedIntervalValue object</returns>
        /// 
        public TQualifiedIntervalValue Copy()
        {
            // The interval is passed back in seconds because the constructor divides by 3600
            // again. The delegates are shared with the copy.
            return new TQualifiedIntervalValue(fValue, fQualificationInterval * (60 * 60), fGetCurrentTime, fGetCurrentValue)
                   {fRunning = fRunning, fAccumulate = fAccumulate, fBaseTime = fBaseTime, fBaseValue = fBaseValue };
        }
    }

    internal class TQualifiedIntervalRecord : TAdditionalData
    {
        private readonly TQualifiedIntervalThreshold    fQualifiedIntervalThreshold;
        private readonly TQualifiedIntervalValue        fValue;

        public TQualifiedIntervalRecord(TQualifiedIntervalValue aValue, TQualifiedIntervalThreshold aQualifiedIntervalThreshold)
		{
			fValue                      = aValue;
			fQualifiedIntervalThreshold = aQualifiedIntervalThreshold;		
		}
		
        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            // With a threshold, the output is the delegate's result on the interval object and the
            // input value is ignored. Without one, the input passes through as a double.
            // NotAvailable is not checked.
            TFCVARIANT lVariant = new TFCVARIANT(fQualifiedIntervalThreshold == null ? aSPNValue.DoubleValue : fQualifiedIntervalThreshold(fValue));
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
        }

        public override TAdditionalData Copy()
        {
            // The interval state is duplicated; the threshold delegate is shared.
            return new TQualifiedIntervalRecord(fValue.Copy(), fQualifiedIntervalThreshold);
        }
    }

    internal class TQualificationRecord : TAdditionalData
    {
        private readonly TQualificationThreshold fQualificationThreshold;
		
		public TQualificationRecord(TQualificationThreshold aQualificationThreshold)
		{
			fQualificationThreshold      = aQualificationThreshold;
		}
		
        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            // A nonzero threshold result gives true. A missing threshold always gives false.
            TFCVARIANT lVariant = new TFCVARIANT(fQualificationThreshold == null ? false : (fQualificationThreshold(aSPNValue.DoubleValue) == 0 ? false : true));
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
        }

        public override TAdditionalData Copy()
        {
            return new TQualificationRecord(fQualificationThreshold);
        }
    }

    /// <summary>
    /// This class is responsible for implementing the transmission and auxiliary engine factors
    /// for gears other that N,P or L.
    /// </summary>
    /// 
    internal class TEngineRPMFactorRecord : TAdditionalData
    {
        private readonly TEngineRPMConversion fEngineRPMConversion;

        public TEngineRPMFactorRecord(TEngineRPMConversion anEngineRPMConversion)        
        {
            fEngineRPMConversion = anEngineRPMConversion;
        }

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            // Without a conversion delegate the output is 0.
            TFCVARIANT lVariant = new TFCVARIANT(fEngineRPMConversion == null ? 0 : fEngineRPMConversion(aSPNValue.DoubleValue));
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
        }

        public override TAdditionalData Copy()
        {
            return new TEngineRPMFactorRecord(fEngineRPMConversion);
        }
    }

    /// <summary>
    /// Low-pass filters the fuel level and accepts a new sample only after a minimum interval.
    /// </summary>
    internal class TFuelLevelRecord : TAdditionalData
    {
        private readonly TLowPassFilter fLowPassFilter;
        private readonly long fMinimumUpdateInterval;
        private long fLastUpdateTicks;

        /// <summary>
        /// The constructor to use if this TFuelLevelRecord is initiated on the rising edge of FuelLevel1Percent.
        /// </summary>
        /// <param name="aLowPassFilterValue">The LPF coefficient</param>
        /// <param name="aMinimumUpdateInterval">Time in milliseconds</param>
        /// 

        public TFuelLevelRecord(double aLowPassFilterValue, long aMinimumUpdateInterval)
        {
            fLowPassFilter = new TLowPassFilter(aLowPassFilterValue);
            fMinimumUpdateInterval = aMinimumUpdateInterval;
            fLastUpdateTicks = 0;
        }

        /// <summary>
        /// The constructor to use if this TFuelLevelRecord is not initiated on the rising edge of FuelLevel1Percent.
        /// </summary>
        /// <param name="aLowPassFilterValue">The LPF coefficient</param>
        /// <param name="aMinimumUpdateInterval">Time in milliseconds</param>
        /// <param name="aValue">Current FuelLevel value.</param>
        /// 

        public TFuelLevelRecord(double aLowPassFilterValue, long aMinimumUpdateInterval, double aValue)
        {
            fLowPassFilter = new TLowPassFilter(aLowPassFilterValue);
            fMinimumUpdateInterval = aMinimumUpdateInterval;
            fLastUpdateTicks = 0;

            // Seeding the filter means the first output starts from the current level.
            fLowPassFilter.Update(aValue);
        }

        /// <summary>
        /// The constructor to use if this TFuelLevelRecord is not initiated on the rising edge of FuelLevel1Percent.
        /// </summary>
        /// <param name="aLowPassFilterValue">The LPF coefficient</param>
        /// <param name="aMinimumUpdateInterval">Time in milliseconds</param>
        /// <param name="aValue">Current FuelLevel value.</param>
        /// 

        public TFuelLevelRecord(double aLowPassFilterValue, long aMinimumUpdateInterval, TFCVARIANT aValue)
        {
            fLowPassFilter = new TLowPassFilter(aLowPassFilterValue);
            fMinimumUpdateInterval = aMinimumUpdateInterval;
            fLastUpdateTicks = 0;

            // Only an available double value seeds the filter.
            if (aValue.FCType == TFCType.Double && !aValue.ValueNotAvailable)
            {
                fLowPassFilter.Update(aValue.vDouble.Value);
            }
        }

        /// <summary>
        /// The constructor to use if we are making a copy of the TFuelLevelRecord object.
        /// </summary>
        /// <param name="aMinimumUpdateInterval">Time in milliseconds</param>
        /// <param name="aLastUpdateTicks">Last time the FuelLevel value was updated</param>
        /// <param name="aLowPassFilter">Previous FuelLevel value</param>
        /// 

        private TFuelLevelRecord(long aMinimumUpdateInterval, long aLastUpdateTicks, TLowPassFilter aLowPassFilter)
        {
            fLowPassFilter          = aLowPassFilter;
            fMinimumUpdateInterval  = aMinimumUpdateInterval;
            fLastUpdateTicks        = aLastUpdateTicks;
        }
        
        /// <summary>
        /// This function is responsible for indicating that an update was performed.
        /// </summary>
        /// <param name="aSPNValue">The Raw SPN Value to be considered.</param>
        /// <returns>Indication that the Update was performed.</returns>
        /// 
        private bool PerformUpdate(TFCValue aSPNValue)
        {
            // Not-available or non-double values leave the filter unchanged. The caller still
            // outputs the current filtered value.
            if (aSPNValue.ValueNotAvailable || aSPNValue.FCType != TFCType.Double)
                return false;
            // The first sample is always taken. Later samples are taken only when more than
            // fMinimumUpdateInterval ticks have passed since the last accepted one.
            if (fLastUpdateTicks == 0 || (aSPNValue.LastUpdatedTicks - fLastUpdateTicks) > fMinimumUpdateInterval)
            {
                fLowPassFilter.Update(aSPNValue.DoubleValue);
                fLastUpdateTicks = aSPNValue.LastUpdatedTicks;
                return true;
            }
            return false;
        }

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            PerformUpdate(aSPNValue);

            TFCVARIANT lVariant = new TFCVARIANT(fLowPassFilter.Value);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        public override void Reset()
        {
            // fLastUpdateTicks is kept, so after Reset the next sample still waits out the minimum
            // interval.
            fLowPassFilter.Reset();
        }

        public override TAdditionalData Copy()
        {
            return new TFuelLevelRecord(fMinimumUpdateInterval, fLastUpdateTicks, fLowPassFilter.Copy());
        }
    }

    /// <summary>
    /// This class is responsible for calculation the fuel level whenever
    /// the fuel level is not valid.  It accomplishes this by integrating
    /// the fuel used value and using the tank capacity.  The user can
    /// reset the level.  The fuel level assumes that fuel used is always
    /// increasing, if this is not the case its clearly not going to work properly.
    /// The default constructor can be used if the ALD does not know the tank
    /// capacity, and can be used if we can guarantee that we will be able to reset
    /// the fuel level, when reported as less than 1%, or at startup to 1 percent.
    /// If we can not guarantee either of the two methods by which we can reset this
    /// fuel level, then the alternative constructor should be used.
    /// </summary>
    /// <returns>The FuelLevel</returns>
    /// 
    internal class TCalculatedFuelLevelRecord : TAdditionalData
    {
        private const double FuelTankCapacityMinimum  = 10.0;         // Minimum Default Volume in Gallons
        private const double FuelTankCapacityMaximum  = 500.0;        // Maximum Fuel Tank Capacity in gallons
        private const double FuelLevelMaximum         = 200.0;        // Maximum percentage of volume.
        private const double FuelLevelMinimum         = -100.0;       // Minimum percentage of volume.

        // Fuel Tank capacity in Gallons
        private double fFuelTankCapacity;
        private double fCurrentFuelVolume;
        private double fLastFuelUsedValue;

        /// <summary>
        /// The constructor to use if one wants to specify the current fuel level.
        /// </summary>
        /// <param name="aFuelTankCapacity">The Fuel Tank capacity in Gallons</param>
        /// <param name="aFuelLevel">The percentage of tank filled to capacity</param>
        /// 
        public TCalculatedFuelLevelRecord(double aFuelTankCapacity, double aFuelLevel)
        {
            SetFuelTankCapacity(aFuelTankCapacity);
            SetCurrentFuelLevel(aFuelLevel);
        }

        /// <summary>
        /// The constructor to use the engine does not supply fuel level, but is not aware of the
        /// current fuel level.  It will only be effective if the fuel level is reset to at least
        /// one percent.
        /// </summary>
        /// <param name="aFuelTankCapacity">The Fuel Tank capacity in Gallons</param>
        /// <param name="aFuelLevel">The percentage of tank filled to capacity</param>
        /// 
        public TCalculatedFuelLevelRecord(double aFuelTankCapacity, TFCVARIANT aFuelLevel)
        {
            SetFuelTankCapacity(aFuelTankCapacity);
            // If the level is not an available double, the volume stays 0, so the level reads 0 %.
            if (aFuelLevel.FCType == TFCType.Double && !aFuelLevel.ValueNotAvailable)
                SetCurrentFuelLevel(aFuelLevel.vDouble.Value);
        }

        private void SetFuelTankCapacity(double aFuelTankCapacity)
        {
            // Capacity is clamped to 10..500 gallons.
            if (aFuelTankCapacity > FuelTankCapacityMaximum)
            {
                fFuelTankCapacity  = FuelTankCapacityMaximum;
            }
            else if (aFuelTankCapacity < FuelTankCapacityMinimum)
            {
                fFuelTankCapacity  = FuelTankCapacityMinimum;
            }
            else
            {
                fFuelTankCapacity = aFuelTankCapacity;
            }
        }

        public override TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork)
        {
            if (aSPNValue.NotAvailable == true)
                return aSPNValue;
            // Fuel used is cumulative. A zero baseline means none is held yet, so the first sample
            // after construction or Reset only sets the baseline. For example, in a 40 gal tank at
            // 50 % (20 gal), fuel used rising from 100 to 102 leaves 18 gal, or 45 %.
            if (fLastFuelUsedValue > 0)
                fCurrentFuelVolume -= aSPNValue.DoubleValue - fLastFuelUsedValue;
            fLastFuelUsedValue     =  aSPNValue.DoubleValue;
            TFCVARIANT lVariant = new TFCVARIANT(FuelLevel);
            lVariant.ResetTicks(aSPNValue.LastUpdatedTicks);
            aSPNValue.SetVariant(lVariant);
            return aSPNValue;
        }

        /// <summary>
        /// Reset this record to full
        /// </summary>
        /// 
        public override void Reset()
        {
            // Resets to 100 % and clears the fuel-used baseline.
            Reset(100);
        }

        /// <summary>
        /// Reset the fuel level to a specific percentage
        /// </summary>
        /// <param name="aFuelLevel">The percentage of tank filled to capacity</param>
        /// 
        public void Reset(double aFuelLevel)
        {
            fLastFuelUsedValue = 0;
            SetCurrentFuelLevel(aFuelLevel);
        }

        /// <summary>
        /// The current fuel level percentage.
        /// </summary>
        /// 
        public double FuelLevel
        {
            get
            {
                // The percentage is not clamped here and can drift outside -100..200 as fuel is
                // used.
                return (fCurrentFuelVolume / fFuelTankCapacity)  * 100.0;
            }
        }

        /// <summary>
        /// Set the Fuel Level to a specific percentage.
        /// </summary>
        /// <param name="aFuelLevel">The percentage of tank filled to capacity</param>
        /// 
        private void SetCurrentFuelLevel(double aFuelLevel)
        {
            // Clamped to -100..200 %, so the volume lies between minus one and two tank
            // capacities.
            if (aFuelLevel < FuelLevelMinimum)
            {
                aFuelLevel = FuelLevelMinimum;
            }
            else if (aFuelLevel > FuelLevelMaximum)
            {
                aFuelLevel = FuelLevelMaximum;
            }

            fCurrentFuelVolume   = (aFuelLevel * fFuelTankCapacity) / 100.0;
        }

        public override TAdditionalData Copy()
        {
            // The copy rebuilds the volume from the current percentage, so a level outside
            // -100..200 % is clamped in the copy.
            TCalculatedFuelLevelRecord lReturnValue = new TCalculatedFuelLevelRecord(fFuelTankCapacity, FuelLevel);
            lReturnValue.fLastFuelUsedValue        = fLastFuelUsedValue;
            return lReturnValue;
        }
    }
}
