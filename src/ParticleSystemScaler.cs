/*
 * Scales a hierarchy's particle systems, and optionally its transform, through SetScale or by
 * editing scale. Awake records each system's start size, speed and gravity. Each change sets them
 * to those recorded values times the new scale, then restarts the object so the change shows.
 * preScale holds the last applied scale so changeScale receives the ratio.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleData
{
    public float startSize = 1;
    public float startSpeed = 1;
    public float gravityModifier = 1;
}

public class ParticleSystemScaler : MonoBehaviour
{

    private ParticleSystem[] particles;
    private float startSpeed;
    public float scale = 1.0f;
    private float preScale = 1.0f;
    public bool scaleTransform = true;
    private List<ParticleData> particleData = new List<ParticleData>();

    void Update()
    {
        // Polling lets scale be edited in the Inspector; values of zero or below are not applied
        // on this path.
        if (scale != preScale && scale > 0)
        {
            changeScale(scale / preScale);
            preScale = scale;
        }
    }

    void Awake()
    {
        // 记录下特效原始存在
        particles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
        if (particles != null)
        {
            for (int i = 0; i < particles.Length; ++i)
            {
                ParticleData data = new ParticleData();
                data.startSize = particles[i].startSize;
                // The defaults are 1, so *= stores the system's own value, the same as direct
                // assignment.
                data.startSpeed *= particles[i].startSpeed;
                data.gravityModifier *= particles[i].gravityModifier;
                particleData.Add(data);
            }
        }
    }

    public void SetScale(float scale)
    {
        this.scale = scale;
        changeScale(scale / preScale);
        preScale = scale;
    }
    // 重置粒子参数，按原始数据与上次缩放比例还原
    void ResetParticleScale()
    {
        // 重置一下particle水平，后面再放大特效
        if (particles != null && scale > 0.001f)
        {
            for (int i = 0; i < particles.Length; ++i)
            {
                // Divides recorded values by the previous scale, e.g. size 2 with preScale 2 gives
                // 1. changeScale then overwrites these with the recorded value times scale.
                particles[i].startSize = particleData[i].startSize / preScale;
                particles[i].startSpeed = particleData[i].startSpeed / preScale;
                particles[i].gravityModifier = particleData[i].gravityModifier / preScale;
            }
        }
    }

    private void changeScale(float doScale)
    {
        ResetParticleScale();

        if (scaleTransform)
        {
            // doScale * preScale equals the new scale, e.g. 0.5 / 1 * 1 = 0.5, so the transform
            // gets an absolute scale, not a compounded one.
            gameObject.transform.localScale = new Vector3(doScale * preScale, doScale * preScale, doScale * preScale);
        }

        // 放大特效
        if (particles != null)
        {
            for (int i = 0; i < particles.Length; ++i)
            {
                particles[i].startSize = particleData[i].startSize * scale;
                particles[i].startSpeed = particleData[i].startSpeed * scale;
                particles[i].gravityModifier = particleData[i].gravityModifier * scale;

            }
        }

        // Toggling an active object off and on restarts its particle systems so the new start
        // values apply; an inactive object is left alone.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
            gameObject.SetActive(true);
        }
    }
}
