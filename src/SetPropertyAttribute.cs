/*
 * An attribute that tags a serialized field with a name and carries a settable IsDirty flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPropertyAttribute : PropertyAttribute
{

    public SetPropertyAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }

    public bool IsDirty { get; set; }
}
