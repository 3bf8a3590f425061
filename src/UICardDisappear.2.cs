using UnityEngine;

public class UICardDisappear : MonoBehaviour {

	[SerializeField]
	protected float FadeOut;
	[SerializeField]
	protected float Faded;
	[SerializeField]
	protected float FadeIn;

	protected CombatCard card;
	protected FadeChildren fader;
	protected LocalTimer effectTimer;
	protected Color overlayColor;

	// Use this for initialization
	void Start () {
		card = transform.GetComponentInParent<CombatCard>();
		overlayColor = card.cardOverlay.color;

		if ( card != null ) 
		{
			fader = card.gameObject.AddComponent<FadeChildren>();
			fader.fade(1f, 0.25f, this.FadeOut / Managers.Player.CombatSpeedSetting);
			fader.exclude(new[] { 
				(tk2dBaseSprite)card.cardOverlay,
			});
			// Sequence: fade out, hold for Faded, fade back in, then FadeEnd. Each phase is
			// divided by combat speed, so FadeOut 1 at speed 2 lasts 0.5.
			StartTimer(this.FadeOut / Managers.Player.CombatSpeedSetting, "FadeOutFinish");
		}
	}


	/// <summary>
	/// If destroyed mid-sequence, the card is set back to full alpha.
	/// </summary>
	void OnDestroy() {
		if ( fader != null )
		{
			fader.StopImmediately();
			fader.setAlpha(1f);
			FadeEnd();
		}
	}

	void Update() {
		// The overlay color from Start is reapplied every frame so the fading never changes it.
		card.cardOverlay.color = overlayColor;
	}

	void FadeOutFinish() {
		StartTimer(this.Faded / Managers.Player.CombatSpeedSetting, "FadeInStart");
	}

	void FadeInStart()
	{
		fader.fade(.25f, 1f, (this.FadeIn / Managers.Player.CombatSpeedSetting));
		StartTimer(this.FadeIn / Managers.Player.CombatSpeedSetting, "FadeEnd");
	}

	void FadeEnd() {
		Destroy(effectTimer);
		Destroy(fader);
	}

	void StartTimer(float length, string method)
	{
		// One timer is reused for every phase. It is stopped before being reconfigured, so only
		// the newest callback is pending.
		if (effectTimer == null) effectTimer = base.gameObject.AddComponent<LocalTimer>();
		effectTimer.StopTimer();
		effectTimer.NotifyMethod = method;
		effectTimer.Interval = length;
		effectTimer.RunOnce = false;
		effectTimer.StartTimer();
	}

}
