namespace GalleDor.Networks.J1939
{
	using GalleDor.DataClasses;
	using GalleDor.Enumerations;
	using GalleDor.JBusDataClasses;
	using GalleDor.JPacket;

	/// <summary>
	/// Turns a J1939 message into the values of its PGN's SPNs, each by the PGN's decoder; an SPN that counts the
	/// messages of its PGN goes through its count record. Only the available values are given back.
	/// </summary>
	internal class TJ1939Decoder
	{
		private readonly Dictionary<ushort, TAdditionalData> fAdditionalData = new Dictionary<ushort, TAdditionalData>
		{
			{ (ushort)TJBusSPN.SPNFCETC1Count, new TCountRecord() },
			{ (ushort)TJBusSPN.SPNFCERC1Count, new TCountRecord() },
		};

		public IList<TFCValue> Decode(TJBusMessage aMessage)
		{
			List<TFCValue> lValues = new List<TFCValue>();
			foreach (TJBusSPN lSPN in TJ1939Utilities.DetermineSPN(aMessage.PGN))
			{
				TFCValue lValue = TJ1939Utilities.DecodeSPNValue((ushort)lSPN, aMessage.Data);
				if (fAdditionalData.TryGetValue((ushort)lSPN, out TAdditionalData lRecord))
				{
					lValue = lRecord.CorrectSPNValue(lValue, TECUNetwork.J1939);
				}
				if (!lValue.NotAvailable)
				{
					lValues.Add(lValue);
				}
			}
			return lValues;
		}
	}
}
