/*
 * Shows the inhibit status on a card. After the base handling runs, an active card with a positive
 * status value gets a looping inhibit effect, and stopping is left to the base class.
 */
using UnityEngine;

public class CombatStatusEffectInhibit : CombatStatusEffect
{
	public CombatStatusEffectInhibit(BattleUIController controller, string statusFlag, string skillID) : base(controller, statusFlag, skillID)
    {
	}

	public override void DoEffect(CombatCard target, int statusValue)
    {
		base.DoEffect(target, statusValue);

		if(target == null || !target.IsActive) {
			return;
		}

		// A zero or negative value attaches no loop. For example, a value of 0 runs only the base
		// handling.
		if(statusValue > 0) {

			CombatEffect effect = new CombatEffect() {
				SkillID = _skillID,
				Amount = 0,
				EffectName = "inhibit_loop",
				Duration = 0f,
				LoopForever = true,
				PlayImmediate = false
			};

			target.DoEffect(effect);
		}
	}

	/// <summary>
	/// Only the base handling runs here. This class adds no removal of its own for the inhibit
	/// loop.
	/// </summary>
	public override void StopEffect(CombatCard target, int statusValue) {
		base.StopEffect(target, statusValue);
	}

}
