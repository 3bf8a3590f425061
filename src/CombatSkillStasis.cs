/*
 * Stasis skill visuals: only blocking shows an effect, a one-second Shroud with shield sound on
 * the blocking card. Its start delay scales with the player's combat speed setting.
 */
using UnityEngine;

public class CombatSkillStasis : CombatSkill
{
    private const float _delayTime = 0.5f;
    /// <summary>
    /// Example: speed setting 2 gives a 0.25 s delay; setting 1 gives 0.5 s.
    /// </summary>
    private static float DelayTime { get { return _delayTime / Managers.Player.CombatSpeedSetting; } }

    public CombatSkillStasis(BattleUIController controller, string skillID)
        : base(controller, skillID)
    {

    }

    public override void DoBlock(CombatCard blockCard, CombatCard attackCard, string skillID, int value)
    {
        if (_controller.SkipAnimations)
            return;

        if (blockCard == null || !blockCard.IsActive)
            return;

        // DelayTime is read on each block, so a speed change applies to the next block.
        CombatEffect combatEffect = new CombatEffect
        {
            SkillID = _skillID,
            Amount = 0,
            EffectName = "Shroud",
            BundleID = 96,
            Duration = 1f,
            LoopForever = false,
            PlayImmediate = false,
            Delay = DelayTime,
            Sound = "shield"
        };

        blockCard.DoEffect(combatEffect);
    }

    protected override void PlayActorAnimation(CombatCard actor)
    {
        //nothing needed
    }

    protected override void PlayTargetAnimation(CombatCard target)
    {
        //nothing needed
    }
}
