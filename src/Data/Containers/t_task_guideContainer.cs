  /*
   * Reads the t_task_guideBean table from config bytes into a list in file order and a map keyed
   * by t_task_id, not by a row id of its own. GetBin takes that task id and returns nothing until
   * loadDataFromBin has run.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_task_guideContainer : BaseContainer
  {
	  private List<t_task_guideBean> list = new List<t_task_guideBean>();
	private Dictionary<int, t_task_guideBean> map = new Dictionary<int, t_task_guideBean>();
		
	  public System.Type BinType = typeof(t_task_guideBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_task_guideBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  // A task id with no row is logged and gives null.
		  Debug.LogError("can not find Bin > t_task_guideBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_task_guideBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_task_guideBean instance = new t_task_guideBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 // Each task id may appear once; a repeat throws on Add and the catch stops
					 // the load there.
					 map.Add(instance.t_task_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_task_guideBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_task_guideBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_task_guideBean).Name  + ".bytes");
		}
   }
  }
