/*
 * Plays a UI sound when an object carrying this component is clicked, using its snd field. The
 * static PlaySound plays the given sound only for objects that do not carry the component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Tower;

public class UISoundPlayOption : MonoBehaviour , IPointerClickHandler
{
    public string snd = "snd_ui_click";
    public bool playSnd = true;

	// Use this for initialization
	void Start () {
	
	}
	
    public void OnPointerClick(PointerEventData eventData)
    {
        CAudioManager.GetInstance().PlayEffect(this.snd);
    }

    public static void PlaySound(GameObject obj , string sound = "snd_ui_click")
    {
        if (obj == null)
        {
            return;
        }

        UISoundPlayOption opt = obj.GetComponent<UISoundPlayOption>();
        if (opt == null)
        {
            CAudioManager.GetInstance().PlayEffect(sound);
        }

        
    }
}
