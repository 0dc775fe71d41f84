/*
 * Spawns explosion effects through static methods that any caller can use, from prefabs loaded in
 * Awake. start records a volume, applies it to the block prefab's AudioSource and enables
 * spawning. stop disables spawning and also runs on quit and on destroy. Each create method
 * returns without spawning while stopped or while parent is null, and each can attach a completion
 * callback to the spawned object.
 */
using UnityEngine;
using UnityEngine.UI;


public class ExplorationManager
    : MonoBehaviour
{
	/// <summary>
	/// These statics are shared: the most recent Awake sets them and any OnDestroy clears them.
	/// </summary>
	private static GameObject exploration;
	private static GameObject explorationMonster;
	private static GameObject explorationAnita;
	private static GameObject explorationSnowman;
	private static bool started;

	public static GameObject parent;

	private static float _volume;

    private void Awake()
    {
		exploration = Resources.Load<GameObject>("prefabs/BlockExploration");
		explorationMonster = Resources.Load<GameObject>("prefabs/MonsterExploration");
		explorationAnita = Resources.Load<GameObject>("prefabs/AnitaExploration");
		explorationSnowman = Resources.Load<GameObject>("prefabs/SnowExploration");

		started = false;
    }

	private void OnApplicationQuit()
	{
		stop();
	}

	private void OnDestroy()
	{
		stop();

		exploration = null;
		explorationMonster = null;
		explorationAnita	= null;
		explorationSnowman	= null;
	}

	public static void start(float volume)
	{
		started = true;

		_volume = volume;
		// Sets the volume on the prefab itself, so each block explosion instantiated afterwards
		// copies that volume.
		AudioSource audio = exploration.GetComponent<AudioSource>();
		if (audio != null)
		{
			audio.volume = _volume;
		}
	}

	public static void stop()
	{
		started = false;
	}

	public static GameObject createExplorationBlock(Vector2 position, int color = 0, BlockDestroyedEvent.Delegate onComplete = null)
    {
		if (!started || parent == null) 
			return null;

		GameObject gameObjectExploration = Instantiate(exploration, position, Quaternion.identity);
		gameObjectExploration.transform.parent = parent.transform;

		if (onComplete != null)
		{
			// Block explosions get a new BlockDestroyedEvent, given the color, with onComplete
			// subscribed to its destroyEvent.
			BlockDestroyedEvent eventDestroy = gameObjectExploration.AddComponent<BlockDestroyedEvent>();
			eventDestroy.color = color;
			eventDestroy.destroyEvent += onComplete;
		}

		return gameObjectExploration;
    }

	public static GameObject createExploration(int id, Vector2 position, Destroyer.Delegate onComplete = null)
	{
		if (!started || parent == null) 
			return null;

		GameObject selectedExploration = exploration;
		// Ice picks the snowman prefab and Anita its own prefab; DynamiteRain, Hail and any other
		// id keep the default block prefab.
		switch (id)
		{
			case Equipments.Ice :	selectedExploration = explorationSnowman; break;
			case Equipments.Anita :	selectedExploration = explorationAnita; break;
			case Equipments.DynamiteRain :	selectedExploration = exploration; break;
			case Equipments.Hail :	selectedExploration = exploration; break;
		}

		GameObject gameObjectExploration = Instantiate(selectedExploration, position, Quaternion.identity);
		gameObjectExploration.transform.parent = parent.transform;

		if (onComplete != null)
		{
			// Unlike block explosions, this path expects the prefab to carry a Destroyer already
			// and does not add one.
			Destroyer destroyer = gameObjectExploration.GetComponent<Destroyer>();
			destroyer.destroyEvent += onComplete;
		}

		return gameObjectExploration;
	}

	public static void createExplorationEnemy(int id, Vector2 position, Destroyer.Delegate onComplete = null)
	{
		if (!started || parent == null) 
			return;

		// Enemy explosions are tilted 60 degrees about Z and emit a burst of 1000 particles at
		// once. They are not placed under parent and are not returned to the caller.
		GameObject gameObjectExploration = Instantiate(explorationMonster, position, Quaternion.Euler(0, 0, 60));
        gameObjectExploration.GetComponent<ParticleSystem>().Emit(1000);

		if (onComplete != null)
		{
			Destroyer destroyer = gameObjectExploration.GetComponent<Destroyer>();
			destroyer.destroyEvent += onComplete;
		}
	}
}
