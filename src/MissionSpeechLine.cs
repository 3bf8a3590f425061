/*
 * One line of a tutorial, guide or mission dialogue: who speaks, the text, and what the screen
 * shows with it.
 */
public class MissionSpeechLine
{
	public MissionSpeechLine()
	{
	}

	public string CommanderID { get; set; }
	public bool IsEnemy { get; set; }
	public string Speech { get; set; }
	public int CameraPosition { get; set; }
	public string Skill { get; set; }
	public string Icon { get; set; }
	public string IconName { get; set; }
	public string WebImage { get; set; }
	public ServicePrefabData Asset { get; set; }
}
