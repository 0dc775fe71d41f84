/*
 * Gives the game a set of static events that senders raise through matching dispatch methods, each
 * raising its event only when a handler is attached. Because the events are static, handlers stay
 * registered across scene loads until removed, and each handler's target object stays referenced
 * meanwhile. Handlers run synchronously on the caller's thread in the order they were added.
 */
using UnityEngine;

public class DelegateManager {


	public delegate void VoidDelegate();
	public delegate void ValueInt2Delegate(int value1, int value2);
	public delegate void ValueIntDelegate(int value);
	public delegate void ValueFloatDelegate(float value);
	public delegate void CollisionDelegate(GameObject object1, GameObject object2);
	public delegate void BuyDelegate(Element element);


	/// <summary>
	/// Carries a scene number to handlers; dispatchLoadSceneEvent raises this one and
	/// dispatchLoadSceneCompletedEvent raises the completed event separately.
	/// </summary>
	public static event ValueIntDelegate loadSceneEvent;
	public static event ValueIntDelegate loadSceneCompletedEvent;
	public static event VoidDelegate resetGameEvent;
	public static event VoidDelegate dictionaryLoaded;
	public static event VoidDelegate loadGamePlayEvent;
	public static event VoidDelegate loadMainMenuEvent;

	public static event VoidDelegate soundOffEvent;
	public static event VoidDelegate soundOnEvent;
	public static event ValueFloatDelegate soundVolumeEvent;
	public static event ValueFloatDelegate musicVolumeEvent;

	public static event ValueInt2Delegate startLevelEvent;

	/// <summary>
	/// Raised by dispatchCollisionEvent, which CollisionTrigger calls with its own object first and
	/// the other collider's object second.
	/// </summary>
	public static event CollisionDelegate bulletCollisionEvent;
	public static event ValueFloatDelegate updateLifeEvent;
	public static event ValueFloatDelegate updateEnergyEvent;

	public static event BuyDelegate buyEvent;

	public static event ValueIntDelegate setEvent;
	public static event ValueIntDelegate unsetEvent;

	public static event VoidDelegate updateStatePanelEvent;

	public static event ValueIntDelegate showIapStoreEvent;
	public static event VoidDelegate boughtIapStoreEvent;


	/// <summary>
	/// The null check is needed because raising an event with no handlers throws
	/// NullReferenceException; every dispatch method below follows the same pattern.
	/// </summary>
	public static void dispatchResetGameEvent() {
		if(resetGameEvent != null)
			resetGameEvent();
	}

	public static void dispatchLoadSceneEvent(int scene) {
		if (loadSceneEvent != null) {
			loadSceneEvent (scene);
		}
	}
	
	public static void dispatchLoadSceneCompletedEvent(int scene) {
		if (loadSceneCompletedEvent != null) {
			loadSceneCompletedEvent (scene);
		}
	}

	public static void dispatchDictionaryLoadedEvent() {
		if(dictionaryLoaded != null)
			dictionaryLoaded();
	}

	public static void dispatchLoadGamePlayEvent() {
		if(loadGamePlayEvent != null)
			loadGamePlayEvent();
	}

	public static void dispatchLoadMainMenuEvent() {
		if(loadMainMenuEvent != null)
			loadMainMenuEvent();
	}
	
	public static void dispatchSoundVolume(float value) {
		if (soundVolumeEvent != null) {
			soundVolumeEvent (value);
		}
	}
	
	public static void dispatchMusicVolume(float value) {
		if (musicVolumeEvent != null) {
			musicVolumeEvent (value);
		}
	}
	
	public static void dispatchSoundOnEvent() {
		if (soundOnEvent != null) {
			soundOnEvent ();
		}
	}
	
	public static void dispatchSoundOffEvent() {
		if (soundOffEvent != null) {
			soundOffEvent();
		}
	}


	/// <summary>
	/// Chapter and mission reach handlers in this order, as value1 and value2.
	/// </summary>
	public static void dispatchStartLevelEvent(int chapter, int mission) {
		if (startLevelEvent != null) {
			startLevelEvent (chapter, mission);
		}
	}


	public static void dispatchCollisionEvent(GameObject object1, GameObject object2) {
		if(bulletCollisionEvent != null)
			bulletCollisionEvent(object1, object2);
	}

	public static void dispatchLifeUpdateEvent(float value) {
		if (updateLifeEvent != null) {
			updateLifeEvent(value);
		}
	}

	/// <summary>
	/// Takes an int but the event is float, so the value is converted implicitly; 3 arrives as
	/// 3.0f.
	/// </summary>
	public static void dispatchEnergyUpdateEvent(int value) {
		if (updateEnergyEvent != null) {
			updateEnergyEvent(value);
		}
	}

	public static void dispatchBuyEvent(Element element) {
		if(buyEvent != null) {
			buyEvent (element);
		}
	}


	public static void dispatchSetEvent(int element) {
		if(setEvent != null) {
			setEvent (element);
		}
	}

	public static void dispatchUnsetEvent(int element) {
		if(unsetEvent != null) {
			unsetEvent (element);
		}
	}

	public static void dispatchUpdateStatePanelEvent() {
		if(updateStatePanelEvent != null) {
			updateStatePanelEvent ();
		}
	}

	public static void dispatchShowIapStoreEvent(int page) {
		if(showIapStoreEvent != null) {
			showIapStoreEvent (page);
		}
	}

	public static void dispatchBoughtIapStoreEvent() {
		if(boughtIapStoreEvent != null) {
			boughtIapStoreEvent ();
		}
	}
}
