/*
 * Parameter bag holding a root object, hang-point type, object list and a count that defaults to
 * five.
 */
using Tower;
using System.Collections.Generic;
using UnityEngine;

/**
 * 怪物挂点数据
 * */
public class HangPointData : IParam
{
    public GameObject m_rootObj = null;
    public EHangPointType m_type;
    public List<GameObject> m_list = new List<GameObject>();
    public int m_num = 5;
}
