/*
 * Plays a one-shot visual on the card after a short delay, then records the status value as the
 * card's invigoration level.
 */
using UnityEngine;

public class CombatStatusEffectInvigorated : CombatStatusEffect
{
	const float _delayTime = 0.5f;
	/// <summary>
	/// Divides the base delay by the combat speed setting, so a setting of 2 gives 0.25 seconds.
	/// </summary>
	private static float DelayTime { get { return _delayTime / Managers.Player.CombatSpeedSetting; } }

	public CombatStatusEffectInvigorated(BattleUIController controller, string statusFlag, string skillID) : base(controller, statusFlag, skillID) {}
	
	public override void DoEffect(CombatCard target, int statusValue)
	{
		base.DoEffect(target, statusValue);
		
		if (target == null)
			return;

		CombatEffect effect = new CombatEffect() 
		{ 
			SkillID = _skillID, 
			Amount = 0, 
			EffectName = "elemental_BGE_wyld",
			BundleID = SkillBundle.Cult_Misc,
			Duration = 1, 
			LoopForever = false, 
			PlayImmediate = false,
			Delay = DelayTime
		};
			
		target.DoEffect(effect);
        target.SetInvigoration(statusValue);
    }
}
