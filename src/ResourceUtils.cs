using UnityEngine;

public static class ResourceUtils
{
    /// <summary>
    /// Component T on the node reached from root by the child indices of childPath (root itself for
    /// none). When that walk fails, or the node is not called name, the node is looked up by name
    /// (a path under root, else any descendant with that name).
    /// </summary>
    public static T GetComponent<T>(Transform root, int[] childPath, string name) where T : Component
    {
        Transform node = root;
        if (childPath != null)
        {
            for (int i = 0; i < childPath.Length && node != null; i++)
            {
                node = childPath[i] >= 0 && childPath[i] < node.childCount ? node.GetChild(childPath[i]) : null;
            }
        }
        if (!string.IsNullOrEmpty(name))
        {
            string nodeName = name.Substring(name.LastIndexOf('/') + 1);
            if (node == null || node.name != nodeName)
            {
                node = root.Find(name);
                if (node == null)
                {
                    node = findByName(root, nodeName);
                }
            }
        }
        return node != null ? node.GetComponent<T>() : null;
    }

    static Transform findByName(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = findByName(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
