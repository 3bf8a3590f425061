using DorvaDex.Data;

/// <summary>
/// Data returned from service about the player's completion state
/// of a single mission.
/// </summary>
public class ServiceMissionCompletionData : ServiceData {

	public ServiceMissionCompletionData() { }
	public ServiceMissionCompletionData(JSONObject json) {
		Map(json);
	}

	/// <summary>
	/// The Mission ID
	/// </summary>
	public int MissionID { get; set; }

	/// <summary>
	/// Did we find the special item at the end of the mission?
	/// </summary>
	public bool FoundItem { get; set; }

	/// <summary>
	/// How many times the mission was completed? Positive result means player
	/// completed the mission.
	/// </summary>
	public int Completions { get; set; }

	/// <summary>
	/// level the mission was completed with
	/// </summary>
	public int Level { get; set; }

	/// <summary>
	/// the 1st star was collected
	/// </summary>
	public int Star1 { get; set; }

	/// <summary>
	/// the 2nd star was collected
	/// </summary>
	public int Star2 { get; set; }

	/// <summary>
	/// the 3rd star was collected
	/// </summary>
	public int Star3 { get; set; }
	
	/// <summary>
	/// Helper function to tell is this mission has been completed or not.
	/// </summary>
	public bool IsCompleted {
		get { return Completions > 0; }
	}

	public override void Map(JSONObject json) {
		base.Map(json);
		// The entry key holds the mission ID, so the object must be mapped from a keyed child of
		// the mission list, not the list itself.
		MissionID = json.Key.ToInt();
		// A missing "number" field leaves Completions at 0, so IsCompleted is false.
		Completions = json.ToJSONInt("number", 0);
		// Any positive count reads as found; a missing field defaults to 0 and reads as not found.
		FoundItem = json.ToJSONInt("found_item", 0) > 0;
		// Level comes from the "complete" field, not a "level" field.
		Level = json.ToJSONInt("complete", 0);
		Star1 = json.ToJSONInt ("star1", 0);
		Star2 = json.ToJSONInt ("star2", 0);
		Star3 = json.ToJSONInt ("star3", 0);
	}

	/// <summary>
	/// Nice debug output
	/// </summary>
	public override string ToString() {
		return string.Format("[ServiceMissionCompletionData: MissionID={0}, Completions={1}, Level={2}]", MissionID, Completions, Level);
	}
}
