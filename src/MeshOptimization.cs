using UnityEngine;

/// <summary>
/// Requires a SkinnedMeshRenderer on this same object, or these methods throw.
/// </summary>
public class MeshOptimization : MonoBehaviour {

    private Renderer myRenderer;

    private void Start()
    {
        myRenderer = GetComponent<Renderer>();
    }

    void OnBecomeVisible() {
        
        this.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }

    void OnBecomeInvisible() {
        Debug.Log("Not");
        this.GetComponent<SkinnedMeshRenderer>().enabled = false;
    }
}
