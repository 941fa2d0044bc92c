using UnityEngine;

//Following example shows how you could possibly use LeanTween.
public partial class GeneralEasingTypes : MonoBehaviour {

    // Use this for initialization
    void Start () {
        demoEaseTypes();
    }

    void resetLines(){

        for(int i = 0; i < easeTypes.Length; i++){
            // Each easeTypes entry must name an active object with a child called Line; otherwise
            // Find returns null and this line throws.
            Transform line = GameObject.Find(easeTypes[i]).transform.Find("Line");
            line.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
}
