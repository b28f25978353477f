/*
 * Sends player feedback as a form POST, together with role details, server details and channel.
 * The configured address, when present, replaces the default in url and is kept for later calls.
 * The request runs as a coroutine on CoroutineManager, and a tip reports the result.
 */
using UnityEngine;
using System.Collections;

using Data.Beans;
using Tower;

public class PlayerTickling
{
	static PlayerTickling instance = null;
    private string url = "http://feedback.example:17951/v1/feedback/";//没配表就用这个

	private PlayerTickling()
	{}

	public static PlayerTickling GetInstance() 
	{
		if (instance == null)
			instance = new PlayerTickling();
		return instance;
	}

	public void UploadingTickling(string tickling, int servicesId, string servicesName) 
	{
        // The address is read again on every upload, so a config change takes effect on the next
        // call.
        t_globalBean _g_global = ConfigBean.getBean<t_globalBean, int>(10375);
        if(_g_global != null)
        {
            url = _g_global.t_string_param;
        }
		CoroutineManager.Singleton.StartCoroutine(CUploadingTickling(tickling, servicesId, servicesName));
	}

	private IEnumerator CUploadingTickling(string tickling, int servicesId, string servicesName) 
	{
		string role_id = CRole.GetInstance().GetRoleId();
		string role_name = CRole.GetInstance().GetName();
		int role_level = CRole.GetInstance().GetLevel();
		int vip_level = CRole.GetInstance().GetVipLevel();
		string content = tickling;
		int commit_at = 0;
		// Milliseconds are divided as a float and then truncated to whole seconds.
		commit_at = (int)(TimeUtils.currentMilliseconds() / 1000f);
		WWWForm form = new WWWForm();
        // Integer division, so a services id of 2015 gives area 2.
        form.AddField("area_id", servicesId / 1000);
        form.AddField("area_name", "自己搞拿不到数据");
		form.AddField("server_id", servicesId);
		form.AddField("server_name", servicesName);
		form.AddField("role_id", role_id);
		form.AddField("role_name", role_name);
		form.AddField("channel", SDKManager.Singleton.GetChannelType());
		form.AddField("role_level", role_level);
		form.AddField("vip_level", vip_level);
		form.AddField("register_at", -1);
		form.AddField("commit_at", commit_at);
		form.AddField("content", content);
		WWW getData = new WWW(url, form);
		yield return getData;
		Debug.Log(getData.url);
		// Any error text counts as failure and shows tip type 1; otherwise tip type 2 shows the
		// language entry text.
		if(getData.error != null){
			Debug.Log(getData.error);
            LuaBrigde.GetInstance().ShowTip(1, "提交失败");
		}else{
			Debug.Log(getData.text);
            string msg = ConfigBean.getBean<t_languageBean, int>(138001).t_content;
            LuaBrigde.GetInstance().ShowTip(2, msg);
		}
	}

}
