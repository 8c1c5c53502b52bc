/*
 * Holds one CenterScore reference that any code can reach through a static field.
 */
using UnityEngine;

public static class CenterHelp
{
	public static CenterScore centerScore;
}
