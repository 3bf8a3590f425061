/*
 * Takes over a parent CombatCard's movement while this object's animation plays: it clears tweens
 * on the card's AnimatorTracker, makes itself the card's leader, and moves into a temporary
 * container scaled by Intensity.
 */
using UnityEngine;

public class UICardAnimationFollow : MonoBehaviour {

	private Transform Follower;
	private CombatCard card;
	private GameObject Container;

	[UnityEngine.SerializeField]
	private bool isAnimationRelative;

	[HideInInspector]
	public float Countdown = 1f;
	[HideInInspector]
	public float Intensity = 1f;

	// Use this for initialization
	void Start () {

		card = transform.GetComponentInParent<CombatCard>();

		if ( card == null ) return;

		var tweens = card.AnimatorTracker.GetComponents<iTween>();
		foreach (var r in tweens)
		{
			Destroy(r);
		}

		card.SetLeader(transform);
		Follower = card.AnimatorTracker;

		Container = new GameObject("Animation Container");

		// Relative mode sits at the tracker parent's origin; otherwise the container starts at the
		// tracker's world position under the card's parent.
		if ( isAnimationRelative )
		{
			Container.transform.parent = card.AnimatorTracker.parent;
			Container.transform.localPosition = Vector3.zero;
		}
		else
		{
			Container.transform.position = Follower.position; 
			Container.transform.parent = card.transform.parent;
		}

		transform.parent = Container.transform;
		transform.localPosition = Vector3.zero;

		Container.transform.localScale = Vector3.one * Intensity;

		var animation = GetComponent<Animation>();
		animation[animation.clip.name].speed = Managers.Player.CombatSpeedSetting;

		// Destroying the container after Countdown seconds also destroys this child, whose
		// OnDestroy hands the card back.
		Destroy(Container, Countdown);
	}

	void OnDestroy()
	{
		if ( card != null ) card.ReturnFollower(transform);
	}

}
