/*
 * Heals the targeted card and raises its invigoration by the action value, and adjusts the active
 * area's health for targets with a negative ID. It plays a projectile and a target effect whose
 * timing scales with the player's combat speed.
 */
#region Using Declarations
using UnityEngine;
#endregion

/// <summary>
/// Heal the subject of the skill.
/// </summary>
public class CombatSkillInvigorate : CombatSkill
{
	#region Instance Variables
	/// <summary>
	/// Base delay in seconds. The projectile's Duration uses it unscaled.
	/// </summary>
	private const float _delayTime = 0.500f;
	#endregion

	#region Constructors
	public CombatSkillInvigorate(BattleUIController controller, string skillID)
		: base(controller, skillID)
	{}
	#endregion

	#region Private Properties
	private static float DelayTime
	{
		get
		{
			// At combat speed 2, this gives 0.5 / 2 = 0.25 seconds.
			return _delayTime / Managers.Player.CombatSpeedSetting;
		}
	}
	#endregion

	#region Other Functions
	protected override void DoActionOnCard(ServiceCombatActionData action, int actionValue, CombatCard actor, CombatCard target)
	{
		// The base action always runs first, even when target is null.
		base.DoActionOnCard(action, actionValue, actor, target);

		if (target == null)
		{ return; }

		// Negative-ID targets also change the area health by the same amount.
		if (target.UniqueID < 0)
		{ _controller.ActiveArea.AdjustHealth(actionValue); }

		target.IncreaseInvigorationTo(actionValue);
		// Uses the same scaled delay as the projectile's TranslationSpeed and the target effect's
		// Delay.
		target.Heal(actionValue, DelayTime);
	}

	/// <summary>
	/// Left empty, so the actor plays no animation for this skill.
	/// </summary>
	protected override void PlayActorAnimation(CombatCard actor)
	{}

	protected override void PlayProjectileAnimation(CombatCard actor, CombatCard target)
	{
		if (target == null || actor == null)
		{ return; }

		// Nullified targets send the projectile to SkillIcons instead of HealIcon.
		Vector3 destination = target.HasStatusEffect("nullified") ? CombatSkill.SkillIcons : CombatSkill.HealIcon;

		CombatEffect effect = new CombatEffect
		{
			SkillID = _skillID,
			Amount = 0,
			EffectName = "HealProjectile",
			Duration = _delayTime,
			LoopForever = false,
			PlayImmediate = false,
			InitialPosition = actor.CardCenter.position + Vector3.back * 100.0f,
			TranslationSpeed = DelayTime,
			DestinationOffset = destination
		};

		target.DoEffect(effect);
		Managers.Audio.PlaySound("heal");
	}

	protected override void PlayTargetAnimation(CombatCard target)
	{
		if (target == null)
		{ return; }

		CombatEffect effect = new CombatEffect
		{
			SkillID = _skillID,
			Amount = 0,
			EffectName = "HealTarget",
			Duration = 1.0f,
			LoopForever = false,
			PlayImmediate = false,
			DestinationOffset = CombatSkill.HealIcon,
			Delay = DelayTime
		};

		target.DoEffect(effect);
	}
	#endregion
}
