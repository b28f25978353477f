/*
 * BaseContainer's virtual getList and getMap return null unless overridden; BaseBin is the empty
 * base type that ConfigBean's lookups require of every row class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  

namespace Data.Containers
{
    public class  BaseContainer
    {
        public BaseContainer()
        {
            
        }

  	    public virtual System.Collections.IList getList()
  	    {
            return null;
  	    } 
	
	    public virtual System.Collections.IDictionary getMap()
        {
            return null;
        }
 
    }

    public class BaseBin
    {
        public BaseBin()
        {
            
        }
    }

}
