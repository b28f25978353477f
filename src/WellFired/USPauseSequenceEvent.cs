using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Pause uSequence")]
    [USequencerEvent("Sequence/Pause uSequence")]
	[USequencerEventHideDuration]
    public class USPauseSequenceEvent : USEventBase
    {
        public USSequencer sequence;

#if UNITY_EDITOR
		public USPauseSequenceEvent()
		{
        	// You can set this to false if you don't want the default track and the ability to have multiple tracks.
            DisableTracks = false;
        }
#endif

        public override void FireEvent()
        {
			if(!sequence)
				Debug.LogWarning("No sequence for USPauseSequenceEvent : " + name, this);
			
			if(sequence)
				sequence.Pause();
        }

        public override void ProcessEvent(float deltaTime)
        {
            //This being blank is fine, because this is an instantaneous event, so we don't need to update it.
        }
    }
}
