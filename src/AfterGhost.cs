/*
 * Draws up to four fading after-images of the object by passing shader parameters to every
 * renderer material under it, and never spawns copies. OnEnable collects the materials.
 * DoAfterImage starts a run and EndAfterImage clears it. While a run is active, Update writes the
 * object's position into a ring of four slots at each spaceTime interval. For each slot it sends
 * the shader the offset from the current position and an alpha that fades over tweenTime.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class AfterGhost : MonoBehaviour {
    private float nextTime = 0;
    private bool doing = false;
    private float passedTime = 0;
    private int nowIdx = 0;

    /// <summary>
    /// Filled only in OnEnable, so renderers added later while the object stays enabled get no
    /// after-image parameters.
    /// </summary>
    private List <Material> mats = new List<Material>();

    public float spaceTime = 0.1f;
    public float tweenTime = 1f;

    /// <summary>
    /// A ring of four slots that matches the shader properties _Offset0 to _Offset3 and _Alpha0 to
    /// _Alpha3; a begin time of -1 marks a slot as unused.
    /// </summary>
    private Vector3[] posArr = new Vector3[4];
    private float[] beginTimeArr = new float[4];
    void OnEnable() {
        mats.Clear();
        SkinnedMeshRenderer[] smrArr = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer smr in smrArr) {
            mats.Add(smr.material);
        }
        MeshRenderer[] mrArr = this.gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer mr in mrArr) {
            mats.Add(mr.material);
        }
    }

    /// <summary>
    /// Marks all four slots unused so no stale positions show before the ring fills again.
    /// </summary>
    public void DoAfterImage() {
        doing = true;
        nowIdx = 0;
        nextTime = 0;
        passedTime = 0;
        beginTimeArr[0] = -1f;
        beginTimeArr[1] = -1f;
        beginTimeArr[2] = -1f;
        beginTimeArr[3] = -1f;
        foreach (Material mat in mats) {
            mat.SetFloat("_OffTgl", 1f);
        }
    }

    /// <summary>
    /// Sets every offset and alpha to zero so the shader shows nothing even with no further Update
    /// call.
    /// </summary>
    public void EndAfterImage() {
        doing = false;
        foreach (Material mat in mats) {
            mat.SetVector("_Offset0", Vector4.zero);
            mat.SetVector("_Offset1", Vector4.zero);
            mat.SetVector("_Offset2", Vector4.zero);
            mat.SetVector("_Offset3", Vector4.zero);
            mat.SetFloat("_Alpha0", 0);
            mat.SetFloat("_Alpha1", 0);
            mat.SetFloat("_Alpha2", 0);
            mat.SetFloat("_Alpha3", 0);
            beginTimeArr[0] = -1f;
            beginTimeArr[1] = -1f;
            beginTimeArr[2] = -1f;
            beginTimeArr[3] = -1f;
            mat.SetFloat("_OffTgl", 0);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!doing) {
            return;
        }
        // Ends a run by itself after 30 seconds of accumulated frame time.
        if (passedTime > 30.0f) {
            EndAfterImage();
            return;
        }
        passedTime += Time.deltaTime;
        if (passedTime >= nextTime) {
            nextTime += spaceTime;
            posArr[nowIdx] = this.transform.position;
            // The slot's fade starts at the next capture time. With spaceTime 0.1 and tweenTime 1,
            // the first capture starts at 0.1, and at passedTime 0.6 its alpha is 1 - 0.5 = 0.5.
            beginTimeArr[nowIdx] = nextTime;
            nowIdx += 1;
            if (nowIdx >= 4) {
                nowIdx = 0;
            }
        }
        for (int i = 0; i < 4; i++) {
            float alpha = 1 - (passedTime - beginTimeArr[i])/tweenTime;
            if (beginTimeArr[i] < 0) {
                alpha = 0;
            }
            foreach (Material mat in mats) {
                // The offset is recomputed every frame, so a ghost stays at its captured world
                // position while the object moves on.
                mat.SetVector("_Offset" + i, posArr[i] - this.transform.position);
                mat.SetFloat("_Alpha" + i, alpha);
            }
        }
	}
}
