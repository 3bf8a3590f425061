/*
 * On ending, runs the base stop logic and then clears the card's attack buff whatever the status
 * value; debuffs are untouched.
 */
using UnityEngine;
using MovementEffects;
public class CombatStatusEffectRadianced : CombatStatusEffect
{
	public CombatStatusEffectRadianced(BattleUIController controller, string statusFlag, string skillID) : base(controller, statusFlag, skillID) {}
	
	public override void StopEffect(CombatCard target, int statusValue)
	{
		base.StopEffect(target, statusValue);
		
		if (target != null)
        {
            target.ResetAttackBuff();
        }
    }
}
