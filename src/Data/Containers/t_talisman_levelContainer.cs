  /*
   * Loads the t_talisman_levelBean table from binary config into a list in file order and a map
   * keyed by t_level, so each level maps to one row. GetBin takes a level number and finds nothing
   * until loadDataFromBin has filled the map.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_talisman_levelContainer : BaseContainer
  {
	  private List<t_talisman_levelBean> list = new List<t_talisman_levelBean>();
	private Dictionary<int, t_talisman_levelBean> map = new Dictionary<int, t_talisman_levelBean>();
		
	  public System.Type BinType = typeof(t_talisman_levelBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  /// <summary>
	  /// GetBin(10) returns the row whose t_level is 10; a level absent from the data is logged and
	  /// gives null.
	  /// </summary>
	  public t_talisman_levelBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_talisman_levelBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_talisman_levelBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_talisman_levelBean instance = new t_talisman_levelBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // A second row for the same level makes Add throw and the catch ends the
					 // load, leaving later rows unread.
					 map.Add(instance.t_level, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_talisman_levelBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_talisman_levelBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_talisman_levelBean).Name  + ".bytes");
		}
   }
  }
