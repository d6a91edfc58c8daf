using System;

namespace OffLineUpdate
{
	/// <summary>
	/// 版本号比较
	/// </summary>
	public static class VersionHandler
	{
		/// <summary>
		/// 升级块的版本是否比本地版本新：按点分隔的各段数字逐段比较（"3.0" &lt; "3.0.1"，"3.9" &lt; "3.10"），相等不算新
		/// </summary>
		/// <param name="localVersion">本地版本</param>
		/// <param name="itemVersion">升级块的版本</param>
		public static bool CompareVersion(string localVersion, string itemVersion)
		{
			string[] local = localVersion.Split('.');
			string[] item = itemVersion.Split('.');
			for (int i = 0; i < Math.Max(local.Length, item.Length); i++)
			{
				long l = i < local.Length ? long.Parse(local[i].Trim()) : 0;
				long n = i < item.Length ? long.Parse(item[i].Trim()) : 0;
				if (n != l) return n > l;
			}
			return false;
		}
	}
}
