using UnityEngine;

/// <summary>
/// Carries the static flag Ch between scenes.
/// </summary>
public class Check : MonoBehaviour
{
    public static bool Ch;

    private void Awake()
    {
        // Keeps this object alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }
	
	// Update is called once per frame
	private void Update () {
	
	}
}
