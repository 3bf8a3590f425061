/*
 * Shows the inhibit skill's visuals. Action handling is left to the base class, the actor shows
 * nothing, and an active target plays a one-shot inhibit effect.
 */
using UnityEngine;

public class CombatSkillInhibit : CombatSkill
{
	public CombatSkillInhibit(BattleUIController controller, string skillID) : base(controller, skillID)
    {
	}

	protected override void DoActionOnCard(ServiceCombatActionData action, int actionValue, CombatCard actor, CombatCard target)
    { 
		base.DoActionOnCard(action, actionValue, actor, target);
	}

	/// <summary>
	/// The empty body means the actor plays no animation for this skill.
	/// </summary>
	protected override void PlayActorAnimation(CombatCard actor) {
	}
	
	protected override void PlayTargetAnimation(CombatCard target) {
		// Missing or inactive targets are skipped, so no effect is queued on them.
		if(target == null || !target.IsActive) {
			return;
		}

		// The effect plays once for one second rather than looping.
		CombatEffect targetEffect = new CombatEffect() {
			SkillID = _skillID,
			Amount = 0,
			EffectName = "inhibit_single",
			Duration = 1f,
			LoopForever = false,
			PlayImmediate = false
		};
		
		target.DoEffect(targetEffect);
	}
}
