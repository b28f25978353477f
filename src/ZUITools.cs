/*
 * Small static helpers for UI text: rich-text colouring, deep copying by serialization and
 * forwarding text resizing.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine.UI;
public class ZUITools
{
	public static string StringSetColor(string content,Color color)
	{
		return string.Format("<color=\"{0}\">{1}</color>",ColorToString(color),content);
	}
	public static string ColorToString(Color color){
		// Alpha is dropped and channels truncate to lowercase hex: Color(1, 0.5, 0) gives #ff7f00.
		string s = "#";
		s += ((int)(color.r * 255)).ToString("x2");
		s += ((int)(color.g * 255)).ToString("x2");
		s += ((int)(color.b * 255)).ToString("x2");
		return s;
	}

	/// <summary>
	/// Copy the specified orgObject.
	/// </summary>
	/// <param name="orgObject">Org object.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T Copy<T>(T orgObject)
	{
		using (Stream objectStream = new MemoryStream())
		{
			System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
			// Round-trips through BinaryFormatter for a deep copy; T's object graph must be
			// serializable or Serialize throws.
			formatter.Serialize(objectStream, orgObject);
			objectStream.Seek(0, SeekOrigin.Begin);
			return (T)formatter.Deserialize(objectStream);
		}
	}

    public static void FixTextBoundsToItsContent(Text txt,bool doWidth=true,bool doHeight=true,float space=0.0f)
    {
        // Passes the flags and spacing straight to the Text's FixWithContentText.
        txt.FixWithContentText(doWidth,doHeight,space);
    }
    
}
