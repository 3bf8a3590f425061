using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using DorvaDex.Data;
using DorvaDex;
using UnityEngine.SceneManagement;

namespace DorvaDex
{
	public class AbstractManagers : MonoBehaviour 
	{
		[ManagerAttribute( InitStageArg=3 )]
		public static AssetBundleManager AssetBundles { get; private set; }
		[ManagerAttribute]
		public static WWWManager WWW { get; private set; }
		[ManagerAttribute]
		public static TimeManager GameTime { get; private set; }
		[ManagerAttribute( InitStageArg=2 )]
		public static DataManager Data { get; private set; }
		[ManagerAttribute( InitStageArg=0 )]
		public static PopupManager Popup { get; private set; }
		[ManagerAttribute( InitStageArg = 3 )]
		public static LocalizationManager Localization { get; private set; }

		protected static AbstractManagers instance = null;

		public static bool IsReady { get { return instance != null && instance.isReady; } }

		private int managersStartedCount = 0, totalManagersCount = 0;
		private bool isReady = false;
		private List<IManager> allManagers;
		private List<List<IManager>> initializationOrder;

		private bool _connectionFailure = false;	
		
		protected void Awake() 
		{	
			instance = this;
			isReady = false;
			totalManagersCount = managersStartedCount = 0;
			// Registered before startup so a failure during startup reaches the handlers.
			// OnDestroy removes them.
			Messenger<string>.AddListener("CONNECTION_WWW_ERROR", OnConnectionWWWError);
			Messenger<string>.AddListener("CONNECTION_BAD_RESPONSE", OnConnectionBadResponse);
			// Logins begin before the managers exist, and StartupManagers waits on
			// IsWaitingForLogins.
			BeginPlatformLogins();
			InitializeProperties();
			StartCoroutine( StartupManagers() );
			
		}
		
		private void OnDestroy()
		{
			Messenger<string>.RemoveListener("CONNECTION_WWW_ERROR", OnConnectionWWWError);
			Messenger<string>.RemoveListener("CONNECTION_BAD_RESPONSE", OnConnectionBadResponse);
		}

		protected virtual string _UserID		{ get { return string.Empty; } }
		protected virtual string _Password	{ get { return string.Empty; } }
		/// <summary>
		/// Needs an instance and returns the subclass override.
		/// </summary>
		public static string UserID { get { return instance._UserID; } }
		public static string Password { get { return instance._Password; } }
	
		void BeginPlatformLogins()
		{
			BeginLogin_Android();
		}
		
		protected virtual void BeginLogin_iPhone()	{}
		protected virtual void BeginLogin_Android()	{}
		protected virtual void BeginLogin_Webplayer()	{}
		protected virtual void BeginLogin_WebGL()	{}

		protected virtual bool IsWaitingForLogins { get { return false; } }
		
		public static void DispatchAPIResponse(JSONObject json)
		{
			if(instance == null)
			{
				return;
			}
			
			// Each manager is called in its own try, so one that throws does not keep the rest
			// from the response.
			for(int i = 0; i < instance.allManagers.Count; i++)
			{
				try
				{
					instance.allManagers[i].OnAPIResponse(json);
				}
				catch(Exception e)
				{
					string msg = string.Format("{0} while handling API response in {1}.", e.GetType(), instance.allManagers[i].GetType());
				}
			}
		}
		
		public static void GatherSaveData(JSONObject saveData)
		{
			// All managers append to the same saveData in allManagers order. A throw in one does
			// not stop the rest.
			for(int i = 0; i < instance.allManagers.Count; i++)
			{
				try
				{
					instance.allManagers[i].AppendSaveData(saveData);
				}
				catch(Exception e)
				{
					string msg = string.Format("{0} while preparing save data from {1}. Some data not saved.", e.GetType(), instance.allManagers[i].GetType());
				}
			}
		}

		IManager AcquireComponent( PropertyInfo prop, ManagerAttribute attr ) {
			IManager component = null;
			// Custom hookup
			if (!string.IsNullOrEmpty(attr.CustomHookup))
			{
				// CustomHookup names a non-public instance method of the runtime type that takes
				// no arguments.
				MethodInfo method = GetType().GetMethod(attr.CustomHookup, BindingFlags.NonPublic | BindingFlags.Instance);
				component = method.Invoke(this, null) as IManager; 
			}
			// Automatic hookup
			if(component == null)
			{
				// A null or non-IManager hookup result falls back to a component already on this
				// GameObject, then to adding one.
				component = gameObject.GetComponent(prop.PropertyType) as IManager;
			}
			// Give up ...
			if(component == null)
			{
				component = gameObject.AddComponent(prop.PropertyType) as IManager;
			}
			return component;
		}

		private void InitializeProperties()
		{
			// FlattenHierarchy on the runtime type lets a subclass add static manager properties
			// alongside these.
			PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
		 
			allManagers = new List<IManager>();
			initializationOrder = new List<List<IManager>>();
			
			List<IManager> midInitManagers = new List<IManager>();
			
			foreach(PropertyInfo prop in properties)
			{
				object[] attrs = prop.GetCustomAttributes(typeof(ManagerAttribute), true);
				ManagerAttribute attr = attrs.Length > 0 ? attrs[0] as ManagerAttribute : null;
				if(attr != null)
				{
					totalManagersCount++;
					IManager component = AcquireComponent(prop, attr);
					allManagers.Add(component);
					// The properties are static, so the target argument is ignored.
					prop.SetValue(this, component, null);

					// A staged manager goes into the list at its stage index, and the while pads
					// with empty lists so that index exists. Unstaged managers are collected and
					// run together as one final stage.
					if ( attr.InitStage != null ) {
						while(initializationOrder.Count <= attr.InitStage)
						{
							initializationOrder.Add(new List<IManager>());
						}
						initializationOrder[attr.InitStage.Value].Add(component);
					} else {
						midInitManagers.Add(component);
					}
				}
			}
			// Appended last, so unstaged managers always start after the highest numbered stage
			// and are shut down first.
			initializationOrder.Add(midInitManagers);
			
			// pre-init
			foreach(IManager manager in allManagers)
			{
				// Every manager gets PreInit before any Startup, in property order.
				manager.PreInit();
			}			
		}
		
		public static void ForceStartup()
		{
			instance.StartCoroutine(instance.StartupManagers());
		}
		
		IEnumerator StartupManagers()
		{
			// Waits one frame after Awake, then holds until the subclass logins finish.
			yield return null;
			while (IsWaitingForLogins) {
				yield return null;
			}
			for(int stageIndex=0; stageIndex<initializationOrder.Count; ++stageIndex) {
				// Each stage completes fully before the next stage's Startup calls.
				yield return StartCoroutine(BatchStartupManagers(initializationOrder[stageIndex]));
			}
			isReady = true;
			Messenger.Broadcast("MANAGERS_BECAME_READY");
		}
		
		IEnumerator BatchStartupManagers(List<IManager> stage)
		{
			yield return null;
			foreach(IManager manager in stage)
			{
				manager.Startup();
			}
			
			// wait for startup
			yield return null;
			
			// check managers
			List<IManager> managersToBeStarted = new List<IManager>(stage);
			// A manager counts only once its Status reads Started, and the stage ends when all
			// have.
			while(managersToBeStarted.Count >  0)
			{
				// A connection failure leaves this stage unfinished and managersStartedCount
				// unchanged.
				if(_connectionFailure)
				{
					yield break;
				}
				
				for(int i = 0; i < managersToBeStarted.Count; i++)
				{
					if(managersToBeStarted[i].Status == TManagerStatus.Started)
					{
						// Decrementing keeps i on the element that shifted into this slot.
						managersToBeStarted.RemoveAt(i--);
					}
				}
				
				// Example: 6 managers in total, 2 from earlier stages, 1 of 2 in this stage
				// started gives (2+1)/6, reported as 50.
				int progress = managersStartedCount + (stage.Count - managersToBeStarted.Count);
				Messenger<int>.Broadcast("INIT_PROGRESS", (int)(((float)progress/(float)totalManagersCount)*100));
				
				yield return null;
			}
			
			managersStartedCount += stage.Count;
			_connectionFailure = false;
		}
		
		public static void ForceShutdown()
		{
			instance.isReady = false;
			// Reset so that progress after a later ForceStartup counts from zero.
			instance.managersStartedCount = 0;
			instance.StartCoroutine(instance.ShutdownManagers());
		}
		
		IEnumerator ShutdownManagers()
		{						
			// Reverse of start order: later stages first, and within a stage the last added first.
			// Each manager is waited on until it leaves Started before the next one is shut down.
			for(int stageIndex=initializationOrder.Count-1; stageIndex>=0; --stageIndex)
			{
				for(int mgrIndex=initializationOrder[stageIndex].Count-1; mgrIndex>=0; --mgrIndex)
				{
					IManager manager = initializationOrder[stageIndex][mgrIndex];
					if( manager.Status == TManagerStatus.Started)
					{
						manager.Shutdown();
					}
					while( manager.Status == TManagerStatus.Started )
					{
						yield return 0;
					}
				}				
			}
			_connectionFailure = false;
			Messenger.Broadcast("MANAGERS_SHUTDOWN");
		}
		
		void OnConnectionWWWError(string msg)
		{
			// Only the first failure triggers a shutdown and a scene load. The flag clears when
			// the shutdown coroutine ends or a stage completes.
			if(_connectionFailure){
				return;
			}
			
			Debug.LogError("connection www error: " + msg);
			
			_connectionFailure = true;
			
			StartCoroutine(ShutdownManagers());
			LoadLostConnectionScene();
		}
		
		void OnConnectionBadResponse(string response)
		{
			if(_connectionFailure){
				return;
			}

			Debug.LogError("connection bad response: " + response);
			
			_connectionFailure = true;
			
			StartCoroutine(ShutdownManagers());
			LoadLostConnectionScene();
		}
		
		protected virtual void LoadLostConnectionScene()
		{
			SceneManager.LoadScene("LostConnection");
		}
		
		public void DestroyAllManagers()
		{
			// A null instance makes IsReady false and DispatchAPIResponse return early. Clearing
			// the static properties drops references to managers destroyed with this GameObject.
			instance = null;
			PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
			foreach(PropertyInfo prop in properties)
			{
				object[] attr = prop.GetCustomAttributes(typeof(ManagerAttribute), true);
				if(attr.Length > 0)
				{
					prop.SetValue(this, null, null);
				}
			}
			
			Destroy(gameObject);
		}
	}	
}
