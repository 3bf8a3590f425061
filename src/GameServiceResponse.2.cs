using System;
using System.Collections.Generic;
using DorvaDex.Data;
using DorvaDex.Extensions;

/// <summary>
/// This constructor runs before the derived class body. Achievement updates and the version check
/// therefore happen before any APIResponse parsing.
/// </summary>
public abstract class GameServiceResponse
{
	public ServiceBasicData Response {get;set;}
	public ServiceRequestData Request {get;set;}
	public bool InvalidCredentials {get;set;}

	public GameServiceResponse()
	{

	}

	public GameServiceResponse(JSONObject json)
	{
		this.Response = new ServiceBasicData(json);
		this.Request = new ServiceRequestData(json.GetField("request"));
		// Any positive value marks the credentials invalid.
		this.InvalidCredentials = json.ToJSONInt("invalid_credentials", 0)>0;
		
		// Achievements
		if (json.HasField("user_achievements"))
		{
			var achievements = new List<DataObject>();
			foreach (var kv in json.GetField("user_achievements").list)
			{
				achievements.Add(new ServiceAchievementData(kv));
			}

			Managers.Achievement.UpdateAchievements(achievements);
		}

		// Completed Achievements
		if (json.HasField("completed_achievements"))
		{
			var achievements = new List<DataObject>();
			foreach (var kv in json.GetField("completed_achievements").list)
			{
				achievements.Add(new ServiceAchievementData(kv));
			}

			Managers.Achievement.UpdateCompleted(achievements);
		}

		// The version check runs on every response that goes through this constructor.
		Managers.Initialization.CheckVersion(this.Response.Version);
	}
}
