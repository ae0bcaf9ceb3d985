using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty MonoBehaviour whose hooks do nothing; attaching it adds no behaviour.
/// </summary>
public class PlaceholderBehaviour : MonoBehaviour{
    // Use this for initialization
    void Start(){
    }
    // Update is called once per frame
    void Update(){
    }
}
