/*
 * Decodes raw J1939 packets from the bus adapter into bus messages and decodes J1939 diagnostic
 * records. Process unpacks priority, PGN, destination and source from the five header bytes, then
 * hands the message to HandleMessage. HandleMessage sends transport-protocol frames to the
 * multi-packet manager for reassembly, drops acknowledgement and request PGNs, and passes other
 * PGNs through. Statistics are reported under J1939, while the J1708 view is left blank.
 */
namespace GalleDor.Networks.J1939
{
	using GalleDor.DataClasses;
	using GalleDor.Enumerations;
	using GalleDor.JBusDataClasses;
	using GalleDor.JBusAdapter;
	using GalleDor.JPacket;
	using GalleDor.Utilities;

	internal class TJ1939Packet : TJPacket
	{
		public TJ1939Packet()
			: base()
		{
			fManualPGNIssuedInterval = TJBusUtilities.ClockTicksPerSecond; //issue a PGN manually every second
			fMPManager = new TJ1939MPManager();
		}

		/// <summary>
		/// Only a non-null result from the manager is dispatched again through HandleMessage, so a
		/// returned message gets the same PGN routing. A null result propagates, and Process then
		/// returns an empty array.
		/// </summary>
		TJBusMessage ProcessMPMessage(TJBusMessage aMessage)
		{
			TJBusMessage lMessage = fMPManager.UpdateMessage(aMessage);
			if (lMessage != null)
			{
				lMessage = HandleMessage(lMessage);
			}
			return lMessage;
		}

		TJBusMessage HandleMessage(TJBusMessage aMessage)
		{
			TJBusMessage lMessage;
			switch ((TJBusPGN)aMessage.PGN)
			{
				case TJBusPGN.PGNTPDT:
				case TJBusPGN.PGNTPCM:
					lMessage = ProcessMPMessage(aMessage);
					break;
				case TJBusPGN.PGNACKM:
				case TJBusPGN.PGNRQST:
					lMessage = null; //throw away these PGNs
					break;
				default:
					lMessage = aMessage;
					break;
			}
			return lMessage;
		}

		public override TJBusMessage[] Process(TJBusResponse.TType aResponseType, TJBusResponse.TData.TPacket aData)
		{
			TJBusMessage lMessage = null;

			// Anything shorter than the five header bytes, or any other response type, yields an
			// empty array.
			if ((aResponseType == TJBusResponse.TType.J1939) && (aData.Data.Length >= 5))
			{
				byte[] l1939 = aData.Data.GetData();
				byte lP1 = l1939[0];
				byte lP2 = l1939[1];
				byte lP3 = l1939[2]; //source
				byte lP4 = l1939[3];
				byte lP5 = l1939[4]; //destination

				lMessage = new TJBusMessage(TECUNetwork.J1939);
				lMessage.TimeStamp = aData.TimeStamp;
				// Priority is bits 4 to 6 of the first byte; for example, 0x18 gives (0x18 >> 4) &
				// 7 = 1.
				lMessage.Priority = (byte)((lP1 >> 4) & 7);

				// Each field spans a byte boundary: the low 3 bits of one byte become the top
				// bits, and the top 5 bits of the next byte become the rest. For example, P1 =
				// 0x07 and P2 = 0x80 give PF = 224 + 16 = 240.
				byte lPF = (byte)((((lP1 & 7) << 5) + ((lP2 >> 3) & 0x1f)));
				byte lPS = (byte)((((lP2 & 7) << 5) + ((lP3 >> 3) & 0x1f)));
				// PF below 240 means PS is a destination address and the PGN's low byte is zero,
				// so PF 0xEA gives PGN 0xEA00. Otherwise PS becomes the PGN's low byte.
				if (lPF < 240)
				{
					lMessage.PGN = (ushort)(lPF << 8); //PGN
					lMessage.Destination = lPS;
				}
				else
				{
					lMessage.PGN = (ushort)((lPF << 8) + lPS);
					lMessage.Destination = 0x0;//DA ignored as part of PGN
				}

				lMessage.Source = (byte)(((lP3 & 7) << 5) + ((lP4 >> 3) & 0x1f));


				// The payload is every byte after the five header bytes.
				lMessage.Data.SetData(l1939, 5, l1939.Length - 5);
				
				lMessage = HandleMessage(lMessage);
			}

			if (lMessage != null)
			{
				TJBusMessage[] lMessages = new TJBusMessage[1];
				lMessages[0] = lMessage;
				// Only delivered messages are counted; dropped or still-assembling frames are not.
				IncrementPackets();
				return lMessages;
			}
			else
				return new TJBusMessage[0]; //do this to prevent null return
		}

		public override TJBusDiagnostic DecodeDiagnostic(TDiagnosticRecord aValue, bool anIncludeNotActive)
		{
			IncrementDecodeDiagnosticRequests();
			return StaticDecodeDiagnostic(aValue, anIncludeNotActive);
		}

		/// <summary>
		/// The record is two lamp-status bytes followed by 4-byte trouble-code groups.
		/// </summary>
		public static TJBusDiagnostic StaticDecodeDiagnostic(TDiagnosticRecord aValue, bool anIncludeNotActive)
		{
			if (aValue == null)
				return null;
			if (aValue.Network != TECUNetwork.J1939)
				return null;
			TFCByteArray lData = aValue.Codes;
			TJBusDiagnostic lResult = new TJBusDiagnostic();

			byte lS1 = lData.GetByte(0);
			byte lS2 = lData.GetByte(1);
			lResult.Network = aValue.Network;
			lResult.Source = aValue.Source;
			lResult.ProtectLampStatus = TJ1939Utilities.MakeProtectLampStatus(lS1, lS2);
			lResult.WarningLampStatus = TJ1939Utilities.MakeWarningLampStatus(lS1, lS2);
			lResult.StopLampStatus = TJ1939Utilities.MakeStopLampStatus(lS1, lS2);
			lResult.MILLampStatus = TJ1939Utilities.MakeMalfunctionIndicatorLampStatus(lS1, lS2);

			// For example, a length of 10 gives (10 - 2) / 4 = 2 codes. A length of 6 whose third
			// byte is 0 is treated as no codes.
			ushort lCount = (ushort)((lData.Length - 2) / 4);

			//special rule for contacting modules not providing DTCs...
			if ((lCount == 1) && (lData.GetByte(2) == 0))
				lCount = 0;
			
			lResult.DTCCount = lCount;
			lResult.DTC = new TJBusDiagnosticCode[lResult.DTCCount];

			ushort lIndex = 0;
			ushort lCodeIndex = 2;
			while (lIndex < lResult.DTCCount)
			{
				TJBusDiagnosticCode lCode = new TJBusDiagnosticCode();
				// Each group holds the SPN low byte, the SPN middle byte, a shared SPN-high/FMI
				// byte, and the occurrence-count byte.
				byte lSPNHighFMI = lData.GetByte(lCodeIndex+2);
				byte lOccurrenceCount = lData.GetByte(lCodeIndex + 3);
				lCode.SPN = TJ1939Utilities.MakeDiagnosticSPN(
						lData.GetByte(lCodeIndex + 0),
						lData.GetByte(lCodeIndex + 1),
						lSPNHighFMI,
						lOccurrenceCount
					);
				lCode.FMI = TJ1939Utilities.MakeDiagnosticFMI(lSPNHighFMI);
				lCode.RawFMI = lCode.FMI;
				lCode.OccurrenceCount = TJ1939Utilities.MakeDiagnosticOccurrenceCount(lOccurrenceCount);
				// Every code decoded here is marked active and not an SID.
				lCode.Active = true;
				lCode.IsSID = false;
				lResult.DTC[lIndex] = lCode;
				++lIndex;
				lCodeIndex += 4;
			}
			return lResult;
		}

		protected override TJPacketStatistics GetJ1708Statistics()
		{
			return new TJPacketStatistics(); //return a blank set of statistics
		}

		protected override TJPacketStatistics GetJ1939Statistics()
		{
			return GetStatistics(); //the base stats are what we want
		}

		public override void SetIsJ1708DiagnosticIncremental(bool anIsJ1708DiagnosticIncremental)
		{
		}
	}
}
