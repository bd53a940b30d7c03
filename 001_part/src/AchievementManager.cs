using UnityEngine;

/// <summary>
/// Holds no state or behaviour; the empty constructor is its only member.
/// </summary>
public class AchievementManager
{
	public AchievementManager ()
	{
	}
}
