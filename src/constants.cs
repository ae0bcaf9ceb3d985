using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shared static reward tables; nothing here fills them, so they stay null until something else
/// assigns them.
/// </summary>
public class constants : MonoBehaviour {

    public static List<int> levels_coin;
    public static List<int> levels_xp;
    public static List<int> endless_coin;
    public static List<int> endless_xp;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
