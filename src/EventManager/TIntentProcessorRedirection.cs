using Android.Content;
using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// Hands queued intents on to the processor of the service, once the service has set it.
	/// </summary>
	public class TIntentProcessorRedirection
	{
		private const string TAG = "TIntentProcessorRedirection";

		private global::EventService.TIntentProcessor fProcessor;

		public void SetProcessor( global::EventService.TIntentProcessor aProcessor )
		{
			fProcessor = aProcessor;
		}

		public void PerformIntent( Intent anIntent )
		{
			global::EventService.TIntentProcessor aProcessor = fProcessor;
			if ( aProcessor == null )
			{
				TDebugUtilities.LogRecord( TAG, "No processor for " + anIntent?.Action );
				return;
			}
			aProcessor( anIntent );
		}
	}
}
