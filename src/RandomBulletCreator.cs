/*
 * Spawns a coin that plays its sound and slides across the container, then removes itself. create
 * instantiates the prefab and starts it at world position (12, 4). It then attaches a MotionTo
 * that heads for (-15, 4) at moveSpeed, and its completion delegate destroys the coin.
 */
using UnityEngine;

public class RandomBulletCreator : MonoBehaviour {
    public float moveSpeed;
    public GameObject container;

    [SerializeField]
    private GameObject _coinPrefab;
    /// <summary>
    /// Only the latest coin is tracked, for stop; each coin is destroyed when it arrives.
    /// </summary>
    GameObject _coin;
    

    public void create(int bonus) {
        _coin = Instantiate(_coinPrefab);
        _coin.transform.parent = container.transform;
        _coin.transform.localPosition = Vector2.zero;
        // This world position is set after the local reset, so the coin starts at (12, 4) wherever
        // the container sits.
        _coin.transform.position = new Vector2(12, 4);
        AudioSource source = _coin.GetComponent<AudioSource>();
        // With sound off, the clip still plays at volume 0.
        source.volume = GameModel.Instance.soundOn ? GameModel.Instance.volSound : 0;
        source.Play();
        MotionTo motion = _coin.AddComponent<MotionTo>();
        motion.to = new Vector2(-15,4);
        motion.speed = moveSpeed;
        motion.onComplete = delegate(object[] args) {
            Destroy(motion.gameObject);
        };
    }

    public void stop() {
        Destroy(_coin);
    }
}
