  /*
   * Keeps the t_topathletics_overserverBean table in memory, read from binary config into a list
   * in file order and a map keyed by t_id. loadDataFromBin must run before GetBin can find rows,
   * and each call clears and rebuilds both collections.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_topathletics_overserverContainer : BaseContainer
  {
	  private List<t_topathletics_overserverBean> list = new List<t_topathletics_overserverBean>();
	private Dictionary<int, t_topathletics_overserverBean> map = new Dictionary<int, t_topathletics_overserverBean>();
		
	  public System.Type BinType = typeof(t_topathletics_overserverBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		// Returns the live dictionary, the same one GetBin reads, not a copy.
		return map;
	  }
	  
	  public t_topathletics_overserverBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_topathletics_overserverBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_topathletics_overserverBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_topathletics_overserverBean instance = new t_topathletics_overserverBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // A repeated t_id makes Add throw after the row is already in the list, so
					 // the two collections can differ in count.
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_topathletics_overserverBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_topathletics_overserverBean).Name + ".bytes");   
		  }
		  // Called whether or not data was found, handing back the .bytes resource by name.
		  ResManager.Singleton.ReturnObj(      typeof(t_topathletics_overserverBean).Name  + ".bytes");
		}
   }
  }
