/*
 * Splits traffic between a J1939 decoder and a J1708 decoder held side by side. Packets are routed
 * by response type, and diagnostics by the record's network. Statistics are reported per network
 * or summed, and the J1708 incremental-diagnostic setting reaches only the J1708 side.
 */
namespace GalleDor.Networks.JDual
{
	using GalleDor.Enumerations;
	using GalleDor.JBusAdapter;
	using GalleDor.JBusDataClasses;
	using GalleDor.JPacket;
	using GalleDor.Networks.J1708;
	using GalleDor.Networks.J1939;

	/// <summary>
	/// Both networks: J1939 packets go to a J1939 packet, J1708 packets to a J1708 packet.
	/// </summary>
	internal class TJDualPacket : TJPacket
	{
		private readonly TJ1939Packet fJ1939 = new TJ1939Packet();
		private readonly TJ1708Packet fJ1708;

		public TJDualPacket(bool aJ1708IsIncrementalDiagnosticMessage)
			: base()
		{
			// The J1708 decoder is built here because it needs the incremental-diagnostic flag.
			fJ1708 = new TJ1708Packet(aJ1708IsIncrementalDiagnosticMessage);
		}

		public override TJBusMessage[] Process(TJBusResponse.TType aResponseType, TJBusResponse.TData.TPacket aData)
		{
			switch (aResponseType)
			{
				case TJBusResponse.TType.J1939:
					return fJ1939.Process(aResponseType, aData);
				case TJBusResponse.TType.J1708:
					return fJ1708.Process(aResponseType, aData);
				// DigiWVA, CANError or any other response type gives an empty array rather than
				// null.
				default:
					return new TJBusMessage[0];
			}
		}

		public override TJBusDiagnostic DecodeDiagnostic(TDiagnosticRecord aValue, bool anIncludeNotActive)
		{
			// A null record, or any network other than J1708, goes to the J1939 decoder.
			if ((aValue != null) && (aValue.Network == TECUNetwork.J1708))
				return fJ1708.DecodeDiagnostic(aValue, anIncludeNotActive);
			return fJ1939.DecodeDiagnostic(aValue, anIncludeNotActive);
		}

		protected override TJPacketStatistics GetStatistics()
		{
			// The J1708 counts are added into the object that the J1939 side returns.
			TJPacketStatistics lResult = fJ1939.Statistics;
			lResult.Combine(fJ1708.Statistics);
			return lResult;
		}

		protected override TJPacketStatistics GetJ1939Statistics()
		{
			return fJ1939.Statistics;
		}

		protected override TJPacketStatistics GetJ1708Statistics()
		{
			return fJ1708.Statistics;
		}

		public override void SetIsJ1708DiagnosticIncremental(bool anIsJ1708DiagnosticIncremental)
		{
			fJ1708.SetIsJ1708DiagnosticIncremental(anIsJ1708DiagnosticIncremental);
		}
	}
}
