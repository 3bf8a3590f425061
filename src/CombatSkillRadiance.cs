/*
 * Radiance skill visuals: the inherited Legion actor animation always runs, then a non-null actor
 * also gets a looping glow. Each projectile call sends a half-second effect from the actor's card
 * to the target and plays the empower sound.
 */
using UnityEngine;

public class CombatSkillRadiance : CombatSkillLegion
{
    public CombatSkillRadiance(BattleUIController controller, string skillID)
        : base(controller, skillID)
    {

    }

    protected override void PlayActorAnimation(CombatCard actor)
    {
        // The base animation runs before the null check, so it still plays when actor is null.
        base.PlayActorAnimation(actor);

        if (actor == null)
            return;

        CombatEffect combatEffect = new CombatEffect
        {
            SkillID = _skillID,
            Amount = 0,
            EffectName = "RadianceActor",
            Duration = 1f,
            LoopForever = true,
            PlayImmediate = false,
        };

        actor.DoEffect(combatEffect);
    }

    protected override void PlayProjectileAnimation(CombatCard actor, CombatCard target)
    {
        if (target == null || actor == null)
            return;

        // A target with the nullified status gets its landing point shifted by SkillIcons; other
        // targets use no offset.
        Vector3 offset = target.HasStatusEffect("nullified") ? SkillIcons : Vector3.zero;

        // The projectile starts 100 units along -z from the actor's card center.
        CombatEffect combatEffect = new CombatEffect
        {
            SkillID = _skillID,
            Amount = 0,
            EffectName = "Radiance_Projectile",
            Duration = 0.5f,
            LoopForever = false,
            PlayImmediate = false,
            InitialPosition = actor.CardCenter.position + Vector3.back * 100,
            DestinationOffset = offset,
        };

        target.DoEffect(combatEffect);
        Managers.Audio.PlaySound("empower");
    }
}
