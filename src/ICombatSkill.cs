/*
 * Contract a combat skill implements: trigger tutorials, run an action as an IEnumerator, resolve
 * blocks.
 */
using System.Collections;
using UnityEngine;

public interface ICombatSkill {
    void TriggerSkillTutorials(ServiceCombatActionData action);
    IEnumerator DoSkill(ServiceCombatActionData action);
    void DoBlock(CombatCard blockCard, CombatCard attackCard, string skillID, int value);
}
