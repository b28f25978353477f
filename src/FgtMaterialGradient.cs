/*
 * Tints the renderer's material each frame from a gradient sampled at elapsed time times
 * timeMultiplier, starting from a transparent black tint.
 */
using UnityEngine;

public class FgtMaterialGradient : BaseRecycleAbleEffect
{
    public Gradient Gradient;
    Color curColor;
    float time = 0;
    public float timeMultiplier = 1;

    protected override void doEffect()
    {
        GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0, 0, 0, 0));
    }

	void Update ()
	{
        time += Time.deltaTime * timeMultiplier;
        curColor = Gradient.Evaluate(time);
        GetComponent<Renderer>().material.SetColor("_TintColor", curColor);
    }

    public override void reset()
    {
        // Called through the base class on enable and destroy, so re-enabling replays the gradient
        // from its start.
        time = 0;
    }
}
