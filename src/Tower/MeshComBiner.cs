using UnityEngine;

namespace Tower
{
    /// <summary>
    /// No behaviour: Start is empty.
    /// </summary>
    public class MeshComBiner : MonoBehaviour {

    	// Use this for initialization
    	void Start () {
    	}
    }
}
