/*
 * The player's achievements, current and completed, as the server last sent them.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class AchievementManager : BasicManager
{
	List<DataObject> _achievements = new List<DataObject>();
	List<DataObject> _completed = new List<DataObject>();

	public void UpdateAchievements(List<DataObject> achievements)
	{
		_achievements = achievements;
	}

	public void UpdateCompleted(List<DataObject> completed)
	{
		_completed = completed;
	}
}
