/*
 * Deals retaliation damage to a target card and stages its visuals. The action step clamps the
 * value, lowers the opponent area's health when the target's UniqueID is negative, then damages
 * the target. The three animation hooks play the actor, projectile and target effects. Their
 * timings come from delays divided by the player's combat speed setting, so the projectile starts
 * at the shorter delay and the strike and damage land at the longer one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//NOTE: CombatSkillBacklash is used when a card attacks (dealing damage) and receives / consumes the final blow.
//This triggers a skill that strikes the current opponent
public class CombatSkillBacklash : CombatSkill
{
	const float _delayTime = 0.5f;

	public CombatSkillBacklash(BattleUIController controller, string skillID) : base(controller,skillID)
	{

	}

	static float projectileDelayTime
	{
		// At speed setting 2 this is 0.25 seconds, and it is always half of targetDelayTime.
		get{ return _delayTime / Managers.Player.CombatSpeedSetting; }
	}

	static float targetDelayTime
	{
		get{ return 1f / Managers.Player.CombatSpeedSetting; }
	}

	protected override void DoActionOnCard(ServiceCombatActionData action, int actionValue, CombatCard actor, CombatCard target)
	{
		base.DoActionOnCard(action, actionValue, actor, target);

		if(target == null)
		{
			return;
		}
			
		// Negative action values are clamped to zero before any health or damage change.
		int value = Mathf.Max(0,actionValue);

		//backlash hurts opponent directly
		if(target.UniqueID < 0)
		{
			_controller.OpponentArea.AdjustHealth(-value);
		}

		// This also runs after the health change in the negative-ID case, using the same delay as
		// the target effect.
		target.TakeDamage(value, targetDelayTime);
	}

	protected override void PlayActorAnimation(CombatCard actor)
	{
		if(actor == null)
		{
			return;
		}

		CombatEffect effect = new CombatEffect
		{
			SkillID = _skillID,
			Amount = 0,
			EffectName = "payback",
			BundleID = 96,
			Duration = 1f,
			LoopForever = false,
			PlayImmediate = false,
			CauseShake = true
		};

		actor.DoEffect(effect);
	}


	protected override void PlayTargetAnimation(CombatCard target)
	{
		if(target == null || target.IsActive == false)
		{
			return;
		}

		CombatEffect effect = new CombatEffect
		{
			SkillID = _skillID,
			Amount = 0,
			EffectName = "StrikeTarget",
			Duration = 1f, 
			LoopForever = false,
			PlayImmediate = false,
			CauseShake = true,
			Delay = targetDelayTime
		};

		target.DoEffect(effect);
	}



	protected override void PlayProjectileAnimation (CombatCard actor, CombatCard target)
	{
		if(target == null || actor == null)
		{
			return;
		}

		// TranslationSpeed gets the gap between the two delays (1 − 0.5 = 0.5 at speed setting 1),
		// which spans the time from the projectile start to the target strike.
		CombatEffect effect = new CombatEffect
		{
			SkillID = _skillID,
			Amount = 0,
			EffectName = "Strike",
			Duration = 0.5f, 
			LoopForever = false,
			PlayImmediate = false,
			InitialPosition = actor.CardCenter.position + (Vector3.back * 100f), //Put the projectile in the back until it's played
			TranslationSpeed = targetDelayTime - projectileDelayTime,
			DestinationOffset = Vector3.zero,
			Delay = projectileDelayTime,
		};

		target.DoEffect(effect);

		Managers.Audio.PlaySound("arcane_shot");
	}
}
