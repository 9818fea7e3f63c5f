/*
 * Formats seconds as zero-padded minutes and seconds, for example 125.7 as 02:05.
 */
using UnityEngine;

public class UDate
{
	public static string TimeFormat(float seconds)
	{
		int m = (int) (seconds / 60);
		int s = (int) (seconds % 60);
		return string.Format("{0:D2}:{1:D2}", m, s);
	}
}
