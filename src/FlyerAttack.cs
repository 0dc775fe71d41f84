using UnityEngine;

public class FlyerAttack : MonoBehaviour {
    public FlyerAttack() {
    }

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }
}
