/*
 * Starts the player's battles: the kind of battle is set first, then StartCombat asks the server
 * for it, and its reply broadcasts COMBAT_RESPONSE.
 */
public class CombatManager : GameManager
{
	public TCombatType CombatType { get; set; }

	/// <summary>
	/// Starts a battle of the current combat type against the target (0 when the type names it).
	/// </summary>
	public void StartCombat(int targetID)
	{
		StartCoroutine(_service.StartCombat((int)CombatType, targetID, response => Messenger.Broadcast("COMBAT_RESPONSE")));
	}
}
