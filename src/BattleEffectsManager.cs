/*
 * Keeps battleground effect records taken from API responses and looks them up by id. The list
 * starts empty at Startup, is replaced whenever a response carries battleground_effect_data, and
 * is dropped at Shutdown.
 */
using UnityEngine;
using DorvaDex;
using DorvaDex.Data;
using System.Collections.Generic;
using System.Linq;

[AddComponentMenu("Tyrant/Managers/Battleground Effects Manager")]
public class BattleEffectsManager : GameManager
{
	#region Fields

	List<ServiceBattlegroundEffectData> _battlegroundEffects;

    #endregion
    #region Startup
     
    public override void Startup()
	{
        if (_battlegroundEffects == null)
        {
            _battlegroundEffects = new List<ServiceBattlegroundEffectData>();
        }

        _status = TManagerStatus.Started;
    }
    
    public override void Shutdown ()
	{
        _battlegroundEffects = null;
		_status = TManagerStatus.Shutdown;
	}

    public override void OnAPIResponse (JSONObject json)
	{
		base.OnAPIResponse(json);
        
        if (json.HasField("battleground_effect_data") == true) {
            _battlegroundEffects = json.ToJSONList<ServiceBattlegroundEffectData>("battleground_effect_data");
        }

    }
    
    #endregion
    #region Getters
    
    public ServiceBattlegroundEffectData GetEffectByID(int id)
    {
        // Returns the first entry with the id, or the type's default when none matches. After
        // Shutdown the list is null, so call this only while the manager is started.
        return _battlegroundEffects.FirstOrDefault(bge => bge.ID == id);
    }
    
    #endregion
}
