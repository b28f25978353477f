using UnityEngine;

/// <summary>
/// Base of the game's own MonoBehaviours: the engine messages as virtual methods, so subclasses
/// override them.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
    public virtual void Awake() { }

    public virtual void Update() { }

    public virtual void FixedUpdate() { }

    public virtual void OnApplicationPause(bool paused) { }

    public virtual void OnLevelWasLoaded(int level) { }

    protected virtual void OnDestroy() { }
}
