/*
 * Ends the status through the base class, then clears the card's attack buff and debuff only when
 * the ending value is zero.
 */
using UnityEngine;
using MovementEffects;
public class CombatStatusEffectHeartseeker : CombatStatusEffect
{
	public CombatStatusEffectHeartseeker(BattleUIController controller, string statusFlag, string skillID) : base(controller, statusFlag, skillID) {}
	
	public override void StopEffect(CombatCard target, int statusValue)
	{
		base.StopEffect(target, statusValue);
		
		if (target == null)
			return;
		
		if (statusValue == 0)
		{
			target.ResetAttackBuff();
			target.ResetAttackDebuff(false);
		}

	}
}
