using Android.Content;
using Android.OS;
using GalleDor.Utilities;

namespace GalleDor.BoundService
{
    /// <summary>
    /// Carries intents both ways over a bound service's binder (Android's Messenger pattern).
    /// The service makes one in OnBind and hands its Binder to the client; a client makes one from that
    /// binder. Each message carries the intent and the sender's Messenger to answer to.
    /// </summary>
    internal class IntentServiceConnection : IDisposable
    {
        private const string TAG = "IntentServiceConnection";

        private readonly IIntentCallback fCallback;
        private readonly IIntentServiceConnectionCallback fConnectionCallback;
        private Messenger fReceiver;
        private Messenger fPeer;

        private class TIntentHandler : Handler
        {
            private readonly Action<Message> fReceive;

            public TIntentHandler(Action<Message> aReceive)
            {
                fReceive = aReceive;
            }

            public override void HandleMessage(Message aMessage)
            {
                fReceive(aMessage);
            }
        }

        /// <summary>
        /// The service's side: intents from the client go to the callback.
        /// </summary>
        public IntentServiceConnection(Context aContext, Intent anIntent, IIntentCallback aCallback)
        {
            fCallback = aCallback;
            fReceiver = new Messenger(new TIntentHandler(Receive));
            TDebugUtilities.Log(TAG, "Bound by " + anIntent?.Action);
        }

        /// <summary>
        /// A client's side: intents from the service go to the callback.
        /// </summary>
        public IntentServiceConnection(IBinder aBinder, IIntentServiceConnectionCallback aCallback)
        {
            fConnectionCallback = aCallback;
            fReceiver = new Messenger(new TIntentHandler(Receive));
            fPeer = new Messenger(aBinder);
        }

        public IBinder Binder => fReceiver?.Binder;

        private void Receive(Message aMessage)
        {
            if (aMessage.ReplyTo != null)
            {
                fPeer = aMessage.ReplyTo;
            }
            if (aMessage.Obj is not Intent anIntent)
            {
                return;
            }
            if (fCallback != null)
            {
                Intent aReply = fCallback.HandleIntent(anIntent);
                if (aReply != null)
                {
                    Send(aReply);
                }
            }
            else
            {
                fConnectionCallback?.HandleMessage(anIntent);
            }
        }

        public void Send(Intent anIntent)
        {
            Messenger aPeer = fPeer;
            if (aPeer == null)
            {
                TDebugUtilities.Log(TAG, "No client for " + anIntent.Action);
                return;
            }
            Message aMessage = Message.Obtain();
            aMessage.Obj = anIntent;
            aMessage.ReplyTo = fReceiver;
            aPeer.Send(aMessage);
        }

        public void Release()
        {
            fPeer = null;
        }

        public void Dispose()
        {
            Release();
            fReceiver = null;
        }
    }
}
