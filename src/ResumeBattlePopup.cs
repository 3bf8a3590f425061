/*
 * A confirmation popup whose open call ignores the store controller, name, description and prices
 * it is given and just opens the base popup; both buttons play the tap sound and close it.
 */
using UnityEngine;

public class ResumeBattlePopup : Popup {

    private void Start()
    {
    }

    public void OpenPopup(StoreController controller,
        string name, string desc, int goldPrice, int warBondPrice)
    {
        base.OpenPopup();
    }

    // Called from UI YES button
    public void YesTapped()
    {
        Managers.Audio.PlaySound(ButtonTappedSound);

        ClosePopup();
    }

    // Called from UI CANCEL button
    public void NoTapped()
    {        
        Managers.Audio.PlaySound(ButtonTappedSound);
        ClosePopup();
    }
}
