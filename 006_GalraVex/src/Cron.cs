using System;

namespace GalraVex
{
	/// <summary>
	/// Delegate CronNotifyHandler
	/// </summary>
	/// <param name="key"></param>
	public delegate void CronNotifyHandler(string key);
}
