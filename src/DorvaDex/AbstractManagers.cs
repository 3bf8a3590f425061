/* AbstractManagers.cs
 * main function: to create all game managers and handle their startup sequences
 * */

using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DorvaDex;
using DorvaDex.Data;

namespace DorvaDex
{
	public class AbstractManagers : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake and cleared by DestroyAllManagers; every static accessor below reads
		/// through it.
		/// </summary>
		static protected AbstractManagers instance;

		#region Managers
		/// <summary>
		/// InitializeProperties finds these properties by their Manager attribute, fills them with
		/// components, and places each one into a startup stage.
		/// </summary>
		[Manager(InitStageArg=3)]
		static public AssetBundleManager AssetBundles { get; private set; }
		[Manager]
		static public WWWManager WWW { get; private set; }
		[Manager]
		static public TimeManager GameTime { get; private set; }		
		[Manager(InitStageArg=2)]
		static public DataManager Data { get; private set; }
		[Manager(InitStageArg=0)]
		static public PopupManager Popup { get; private set; }
		[Manager(InitStageArg=3)]
		static public LocalizationManager Localization { get; private set; }
		#endregion

		// an indicator that all managers are ready
		static public bool IsReady {
			// False before Awake and after DestroyAllManagers; it turns true only after every
			// stage has been waited on, and ForceShutdown clears it.
			get { return instance != null && instance.isReady; }
		}

		// manager initialization vars
		int managersStartedCount;
		/// <summary>
		/// The denominator for the INIT_PROGRESS percentage; it is counted once, in
		/// InitializeProperties.
		/// </summary>
		int totalManagersCount;
		bool isReady;
		List<IManager> allManagers;
		/// <summary>
		/// Each inner list is one stage; index order is startup order and reverse order is shutdown
		/// order, and the last entry holds managers given no stage.
		/// </summary>
		List<List<IManager>> initializationOrder;

		// if the connection has failed or been lost these values are true
		bool _connectionFailure;


		/*        POPULATE MANAGERS         */

		protected void Awake ()
		{
			// The instance must exist and the lists must be built before the startup coroutine
			// runs; the listeners are added first so a connection error during startup can stop
			// it.
			instance = this;
			isReady = false;
			totalManagersCount = 0;
			managersStartedCount = 0;

			Messenger<string>.AddListener("CONNECTION_WWW_ERROR", OnConnectionWWWError);
			Messenger<string>.AddListener("CONNECTION_BAD_RESPONSE", OnConnectionBadResponse);			

			// Only the Android hook is called, whatever the platform.
			BeginPlatformLogins();
			InitializeProperties ();
			StartCoroutine ( StartupManagers() );
		}

		void OnDestroy()
		{
			Messenger<string>.RemoveListener("CONNECTION_WWW_ERROR", OnConnectionWWWError);
			Messenger<string>.RemoveListener("CONNECTION_BAD_RESPONSE", OnConnectionBadResponse);
		}

		// those variables are defined in the client to set the user ID and password
		virtual protected string _UserID { get { return string.Empty; } }
		virtual protected string _Password { get { return string.Empty; } }

		/// <summary>
		/// Values come from the subclass overrides of _UserID and _Password; the base returns empty
		/// strings.
		/// </summary>
		static public string UserID {get {return instance._UserID;}}
		static public string Password {get {return instance._Password;}}

		void BeginPlatformLogins()
		{				
			BeginLogin_Android ();
		}

		virtual protected void BeginLogin_iPhone(){}
		virtual protected void BeginLogin_Android(){}
		virtual protected void BeginLogin_Webplayer(){}
		virtual protected void BeginLogin_WebGL(){}

		protected virtual bool IsWaitingForLogins { get { return false; } }


		/*        RESPONSE HANDLING       */

		static public void DispatchAPIResponse(JSONObject json)
		{
			if (instance == null)
				return;

			// Managers get the response in discovery order; an exception in one is caught so later
			// managers still receive it.
			for (int i = 0; i < instance.allManagers.Count; ++i)
			{
				try
				{
					instance.allManagers[i].OnAPIResponse(json);
				}
				catch(Exception e)
				{
					string msg = string.Format("{0} while handling API response in {1}.", e.GetType(), instance.allManagers[i].GetType());
					Debug.LogError(msg);
				}
			}
		}

		static public void GatherSaveData(JSONObject saveData)
		{
			// Every manager appends into the same saveData object; a failure in one is caught, so
			// the result can be partial but the rest still write.
			for (int i = 0; i < instance.allManagers.Count; ++i)
			{
				try
				{
					instance.allManagers[i].AppendSaveData(saveData);
				}
				catch(Exception e)
				{
					string msg = string.Format("{0} while preparing save data from {1}. Some data not saved.", e.GetType(), instance.allManagers[i].GetType());
					Debug.LogError(msg);
				}
			}
		}


		/*        MANAGER STARTUP         */

		IManager AcquireComponent (PropertyInfo p, ManagerAttribute attr)
		{
			IManager managerComponent = null;

			// attempt to acquire from custom member function, if specified
			if (!string.IsNullOrEmpty(attr.CustomHookup))
			{
				// The named method must be a non-public instance method on the runtime type; its
				// result is used only if it is an IManager, otherwise lookup falls through.
				MethodInfo customHookup = GetType().GetMethod( attr.CustomHookup, BindingFlags.Instance | BindingFlags.NonPublic );
				managerComponent = customHookup.Invoke(this, null) as IManager;
			}
			
			// attempt to acquire existing
			if (managerComponent == null)
			{
				// Lookup before AddComponent keeps at most one component per manager type on this
				// GameObject.
				managerComponent = gameObject.GetComponent(p.PropertyType) as IManager;
			}
			
			// create if needed
			if (managerComponent == null)
			{
				managerComponent = gameObject.AddComponent(p.PropertyType) as IManager;
			}

			return managerComponent;
		}

		void InitializeProperties ()
		{
			// FlattenHierarchy makes these public static properties visible even when GetType() is
			// a subclass, along with any manager properties the subclass adds.
			PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

			allManagers = new List<IManager>();
			initializationOrder = new List<List<IManager>>();
			
			List<IManager> miscManagers = new List<IManager>();

			// find all manager references
			foreach (PropertyInfo p in properties)
			{
				object[] attrs = p.GetCustomAttributes(typeof(ManagerAttribute), true);
				ManagerAttribute attr = attrs.Length > 0 ? attrs[0] as ManagerAttribute : null;

				if (attr != null)
				{
					totalManagersCount++;
					IManager iManager = AcquireComponent(p, attr);
					allManagers.Add (iManager);
					p.DeclaringType.GetProperty(p.Name, BindingFlags.Static | BindingFlags.Public).SetValue(null, iManager, null);

					// build dependency order list
					if (attr.InitStage.HasValue)
					{
						// The stage list grows to fit. Example: a first manager with stage 3
						// creates lists 0 to 3, and unused indexes stay as empty stages.
						while (initializationOrder.Count <= attr.InitStage.Value)
						{
							initializationOrder.Add ( new List<IManager>() );
						}
						initializationOrder [attr.InitStage.Value].Add ( iManager );
					}
					else
					{
						miscManagers.Add ( iManager );
					}				
				}
			}

			// Managers without a stage always form the final stage, appended even when empty.
			initializationOrder.Add ( miscManagers );

			foreach (IManager m in allManagers)
			{
				// PreInit runs synchronously inside Awake for every manager, before any Startup.
				m.PreInit ();
			}
		}

		static public void ForceStartup ()
		{
			// Reruns every stage from the first; progress adds onto managersStartedCount, which
			// ForceShutdown resets to zero.
			instance.StartCoroutine ( instance.StartupManagers() );
		}

		IEnumerator StartupManagers ()
		{					
			// Waiting one frame lets other objects finish Awake before any Startup runs.
			yield return null;
			while (IsWaitingForLogins) {
				yield return null;
			}

			for (int i = 0; i < initializationOrder.Count; i++)
			{				
				// Each stage is waited on before the next one starts, so a manager can rely on all
				// earlier stages having reported Started.
				yield return StartCoroutine ( BatchStartupManagers (initializationOrder [i]) );
				if (_connectionFailure)
				{
					yield break;
				}
			}

			isReady = true;

			Messenger.Broadcast ("MANAGERS_BECAME_READY");
		}

		IEnumerator BatchStartupManagers (List<IManager> stage)
		{
			yield return null;

			// manager system startup
			foreach (IManager m in stage)
			{
				m.Startup ();
			}

			yield return null;

			// wait until all managers have been fully initialized
			List<IManager> managersToBeStarted = new List<IManager> (stage);
			while (managersToBeStarted.Count > 0)
			{
				if (_connectionFailure)
				{
					yield break;
				}
				
				// RemoveAt(i--) steps the index back so the element that slides into slot i is
				// still checked.
				for (int i = 0; i < managersToBeStarted.Count; ++i)
				{
					if (managersToBeStarted [i].Status == TManagerStatus.Started)
					{
						managersToBeStarted.RemoveAt (i--);
					}
				}

				// The float casts avoid integer division. Example: 6 managers total, 1 started in
				// earlier stages, and 1 of a 2-manager stage now started gives 2/6 * 100 = 33.3,
				// sent as 33.
				int progress = managersStartedCount + (stage.Count - managersToBeStarted.Count);
				Messenger<int>.Broadcast ("INIT_PROGRESS", (int)((float)progress/(float)totalManagersCount * 100f));
				
				yield return null;	
			}

			managersStartedCount += stage.Count;
			// Reached only when the whole stage started, so the failure flag is cleared for the
			// next stage.
			_connectionFailure = false;
		}



		/*        MANAGER SHUTDOWN         */

		static public void ForceShutdown ()
		{			
			instance.isReady = false;
			instance.managersStartedCount = 0;
			instance.StartCoroutine ( instance.ShutdownManagers() );
		}

		IEnumerator ShutdownManagers ()
		{
			// Stages are walked in reverse, and managers within a stage too; each manager must
			// leave Started before the next is touched, so later-started managers stop before
			// earlier ones.
			for (int i = initializationOrder.Count - 1; i >= 0; --i)
			{
				for (int j = initializationOrder[i].Count - 1; j >= 0; --j)
				{
					IManager manager = initializationOrder [i] [j];

					// shut down the managers that have fully started
					if (manager.Status == TManagerStatus.Started)
					{	
						manager.Shutdown();
					}

					while (manager.Status == TManagerStatus.Started)
					{
						yield return 0;
					}
				}
			}

			// The flag clears only after every manager has stopped; MANAGERS_SHUTDOWN then signals
			// listeners.
			_connectionFailure = false;

			Messenger.Broadcast ("MANAGERS_SHUTDOWN");
		}



		/*        FAILSAFE HANDLERS        */

		// the WWW error message from a www call
		void OnConnectionWWWError (string msg)
		{
			// Repeated errors during one failure are ignored, so only one shutdown and one scene
			// load happen.
			if (_connectionFailure == true)
			{
				return;
			}
			
			Debug.LogError ("connection www error: " + msg);
			// Setting the flag also makes any startup batch still waiting stop at its next check.
			_connectionFailure = true;
			StartCoroutine (ShutdownManagers());

			LoadLostConnectionScene ();
		}

		// the bad response message from an API call
		void OnConnectionBadResponse (string response)
		{
			if (_connectionFailure == true)
			{
				return;
			}

			Debug.LogError ("connection bad response: " + response);
			_connectionFailure = true;
			StartCoroutine (ShutdownManagers());
			
			LoadLostConnectionScene ();
		}

		virtual protected void LoadLostConnectionScene ()
		{
			// Subclasses can override this to load a different scene; the named scene must be in
			// the build settings for LoadScene to find it.
			SceneManager.LoadScene( "LostConnection" );
		}



		/*       PERMANENTLY KILL ALL MANAGERS      */

		public void DestroyAllManagers()
		{		
			// null ALL references
			instance = null;

			// find all manager references and make them null
			PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
			// After instance is cleared, IsReady reads false and DispatchAPIResponse returns at
			// once; every Manager-marked static property is then cleared.
			foreach (PropertyInfo p in properties)
			{
				object[] attrs = p.GetCustomAttributes(typeof(ManagerAttribute), true);
				
				if (attrs.Length > 0)
				{
					p.DeclaringType.GetProperty(p.Name, BindingFlags.Static | BindingFlags.Public).SetValue(null, null, null);
				}
			}
			
			// finally - kill the object
			Destroy( gameObject );
		}
	}
}
