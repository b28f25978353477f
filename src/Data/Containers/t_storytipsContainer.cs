  /*
   * Loads the t_storytipsBean table from binary config into a list kept in file order and a map
   * keyed by t_id, then serves rows by id through GetBin. loadDataFromBin must run first; before
   * that both collections are empty.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_storytipsContainer : BaseContainer
  {
	  private List<t_storytipsBean> list = new List<t_storytipsBean>();
	private Dictionary<int, t_storytipsBean> map = new Dictionary<int, t_storytipsBean>();
		
	  public System.Type BinType = typeof(t_storytipsBean);
	

	  /// <summary>
	  /// Hands out the list field itself, not a snapshot; a later loadDataFromBin clears it in
	  /// place.
	  /// </summary>
	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_storytipsBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_storytipsBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_storytipsBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 // Records sit back to back with no count in front; reading stops once Available
				 // returns 0.
				 while (stream.Available() != 0)
				 {
				 
					 t_storytipsBean instance = new t_storytipsBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_storytipsBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_storytipsBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_storytipsBean).Name  + ".bytes");
		}
   }
  }
