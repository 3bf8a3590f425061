using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using DorvaDex.Data;
using SynapseManager = DorvaDex.AbstractManagers;

public class SynapseServer
{
    private static SynapseServer instance;
    public const string SERVER_URL = "{0}api.php?message={1}&user_id={2}";
    public const string SERVER_URL_NO_CREDENTIALS = "{0}api.php?message={1}";

    protected string _url;
    protected string _userID;
    protected string _password;
    static Action<WWWForm> AddCommonFormFields;

    public SynapseServer(string url)
    {
        // Each new instance overwrites the static reference, so the most recently constructed one
        // is kept.
        instance = this;
        _url = url;
    }

    public SynapseServer(string url, string userID, string password)
        : this(url)
    {
        instance = this;
        SetCredentials(userID, password);
    }

    string UnityVersion
    {
        get
        {
            string v = Application.unityVersion.Replace('.', '_');
            // Example: "2019.4.1f1" becomes "2019_4_1f1", the last 'f' is at index 8, and the
            // result is "Unity2019_4_1".
            var ind = v.LastIndexOfAny("bf".ToCharArray());
            if (ind >= 0)
            {
                v = v.Remove(ind); //clip off suffix
            }
            return "Unity" + v;
        }
    }

    public void SetCredentials(string userID, string password)
    {
        _userID = userID;
        _password = password;
    }

    public string FormatMessage(string message, bool includeCredentials = true)
    {
        string url;
        if (includeCredentials)
        {
            // _url is placed directly before "api.php", so it must end with its own path
            // separator, and message and user ID are inserted without escaping.
            url = string.Format(SERVER_URL, _url, message, _userID);
        }
        else
        {
            url = string.Format(SERVER_URL_NO_CREDENTIALS, _url, message);
        }
        return url;
    }

    public static void RegisterCommonAPIFields(Action<WWWForm> callback)
    {
        // Removing before adding stops a callback from being registered twice, so it adds its
        // fields once per form.
        AddCommonFormFields -= callback;
        AddCommonFormFields += callback;
    }

    public WWWForm CreateForm(Hashtable args, bool includeCredentials)
    {
        WWWForm form = new WWWForm();

        if (includeCredentials)
        {
            if (!string.IsNullOrEmpty(_password))
            {
                form.AddField("password", _password);
            }
        }

        if((Social.localUser != null) && (!string.IsNullOrEmpty(Social.localUser.id)) && (Social.localUser.id != "0"))
        {
            form.AddField("gc_id", Social.localUser.id);
            form.AddField("gc_name", Social.localUser.userName);
        }
        
        long tm = SynapseManager.GameTime.seconds;
        form.AddField("client_time", tm.ToString());
        // The signature hashes the sent client time, the password (empty text when none is set)
        // and a fixed string, so it changes with each second of game time.
        form.AddField("client_signature", CryptUtils.GetMd5Hash(tm + _password + "CLIENT_SIGNATURE_SALT"));
        form.AddField("unity", UnityVersion);

        form.AddField("client_version", AppInfo.ClientVersion);

        if (AppInfo.ApkVersion > 0)
        {
            form.AddField("apk_version", AppInfo.ApkVersion);
        }

        //send SynapseManager.WWW [speed] stats
        if (SynapseManager.WWW.IsRecentCallValid)
        {
            form.AddField("api_stat_name", SynapseManager.WWW.MostRecentCallName);
            form.AddField("api_stat_time", SynapseManager.WWW.MostRecentCallMilliseconds.ToString());
            // Stats are cleared once they are attached, so each recorded call is reported in only
            // one request.
            SynapseManager.WWW.ClearRecentCallStats();
        }

        if (DorvaDex.ErrorReporting.HasErrors)
        {
            form.AddField("client_errors", DorvaDex.ErrorReporting.JSONString());
        }

        if (AddCommonFormFields != null)
        {
            AddCommonFormFields(form);
        }

        //send additional args if it was given
        if (args == null)
        {
            // With no arguments a placeholder field is sent. Otherwise each entry's key and value
            // must be non-null, because both are converted with ToString.
            form.AddField("dummy", "data");
        }
        else
        {
            foreach (DictionaryEntry entry in args)
            {
                form.AddField(entry.Key.ToString(), entry.Value.ToString());
            }
        }

        return form;
    }

    public WWW CallAPI(string message, Hashtable args, bool includeCredentials = true)
    {
        if (string.IsNullOrEmpty(_userID))
        {
            // Credentials come from SynapseManager only when no user ID is set, so credentials set
            // explicitly are kept.
            SetCredentials(SynapseManager.UserID, SynapseManager.Password);
        }

        string url = FormatMessage(message, includeCredentials);
        WWWForm form = CreateForm(args, includeCredentials);

        WWW www = SynapseManager.WWW.Begin(url, form);

        return www;
    }

    public IEnumerator SendAPI(string message, Hashtable args, bool includeCredentials = true, System.Action<JSONObject> callback = null)
    {
        WWW www = CallAPI(message, args, includeCredentials);
        yield return www;


        // On an error or an empty body the reply has already been broadcast as a connection
        // message, and neither the dispatch nor the callback runs.
        if (!IsResponseValid(www))
        {
            yield break;
        }

        var json = ReadResponse(www.text);

        // The response reaches SynapseManager's dispatch before the caller's callback receives it.
        SynapseManager.DispatchAPIResponse(json);

        if(callback != null)
            callback(json);
    }

    public JSONObject ReadResponse(string text)
    {
        JSONObject json = new JSONObject(text);
        return json;
    }

    static bool IsResponseValid(WWW www)
    {
        if (!string.IsNullOrEmpty(www.error))
        {
            Messenger<string>.Broadcast("CONNECTION_WWW_ERROR", www.error);
            return false;
        }

        if (string.IsNullOrEmpty(www.text))
        {
            Messenger<string>.Broadcast("CONNECTION_BAD_RESPONSE", www.text);
            return false;
        }

        return true;
    }

    
}
