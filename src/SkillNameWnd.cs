/*
 * Shows a floating skill-name banner for a skill id string. The first number of a '+'-separated id
 * picks a t_skill_btnBean row, whose sprites fill a banner taken from a pool of clones of the
 * "WindowContent/skill" template. Each ShowSkill cancels the pending closes of banners still
 * showing and starts closing them. It then pops the new banner in with a 0.1s scale, raises it 40
 * units over 0.46s and closes it after 1.5s. Closing shrinks the banner over 0.2s, then hides it
 * and resets its position so it can be reused.
 */
using System.Collections.Generic;
using UnityEngine;
using Tower;
using Data.Beans;
using DG.Tweening;
using UnityEngine.UI;

public class SkillNameWnd : MonoBehaviour
{
	private ZUIImage m_imgBg; 
	private ZUIImage m_imgName;
	private GameObject m_go;
	private ulong m_timerId;
	private Vector3 m_startLocalPos;
	private Vector3 m_targetPos;
	private static SkillNameWnd m_instance = null;
	/// <summary>
	/// Maps an id string to its table id; only strings that split into two or more numbers are
	/// stored, so a single-number id never shows a banner.
	/// </summary>
	private Dictionary<string, int> m_skillMap = new Dictionary<string, int>();
	//显示中的法宝预设体<法宝预设， timerId(delay开始存储下的唯一id)（回调停止delay时，根据这个id移除物体）>
	private Dictionary<GameObject, ulong> m_showingObjMap = new Dictionary<GameObject, ulong>();
	//法宝预设体列表
	private List<GameObject> m_skillObjList = new List<GameObject>();
	public static SkillNameWnd GetInstance()
	{
		return m_instance;
	}
	void Awake()
	{
		m_instance = this;
		m_go = transform.Find("WindowContent/skill").gameObject;
		m_imgBg = transform.Find("WindowContent/skill/bj_image").GetComponent<ZUIImage>();
		m_imgName = transform.Find("WindowContent/skill/name_image").GetComponent<ZUIImage>();

		// The template is hidden before cloning so the clones start inactive, which _GetShowGo
		// reads as free.
		m_go.SetActive(false);
		m_startLocalPos = m_go.transform.localPosition;
		m_targetPos = new Vector3(m_startLocalPos.x, m_startLocalPos.y + 40, m_startLocalPos.z);

		//法宝预设体克隆2个
		for (int i=0; i<2; i++)
		{
			GameObject obj = _InstantiateObj();
			m_skillObjList.Add(obj);
		}
	}
	private GameObject _InstantiateObj()
    {
		GameObject obj = GameObject.Instantiate(m_go.gameObject);
		obj.transform.SetParent(m_go.transform.parent, false);
		return obj;
    }

	/// <summary>
	/// A banner still playing its 0.2s close tween is active, so a quick second call may add a new
	/// clone rather than reuse it.
	/// </summary>
	private GameObject _GetShowGo(){
		//遍历预设体列表，找到未激活的预设体，退出循环
		GameObject showGo = null;
		for(int i=0;i<m_skillObjList.Count;i++){
			if(!m_skillObjList[i].gameObject.activeSelf){
				showGo = m_skillObjList[i];
				break;
			}
		}
		//如果没有找到，说明预设体不够用，先克隆一个预设体在m_skillObjList中，返回预设体
		if(showGo == null)
		{
			showGo = _InstantiateObj();
			m_skillObjList.Add(showGo);
		}
		return showGo;
    }

	public void ShowSkill(string skillId)
	{
		if(this.gameObject == null) return;
		//根据传入的skillId分割对应的t_skill_btnBean表ID,并且存储对应的<skillId => t_skill_btnBean表ID>
		if (!m_skillMap.ContainsKey(skillId))
		{
			int[] ids = StringExtend.SplitToNumberArr(skillId, '+');
			if (ids.Length >= 2) //说明这是玩法技能按钮
			{
				m_skillMap.Add(skillId, ids[0]);
			}
		}
		int id = -1;
		bool success = m_skillMap.TryGetValue(skillId, out id);
		if(!success) return;
       //根据t_skill_btnBean表ID获取表项
		t_skill_btnBean t = ConfigBean.getBean<t_skill_btnBean, int>(id);
		//如果为空或者资产包名为空 就返回 不显示法宝名称
		if (t == null || t.t_ui_pack.Equals(string.Empty)) return;
		GameObject go = _GetShowGo();
		if(go == null)
			return;
		//显示中的法宝预设体<法宝预设， timerId(delay开始存储下的唯一id)（回调停止delay时，根据这个id移除物体）>
		foreach (var kv in m_showingObjMap)
		{
			// Each pending 1.5s close is cancelled and the close starts now; its completion later
			// removes the entry from a map already cleared, which does nothing.
			CTimerManager.GetInstance().RemoveId(kv.Value, false);
			_CloseCurShow(kv.Key);
		}
		m_showingObjMap.Clear();
		ZUIImage bg = go.transform.Find("bj_image").GetComponent<ZUIImage>();
		ZUIImage name = go.transform.Find("name_image").GetComponent<ZUIImage>();
		LuaUITools.SetImageSprite(bg, t.t_skill_floatback, t.t_ui_pack);
		LuaUITools.SetImageSprite(name, t.t_skill_signature, t.t_ui_pack);
		Debuger.Log("显示技能名称", skillId, t.t_skill_signature);
		// The object is active from the start of the 0.1s scale tween.
		go.SetActive(true);
		// The target scale is 1 because a closed clone was left at scale 0.
		go.transform.DOScale(1, 0.1f).OnComplete(() =>
		{
			go.SetActive(true);
		}).SetEase(Ease.InOutBounce);
		go.transform.DOLocalMove(m_targetPos, 0.46f).OnComplete(() =>
		{
		});
		// The delay id is stored so the next ShowSkill can cancel this close early.
		ulong id1 = CTimerManager.GetInstance().AddDelay(1.5f, this, (param) =>
		{
			_CloseCurShow(go);
		});
		m_showingObjMap.Add(go, id1);
    }
	private void _CloseCurShow(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		go.transform.DOScale(0, 0.2f).OnComplete(() =>
		{
			//修改显示状态，并且恢复物体原状态
			go.SetActive(false);
			// The position is reset so the next 40-unit rise starts from the template's place.
			go.transform.localPosition = m_startLocalPos;
			//map移除
			m_showingObjMap.Remove(go);
		}).SetEase(Ease.InOutBounce);
	}
}
