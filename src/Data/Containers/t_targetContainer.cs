  /*
   * Keeps the t_targetBean table, read from binary config by loadDataFromBin, as a list in file
   * order and a map keyed by t_id. GetBin reads the map, so lookups succeed only after the load,
   * and a reload replaces both collections.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_targetContainer : BaseContainer
  {
	  private List<t_targetBean> list = new List<t_targetBean>();
	private Dictionary<int, t_targetBean> map = new Dictionary<int, t_targetBean>();
		
	  public System.Type BinType = typeof(t_targetBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_targetBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  // Missing ids are reported through the log and answered with null.
		  Debug.LogError("can not find Bin > t_targetBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_targetBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 // Stops when Available returns 0; the data holds records back to back with no
				 // leading count.
				 while (stream.Available() != 0)
				 {
				 
					 t_targetBean instance = new t_targetBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_targetBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_targetBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_targetBean).Name  + ".bytes");
		}
   }
  }
