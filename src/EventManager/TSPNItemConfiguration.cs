using GalleDor.USCulture;

namespace EventManager
{
	/// <summary>
	/// An item to register: its name and the SPN whose value it reports.
	/// </summary>
	public class TSPNItemConfiguration
	{
		public string Name { get; private set; }
		public ushort SPN { get; private set; }

		public void LoadName( string aName )
		{
			Name = aName;
		}

		public void LoadSPN( string aSPN )
		{
			SPN = (ushort)USInfo.ParseInt32( aSPN, 0 );
		}
	}
}
