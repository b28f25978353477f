  /*
   * Loads the t_tiredBean table from binary config into a list in file order and a map keyed by
   * t_id, which GetBin uses for lookups. Both are empty until loadDataFromBin runs, and each run
   * clears and refills them.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_tiredContainer : BaseContainer
  {
	  private List<t_tiredBean> list = new List<t_tiredBean>();
	private Dictionary<int, t_tiredBean> map = new Dictionary<int, t_tiredBean>();
		
	  public System.Type BinType = typeof(t_tiredBean);
	

	  public override System.Collections.IList getList()
	  {
		// Returns the list field itself; callers that keep it see it emptied and refilled on
		// reload.
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_tiredBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_tiredBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_tiredBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_tiredBean instance = new t_tiredBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_tiredBean).Name);  
			  }
			  stream.Close();
		  }else{
			  // Missing data is only logged; the list and map stay empty after the clear above.
			  Debuger.Err("找不到配置数据：" + typeof(t_tiredBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_tiredBean).Name  + ".bytes");
		}
   }
  }
