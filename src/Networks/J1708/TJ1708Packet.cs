namespace GalleDor.Networks.J1708
{
	using GalleDor.Enumerations;
	using GalleDor.JBusAdapter;
	using GalleDor.JBusDataClasses;
	using GalleDor.JPacket;

	/// <summary>
	/// J1708 messages (SAE J1587): the MID of the module that sent it, then its parameters, each a PID and its data.
	/// A PID of 255 moves the PID after it to the next page (page 2 PIDs are 256 on, page 3 PIDs 512 on); on each
	/// page PIDs 0-127 carry one data byte, 128-191 two, and 192-254 a length byte and that many data bytes.
	/// Each parameter becomes a message of its own, its PGN the PID. A parameter cut short ends the message.
	/// No J1708 parameter and no J1708 diagnostic is decoded.
	/// </summary>
	internal class TJ1708Packet : TJPacket
	{
		private const byte PageExtension = 255;
		private const ushort PageSize = 256;

		public TJ1708Packet(bool aJ1708IsIncrementalDiagnosticMessage)
			: base()
		{
		}

		public override TJBusMessage[] Process(TJBusResponse.TType aResponseType, TJBusResponse.TData.TPacket aData)
		{
			List<TJBusMessage> lMessages = new List<TJBusMessage>();
			if (aResponseType != TJBusResponse.TType.J1708)
				return lMessages.ToArray();

			byte[] l1708 = aData.Data.GetData();
			// Byte 0 is the MID, copied into every message's Source, and parameters start at byte
			// 1. Data shorter than 2 bytes gives no message.
			int lPosition = 1;
			ushort lPage = 0;
			while (lPosition < l1708.Length)
			{
				byte lPID = l1708[lPosition++];
				if (lPID == PageExtension)
				{
					// Extensions add up: 255, 255, 10 gives PGN 522. lPage is a ushort, so 256
					// extension bytes in a row wrap it back to 0.
					lPage += PageSize;
					continue;
				}
				int lLength;
				if (lPID <= TJBusPGNUtilities.PGNSingleByteEnd)
					lLength = 1;
				else if (lPID <= TJBusPGNUtilities.PGNDoubleByteEnd)
					lLength = 2;
				else if (lPosition < l1708.Length)
					lLength = l1708[lPosition++];
				else
					break;
				// A parameter cut short ends the loop; the messages decoded before it are kept.
				if (lPosition + lLength > l1708.Length)
					break;

				TJBusMessage lMessage = new TJBusMessage(TECUNetwork.J1708);
				lMessage.TimeStamp = aData.TimeStamp;
				lMessage.Source = l1708[0];
				lMessage.PGN = (ushort)(lPage + lPID);
				lMessage.Data.SetData(l1708, lPosition, lLength);
				lMessages.Add(lMessage);
				lPosition += lLength;
				// A page applies to the one PID that follows it.
				lPage = 0;
			}
			// Counted as a packet only when at least one parameter was decoded.
			if (lMessages.Count > 0)
				IncrementPackets();
			return lMessages.ToArray();
		}

		public override TJBusDiagnostic DecodeDiagnostic(TDiagnosticRecord aValue, bool anIncludeNotActive)
		{
			IncrementDecodeDiagnosticRequests();
			return null;
		}

		protected override TJPacketStatistics GetJ1708Statistics()
		{
			return GetStatistics();
		}

		protected override TJPacketStatistics GetJ1939Statistics()
		{
			return new TJPacketStatistics();
		}

		public override void SetIsJ1708DiagnosticIncremental(bool anIsJ1708DiagnosticIncremental)
		{
		}
	}
}
