/*
 * Live JBus data source that receives DigiWVA subscription messages pushed in from outside rather
 * than reading a connection. ProcessLive stores the callback, and ProcessSubscriptionMessages
 * feeds each non-null message to it, flagged true. Most other overrides do nothing or return fixed
 * values.
 */
using System.Collections.Generic;
using GalleDor.Enumerations;
using static GalleDor.JBusDataSource.TJBusDataSource;
using GalleDor.Utilities;
using GalleDor.JBusDataSource;


namespace GalleDor.DigiWVA;

public class TDigiWVADataSource: TJBusDataSource
{
    private const string TAG = nameof(TDigiWVADataSource);
    private const string DigiWVAAction = "com.fc.vt.SUBSCRIPTION";
    private TCallback fCallback = null;

    public TDigiWVADataSource() : base(TJBusDataSourceType.Live, "DIGI WVA", TCANTransceiverState.Silent, TCANBaudRate.BRDefault, TJBusAdapterType.DigiWVA)
    { }

    public void ProcessSubscriptionMessages(List<byte[]> aMessages)
    {
		try
		{
			// Read into a local once so the whole batch uses the same callback; before ProcessLive
			// has run, messages are dropped.
			TCallback lCallback = fCallback;
			if(lCallback != null)
			{
				foreach (byte[] lMessage in aMessages)
				{
					if (lMessage != null)
					{
						lCallback(lMessage, true);
					}
				}
			}
		}
		catch
		{
		}
    }

	protected override void Dispose(bool disposing)
	{
		disposed = true;
	}

	protected override void ProcessLive(TCallback aCallback)
	{
		// A null argument leaves any earlier callback in place.
		if(aCallback != null)
		{
			fCallback = aCallback;
		}
	}

	public override void RestartConnection()
	{}

	protected override bool WriteLive(bool anImmediately, byte[] data)
	{
		return true;
	}

	public override bool CanAutoDetect()
	{
		return false;
	}

	public override bool EnableAutoDetect()
	{
		return false;
	}

	protected override bool GetIsStreaming()
	{
		return true;
	}

	protected override void SetCANBaudRate(TCANBaudRate aCANBaudRate)
	{}

	protected override void SetCANSilent(bool aCANSilent)
	{}

	public override void CollectCANBusInformation(int aStabilizeWaitTime)
	{}
}
