using UnityEngine;

public class AnimationTextMonthDataEvent : MonoBehaviour {
    private Animator _animator;

    // Use this for initialization
    void Start() {
        // Caches the Animator; nothing else is done with it yet.
        _animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {

    }
}
