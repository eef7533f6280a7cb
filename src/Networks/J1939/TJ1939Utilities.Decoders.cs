/*
 * Decodes single J1939 parameters (SPNs) out of a received message payload, with one private
 * decoder per message layout, all sharing one pattern. Each decoder first runs Check1939DataLength
 * on the payload, then casts the requested SPN number to TJBusSPN and switches on it to pick which
 * bytes to read and which scaling helper turns them into a TFCValue. The MakeSPN* helpers come
 * from elsewhere in the partial class or its TJBusUtilities base; the decoders only choose byte
 * positions, bit offsets and masks. An SPN the decoder does not handle and a payload that fails
 * the length check both produce the same bare new TFCValue(aSPN), so a caller cannot tell the two
 * apart from the result.
 */
using GalleDor.Enumerations;
using GalleDor.DataClasses;
using GalleDor.Utilities;

namespace GalleDor.Networks.J1939;

public partial class TJ1939Utilities : TJBusUtilities
{
    /// <summary>
    /// Reads the light switch fields from the first two payload bytes; every field here is a bit
    /// group within a byte, so every case goes through MakeSPNStatus with an offset and mask.
    /// </summary>
    private static TFCValue DecodeOELCM(ushort aSPN, TFCByteArray Data)
    {
        // Runs before any GetByte call, so no case reads the payload unless the length check
        // passes.
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                // Main and work light switch split byte 0 into halves: with byte 0 = 0x5A, offset
                // 4 with mask 0x0f yields 0x5 for the main switch and offset 0 with the same mask
                // yields 0xA for the work switch.
                case TJBusSPN.SPNMainLightSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 4, 0x0f);
                    }

                case TJBusSPN.SPNWorkLightSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 0, 0x0f);
                    }

                // Byte 1 holds three fields: two-bit fields at offsets 6 and 4 (mask 0x03) and a
                // four-bit turn signal field at offset 0 (mask 0x0f), so the three cases together
                // cover all eight bits.
                case TJBusSPN.SPNHighLowBeamSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(1), 6, 0x03);
                    }

                case TJBusSPN.SPNHazardLightSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(1), 4, 0x03);
                    }

                case TJBusSPN.SPNTurnSignalSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(1), 0, 0x0f);
                    }

                // An SPN that belongs to another message lands here and gets a value carrying only
                // its number.
                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        // Same empty result as the default case, used when the length check fails.
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads wheel speeds: one two-byte absolute front axle speed at bytes 0 and 1, followed by six
    /// one-byte relative speeds, one per wheel, at bytes 2 through 7.
    /// </summary>
    private static TFCValue DecodeEBC2(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNFrontAxleSpeed:
                    {
                        // The two bytes are passed lower index first; combining them and applying
                        // the scale is left to MakeSPNSpeed_250KPH.
                        return MakeSPNSpeed_250KPH(aSPN, Data.GetByte(0), Data.GetByte(1));
                    }

                case TJBusSPN.SPNRelativeSpeedFrontAxleLeftWheel:
                    {
                        // Each relative wheel speed is a single byte, scaled by
                        // MakeSPNSpeed_7KPHR; the left/right and axle order follows byte index 2
                        // to 7.
                        return MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(2));
                    }

                case TJBusSPN.SPNRelativeSpeedFrontAxleRightWheel:
                    {
                        return MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(3));
                    }

                case TJBusSPN.SPNRelativeSpeedRearAxle1LeftWheel:
                    {
                        return MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(4));
                    }

                case TJBusSPN.SPNRelativeSpeedRearAxle1RightWheel:
                    {
                        return MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(5));
                    }

                case TJBusSPN.SPNRelativeSpeedRearAxle2LeftWheel:
                    {
                        return MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(6));
                    }

                case TJBusSPN.SPNRelativeSpeedRearAxle2RightWheel:
                    {
                        return MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(7));
                    }

                case TJBusSPN.SPNFCWheelBasedLateralAcceleration:
                    {
                        // Derived value with no bytes of its own: it re-decodes the front axle
                        // speed and the two front wheel relative speeds from the same bytes the
                        // individual cases read, tags all three with this SPN, and hands them to
                        // MakeSpeedLateralAcceleration to combine.
                        return MakeSpeedLateralAcceleration(aSPN, MakeSPNSpeed_250KPH(aSPN, Data.GetByte(0), Data.GetByte(1)), MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(2)), MakeSPNSpeed_7KPHR(aSPN, Data.GetByte(3)));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads transmission fluid values; the one-byte fields each use the helper matching their
    /// range, and the oil temperature is the only two-byte field.
    /// </summary>
    private static TFCValue DecodeTF1(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNClutchPressure:
                    {
                        // Clutch pressure (byte 0) and oil pressure (byte 3) share the 4000 kPa
                        // helper, while the filter differential pressure in byte 2 uses the 510
                        // kPa one, so swapping helpers would change the scale of the result.
                        return MakeSPNPressure_4000kPa(aSPN, Data.GetByte(0));
                    }

                case TJBusSPN.SPNTransmissionOilLevel:
                    {
                        return MakeSPNPercent_100(aSPN, Data.GetByte(1));
                    }

                case TJBusSPN.SPNTransmissionFilterDifferentialPressure:
                    {
                        return MakeSPNPressure_510kPa(aSPN, Data.GetByte(2));
                    }

                case TJBusSPN.SPNTransmissionOilPressure:
                    {
                        return MakeSPNPressure_4000kPa(aSPN, Data.GetByte(3));
                    }

                case TJBusSPN.SPNTransmission1OilTemperature:
                    {
                        // Bytes 4 and 5 form one temperature value, passed lower index first.
                        return MakeSPNTemperature_1735CR(aSPN, Data.GetByte(4), Data.GetByte(5));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads transmission control status: two-bit flags packed into bytes 0 and 4, two two-byte
    /// shaft speeds and a one-byte clutch slip percentage.
    /// </summary>
    private static TFCValue DecodeETC1(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNDrivelineEngaged:
                    {
                        // Byte 0 carries three two-bit fields at offsets 0, 2 and 4 with mask
                        // 0x03; bits 6 and 7 of that byte are not read by any case.
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 0, 0x03);
                    }

                case TJBusSPN.SPNTorqueConverterLockupEngaged:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 2, 0x03);
                    }

                case TJBusSPN.SPNShiftInProcess:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 4, 0x03);
                    }

                case TJBusSPN.SPNTransmissionOutputShaftSpeed:
                    {
                        // Output shaft speed spans bytes 1 and 2; input shaft speed uses the same
                        // helper on bytes 5 and 6.
                        return MakeSPNRPM_8K(aSPN, Data.GetByte(1), Data.GetByte(2));
                    }

                case TJBusSPN.SPNPercentClutchSlip:
                    {
                        return MakeSPNPercent_100(aSPN, Data.GetByte(3));
                    }

                // Byte 4 holds two more two-bit flags at offsets 0 and 2.
                case TJBusSPN.SPNMomentaryEngineOverspeedEnable:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(4), 0, 0x03);
                    }

                case TJBusSPN.SPNProgressiveShiftDisable:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(4), 2, 0x03);
                    }

                case TJBusSPN.SPNTransmissionInputShaftSpeed:
                    {
                        return MakeSPNRPM_8K(aSPN, Data.GetByte(5), Data.GetByte(6));
                    }

                case TJBusSPN.SPNFCETC1Count:
                    {
                        // A constant of 1 that reads no payload bytes, so each message decoded for
                        // this SPN yields one count regardless of content.
                        return new TFCValue(aSPN, 1u);
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads retarder data: bit fields in bytes 0 and 3, signed-range percentages in bytes 1, 2, 5
    /// and 7, a whole-byte source address in byte 4 and a plain percentage in byte 6.
    /// </summary>
    private static TFCValue DecodeERC1(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNRetarderTorqueMode:
                    {
                        // Byte 0 splits into a four-bit torque mode at offset 0 (mask 0x0f) and
                        // two two-bit switches at offsets 4 and 6 (mask 0x03), filling all eight
                        // bits.
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 0, 0x0f);
                    }

                case TJBusSPN.SPNRetarderEnableBrakeAssistSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 4, 0x03);
                    }

                case TJBusSPN.SPNRetarderEnableShiftAssistSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 6, 0x03);
                    }

                case TJBusSPN.SPNActualRetarderPercentTorque:
                    {
                        // The actual, intended, driver demand and maximum available torque values
                        // all go through MakeSPNPercent_125R, each from its own byte.
                        return MakeSPNPercent_125R(aSPN, Data.GetByte(1));
                    }

                case TJBusSPN.SPNIntendedRetarderPercentTorque:
                    {
                        return MakeSPNPercent_125R(aSPN, Data.GetByte(2));
                    }

                case TJBusSPN.SPNEngineCoolantLoadIncrease:
                    {
                        // Byte 3 holds two two-bit flags at offsets 0 and 2.
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 0, 0x03);
                    }

                case TJBusSPN.SPNRetarderRequestingBrakeLight:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 2, 0x03);
                    }

                case TJBusSPN.SPNSourceAddressofControllingDeviceforRetarderControl:
                    {
                        // The overload without offset and mask is used where the field fills the
                        // whole byte, here the controlling device's source address.
                        return MakeSPNStatus(aSPN, Data.GetByte(4));
                    }

                case TJBusSPN.SPNDriversDemandRetarderPercentTorque:
                    {
                        return MakeSPNPercent_125R(aSPN, Data.GetByte(5));
                    }

                case TJBusSPN.SPNRetarderSelectionNonEngine:
                    {
                        // Unlike the neighbouring torque fields, byte 6 is scaled with
                        // MakeSPNPercent_100.
                        return MakeSPNPercent_100(aSPN, Data.GetByte(6));
                    }

                case TJBusSPN.SPNActualMaximumAvailableRetarderPercentTorque:
                    {
                        return MakeSPNPercent_125R(aSPN, Data.GetByte(7));
                    }

                case TJBusSPN.SPNFCERC1Count:
                    {
                        // Same constant count of 1 as in DecodeETC1, independent of the payload.
                        return new TFCValue(aSPN, 1u);
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Two one-byte battery temperatures, byte 0 for battery 1 and byte 1 for battery 2, both
    /// through the same temperature helper.
    /// </summary>
    private static TFCValue DecodeBT1(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNBattery1Temperature:
                    {
                        return MakeSPNTemperature_210CR(aSPN, Data.GetByte(0));
                    }

                case TJBusSPN.SPNBattery2Temperature:
                    {
                        return MakeSPNTemperature_210CR(aSPN, Data.GetByte(1));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads three one-byte brake pressures at bytes 0 to 2, all on the 1020 kPa scale, plus the
    /// parking brake actuator flag.
    /// </summary>
    private static TFCValue DecodeB(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNBrakeApplicationPressure:
                    {
                        return MakeSPNPressure_1020kPa(aSPN, Data.GetByte(0));
                    }

                case TJBusSPN.SPNBrakePrimaryPressure:
                    {
                        return MakeSPNPressure_1020kPa(aSPN, Data.GetByte(1));
                    }

                case TJBusSPN.SPNBrakeSecondaryPressure:
                    {
                        return MakeSPNPressure_1020kPa(aSPN, Data.GetByte(2));
                    }

                case TJBusSPN.SPNParkingBrakeActuator:
                    {
                        // Only the lowest two bits of byte 3 are read; the rest of that byte is
                        // left undecoded.
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 0, 0x03);
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads three tire pressures, each a two-byte value: bytes 0-1, 2-3 and 4-5, passed lower
    /// index first to the 32127 kPa helper.
    /// </summary>
    private static TFCValue DecodeTP3(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNTrailer1TirePressure:
                    {
                        return MakeSPNPressure_32127kPa(aSPN, Data.GetByte(0), Data.GetByte(1));
                    }

                case TJBusSPN.SPNDriveChannelTirePressure:
                    {
                        return MakeSPNPressure_32127kPa(aSPN, Data.GetByte(2), Data.GetByte(3));
                    }

                case TJBusSPN.SPNSteerChannelTirePressure:
                    {
                        return MakeSPNPressure_32127kPa(aSPN, Data.GetByte(4), Data.GetByte(5));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads five trip time counters, each four bytes wide, laid out back to back at byte offsets
    /// 0, 4, 8, 12 and 16, so this payload runs to 20 bytes, longer than a single eight-byte frame.
    /// </summary>
    private static TFCValue DecodeTTI2(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNTripCruiseTime:
                    {
                        // The four bytes are passed in ascending index order; MakeSPNTime_Hours
                        // combines and scales them.
                        return MakeSPNTime_Hours(aSPN, Data.GetByte(0), Data.GetByte(1), Data.GetByte(2), Data.GetByte(3));
                    }

                case TJBusSPN.SPNTripPTOTime:
                    {
                        return MakeSPNTime_Hours(aSPN, Data.GetByte(4), Data.GetByte(5), Data.GetByte(6), Data.GetByte(7));
                    }

                case TJBusSPN.SPNTripEngineRunningTime:
                    {
                        // Engine running time starts at byte 8, the first field past the first
                        // eight bytes of the payload.
                        return MakeSPNTime_Hours(aSPN, Data.GetByte(8), Data.GetByte(9), Data.GetByte(10), Data.GetByte(11));
                    }

                case TJBusSPN.SPNTripIdleTime:
                    {
                        return MakeSPNTime_Hours(aSPN, Data.GetByte(12), Data.GetByte(13), Data.GetByte(14), Data.GetByte(15));
                    }

                case TJBusSPN.SPNTripAirCompressorOnTime:
                    {
                        // The last field ends at byte 19, the highest index any decoder in this
                        // class reads.
                        return MakeSPNTime_Hours(aSPN, Data.GetByte(16), Data.GetByte(17), Data.GetByte(18), Data.GetByte(19));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads fan drive data: a one-byte speed percentage, a four-bit state and a two-byte fan
    /// speed.
    /// </summary>
    private static TFCValue DecodeFD(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNEstimatedPercentFanSpeed:
                    {
                        return MakeSPNPercent_100(aSPN, Data.GetByte(0));
                    }

                case TJBusSPN.SPNFanDriveState:
                    {
                        // Only the low four bits of byte 1 are read for the drive state (offset 0,
                        // mask 0x0f).
                        return MakeSPNStatus(aSPN, Data.GetByte(1), 0, 0x0f);
                    }

                case TJBusSPN.SPNFanSpeed:
                    {
                        // Fan speed spans bytes 2 and 3 and uses the same RPM helper as the
                        // transmission shaft speeds.
                        return MakeSPNRPM_8K(aSPN, Data.GetByte(2), Data.GetByte(3));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads four absolute wheel speeds, two bytes each, in pairs 0-1, 2-3, 4-5 and 6-7, using the
    /// same helper as the front axle speed in DecodeEBC2.
    /// </summary>
    private static TFCValue DecodeHRW(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNFrontAxleLeftWheelSpeed:
                    {
                        return MakeSPNSpeed_250KPH(aSPN, Data.GetByte(0), Data.GetByte(1));
                    }

                case TJBusSPN.SPNFrontAxleRightWheelSpeed:
                    {
                        return MakeSPNSpeed_250KPH(aSPN, Data.GetByte(2), Data.GetByte(3));
                    }

                case TJBusSPN.SPNRearAxleLeftWheelSpeed:
                    {
                        return MakeSPNSpeed_250KPH(aSPN, Data.GetByte(4), Data.GetByte(5));
                    }

                case TJBusSPN.SPNRearAxleRightWheelSpeed:
                    {
                        return MakeSPNSpeed_250KPH(aSPN, Data.GetByte(6), Data.GetByte(7));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads hydraulic oil values: a one-byte temperature, two two-bit switches sharing byte 1, and
    /// a one-byte level percentage.
    /// </summary>
    private static TFCValue DecodeVF(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNHydraulicTemperature:
                    {
                        return MakeSPNTemperature_210CR(aSPN, Data.GetByte(0));
                    }

                case TJBusSPN.SPNHydraulicOilFilterRestrictionSwitch:
                    {
                        // The filter restriction switch sits at offset 0 and the winch oil
                        // pressure switch at offset 2 of the same byte, each masked with 0x03.
                        return MakeSPNStatus(aSPN, Data.GetByte(1), 0, 0x03);
                    }

                case TJBusSPN.SPNWinchOilPressureSwitch:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(1), 2, 0x03);
                    }

                case TJBusSPN.SPNHydraulicOilLevel:
                    {
                        return MakeSPNPercent_100(aSPN, Data.GetByte(2));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads the hydraulic retarder pressure from byte 0 on the 4000 kPa scale and its oil
    /// temperature from byte 1 on the single-byte temperature scale.
    /// </summary>
    private static TFCValue DecodeRF(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNHydraulicRetarderPressure:
                    {
                        return MakeSPNPressure_4000kPa(aSPN, Data.GetByte(0));
                    }

                case TJBusSPN.SPNHydraulicRetarderOilTemperature:
                    {
                        return MakeSPNTemperature_210CR(aSPN, Data.GetByte(1));
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        return new TFCValue(aSPN);
    }

    /// <summary>
    /// Reads transmission control requests, mostly two-bit flags packed four to a byte, plus a
    /// one-byte clutch slip percentage and a whole-byte requested gear.
    /// </summary>
    private static TFCValue DecodeTC1(ushort aSPN, TFCByteArray Data)
    {
        if (Check1939DataLength(Data))
        {
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNGearShiftInhibitRequest:
                    {
                        // Byte 0 holds three two-bit requests at offsets 0, 2 and 4; bits 6 and 7
                        // are not read.
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 0, 0x03);
                    }

                case TJBusSPN.SPNTorqueConverterLockupDisableRequest:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 2, 0x03);
                    }

                case TJBusSPN.SPNDisengageDrivelineRequest:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(0), 4, 0x03);
                    }

                case TJBusSPN.SPNRequestedPercentClutchSlip:
                    {
                        return MakeSPNPercent_100(aSPN, Data.GetByte(1));
                    }

                case TJBusSPN.SPNRequestedGear:
                    {
                        // The requested gear takes the whole of byte 2 through the overload with
                        // no offset or mask, so no bits are shifted or masked out here.
                        return MakeSPNStatus(aSPN, Data.GetByte(2));
                    }

                case TJBusSPN.SPNDisengageDifferentialLockRequestFrontAxle1:
                    {
                        // Byte 3 holds four differential lock requests, two bits each at offsets
                        // 0, 2, 4 and 6 with mask 0x03, covering the whole byte.
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 0, 0x03);
                    }

                case TJBusSPN.SPNDisengageDifferentialLockRequestFrontAxle2:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 2, 0x03);
                    }

                case TJBusSPN.SPNDisengageDifferentialLockRequestRearAxle1:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 4, 0x03);
                    }

                case TJBusSPN.SPNDisengageDifferentialLockRequestRearAxle2:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(3), 6, 0x03);
                    }

                // Byte 4 carries three more differential lock requests at offsets 0, 2 and 4; its
                // top two bits are left undecoded.
                case TJBusSPN.SPNDisengageDifferentialLockRequestCentral:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(4), 0, 0x03);
                    }

                case TJBusSPN.SPNDisengageDifferentialLockRequestCentralFront:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(4), 2, 0x03);
                    }

                case TJBusSPN.SPNDisengageDifferentialLockRequestCentralRear:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(4), 4, 0x03);
                    }

                // Byte 5 holds transmission modes 1 to 4 as two-bit fields at offsets 0, 2, 4 and
                // 6, filling all eight bits.
                case TJBusSPN.SPNTransmissionMode1:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(5), 0, 0x03);
                    }

                case TJBusSPN.SPNTransmissionMode2:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(5), 2, 0x03);
                    }

                case TJBusSPN.SPNTransmissionMode3:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(5), 4, 0x03);
                    }

                case TJBusSPN.SPNTransmissionMode4:
                    {
                        return MakeSPNStatus(aSPN, Data.GetByte(5), 6, 0x03);
                    }

                default:
                    {
                        return new TFCValue(aSPN);
                    }
            }
        }
        // Same empty result as the default case, reached only when Check1939DataLength rejects the
        // payload.
        return new TFCValue(aSPN);
    }
}
