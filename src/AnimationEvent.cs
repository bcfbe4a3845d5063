/*
 * Clears Animator bool parameters and deactivates this object or its parent. The Animator is
 * cached in Start, so the bool-setting methods need Start to have run first, and
 * ParentDeactivation needs a parent.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour {
    private Animator _animator;

    // Use this for initialization
    void Start() {
        _animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {

    }

    public void CancelAnimation(float _float) {
        _animator.SetBool("Play", false);
    }

    public void Deactivation() {
        gameObject.SetActive(false);
    }

    public void ParentDeactivation() {
        transform.parent.gameObject.SetActive(false);
    }

    public void SetFalseFromNameAnimation(string _name) {
        _animator.SetBool(_name, false);
    }

}
