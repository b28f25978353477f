  /*
   * Holds the t_storeBean table in memory, read from binary config data by loadDataFromBin and
   * exposed both as a list in file order and as a map keyed by t_id. Both collections stay empty
   * until that load runs, and GetBin looks rows up in the map.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_storeContainer : BaseContainer
  {
	  private List<t_storeBean> list = new List<t_storeBean>();
	private Dictionary<int, t_storeBean> map = new Dictionary<int, t_storeBean>();
		
	  public System.Type BinType = typeof(t_storeBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  /// <summary>
	  /// A missing key logs an error and yields null, so callers must check the result.
	  /// </summary>
	  public t_storeBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_storeBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_storeBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_storeBean instance = new t_storeBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // A repeated t_id makes Add throw; the catch stops the load with that row in
					 // the list but not the map.
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_storeBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_storeBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_storeBean).Name  + ".bytes");
		}
   }
  }
