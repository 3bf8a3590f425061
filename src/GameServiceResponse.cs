/*
 * Base for every server reply. Its constructor reads the basic response data, the request data and
 * the invalid-credentials flag. It forwards current and completed achievements to the achievement
 * manager and finally checks the reported version. Derived constructors run their bodies only
 * after all of this.
 */
using System;
using System.Collections.Generic;
using DorvaDex.Data;
using DorvaDex;

public abstract class GameServiceResponse
{
    public ServiceBasicData Response { get; set; }
    public ServiceRequestData Request { get; set; }

    public bool InvalidCredentials { get; set; }

    public GameServiceResponse() { }

    public GameServiceResponse(JSONObject json)
    {
        Response = new ServiceBasicData(json);
        Request = new ServiceRequestData(json.GetField("request"));
        // Only a value above 0 marks the credentials invalid.
        InvalidCredentials = json.ToJSONInt("invalid_credentials") > 0;
        
        if (json.HasField("user_achievements"))
        {
            List<DataObject> list = new List<DataObject>();
            foreach (JSONObject achievement in json.GetField("user_achievements").list)
            {
                list.Add(new ServiceAchievementData(achievement));
            }
            Managers.Achievement.UpdateAchievements(list);
        }

        if (json.HasField("completed_achievements"))
        {
            List<DataObject> list = new List<DataObject>();
            foreach (JSONObject achievement in json.GetField("completed_achievements").list)
            {
                list.Add(new ServiceAchievementData(achievement));
            }
            Managers.Achievement.UpdateCompleted(list);
        }

        Managers.Initialization.CheckVersion(Response.Version);
    }
}
