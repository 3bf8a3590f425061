/*
 * Gives the target card an attack buff equal to the action value and plays a "DevourActor" effect
 * and the "berserk" sound on that card. No effect is played on the actor, and the projectile step
 * uses the base CombatSkill behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//NOTE: CombatSkillDevour is used when a card attacks (dealing damage) but does not receive / consume the final blow.
//This triggers a skill that restores the actor (card that dealt the damage) back by the amount that defeated the target.
//The attack (done before this) may have been affected by attack boosts, which in effect allowed it to do more damage.
//The Devour will return everything more than the targets original amount to the Actor's Attack.
//This is done to send back the "overkill" amount of damage, essentially directing back the extra as a heal.
//EXAMPLE: 50 damage attack would normally be reduced by 30 to kill a creature with 20 HP
//However, if the attacking card is boosted to 75, the 30 damage of a 75 damage attack would be enough to kill the card with 20HP, after attack is increased to 75
//This means the "extra" boost the attacking card had (25) might as well have benefited the other card, so the 25, "Overkill" is added back to the attacking card's attack.
public class CombatSkillDevour : CombatSkill
{
	public CombatSkillDevour(BattleUIController controller, string skillID) : base(controller,skillID)
	{
	}
		

	protected override void DoActionOnCard(ServiceCombatActionData action, int actionValue, CombatCard actor, CombatCard target)
	{
		base.DoActionOnCard(action, actionValue, actor, target);

		if(target == null)
		{
			return;
		}

		// actionValue is passed through unclamped, so whatever the action carries, including zero
		// or a negative number, goes straight to BuffAttack.
		target.BuffAttack(actionValue, true);
	}

	/// <summary>
	/// This override is empty and does not call base, so the actor gets no effect from this skill.
	/// </summary>
	protected override void PlayActorAnimation(CombatCard actor)
	{
	}

	protected override void PlayProjectileAnimation (CombatCard actor, CombatCard target)
	{
		// This only delegates and adds nothing to the inherited projectile behaviour.
		base.PlayProjectileAnimation(actor,target);
	}

	protected override void PlayTargetAnimation(CombatCard target)
	{
		if(target == null || target.IsActive == false)
		{
			return;
		}

		// Amount is 1 here, while the Backlash effects use 0. No Delay is set, unlike the Backlash
		// target strike.
		CombatEffect effect = new CombatEffect
		{
			SkillID = _skillID,
			Amount = 1,
			EffectName = "DevourActor",
			Duration = 1f, 
			LoopForever = false,
			PlayImmediate = false
		};

		target.DoEffect(effect);

		Managers.Audio.PlaySound("berserk");
	}
}
