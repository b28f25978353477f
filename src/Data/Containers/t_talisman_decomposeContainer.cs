  /*
   * Loads the t_talisman_decomposeBean table from binary config into a list in file order and a
   * map keyed by t_Decomposepose_level rather than by an id. GetBin therefore takes that level
   * value, and returns nothing until loadDataFromBin has run.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_talisman_decomposeContainer : BaseContainer
  {
	  private List<t_talisman_decomposeBean> list = new List<t_talisman_decomposeBean>();
	private Dictionary<int, t_talisman_decomposeBean> map = new Dictionary<int, t_talisman_decomposeBean>();
		
	  public System.Type BinType = typeof(t_talisman_decomposeBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  /// <summary>
	  /// For example GetBin(5) returns the row whose t_Decomposepose_level is 5, or logs and
	  /// returns null if none was loaded.
	  /// </summary>
	  public t_talisman_decomposeBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  Debug.LogError("can not find Bin > t_talisman_decomposeBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_talisman_decomposeBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_talisman_decomposeBean instance = new t_talisman_decomposeBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // Two rows with the same level make Add throw; loading stops in the catch
					 // with the second row in the list only.
					 map.Add(instance.t_Decomposepose_level, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_talisman_decomposeBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_talisman_decomposeBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_talisman_decomposeBean).Name  + ".bytes");
		}
   }
  }
