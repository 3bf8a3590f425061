/*
 * Fades the card this object sits under down to quarter alpha, holds it there, then fades it back
 * to full alpha. Each phase length is divided by the player's combat speed setting, so FadeOut 0.5
 * at speed 2 lasts 0.25 seconds. One LocalTimer is reused to chain the phases by method name:
 * FadeOutFinish, then FadeInStart, then FadeEnd. The card overlay is left out of the fade, and its
 * start color is written back every frame.
 */
using UnityEngine;

public class UICardDisappear : MonoBehaviour {

	[SerializeField] protected float FadeOut;
	[SerializeField] protected float Faded;
	[SerializeField] protected float FadeIn;

	protected CombatCard card;
	protected FadeChildren fader;
	protected Color overlayColor;

	protected LocalTimer effectTimer;

	private void Start() {
		card = transform.GetComponentInParent<CombatCard>();
		overlayColor = card.cardOverlay.color;
		if(card != null) {
			fader = card.gameObject.AddComponent<FadeChildren>();
			fader.fade(1.0f, 0.25f, FadeOut/Managers.Player.CombatSpeedSetting);
			fader.exclude(card.cardOverlay);
			StartTimer(FadeOut / Managers.Player.CombatSpeedSetting, "FadeOutFinish");
		}
	}
	private void OnDestroy() {
		if(fader != null) {
			// Destroying this early stops the fade at full alpha and removes the added fader and
			// timer, so the card is not left half-faded.
			fader.StopImmediately();
			fader.setAlpha(1.0f);
			FadeEnd();
		}
	}
	private void Update() {
		card.cardOverlay.color = overlayColor;
	}
	private void FadeOutFinish() {
		StartTimer(Faded / Managers.Player.CombatSpeedSetting, "FadeInStart");
	}
	private void FadeInStart() {
		fader.fade(0.25f, 1.0f, FadeIn / Managers.Player.CombatSpeedSetting);
		StartTimer(FadeIn / Managers.Player.CombatSpeedSetting, "FadeEnd");
	}
	private void FadeEnd() {
		Destroy(effectTimer);
		Destroy(fader);
	}
	private void StartTimer(float length, string method) {
		if(effectTimer == null) {
			effectTimer = gameObject.AddComponent<LocalTimer>();
		}
		// The running interval is stopped before it is pointed at the next phase method.
		effectTimer.StopTimer();
		effectTimer.NotifyMethod = method;
		effectTimer.Interval = length;
		effectTimer.RunOnce = false;
		effectTimer.StartTimer();
	}
}
