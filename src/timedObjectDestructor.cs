/*
 * Destroys its game object a set number of seconds after it wakes, optionally detaching its
 * children first so they survive.
 */
using UnityEngine;

[System.Serializable]
public class timedObjectDestructor : MonoBehaviour {

    public float timeOut = 1.0f;
    public bool detachChildren;

    public void Awake () {
        Invoke("DestroyNow", this.timeOut);
    }
    
    public void DestroyNow () {
        if(this.detachChildren) {
            this.transform.DetachChildren();
        }
        DestroyObject(this.gameObject);
    }
}
