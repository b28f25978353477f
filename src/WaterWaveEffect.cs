using UnityEngine;

/// <summary>
/// Water-wave image effect on the main camera, switched by CGameCameraCtl.ToggleWaveEffect
/// through enabled. It only draws, so it holds nothing of its own.
/// </summary>
public class WaterWaveEffect : MonoBehaviour
{
}
