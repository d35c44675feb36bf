using UnityEngine;


namespace Z{
/// <summary>
/// When Escape is pressed, activates one list of objects and then deactivates the other, so an
/// object in both lists ends inactive.
/// </summary>
public class EscapeKeyHandler:MonoBehaviour{

    public GameObject[] _ObjectsToEnable;

    public GameObject[] _ObjectsToDisable;

    void Update(){
        if(Input.GetKeyDown(KeyCode.Escape)){
            foreach(GameObject go in _ObjectsToEnable){
                go.SetActive(true);
            }

            foreach (GameObject go in _ObjectsToDisable)
            {
                go.SetActive(false);
            }
        }
    }
}
}
