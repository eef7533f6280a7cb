/*
 * Counts subscription, fix-report and report-event activity and writes throttled debug log records
 * for odometer, hours and road-speed values on the incoming and outgoing sides. The counters only
 * grow and are written together by LogCounts. Each of the six value streams keeps its own
 * TTimeState: a value is logged only when it carries a double and that stream's state has expired,
 * and then a fresh state is started.
 */
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.Utilities;

static class EsmInstrumentation
{
	const string TAG = "EsmInstrumentation";
	/// <summary>
	/// Interval handed to every TTimeState created after a value is logged.
	/// </summary>
	const long LOG_INTERVAL = 2000;

	static int receivedSubscriptionCount;
	static int receivedFixReportCount;
	static int sentReportEventCount;

	/// <summary>
	/// One state per stream, so frequent updates on one stream do not hold back logging on another.
	/// </summary>
	static TTimeState inOdometer;
	static TTimeState inHours;
	static TTimeState inRoadSpeed;
	static TTimeState outOdometer;
	static TTimeState outHours;
	static TTimeState outRoadSpeed;

	public static void UpdateSubscriptionCount()
	{
		receivedSubscriptionCount++;
	}

	public static void UpdateFixReportCount()
	{
		receivedFixReportCount++;
	}

	public static void UpdateReportEventCount()
	{
		sentReportEventCount++;
	}

	public static void LogCounts()
	{
		TDebugUtilities.LogRecord(TAG, "Counts receivedSubscriptions=" + receivedSubscriptionCount + " receivedFixReport=" + receivedFixReportCount + " sentReportEvent=" + sentReportEventCount);
	}

	public static void UpdateInOdometer(TFCVARIANT value)
	{
		if (VariantHasDouble(value) && TTimeState.HasExpired(inOdometer, true))
		{
			// Replacing the state restarts this stream's wait, and values that arrive before it
			// expires are dropped without logging.
			inOdometer = new TTimeState(LOG_INTERVAL);
			TDebugUtilities.LogRecord(TAG, "In Odometer " + value.vDouble!.Value);
		}
	}

	public static void UpdateInHours(TFCVARIANT value)
	{
		if (VariantHasDouble(value) && TTimeState.HasExpired(inHours, true))
		{
			inHours = new TTimeState(LOG_INTERVAL);
			TDebugUtilities.LogRecord(TAG, "In Hours " + value.vDouble!.Value);
		}
	}

	public static void UpdateInRoadSpeed(TFCVARIANT value)
	{
		if (VariantHasDouble(value) && TTimeState.HasExpired(inRoadSpeed, true))
		{
			inRoadSpeed = new TTimeState(LOG_INTERVAL);
			TDebugUtilities.LogRecord(TAG, "In RoadSpeed " + value.vDouble!.Value);
		}
	}

	public static void UpdateOutOdometer(TFCVARIANT value)
	{
		if (VariantHasDouble(value) && TTimeState.HasExpired(outOdometer, true))
		{
			outOdometer = new TTimeState(LOG_INTERVAL);
			TDebugUtilities.LogRecord(TAG, "Out Odometer " + value.vDouble!.Value);
		}
	}

	public static void UpdateOutHours(TFCVARIANT value)
	{
		if (VariantHasDouble(value) && TTimeState.HasExpired(outHours, true))
		{
			outHours = new TTimeState(LOG_INTERVAL);
			TDebugUtilities.LogRecord(TAG, "Out Hours " + value.vDouble!.Value);
		}
	}

	public static void UpdateOutRoadSpeed(TFCVARIANT value)
	{
		if (VariantHasDouble(value) && TTimeState.HasExpired(outRoadSpeed, true))
		{
			outRoadSpeed = new TTimeState(LOG_INTERVAL);
			TDebugUtilities.LogRecord(TAG, "Out RoadSpeed " + value.vDouble!.Value);
		}
	}

	/// <summary>
	/// Guards the later vDouble!.Value read by rejecting null variants, non-double types and a
	/// missing double; such updates also leave the stream's state unchanged.
	/// </summary>
	static bool VariantHasDouble(TFCVARIANT value)
	{
		return value != null && value.FCType == TFCType.Double && value.vDouble != null;
	}
}
