using System.Globalization;
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace EventManager
{
	/// <summary>
	/// A condition of a custom event: the named item's value is OVER the threshold.
	/// A value that is not available, or not a number, is over nothing.
	/// </summary>
	internal class TCustomEventCondition
	{
		private readonly string fName;
		private readonly string fItem;
		private readonly double fThreshold;

		public TCustomEventCondition( string aName, string anItem, double aThreshold )
		{
			fName = aName;
			fItem = anItem;
			fThreshold = aThreshold;
		}

		public bool IsTrue( TItemList anItems )
		{
			TROBaseItem anItem = anItems.Item( fItem );
			if ( anItem == null )
			{
				return false;
			}
			TFCVARIANT aValue = anItem.Value;
			return ! aValue.ValueNotAvailable && aValue.DoubleValue > fThreshold;
		}

		public override string ToString()
		{
			return fName + " " + fItem + " OVER " + fThreshold.ToString( CultureInfo.InvariantCulture );
		}
	}

	/// <summary>
	/// A custom event of the MUG configuration: active while all its conditions are true; when it turns
	/// on or off it reports the current values of its items.
	/// </summary>
	internal class TCustomEvent
	{
		public readonly string Name;
		public readonly ulong Id;
		private readonly string[] fReportedItems;
		private readonly List<TCustomEventCondition> fConditions;
		private bool fActive;

		public TCustomEvent( string aName, ulong anId, string[] aReportedItems, List<TCustomEventCondition> aConditions )
		{
			Name = aName;
			Id = anId;
			fReportedItems = aReportedItems;
			fConditions = aConditions;
		}

		public bool IsActive
		{
			get { return fActive; }
		}

		/// <summary>
		/// Evaluates the conditions; true when the event has turned on or off.
		/// </summary>
		public bool Update( TItemList anItems )
		{
			bool isActive = fConditions.All( aCondition => aCondition.IsTrue( anItems ) );
			if ( isActive == fActive )
			{
				return false;
			}
			fActive = isActive;
			return true;
		}

		public IList<TFCNameValue> ReportedItems( TItemList anItems )
		{
			List<TFCNameValue> aResult = new List<TFCNameValue>();
			foreach ( string aName in fReportedItems )
			{
				TROBaseItem anItem = anItems.Item( aName );
				aResult.Add( anItem != null ? anItem.FetchNameValue() : new TFCNameValue( aName, new TFCVARIANT( TFCType.Unknown ) ) );
			}
			return aResult;
		}

		public override string ToString()
		{
			return "Custom Event ID " + Id + " Name " + Name + " when " + string.Join( " and ", fConditions ) + " reports " + string.Join( ",", fReportedItems );
		}
	}
}
