using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("stop uSequence")]
    [USequencerEvent("Sequence/Stop uSequence")]
	[USequencerEventHideDuration]
    public class USStopSequenceEvent : USEventBase
    {
        public USSequencer sequence;

#if UNITY_EDITOR
		public USStopSequenceEvent()
        {
            // You can set this to false if you don't want the default track and the ability to have multiple tracks.
            DisableTracks = false;
        }
#endif 

        public override void FireEvent()
        {
			if(!sequence)
				Debug.LogWarning("No sequence for USstopSequenceEvent : " + name, this);
			
			//Note, this is not to destroy the object, as that would be a very bad idea, (think back if the event is present in skipped
			//sequence next time) - but to stop the sequence from doing anything in future.
			if(sequence)
				sequence.Stop();
        }

        public override void ProcessEvent(float deltaTime)
        {
            //This being blank is fine, because this is an instantaneous event, so we don't need to update it.
        }
    }
}
