/*
 * Stores a serializable date and time as separate integer fields and converts it to whole seconds
 * since the Unix epoch.
 */
using System;
using UnityEngine;

[Serializable]
public class DateTimeCustom
{
	public int DD;

	public int MM;

	public int YYYY;

	public int Hours;

	public int Minutes;

	public int Seconds;

	public int SecondsSinceUnixEpoch()
	{
		// The fields must form a valid date, or the DateTime constructor throws; neither value
		// carries a time zone, so none is applied.
		return (int)(new DateTime(this.YYYY, this.MM, this.DD, this.Hours, this.Minutes, this.Seconds) - new DateTime(1970, 1, 1)).TotalSeconds;
	}
}
