/*
 * On start, aims an AutoTarget pointer image at this object, picks its vertical offset and spawns
 * a copy under the parent of the fifth UI panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShowAutoTargetPointer : MonoBehaviour {


    public Image targetPointerObj;

    public bool isOffset;
    public float offsetValue;

	// Use this for initialization
	void Start () {

        // These values go onto the referenced image before Instantiate, so the spawned copy
        // carries them.
        targetPointerObj.GetComponent<AutoTarget>().currentTarget = this.gameObject;
        
        if(isOffset)
        {
            targetPointerObj.GetComponent<AutoTarget>().y_Offset = 0;
        }
        else
        {
            targetPointerObj.GetComponent<AutoTarget>().y_Offset = 50;
        }

        Instantiate(targetPointerObj, GuiManager.instance.uiPanels[4].transform.parent.transform);

	}

    void Update()
    {
        
    }
}
