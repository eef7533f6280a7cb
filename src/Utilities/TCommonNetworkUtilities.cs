/*
 * Groups telemetry SPN codes into the PGN that carries them and decodes a raw SPN payload into a
 * TFCValue. DeterminePGN covers five PGN groups and maps anything else to PGNUNKNOWN; DetermineSPN
 * goes the other way but lists members only for the IBB and concrete-batch PGNs. DecodeValue
 * decodes only the clock SPNs and the GPS group, whose case list matches the GPS arm of
 * DeterminePGN; every other SPN comes back as a TFCValue built from its code alone. All three
 * methods take raw ushort codes, cast them to the enums and keep no state, so they may be called
 * in any order.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.GPS;

namespace GalleDor.Utilities;
static class TCommonNetworkUtilities
{
    const string TAG = "TCommonNetworkUtilities";

    /// <summary>
    /// Casting the ushort to TJBusSPN does not throw: a number that names no member matches no arm
    /// and reaches the discard, so an unassigned code returns PGNUNKNOWN.
    /// </summary>
    public static TJBusPGN DeterminePGN(ushort aSPN)
    {
        // The arms cover the clock SPNs, the general truck and device readings, the IBB and air
        // probe readings, the concrete batch figures and the GPS fix fields; a new IBB or
        // concrete-batch SPN has to be added both here and in DetermineSPN, and a new GPS SPN here
        // and in DecodeValue, to keep the lookups in step.
        return (TJBusSPN)aSPN switch
        {
            TJBusSPN.SPNFCTimeOfDay
            or TJBusSPN.SPNFCDayOfWeek
            or TJBusSPN.SPNFCClock => TJBusPGN.PGNGalleDorAuto,

            TJBusSPN.SPNFCTruckStatus
            or TJBusSPN.SPNFCIgnitionIO
            or TJBusSPN.SPNFCLowVoltage
            or TJBusSPN.SPNFCDataFlowCount
            or TJBusSPN.SPNFCAccelerometerLongitudinalAcceleration
            or TJBusSPN.SPNFCAccelerometerLateralAcceleration
            or TJBusSPN.SPNFCAccelerometerVerticalAcceleration
            or TJBusSPN.SPNFCVehicleWeight
            or TJBusSPN.SPNFCVehicleLength
            or TJBusSPN.SPNFCVehicleHeight
            or TJBusSPN.SPNFCVehicleNumberOfTrailers
            or TJBusSPN.SPNFCCPUTotalUtilization
            or TJBusSPN.SPNFCCPUCurrentProcessUtilization
            or TJBusSPN.SPNFCCPUTotalThreadCount
            or TJBusSPN.SPNFCCPUCurrentProcessThreadCount
            or TJBusSPN.SPNFCDeviceDocked
            or TJBusSPN.SPNFCGPIO1
            or TJBusSPN.SPNFCGPIO2
            or TJBusSPN.SPNFCGPIO3
            or TJBusSPN.SPNFCGPIO4
            or TJBusSPN.SPNFCCradleID
            or TJBusSPN.SPNFCVehicleCANDataBusPacketCount
            or TJBusSPN.SPNFCVehicle1708DataBusPacketCount
            or TJBusSPN.SPNFCMemoryLoad
            or TJBusSPN.SPNFCMemoryAvailablePhysical
            or TJBusSPN.SPNFCDrumRotationSpeed
            or TJBusSPN.SPNFCDrumRotationDirection
            or TJBusSPN.SPNFCDrumRotationCount
            or TJBusSPN.SPNFCDeviceBatteryTemperature
            or TJBusSPN.SPNFCOnboardScaleWeight
            or TJBusSPN.SPNFCOnboardScaleUnit
            or TJBusSPN.SPNFCOnboardScaleInMotion
            or TJBusSPN.SPNFCDrumRotationDiagnosticCode
            or TJBusSPN.SPNFCCommandAssuranceDiagnosticCode
            or TJBusSPN.SPNFCDrumRotationWaterPulseCount
            or TJBusSPN.SPNFCDrumRotationPulseCount2
            or TJBusSPN.SPNFCDrumRotationPulseCount3
            or TJBusSPN.SPNFCDrumRotationPulseCount4
            or TJBusSPN.SPNFCDrumRotationCountCharging
            or TJBusSPN.SPNFCDrumRotationCountDischarging
            or TJBusSPN.SPNFCDrumRotationWashoutSensorState
            or TJBusSPN.SPNFCDrumVolume
            or TJBusSPN.SPNFCPtoSensorState
            or TJBusSPN.SPNFCTruckStatusMeaning => TJBusPGN.PGNGalleDor,

            TJBusSPN.SPNFCIBBDiagnosticCode
            or TJBusSPN.SPNFCIBBPressure
            or TJBusSPN.SPNFCIBBDrumRPM
            or TJBusSPN.SPNFCIBBYield
            or TJBusSPN.SPNFCIBBViscosity
            or TJBusSPN.SPNFCIBBWorkability
            or TJBusSPN.SPNFCIBBWorkPermissive
            or TJBusSPN.SPNFCIBBWorkReliability
            or TJBusSPN.SPNFCIBBVolume
            or TJBusSPN.SPNFCIBBVolumeReliability
            or TJBusSPN.SPNFCIBBAngle
            or TJBusSPN.SPNFCIBBSleepPosition
            or TJBusSPN.SPNFCIBBRatio
            or TJBusSPN.SPNFCIBBTurnNumber
            or TJBusSPN.SPNFCIBBTurnCountPositive
            or TJBusSPN.SPNFCIBBTurnCountNegative
            or TJBusSPN.SPNFCIBBProbeTemperature
            or TJBusSPN.SPNFCIBBWaterTemperature
            or TJBusSPN.SPNFCIBBTilt
            or TJBusSPN.SPNFCIBBDrumState
            or TJBusSPN.SPNFCIBBMeasurementIndex
            or TJBusSPN.SPNFCIBBAddedWater
            or TJBusSPN.SPNFCIBBExtraWater
            or TJBusSPN.SPNFCIBBMixingEnd
            or TJBusSPN.SPNFCIBBBatteryStatus
            or TJBusSPN.SPNFCIBBSolarStatus
            or TJBusSPN.SPNFCIBBRheoStatus
            or TJBusSPN.SPNFCIBBRawData
            or TJBusSPN.SPNFCIBBAllowedAddedWater
            or TJBusSPN.SPNFCIBBTurnToRemixed
            or TJBusSPN.SPNFCIBBLoadStatus
            or TJBusSPN.SPNFCIBBWorkLimit
            or TJBusSPN.SPNFCStatusTrigger
            or TJBusSPN.SPNFCProbeSelfDiagnosticState
            or TJBusSPN.SPNFCAirContent
            or TJBusSPN.SPNFCAirStatus
            or TJBusSPN.SPNFCAirReliability
            or TJBusSPN.SPNFCAirBattStatus
            or TJBusSPN.SPNFCAirTimestamp
            or TJBusSPN.SPNFCAirPrecision
            or TJBusSPN.SPNFCLastWorkability
            or TJBusSPN.SPNFCLastWorkabilityTimestamp
            or TJBusSPN.SPNFCAirBTRatio
            or TJBusSPN.SPNFCAirCalibrationSupported
            or TJBusSPN.SPNFCIBBWorkCalcProgress
            or TJBusSPN.SPNFCCustomerAddedWater => TJBusPGN.PGNGalleDorIBB,

            TJBusSPN.SPNFCConcreteBatchExtraWater
            or TJBusSPN.SPNFCConcreteBatchAllowedWater
            or TJBusSPN.SPNFCConcreteBatchActualWaterCementRatio
            or TJBusSPN.SPNFCConcreteBatchTargetWaterCementRatio
            or TJBusSPN.SPNFCConcreteBatchMaximumWaterCementRatio
            or TJBusSPN.SPNFCConcreteBatchActualCementWeight
            or TJBusSPN.SPNFCConcreteBatchBatchNumber
            or TJBusSPN.SPNFCConcreteBatchActualVolume
            or TJBusSPN.SPNFCConcreteBatchIsDischarging
            or TJBusSPN.SPNFCConcreteBatchMaximumTemperature
            or TJBusSPN.SPNFCConcreteBatchMinimumTemperature
            or TJBusSPN.SPNFCConcreteBatchMaximumWorkability
            or TJBusSPN.SPNFCConcreteBatchMinimumWorkability => TJBusPGN.PGNGalleDorConcreteBatch,

            TJBusSPN.SPNFCGPSGGA
            or TJBusSPN.SPNFCGPSFixTime
            or TJBusSPN.SPNFCGPSRawLatitude
            or TJBusSPN.SPNFCGPSRawLongitude
            or TJBusSPN.SPNFCGPSRawAltitude
            or TJBusSPN.SPNFCGPSFixQuality
            or TJBusSPN.SPNFCGPSNumberOfSatellites
            or TJBusSPN.SPNGCGPSHorizontalDilution
            or TJBusSPN.SPNFCGPSRMC
            or TJBusSPN.SPNFCGPSFixDate
            or TJBusSPN.SPNFCGPSStatus
            or TJBusSPN.SPNFCGPSRawSpeed
            or TJBusSPN.SPNFCGPSTrackAngle
            or TJBusSPN.SPNFCGPSFixDateTime
            or TJBusSPN.SPNFCGPSLongitudinalAcceleration
            or TJBusSPN.SPNFCGPSLateralAcceleration
            or TJBusSPN.SPNFCGPSLatitude
            or TJBusSPN.SPNFCGPSLongitude
            or TJBusSPN.SPNFCGPSAltitude
            or TJBusSPN.SPNFCGPSSpeed
            or TJBusSPN.SPNFCGPSGrade
            or TJBusSPN.SPNFCGPSDistance
            or TJBusSPN.SPNFCGPSYawRate
            or TJBusSPN.SPNFCGPSDaylight
            or TJBusSPN.SPNFCGPSOdometer => TJBusPGN.PGNGalleDorGPS,

            _ => TJBusPGN.PGNUNKNOWN
        };
    }

    /// <summary>
    /// Reverse lookup from a PGN to the SPNs it carries; for the IBB and concrete-batch PGNs the
    /// arrays hold exactly the SPNs that DeterminePGN maps to them, so passing any returned SPN to
    /// DeterminePGN gives back the PGN asked for.
    /// </summary>
    public static TJBusSPN[] DetermineSPN(ushort aPGN)
    {
        // PGNGalleDor, PGNGalleDorAuto, PGNGalleDorGPS and unknown codes all fall through to the
        // empty array, so an empty result does not mean DeterminePGN maps no SPNs to that PGN.
        switch ((TJBusPGN)aPGN)
        {
            case TJBusPGN.PGNGalleDorIBB:
                // A new array is built on every call, so a caller may reorder or overwrite it
                // without affecting later calls; its 46 entries are the same SPNs as the IBB arm
                // of DeterminePGN, listed in a different order.
                return new TJBusSPN[] { TJBusSPN.SPNFCIBBDiagnosticCode,
                    TJBusSPN.SPNFCIBBPressure,
                    TJBusSPN.SPNFCIBBDrumRPM,
                    TJBusSPN.SPNFCIBBYield,
                    TJBusSPN.SPNFCIBBViscosity,
                    TJBusSPN.SPNFCIBBWorkCalcProgress,
                    TJBusSPN.SPNFCIBBWorkability,
                    TJBusSPN.SPNFCLastWorkability,
                    TJBusSPN.SPNFCLastWorkabilityTimestamp,
                    TJBusSPN.SPNFCIBBWorkPermissive,
                    TJBusSPN.SPNFCIBBWorkReliability,
                    TJBusSPN.SPNFCIBBWorkLimit,
                    TJBusSPN.SPNFCIBBVolume,
                    TJBusSPN.SPNFCIBBVolumeReliability,
                    TJBusSPN.SPNFCIBBAngle,
                    TJBusSPN.SPNFCIBBSleepPosition,
                    TJBusSPN.SPNFCIBBRatio,
                    TJBusSPN.SPNFCIBBTurnNumber,
                    TJBusSPN.SPNFCIBBTurnCountPositive,
                    TJBusSPN.SPNFCIBBTurnCountNegative,
                    TJBusSPN.SPNFCIBBProbeTemperature,
                    TJBusSPN.SPNFCIBBWaterTemperature,
                    TJBusSPN.SPNFCIBBTilt,
                    TJBusSPN.SPNFCIBBDrumState,
                    TJBusSPN.SPNFCIBBMeasurementIndex,
                    TJBusSPN.SPNFCCustomerAddedWater,
                    TJBusSPN.SPNFCIBBAddedWater,
                    TJBusSPN.SPNFCIBBExtraWater,
                    TJBusSPN.SPNFCIBBMixingEnd,
                    TJBusSPN.SPNFCIBBBatteryStatus,
                    TJBusSPN.SPNFCIBBSolarStatus,
                    TJBusSPN.SPNFCIBBRheoStatus,
                    TJBusSPN.SPNFCIBBRawData,
                    TJBusSPN.SPNFCIBBAllowedAddedWater,
                    TJBusSPN.SPNFCIBBTurnToRemixed,
                    TJBusSPN.SPNFCIBBLoadStatus,
                    TJBusSPN.SPNFCProbeSelfDiagnosticState,
                    TJBusSPN.SPNFCStatusTrigger,
                    TJBusSPN.SPNFCAirCalibrationSupported,
                    TJBusSPN.SPNFCAirContent,
                    TJBusSPN.SPNFCAirStatus,
                    TJBusSPN.SPNFCAirReliability,
                    TJBusSPN.SPNFCAirBattStatus,
                    TJBusSPN.SPNFCAirTimestamp,
                    TJBusSPN.SPNFCAirPrecision,
                    TJBusSPN.SPNFCAirBTRatio};

            case TJBusPGN.PGNGalleDorConcreteBatch:
                // Thirteen entries, matching the concrete-batch arm of DeterminePGN one for one
                // and in the same order.
                return new TJBusSPN[] { TJBusSPN.SPNFCConcreteBatchExtraWater,
                    TJBusSPN.SPNFCConcreteBatchAllowedWater,
                    TJBusSPN.SPNFCConcreteBatchActualWaterCementRatio,
                    TJBusSPN.SPNFCConcreteBatchTargetWaterCementRatio,
                    TJBusSPN.SPNFCConcreteBatchMaximumWaterCementRatio,
                    TJBusSPN.SPNFCConcreteBatchActualCementWeight,
                    TJBusSPN.SPNFCConcreteBatchBatchNumber,
                    TJBusSPN.SPNFCConcreteBatchActualVolume,
                    TJBusSPN.SPNFCConcreteBatchIsDischarging,
                    TJBusSPN.SPNFCConcreteBatchMaximumTemperature,
                    TJBusSPN.SPNFCConcreteBatchMinimumTemperature,
                    TJBusSPN.SPNFCConcreteBatchMaximumWorkability,
                    TJBusSPN.SPNFCConcreteBatchMinimumWorkability};
        }
        // Array.Empty returns a shared zero-length array, so callers can test Length without a
        // null check and no allocation is made.
        return Array.Empty<TJBusSPN>();
    }


    /// <summary>
    /// Turns one SPN and its raw payload into a TFCValue; Data is read only for the GPS SPNs, and
    /// for every other code the payload is ignored.
    /// </summary>
    public static TFCValue DecodeValue(ushort aSPN, TFCByteArray Data)
    {
        // The cast is used only for matching; the original aSPN number is what gets passed on to
        // each builder.
        switch ((TJBusSPN)aSPN)
        {
            // The three clock SPNs are built by TJBusUtilities from the SPN code alone, without
            // reading Data.
            case TJBusSPN.SPNFCTimeOfDay:
                return TJBusUtilities.MakeTimeOfDay(aSPN);

            case TJBusSPN.SPNFCDayOfWeek:
                return TJBusUtilities.MakeDayOfWeek(aSPN);

            case TJBusSPN.SPNFCClock:
                return TJBusUtilities.MakeClockTicks(aSPN);

            // These 25 labels are the same SPNs, in the same order, as the GPS arm of
            // DeterminePGN, so any SPN placed in PGNGalleDorGPS there is decoded here.
            case TJBusSPN.SPNFCGPSGGA:
            case TJBusSPN.SPNFCGPSFixTime:
            case TJBusSPN.SPNFCGPSRawLatitude:
            case TJBusSPN.SPNFCGPSRawLongitude:
            case TJBusSPN.SPNFCGPSRawAltitude:
            case TJBusSPN.SPNFCGPSFixQuality:
            case TJBusSPN.SPNFCGPSNumberOfSatellites:
            case TJBusSPN.SPNGCGPSHorizontalDilution:
            case TJBusSPN.SPNFCGPSRMC:
            case TJBusSPN.SPNFCGPSFixDate:
            case TJBusSPN.SPNFCGPSStatus:
            case TJBusSPN.SPNFCGPSRawSpeed:
            case TJBusSPN.SPNFCGPSTrackAngle:
            case TJBusSPN.SPNFCGPSFixDateTime:
            case TJBusSPN.SPNFCGPSLongitudinalAcceleration:
            case TJBusSPN.SPNFCGPSLateralAcceleration:
            case TJBusSPN.SPNFCGPSLatitude:
            case TJBusSPN.SPNFCGPSLongitude:
            case TJBusSPN.SPNFCGPSAltitude:
            case TJBusSPN.SPNFCGPSSpeed:
            case TJBusSPN.SPNFCGPSGrade:
            case TJBusSPN.SPNFCGPSDistance:
            case TJBusSPN.SPNFCGPSYawRate:
            case TJBusSPN.SPNFCGPSDaylight:
            case TJBusSPN.SPNFCGPSOdometer:
            {
                // The payload goes through ChangeToString before DecodeGPS receives it, so each
                // GPS SPN is decoded from that converted form rather than from the raw
                // TFCByteArray.
                return TGPSUtilities.DecodeGPS(aSPN, TGPSUtilities.ChangeToString(Data));
            }
        }
        // Any SPN not handled above, including the IBB, concrete-batch and truck-status codes and
        // unknown numbers, gets a TFCValue made from the SPN alone, with Data unused.
        return new TFCValue(aSPN);
    }
}
