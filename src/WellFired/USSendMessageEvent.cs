using UnityEngine;
using WellFired;

namespace WellFired
{
    [USequencerFriendlyName("Send Message")]
    [USequencerEvent("Signal/Send Message")]
	[USequencerEventHideDuration]
    public class USSendMessageEvent : USEventBase
    {
        public GameObject receiver;
        public string action = "OnSignal";

#if UNITY_EDITOR
		public USSendMessageEvent()
        {
            // You can set this to false if you don't want the default track and the ability to have multiple tracks.
            DisableTracks = false;
        }
#endif 

        public override void FireEvent()
        {
			if(!Application.isPlaying)
				return;
			
            if (receiver)
            {
                receiver.SendMessage(action);
            }
            else
            {
                Debug.LogWarning(string.Format("No receiver of signal \"{0}\" on object {1} ({2})", action, name, GetType().Name), this);
            }
        }

        public override void ProcessEvent(float deltaTime)
        {
            //This being blank is fine, because this is an instantaneous event, so we don't need to update it.
        }
    }
}
