using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using DRAWS = System.Drawing;

namespace GalraVex
{
	/// <summary>
	/// Delegate StorageDataCheckFloatValueDelegate
	/// </summary>
	public delegate void StorageDataCheckFloatValueDelegate(StorageData item, float f);
	/// <summary>
	/// Delegate StorageDataDelegate
	/// </summary>
	public delegate void StorageDataDelegate(StorageData item);
	/// <summary>
	/// Delegate StorageDataDelegate with template
	/// </summary>
	public delegate void StorageDataDelegate<T>(T item);
	/// <summary>
	/// The item type the StorageData delegates are given; nothing reads a member of it.
	/// </summary>
	public class StorageData
	{
	}
}
