/*
 * Fades the card's skill-slot container by adding a FadeChildren to it, skipping the card overlay,
 * then restores full alpha and removes the fader when destroyed.
 */
using UnityEngine;

public class UICardDimSkills : MonoBehaviour {

	[SerializeField]
	protected float FadeOut;

	protected CombatCard card;
	protected FadeChildren fader;

	// Use this for initialization
	void Start () {
		card = transform.GetComponentInParent<CombatCard>();

		Transform Parent = null;
		if ( card.SkillSlots != null && card.SkillSlots.Length > 0 ) 
		{
			Parent = card.SkillSlots[0].transform.parent;
		}

		// Without skill slots there is nothing to fade, so the component removes itself at once.
		if ( Parent == null ) 
		{
			DestroyImmediate(this);
			return;
		}

		fader = Parent.gameObject.AddComponent<FadeChildren>();
		fader.exclude(new[] {
			(tk2dBaseSprite)card.cardOverlay,
		});
		fader.fade(1f, 0.25f, this.FadeOut / Managers.Player.CombatSpeedSetting);
	}

	void OnDestroy() 
	{
		if ( fader != null ) 
		{
			fader.StopImmediately();
			fader.setAlpha(1f);
			FadeEnd();
		}
	}
	
	void FadeEnd() {
		Destroy(fader);
	}

}
