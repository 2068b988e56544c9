// Stand-in for Prime31.Utils: logObject writes an object (or each item of a list) to the log.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string)
			{
				Debug.Log(obj);
				return;
			}
			List<string> texts = new List<string>();
			foreach (object item in items)
			{
				texts.Add(item == null ? "null" : item.ToString());
			}
			Debug.Log("[" + string.Join(", ", texts.ToArray()) + "]");
		}
	}
}
