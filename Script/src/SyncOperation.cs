/*
 * Holds a single public completion flag, initially false, for callers to poll.
 */
using UnityEngine;


public class SyncOperation
{
	public bool IsDone = false;
}
