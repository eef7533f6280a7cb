/*
 * Answers fixed per-SPN questions for UInt16 SPN numbers: display name, value data type, whether
 * the value is recorded, persisted or needs stabilization, how its source is picked, its numeric
 * constraint, its expiry time, and which base SPN it maps to. Each method is a standalone switch
 * over literal SPN numbers or SPNFC offsets. The methods share no mutable state, only the
 * constants declared at the top. InitializeSPNValue builds on SPNDataType, and ConstraintExpiresIn
 * builds on ExpiresIn. Every other method can be called in any order.
 */
using System;
using GalleDor.DataClasses;
using GalleDor.JBusDataClasses;
using GalleDor.Enumerations;

namespace GalleDor
{
    internal static class TJBusSPNUtilities
    {
        /// <summary>
        /// Start points of SPNFC number blocks. Switch cases below use them as offsets; for
        /// example, SPNFCBase + 0 through + 5 covers 28672 to 28677.
        /// </summary>
        public const UInt16 SPNFCBase = 28672;
        public const UInt16 SPNFCGPSBase = 28680;
        public const UInt16 SPNFCGPSDerivedBase = 28693;
        public const UInt16 SPNFCOtherBase = 28704;
        public const UInt16 SPNFCMobileyeBase = 28737;
        public const UInt16 SPNFCOtherBase2 = 28754;
        public const UInt16 SPNFCIBBProbeBase = 28766;
        public const UInt16 SPNFCLectronix = 28793;
        public const UInt16 SPNFCOtherBase3 = 28805;
        /// <summary>
        /// These expiry periods are in seconds. ExpiresIn multiplies them by 1000 and returns
        /// milliseconds.
        /// </summary>
        public const Int32 DefaultExpirationInSeconds = 2 * 60;
        public const Int32 IBBExpirationInSeconds = 20;
        public const Int32 CAWaterAddedExpirationInSeconds = 7;
        public const Int32 NoExpirationInSeconds = 0;
        public const Int32 RapidExpirationInSeconds = 20;

        /// <summary>
        /// Enum.IsDefined requires TJBusSPN's underlying type to be UInt16 and throws
        /// ArgumentException otherwise. Numbers with no enum member fall back to USCulture.USInfo's
        /// text for the raw value.
        /// </summary>
        public static String SPNName(UInt16 aSPN)
        {
            if (System.Enum.IsDefined(typeof(TJBusSPN), aSPN))
            {
                return ((TJBusSPN)aSPN).ToString();
            }
            else
            {
                return USCulture.USInfo.ToString(aSPN);
            }
        }

        public static TFCType SPNDataType(UInt16 aSPN)
        {
            // Casting any UInt16 to TJBusSPN succeeds even when no member matches, so undefined
            // numbers simply reach the default case.
            switch ((TJBusSPN)aSPN)
            {
                case TJBusSPN.SPNFCTruckStatus:
                    return TFCType.String;
                case TJBusSPN.SPNFCIgnitionIO:
                    return TFCType.Boolean;
                case TJBusSPN.SPNFCTruckStatusMeaning:
                    return TFCType.String;
                case TJBusSPN.SPNFCTimeOfDay:
                    return TFCType.Short;
                case TJBusSPN.SPNFCDayOfWeek:
                    return TFCType.Short;
                case TJBusSPN.SPNFCClock:
                    return TFCType.Short;
                case TJBusSPN.SPNFCLowVoltage:
                    return TFCType.Boolean;
                case TJBusSPN.SPNFCVehicleIdle:
                    return TFCType.Boolean;
                // Stacked case labels share the return of the last label in the stack.
                case TJBusSPN.SPNFCMemoryLoad:
                case TJBusSPN.SPNFCMemoryAvailablePhysical:
                    return TFCType.Int32;
                case TJBusSPN.SPNFCFuelTheft:
                    return TFCType.Boolean;
                case TJBusSPN.SPNFCFuelTheftSignal:
                case TJBusSPN.SPNFCDeviceBatteryTemperature:
                    return TFCType.Double;
                case TJBusSPN.SPNFCOnboardScaleInMotion:
                    return TFCType.Boolean;
                case TJBusSPN.SPNFCOnboardScaleUnit:
                    return TFCType.Int32;
                case TJBusSPN.SPNFCOnboardScaleWeight:
                    return TFCType.Double;
                case TJBusSPN.SPNFCEngineRunning:
                    return TFCType.Boolean;
                case TJBusSPN.SPNFCCommandAssuranceDiagnosticCode:
                    return TFCType.Int32;
                // Every SPN not listed here, including all numeric-only SPNs, is typed Unknown.
                default:
                    return TFCType.Unknown;
            }
        }

        public static TFCValue InitializeSPNValue(UInt16 aSPN)
        {
            // The new value's type comes from SPNDataType, so a new SPN needs a case there or it
            // starts as Unknown.
            return new TFCValue(aSPN, SPNDataType(aSPN));
        }

        public static Boolean IsRecordable(UInt16 aSPN)
        {
            switch (aSPN)
            {
                // 28676 is SPNFCBase + 4. It is the only non-recordable SPN, and it also appears
                // in IsDoNotCareAboutSource.
                case 28676:
                    return false;
                default:
                    return true;
            }
        }

        public static Boolean IsDoNotCareAboutSource(UInt16 aSPN)
        {
            switch (aSPN)
            {
                case 44:
                case 194:
                case 28674:
                case 28675:
                case 28676:
                case 32761:
                case 32766:
                    return true;
                default:
                    return false;
            }
        }

        public static Boolean IsPreferredSourceOnly(UInt16 aSPN)
        {
            switch (aSPN)
            {
                // 245 is the only SPN restricted to its preferred source. It is also constrained
                // and requires stabilization.
                case 245:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns null for unconstrained SPNs, so callers must check for null. The constrained
        /// SPNs are exactly those for which IsRequiresStabilization returns true, so both switches
        /// must be edited together.
        /// </summary>
        public static TSPNConstraint IsConstrained(UInt16 aSPN)
        {
            switch (aSPN)
            {
                case 249:
                    return new TSPNConstraint(2, 100000.0);
                case 245:
                case 917:
                    return new TSPNConstraint(4, 5000.0);
                case 236:
                case 250:
                case 1028:
                    return new TSPNConstraint(2, 2000.0);
                case 235:
                case 247:
                case 248:
                    return new TSPNConstraint(2, 100.0);
                default:
                    return null;
            }
        }

        public static Boolean IsRequiresStabilization(UInt16 aSPN)
        {
            switch (aSPN)
            {
                case 235:
                case 236:
                case 245:
                case 247:
                case 248:
                case 249:
                case 250:
                case 917:
                case 1028:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// False for 28672 to 28677, 28862, 32764 and 32765; every other number, including unknown
        /// ones, defaults to true.
        /// </summary>
        public static Boolean SPNDataFlowRequired(UInt16 aSPN)
        {
            switch (aSPN)
            {
                case SPNFCBase + 0:
                case SPNFCBase + 1:
                case SPNFCBase + 2:
                case SPNFCBase + 3:
                case SPNFCBase + 4:
                case SPNFCBase + 5:
                case 28862:
                case 32764:
                case 32765:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns milliseconds. For example, the default is 2 * 60 * 1000 = 120000, the IBB group
        /// gets 20 * 1000 = 20000, and the 7-second group gets 7000. The first group returns 0 *
        /// 1000 = 0. 32765, unlike the other numbers excluded in SPNDataFlowRequired, is not in
        /// that zero group and gets the 120000 default.
        /// </summary>
        public static Int64 ExpiresIn(UInt16 aSPN)
        {
            switch (aSPN)
            {
                case 233:
                case 234:
                case 237:
                case 243:
                case 2901:
                case 2902:
                case 2903:
                case 2904:
                case SPNFCBase + 0:
                case SPNFCBase + 1:
                case SPNFCBase + 2:
                case SPNFCBase + 3:
                case SPNFCBase + 4:
                case SPNFCBase + 5:
                case 28707:
                case 28708:
                case 28709:
                case 28710:
                case 28716:
                case 28721:
                case 28851:
                case 28856:
                case 28859:
                case 28860:
                case 28862:
                case 32764:
                    return NoExpirationInSeconds * 1000;
                // 28766 to 28792 is SPNFCIBBProbeBase through SPNFCIBBProbeBase + 26. All of them
                // take the 20-second expiry except 28787, which sits in the 7-second case below.
                case 28766:
                case 28767:
                case 28768:
                case 28769:
                case 28770:
                case 28771:
                case 28772:
                case 28773:
                case 28774:
                case 28775:
                case 28776:
                case 28777:
                case 28778:
                case 28779:
                case 28780:
                case 28781:
                case 28782:
                case 28783:
                case 28784:
                case 28785:
                case 28786:
                case 28788:
                case 28789:
                case 28790:
                case 28791:
                case 28792:
                // 28805 is SPNFCOtherBase3.
                case 28805:
                case 28833:
                case 28837:
                case 28838:
                case 28839:
                case 28850:
                case 28852:
                case 28853:
                case 28854:
                case 28855:
                case 28857:
                case 28863:
                case 28864:
                case 28865:
                    return IBBExpirationInSeconds * 1000;
                case 28787:
                case 28866:
                    return CAWaterAddedExpirationInSeconds * 1000;
                // 28836 uses a literal 20 seconds rather than a named constant, giving 20000 ms.
                // BaseSPN also maps this SPN to 190.
                case 28836:
                    return 20 * 1000;
                default:
                    return DefaultExpirationInSeconds * 1000;
            }
        }

        public static Int64 ConstraintExpiresIn(UInt16 aSPN)
        {
            // Multiplying by 25 before dividing by 10 gives 2.5 times the expiry in integer
            // arithmetic without losing the half. For example, 120000 becomes 300000, 7000 becomes
            // 17500 and 0 stays 0. Int64 cannot overflow for these values.
            return (25 * ExpiresIn(aSPN)) / 10;
        }

        /// <summary>
        /// Several SPNs can map to one base number, and unlisted numbers map to themselves. None of
        /// the returned bases (84, 183, 96, 250, 190) is itself a case label, so applying BaseSPN
        /// twice gives the same result as applying it once.
        /// </summary>
        public static UInt16 BaseSPN(UInt16 aSPN)
        {
            switch (aSPN)
            {
                case 28679:
                case 28729:
                case 28731:
                case 28733:
                case 28734:
                case 28735:
                // 28754 is SPNFCOtherBase2.
                case 28754:
                    return 84;
                case 28730:
                case 28732:
                case 28736:
                    return 183;
                case 28755:
                case 28757:
                case 28762:
                    return 96;
                case 28756:
                    return 250;
                case 28836:
                    return 190;
                default:
                    return aSPN;
            }
        }

        public static Boolean IsPersist(UInt16 aSPN)
        {
            switch (aSPN)
            {
                // 96 is also the base returned by BaseSPN for 28755, 28757 and 28762, but of those
                // three only 28755 is in this list.
                case 96:
                case 28729:
                case 28730:
                case 28731:
                case 28732:
                case 28733:
                case 28735:
                case 28736:
                case 28755:
                case 28756:
                case 28760:
                case 28858:
                    return true;
                default:
                    return false;
            }
        }

        public static Boolean IsAllowNotAvailableReset(UInt16 aSPN)
        {
            // Inclusive range of 27 numbers, 28766 to 28792. It includes 28787, which ExpiresIn
            // treats separately from the rest of the block.
            if (aSPN >= SPNFCIBBProbeBase && aSPN <= SPNFCIBBProbeBase + 26)
            {
                return true;
            }

            // These extra numbers lie outside the probe block. Some of them expire after 20
            // seconds in ExpiresIn, while 28851, 28856, 28859 and 28860 get 0 ms and 28866 gets
            // 7000 ms.
            switch (aSPN)
            {
                case 28805:
                case 28833:
                case 28837:
                case 28838:
                case 28839:
                case 28850:
                case 28851:
                case 28852:
                case 28853:
                case 28854:
                case 28855:
                case 28856:
                case 28857:
                case 28859:
                case 28860:
                case 28863:
                case 28864:
                case 28865:
                case 28866:
                    return true;
                default:
                    return false;
            }
        }
    }
}
