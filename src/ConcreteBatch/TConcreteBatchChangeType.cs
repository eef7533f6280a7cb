/*
 * Lists the kinds of change to a concrete batch; NoAction is zero, the default for an unset value.
 */
namespace GalleDor.ConcreteBatch
{
    public enum TConcreteBatchChangeType
    {
        NoAction,
        NewLoad,
        UpdateLoad,
        UpdateWaterPulseToVolumeConversion,
        UpdateMixingClockwise,
        AddedWaterPulseCount,
        VolumeDischarge,
        VolumeNonDischarge,
        AddedWaterPulseCount_VolumeDischarge
    };
}
