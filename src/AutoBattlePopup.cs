/*
 * Lets the player pick a battle count between _min and _max by dragging a handle (val) along a
 * track between two markers (min and max), or by stepping with buttons. _count is always either
 * read from the handle's x position or mapped back onto it. Callers set the range through
 * LoadMissionBattle or LoadBattleContraint, and both go through SetAmount. While enabled, the
 * popup follows FingerGestures drags and closes on a COMBAT_RESPONSE message. ConfirmTapped passes
 * _count to the callback registered with CountCallback.
 */
using System;
using Newtonsoft.Json;
using DorvaDex.Data;
using UnityEngine;

public class AutoBattlePopup : Popup
{
    
    [SerializeField]
    private tk2dTextMesh title;
    
    [SerializeField]
    private tk2dTextMesh desc;
    
    [SerializeField]
    private GameObject sliderContainer;
    
    [SerializeField]
    private Transform min;
    
    [SerializeField]
    private Transform max;
    
    [SerializeField]
    private Transform val;
    
    [SerializeField]
    private tk2dTextMesh minLabel;
    
    [SerializeField]
    private tk2dTextMesh maxLabel;
    
    [SerializeField]
    private CenterIconLabel itemCounter;
    
    [SerializeField]
    private GameObject shadow;
    /// <summary>
    /// The chosen count. It starts at 1 (_min) and is recomputed from the handle position whenever
    /// the handle moves.
    /// </summary>
    private int _count;
    private int _max = 1;
    private int _min = 1;
    
    private Action<int> _countCallback;
    private ServiceCampaignData currentCampaign;
    protected bool _isDragging;
    /// <summary>
    /// Keeps the handle's y and z, so every repositioning moves the handle along x only.
    /// </summary>
    protected Vector3 _valStartPos;
    
    public void CountCallback(Action<int> countCallback)
    {
        this._countCallback = countCallback;
    }
    
    public void SetTitleDesc(string titleKey, string descKey)
    {
        this.title.localizationKey = titleKey;
        this.desc.localizationKey = descKey;
    }
    
    /// <summary>
    /// The range is applied at once from the given campaign. If requested, a later mission-data
    /// response either closes the popup or reloads with fresh data. The reload passes false so it
    /// does not request again.
    /// </summary>
    public void LoadMissionBattle(ServiceCampaignData currentCampaign, bool requestMissionData = true)
    {
        if (requestMissionData)
        {
            Managers.Mission.GetMissionData((response) => 
            {
                // Reads the campaign as the response refreshed it.
                if (Managers.Mission.getCampaignByID(currentCampaign.CampaignID).MaxAutoBattles <= 0)
                {
                    Managers.ScreenMgr.Say("CLIENT_NOT_ENOUGH_AUTOBATTLE_ENERGY");
                    ClosePopup();
                }
                else
                {
                    LoadMissionBattle(Managers.Mission.getCampaignByID(currentCampaign.CampaignID), false);
                }
            });
        }
        this.currentCampaign = currentCampaign;
        this.SetAmount(currentCampaign.MaxAutoBattles);
    }
    
    public void LoadBattleContraint(int maxBattles)
    {
        if (maxBattles <= 0)
        {
            Managers.ScreenMgr.Say("CLIENT_NOT_ENOUGH_AUTOBATTLE_ENERGY");
            this.ClosePopup();
            return;
        }
        // Clears any campaign, because this range does not come from a campaign.
        this.currentCampaign = null;
        this.SetAmount(maxBattles);
    }
    
    private void SetAmount(int quantity)
    {
        // Takes the old _max, but RefreshLabels below overwrites it. With quantity 5 and _min 1,
        // the handle goes to the max marker, the scale becomes 1, and _count becomes 5.
        this._count = this._max;
        this._max = quantity;
        this._valStartPos = this.val.position;
        this.minLabel.text = _min.ToString();
        this.maxLabel.text = _max.ToString();
        this.SetPosByCount(_max);
        this.RefreshLabels();
    }
    
    #region ON_GESTURE
    
    private void OnEnable()
    {
        this.shadow.SetActive(false);
        // Each handler subscribed here is removed in OnDisable, so a disabled popup ignores drags.
        FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
        Messenger.AddListener("COMBAT_RESPONSE", ClosePopup);
    }
    
    private void OnDisable()
    {
        FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
        Messenger.RemoveListener("COMBAT_RESPONSE", ClosePopup);
    }
    
    /// <summary>
    /// Does not close the popup. The COMBAT_RESPONSE listener closes it, and the shadow stays
    /// visible until then.
    /// </summary>
    public void ConfirmTapped()
    {
        Messenger.Broadcast("START_LOADING");
        this.shadow.SetActive(true);
        if (_countCallback != null)
        {
            _countCallback(_count);
        }
    }
    
    protected void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        // Drags that start outside the slider are ignored for their whole length, because
        // _isDragging stays false.
        if (!ScreenUtil.IsOverContainer(sliderContainer, fingerPos))
        {
            return;
        }
        this._isDragging = true;
        this._valStartPos = val.position;
    }
    
    protected void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (!this._isDragging)
        {
            return;
        }
        Vector3 worldPos = ScreenUtil.ToWorldPos(fingerPos);
        // Clamping to the markers keeps the handle on the track even when the finger moves past
        // either end.
        float splitX = Mathf.Clamp(worldPos.x, this.min.position.x, this.max.position.x);
        val.position = ScreenUtil.ToWholeVector(new Vector3(splitX, this._valStartPos.y, this._valStartPos.z));
        this.RefreshLabels();
    }
    
    private void RefreshLabels()
    {
        Vector3 delta = this.val.position - this.min.position;
        // Gives the handle's fraction of the track. With _min 1 and _max 10, a fraction of 0.4
        // gives 4.6, which rounds to a count of 5.
        float scale = Mathf.Clamp01(delta.x / (this.max.position - this.min.position).x);
        this._count = Mathf.RoundToInt(scale * (_max - _min) + _min);
        this.itemCounter.Refresh(this._count.ToString(), null, 0, TSprite.UI);
    }
    
    protected void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        if (!this._isDragging)
        {
            return;
        }
        this._isDragging = false;
        // Snaps the handle from its free drag position to the exact spot for the rounded count.
        this.SetPosByCount(this._count);
    }
    
    #endregion
    
    private void SetPosByCount(int count)
    {
        // The reverse of RefreshLabels. With a count of 4, _min 1 and _max 10, the handle goes one
        // third of the way along. When _max equals _min, the handle stays at the min marker.
        float percent = _max > _min ? (float)(count - _min) / (float)(_max - _min) : 0f;
        float splitX = percent * (this.max.position.x - this.min.position.x) + this.min.position.x;
        this.val.position = ScreenUtil.ToWholeVector(new Vector3(splitX, this._valStartPos.y , this._valStartPos.z));
        this.itemCounter.Refresh(this._count.ToString(), null, 0, TSprite.UI);
    }
    
    #region BUTTON_EVENT

    private void UpButton()
    {
        // Clamped, so stepping past either end leaves the count unchanged.
        this._count = Mathf.Clamp(this._count + 1, this._min, this._max);
        this.SetPosByCount(this._count);
    }
    
    private void DownButton()
    {
        this._count = Mathf.Clamp(this._count - 1, this._min, this._max);
        this.SetPosByCount(this._count);
    }
    
    #endregion
}
