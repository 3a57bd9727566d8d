using System;

/// <summary>
/// Matches locked runes.
/// </summary>
public class RuneLockFilter : IRuneFilter
{
	public bool Filter(RuneInfo rune)
	{
		return rune.GetLockState();
	}
}
