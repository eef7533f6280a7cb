using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// Records an exception that nothing caught, then ends the process so that Android starts the service afresh.
	/// </summary>
	public class CustomExceptionHandler : Java.Lang.Object, Java.Lang.Thread.IUncaughtExceptionHandler
	{
		private const string TAG = "CustomExceptionHandler";

		public void UncaughtException( Java.Lang.Thread aThread, Java.Lang.Throwable anException )
		{
			TDebugUtilities.LogRecordImmediate( TAG, "UncaughtException " + anException?.Message + "\r\n" + anException?.StackTrace );
			DieDieDie();
		}

		public static void DieDieDie()
		{
			TDebugUtilities.Log( TAG, "DieDieDie" );
			EngineDiagnostics.FlushRecorders();
			Android.OS.Process.KillProcess( Android.OS.Process.MyPid() );
		}
	}
}
