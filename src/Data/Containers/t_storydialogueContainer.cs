  /*
   * Keeps the t_storydialogueBean rows in memory after loadDataFromBin decodes them from the
   * config bytes, in a list that follows file order and a map keyed by t_id. GetBin reads only the
   * map, so it finds nothing until the load has run.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_storydialogueContainer : BaseContainer
  {
	  private List<t_storydialogueBean> list = new List<t_storydialogueBean>();
	private Dictionary<int, t_storydialogueBean> map = new Dictionary<int, t_storydialogueBean>();
		
	  public System.Type BinType = typeof(t_storydialogueBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  /// <summary>
	  /// Returns null, after logging, for any id not in the map.
	  /// </summary>
	  public t_storydialogueBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_storydialogueBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  // Clearing first lets a second call replace the table instead of appending to it or
	   	  // failing on keys already present.
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_storydialogueBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_storydialogueBean instance = new t_storydialogueBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_storydialogueBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_storydialogueBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_storydialogueBean).Name  + ".bytes");
		}
   }
  }
