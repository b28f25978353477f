using UnityEngine;
using SimpleJSON;

/// <summary>
/// 文件条目
/// </summary>
public class FileEntry
{
	/// <summary>
	/// 资源名
	/// </summary>
	public string resName;

	/// <summary>
	/// 版本号
	/// </summary>
	public int version;

	/// <summary>
	/// 下载优先级
	/// </summary>
	public int priority;

	/// <summary>
	/// 文件大小
	/// </summary>
	public int size;


	/// <summary>
	/// md5校验码
	/// </summary>
	public string md5;
}
