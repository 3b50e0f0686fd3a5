using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectionLogger
{
	public static void ForEachWithAction<T1>(object b, Action<T1> c)
	{
		// b must be a List<T1>; otherwise list is null and ForEach throws.
		List<T1> list = b as List<T1>;
		list.ForEach(delegate(T1 d)
		{
			c(d);
		});
	}

	public static void LogDictionary<T1, T2>(object b)
	{
		// A non-dictionary b likewise leaves null and throws.
		Dictionary<T1, T2> dictionary = b as Dictionary<T1, T2>;
		foreach (KeyValuePair<T1, T2> keyValuePair in dictionary)
		{
			Debug.LogError(keyValuePair.Key + " " + keyValuePair.Value);
		}
	}

	public static void LogList<T1>(object b)
	{
		List<T1> list = b as List<T1>;
		list.ForEach(delegate(T1 d)
		{
			Debug.LogError(d);
		});
	}
}
