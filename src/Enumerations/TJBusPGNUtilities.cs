namespace GalleDor.Enumerations
{
	internal static class TJBusPGNUtilities
	{
		public const UInt16 J1708RequestParameter = 0;
		public const UInt16 J1708Page2RequestParameter = 256;
		public const UInt16 J1708Page3RequestParameter = 512;

		public const UInt16 PGNGalleDorBoundary = 65531;

		/// <summary>
		/// Each page repeats the same layout 256 higher: single-byte 0–127, double-byte 128–191,
		/// variable 192–254 (page 2 double-byte starts at 128+256=384).
		/// </summary>
		public const UInt16 PGNSingleByteStart = 0;
		public const UInt16 PGNSingleByteEnd = 127;
		public const UInt16 PGNDoubleByteStart = 128;
		public const UInt16 PGNDoubleByteEnd = 191;
		public const UInt16 PGNVariableByteStart = 192;
		public const UInt16 PGNVariableByteEnd = 254;
		
		public const UInt16 PGNPage2SingleByteStart = 256;
		public const UInt16 PGNPage2SingleByteEnd = 383;
		public const UInt16 PGNPage2DoubleByteStart = 384;
		public const UInt16 PGNPage2DoubleByteEnd = 447;
		public const UInt16 PGNPage2VariableByteStart = 448;
		public const UInt16 PGNPage2VariableByteEnd = 510;

		public const UInt16 PGNPage3SingleByteStart = 512;
		public const UInt16 PGNPage3SingleByteEnd = 639;
		public const UInt16 PGNPage3DoubleByteStart = 640;
		public const UInt16 PGNPage3DoubleByteEnd = 703;
		public const UInt16 PGNPage3VariableByteStart = 704;
		public const UInt16 PGNPage3VariableByteEnd = 766;

		public static string PGNName(UInt16 aValue)
		{
			// Any exception, such as Enum.IsDefined rejecting a TJBusPGN not backed by UInt16,
			// yields the plain number instead.
			try {
				// The following comes from the assumption that an actual J1708 PGN doesn't exist.
				// The J1708RequestNN is more internal (but still generic) naming to avoid confusion
				// with the other PGNs and whenever making 'symbols' that need json (de)serialization.
				// But then, the question is, "How should they show to everyone else?"
				// If the symbols are left as J1708RequestNN, then we've got wasted time describing
				// such a 'legacy' notation in some documentation somewhere (e.g.) and might as well
				// use what's defined here to save time.
				string lPrefix = "";
				// Only the exact values 0, 256 and 512 get a prefix, e.g. 256 gives
				// "J1708Page2Request/" plus its enum name or "256".
				if (aValue == TJBusPGNUtilities.J1708RequestParameter)
					lPrefix = "J1708Request/";
				else
					if (aValue == TJBusPGNUtilities.J1708Page2RequestParameter)
					lPrefix = "J1708Page2Request/";
				else
					if (aValue == TJBusPGNUtilities.J1708Page3RequestParameter)
					lPrefix = "J1708Page3Request/";

				string lValue;
				if (!Enum.IsDefined(typeof(TJBusPGN), aValue))
					lValue = USCulture.USInfo.ToString(aValue);
				else {
					lValue = ((TJBusPGN)aValue).ToString();
				}
				return lPrefix + lValue;
			} catch {
				return USCulture.USInfo.ToString(aValue);
			};
		}

		/// <summary>
		/// Unlike the overload above, this has no catch, and the request names replace the enum
		/// name only when anIsJ1708 is set.
		/// </summary>
		public static string PGNName(UInt16 aValue, bool anIsJ1708)
		{
			if (anIsJ1708) {
				if (aValue == J1708RequestParameter)
					return "J1708Request";
				if (aValue == J1708Page2RequestParameter)
					return "J1708Page2Request";
				if (aValue == J1708Page3RequestParameter)
					return "J1708Page3Request";
			}
			
			if (!Enum.IsDefined(typeof(TJBusPGN), aValue))
				return USCulture.USInfo.ToString(aValue);
			return ((TJBusPGN)aValue).ToString();
		}

		public static Boolean IsJ1708(TJBusPGN aPGN)
		{
			// Covers 0 through 767 inclusive.
			return ((UInt16)aPGN <= 767);
		}

		public static Boolean IsJ1939(TJBusPGN aPGN)
		{
			switch (aPGN)
			{
				// These three count as J1939 whatever their numeric value.
				case TJBusPGN.PGNTSC1:
				case TJBusPGN.PGNTC1:
				case TJBusPGN.PGNEBS11:
					return true;
				default:
					return ((UInt16)aPGN > 767);
			}
		}

		public static TECUNetwork DetermineNetwork(UInt16 aPGN)
		{
			// The cast accepts undefined values, which then fall to the numeric test.
			return DetermineNetwork((TJBusPGN)aPGN);
        }

		public static TECUNetwork DetermineNetwork(TJBusPGN aPGN)
        {
			// J1939 is checked first, so it wins when both tests hold.
			if (IsJ1939(aPGN))
				return TECUNetwork.J1939;
			return TECUNetwork.J1708;
        }

		public static Boolean IsVehiclePGN(TJBusPGN aPGN)
		{
			// Page markers, GalleDor-specific PGNs and PGNUNKNOWN are excluded; any other value,
			// undefined ones included, counts.
			switch (aPGN) {
				case TJBusPGN.PGNPage2:
				case TJBusPGN.PGNPage3:
				case TJBusPGN.PGNPage4:

				case TJBusPGN.PGNGalleDorAccelerometer:
				case TJBusPGN.PGNGalleDorGPS:
				case TJBusPGN.PGNGalleDorAuto:
				case TJBusPGN.PGNGalleDor:

				case TJBusPGN.PGNUNKNOWN:
					return false;
				default:
					return true;
			}
		}
	}
}
