  /*
   * Decodes the t_talentBean table from config bytes into a list in file order and a map keyed by
   * t_id; GetBin serves rows from the map. Nothing is available until loadDataFromBin runs, and
   * each call of it rebuilds both collections from scratch.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_talentContainer : BaseContainer
  {
	  private List<t_talentBean> list = new List<t_talentBean>();
	private Dictionary<int, t_talentBean> map = new Dictionary<int, t_talentBean>();
		
	  public System.Type BinType = typeof(t_talentBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_talentBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  // Unknown ids are logged and answered with null rather than an exception.
		  Debug.LogError("can not find Bin > t_talentBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_talentBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_talentBean instance = new t_talentBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_talentBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_talentBean).Name + ".bytes");   
		  }
		  // Runs on both branches, so the .bytes resource is handed back even when no data was
		  // found.
		  ResManager.Singleton.ReturnObj(      typeof(t_talentBean).Name  + ".bytes");
		}
   }
  }
