  /*
   * Loads the t_topathletics_featsrewardBean table from binary config into a list kept in file
   * order and a map keyed by t_id. GetBin answers from the map once loadDataFromBin has run;
   * before that, and for any row a failed read did not reach, lookups return null.
   */
  namespace Data.Containers {
  using System.Collections;
  using System.Collections.Generic;
  using Data.Beans;
  using UnityEngine;
  using SDK;
  using System;

  public class t_topathletics_featsrewardContainer : BaseContainer
  {
	  private List<t_topathletics_featsrewardBean> list = new List<t_topathletics_featsrewardBean>();
	private Dictionary<int, t_topathletics_featsrewardBean> map = new Dictionary<int, t_topathletics_featsrewardBean>();
		
	  public System.Type BinType = typeof(t_topathletics_featsrewardBean);
	

	  public override System.Collections.IList getList()
	  {
		return list;
	  }
	
	  public override System.Collections.IDictionary getMap()
	  {
		return map;
	  }
	  
	  public t_topathletics_featsrewardBean GetBin(int key){
		  if(map.ContainsKey(key)){
			  return map[key];
		  }
		  // A missing id logs an error and returns null rather than throwing.
		  Debug.LogError("can not find Bin > t_topathletics_featsrewardBean, id > " + key);
		  return null;
	  }
		
	  public void loadDataFromBin()
	  {
	   	  list.Clear();
	   	  map.Clear();
	   	  
	   	  byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_topathletics_featsrewardBean).Name);
		  if(bytes != null){
			  DataInputStream stream = new DataInputStream(bytes);
			  try
			  {
				 while (stream.Available() != 0)
				 {
				 
					 t_topathletics_featsrewardBean instance = new t_topathletics_featsrewardBean();
					 instance.LoadData(stream);
					 list.Add(instance);
					 map.Add(instance.t_id, instance);
						
				 }
			  }
			  catch (System.Exception ex) {
				 // The exception is logged with the table name and not rethrown, so the caller
				 // cannot tell a partial load from a full one.
				 Debuger.Err("import data error: " + ex.ToString(), typeof(t_topathletics_featsrewardBean).Name);  
			  }
			  stream.Close();
		  }else{
			  Debuger.Err("找不到配置数据：" + typeof(t_topathletics_featsrewardBean).Name + ".bytes");   
		  }
		  ResManager.Singleton.ReturnObj(      typeof(t_topathletics_featsrewardBean).Name  + ".bytes");
		}
   }
  }
