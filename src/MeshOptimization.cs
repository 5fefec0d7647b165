/*
 * Enables this object's SkinnedMeshRenderer when Unity reports it visible to a camera and disables
 * it when reported invisible.
 */
using UnityEngine;

public class MeshOptimization : MonoBehaviour {

    private Renderer myRenderer;

    private void Start()
    {
        myRenderer = GetComponent<Renderer>();
    }

    void OnBecameVisible() {
        
        this.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }

    void OnBecameInvisible() {
        Debug.Log("Not");
        this.GetComponent<SkinnedMeshRenderer>().enabled = false;
    }
}
