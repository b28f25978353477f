using UnityEngine;

namespace WellFired
{
    [USequencerFriendlyName("Spawn Prefab")]
    [USequencerEvent("Spawn/Spawn Prefab")]
	[USequencerEventHideDuration]
    public class USSpawnPrefabEvent : USEventBase
    {
        public GameObject spawnPrefab;
        public Transform spawnTransform;

#if UNITY_EDITOR
		public USSpawnPrefabEvent()
        {
            // You can set this to false if you don't want the default track and the ability to have multiple tracks.
            DisableTracks = false;
        }
#endif 

        public override void FireEvent()
        {
            if (!spawnPrefab)
            {
                Debug.Log("Attempting to spawn a prefab, but you haven't given a prefab to the event from USSpawnPrefabEvent::FireEvent");
                return;
            }

            if (spawnTransform)
            {
                Object.Instantiate(spawnPrefab, spawnTransform.position, spawnTransform.rotation);
            }
            else
            {
                Object.Instantiate(spawnPrefab, Vector3.zero, Quaternion.identity);
            }
        }

        public override void ProcessEvent(float deltaTime)
        {
            //This being blank is fine, because this is an instantaneous event, so we don't need to update it.
        }
    }
}
