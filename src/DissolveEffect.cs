/*
 * Lowers the renderer material's _DissolvePower each frame, after an optional delay, until the
 * value drops below EndThreshold.
 */
using UnityEngine;
using System.Collections;

public class DissolveEffect : MonoBehaviour {

	public float DissolveSpeed = 0.2f;
    public float DissolveDelay;
	public float EndThreshold = 0.2f;

	Coroutine mCoroutineID;
	float mSliceAmount;
	bool mDissolving;

	void Start ()
    {
        if (DissolveDelay > 0)
        {
            Invoke("onDissovlve",DissolveDelay);
        }
        else
            onDissovlve();
    }

    void onDissovlve()
    {
        mDissolving = true;
        mCoroutineID = StartCoroutine(onCoroutine ());
    }

    IEnumerator onCoroutine ()
    {
        while (mDissolving)
        {
            // mSliceAmount starts at 0 and only falls, so the value written below is 0.65 plus a
            // fixed positive factor times a growing negative amount.
            mSliceAmount -= Time.deltaTime * DissolveSpeed;

            transform.GetComponent<Renderer>().material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * mSliceAmount);

            // Reads the value back from the material for the stop test; the loop ends after the
            // frame in which it drops below EndThreshold.
            if (GetComponent<Renderer>().material.GetFloat("_DissolvePower") < EndThreshold)
                mDissolving = false;

            yield return null;
        }
    }

	void OnDestroy()
	{
		if (mCoroutineID != null)
			StopCoroutine (mCoroutineID);
	}
}
