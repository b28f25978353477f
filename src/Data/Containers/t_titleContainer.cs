  /*
   * Decodes the t_titleBean table from config bytes into a list in file order and a map keyed by
   * t_title_id. GetBin looks rows up by that title id and only finds them after loadDataFromBin
   * has run.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_titleContainer : BaseContainer
  {
	  private List<t_titleBean> list = new List<t_titleBean>();
	private Dictionary<int, t_titleBean> map = new Dictionary<int, t_titleBean>();
		
	  public System.Type BinType = typeof(t_titleBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_titleBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  // Any title id not loaded is logged as an error and gives null.
		  Debug.LogError("can not find Bin > t_titleBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_titleBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_titleBean instance = new t_titleBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // A duplicate t_title_id throws here; the caught exception ends loading, and
					 // that row stays in the list without a map entry.
					 map.Add(instance.t_title_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_titleBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_titleBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_titleBean).Name  + ".bytes");
		}
   }
  }
