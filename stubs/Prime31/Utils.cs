// Stand-in for the Prime31 plug-in's Utils: logObject writes an object to the log.
using UnityEngine;

namespace Prime31
{
	public class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj == null ? "null" : obj.ToString());
		}
	}
}
