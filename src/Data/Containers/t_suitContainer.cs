  /*
   * Reads the t_suitBean table from binary config data and keeps it as a list in file order plus a
   * map keyed by t_suit_id. GetBin looks up that suit id and answers only after loadDataFromBin
   * has filled the map.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_suitContainer : BaseContainer
  {
	  private List<t_suitBean> list = new List<t_suitBean>();
	private Dictionary<int, t_suitBean> map = new Dictionary<int, t_suitBean>();
		
	  public System.Type BinType = typeof(t_suitBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_suitBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_suitBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_suitBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_suitBean instance = new t_suitBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // Keyed on t_suit_id; a duplicate throws and ends the load through the catch
					 // below.
					 map.Add(instance.t_suit_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_suitBean).Name);  
			  }
			  // Reached after a caught error as well, since the catch does not rethrow.
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_suitBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_suitBean).Name  + ".bytes");
		}
   }
  }
