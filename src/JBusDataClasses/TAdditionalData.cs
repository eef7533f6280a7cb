using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.JBusDataClasses
{
    /// <summary>
    /// Base for per-SPN post-processing. Implementations here put the result into aSPNValue with
    /// SetVariant and return that same instance.
    /// </summary>
    public abstract class TAdditionalData
    {
        /// <summary>
        /// Perform any post retrieval correction.
        /// </summary>
        /// <param name="aSPNValue">The SPN value to be corrected.</param>
        /// <param name="aNetwork">The network associated with the SPN value.</param>
        /// <returns>The corrected Value</returns>
        /// 
        public abstract TFCValue CorrectSPNValue(TFCValue aSPNValue, TECUNetwork aNetwork);
        
        /// <summary>
        /// Reset this record.
        /// </summary>
        /// 
        public abstract void Reset();

        /// <summary>
        /// Return a copy of this object
        /// </summary>
        /// <returns>a copy of this object</returns>
        public abstract TAdditionalData Copy();
    }
}
