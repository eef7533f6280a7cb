namespace GalleDor.Networks.JSpecified
{
	using GalleDor.Networks.JDual;

	/// <summary>
	/// The network of SPNs from specified sources: its packets come from both networks, as on JDual.
	/// </summary>
	internal class TJSpecifiedPacket : TJDualPacket
	{
		public TJSpecifiedPacket(bool aJ1708IsIncrementalDiagnosticMessage)
			: base(aJ1708IsIncrementalDiagnosticMessage)
		{
		}
	}
}
