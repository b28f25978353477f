  /*
   * Turns the t_talismanBean config bytes into in-memory rows, stored in a list in file order and
   * a map keyed by t_id for GetBin. loadDataFromBin fills both and must run before any lookup
   * succeeds.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_talismanContainer : BaseContainer
  {
	  private List<t_talismanBean> list = new List<t_talismanBean>();
	private Dictionary<int, t_talismanBean> map = new Dictionary<int, t_talismanBean>();
		
	  public System.Type BinType = typeof(t_talismanBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_talismanBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_talismanBean, id > " + key);
		  // Null, after an error log, means the id was not loaded.
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_talismanBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_talismanBean instance = new t_talismanBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_talismanBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_talismanBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_talismanBean).Name  + ".bytes");
		}
   }
  }
