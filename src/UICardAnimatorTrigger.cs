/*
 * Fires TriggerName once on every Animator inside the parent CombatCard when this object starts.
 */
using UnityEngine;
using System.Linq;

public class UICardAnimatorTrigger : MonoBehaviour
{

	[SerializeField]
	private string TriggerName;

    Animator[] animators;

    UICard card;
	
	// Use this for initialization
	void Start()
	{

		card = transform.GetComponentInParent<CombatCard>();
		if ( card != null )
		{
			animators = card.GetComponentsInChildren<Animator>();
			// Except drops this object's own animators, and any duplicates, so it does not trigger
			// itself.
			animators = (animators != null) ? animators.Except(GetComponentsInChildren<Animator>()).ToArray() : null;

			if ( animators != null && animators.Length > 0 && !string.IsNullOrEmpty(TriggerName) )
			{
				for ( int i = 0; i < animators.Length; ++i ) animators[i].SetTrigger(TriggerName);
			}
		}
	}
}
