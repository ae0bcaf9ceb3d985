/*
 * Returns the first GameObject with exactly this name, or null if none matches.
 */
using UnityEngine;

public class ObjectFinder : MonoBehaviour
{
    public static GameObject find(string Name){
        // FindObjectsOfTypeAll also returns inactive objects and loaded assets, not only scene
        // objects.
        var array=Resources.FindObjectsOfTypeAll (typeof(GameObject)) as GameObject[];
        foreach (GameObject obj in array){
            if(obj.name==Name){
                return obj;
            }
        }
        return null;
    }
}
