using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectionLogger
{
	public static void ForEachWithAction<T1>(object collection, Action<T1> action)
	{
		// collection must be a List<T1>; otherwise list is null and ForEach throws.
		List<T1> list = collection as List<T1>;
		list.ForEach(delegate(T1 item)
		{
			action(item);
		});
	}

	public static void LogDictionary<T1, T2>(object collection)
	{
		// A non-dictionary collection likewise leaves null and throws.
		Dictionary<T1, T2> dictionary = collection as Dictionary<T1, T2>;
		foreach (KeyValuePair<T1, T2> keyValuePair in dictionary)
		{
			Debug.LogError(keyValuePair.Key + " " + keyValuePair.Value);
		}
	}

	public static void LogList<T1>(object collection)
	{
		List<T1> list = collection as List<T1>;
		list.ForEach(delegate(T1 item)
		{
			Debug.LogError(item);
		});
	}
}
