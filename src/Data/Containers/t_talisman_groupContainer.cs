  /*
   * Reads the t_talisman_groupBean table from binary config into a list in file order and a map
   * keyed by the string t_id. Unlike the int-keyed containers, its GetBin takes a string, and
   * lookups find nothing until loadDataFromBin runs.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_talisman_groupContainer : BaseContainer
  {
	  private List<t_talisman_groupBean> list = new List<t_talisman_groupBean>();
	private Dictionary<string, t_talisman_groupBean> map = new Dictionary<string, t_talisman_groupBean>();
		
	  public System.Type BinType = typeof(t_talisman_groupBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  /// <summary>
	  /// A null key makes ContainsKey throw ArgumentNullException instead of reaching the null
	  /// return.
	  /// </summary>
	  public t_talisman_groupBean GetBin(string key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_talisman_groupBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_talisman_groupBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_talisman_groupBean instance = new t_talisman_groupBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // A null or repeated t_id makes Add throw, which ends the load in the catch
					 // below.
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_talisman_groupBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_talisman_groupBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_talisman_groupBean).Name  + ".bytes");
		}
   }
  }
