using Android.OS;
using GalleDor.DataClasses;
using GalleDor.JPacket;

namespace EventManager
{
	/// <summary>
	/// A name and value as a Parcelable, the form intents carry them in.
	/// </summary>
	public class XferNameValue : Java.Lang.Object, IParcelable
	{
		public TFCNameValue Value { get; }

		public XferNameValue( TFCNameValue aValue )
		{
			Value = aValue;
		}

		public override string ToString() => Value.ToJson();
	}

	/// <summary>
	/// A bus diagnostic (lamps and trouble codes of one source) as a Parcelable.
	/// </summary>
	public class XferJBusDiagnostic : Java.Lang.Object, IParcelable
	{
		public TJBusDiagnostic Value { get; }

		public XferJBusDiagnostic( TJBusDiagnostic aValue )
		{
			Value = aValue.Copy();
		}

		public override string ToString() => Value.ToJson();
	}
}
